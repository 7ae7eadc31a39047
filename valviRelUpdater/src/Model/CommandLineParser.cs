/*
 * Turns an argument array into update settings. Element 0 is skipped, and each later element that
 * starts with a dash is read as an option whose value is the next element. Recognised options fill
 * the public properties. An option left without a value, or an unknown option, prints a message
 * and sets Error, but parsing goes on. Every element from index 1 onward is also appended to
 * CommandLine.
 */
using System;

namespace valviRelUpdater.Model
{
    public class CommandLineParser
    {

        public string UpdateInfoFile
        {
            get { return url; }
            set { url = value; }
        }
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        public string UpdateApplication                 // Parameter für den Aufruf der Update Funktion
        {
            get { return application; }
            set { application = value; }
        }

        public Version UpdateOldVersion
        {
            get { return OldVersion; }
            set { OldVersion = value; }
        }       

        public Version UpdateNewVersion
        {
            get { return NewVersion; }
            set { NewVersion = value; }
        }

        private String landessprache = "";          // Schlüssel für die Landessprache
        private String url = "";                    // Name
        private String source = "";
        private String application = "";
        /// <summary>
        /// Both versions stay 0.0 when -old_version or -new_version is not given.
        /// </summary>
        private Version OldVersion = new Version();
        private Version NewVersion = new Version();
        private String language = "";
        /// <summary>
        /// English is used unless -lan overrides it.
        /// </summary>
        private String _language = "en";


        bool connectionTest;
        bool error;
        bool simulation;
        TRANSMITTER_TYP_LIST transmitterTyp;
        string commandLine;

        public enum TRANSMITTER_TYP_LIST
        {
            valviRel = 0,
        }

        public bool Error
        {
            get { return error; }
            set { error = value; }
        }

        public bool SimulationPresent = false;        

        public string CommandLine
        {
            get { return commandLine; }
            set { commandLine = value; }
        }

        public CommandLineParser(string[] commandLine)
        {
            int i = 0;
            foreach (var item in commandLine)
            {
                // Element 0 is neither parsed nor copied into CommandLine.
                if (i > 0)
                {
                    // CommandLine starts null and concatenation treats null as empty, so the
                    // arguments {x, -url, a} give "-url a " with a trailing space.
                    CommandLine = CommandLine + item + " ";

                    // An option in the last slot has no value to read; this check also keeps
                    // commandLine[i + 1] in range below.
                    if (item.StartsWith("-") && i + 1 >= commandLine.Length)
                    {
                        Console.WriteLine("Parameter ohne Wert: " + item);
                        Error = true;
                    }
                    else if (item.StartsWith("-"))
                    {
                        // Option names match in any case. A value that starts with a dash is
                        // examined as an option on the next pass, and values without a dash pass
                        // both branches untouched.
                        switch (item.ToLower())
                        {
                            case "-lan":                                // in welcher Landessprache soll alles angezeigt werden
                                // The language key is stored in lower case, so -lan DE gives de.
                                Language = commandLine[i + 1].ToLower();
                                break;

                            case "-url":                                // URL für Update File
                                UpdateInfoFile = commandLine[i + 1];
                                break;

                            case "-app":                    // Name der Applikation, auf die überprüft werden soll
                                UpdateApplication = commandLine[i + 1];
                                break;

                            case "-old_version":            // alte Versionsnummer der Applikation
                                // new Version throws on text such as 1.x, and the constructor lets
                                // that exception escape.
                                UpdateOldVersion = new Version(commandLine[i + 1]);
                                break;

                            case "-new_version":            // neue Versionsnummer der Applikation
                                UpdateNewVersion = new Version(commandLine[i + 1]);
                                break;

                            default:
                                // An unknown option does not stop the loop, so one run can print
                                // several errors; a repeated option keeps its last value.
                                Console.WriteLine("Ungültiger Parameter: " + item);
                                Error = true;
                                break;
                        }
                    }
                }
                i++;
            }
        }

    }
}
