/*
 * Event data holder adding only a parameterless constructor to DataClassBase.
 */
namespace valviRel.ea1x_support_lib.Model
{
    class Touch_Event_DataClass : DataClassBase
    {

        public Touch_Event_DataClass()
        {
            
        }

     }
}
