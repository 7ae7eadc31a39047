/*
 * Builds the about box once, in the constructor, from the entry assembly's metadata, localized
 * resource strings and the newest supported versions in the application settings. Every property
 * raises a change notification so the window's bindings can show it. The Close button's command
 * sets DialogResult to true, which ends the modal dialog.
 */
using GalaSoft.MvvmLight.Command;
using valviRel.Localisation.Properties;
using MvvmDialogs;
using System;
using System.Reflection;

namespace valviRel.Dialogs.InfoAboutDialog
{
  public class InfoAboutDialogViewModel : GalaSoft.MvvmLight.ViewModelBase, IModalDialogViewModel, System.ComponentModel.INotifyPropertyChanged
  {
    #region private Property

    private bool? dialogResult;
    private string _Message;
    private string _HelpText;
    private bool _HelpTextVisibility;
    private string _Version;
    private string _Product;
    private string _Copyright;
    private string _Description;
    private string _Publisher;
    private string _AdditionalNotes;
    private string _Hyperlink;

    #endregion

    #region Button Commands

    public RelayCommand OnButtonCloseCommand { get; private set; }

    public RelayCommand OnOkCommand { get; private set; }
    public RelayCommand OnCancelCommand { get; private set; }
    public RelayCommand OnDialogButtonCommand { get; private set; }

    #endregion

    #region Construktor

    public InfoAboutDialogViewModel()
    {
      OnButtonCloseCommand = new RelayCommand(OnButtonCloseAction);
      OnOkCommand = new RelayCommand(OnOkAction);
      OnCancelCommand = new RelayCommand(OnCancelAction);
      OnDialogButtonCommand = new RelayCommand(OnDialogButtonAction);

      // GetEntryAssembly is the running executable, so version and name come from the application
      // rather than from this dialog library.
      AssemblyName assemblyName = Assembly.GetEntryAssembly().GetName();
      Version = assemblyName.Version.ToString();
      // This value is replaced a few lines below by the AssemblyProductAttribute text, which is
      // what the title finally shows.
      Product = assemblyName.Name;

      AssemblyCopyrightAttribute myCopyRight = Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyCopyrightAttribute>();
      AssemblyDescriptionAttribute myDescription = Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyDescriptionAttribute>();
      AssemblyCompanyAttribute myCompany = Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyCompanyAttribute>();
      AssemblyProductAttribute myProductInfo = Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyProductAttribute>();
      Copyright = myCopyRight.Copyright;
      Description = ResStrings.INFO_TEXT_DESCRIPTION;
      Publisher = myCompany.Company;
      Product = myProductInfo.Product;
      AdditionalNotes = ResStrings.INFO_TEXT_SUPPORT_EA15;
      // Built from the support text, a space, the firmware prefix, a space and the version
      // setting. For a setting of 3.1 the notes end with the prefix followed by " 3.1".
      AdditionalNotes += " " + ResStrings.INFO_TEXT_BIS_FIRMWARE + " " + Application_Settings.Settings.LastestSupportedFirmwareVersion; 
      Hyperlink = ResStrings.URL_PELNENIX;

      Device1_Type_Line1 = ResStrings.INFO_TEXT_TYPE_DE90_LINE1;
      Device1_Type_Line2 = ResStrings.INFO_TEXT_TYPE_DE90_LINE2;
      Device2_Type_Line1 = ResStrings.INFO_TEXT_TYPE_EA15_16_LINE1;
      Device2_Type_Line2 = ResStrings.INFO_TEXT_TYPE_EA15_16_LINE2;

      // The first device line uses the parameter-version setting; the second uses the same
      // firmware setting as AdditionalNotes.
      Device1_Firmware = ResStrings.INFO_TEXT_BIS_FIRMWARE + " " + Application_Settings.Settings.LastestSupportedParameterVersion_DE90;
      Device2_Firmware = ResStrings.INFO_TEXT_BIS_FIRMWARE + " " + Application_Settings.Settings.LastestSupportedFirmwareVersion;
    }

    #endregion

    #region Event Handler
    
    private void OnOkAction()
    {
    }

    private void OnCancelAction()
    {
    }

    private void OnDialogButtonAction()
    {
    }
    #endregion
    
    #region IModalDialogeViewModel

    /// <summary>
    /// The private setter means only OnButtonCloseAction sets the result from within this class.
    /// </summary>
    public bool? DialogResult
    {
      get { return this.dialogResult; }
      private set { this.Set("DialogResult", ref this.dialogResult, value); }
    }


    #endregion

    #region GUI Gettter / Setter

    public string Message
    {
      get { return _Message; }
      set
      {
        _Message = value;
        this.RaisePropertyChanged(() => this.Message);
      }
    }

    public string HelpText
    {
      get { return _HelpText; }
      set
      {
        _HelpText = value;
        this.RaisePropertyChanged(() => this.HelpText);
      }
    }

    public bool HelpTextVisibility
    {
      get { return _HelpTextVisibility; }
      set
      {
        _HelpTextVisibility = value;
        this.RaisePropertyChanged(() => this.HelpTextVisibility);
      }
    }

    /// <summary>
    /// The title attribute is read on every get, and assignments are ignored, so a binding cannot
    /// change this value.
    /// </summary>
    public string VersionInfo
    {
      get
      {
        AssemblyTitleAttribute myTitle = Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyTitleAttribute>();
        return myTitle.Title;
      }
      set { }
    }

    /// <summary>
    /// Any non-null DialogResult ends the modal dialog; Close reports true.
    /// </summary>
    private void OnButtonCloseAction()
    {
      DialogResult = true;
    }

    public string Version
    {
      get { return _Version; }
      set
      {
        _Version = value;
        this.RaisePropertyChanged(() => this.Version);
      }
    }

    public string Product
    {
      get { return _Product; }
      set
      {
        _Product = value;
        this.RaisePropertyChanged(() => this.Product);
      }
    }

    public string Copyright
    {
      get { return _Copyright; }
      set
      {
        _Copyright = value;
        this.RaisePropertyChanged(() => this.Copyright);
      }
    }

    public string Description
    {
      get { return _Description; }
      set
      {
        _Description = value;
        this.RaisePropertyChanged(() => this.Description);
      }
    }

    public string Publisher
    {
      get { return _Publisher; }
      set
      {
        _Publisher = value;
        this.RaisePropertyChanged(() => this.Publisher);
      }
    }

    public string AdditionalNotes
    {
      get { return _AdditionalNotes; }
      set
      {
        _AdditionalNotes = value;
        this.RaisePropertyChanged(() => this.AdditionalNotes);
      }
    }

    public string Hyperlink
    {
      get { return _Hyperlink; }
      set
      {
        _Hyperlink = value;
        this.RaisePropertyChanged(() => this.Hyperlink);
      }
    }
    
    /// <summary>
    /// The initializers for the six device fields are replaced by the constructor with resource and
    /// settings text before the window binds to them.
    /// </summary>
    private string _Device1_Type_Line1 = "DeviceType1_Line1";
    public string Device1_Type_Line1
    {
      get { return _Device1_Type_Line1; }
      set
      {
        _Device1_Type_Line1 = value;
        this.RaisePropertyChanged(() => this.Device1_Type_Line1);
      }
    }

    private string _Device1_Type_Line2 = "DeviceType1_Line2";
    public string Device1_Type_Line2
    {
      get { return _Device1_Type_Line2; }
      set
      {
        _Device1_Type_Line2 = value;
        this.RaisePropertyChanged(() => this.Device1_Type_Line2);
      }
    }

    private string _Device2_Type_Line1 = "DeviceType2_Line1";
    public string Device2_Type_Line1
    {
      get { return _Device2_Type_Line1; }
      set
      {
        _Device2_Type_Line1 = value;
        this.RaisePropertyChanged(() => this.Device2_Type_Line1);
      }
    }

    private string _Device2_Type_Line2 = "DeviceType2_Line2";
    public string Device2_Type_Line2
    {
      get { return _Device2_Type_Line2; }
      set
      {
        _Device2_Type_Line2 = value;
        this.RaisePropertyChanged(() => this.Device2_Type_Line2);
      }
    }

    private string _Device1_Firmware = "DeviceFirmware1";
    public string Device1_Firmware
    {
      get { return _Device1_Firmware; }
      set
      {
        _Device1_Firmware = value;
        this.RaisePropertyChanged(() => this.Device1_Firmware);
      }
    }

    private string _Device2_Firmware = "DeviceFirmware2";
    public string Device2_Firmware
    {
      get { return _Device2_Firmware; }
      set
      {
        _Device2_Firmware = value;
        this.RaisePropertyChanged(() => this.Device2_Firmware);
      }
    }

    #endregion
  }
}
