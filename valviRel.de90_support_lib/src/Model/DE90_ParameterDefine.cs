/*
 * The parameter definitions of the DE90 family (DE90, FT90, DE91, DD90): one DE90_ParameterDefineItem
 * per parameter index, read from the definition file named by Settings.ParameterDefineFileDE90
 * (DE90_ParameterDefine.csv next to the program). The file is UTF-8 text, one record a line,
 * fields separated by ';', '#' starts a comment line; the first line names the columns:
 *   Index;Name;Type;EditType;DisplayType;ScaleType;ScaleParameter;Min;Max;Default;Version;
 *   AccessLevel;Visibility;ParaEinheit;Schnellzugriff;Internal;ValueList;StringList;Description
 * Type, ScaleType, DisplayType and ParaEinheit are read by DE90_Converter; ValueList holds numbers
 * separated by ',', StringList texts separated by '|', Description the menu path separated by '›'.
 * A relative file name is taken relative to the program's folder; a null name gives no definitions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using valviRel.Utilities;

namespace valviRel.de90_support_lib.Model
{
    [Serializable]
    public class DE90_ParameterDefine
    {
        public enum EDIT_TYPE_LIST
        {
            TEXT_EDITOR,
            NUMERIC_EDITOR,
            CHECK_EDITOR,
            COMBO_EDITOR,
            TABLE_EDITOR,
            FLAGS_EDITOR
        }

        public enum PARA_EINHEIT_OPTION
        {
            FIX_NONE,
            FIX_TIME,
            FIX_CURRENT,
            FIX_VOLTAGE,
            FIX_AIR_PESSURE,
            FIX_PROZENT,
            K1_PRESSURE,
            K1_PRESSURE_MB,
            K2_PRESSURE,
            K2_PRESSURE_MB,
            K1_PRESSURE_GMB,
            K2_PRESSURE_GMB,
            K1_ANZEIGE,
            K2_ANZEIGE,
            K3_ANZEIGE,
            SP1_ANZEIGE,
            SP2_ANZEIGE,
            SP3_ANZEIGE,
            SP4_ANZEIGE,
            DF_DIFFERENZDRUCK,
            DF_VOLUMENSTROM,
            K1_DURCHFLUSS_ANZEIGE,
            K1_TABELLE_ANZEIGE,
            K1_VOLUMENSTROM_ANZEIGE,
            K1_LIN_FKT_ANZEIGE,
            K2_DURCHFLUSS_ANZEIGE,
            K2_TABELLE_ANZEIGE,
            K2_VOLUMENSTROM_ANZEIGE,
            K2_LIN_FKT_ANZEIGE,
            K3_DIFFERENZ_ANZEIGE,
            K3_PRESSURE,
            K3_PRESSURE_GMB,
            K3_TABELLE_ANZEIGE,
            FIX_ABS_FEUCHTE,
            K1_TAUPUNKT,
            K2_TAUPUNKT,
            K3_TAUPUNKT,
            FIX_ENTHALPIE
        }

        /// <summary>
        /// Sensor index of the short menu (SML) definitions.
        /// </summary>
        public enum DE90_SML_SENSOR
        {
            DE90_K1 = 0,
            DE90_K2 = 1
        }

        /// <summary>
        /// Index in the SML Analogausgang list (NONE, 0-10 V, 0-20 mA, 4-20 mA, Modbus, Modbus + SW, IO-Link).
        /// </summary>
        public enum DE90_SML_ANALOGAUSGANG
        {
            MODBUS_OHNE_SW = 4,
            MODBUS_MIT_SW = 5,
            IO_LINK = 6
        }

        private List<DE90_ParameterDefineItem> Defines = new List<DE90_ParameterDefineItem>();
        private Dictionary<int, DE90_ParameterDefineItem> DefinesByIndex = new Dictionary<int, DE90_ParameterDefineItem>();

        public DE90_ParameterDefine(string file)
        {
            if (!string.IsNullOrEmpty(file))
            {
                string path = Path.IsPathRooted(file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
                if (File.Exists(path))
                {
                    Load(File.ReadAllLines(path, Encoding.UTF8));
                }
                else
                {
                    Trace.WriteLine("DE90 parameter definition file not found: " + path);
                }
            }
        }

        private void Load(string[] lines)
        {
            string[] columns = null;
            foreach (string line in lines)
            {
                if (string.IsNullOrWhiteSpace(line) || line.TrimStart().StartsWith("#"))
                    continue;
                string[] fields = line.Split(';');
                if (columns == null)
                {
                    columns = fields;
                    continue;
                }
                Dictionary<string, string> record = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < columns.Length && i < fields.Length; i++)
                    record[columns[i].Trim()] = fields[i].Trim();
                DE90_ParameterDefineItem item = ReadItem(record);
                if (item != null && !DefinesByIndex.ContainsKey(item.ParameterIndex))
                {
                    Defines.Add(item);
                    DefinesByIndex.Add(item.ParameterIndex, item);
                }
            }
        }

        private static string Field(Dictionary<string, string> record, string name)
        {
            string value;
            return record.TryGetValue(name, out value) ? value : "";
        }

        private static T ParseEnum<T>(string value, T fallback) where T : struct
        {
            T result;
            return Enum.TryParse(value, true, out result) ? result : fallback;
        }

        private static DE90_ParameterDefineItem ReadItem(Dictionary<string, string> record)
        {
            int index;
            if (!int.TryParse(Field(record, "Index"), out index))
                return null;
            DE90_ParameterDefineItem item = new DE90_ParameterDefineItem();
            int length;
            item.ParameterIndex = index;
            item.Name = Field(record, "Name");
            item.Type = DE90_Converter.String2ParameterType(Field(record, "Type"), out length);
            item.StringLength = length;
            item.EditType = ParseEnum(Field(record, "EditType"), EDIT_TYPE_LIST.NUMERIC_EDITOR);
            item.DisplayType = DE90_Converter.StringToDisplayType(Field(record, "DisplayType"));
            item.Scaletype = DE90_Converter.StringToScaleType(Field(record, "ScaleType"));
            item.ScaleParameter = Field(record, "ScaleParameter") == "" ? 0 : Converter.StringToInt32(Field(record, "ScaleParameter"));
            item.MinValue = Field(record, "Min");
            item.MaxValue = Field(record, "Max");
            item.DefaultValue = Field(record, "Default");
            item.Version = Field(record, "Version");
            item.AccessLevel = ParseEnum(Field(record, "AccessLevel"), DE90_ACCESSLEVEL_LIST.LEVEL0);
            item.Visibility = Field(record, "Visibility");
            item.ParaEinheit = DE90_Converter.String2ParaEinheit(Field(record, "ParaEinheit"));
            item.Schnellzugriff = Field(record, "Schnellzugriff") == "1";
            item.InternalFlag = Field(record, "Internal") == "1";
            item.ValueList = new List<int>();
            if (Field(record, "ValueList") != "")
                item.ValueList = Converter.StringToInt32List(Field(record, "ValueList"), ',');
            item.StringList = new List<string>();
            if (Field(record, "StringList") != "")
                item.StringList = Converter.StringToStringList(Field(record, "StringList"), '|');
            item.Description = Field(record, "Description");
            return item;
        }

        public int ParameterDefinesCount
        {
            get { return Defines.Count; }
        }

        /// <summary>
        /// Parameter index of the definition at list position element_index.
        /// </summary>
        public DE90_ParameterListe.DE90_PARAMETER_LISTE GetParameterIndex(int element_index)
        {
            return (DE90_ParameterListe.DE90_PARAMETER_LISTE)Defines[element_index].ParameterIndex;
        }

        public bool GetSchnellzugriff(int element_index)
        {
            return Defines[element_index].Schnellzugriff;
        }

        /// <summary>
        /// The definition of a parameter index; null when the file holds none for it.
        /// </summary>
        public DE90_ParameterDefineItem GetParameterDefineFromParameterIndex(int parameter_index)
        {
            DE90_ParameterDefineItem item;
            return DefinesByIndex.TryGetValue(parameter_index, out item) ? item : null;
        }

        /// <summary>
        /// A new parameter item built from the index's definition. An index without definition gives
        /// an item marked IsParameterUnknown with a plain definition of its own.
        /// </summary>
        public DE90_ParameterItem NewParameterItem(DE90_ParameterListe.DE90_PARAMETER_LISTE p_index)
        {
            DE90_ParameterDefineItem define = GetParameterDefineFromParameterIndex((int)p_index);
            if (define != null)
                return new DE90_ParameterItem(define);

            define = new DE90_ParameterDefineItem();
            define.ParameterIndex = (int)p_index;
            define.Name = p_index.ToString();
            define.Description = p_index.ToString();
            define.EditType = EDIT_TYPE_LIST.TEXT_EDITOR;
            define.DisplayType = DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.Value;
            define.Scaletype = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.ABSOLUTE;
            define.Visibility = "HERSTELLER";
            define.AccessLevel = DE90_ACCESSLEVEL_LIST.LEVEL0;
            define.ValueList = new List<int>();
            define.StringList = new List<string>();
            DE90_ParameterItem item = new DE90_ParameterItem(define);
            item.ParameterIndex = p_index;
            item.IsParameterUnknown = true;
            return item;
        }
    }
}
