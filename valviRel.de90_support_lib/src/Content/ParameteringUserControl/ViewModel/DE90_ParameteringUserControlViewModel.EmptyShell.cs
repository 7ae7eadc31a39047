using GalaSoft.MvvmLight.CommandWpf;

using System;


using static valviRel.common_lib.Model.enums;
using valviRel.de90_support_lib.Model;
using System.Runtime.Serialization;
using valviRel.Dialogs;
using GalaSoft.MvvmLight;
using static valviRel.de90_support_lib.Model.DE90_ParameterDefine;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using valviRel.UserAuthentification;
using System.Windows.Controls;
using System.IO.Ports;
using System.Windows;


namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    public partial class DE90_ParameteringUserControlViewModel : ViewModelBase, ISerializable
    {
    }
}
