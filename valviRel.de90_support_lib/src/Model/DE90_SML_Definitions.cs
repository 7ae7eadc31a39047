using valviRel.Localisation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace valviRel.de90_support_lib.Model
{
    /// <summary>
    /// Enthält alle informationen für das Kurzmenü, welches für den DE90 verwendet wird.
    /// </summary>
    public class DE90_SML_Definitions
    {
        /// <summary>
        /// Aktuell ausgewälter Messbereich 1.
        /// </summary>
        private int _SelectedMessbereich1;

        /// <summary>
        /// Aktuell ausgewälter Messbereich 2.
        /// </summary>
        private int _SelectedMessbereich2;

        /// <summary>
        /// Aktuell ausgewälter Analogausgang.
        /// </summary>
        private int _SelectedAnalogausgänge;

        /// <summary>
        /// Gibt an, welche Messbereiche verwendet werden können.
        /// Der String beinhaltet die Information bezüglich des Messbereichs.
        /// Format: [AnfangsWert] ... [EndWert] [Einheit] [Sensor interne Messbereichsnummer].
        /// </summary>
        private static IEnumerable<string> Messbereich1 = new ObservableCollection<string>()
        {
            "0 ... 1 mbar [51]", "0 ... 1,6 mbar [97]", "0 ... 2,5 mbar [98]", "0 ... 4 mbar [52]", "0 ... 6 mbar [53]", "0 ... 10 mbar [54]", "0 ... 16 mbar [25]",
            "0 ... 25 mbar [56]", "0 ... 40 mbar [57]", "0 ... 60 mbar [58]", "0 ... 100 mbar [59]", "0 ... 160 mbar [60]", "0 ... 250 mbar [82]", "-1 ... +1 mbar [A4]",
            "-1,6 ... +1,6 mbar [A5]", "-2,5 ... +2,5 mbar [A6]", "-4 ... 4 mbar [A7]", "-6 ... +6 mbar [A8]", "-10 ... +10 mbar [A9]", "-16 ... +16 mbar [B1]", "-25 ... +25 mbar [B2]",
            "-40 ... +40 mbar [C5]", "-60 ... +60 mbar [B3]", "-100 ... +100 mbar [B4]", "-160 ... +160 mbar [R5]", "-250 ... +250 mbar [B6]", "0 ... 25 Pa [D1]", "0 ... 40 Pa [D2]",
            "0 ... 60 Pa [D3]", "0 ... 100 Pa [D4]", "0 ... 160 Pa [D5]", "0 ... 250 Pa [D6]", "0 ... 400 Pa [D7]", "0 ... 600 Pa [D8]", "0 ... 1000 Pa [D9]", "0 ... 1600 Pa [E1]",
            "0 ... 2500 Pa [E2]", "0 ... 4000 Pa [E3]", "0 ... 6000 Pa [E4]", "0 ... 10000 Pa [1P]", "0 ... 16000 Pa [2P]", "0 ... 25000 Pa [3P]", "0 ... 1 kPa [N1]", "0 ... 1,6 kPa [N2]",
            "0 ... 2,5 kPa [N3]", "0 ... 4 kPa [N4]", "0 ... 6 kPa [N5]", "0 ... 10 kPa [E5]", "0 ... 16 kPa [E6]", "0 ... 25 kPa [E7]", "-25 ... +25 Pa [L5]", "-40 ... +40 Pa [R6]",
            "-60 ... +60 Pa [2L]", "-100 ... +100 Pa [L7]", "-160 ... +160 Pa [R7]", "-250 ... +250 Pa [L6]", "-400 ... +400 Pa [R1]", "-600 ... +600 Pa [R2]", "-20 ... +80 Pa [L0]",
            "-1 ... +1 kPa [L8]", "-1,6 ... +1,6 kPa [L9]", "-2,5 ... +2,5 kPa [M6]", "-4 ... +4 kPa [M7]", "-10 ... +10 kPa [R8]", "-16 ... +16 kPa [R9]", "-25 ... +25 kPa [T1]", "-6 ... +6 kPa [M8]"
        };

        /// <summary>
        /// Gibt an, welche Messbereiche verwendet werden können.
        /// Der String beinhaltet die Information bezüglich des Messbereichs.
        /// Format: [AnfangsWert] ... [EndWert] [Einheit] [Sensor interne Messbereichsnummer].
        /// </summary>
        private static IEnumerable<string> Messbereich2 = new ObservableCollection<string>()
        {
            "ohne [00]", "0 ... 1 mbar [51]", "0 ... 1,6 mbar [97]", "0 ... 2,5 mbar [98]", "0 ... 4 mbar [52]", "0 ... 6 mbar [53]", "0 ... 10 mbar [54]", "0 ... 16 mbar [25]",
            "0 ... 25 mbar [56]", "0 ... 40 mbar [57]", "0 ... 60 mbar [58]", "0 ... 100 mbar [59]", "0 ... 160 mbar [60]", "0 ... 250 mbar [82]", "-1 ... +1 mbar [A4]",
            "-1,6 ... +1,6 mbar [A5]", "-2,5 ... +2,5 mbar [A6]", "-4 ... 4 mbar [A7]", "-6 ... +6 mbar [A8]", "-10 ... +10 mbar [A9]", "-16 ... +16 mbar [B1]", "-25 ... +25 mbar [B2]",
            "-40 ... +40 mbar [C5]", "-60 ... +60 mbar [B3]", "-100 ... +100 mbar [B4]", "-160 ... +160 mbar [R5]", "-250 ... +250 mbar [B6]", "0 ... 25 Pa [D1]", "0 ... 40 Pa [D2]",
            "0 ... 60 Pa [D3]", "0 ... 100 Pa [D4]", "0 ... 160 Pa [D5]", "0 ... 250 Pa [D6]", "0 ... 400 Pa [D7]", "0 ... 600 Pa [D8]", "0 ... 1000 Pa [D9]", "0 ... 1600 Pa [E1]",
            "0 ... 2500 Pa [E2]", "0 ... 4000 Pa [E3]", "0 ... 6000 Pa [E4]", "0 ... 10000 Pa [1P]", "0 ... 16000 Pa [2P]", "0 ... 25000 Pa [3P]", "0 ... 1 kPa [N1]", "0 ... 1,6 kPa [N2]",
            "0 ... 2,5 kPa [N3]", "0 ... 4 kPa [N4]", "0 ... 6 kPa [N5]", "0 ... 10 kPa [E5]", "0 ... 16 kPa [E6]", "0 ... 25 kPa [E7]", "-25 ... +25 Pa [L5]", "-40 ... +40 Pa [R6]",
            "-60 ... +60 Pa [2L]", "-100 ... +100 Pa [L7]", "-160 ... +160 Pa [R7]", "-250 ... +250 Pa [L6]", "-400 ... +400 Pa [R1]", "-600 ... +600 Pa [R2]", "-20 ... +80 Pa [L0]",
            "-1 ... +1 kPa [L8]", "-1,6 ... +1,6 kPa [L9]", "-2,5 ... +2,5 kPa [M6]", "-4 ... +4 kPa [M7]", "-6 ... +6 kPa [M8]", "-10 ... +10 kPa [R8]", "-16 ... +16 kPa [R9]", "-25 ... +25 kPa [T1]"
        };

        /// <summary>
        /// Gibt an, welche Anlogausgänge verwendet werden können.
        /// Der String ist der Ressourcenschlüssel des Analogausgangs.
        /// </summary>
        private static IEnumerable<string> Analogausgang = new ObservableCollection<string>()
        {
            //OFFLINE_SML_DE90_AA_NONE
            "OFFLINE_SML_DE90_AA_NONE",

            //OFFLINE_SML_DE90_AA_0_10V
            "OFFLINE_SML_DE90_AA_0_10V",

            //OFFLINE_SML_DE90_AA_0_20MA
            "OFFLINE_SML_DE90_AA_0_20MA",

            //OFFLINE_SML_DE90_AA_4_20MA
            "OFFLINE_SML_DE90_AA_4_20MA",

            //OFFLINE_SML_DE90_MODBUS_OHNE_SW
            "OFFLINE_SML_DE90_MODBUS_OHNE_SW",

            //OFFLINE_SML_DE90_MODBUS_MIT_SW
            "OFFLINE_SML_DE90_MODBUS_MIT_SW",

            //OFFLINE_SML_DE90_IO_LINK
            "OFFLINE_SML_DE90_IO_LINK"
        };

        /// <summary>
        /// Gibt die Messbereiche des Sensors zurück, welche für den Messbereich 1 verfügbar sind.
        /// </summary>
        /// <returns>Liste mit Messbereichen.</returns>
        public static IEnumerable<string> Messbereiche1
        {
            get { return Messbereich1; }
        }

        /// <summary>
        /// Gibt die Messbereiche des Sensors zurück, welche für den Messbereich 2 verfügbar sind.
        /// </summary>
        /// <returns>Liste mit Messbereichen.</returns>
        public static IEnumerable<string> Messbereiche2
        {
            get { return Messbereich2; }
        }

        /// <summary>
        /// Gibt zurück welche Analogausgänge verwendet werden können.
        /// </summary>
        /// <returns>Analogausgänge.</returns>
        public static IEnumerable<string> Analogausgänge
        {
            get
            {
                foreach (string analog in Analogausgang)
                {
                    yield return Localisation.Localisation.GetString(analog, Localisation.Localisation.RESOURCES.COMMON_RESOURCES);
                }
            }
        }

        /// <summary>
        /// Index des ausgewählten Messbereichs 1.
        /// </summary>
        public int SelectedMessbereich1
        {
            get { return _SelectedMessbereich1; }
            set { _SelectedMessbereich1 = value; }
        }

        /// <summary>
        /// Index des ausgewählten Messbereichs 2.
        /// </summary>
        public int SelectedMessbereich2
        {
            get { return _SelectedMessbereich2; }
            set { _SelectedMessbereich2 = value; }
        }

        /// <summary>
        /// Index des ausgewählten Analogausgangs.
        /// </summary>
        public int SelectedAnalogausgänge
        {
            get { return _SelectedAnalogausgänge; }
            set { _SelectedAnalogausgänge = value; }
        }

        /// <summary>
        /// Gibt den Anfangswert des Messbereichs zurück.
        /// </summary>
        /// <param name="k_index">Index des gewählten Messbereichs.</param>
        /// <returns>Anfangswert des Messbereichs.</returns>
        public string Get_MBAnf(int k_index)
        {
            string strReturn = "0";
            int selectedMB = (k_index == 0) ? SelectedMessbereich1 : SelectedMessbereich2;
            string[] mbList = (k_index == 0) ? Messbereiche1.ToArray() : Messbereiche2.ToArray();
            if (selectedMB < mbList.Length)
            {
                string[] arMB = mbList[selectedMB].Split(' ');
                if (arMB.Length > 4)
                {
                    strReturn = arMB[0];
                }
            }
            return strReturn;
        }

        /// <summary>
        /// Gibt den Endwert des Messbereichs zurück.
        /// </summary>
        /// <param name="k_index">Index des gewählten Messbereichs.</param>
        /// <returns>Endwert des Messbereichs.</returns>
        public string Get_MBEnde(int k_index)
        {
            string strReturn = "0";
            int selectedMB = (k_index == 0) ? SelectedMessbereich1 : SelectedMessbereich2;
            string[] mbList = (k_index == 0) ? Messbereiche1.ToArray() : Messbereiche2.ToArray();
            if (selectedMB < mbList.Length)
            {
                string[] arMB = mbList[selectedMB].Split(' ');
                if (arMB.Length > 4)
                {
                    strReturn = arMB[2];
                }
            }
            return strReturn;
        }

        /// <summary>
        /// Gibt die Einheit zurück.
        /// </summary>
        /// <param name="k_index">Index des gewählten Messbereichs.</param>
        /// <returns>Einheit.</returns>
        public string GetUnit(int k_index)
        {
            string strReturn = "";
            int selectedMB = (k_index == 0) ? SelectedMessbereich1 : SelectedMessbereich2;
            string[] mbList = (k_index == 0) ? Messbereiche1.ToArray() : Messbereiche2.ToArray();
            if (selectedMB < mbList.Length)
            {
                string[] arMB = mbList[selectedMB].Split(' ');
                if (arMB.Length > 4)
                {
                    strReturn = arMB[3];
                }
            }
            return strReturn;
        }

        /// <summary>
        /// Gibt zurück ob ein zweiter Messbereich vorhanden ist.
        /// </summary>
        public bool Is2Kanal
        {
            get
            {
                string mbStart = Get_MBAnf(1);
                string mbEnd = Get_MBEnde(1);
                return !(mbStart == "0" && mbEnd == "0");
            }
        }

        /// <summary>
        /// Gibt zürück an welchen Geräteschalter ein Analogausgang und / oder Schaltausgang gebunden ist.
        /// </summary>
        /// <param name="k_index">Index des gewählten Schaltpunktes.</param>
        /// <returns>SW_Zuordnung.</returns>
        public string SW_Zuordnung(int k_index)
        {
            string strReturn = "0";
            switch (k_index)
            {
                case 0: // Analogausgang
                case 1:
                    strReturn = "1";
                    break;
                case 2: // Schaltpunkt 1
                case 3: // Schaltpunkt 2
                    strReturn = Is2Kanal ? "2" : "1";
                    if (SelectedAnalogausgänge < 4 && !Is2Kanal)
                    {
                        strReturn = "0";
                    }
                    break;
            }
            if (SelectedAnalogausgänge == 4)
            {
                strReturn = "0";
            }
            return strReturn;
        }

        /// <summary>
        /// Gibt zurück ob ein Analogausgang oder Schaltpunkt aktiv ist.
        /// </summary>
        /// <param name="k_index">Index des gewählten Schaltpunktes.</param>
        /// <returns></returns>
        public string AA_Aktiv(int k_index)
        {
            string strReturn = "0";
            strReturn = SelectedAnalogausgänge < 4 && SelectedAnalogausgänge != 0 ? "1" : "0";
            if (k_index == 1)  // Analogausgang 2
            {
                strReturn = Is2Kanal && (SelectedAnalogausgänge < 4 && SelectedAnalogausgänge != 0) ? "1" : "0";
            }
            return strReturn;
        }

        /// <summary>
        /// Gibt den Analogausgang Typ.
        /// </summary>
        /// <returns>AAType.</returns>
        public string AAType()
        {
            string strReturn = "0";
            switch (SelectedAnalogausgänge)
            {
                case 0:         //Kein analog Ausgang
                    strReturn = "0";
                    break;
                case 1:         //0-10V
                    strReturn = "1";
                    break;
                case 2:         //0-20mA
                    strReturn = "3";
                    break;
                case 3:         //4-20mA
                    strReturn = "4";
                    break;
            }
            return strReturn;
        }

        /// <summary>
        /// Gibt zurück ob Modbus aktiv ist.
        /// </summary>
        /// <returns>0 - nicht akiv, 1 - aktiv</returns>
        public string IsModbusAktiv()
        {
            if (SelectedAnalogausgänge == 4 || SelectedAnalogausgänge == 5)
            {
                return "1";
            }
            return "0";
        }

        /// <summary>
        /// Gibt zurück ob IOLink aktiv ist.
        /// </summary>
        /// <returns>0 - nicht aktiv, 1 - aktiv.</returns>
        public string IsIOLinkAktiv()
        {
            if (SelectedAnalogausgänge == 6)
            {
                return "1";
            }
            return "0";
        }
    }
}
