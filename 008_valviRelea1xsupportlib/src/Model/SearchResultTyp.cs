using System;
using System.IO.Ports;
using Microsoft.Win32;
using System.Windows;
using valviRel.ea1x_module;
using valviRel.Communication;
using valviRel.Helpers;
using DeviceInfo;
using valviRel;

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
