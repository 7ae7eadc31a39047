/*
 * Keeps a table of units with their factor to mbar and converts a value between any two table
 * entries by scaling through mbar. A unit missing from the table leaves the value unchanged.
 * EinheitStringList supplies display texts indexed by the enum's numeric value.
 */
using System;
using System.Collections.Generic;

namespace valviRel.Utilities
{
    public static class Druckeinheiten
    {
        #region DruckEinheitenDefinition

        /// <summary>
        /// One table entry: display text and how many mbar one unit equals.
        /// </summary>
        public class DruckEinheitItem
        {
            public string Text = "";
            public double ScaleFactor = 1.0;
        }

        /// <summary>
        /// Indexed by (int)Einheiten, so its order must match the enum; it holds one text for each
        /// enum member before None.
        /// </summary>
        public static string[] EinheitStringList = new string[]
            { "Pa", "kPa", "MPa", "bar","mbar", "mmHg","mmH2O", "inH2O", "psi","°C", "%rF", "mA","V",  "m3/h", "l/min", "in Hg vac"  };
        public enum Einheiten { Pa = 0, kPa, MPa, bar, mbar, mmHg, mmH2O, inH2O, psi, GRAD_CELSIUS, FEUCHTE, STROM, SPANNUNG, Durchfluss_m3_h, Durchfluss_l_min, inHgVac , None  };
        /// <summary>
        /// ScaleFactor is mbar per unit: mbar is 1, bar 1000 and Pa 0.01. The non-pressure entries
        /// carry 1.0, the same as mbar. The two flow units and None have no entry, so conversions
        /// involving them return the input value.
        /// </summary>
        public static Dictionary<Einheiten, DruckEinheitItem> DruckEinheitenDefine = new Dictionary<Einheiten, DruckEinheitItem>()
        {
           /* In Pa */  { Einheiten.Pa, new DruckEinheitItem(){Text = "Pa", ScaleFactor = 0.01 }},
           /* In kPa */ { Einheiten.kPa, new DruckEinheitItem(){Text = "kPa", ScaleFactor = 10 }},
           /* in MPa */ { Einheiten.MPa, new DruckEinheitItem() {Text = "MPa", ScaleFactor = 10000 }},
           /* In bar */ { Einheiten.bar, new DruckEinheitItem(){Text = "bar", ScaleFactor = 1000 }},
           /* In mbar */{ Einheiten.mbar, new DruckEinheitItem(){Text = "mbar", ScaleFactor = 1 }},
           /* In mmHg */{ Einheiten.mmHg, new DruckEinheitItem(){Text = "mmHg", ScaleFactor = 1.33322 }},
           /* In mmH2O*/{ Einheiten.mmH2O, new DruckEinheitItem(){Text = "mmH2O", ScaleFactor = 0.0980665 }},
           /* In inH2O*/{ Einheiten.inH2O, new DruckEinheitItem(){Text = "inH2O", ScaleFactor = 2.4908891 }},
           /* In psi*/ { Einheiten.psi, new DruckEinheitItem(){Text = "psi", ScaleFactor = 68.94757293168 }},
           /*In Grad Celsius*/ { Einheiten.GRAD_CELSIUS, new DruckEinheitItem(){Text = "°C", ScaleFactor = 1.0 }},
           /*In Feuchte-Prozent*/ { Einheiten.FEUCHTE,  new DruckEinheitItem(){Text = "%rF", ScaleFactor = 1.0 }},
           /*In mA */ { Einheiten.STROM,  new DruckEinheitItem(){Text = "mA", ScaleFactor = 1.0 }},
           /*In V */ { Einheiten.SPANNUNG,  new DruckEinheitItem(){Text = "V", ScaleFactor = 1.0 }},
           /*in inHgVac*/ { Einheiten.inHgVac, new DruckEinheitItem() {Text = "in Hg vac", ScaleFactor = 33.8639 }}
          };

        #endregion
        /// <summary>
        /// The enum value of mbar stored as an int, which is 4.
        /// </summary>
        public static int DefaultEinheit = (int)Einheiten.mbar;
        public static double To_mbar(Einheiten src_unit, double p_value)
        {
            return UnitConvert(src_unit, p_value, Einheiten.mbar);
        }

        public static double To_bar(Einheiten src_unit, double p_value)
        {
            return UnitConvert(src_unit, p_value, Einheiten.bar);
            
        }

        public static double From_mbar(double p_value, Einheiten dest_unit)
        {
            return UnitConvert(Einheiten.mbar, p_value, dest_unit);
        }

        public static double To_Pa(Einheiten src_unit, double p_value)
        {
            return UnitConvert(src_unit, p_value, Einheiten.Pa);
        }

        public static double UnitConvert(Einheiten src_unit, double p_value, Einheiten dest_unit)
        {
            // Computes p_value * source factor / destination factor, so 2 bar to psi is 2 * 1000 /
            // 68.94757293168, about 29.01. If either unit is missing from the table, or the
            // destination factor is 0, p_value is returned as given.
            double ret_value = p_value;
            bool ret = false;
            DruckEinheitItem sunit;
            DruckEinheitenDefine.TryGetValue(src_unit, out sunit);
            if(sunit !=null)
            {
                Double sscale = sunit.ScaleFactor;
                ret = DruckEinheitenDefine.TryGetValue(dest_unit, out sunit);
                if (sunit != null)
                {
                    double dscale = sunit.ScaleFactor;
                    if (ret && (dscale != 0.0))
                    {
                        ret_value = (p_value * sscale) / dscale;
                    }
                }
            }

            return ret_value;
        }
        public static string DruckeinheitToString(Einheiten unit)
        {
            string str_unit ="";

            // Values outside the list, None included, give an empty string.
            if((unit >= Einheiten.Pa) && (unit < (Einheiten)EinheitStringList.Length))
            {
                str_unit = EinheitStringList[(int)unit];
            }

            return str_unit;
        }
    }

}
