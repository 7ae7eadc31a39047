/*
 * Reads and writes single device parameters for one view. The parameter data is taken from the
 * shared parameter view model at construction. SetParameter selects a parameter by index, and
 * SetValue writes a new value back into that parameter and into the data set.
 */
using CommonServiceLocator;
using valviRel.Communication;
using valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.de90_support_lib.Model;
using valviRel.Utilities;

namespace valviRel.de90_support_lib.Content.DynFilter.Model
{

    public class DynFilterParamData
    {
        private DE90_Parameter_DataClass MyData;
        private DE90_ParameterItem MyParameter;
        private bool LimitOK;
        private string NewValue = "";
        private string SelectedValue = "";
        /// <summary>
        /// Resolved from the service locator as a field initializer, so it runs before the
        /// constructor body and needs that view model to be registered.
        /// </summary>
        DE90_ParameteringUserControlViewModel DE90_ParameterVM = ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();

        public DynFilterParamData(common_lib.Model.enums.VIEWS view)
        {
            MyData = DE90_ParameterVM.GetData(view);
            MyParameter = null;
            NewValue = "";
            LimitOK = false;
        }
        
        public bool DataValid
        {
            get
            {
                return MyParameter != null;
            }
        }

        public bool Modified
        {
            get
            {
                return SelectedValue != NewValue;
            }
        }

        public bool SetParameter(DE90_ParameterListe.DE90_PARAMETER_LISTE p_index)
        {
            if (MyData != null)
            {
                // A failed lookup clears the selection; when MyData is null the earlier selection
                // stays and decides the result.
                MyParameter = MyData.GetParameter(p_index);
                if (MyParameter != null)
                {
                    NewValue = MyParameter.ParameterValue;
                    SelectedValue = NewValue;
                }
            }
            return MyParameter != null;
        }

        public void SetValue(string newValue)
        {
            if (MyParameter != null)
            {
                NewValue = newValue;
                // Writes through to the parameter object and then stores it back under its own
                // index in the data set.
                MyParameter.ParameterValue = NewValue;
                MyData.SetParameter(MyParameter.ParameterIndex, MyParameter);
            }
        }
        
        public string GetValue(DE90_ParameterListe.DE90_PARAMETER_LISTE p_index = DE90_ParameterListe.DE90_PARAMETER_LISTE.LAST_ENTRY)
        {
            string myValue = "";

            if (MyParameter != null || !DataValid)
            {
                // With the default index nothing is looked up and myValue stays empty; any other
                // index re-selects that parameter as a side effect.
                if (p_index != (DE90_ParameterListe.DE90_PARAMETER_LISTE.LAST_ENTRY))
                {
                    if (SetParameter(p_index))
                    {
                        myValue = MyParameter.ParameterValue;
                    }
                }
            }
            return myValue;
        }

        public int GetValueInt()
        {
            return Converter.StringToInt32(MyParameter != null ? MyParameter.ParameterValue : "");
        }

        public double GetValueDouble()
        {
            return Converter.StringToDouble(MyParameter != null ? MyParameter.ParameterValue : "");
        }
    }
}
