/*
 * Keeps the same per-instance choice of range and output indices as the two-channel definitions,
 * but only the first range list has entries. Get_MBAnf, Get_MBEnde and GetUnit split the chosen
 * range text on spaces. IsDP uses the first two on channel 1 to test whether any range is
 * selected. AA_Aktiv combines IsDP with AAType for k_index 2, while every other output code
 * depends only on the output index. Because the second list is empty, a range query for any
 * channel other than DE90_K1 with a non-negative index returns the default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;
using System.Text;
using valviRel.Utilities;

namespace valviRel.de90_support_lib.Model
{
    public class FT90_SML_Definitions
    {
        /// <summary>
        /// Moedlinternes Enthalten der selektierten Messbereiche für Kanal 1
        /// </summary>
        private int _SelectedMessbereich;

        /// <summary>
        /// Moedlinternes Enthalten der selektierten Messbereiche für Kanal 2
        /// </summary>
        private int _SelectedMessbereich2;

        /// <summary>
        /// Moedlinternes Enthalten der selektierten Analogausgänge
        /// </summary>
        private int _SelectedAnalogausgänge;

        /// <summary>
        /// Die verwendeten Messbereiche
        /// </summary>
        private static IEnumerable<String> Messbereich1 = new ObservableCollection<string>()
        {
            "ohne [00]",
            "0 ... 1 mbar [51]",
            "0 ... 1,6 mbar [97]",
            "0 ... 2,5 mbar [98]",
            "0 ... 4 mbar [52]",
            "0 ... 6 mbar [53]",
            "0 ... 10 mbar [54]",
            "0 ... 16 mbar [25]",
            "0 ... 25 mbar [56]",
            "0 ... 40 mbar [57]",
            "0 ... 60 mbar [58]",
            "0 ... 100 mbar [59]",
            "0 ... 160 mbar [60]",
            "0 ... 250 mbar [82]",
            "-1 ... +1 mbar [A4]",
            "-1,6 ... +1,6 mbar [A5]",
            "-2,5 ... +2,5 mbar [A6]",
            "-4 ... 4 mbar [A7]",
            "-6 ... +6 mbar [A8]",
            "-10 ... +10 mbar [A9]",
            "-16 ... +16 mbar [B1]",
            "-25 ... +25 mbar [B2]",
            "-40 ... +40 mbar [C5]",
            "-60 ... +60 mbar [B3]",
            "-100 ... +100 mbar [B4]",
            "-160 ... +160 mbar [R5]",
            "-250 ... +250 mbar [B6]",
            "0 ... 25 Pa [D1]",
            "0 ... 40 Pa [D2]",
            "0 ... 60 Pa [D3]",
            "0 ... 100 Pa [D4]",
            "0 ... 160 Pa [D5]",
            "0 ... 250 Pa [D6]",
            "0 ... 400 Pa [D7]",
            "0 ... 600 Pa [D8]",
            "0 ... 1000 Pa [D9]",
            "0 ... 1600 Pa [E1]",
            "0 ... 2500 Pa [E2]",
            "0 ... 4000 Pa [E3]",
            "0 ... 6000 Pa [E4]",
            "0 ... 10000 Pa [1P]",
            "0 ... 16000 Pa [2P]",
            "0 ... 25000 Pa [3P]",
            "0 ... 1 kPa [N1]",
            "0 ... 1,6 kPa [N2]",
            "0 ... 2,5 kPa [N3]",
            "0 ... 4 kPa [N4]",
            "0 ... 6 kPa [N5]",
            "0 ... 10 kPa [E5]",
            "0 ... 16 kPa [E6]",
            "0 ... 25 kPa [E7]",
            "-25 ... +25 Pa [L5]",
            "-40 ... +40 Pa [R6]",
            "-60 ... +60 Pa [2L]",
            "-100 ... +100 Pa [L7]",
            "-160 ... +160 Pa [R7]",
            "-250 ... +250 Pa [L6]",
            "-400 ... +400 Pa [R1]",
            "-600 ... +600 Pa [R2]",
            "-20 ... +80 Pa [L0]",
            "-1 ... +1 kPa [L8]",
            "-1,6 ... +1,6 kPa [L9]",
            "-2,5 ... +2,5 kPa [M6]",
            "-4 ... +4 kPa [M7]",
            "-6 ... +6 kPa [M8]",
            "-10 ... +10 kPa [R8]",
            "-16 ... +16 kPa [R9]",
            "-25 ... +25 kPa [T1]",
        };

        /// <summary>
        /// Empty, so with any non-negative SelectedMessbereich2 the length check fails. The
        /// channel-2 parsers then return "0", or "" for the unit.
        /// </summary>
        private static IEnumerable<String> Messbereich2 = new ObservableCollection<string>()
        {
        };

        /// <summary>
        /// A key's position is the value kept in SelectedAnalogausgänge. AAType and AA_Aktiv treat
        /// positions 1 to 3 as analog outputs, and positions must match the enum values used in the
        /// comparisons.
        /// </summary>
        private static IEnumerable<String> Analogausgang = new ObservableCollection<string>()
        {
            "OFFLINE_SML_DE90_AA_NONE",
            "OFFLINE_SML_DE90_AA_0_10V",
            "OFFLINE_SML_DE90_AA_0_20MA",
            "OFFLINE_SML_DE90_AA_4_20MA",
            "OFFLINE_SML_DE90_MODBUS_OHNE_SW",
            "OFFLINE_SML_DE90_MODBUS_MIT_SW",
            "OFFLINE_SML_DE90_IO_LINK"
        };

        public static IEnumerable<string> Messbereiche1
        {
            get
            {
                return Messbereich1;
            }
        }

        public static IEnumerable<string> Messbereiche2
        {
            get
            {
                return Messbereich2;
            }
        }

        /// <summary>
        /// This is an iterator, so each enumeration localises every key again. The item order
        /// matches the stored output index.
        /// </summary>
        public static IEnumerable<string> Analogausgänge
        {
            get
            {
                foreach (var item in Analogausgang)
                {
                    yield return Localisation.Localisation.GetString(item, Localisation.Localisation.RESOURCES.MAIN);
                }
            }
        }

        /// <summary>
        /// Backed by _SelectedMessbereich. Index 0 is the "ohne" entry, which parses to no range.
        /// </summary>
        public int SelectedMessbereich1
        {
            set { _SelectedMessbereich = value; }
            get { return _SelectedMessbereich; }
        }

        public int SelectedMessbereich2
        {
            set { _SelectedMessbereich2 = value; }
            get { return _SelectedMessbereich2; }
        }

        public int SelectedAnalogausgänge
        {
            set { _SelectedAnalogausgänge = value; }
            get { return _SelectedAnalogausgänge; }
        }

        /// <summary>
        /// DE90_K1 selects list 1 and its index; any other k_index selects the empty list 2. Only
        /// the upper bound is checked, so the index must be non-negative. "-20 ... +80 Pa [L0]"
        /// splits into five parts and gives "-20". "ohne [00]" has two parts, so "0" is returned.
        /// </summary>
        public string Get_MBAnf(int k_index)
        {
            String ret = "0";
            int my_index = k_index == (int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K1 ? this.SelectedMessbereich1 : this.SelectedMessbereich2;
            String[] textArray = k_index == (int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K1 ? Messbereiche1.ToArray() : Messbereiche2.ToArray();
            if (my_index < textArray.Length)
            {
                String[] elements = textArray.ElementAt(my_index).Split(' ');
                if (elements.Length > 4)
                {
                    ret = elements[0];
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the third part of the same split. For example, "0 ... 25000 Pa [3P]" gives
        /// "25000".
        /// </summary>
        public string Get_MBEnde(int k_index)
        {
            String ret = "0";
            int my_index = k_index == (int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K1 ?
                this.SelectedMessbereich1 : this.SelectedMessbereich2;
            String[] textArray = k_index == (int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K1 ?
                Messbereiche1.ToArray() : Messbereiche2.ToArray();
            if (my_index < textArray.Length)
            {
                String[] elements = textArray.ElementAt(my_index).Split(' ');
                if (elements.Length > 4)
                {
                    ret = elements[2];
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the fourth part, such as "kPa". When the entry does not split into more than
        /// four parts, the result is an empty string.
        /// </summary>
        public string GetUnit(int k_index)
        {
            String ret = "";
            int my_index = k_index == (int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K1 ?
                this.SelectedMessbereich1 : this.SelectedMessbereich2;
            String[] textArray = k_index == (int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K1 ?
                Messbereiche1.ToArray() : Messbereiche2.ToArray();
            if (my_index < textArray.Length)
            {
                String[] elements = textArray.ElementAt(my_index).Split(' ');
                if (elements.Length > 4)
                {
                    ret = elements[3];
                }
            }
            return ret;
        }

        /// <summary>
        /// Index 0 ("ohne") yields "0" for both start and end, so the result is false. Index 1 ("0
        /// ... 1 mbar") has end "1", so the result is true. Any entry with a range therefore
        /// counts.
        /// </summary>
        public bool IsDP
        {
            get
            {
                String sz_von = this.Get_MBAnf((int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K1);
                String sz_bis = this.Get_MBEnde((int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K1);

                return (sz_von != "0" || sz_bis != "0");
            }
        }

        /// <summary>
        /// Channels 2 and 3 always get "2", whatever range is selected, and other k_index values
        /// get "0".
        /// </summary>
        public String SW_Zuordnung(int k_index)
        {
            String ret = "0";
            switch (k_index)
            {
                case 0:
                case 1:
                    ret = "1";
                    break;

                case 2:
                case 3:
                    ret = "2";
                    break;
            }

            // Checked last, so MODBUS_OHNE_SW forces "0" for every channel.
            if (SelectedAnalogausgänge == (int)DE90_ParameterDefine.DE90_SML_ANALOGAUSGANG.MODBUS_OHNE_SW)
                ret = "0"; // keine Sw Zuordnung

            return ret;
        }

        /// <summary>
        /// Output positions 1 to 3 give "1" for every channel except k_index 2. AAType is non-zero
        /// for exactly those positions, so k_index 2 repeats the same test and also needs IsDP. For
        /// example, output 3 with range index 0 gives "1" for k_index 0 and "0" for k_index 2.
        /// </summary>
        public String AA_Aktiv(int k_index)
        {
            String ret = "0";
            ret = SelectedAnalogausgänge < 4 && SelectedAnalogausgänge != 0 ? "1" : "0";
            if (k_index == 2)   // Kanal 3 ist der Differenzdrucksensor, wenn Kamal 1 gestzt ist, dann ist auch Kanal 3 gesetzt
                ret = this.IsDP && this.AAType() != "0" ? "1" : "0";
            return ret;
        }

        /// <summary>
        /// Positions 4 and above, and negative values, match no case and keep "0", the same code as
        /// inactive.
        /// </summary>
        public String AAType()
        {
            String ret = "0";
            switch (SelectedAnalogausgänge)
            {
                case 0:
                    ret = "0";      // Analogausgang inaktiv
                    break;

                case 1:
                    ret = "1";      // 0...10V
                    break;

                case 2:
                    ret = "3";      // 0...20mA
                    break;

                case 3:
                    ret = "4";      // 4...20mA
                    break;

            }
            return ret;
        }

        /// <summary>
        /// Either Modbus option gives "1", as a string like the other codes.
        /// </summary>
        public String IsModbusAktiv()
        {
            return (SelectedAnalogausgänge == (int)DE90_ParameterDefine.DE90_SML_ANALOGAUSGANG.MODBUS_OHNE_SW ||
                SelectedAnalogausgänge == (int)DE90_ParameterDefine.DE90_SML_ANALOGAUSGANG.MODBUS_MIT_SW ? "1" : "0");
        }

        /// <summary>
        /// Gives "1" only when the IO_LINK option is selected.
        /// </summary>
        public String IsIOLinkAktiv()
        {
            return (SelectedAnalogausgänge == (int)DE90_ParameterDefine.DE90_SML_ANALOGAUSGANG.IO_LINK ? "1" : "0");
        }
    }
}
