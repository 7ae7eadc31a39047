/*
 * Declares an empty internal class with no state or members.
 */
using valviRel.Utilities;
using valviRel.Utilities.ProgressBarUserControl;
using valviRel.Utilities.ProgressBarUserControl.ViewModel;

namespace valviRel.Communication
{
    class Touch_ModbusIO_Class 
    {
    }
}
