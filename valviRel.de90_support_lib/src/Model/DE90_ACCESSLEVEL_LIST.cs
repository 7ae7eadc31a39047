/*
 * Lists device access levels: 0 to 4 in sequence, -1 for INVALID and 99 for LOCKED.
 */
using static valviRel.common_lib.Model.enums;
using valviRel.Communication;

namespace valviRel.de90_support_lib.Model
{
    public enum DE90_ACCESSLEVEL_LIST : int
    {
        INVALID = -1,
        LEVEL0 = 0,
        LEVEL1,
        LEVEL2,
        LEVEL3,
        LEVEL4,
        LOCKED = 99
    }
}
