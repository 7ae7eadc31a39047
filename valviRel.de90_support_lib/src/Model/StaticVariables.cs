/*
 * Supplies the bounds of normalised values and converts type, scale, display and unit names from
 * text into enum members. Each DE90_Converter method upper-cases its input before matching fixed
 * names, so "uint8" and "UINT8" are treated alike. Unmatched text gives an INVALID member, except
 * in String2ParaEinheit, which falls back to FIX_NONE and writes a trace line. The methods keep no
 * state and can be called in any order, but each one dereferences src, so a null argument throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using valviRel.Utilities;
using valviRel.Localisation;

namespace valviRel.de90_support_lib.Model
{
    /// <summary>
    /// Lower and upper bounds, 0 and 1, of a normalised value, as read-only doubles.
    /// </summary>
    public static class NORM_WERT
    {
        public static double MIN
        {
            get { return 0; }
        }

        public static double MAX
        {
            get { return 1; }
        }
    }

    public static class DE90_Converter
    {
        /// <summary>
        /// Splits on both parentheses, so "STRING(16)" becomes "STRING", "16" and an empty trailing
        /// part. The first part picks the type, and only STRING reads a length from the second
        /// part. len is set to 0 before the switch, so every other type reports 0. An empty src
        /// splits into one empty part and ends as INVALID.
        /// </summary>
        public static DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST String2ParameterType(String src, out int len)
        {
            DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST ret = DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.INVALID;
            String[] splitter = src.Split(new char[] { '(', ')' });
            len = 0;
            if (splitter.Length > 0)
            {
                switch (splitter[0].ToUpper())
                {
                    case "STRING":
                        ret = DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.STRING;
                        // "STRING" without parentheses has no second part and keeps len 0.
                        // Whatever text stands between the parentheses goes to
                        // Converter.StringToInt32 unchanged.
                        if (splitter.Length > 1)
                            len = Converter.StringToInt32(splitter[1]);
                        break;

                    case "UINT8":
                        ret = DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.UINT8;
                        break;

                    case "UINT16":
                        ret = DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.UINT16;
                        break;

                    case "UINT32":
                        ret = DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.UINT32;
                        break;

                    case "INT32":
                        ret = DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.INT32;
                        break;

                    case "SINGLE":
                        ret = DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.SINGLE;
                        break;

                    // Flag words share the UINT16 member, so the returned type cannot tell them
                    // apart from plain UINT16 values.
                    case "UINT16FLAGS":
                        ret = DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.UINT16;
                        break;

                    default:
                        ret = DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.INVALID;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Exact names are matched in the switch first. The default branch then tests the RELGMB_
        /// and RELPARAM_ prefixes and further exact names, in order. Empty or unmatched text
        /// returns INVALID.
        /// </summary>
        public static DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST StringToScaleType(String src)
        {
            DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.INVALID;

            if (src.Length > 0)
            {
                // "relGMB1" and "RELGMB1" both match here because of the upper-casing; the enum
                // members keep their mixed case.
                switch (src.ToUpper())
                {
                    case "ABSOLUTE":
                        ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.ABSOLUTE;
                        break;

                    case "ABSOLUTE_TIME":
                        ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.ABSOLUTE_TIME;
                        break;

                    case "RELGMB1":
                        ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB1;
                        break;

                    case "RELMB1":
                        ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relMB1;
                        break;

                    case "RELGMB2":
                        ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB2;
                        break;

                    case "RELMB2":
                        ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relMB2;
                        break;

                    case "RELANZ1":
                        ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ1;
                        break;

                    case "RELANZ2":
                        ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ2;
                        break;

                    default:
                        // The prefix test runs before the exact names, so a new exact name
                        // starting with RELGMB_ would come back as relGMB_RELAIS. RELGMB1_OFFSET
                        // still reaches its own branch because a digit, not an underscore, follows
                        // RELGMB. For example, "relGMB_3" upper-cases to "RELGMB_3" and yields
                        // relGMB_RELAIS.
                        if (src.ToUpper().StartsWith("RELGMB_"))
                            ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB_RELAIS;
                        else if (src.ToUpper() == "RELGMB1_OFFSET")
                            ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB1_OFFSET;
                        else if (src.ToUpper() == "RELGMB2_OFFSET")
                            ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB2_OFFSET;
                        else if (src.ToUpper() == "RELANZ3")
                            ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ3;
                        else if (src.ToUpper().StartsWith("RELPARAM_"))
                            ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relParam;
                        else if (src.ToUpper() == "RELGMB3")
                            ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB3;
                        else if (src.ToUpper() == "RELGMB3_OFFSET")
                            ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB3_OFFSET;
                        else if (src.ToUpper() == "RELANZ1_OFFSET")
                            ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ1_OFFSET;
                        else if (src.ToUpper() == "RELANZ2_OFFSET")
                            ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ2_OFFSET;
                        else if (src.ToUpper() == "RELANZ3_OFFSET")
                            ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ3_OFFSET;
                        else if (src.ToUpper() == "RELMB3")
                            ret = DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relMB3;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Only four display names are recognised. Anything else, including an empty string, stays
        /// INVALID.
        /// </summary>
        public static DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST StringToDisplayType(String src)
        {
            DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST ret = DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.INVALID;
            if (src.Length > 0)
            {
                switch (src.ToUpper())
                {
                    case "VALUE":
                        ret = DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.Value;
                        break;
                    case "COMBOBOX":
                        ret = DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.ComboBox;
                        break;
                    case "CHECKBOX":
                        ret = DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.CheckBox;
                        break;
                    case "FLAGS":
                        ret = DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.FLAGS;
                        break;
                }
            }
            return ret;
        }


        /// <summary>
        /// The fallback is FIX_NONE, so an empty or unknown name gives the same result as an
        /// explicit "FIX_NONE". Only unknown non-empty text leaves a trace line.
        /// </summary>
        public static DE90_ParameterDefine.PARA_EINHEIT_OPTION String2ParaEinheit(String src)
        {
            DE90_ParameterDefine.PARA_EINHEIT_OPTION ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_NONE;
            if (src.Length > 0)
            {
                switch (src.ToUpper())
                {
                    case "FIX_NONE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_NONE; break;
                    case "FIX_TIME": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_TIME; break;
                    case "FIX_CURRENT": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_CURRENT; break;
                    case "FIX_VOLTAGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_VOLTAGE; break;
                    // The accepted text FIX_AIR_PRESSURE maps to the member FIX_AIR_PESSURE. The
                    // case label, not the member name, decides which input is accepted.
                    case "FIX_AIR_PRESSURE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_AIR_PESSURE; break;
                    case "FIX_PROZENT": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_PROZENT; break;
                    case "K1_PRESSURE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_PRESSURE; break;
                    case "K1_PRESSURE_MB": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_PRESSURE_MB; break;
                    case "K2_PRESSURE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_PRESSURE; break;
                    case "K2_PRESSURE_MB": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_PRESSURE_MB; break;
                    case "K1_PRESSURE_GMB": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_PRESSURE_GMB; break;
                    case "K2_PRESSURE_GMB": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_PRESSURE_GMB; break;
                    case "K1_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_ANZEIGE; break;
                    case "K2_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_ANZEIGE; break;
                    case "K3_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_ANZEIGE; break;
                    case "SP1_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.SP1_ANZEIGE; break;
                    case "SP2_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.SP2_ANZEIGE; break;
                    case "SP3_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.SP3_ANZEIGE; break;
                    case "SP4_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.SP4_ANZEIGE; break;
                    case "DF_DIFFERENZDRUCK": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.DF_DIFFERENZDRUCK; break;
                    case "DF_VOLUMENSTROM": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.DF_VOLUMENSTROM; break;
                    case "K1_DURCHFLUSS_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_DURCHFLUSS_ANZEIGE; break;
                    case "K1_TABELLE_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_TABELLE_ANZEIGE; break;
                    case "K1_VOLUMENSTROM_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_VOLUMENSTROM_ANZEIGE; break;
                    case "K1_LIN_FKT_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_LIN_FKT_ANZEIGE; break;
                    case "K2_DURCHFLUSS_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_DURCHFLUSS_ANZEIGE; break;
                    case "K2_TABELLE_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_TABELLE_ANZEIGE; break;
                    case "K2_VOLUMENSTROM_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_VOLUMENSTROM_ANZEIGE; break;
                    case "K2_LIN_FKT_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_LIN_FKT_ANZEIGE; break;
                    case "K3_DIFFERENZ_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_DIFFERENZ_ANZEIGE; break;
                    case "K3_PRESSURE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_PRESSURE; break;
                    case "K3_PRESSURE_GMB": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_PRESSURE_GMB; break;
                    case "K3_TABELLE_ANZEIGE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_TABELLE_ANZEIGE; break;
                    case "FIX_ABS_FEUCHTE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_ABS_FEUCHTE; break;
                    case "K1_TAUPUNKT": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_TAUPUNKT; break;
                    case "K2_TAUPUNKT": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_TAUPUNKT; break;
                    case "K3_TAUPUNKT": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_TAUPUNKT; break;
                    case "FIX_ENTHALPIE": ret = DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_ENTHALPIE; break;
                    // An unknown name is traced but not rejected, and the method still returns
                    // FIX_NONE.
                    default: System.Diagnostics.Trace.WriteLine("Unknown SourceString: " + src); break;

                }
            }
            return ret;
        }
    }
}
