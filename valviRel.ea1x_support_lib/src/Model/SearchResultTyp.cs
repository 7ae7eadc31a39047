/*
 * A serializable record linking a found parameter to its grid and tree positions.
 */
using System;

namespace valviRel.ea1x_support_lib.Model
{
    [Serializable]
    public struct SearchResultTyp
    {
        public ParameterItem parameter;
        public int DataGridIndex;
        public int DataTreeIndex;
    }
}
