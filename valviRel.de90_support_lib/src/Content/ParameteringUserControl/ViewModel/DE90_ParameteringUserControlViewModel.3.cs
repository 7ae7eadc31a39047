using System;
using System.Runtime.Serialization;
using GalaSoft.MvvmLight;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    public partial class DE90_ParameteringUserControlViewModel : ViewModelBase, ISerializable
    {
    }
}
