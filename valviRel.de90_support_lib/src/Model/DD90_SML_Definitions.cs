/*
 * Stores one instance's choice of a channel-1 range, a channel-2 range and an output option, each
 * as an index into static lists that all instances share. Each function turns that choice into a
 * short string code. Get_MBAnf, Get_MBEnde and GetUnit split the chosen range text on spaces to
 * get its start, end and unit. Is2Kanal uses the first two on channel 2, and SW_Zuordnung and
 * AA_Aktiv use Is2Kanal, so set the range indices before reading those. The output index alone
 * drives AAType, IsModbusAktiv and IsIOLinkAktiv.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;
using System.Text;
using valviRel.Utilities;
using valviRel.Localisation;


namespace valviRel.de90_support_lib.Model
{
    public class DD90_SML_Definitions
    {
        /// <summary>
        /// Moedlinternes Enthalten der selektierten Messbereiche für Kanal 1
        /// </summary>
        private int _SelectedMessbereich1;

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
            "0 ... 60 mbar [58]",
            "0 ... 100 mbar [59]",
            "0 ... 160 mbar [60]",
            "0 ... 250 mbar [82]",
            "0 ... 400 mbar [83]",
            "-60 ... +60 mbar [B3]",
            "-100 ... +100 mbar [B4]",
            "-160 ... +160 mbar [R5]",
            "-250 ... +250 mbar [B6]",
            "-400 ... +400 mbar [B7]",
            "0 ... 0,6 bar [01]",
            "0 ... 1 bar [02]",
            "0 ... 1,6 bar [03]",
            "0 ... 2,5 bar [04]",
            "0 ... 4 bar [05]",
            "0 ... 6 bar [06]",
            "0 ... 10 bar [07]",
            "0 ... 16 bar [08]",
            "0 ... 25 bar [09]",
            "-0,6 ... +0,6 bar [E9]",
            "-1,6 ... +1,6 bar [G9]",
            "-2,5 ... +2,5 bar [K9]",
            "-4 ... +4 bar [M9]",
            "-6 ... +6 bar [N9]",
            "-1 ... 0 bar [31]",
            "-1 ... 0,6 bar [32]",
            "-1 ... 1 bar [27]",
            "-1 ... 1,5 bar [33]",
            "-1 ... 3 bar [34]",
            "-1 ... 5 bar [35]"
        };

        /// <summary>
        /// Index 0 ("ohne") splits into only two parts, so the parsers return their defaults and
        /// Is2Kanal reads false. Index 1 yields the end value "40" and makes Is2Kanal true.
        /// </summary>
        private static IEnumerable<String> Messbereich2 = new ObservableCollection<string>()
        {
            "ohne [00]",
            "0 ... 40 bar [10]"
        };

        /// <summary>
        /// These are resource keys, not display text. A key's position is the value kept in
        /// SelectedAnalogausgänge, and AA_Aktiv and AAType treat positions 1 to 3 as analog
        /// outputs, so the order must stay fixed.
        /// </summary>
        private static IEnumerable<string> Analogausgang = new ObservableCollection<string>()
        {
            "OFFLINE_SML_DE90_AA_NONE",
            "OFFLINE_SML_DE90_AA_0_10V",
            "OFFLINE_SML_DE90_AA_0_20MA",
            "OFFLINE_SML_DE90_AA_4_20MA",
            "OFFLINE_SML_DE90_MODBUS_OHNE_SW",
            "OFFLINE_SML_DE90_MODBUS_MIT_SW",
            "OFFLINE_SML_DE90_IO_LINK"
        };

        /// <summary>
        /// The lists are static and shared by every instance; only the selected indices belong to
        /// an instance.
        /// </summary>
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
        /// This is an iterator, so each enumeration looks up every key again through
        /// Localisation.GetString. Item positions match the indices stored in
        /// SelectedAnalogausgänge.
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

        public int SelectedMessbereich1
        {
            set { _SelectedMessbereich1 = value; }
            get { return _SelectedMessbereich1; }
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
        /// When k_index equals DE90_K1, the channel-1 list and index are used; otherwise the
        /// channel-2 ones. Only the upper bound is checked, so the stored index must not be
        /// negative. "0 ... 60 mbar [58]" splits into five parts and gives "0". "ohne [00]" splits
        /// into two parts, so the default "0" is returned. Decimal commas stay in the text, as in
        /// "-0,6".
        /// </summary>
        public string Get_MBAnf(int k_index)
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
                    ret = elements[0];
                }
            }
            return ret;
        }

        /// <summary>
        /// Uses the same selection and split as Get_MBAnf but returns the third part. For example,
        /// "-250 ... +250 mbar [B6]" gives "+250", sign included.
        /// </summary>
        public string Get_MBEnde(int k_index)
        {
            String ret = "0";
            int my_index = k_index == (int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K1 ?
                this.SelectedMessbereich1 : this.SelectedMessbereich2;
            String[] textArray = k_index == (int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K1 ?
                Messbereiche1.ToArray() : Messbereich2.ToArray();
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
        /// Returns the fourth part, for example "bar" for "0 ... 1,6 bar [03]". An out-of-range
        /// index or an entry without a range gives an empty string, not "0".
        /// </summary>
        public string GetUnit(int k_index)
        {
            String ret = "";
            int my_index = k_index == (int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K1 ?
                this.SelectedMessbereich1 : this.SelectedMessbereich2;
            String[] textArray = k_index == (int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K1 ?
                Messbereiche1.ToArray() : Messbereich2.ToArray();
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
        /// True when channel 2 yields a start or end other than "0". With index 1 the end is "40",
        /// so the result is true.
        /// </summary>
        public bool Is2Kanal
        {
            get
            {
                String sz_von = this.Get_MBAnf((int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K2);
                String sz_bis = this.Get_MBEnde((int)DE90_ParameterDefine.DE90_SML_SENSOR.DE90_K2);

                return (sz_von != "0" || sz_bis != "0");
            }
        }

        /// <summary>
        /// Channels 0 and 1 get "1", channels 2 and 3 depend on Is2Kanal, and any other k_index
        /// gives "0". The MODBUS_OHNE_SW test runs last and overrides every case.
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
                    ret = Is2Kanal ? "2" : "1";
                    // On a single-channel device, output positions below 4 give no assignment
                    // ("0"). Positions 4 and above keep "1". For example, a single-channel device
                    // with output 2 and k_index 3 gives "0".
                    if (SelectedAnalogausgänge < 4 && this.Is2Kanal == false)
                        ret = "0"; // keine Sw Zuordnung
                    break;
            }

            if (SelectedAnalogausgänge == (int)DE90_ParameterDefine.DE90_SML_ANALOGAUSGANG.MODBUS_OHNE_SW)
                ret = "0"; // keine Sw Zuordnung

            return ret;
        }

        /// <summary>
        /// Gives "1" only for output positions 1 to 3, and k_index 1 also needs Is2Kanal. For
        /// example, output 2 on a single-channel device gives "1" for k_index 0 and "0" for k_index
        /// 1.
        /// </summary>
        public String AA_Aktiv(int k_index)
        {
            String ret = "0";
            ret = SelectedAnalogausgänge < 4 && SelectedAnalogausgänge != 0 ? "1" : "0";
            if (k_index == 1)
                ret = this.Is2Kanal && SelectedAnalogausgänge < 4 && SelectedAnalogausgänge != 0 ? "1" : "0";

            return ret;
        }

        /// <summary>
        /// Positions 4 and above, and negative values, fall through the switch and keep "0", the
        /// same code as inactive.
        /// </summary>
        public String AAType()
        {
            String ret = "0";
            switch (SelectedAnalogausgänge)
            {
                case 0:
                    ret = "0";  // Analogausgang inaktiv
                    break;

                case 1:
                    ret = "1";  // 0...10V
                    break;

                case 2:
                    ret = "3";  // 0...20mA
                    break;

                case 3:
                    ret = "4";  // 4...20mA
                    break;

            }
            return ret;
        }

        /// <summary>
        /// Either Modbus option gives "1". The flag is a string like the other codes.
        /// </summary>
        public String IsModbusAktiv()
        {
            return (SelectedAnalogausgänge == (int)DE90_ParameterDefine.DE90_SML_ANALOGAUSGANG.MODBUS_OHNE_SW ||
                SelectedAnalogausgänge == (int)DE90_ParameterDefine.DE90_SML_ANALOGAUSGANG.MODBUS_MIT_SW ? "1" : "0");
        }

        public String IsIOLinkAktiv()
        {
            return (SelectedAnalogausgänge == (int)DE90_ParameterDefine.DE90_SML_ANALOGAUSGANG.IO_LINK ? "1" : "0");
        }
    }
}
