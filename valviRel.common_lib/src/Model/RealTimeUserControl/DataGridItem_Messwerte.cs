/*
 * Holds one row of a measurement grid with four channel columns. The public string properties
 * (caption, value, unit, min, max and mean per channel) carry the display text that callers set,
 * and the IsMWn_Visible properties are worked out from whether a channel's value text is empty.
 * Separate private arrays hold numeric state per channel, indexed through
 * KanalListeClass.KanalToInt, and the private getters and setters read, write and format that
 * state with Converter.DoubleToString. Min and max start at extreme marker values, so their string
 * getters return an empty string until a channel holds a real reading.
 */
using System;
using valviRel.Utilities;

namespace valviRel.common_lib.Model.RealTimeUserControl
{
    public class DataGridItem_Messwerte
    {
        /// <summary>
        /// Every per-channel array is sized by this constant, so slots 0 to 3 are valid; each
        /// accessor checks the slot from KanalToInt against the array length and ignores anything
        /// outside that range.
        /// </summary>
        private const int MAX_CHANNEL = 4;
        /// <summary>
        /// Numeric state per channel, kept apart from the string properties below; the shown code
        /// never copies values between the two.
        /// </summary>
        private double[] Messwert = new double[MAX_CHANNEL];
        private string[] Unit = new string[MAX_CHANNEL];
        /// <summary>
        /// Decimal places used when a channel's numbers are formatted; this stays 0 until a setter
        /// passes a non-negative count.
        /// </summary>
        private int[] Nachkomma = new int[MAX_CHANNEL];
        /// <summary>
        /// MinValue and MaxValue rely on marker values set in the parameterless constructor, which
        /// the string getters compare against exactly.
        /// </summary>
        private double[] MinValue = new double[MAX_CHANNEL];
        private double[] MaxValue = new double[MAX_CHANNEL];

        private string _Bezeichnung = "Text";
        private string _Messwert1 = "";
        private string _Messwert2 = "";
        private string _Messwert3 = "";
        private string _Messwert4 = "";
        private string _Unit1 = "";
        private string _Unit2 = "";
        private string _Unit3 = "";
        private string _Unit4 = "";

        private string _Min1 = "";
        private string _Min2 = "";
        private string _Min3 = "";
        private string _Min4 = "";
        private string _Max1 = "";
        private string _Max2 = "";
        private string _Max3 = "";
        private string _Max4 = "";
        private string _Mean1 = "";
        private string _Mean2 = "";
        private string _Mean3 = "";
        private string _Mean4 = "";

        /// <summary>
        /// Each channel starts at value 0, with Min at Double.MaxValue and Max at Double.MinValue
        /// marking that no reading has been recorded yet.
        /// </summary>
        public DataGridItem_Messwerte()
        {
            for (int i = 0; i < MAX_CHANNEL; i++)
            {
                Messwert[i] = 0;
                MinValue[i] = Double.MaxValue;
                MaxValue[i] = Double.MinValue;
            }
        }
        /// <summary>
        /// Builds a labelled grid row: rows 0, 1 and 2 get their short captions, any other row
        /// number gets an empty caption instead of the default "Text".
        /// </summary>
        public DataGridItem_Messwerte(int row)
        {
            Bezeichnung = "";
            switch (row)
            {
                case 0:
                    Bezeichnung = "Anz.";
                    break;
                case 1:
                    Bezeichnung = "Eing.";
                    break;
                case 2:
                    Bezeichnung = "Ausg.";
                    break;
            }
        }
        //##########################################################
        private void SetMesswert(KanalListeClass.KANAL_LISTE kanal, double dvalue, string unit = "", int nachkomma = -1)
        {
            // If KanalToInt maps the channel to a slot outside 0..3, all arrays are left untouched
            // and the call does nothing.
            int index = KanalListeClass.KanalToInt(kanal);
            if ((index >= 0) && (index < Messwert.Length))
            {
                Messwert[index] = dvalue;
                // An empty unit or a negative decimal count means "keep the stored one", so
                // SetMesswert(k, 1.5) changes only the value and keeps the old unit and decimals.
                if (unit != "")
                    Unit[index] = unit;
                if (nachkomma >= 0)
                    Nachkomma[index] = nachkomma;
            }
        }

        private bool _Checkbox_MW1 = false;
        private bool _Checkbox_MW2 = false;
        private bool _Checkbox_MW3 = false;
        private bool _Checkbox_MW4 = false;

        /// <summary>
        /// The per-channel checkbox flags are plain stored values; nothing in this class reads
        /// them.
        /// </summary>
        public bool Checkbox_MW1
        {
            get { return _Checkbox_MW1; }
            set { _Checkbox_MW1 = value; }
        }
        public bool Checkbox_MW2
        {
            get { return _Checkbox_MW2; }
            set { _Checkbox_MW2 = value; }
        }
        public bool Checkbox_MW3
        {
            get { return _Checkbox_MW3; }
            set { _Checkbox_MW3 = value; }
        }
        public bool Checkbox_MW4
        {
            get { return _Checkbox_MW4; }
            set { _Checkbox_MW4 = value; }
        }
        //---------------------------------------------------
        private void SetMesswert(KanalListeClass.KANAL_LISTE kanal, string Messwert)
        {
            Converter.StringToDouble(Messwert, -1);

            //--- Anzahl Nachkommastellen hier auf 3 begrenzen, damit der Wert im
            //--- Display nie wegläuft
            Druckwert messwert1 = new Druckwert(Messwert, 3);
            // Passes the parsed pressure, its unit text and its decimal count to the numeric
            // overload, which keeps the old unit or decimals if these come back empty or negative.
            SetMesswert(kanal, messwert1.PValue, messwert1.UnitAsString, messwert1.Nachkomma);
        }
        //--------------------------------------------------------------
        private double GetMesswert(KanalListeClass.KANAL_LISTE kanal)
        {
            // An unknown channel yields 0, which cannot be told apart from a real zero reading.
            double result = 0;
            int index = KanalListeClass.KanalToInt(kanal);
            if ((index >= 0) && (index < Messwert.Length))
            {
                result = Messwert[index];
            }
            return result;
        }
        //--------------------------------------------------------------
        private string GetMesswert_AsString(KanalListeClass.KANAL_LISTE kanal)
        {
            string result = "";
            int index = KanalListeClass.KanalToInt(kanal);
            if ((index >= 0) && (index < Messwert.Length))
            {
                // Formats the value with the channel's own decimal count, so 1.23456 with
                // Nachkomma 3 is formatted by DoubleToString(1.23456, 3).
                result = Converter.DoubleToString(Messwert[index], Nachkomma[index]);
            }
            return result;
        }
        //--------------------------------------------------------------
        private double GetMinValue(KanalListeClass.KANAL_LISTE kanal)
        {
            double result = 0;
            int index = KanalListeClass.KanalToInt(kanal);
            if ((index >= 0) && (index < MinValue.Length))
            {
                result = MinValue[index];
            }
            return result;
        }
        //--------------------------------------------------------------
        private string GetMinValue_AsString(KanalListeClass.KANAL_LISTE kanal)
        {
            string result = "";
            int index = KanalListeClass.KanalToInt(kanal);
            if ((index >= 0) && (index < MinValue.Length))
            {
                // A minimum still at Double.MaxValue means nothing has been recorded, so an empty
                // string is shown instead of a huge number.
                if (MinValue[index] != Double.MaxValue)
                    result = Converter.DoubleToString(MinValue[index], Nachkomma[index]);
                else
                    result = "";
            }
            return result;
        }
        //--------------------------------------------------------------
        private double GetMaxValue(KanalListeClass.KANAL_LISTE kanal)
        {
            double result = 0;
            int index = KanalListeClass.KanalToInt(kanal);
            if ((index >= 0) && (index < MaxValue.Length))
            {
                result = MaxValue[index];
            }
            return result;
        }
        //--------------------------------------------------------------
        private string GetMaxValue_AsString(KanalListeClass.KANAL_LISTE kanal)
        {
            string result = "";
            int index = KanalListeClass.KanalToInt(kanal);
            if ((index >= 0) && (index < MaxValue.Length))
            {
                // A maximum still at Double.MinValue is the "no reading" marker and shows as an
                // empty string.
                if (MaxValue[index] != Double.MinValue)
                    result = Converter.DoubleToString(MaxValue[index], Nachkomma[index]);
                else
                    result = "";
            }
            return result;
        }
        //=================================================================
        public string Bezeichnung { get { return _Bezeichnung; } set { _Bezeichnung = value; } }
        /// <summary>
        /// These are plain properties with no change notification, so a bound grid sees new text
        /// only when it reads the row again.
        /// </summary>
        public string Messwert1 { get { return _Messwert1; } set { _Messwert1 = value; } }
        public string Messwert2 { get { return _Messwert2; } set { _Messwert2 = value; } }
        public string Messwert3 { get { return _Messwert3; } set { _Messwert3 = value; } }
        public string Messwert4 { get { return _Messwert4; } set { _Messwert4 = value; } }

        public string Unit1 { get { return _Unit1; } set { _Unit1 = value; } }
        public string Unit2 { get { return _Unit2; } set { _Unit2 = value; } }
        public string Unit3 { get { return _Unit3; } set { _Unit3 = value; } }
        public string Unit4 { get { return _Unit4; } set { _Unit4 = value; } }

        public string Min1 { get { return _Min1; } set { _Min1 = value; } }
        public string Min2 { get { return _Min2; } set { _Min2 = value; } }
        public string Min3 { get { return _Min3; } set { _Min3 = value; } }
        public string Min4 { get { return _Min4; } set { _Min4 = value; } }

        public string Max1 { get { return _Max1; } set { _Max1 = value; } }
        public string Max2 { get { return _Max2; } set { _Max2 = value; } }
        public string Max3 { get { return _Max3; } set { _Max3 = value; } }
        public string Max4 { get { return _Max4; } set { _Max4 = value; } }

        public string Mean1 { get { return _Mean1; } set { _Mean1 = value; } }
        public string Mean2 { get { return _Mean2; } set { _Mean2 = value; } }
        public string Mean3 { get { return _Mean3; } set { _Mean3 = value; } }
        public string Mean4 { get { return _Mean4; } set { _Mean4 = value; } }

        //---------------------------------------------------
        public bool IsMW1_Visible
        {
            get
            {
                // A channel column counts as visible once its value text is non-empty; null and ""
                // both give false, and the other three channels follow the same rule.
                bool result = false;
                if (string.IsNullOrEmpty(Messwert1) == false)
                    result = true;
                return result;
            }
        }
        public bool IsMW2_Visible
        {
            get
            {
                bool result = false;
                if (string.IsNullOrEmpty(Messwert2) == false)
                    result = true;
                return result;
            }
        }
        public bool IsMW3_Visible
        {
            get
            {
                bool result = false;
                if (string.IsNullOrEmpty(Messwert3) == false)
                    result = true;
                return result;
            }
        }
        public bool IsMW4_Visible
        {
            get
            {
                bool result = false;
                if (string.IsNullOrEmpty(Messwert4) == false)
                    result = true;
                return result;
            }
        }
    }
}
