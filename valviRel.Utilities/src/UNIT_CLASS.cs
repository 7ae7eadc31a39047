/*
 * Unit categories for measured quantities, where ABSOLUT shares PRESSURE's value 0.
 */
namespace valviRel.Utilities
{
    public enum UNIT_CLASS
    {
        NONE = -1,
        PRESSURE = 0,
        ABSOLUT = PRESSURE,
        TEMPERATURE = 1,
        HUMITY = 2,
        STROM = 3,
        SPANNUNG = 4,
        FLOW_M3_H = 5,
        FLOW_L_MIN = 6,
    }
}
