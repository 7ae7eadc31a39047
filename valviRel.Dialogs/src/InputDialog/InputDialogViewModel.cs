/*
 * Holds the state of a modal message dialog with OK/Cancel or Yes/No buttons, up to two optional
 * checkboxes and a text input. Setting Buttons picks which buttons are visible and gives them
 * localized captions. The OK and Cancel commands read Buttons to fill Result with the clicked
 * button (and, on OK, the checkbox states), then set DialogResult so the dialog can close. Set
 * Buttons before the dialog is shown, because both commands branch on it. Checkbox and help
 * visibility are derived from their texts, so each text setter also raises change notifications
 * for the properties computed from it.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using valviRel.Localisation.Properties;
using MvvmDialogs;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace valviRel.Dialogs.InputDialog
{
  #region InputDialogViewModel

  public class InputDialogViewModel : ViewModelBase, IModalDialogViewModel, INotifyPropertyChanged
  {
    #region private Property

    private int _SelectedIndex;

    private string _Caption;
    /// <summary>
    /// The window shows this default until the caller sets Message.
    /// </summary>
    private string _Message = "MessageBoxDialog";
    private string _MessageSuccess;
    private string _HelpText;
    private string _MessageBoxtext;

    private bool _CheckBox1IsChecked;
    private string _CheckBox1Text;

    private bool _CheckBox2IsChecked;
    private string _CheckBox2Text;

    /// <summary>
    /// Starts empty rather than null, so a bound text box begins blank.
    /// </summary>
    private string _TextBoxInputString = "";

    #endregion

    #region Button Commands

    public ICommand OnOkCommand { get; private set; }
    public ICommand OnCancelCommand { get; private set; }
    public ICommand OnResetCommand { get; private set; }
    public ICommand OnHelpCommand { get; private set; }

    public RelayCommand OnDialogButtonCommand { get; private set; }

    #endregion

    #region Construktor

    public InputDialogViewModel()
    {
      // The generic command accepts the binding's CommandParameter; OnOkAction receives it but
      // does not use it.
      OnOkCommand = new RelayCommand<object>(OnOkAction);
      OnCancelCommand = new RelayCommand(OnCancelAction);
      OnResetCommand = new RelayCommand(OnResetAction, OnResetCanExecute);
      OnHelpCommand = new RelayCommand(OnHelpAction);

      OnDialogButtonCommand = new RelayCommand(OnDialogButtonAction, OnDialogButtonCanExecute);

      // Goes through the setter so bindings see an empty string from the start instead of null.
      MessageSuccess = "";
    }

    #endregion

    #region GUI Gettter / Setter

    public int ListViewSelectedIndex
    {
      get { return _SelectedIndex; }
      set
      {
        _SelectedIndex = value;
        RaisePropertyChanged(() => ListViewSelectedIndex);
      }
    }

    public string Caption
    {
      get { return _Caption; }
      set
      {
        _Caption = value;
        RaisePropertyChanged(() => Caption);
      }
    }

    public string Message
    {
      get { return _Message; }
      set
      {
        _Message = value;
        RaisePropertyChanged(() => Message);
      }
    }

    public string MessageSuccess
    {
      get {  return _MessageSuccess; }
      set
      {
        _MessageSuccess = value;
        RaisePropertyChanged(() => MessageSuccess);
      }
    }

    public string HelpText
    {
      get { return _HelpText; }
      set
      {
        _HelpText = value;
        RaisePropertyChanged(() => HelpText );
        // VisibilityHelpText is computed from HelpText and has no setter, so its change has to be
        // raised here or the help area would not update.
        RaisePropertyChanged(() => VisibilityHelpText);
      }
    }

    public string MessageBoxText
    {
      get { return _MessageBoxtext; }
      set
      {
        _MessageBoxtext = value;
        RaisePropertyChanged(() => MessageBoxText);
      }
    }

    public bool CheckBox1IsChecked
    {
      get { return _CheckBox1IsChecked; }
      set
      {
        _CheckBox1IsChecked = value;
        RaisePropertyChanged(() => CheckBox1IsChecked);
      }
    }

    public string CheckBox1Text
    {
      get { return _CheckBox1Text; }
      set
      {
        _CheckBox1Text = value;
        RaisePropertyChanged(() => CheckBox1Text);
        // Both visibilities are computed from this text, so they are notified here;
        // VisibilityBorder depends on either checkbox.
        RaisePropertyChanged(() => VisibilityCheckBox1);
        RaisePropertyChanged(() => VisibilityBorder);
      }
    }
    /// <summary>
    /// True only for a non-null, non-empty text: null or "" hides the checkbox, "Remember" shows
    /// it.
    /// </summary>
    public bool VisibilityCheckBox1
    {
      get
      {
        Boolean result = false;
        if (CheckBox1Text != null)
        {
          result = CheckBox1Text.Length > 0;
        }
        return result;
      }
    }

    public bool CheckBox2IsChecked
    {
      get { return _CheckBox2IsChecked; }
      set
      {
        _CheckBox2IsChecked = value;
        RaisePropertyChanged(() => CheckBox2IsChecked);
      }
    }

    public string CheckBox2Text
    {
      get { return _CheckBox2Text; }
      set
      {
        _CheckBox2Text = value;
        RaisePropertyChanged(() => CheckBox2Text);
        RaisePropertyChanged(() => VisibilityCheckBox2);
        RaisePropertyChanged(() => VisibilityBorder);
      }
    }
    public bool VisibilityCheckBox2
    {
      get
      {
        Boolean result = false;
        if (CheckBox2Text != null)
        {
          result = CheckBox2Text.Length > 0;
        }
        return result;
      }
    }

    /// <summary>
    /// The frame around the checkboxes shows when at least one checkbox is visible.
    /// </summary>
    public bool VisibilityBorder
    {
      get
      {
        return (VisibilityCheckBox1 || VisibilityCheckBox2);
      }
    }

    /// <summary>
    /// Collapsed rather than Hidden, so an empty or null help text takes up no layout space.
    /// </summary>
    public Visibility VisibilityHelpText
    {
      get
      {
        if (HelpText != null && HelpText.Length > 0)
        {
          return Visibility.Visible;
        }
        return Visibility.Collapsed;
      }
    }

    #endregion

    #region IModalDialogeViewModel

    private bool? dialogResult;
    /// <summary>
    /// Null while the dialog is open; only the OK and Cancel actions set it, and Set raises the
    /// change that the dialog framework reacts to.
    /// </summary>
    public bool? DialogResult
    {
      get { return this.dialogResult; }
      protected set { this.Set("DialogResult", ref this.dialogResult, value); }
    }

    #endregion

    #region Buttons

    private MessageBoxButton _Buttons;
    public MessageBoxButton Buttons
    {
      get { return _Buttons; }
      set
      {
        _Buttons = value;
        RaisePropertyChanged(() => Buttons);
        
        // OK is always visible and Cancel is hidden only for MessageBoxButton.OK. For example,
        // YesNoCancel gives Yes and Cancel, and YesNo gives Yes and No. With OK alone,
        // CancelButtonText is not assigned and keeps its earlier value.
        VisibilityOKButton = true;
        VisibilityCancelButton = Buttons == MessageBoxButton.OK ? false : true;

        if (Buttons == MessageBoxButton.OK || Buttons == MessageBoxButton.OKCancel)
        {
          OKButtonText = ResStrings.TEXT_OK;
        }
        if (Buttons == MessageBoxButton.YesNo || Buttons == MessageBoxButton.YesNoCancel)
        {
          OKButtonText = ResStrings.TEXT_YES;
        }
        if (Buttons == MessageBoxButton.OKCancel || Buttons == MessageBoxButton.YesNoCancel)
        {
          CancelButtonText = ResStrings.TEXT_CANCEL;
        }
        if (Buttons == MessageBoxButton.YesNo)
        {
          CancelButtonText = ResStrings.TEXT_NO;
        }
      }
    }

    private bool _VisibilityOKButton;
    public bool VisibilityOKButton
    {
      get { return _VisibilityOKButton; }
      set
      {
        _VisibilityOKButton = value;
        RaisePropertyChanged(() => VisibilityOKButton);
      }
    }

    private bool _VisibilityCancelButton;
    public bool VisibilityCancelButton
    {
      get { return _VisibilityCancelButton; }
      set
      {
        _VisibilityCancelButton = value;
        RaisePropertyChanged(() => VisibilityCancelButton);
      }
    }

    private string _OKButtonText;
    public string OKButtonText
    {
      get { return _OKButtonText; }
      set
      {
        _OKButtonText = value;
        RaisePropertyChanged(() => OKButtonText);
      }
    }

    private string _CancelButtonText;
    public string CancelButtonText
    {
      get { return _CancelButtonText; }
      set
      {
        _CancelButtonText = value;
        RaisePropertyChanged(() => CancelButtonText);
      }
    }

    /// <summary>
    /// Result is a public field of a struct type (valviRel.Dialogs.MyDialogResult, with
    /// valviRel.Dialogs.DialogResultButtons), so the actions update it in place. Until a
    /// button is pressed it holds defaults: both checkboxes false and ClickedButton OKButton, the
    /// enum's first value.
    /// </summary>
    public MyDialogResult Result;

    /// <summary>
    /// Only OK captures the checkbox states; Cancel leaves them at their earlier values. The first
    /// button is reported as OK or Yes depending on Buttons.
    /// </summary>
    private void OnOkAction(object parameter)
    {
      Result.checkBox1Checked = CheckBox1IsChecked;
      Result.checkBox2Checked = CheckBox2IsChecked;
      if (Buttons == MessageBoxButton.OK || Buttons == MessageBoxButton.OKCancel)
      {
        Result.ClickedButton = DialogResultButtons.OKButton;
      } 
      if (Buttons == MessageBoxButton.YesNo || Buttons == MessageBoxButton.YesNoCancel)
      {
        Result.ClickedButton = DialogResultButtons.YesButton;
      }
      DialogResult = true;
    }

    private Boolean OnOkCanExecute()
    {
      return true;
    }

    /// <summary>
    /// Reports Cancel for OKCancel and YesNoCancel, and No for YesNo. With Buttons set to OK,
    /// neither branch applies and ClickedButton keeps its prior value. DialogResult false ends the
    /// dialog in every case.
    /// </summary>
    private void OnCancelAction()
    {
      if (Buttons == MessageBoxButton.OKCancel || Buttons == MessageBoxButton.YesNoCancel)
      {
        Result.ClickedButton = DialogResultButtons.CancelButton;
      }
      if (Buttons == MessageBoxButton.YesNo)
      {
        Result.ClickedButton = DialogResultButtons.NoButton;
      }
      DialogResult = false;
    }
    private Boolean OnCancelCanExecute()
    {
      return true;
    }

    #endregion

    #region Reset Button

    private void OnResetAction()
    {
    }

    private Boolean OnResetCanExecute()
    {
      return true;
    }

    #endregion

    #region Help Button

    private void OnHelpAction()
    {
    }

    #endregion

    #region Dialog Button

    private void OnDialogButtonAction()
    {
      MessageBox.Show("Not implemeted yet. Sorry.");
    }

    private Boolean OnDialogButtonCanExecute()
    {
      return false;
    }

    #endregion

    #region TextInput Test

    /// <summary>
    /// Bound to the dialog's text input; unlike the checkboxes, it is not copied into Result.
    /// </summary>
    public string TextBoxInputString
    {
      get { return _TextBoxInputString; }
      set
      {
        _TextBoxInputString = value;
        RaisePropertyChanged(() => TextBoxInputString);
      }
    }

    #endregion
  }
  #endregion
}
