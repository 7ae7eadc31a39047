/*
 * Holds one editable value as text with an optional unit and checks it against a lower and upper
 * limit. SetValue splits a unit off the text, stores new limits and re-validates, and LimitOK then
 * combines the error status with the range check and notifies bound views. The numeric getters
 * convert the stored text on each call, so they always reflect the latest AsString.
 */
using System;
using GalaSoft.MvvmLight;
using valviRel.de90_support_lib.Model;
using valviRel.Utilities;

namespace valviRel.de90_support_lib.Content.DynFilter.Model
{
    public class ValueClass : ViewModelBase
    {
        private string _StrValue = "";
        private ErrorStatus _MyErrorStatus;
        private string _Unit = "";
        private double _UpperLimit = double.PositiveInfinity;
        private double _LowerLimit = double.NegativeInfinity;
        private bool _LimitOK = true;

        public string ValueName { get; set; }
		public bool Modify { get; set; }

        public ErrorStatus MyErrorStatus
        {
            get { return _MyErrorStatus; }
            set
            {
                _MyErrorStatus = value;
                // Derives LimitOK from the status alone, so the range check is not applied here; a
                // later SetValue runs the full check.
                LimitOK = (MyErrorStatus == ErrorStatus.OK);
            }
        }

        public bool LimitOK
        {
            get { return _LimitOK; }
            set
            {
                _LimitOK = value;
                RaisePropertyChanged(() => LimitOK);
            }
        }


        public ValueClass(string name)
        {
            ValueName = name;
            // Runs Validate while the status still has its default value; the two assignments that
            // follow then force the item to valid whatever that result was.
            SetValue(0.0, double.MinValue, double.MaxValue);
            LimitOK = true;
            Modify = false;
            MyErrorStatus = ErrorStatus.OK;
        }

        public ValueClass(double val) : this("")
        {
            SetValue(val, double.MinValue, double.MaxValue);
        }

        public string ToString
        {
            get
            {
                return _StrValue;
            }
        }

        public string AsString
        {
            get { return _StrValue; }
            // Replaces the text without re-validating, so LimitOK keeps its last result until
            // SetValue or MyErrorStatus is set.
            set
            {
                _StrValue = value;
                RaisePropertyChanged(() => AsString );
            }
        }

        public string ToString_NK(int nk)
        {
            return Converter.DoubleToString(ToDouble, nk);
        }

        public double ToDouble
        {
            get { return Converter.StringToDouble(_StrValue); }
        }

        public double ToDouble_NK(int nk)
        {
            return Converter.StringToDouble(_StrValue, nk);
        }

        public int ToInt32
        {
            get { return Converter.StringToInt32(_StrValue); }
        }
        
        public void SetValue(string src_str, double lowerLimit, double upperLimit)
        {
            // Text after the first space becomes the unit, so "12.5 bar" stores "12.5" with unit
            // "bar"; without a space the previous unit is kept.
            int nIndex = src_str.IndexOf(' ');
            if (nIndex >= 0)
            {
                _Unit = src_str.Substring(nIndex + 1);
                _StrValue = src_str.Substring(0, nIndex);
            }
            else
            {
                _StrValue = src_str;
            }
            SetLimit(lowerLimit, upperLimit);
            RaisePropertyChanged(() => AsString);
        }
        
        public void SetValue(double dval, double lowerLimit, double upperLimit)
        {
            string strValue = Converter.DoubleToString(dval);
            SetValue(strValue, lowerLimit, upperLimit);
        }

        public string InputRange
        {
            get
            {
                return valviRel.Localisation.Localisation.GetString("TEXT_RANGE") + ": " +
                       Converter.DoubleToString(_LowerLimit, 3) + "..." +
                       Converter.DoubleToString(_UpperLimit, 3) + " " + _Unit;
            }
        }

        private void SetLimit(double lowerLimit, double upperLimit)
        {
            _LowerLimit = lowerLimit;
            _UpperLimit = upperLimit;
            Validate();
        }

        /// <summary>
        /// LimitOK ends false if the status is not OK or the value lies outside the closed range,
        /// e.g. value 5 with limits 0 and 3 fails; each of the three assignments raises a change
        /// notification.
        /// </summary>
        private void Validate()
        {
            LimitOK = (MyErrorStatus == ErrorStatus.OK);
            LimitOK &= ToDouble >= _LowerLimit;
            LimitOK &= ToDouble <= _UpperLimit;
        }
    }

}
