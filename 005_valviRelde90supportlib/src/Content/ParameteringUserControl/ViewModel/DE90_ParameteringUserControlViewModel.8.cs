using GalaSoft.MvvmLight.CommandWpf;

using System;


using valviRel.common_lib.Model.enums;
using valviRel.de90_support_lib.Model;
using System.Runtime.Serialization;
using valviRel.Dialogs.InfoDialog;
using valviRel.Dialogs;
using GalaSoft.MvvmLight;
using valviRel.de90_support_lib.Model.DE90_ParameterDefine;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using valviRel.UserAuthentification;
using System.Windows.Controls;
using valviRel.de90_support_lib.Util.dynFilter;
using System.IO.Ports;
using valviRel.de90_support_lib.Connection;
using static valviRel.de90_support_lib.Model.DE90_SerialDevice;
using System.Windows;
using valviRel.de90_support_lib.Model.DE90_Parameter;
using static valviRel.de90_support_lib.Model.DE90_ParameterDefine.DE90_PARAMETER_DEFINE;


namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    [Serializable]
    public partial class DE90_ParameteringUserControlViewModel : ViewModelBase, ISerializable
    {
    }
}
