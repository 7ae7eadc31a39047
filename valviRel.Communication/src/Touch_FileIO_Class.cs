/*
 * Reads and writes text files made of blocks separated by empty lines, and reads whole files as
 * bytes. Both text readers turn lines into a list of blocks, where each empty line closes the
 * current block; the encrypted reader first decrypts the whole file into one string. WriteToFile
 * writes one line per entry, so empty strings in its input become the separators the readers split
 * on. Each method catches its exceptions, prints the message to the console and returns an empty
 * list, false or null. An optional progress view model is shown during the work and hidden at the
 * end.
 */
using valviRel.Utilities;
using System;
using System.Collections.Generic;
using System.Windows;
using System.IO;
using System.Text;
using valviRel.Localisation;

using valviRel.DeviceInfo;
using valviRel.Utilities.ProgressBarUserControl;
using valviRel.Utilities.ProgressBarUserControl.ViewModel;

namespace valviRel.Communication
{
    public class Touch_FileIO_Class
    {
        /// <summary>
        /// Groups lines into blocks: for "a", "b", "", "c" it returns [[a, b], [c]]. Each further
        /// consecutive empty line adds an empty block, and a leading empty line gives an empty
        /// first block.
        /// </summary>
        public List<List<string>> ReadFromFile(string fname, ProgressBarUserControlViewModel pb_vm = null)
        {
            List<string> ds = new List<string>();
            List<List<string>> l_ds = new List<List<string>>();
            try
            {
                FileStream fs;
                string line;
                fs = new FileStream(fname, FileMode.Open, FileAccess.Read);
                // Disposing the reader also closes fs. Progress follows fs.Position, which moves
                // ahead by the reader's buffered chunks rather than line by line.
                using (StreamReader myReader = new StreamReader(fs, System.Text.Encoding.Default))
                {
                    long flength = fs.Length;
                    if (pb_vm != null)
                    {
                        pb_vm.ProgressBarShow(true, "Daten lesen ...");
                        pb_vm.Maximum = flength;
                    }
                    while ((line = myReader.ReadLine()) != null)
                    {
                        if (pb_vm != null) pb_vm.Value = fs.Position;

                        if (line != "")
                        {
                            ds.Add(line);
                        }
                        else
                        {
                            l_ds.Add(ds);
                            ds = new List<string>();
                        }
                    }
                    // The last block has no closing empty line, so it is added here; an empty
                    // trailing block is dropped.
                    if (ds.Count > 0)
                    {
                        l_ds.Add(ds);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Any failure, including a missing file, discards blocks already read, so callers
                // get an empty list rather than a partial one.
                l_ds.Clear();
            }
            if (pb_vm != null) pb_vm.ProgressBarShow(false);

            return l_ds;
        }
        /// <summary>
        /// Same block grouping as ReadFromFile, but applied to the decrypted text of the whole
        /// file; progress counts lines instead of bytes.
        /// </summary>
        public List<List<string>> ReadFromFile_Encrypted(string fname, ProgressBarUserControlViewModel pb_vm = null)
        {
            List<string> ds = new List<string>();
            List<List<string>> l_ds = new List<List<string>>();

            try
            {
                FileStream fs;
                fs = new FileStream(fname, FileMode.Open, FileAccess.Read);
                Encrypt myDec = new Encrypt();
                string[] lines;
          
                // Splitting on '\n' and trimming '\r' below handles both LF and CRLF text. A final
                // '\n' yields one trailing empty element, which only closes the last block; text
                // ending in "\n\n" adds an extra empty block.
                lines = myDec.DecryptStream(fs).Split('\n');
                if (pb_vm != null)
                {
                    pb_vm.ProgressBarShow(true, "Daten lesen ...");
                    pb_vm.Maximum = lines.Length;
                }

                int idx = 0;
                foreach (var line_nlcr in lines)
                {
                    var line = line_nlcr.TrimEnd('\r');

                    if (pb_vm != null) pb_vm.Value = idx++;
                    if (line != "")
                    {
                        ds.Add(line);
                    }
                    else
                    {
                        l_ds.Add(ds);
                        ds = new List<string>();
                    }
                }
                if (ds.Count > 0)
                {
                    l_ds.Add(ds);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                l_ds.Clear();
            }
            if (pb_vm != null) pb_vm.ProgressBarShow(false);
            return l_ds;
        }
        /// <summary>
        /// FileMode.Create replaces any existing file. Returns true unless an exception occurs;
        /// progress counts written lines.
        /// </summary>
        public bool WriteToFile(string fname, List<string> lines, ProgressBarUserControlViewModel pb_vm = null)
        {
            bool ret = true;
            try
            {
                FileStream fs;
                fs = new FileStream(fname, FileMode.Create, FileAccess.Write);
                using (StreamWriter myWriter = new StreamWriter(fs, System.Text.Encoding.Default))
                {
                    if (pb_vm != null)
                    {
                        pb_vm.ProgressBarShow(true, "Daten speichern ...");
                        pb_vm.Maximum = lines.Count;
                    }
                    int idx = 0;
                    foreach (var line in lines)
                    {
                        if (pb_vm != null) pb_vm.Value = idx++; ;
                        
                        myWriter.WriteLine(line);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                ret = false;
            }
            if (pb_vm != null) pb_vm.ProgressBarShow(false);
            return ret;
        }
        /// <summary>
        /// Returns the whole file as one array sized to the file length, or null if opening or
        /// reading throws.
        /// </summary>
        public byte[] ReadBinaryFromFile(string fname)
        {
            try
            {
                using (FileStream fs = new FileStream(fname, FileMode.Open, FileAccess.Read))
                {
                    long flength = fs.Length;
                    byte[] buffer = new byte[flength];
                    fs.Read(buffer, 0, (int)flength);
                    return buffer;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
