/*
 * Holds a measured value with its number of decimals, a unit class and a unit. It is built from
 * explicit parts, from text, or by interpolating between two other values. Only values of class
 * ABSOLUT are converted through Druckeinheiten. Every other class passes its number through
 * unchanged in To_mbar, To_Pa, To_bar and From_mbar. Unit text that matches no enum member keeps
 * its original wording, which UnitAsString shows when Unit is None.
 */
using System;

namespace valviRel.Utilities
{
    public class Druckwert : ICloneable
    {
        double _PValue;
		/// <summary>
		/// Plain backing-field property with no checks or rounding; Nachkomma only affects
		/// formatting.
		/// </summary>
		public double PValue
		{
            get
            {
                return _PValue;
            }
            set
            {
                _PValue = value;
            }
        }
                
        
        /// <summary>
        /// Decimal places used by AsString; the private setters mean only constructors fix these
        /// values.
        /// </summary>
        public int Nachkomma { get; private set; }
        public Druckeinheiten.Einheiten Unit { get; private set; }
        public UNIT_CLASS UnitClass { get; private set; }

        /// <summary>
        /// Set only by the text constructor; it is the fallback text UnitAsString uses when Unit is
        /// None.
        /// </summary>
        private String UnitString { get; set; }

        public Druckwert(double px, UNIT_CLASS uc, Druckeinheiten.Einheiten unit, int nachkomma = 3)
        {
            PValue = px;
            Unit = unit;
            UnitClass = uc;
            Nachkomma = nachkomma;
        }

        /// <summary>
        /// MemberwiseClone copies every field, and they are all numbers, enums or a string, so the
        /// copy shares nothing mutable.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Erstellt einen Druckwert anhand eines Strings
        /// String hat Format   (42.42 mbar) wobei .42 optional ist 
        /// oder auch Einheit (ohne Blank getrennte value = 42.42 mbar ) also 42.42mbar wird ebnfalls richtig uinterstützt
        /// </summary>
        /// <param name="value_str"></param>
        /// <param name="nachkomma"></param>
        public Druckwert(string value_str, int nachkomma=3)
        {
            string[] str_spl = value_str.Split(' ');
            string str_val = "";
            string str_einheit = "";
            // With a blank, the number is the text before the first blank and the unit is
            // everything after it, so "1 in Hg vac" keeps "in Hg vac" whole; a trailing blank
            // leaves the unit empty.
            int posblank = value_str.IndexOf(' ');
            if(posblank >=0)
            {
                str_val = value_str.Substring(0, posblank);
                if (posblank + 1 < value_str.Length) //wenn im String Leerzeichen sind
                {
                    str_einheit = value_str.Substring(posblank + 1); // dann kommt nun die Einheit
                }
 
            }
            else
            {
                    // Without a blank, trailing characters are moved into vorzahlenzeichen one at
                    // a time. This stops once the rest ends in a digit and nothing remains after
                    // trimming digits, '.', ',', '+', '-', 'e' and 'E' from both ends. For
                    // "42.42mbar", 'r', 'a', 'b' and 'm' are removed, leaving "42.42". Text
                    // without a number stops at its last character, so "mbar" yields "m" as the
                    // number text.
                    string tmp_val = value_str;
                    string vorzahlenzeichen = ""; //in der reihenfolge der zeichen muss hier invertiert werden
                    bool istzahl = true;
                    do
                    {
                        if (tmp_val.Length == 0)
                            break;
                        char lastchar = tmp_val[tmp_val.Length - 1]; 
                        istzahl = Char.IsDigit(lastchar) && tmp_val.Trim("0123456789.,+-eE".ToCharArray()).Length == 0;
                        if (!istzahl)
                        {
                            vorzahlenzeichen = vorzahlenzeichen + lastchar.ToString(); // die reihenfolge invertieren
                            if(tmp_val.Length>1)
                                tmp_val = tmp_val.Substring(0, tmp_val.Length - 1); //wenn letztes Zeichen dann gleichen abfagen sondern diesen Punkt gleich wieder verlassen
                            else
                                break;
                        }
                    } while (istzahl == false);

                    str_val = tmp_val;
                    str_einheit = "";
                    // vorzahlenzeichen holds the unit backwards, so it is read from its end to
                    // restore "mbar".
                    for (int i = 0; i < vorzahlenzeichen.Length; ++i)
                    {
                        str_einheit = str_einheit + vorzahlenzeichen[vorzahlenzeichen.Length - 1 - i];
                    }
            }


            // StringToDouble accepts both '.' and ',', and text that is not a number, such as "m",
            // gives 0.
            PValue = Converter.StringToDouble(str_val);
            Nachkomma = nachkomma;
            // hier den String in enumeration umwandeln
            UnitClass = StringToUnitClass(str_einheit);
            Unit = StringToUnit(str_einheit);
            UnitString = str_einheit;
        }

        /// <summary>
        /// Erstellt einen Normdruckwert anhand Normalzustandes
        /// </summary>
        /// <param name="gmb_anf"></param>
        /// <param name="gmb_ende"></param>
        /// <param name="p_norm"></param>
        /// <param name="uc"></param>
        /// <param name="unit"></param>
        /// <param name="nachkomma"></param>
        public Druckwert(Druckwert gmb_anf, Druckwert gmb_ende, double p_norm, UNIT_CLASS uc, Druckeinheiten.Einheiten unit, int nachkomma = 3)
        {
            Unit = unit;
            UnitClass = uc;
            Nachkomma = nachkomma;
            // Both ends are taken in mbar, which changes a value only when its own class is
            // ABSOLUT.
            double anf = gmb_anf.To_mbar;
            double ende = gmb_ende.To_mbar;
            // Linear interpolation from the start by p_norm: start 1000 mbar, end 2000 mbar and
            // p_norm 0.25 give 1250 mbar; 0 gives the start and 1 the end.
            double res = (p_norm * (ende - anf)) + (anf);
            // From_mbar reads this object's UnitClass and Unit, which is why they are assigned
            // first; with ABSOLUT and bar, the 1250 mbar above is stored as 1.25.
            PValue = From_mbar(res);
        }
        
        /// <summary>
        /// Comparisons ignore case through ToUpper. Any non-empty text that matches none of the
        /// listed units, such as "bar" or an unknown word, counts as ABSOLUT, and empty text counts
        /// as NONE.
        /// </summary>
        private UNIT_CLASS StringToUnitClass(string str)
        {
            UNIT_CLASS uc;
            if ((str.ToUpper() == "%RF") || (str.ToUpper() == "%RH"))
            {
                uc = UNIT_CLASS.HUMITY;
            }
            else if ((str.ToUpper() == "°C")|| (str.ToUpper() == "°F"))
            {
                uc = UNIT_CLASS.TEMPERATURE;
            }
            else if (str.ToUpper() == "MA")
            {
                uc = UNIT_CLASS.STROM;
            }
            else if (str.ToUpper() == "V")
            {
                uc = UNIT_CLASS.SPANNUNG;
            }
            else if (((str.ToUpper() == "M3/H") || (str.ToUpper() == "M³/H")))
            {
                uc = UNIT_CLASS.FLOW_M3_H;
            }
            else if ((str.ToUpper() == "L/MIN"))
            {
                uc = UNIT_CLASS.FLOW_L_MIN;
            }
            else
            {
                uc = string.IsNullOrEmpty(str) ? UNIT_CLASS.NONE : UNIT_CLASS.ABSOLUT;
            }

            return uc;
        }

        Druckeinheiten.Einheiten StringToUnit(string u_str)
        {
            Druckeinheiten.Einheiten unit = Druckeinheiten.Einheiten.mbar;
            if (this.UnitClass == UNIT_CLASS.TEMPERATURE)
            {
                unit = Druckeinheiten.Einheiten.GRAD_CELSIUS;
            }
            else if (this.UnitClass == UNIT_CLASS.HUMITY)
            {
                unit = Druckeinheiten.Einheiten.FEUCHTE;
            }
            else if (this.UnitClass == UNIT_CLASS.STROM)
            {
                unit = Druckeinheiten.Einheiten.STROM;
            }
            else if (this.UnitClass == UNIT_CLASS.SPANNUNG)
            {
                unit = Druckeinheiten.Einheiten.SPANNUNG;
            }
            else if (this.UnitClass == UNIT_CLASS.FLOW_M3_H)
            {
                unit = Druckeinheiten.Einheiten.Durchfluss_m3_h;
            }
            else if (this.UnitClass == UNIT_CLASS.FLOW_L_MIN)
            {
                unit = Druckeinheiten.Einheiten.Durchfluss_l_min;
            }
            else
            {
                // For ABSOLUT and NONE, the two literal texts are checked first. Then
                // Enum.TryParse matches a member name exactly, case included, so "mbar" works but
                // "MBAR" does not, and numeric text such as "3" parses to bar. Anything else,
                // empty text included, becomes None.
                if (u_str == "inH\u0015O")
                {
                    unit = Druckeinheiten.Einheiten.inH2O;
                }
                else if (u_str == "in Hg vac")
                {
                    unit = Druckeinheiten.Einheiten.inHgVac;
                }
                else if (!Enum.TryParse(u_str, out unit))
                {
                    unit = Druckeinheiten.Einheiten.None;
                }

                if (u_str == "inH\u0015O")
                {
                    unit = Druckeinheiten.Einheiten.inH2O;
                }
            }

            return unit;
        }

        public double To_mbar
        {
            get
            {
                double ret_value = PValue;
                // Only ABSOLUT values are converted: 1.5 bar gives 1500, while a °C or mA value
                // comes back as stored.
                if (this.UnitClass == UNIT_CLASS.ABSOLUT)
                {
                    ret_value = Druckeinheiten.To_mbar(this.Unit, this.PValue);
                }

                return ret_value;
            }
        }

        public double To_Pa
        {
            get
            {
                double ret_value = PValue;
                // 1 stored as mbar gives 100 Pa, since Pa has factor 0.01.
                if (this.UnitClass == UNIT_CLASS.ABSOLUT)
                {
                    ret_value = Druckeinheiten.To_Pa(this.Unit, this.PValue);
                }

                return ret_value;
            }
        }

        public double To_bar
        {
            get
            {
                double ret_value = PValue;
                if (this.UnitClass == UNIT_CLASS.ABSOLUT)
                {
                    ret_value = Druckeinheiten.To_bar(Unit, PValue);
                }

                return ret_value;
            }
        }

        private double From_mbar(double p)
        {
            double ret = p;
            if (this.UnitClass == UNIT_CLASS.ABSOLUT)
            {
                ret = Druckeinheiten.UnitConvert(Druckeinheiten.Einheiten.mbar, p, Unit);

            }
            return ret;
        }

        public double From_mbar()
        {
            double ret = PValue;
            // PValue is read as mbar and converted to Unit, so 2500 with Unit bar gives 2.5.
            if (this.UnitClass == UNIT_CLASS.ABSOLUT)
            {
                ret = Druckeinheiten.UnitConvert(Druckeinheiten.Einheiten.mbar, PValue, Unit);

            }
            return ret;
        }

        public string AsString(bool with_unit_flag)
        {
            String s_value = "";
            // Fixed Nachkomma decimals in the current culture: 1.5 with 3 decimals and bar gives
            // "1.500 bar".
            s_value = Converter.DoubleToString(this.PValue, this.Nachkomma);
            if (with_unit_flag)
            {
                s_value = s_value + " " + UnitAsString;

            }
            return s_value;

        }

        public string UnitAsString
        {
            get
            {
                string str_Unit = "";
                if (UnitClass == UNIT_CLASS.ABSOLUT)
                {
                    str_Unit = Druckeinheiten.DruckeinheitToString(Unit);
                }
                else if (UnitClass == UNIT_CLASS.TEMPERATURE)
                {
                    str_Unit = Druckeinheiten.DruckeinheitToString(Druckeinheiten.Einheiten.GRAD_CELSIUS);
                }
                else if (UnitClass == UNIT_CLASS.HUMITY)
                {
                    str_Unit = Druckeinheiten.DruckeinheitToString(Druckeinheiten.Einheiten.FEUCHTE);

                }
                else if (UnitClass == UNIT_CLASS.STROM)
                {
                    str_Unit = Druckeinheiten.DruckeinheitToString(Druckeinheiten.Einheiten.STROM);

                }
                else if (UnitClass == UNIT_CLASS.SPANNUNG)
                {
                    str_Unit = Druckeinheiten.DruckeinheitToString(Druckeinheiten.Einheiten.SPANNUNG);

                }
                else if (UnitClass == UNIT_CLASS.FLOW_M3_H)
                {
                    str_Unit = Druckeinheiten.DruckeinheitToString(Druckeinheiten.Einheiten.Durchfluss_m3_h);

                }
                else if (UnitClass == UNIT_CLASS.FLOW_L_MIN)
                {
                    str_Unit = Druckeinheiten.DruckeinheitToString(Druckeinheiten.Einheiten.Durchfluss_l_min);

                }

                // A None unit overrides the class text with UnitString, so "5 xyz" shows "xyz". An
                // object from the first constructor with Unit None returns null, because
                // UnitString was never set.
                if(Unit == Druckeinheiten.Einheiten.None)
                {
                    str_Unit = UnitString;
                }

                return str_Unit;
            }
        }
    }
}
