/*
 * Decodes live measurements from a serial frame into up to four per-channel MeasuringValue
 * objects. Each channel carries an input, a measured and an output value as text, which can also
 * be read as numbers, plus four switch-point flags. SetValuesFromSioBytes walks the frame with one
 * running byte index, and the enable properties then derive which channels and displays are active
 * from the channel count and texts of the last frame parsed.
 */
using System;

namespace valviRel.de90_support_lib.Model
{
    #region MeasuringValue
    [Serializable]
    public class MeasuringValue : ICloneable
    {
        #region members

        private string _MeasuringValueString;
        private string _InputValueString;
        private string _OutputValueString;

        private bool _SP1_SwitchingState;
        private bool _SP2_SwitchingState;
        private bool _SP3_SwitchingState;
        private bool _SP4_SwitchingState;

        #endregion


        #region constructor
        /// <summary>
        /// The strings start empty rather than null so that the double accessors can split them
        /// before any frame arrives.
        /// </summary>
        public MeasuringValue()
        {
            MeasuringValueString = "";
            InputValueString = "";
            OutputValueString = "";
            SP1_SwitchingState = false;
        }
        #endregion

        #region methods
        /// <summary>
        /// A shallow copy is enough here: the fields are immutable strings and bools, so the clone
        /// is independent of the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion

        #region properties
        public string MeasuringValueString
        {
            get { return _MeasuringValueString; }
            set { _MeasuringValueString = value;  }
        }

        public string InputValueString
        {
            get { return _InputValueString; }
            set { _InputValueString = value; }
        }

        public string OutputValueString
        {
            get { return _OutputValueString; }
            set { _OutputValueString = value; }
        }

        public bool SP1_SwitchingState
        {
            get { return _SP1_SwitchingState; }
            set { _SP1_SwitchingState = value; }
        }
        public bool SP2_SwitchingState
        {
            get { return _SP2_SwitchingState; }
            set { _SP2_SwitchingState = value; }
        }
        public bool SP3_SwitchingState
        {
            get { return _SP3_SwitchingState; }
            set { _SP3_SwitchingState = value; }
        }
        public bool SP4_SwitchingState
        {
            get { return _SP4_SwitchingState; }
            set { _SP4_SwitchingState = value; }
        }

        public double MeasuringValueDouble
        { get { return ToDouble(MeasuringValueString); } }

        public double InputValueDouble
        { get { return ToDouble(InputValueString); } }

        public double OutputValueDouble
        { get { return ToDouble(OutputValueString); } }

        /// <summary>
        /// Only the text before the first space is converted, so "12.5 bar" gives
        /// StringToDouble("12.5", -1). Split never returns an empty array, so parts[0] is always
        /// read.
        /// </summary>
        private double ToDouble(string str)
        {
            double val = 0;
            string[] parts = str.Split(' ');

            if ((parts != null) && (parts.Length > 0))
            {
                val = valviRel.Utilities.Converter.StringToDouble(parts[0], -1);
            }

            return val;
        }
        #endregion
    }
    #endregion


    #region MeasuringValueClass
    [Serializable]
    public class MeasuringValueClass
    {
        public const int MAX_CHANNEL_COUNT = 4;
        /// <summary>
        /// Always four slots, regardless of how many channels the last frame reported.
        /// </summary>
        MeasuringValue[] Values = new MeasuringValue[MAX_CHANNEL_COUNT];
        /// <summary>
        /// Keeps its value between frames; it is 0 before the first frame is parsed.
        /// </summary>
        int ChannelCount;

        public MeasuringValueClass()
        {
            for (int i = 0; i < Values.Length; i++)
            {
                Values[i] = new MeasuringValue();
            }
        }

        string GetStringFromBytes(ref byte[] b, int byte_index)
        {
            string Str = "";

            // Reads one zero-terminated string and stops at the terminator or at the end of the
            // buffer.
            while ((byte_index < b.Length) && (b[byte_index] != 0x00))
            {
                Str += valviRel.Utilities.Converter.ByteArrayToString(ref b, byte_index, 1);
                byte_index++;
            }

            return Str;
        }

        /// <summary>
        /// Determine Values from SIO/COM9 frame
        /// </summary>
        /// <param name="rx_bytes">Application layer data from SIO/COM9 frame</param>
        /// <returns>Error flag of actual value(s)</returns>
        public bool SetValuesFromSioBytes(ref byte[] rx_bytes)
        {
            bool    ValueValid = true;
            // The first four bytes of the frame are skipped; the channel count string starts at
            // offset 4.
            int     byte_index = 4;
            string  Str = "";

            try
            {
                Str = GetStringFromBytes(ref rx_bytes, byte_index);
                if (Str != "")
                {
                    // An empty count string leaves ChannelCount at the previous frame's value,
                    // while a non-numeric one throws and makes the result false.
                    ChannelCount = Convert.ToInt32(Str);
                }
                // Each advance of Str.Length + 1 skips the string and its zero terminator, so each
                // byte must add one character. Trace: the count "1" at offset 4 moves the index to
                // 6, input "12.0" to 11, measured "3.5" to 15, output "20.0" to 20, and the four
                // switch-point bytes follow at offsets 20 to 23.
                byte_index += Str.Length + 1;

                for (int i = 0; i < this.ChannelCount; i++)
                {
                    Str = GetStringFromBytes(ref rx_bytes, byte_index);
                    // A NAN text in any field, in any letter case, marks the frame invalid, but
                    // the text is still stored and parsing continues.
                    if (Str.ToUpper().Contains("NAN"))
                        { ValueValid = false; };
                    Values[i].InputValueString = Str;
                    byte_index += Str.Length + 1;

                    Str = GetStringFromBytes(ref rx_bytes, byte_index);
                    if (Str.ToUpper().Contains("NAN"))
                        { ValueValid = false; };
                    Values[i].MeasuringValueString = Str;
                    byte_index += Str.Length + 1;

                    Str = GetStringFromBytes(ref rx_bytes, byte_index);
                    if (Str.ToUpper().Contains("NAN"))
                        { ValueValid = false; };
                    Values[i].OutputValueString = Str;
                    byte_index += Str.Length + 1;
                }

                byte check_sp;
                // Each switch-point byte is set only when it equals the ASCII character '1'; any
                // other byte clears it.
                check_sp = rx_bytes[byte_index++];
                Values[0].SP1_SwitchingState = (check_sp == '1');
                check_sp = rx_bytes[byte_index++];
                Values[0].SP2_SwitchingState = (check_sp == '1');
                check_sp = rx_bytes[byte_index++];
                Values[0].SP3_SwitchingState = (check_sp == '1');
                check_sp = rx_bytes[byte_index++];
                Values[0].SP4_SwitchingState = (check_sp == '1');

                // All channels copy the switch states of channel 0, because the frame carries only
                // one set.
                for(int i=1; i< this.ChannelCount; i++)
                {
                    Values[i].SP1_SwitchingState = Values[0].SP1_SwitchingState;
                    Values[i].SP2_SwitchingState = Values[0].SP2_SwitchingState;
                    Values[i].SP3_SwitchingState = Values[0].SP3_SwitchingState;
                    Values[i].SP4_SwitchingState = Values[0].SP4_SwitchingState;
                }
            }
            catch
            {
                // A read past the buffer end or beyond the four Values slots lands here, and any
                // values already written stay updated.
                ValueValid = false;
            }

            return ValueValid;
        }


        public MeasuringValue GetMeasuringValue(int index)
        {
            MeasuringValue mv = null;

            // Returns null for indices outside 0 to 3; the slot is returned by reference, not
            // copied.
            if ((index >= 0) && (index < this.Values.Length))
            {
                mv = Values[index];
            }

            return mv;
        }

        public bool IsK1Enable
        {
            // These flags reflect the channel count of the last parsed frame.
            get { return ChannelCount > 0 ? true : false; }
        }

        public bool IsK2Enable
        {
            get { return ChannelCount > 1 ? true : false; }
        }

        public bool IsK3Enable
        {
            get { return ChannelCount > 2 ? true : false; }
        }

        public bool IsK1MesswertEnable
        {
            get
            {
                return IsK1Enable;
            }
        }

        public bool IsK2MesswertEnable
        {
            get
            {
                return IsK2Enable;
            }
        }

        public bool IsK3MesswertEnable
        {
            get
            {
                return IsK3Enable;
            }
        }

        public bool IsK1AnzeigewertEnable
        {
            get
            {
                bool ret = false;

                MeasuringValue K1 = GetMeasuringValue(0);

                if (K1 != null)
                {
                    // The display value counts as shown only when the input text and the measured
                    // text differ.
                    ret = (K1.InputValueString != K1.MeasuringValueString);
                }

                return ret;
            }
        }

        public bool IsK2AnzeigewertEnable
        {
            get
            {
                bool ret = false;

                MeasuringValue K2 = GetMeasuringValue(1);

                if (K2 != null)
                {
                    ret = (K2.InputValueString != K2.MeasuringValueString);
                }

                return ret;
            }
        }

        public bool IsK3AnzeigewertEnable
        {
            get
            {
                bool ret = false;

                MeasuringValue K3 = GetMeasuringValue(2);

                if (K3 != null)
                {
                    // Channel 3 also requires that the measured text is not the literal "XXXX".
                    ret = (K3.MeasuringValueString != "XXXX");
                    ret &= (K3.InputValueString != K3.MeasuringValueString);
                }

                return ret;
            }
        }
    }
    #endregion
}
