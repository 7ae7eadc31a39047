/*
 * One device parameter, held both as text in Value and in typed and binary form. Text2Bin parses
 * the text according to ParameterType into ValueUInt32, ValueDouble, ValueString or
 * ValueDoubleArray and fills SioByteArray and SioByteCount. Bin2Text rebuilds Value from the typed
 * fields. Setting Define fills in editor type and limits from ParameterType when the parameter
 * counts as unknown, so ParameterType, Index and WriteEnable should be set before Define. The
 * remaining properties classify the parameter by fixed Index ranges.
 */
using valviRel.Utilities;
using System;
using System.Collections.Generic;

namespace valviRel.ea1x_support_lib.Model
{
    [Serializable]
    public class ParameterItem
    {
        private string _ParameterHeader;
        public string ParameterHeader
        {
            get
            {
                if (string.IsNullOrEmpty(_ParameterHeader))
                {
                    _ParameterHeader = "/** */";
                }

                return _ParameterHeader;
            }

            set
            {
                _ParameterHeader = value;
            }
        }
        public int Index;
        public Touch_Parameter_DataClass.WRITE_ENABLE_LIST WriteEnable;
        public Touch_Parameter_DataClass.PARAMETER_TYPE_LIST ParameterType;
        public string Channel;
        public string Description;
        /// <summary>
        /// Value[0] holds the text of scalar types; for TYPE_DOUBLE_ARR each entry is one row
        /// written as "x;y".
        /// </summary>
        public List<string> Value = new List<string>();
        public uint ValueUInt32;
        public double ValueDouble;
        /// <summary>
        /// Stays 1x1 until Text2Bin or a caller replaces it; Bin2Text produces no rows for this
        /// size.
        /// </summary>
        public double[,] ValueDoubleArray = new double[1, 1];
        public string ValueString;
        public enum ACCESS_LEVEL_LIST
        {
            LEVEL0, LEVEL1, LEVEL2, LEVEL3, LEVEL4, LEVEL5, LEVEL6
        }
        public ACCESS_LEVEL_LIST AccessLevel;
        public int DataCount;

        TouchDefinesClass.ParameterDefine _Define;
        public TouchDefinesClass.ParameterDefine Define
        {
            set
            {
                // The field is assigned before the check because IsParameterUnknown reads Define,
                // so the check sees the new value.
                _Define = value;
                if (IsParameterUnknown)
                {
                    switch (ParameterType)
                    {
                        case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_UINT8:
                            _Define.EditType = TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR;
                            _Define.LimitValueMin = 0;
                            _Define.LimitValueMax = 255;
                            break;
                        case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_UINT16:
                            _Define.EditType = TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR;
                            _Define.LimitValueMin = 0;
                            _Define.LimitValueMax = 65535;
                            break;
                        case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_UINT32:
                            _Define.EditType = TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR;
                            _Define.LimitValueMin = 0;
                            // Unknown UINT32 parameters are edited in the range 0..999999, not the
                            // full range of the type.
                            _Define.LimitValueMax = 999999;
                            break;
                        case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_DOUBLE:
                            _Define.EditType = TouchDefinesClass.EDIT_TYPE_LIST.NUMERIC_EDITOR;
                            _Define.LimitValueMin = -999999;
                            _Define.LimitValueMax = 999999;
                            break;
                        case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_DOUBLE_ARR:
                            _Define.EditType = TouchDefinesClass.EDIT_TYPE_LIST.TABLE_EDITOR;
                            _Define.LimitValueMin = -999999;
                            _Define.LimitValueMax = 999999;
                            break;
                        case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_STRING:
                            _Define.EditType = TouchDefinesClass.EDIT_TYPE_LIST.TEXT_EDITOR;
                            // For strings only the maximum is set; the minimum stays as given in
                            // the assigned define.
                            _Define.LimitValueMax = 50;
                            break;
                        default:
                            break;
                    }
                }
            }
            get { return _Define; }
        }

        private int _SioByteCount;
        public int SioByteCount
        {
            get { return _SioByteCount; }
            set { _SioByteCount = value; }
        }
        /// <summary>
        /// The scalar cases in Text2Bin replace this buffer with the converter's result, but the
        /// array case writes into whatever buffer is present and needs 30 x 2 x 8 = 480 bytes.
        /// </summary>
        private byte[] _SioByteArray = new byte[1000];
        public byte[] SioByteArray
        {
            get { return _SioByteArray; }
            set { _SioByteArray = value; }
        }
        private bool _ValueOK;
        public bool ValueOK
        {
            get { return this._ValueOK; }
            set { this._ValueOK = value; }
        }

        public double ValueToDouble
        {
            // Uses Value[0], so an empty Value list makes the list indexer throw.
            get { return Converter.StringToDouble(Value[0], -1); }
        }

        /// <summary>
        /// Returns false if parsing throws, for example on empty Value, non-numeric text or "-1"
        /// for an unsigned type, which makes Convert.ToUInt32 throw an OverflowException; fields
        /// set before the exception keep their new values.
        /// </summary>
        public bool Text2Bin()
        {
            bool bRet = true;
            try
            {
                switch (this.ParameterType)
                {
                    case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_UINT8:
                        // Convert.ToUInt32 accepts any value up to UInt32.MaxValue here; the width
                        // of one or two bytes comes only from SioByteCount and the converter.
                        this.ValueUInt32 = Convert.ToUInt32(this.Value[0]);
                        this.ValueString = this.Value[0].ToString();
                        this.ValueDouble = Converter.StringToDouble(this.Value[0], -1);
                        this.SioByteCount = 1;
                        this.SioByteArray = Converter.UInt8ToByteArray(this.ValueUInt32);
                        break;
                    case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_UINT16:
                        this.ValueUInt32 = Convert.ToUInt32(this.Value[0]);
                        this.ValueString = this.Value[0].ToString();
                        this.ValueDouble = Converter.StringToDouble(this.Value[0], -1);
                        this.SioByteCount = 2;
                        this.SioByteArray = Converter.UInt16ToByteArray(this.ValueUInt32);
                        break;
                    case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_UINT32:
                        this.ValueUInt32 = Convert.ToUInt32(this.Value[0]);
                        this.ValueString = this.Value[0].ToString();
                        this.ValueDouble = Converter.StringToDouble(this.Value[0], -1);
                        this.SioByteCount = 4;
                        this.SioByteArray = Converter.UInt32ToByteArray(this.ValueUInt32);
                        break;
                    case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_DOUBLE:
                        this.ValueDouble = Converter.StringToDouble(this.Value[0], -1);
                        this.ValueString = this.Value[0].ToString();
                        this.SioByteCount = 8;
                        this.SioByteArray = Converter.DoubleToByteArray(this.ValueDouble);
                        break;
                    case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_STRING:
                        // An empty list gets a single "" so that Value[0] exists for strings.
                        if (this.Value.Count == 0)
                        {
                            this.Value = new List<string>();
                            this.Value.Add("");
                        }
                        this.ValueString = this.Value[0];
                        // The byte count comes from DataCount, not from the string's length.
                        this.SioByteCount = this.DataCount;
                        this.SioByteArray = Converter.StringToByteArray(this.ValueString);
                        break;
                    case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_DOUBLE_ARR:
                        // The array is always 30 rows by 2 columns. Missing rows and rows without
                        // ';' become 0;0, rows past 30 are ignored, and text after the second
                        // field is dropped. For example, "1.5;2" gives the row [1.5, 2] and adds
                        // 16 bytes, for 480 bytes in total.
                        this.ValueDoubleArray = new double[30, 2];
                        this.SioByteCount = 0;
                        for (int i = 0; i < 30; i++)
                        {
                            string[] xi = new string[] { "0", "0" };
                            if (i < this.Value.Count)
                            {
                                xi = this.Value[i].Split(';');
                                if (xi.Length < 2)
                                {
                                    xi = new string[] { "0", "0" };
                                }
                            }
                            if (xi.Length > 1)
                            {
                                for (int j = 0; j < 2; j++)
                                {
                                    this.ValueDoubleArray[i, j] = Converter.StringToDouble(xi[j], -1);
                                    byte[] x = Converter.DoubleToByteArray(this.ValueDoubleArray[i, j]);
                                    for (int k = 0; k < 8; k++)
                                    {
                                        // Bytes are laid out row by row, x before y, with 8 bytes
                                        // per value.
                                        this.SioByteArray[this.SioByteCount++] = x[k];
                                    }
                                }
                            }
                        }
                        break;
                    default:
                        // An unknown type is marked TYPE_INVALID permanently, so later calls take
                        // this branch too.
                        this.ParameterType = Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_INVALID;
                        bRet = false;
                        break;
                }
            }
            catch (Exception)
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Value is cleared first, so an invalid or unknown type leaves it empty; the method
        /// returns true in every case.
        /// </summary>
        public bool Bin2Text()
        {
            bool bRet = true;

            this.Value.Clear();
            switch (this.ParameterType)
            {
                case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_UINT8:
                    this.Value.Add(this.ValueUInt32.ToString());
                    break;
                case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_UINT16:
                    this.Value.Add(this.ValueUInt32.ToString());
                    break;
                case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_UINT32:
                    this.Value.Add(this.ValueUInt32.ToString());
                    break;
                case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_DOUBLE:
                    // The default double format follows the current culture, unlike the array rows
                    // below, which are forced to use a dot.
                    this.Value.Add(this.ValueDouble.ToString());
                    break;
                case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_STRING:
                    this.Value.Add(this.ValueString);
                    break;
                case Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_DOUBLE_ARR:
                    // Length/2 is the row count for a two-column array: 30x2 gives 60/2 = 30 rows,
                    // while the default 1x1 gives 1/2 = 0 rows.
                    for (int i = 0; i < this.ValueDoubleArray.Length / 2; i++)
                    {
                        string s = "";
                        // Six fixed decimals. With a comma culture, 1.5 becomes "1,500000", and
                        // the Replace below turns it into "1.500000" without touching the ';'
                        // separator.
                        s += string.Format("{0:0.000000}", this.ValueDoubleArray[i, 0]);
                        s += ";";
                        s += string.Format("{0:0.000000}", this.ValueDoubleArray[i, 1]);
                        this.Value.Add(s.Replace(',', '.'));
                    }
                    break;
                default:
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// True for Index 177..279, 403, 416 and 489..492, all inclusive.
        /// </summary>
        public bool IsParameterWerksabgleich
        {
            get
            {
                bool bRet = false;
                if ((Index >= 177) && (Index <= 279))
                {
                    bRet = true;
                }

                if ((Index == 403) || (Index == 416))
                {
                    bRet = true;
                }

                if ((Index >= 489) && (Index <= 492))
                {
                    bRet = true;
                }

                return bRet;
            }
        }

        public bool IsParameterUnknown
        {
            get
            {
                bool bRet = true;
                if (!IsParameterWerksabgleich)
                {
                    // An AnzeigeName of null does not equal "", so such a define is not treated as
                    // unknown.
                    bRet = (this.Define.AnzeigeName == "") && (this.WriteEnable == Touch_Parameter_DataClass.WRITE_ENABLE_LIST.ENABLE);
                }
                else
                {
                    bRet = false;
                }
                return bRet;
            }
        }

        /// <summary>
        /// True for Index 518..521 inclusive.
        /// </summary>
        public bool IsParameterPassword
        {
            get
            {
                bool bRet = false;
                if ((Index >= 518) && (Index <= 521))
                {
                    bRet = true;
                }
                return bRet;
            }
        }
    }
}
