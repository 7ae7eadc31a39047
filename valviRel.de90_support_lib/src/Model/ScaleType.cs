using System;

namespace valviRel.de90_support_lib.Model
{
    /*
     * Klasse zur Speicherung von verschiedenen Skalierungstypen
     */
    public class ScaleType
    {
        /*
         * Offset = Nullsetzpunkt
         */
        public double Offset { get { return MinValue; } }

        /*
         * Span = Bereich zwischen Min. und Max. Wert
         */
        public double Span { get { return MaxValue - MinValue; } }

        /*
         * Min. mögl. Wert
         */
        public double MinValue { get; set; }

        /*
         * Max. mögl. Wert
         */
        public double MaxValue { get; set; }

        public Boolean Falling { get { return MinValue < MaxValue; } }

        public double ScaleConv(ScaleType dest, double srcValue, bool relFlag)
        {
            double destValue = 0;

            //erstmal auf eine 0..Span skalieren
            if (relFlag == false)
                srcValue -= this.Offset;

            //mit Hilfe des Dreisatzes die Wandlung vornehmen
            destValue = srcValue / this.Span * dest.Span;

            //die Skalierung vollständig vornehmen
            if (relFlag == false)
                destValue += dest.Offset;
            else if (this.Falling != dest.Falling)
                destValue *= -1;

            return destValue;
        }
    }
}
