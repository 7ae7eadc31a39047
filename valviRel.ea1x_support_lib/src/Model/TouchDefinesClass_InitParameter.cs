/*
 * Fills TouchParameterDefines once from an embedded semicolon-separated resource, keyed by each
 * line's first field. Blank and '#' lines are skipped, every other line becomes a ParameterDefine
 * numbered in file order, and LocaliseName picks its display name.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace valviRel.ea1x_support_lib.Model
{
    public partial class TouchDefinesClass
    {
        // Die Parameterdefinitionen (EA15/EA16) liegen als Datei EA1x_ParameterDefines.txt in der Assembly:
        // Index;AnzeigeName;Channel;EditType;UnitType;UnitName;LimitType;Min;Max;Faktor;TextList (|);ValueList (|)
        private const string PARAMETER_DEFINES_RESOURCE = "EA1x_ParameterDefines.txt";

        private static void InitParameter()
        {
            // Any existing entry means the table is already filled, so repeated calls do no work.
            if (TouchParameterDefines.Count > 0)
                return;

            // If the resource name is not found, GetManifestResourceStream returns null and the
            // StreamReader constructor throws.
            using (Stream s = typeof(TouchDefinesClass).Assembly.GetManifestResourceStream(PARAMETER_DEFINES_RESOURCE))
            using (StreamReader reader = new StreamReader(s, Encoding.UTF8))
            {
                string line;
                // Counts only data lines, so the first parsed line gets 0 and skipped lines leave
                // no gap in Order_Index.
                int order = 0;
                while ((line = reader.ReadLine()) != null)
                {
                    // '#' is tested without trimming, so only lines with it in the first column
                    // count as comments.
                    if (line.Trim() == "" || line.StartsWith("#"))
                        continue;

                    // Each data line needs at least twelve fields; invariant culture parses '0.5'
                    // the same way under any system locale.
                    string[] f = line.Split(';');
                    ParameterDefine def = new ParameterDefine
                    {
                        AnzeigeName = LocaliseName(f[1]),
                        Channel = f[2],
                        EditType = (EDIT_TYPE_LIST)Enum.Parse(typeof(EDIT_TYPE_LIST), f[3]),
                        UnitType = (UNIT_TYPE_LIST)Enum.Parse(typeof(UNIT_TYPE_LIST), f[4]),
                        UnitName = f[5],
                        LimitType = (LIMIT_TYPE_LIST)Enum.Parse(typeof(LIMIT_TYPE_LIST), f[6]),
                        LimitValueMin = double.Parse(f[7], CultureInfo.InvariantCulture),
                        LimitValueMax = double.Parse(f[8], CultureInfo.InvariantCulture),
                        Faktor = double.Parse(f[9], CultureInfo.InvariantCulture),
                        Order_Index = order++,
                    };
                    if (f[10] != "")
                        def.TextList.AddRange(f[10].Split('|'));
                    // '0|1|2' yields the values 0, 1 and 2; an empty field leaves the list empty.
                    if (f[11] != "")
                        foreach (string v in f[11].Split('|'))
                            def.ValueList.Add(Convert.ToInt32(v));

                    TouchParameterDefines.Add(Convert.ToInt32(f[0]), def);
                }
            }
        }

        // Anzeigenamen ueber die ea1x_pdef-Ressourcen, sonst der deutsche Name aus der Datei
        private static string LocaliseName(string name)
        {
            string loc = Localisation.Localisation.LocalisationParameter(name, Localisation.Localisation.RESOURCES.RESOURCE_EA1x_PARA);
            // An empty result or one starting with '!' falls back to the name from the file.
            return (string.IsNullOrEmpty(loc) || loc.StartsWith("!")) ? name : loc;
        }
    }
}
