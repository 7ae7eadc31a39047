/*
 * Backs a WPF screen that turns fan count, nominal flow per fan, flow formula and factor into a
 * pressure range for the flow channel, or works the factor back from the range. It checks each
 * entry against limits from the device parameter definitions and keeps a calibration table of flow
 * points. The Parameter2Data methods read values from the shared DE90_ParameterVM list, and
 * property setters store edits in MyValues and trigger recalculation. The Data2Parameter methods
 * write everything back before the USB send. InitBusyFlag, Update_K_Faktor and
 * Update_VolStr_Druckbereich stop loads from marking changes and stop range and factor from
 * recomputing each other endlessly.
 */
using System;
namespace valviRel.de90_support_lib.Content.DynFilter.ViewModel
{
// external:

using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using CommonServiceLocator;
using System.Windows.Media;
using GalaSoft.MvvmLight.Messaging;
using Common = valviRel.common_lib.Model;
using CommonEnum = valviRel.common_lib.Model.enums;
using DE90Model = valviRel.de90_support_lib.Model;
using Util = valviRel.Utilities;
using Dialog = valviRel.Dialogs;
using MvvmDialogs;
using Localisation = valviRel.Localisation;

public class DE90_DynFilterUserControlViewModel : ViewModelBase
{
  /// <summary>
  /// Settings object shared by every instance of this class. FAN_COUNT and CALIBRATION_MODE are
  /// written and saved as soon as they change, so the fan count survives a restart even though no
  /// device parameter carries it.
  /// </summary>
  private static readonly Application_Settings.Properties.Installation_DynFilter MySettings = Application_Settings.Properties.Installation_DynFilter.Default;

  /// <summary>
  /// Calibration modes. Only MANUELL is offered by ItemsSourceCalibrationMode, and its value 0 is
  /// the index the SelectedIndex_CalibrationMode getter always returns.
  /// </summary>
  public enum CALIBARTION_MODE_LIST
  {
    MANUELL,
    AUTOMATIC,
  }

  /***************************************************/

  private readonly int[] FanCountItems = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

  /// <summary>
  /// Used here only as the count of the first sample filter row in Init_Data2DataGrid_Filterdaten.
  /// The number of calibration rows is limited by the entries of ItemsSourceCalibrationCount
  /// instead.
  /// </summary>
  private const int MAX_CALIBRATION_COUNT = 10;
  private const int MAX_FILTER_COUNT = 5;
  /// <summary>
  /// Upper bound handed to SetValue for the flow fields and also for the filter and calculation
  /// pressure fields. Those pressures are therefore only held to 0..999999, not to the sensor range
  /// of the pressure channel.
  /// </summary>
  private readonly int MAX_VOLUMENSTROM = 999999;

  /***************************************************/

  private readonly IDialogService dialogService;

  /// <summary>
  /// True while Parameter2Data or OpenFile loads values. SetModifyFlag, CalcVolumenstromDruckbereich,
  /// Calc_K_Faktor and the channel and fan-count setters skip their side effects while it is set,
  /// so a load neither marks the screen modified nor recalculates from half-loaded values.
  /// </summary>
  private bool InitBusyFlag;
  /// <summary>
  /// Set for the whole VolStr_Druckbereich setter. The K_Faktor update made by Calc_K_Faktor inside
  /// it then cannot call CalcVolumenstromDruckbereich and overwrite the range the user is entering.
  /// </summary>
  private bool Update_VolStr_Druckbereich;
  /// <summary>
  /// Set by the setters of the inputs that feed the range formula. The range they recompute
  /// therefore does not run Calc_K_Faktor back. Together with Update_VolStr_Druckbereich this makes
  /// range and factor follow each other in one direction per edit.
  /// </summary>
  private bool Update_K_Faktor;
  /// <summary>
  /// Position in the formula option list. It picks the case in CalcVolumenstromDruckbereich and
  /// Calc_K_Faktor and is written back as the channel mode option of the flow channel.
  /// </summary>
  private int _SelectedIndexFormel;
  private int _SelectedIndex_VolStr_KanalZuordnung;
  private int _SelectedIndex_dP_KanalZuordnung;
  private bool _VisibilityUserControl;
  /// <summary>
  /// Current screen step. Its setter starts the live-reading timer only for CALIBRATION and stops
  /// it for every other step.
  /// </summary>
  private STEP_COUNTER_LIST _StepCounter;
  /// <summary>
  /// Row count the calibration table is resized to by CalibrationTableUpdate, parsed from the combo
  /// box text.
  /// </summary>
  private int _SelectedItem_CalibrationCount;
  private bool _IsMessenEnabled;
  private Content.DynFilter.Model.Calibration_DateGridItem _SelectedItem_DataGrid_Calibration;
  private Content.DynFilter.Model.Filter_DataGridItem _SelectedItem_DataFrid_Filterdaten;
  private bool _ModifyFlag;

  /// <summary>
  /// Background for inputs that pass GetLimitOK. col_red marks inputs that fail the range or
  /// turn-down check.
  /// </summary>
  private readonly SolidColorBrush col_white = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
  private readonly SolidColorBrush col_red = new SolidColorBrush(System.Windows.Media.Colors.LightPink);

  /***************************************************/

  // Kommandofunktionen

  public RelayCommand OnLoadedCommand { get; private set; }
  public RelayCommand OnButtonClickedFormelCommand { get; private set; }
  public RelayCommand OnButtonClickedCalcVolStrMessbereichCommand { get; private set; }
  public RelayCommand OnButtonClickedCalibrationStartCommand { get; private set; }
  public RelayCommand OnButtonClickedCalibrationPauseCommand { get; private set; }
  public RelayCommand OnButtonClickedCalibrationStopCommand { get; private set; }
  public RelayCommand OnClickedButtonMessenCommand { get; private set; }
  public RelayCommand<DataGridCellEditEndingEventArgs> OnCellEnding_Calibration_Command { get; set; }

  public RelayCommand OnButtonClickedCalcFilterCommand { get; private set; }
  public RelayCommand<DataGridCellEditEndingEventArgs> OnCellEnding_Filterdaten_Command { get; private set; }
  public RelayCommand OnClickedButtonFilterOKCommand { get; private set; }
  public RelayCommand OnClickedButtonFilterCancelCommand { get; private set; }
  public RelayCommand OnButtonClickedCalculationCommand { get; private set; }
  public RelayCommand OnButtonClickedCalcdPCommand { get; private set; }
  public RelayCommand OnButtonClickedData2ParameterCommand { get; private set; }
  public RelayCommand OnButtonClickedCloseDynFilterCommand { get; private set; }
  public RelayCommand OnButtonClickedCalibrationDynFilterCommand { get; private set; }
  public RelayCommand OnClickedButtonResetCalibrationCommand { get; private set; }
  public RelayCommand OnClickedButtonCalibationOKCommand { get; private set; }
  public RelayCommand OnClickedButtonCalibrationCancelCommand { get; private set; }
  public RelayCommand<Object> OnClickedCalMeasuringCommand { get; private set; }
  public RelayCommand TextBox_TextChangedCommand { get; private set; }
  public RelayCommand OnClickedButtonDeactiveCalibrationCommand { get; private set; }
  public RelayCommand OnClickedButtonCalibrationHelpCommand { get; private set; }

  /***************************************************/

  public bool EnableCalcVolumenstromMessbereich = true;
  /// <summary>
  /// Plain public fields, not properties, so a XAML binding cannot reach them.
  /// EnableRecalcVolumenstrom lets a fan-count change rescale the per-fan flow;
  /// EnableCalcVolumenstromMessbereich, declared just above, gates CalcVolumenstromDruckbereich.
  /// </summary>
  public bool EnableRecalcVolumenstrom = true;

  /// <summary>
  /// The commands are wired first and InitvalueClass runs last. DE90_ParameterVM is already
  /// resolved here because field initializers run before the constructor body, and the
  /// Volumenstrom_FilterGesamt setter called from InitvalueClass uses it through the range
  /// recalculation.
  /// </summary>
  public DE90_DynFilterUserControlViewModel(IDialogService dialogService)
  {
    this.OnLoadedCommand = new RelayCommand(this.OnLoadedAction);
    this.OnButtonClickedFormelCommand = new RelayCommand(this.OnButtonClickedFormelAction);
    this.OnButtonClickedCalcVolStrMessbereichCommand = new RelayCommand(this.OnButtonClickedCalcVolStrMessbereichAction);
    this.OnButtonClickedCalibrationStartCommand = new RelayCommand(this.OnButtonClickedCalibrationStartAction, this.OnButtonClickedCalibrationStartCanExecute);
    this.OnButtonClickedCalibrationPauseCommand = new RelayCommand(this.OnButtonClickedCalibrationPauseAction, this.OnButtonClickedCalibrationPauseCanExecute);
    this.OnButtonClickedCalibrationStopCommand = new RelayCommand(this.OnButtonClickedCalibrationStopAction, this.OnButtonClickedCalibrationStopCanExecute);
    this.OnClickedButtonMessenCommand = new RelayCommand(this.OnClickedButtonMessenAction);
    this.OnCellEnding_Calibration_Command = new RelayCommand<DataGridCellEditEndingEventArgs>(this.OnCellEnding_Calibration_Action);

    this.OnButtonClickedCalcFilterCommand = new RelayCommand(this.OnButtonClickedCalcFilterAction);
    this.OnClickedButtonFilterOKCommand = new RelayCommand(this.OnClickedButtonFilterOKAction);
    this.OnClickedButtonFilterCancelCommand = new RelayCommand(this.OnClickedButtonFilterCancelAction);

    this.OnButtonClickedCalculationCommand = new RelayCommand(this.OnButtonClickedCalculationAction);
    this.OnButtonClickedCalcdPCommand = new RelayCommand(this.OnButtonClickedCalcdPAction);
    this.OnButtonClickedData2ParameterCommand = new RelayCommand(this.OnButtonClickedData2ParameterAction);
    this.OnButtonClickedCloseDynFilterCommand = new RelayCommand(this.OnButtonClickedCloseDynFilterAction);
    this.OnButtonClickedCalibrationDynFilterCommand = new RelayCommand(this.OnButtonClickedCalibrationDynFilterAction);
    this.OnClickedButtonCalibationOKCommand = new RelayCommand(this.OnClickedButtonCalibationOKAction);
    this.OnClickedButtonCalibrationCancelCommand = new RelayCommand(this.OnClickedButtonCalibrationCancelAction);
    this.OnClickedButtonResetCalibrationCommand = new RelayCommand(this.OnClickedButtonResetCalibrationAction);
    this.TextBox_TextChangedCommand = new RelayCommand(this.TextBox_TextChangedAction);

    this.OnClickedButtonDeactiveCalibrationCommand = new RelayCommand(this.OnClickedButtonDeactiveCalibrationAction);
    this.OnClickedButtonCalibrationHelpCommand = new RelayCommand(this.OnClickedButtonCalibrationHelpAction);

    // init dialog service

    this.dialogService = dialogService;

    // Must run before any property getter or setter touches MyValues. Until then every GetValue
    // lookup finds no entry and returns an empty string.
    InitvalueClass();
  }

  /***************************************************/

  void UpdateControls()
  {
    // Raising the *_Background properties makes the view read their getters again. Those getters
    // rerun GetLimitOK and set the matching tooltip as a side effect, which is why the value,
    // background and tooltip of each input are raised together.
    RaisePropertyChanged(() => NennVolStr_pro_Ventilator);
    RaisePropertyChanged(() => NennVolStr_pro_Ventilator_Background);
    RaisePropertyChanged(() => ToolTip_NennVolStr_pro_Ventilator);
    RaisePropertyChanged(() => Volumenstrom_FilterGesamt);
    RaisePropertyChanged(() => Volumenstrom_FilterGesamt_Background);
    RaisePropertyChanged(() => ToolTip_Volumenstrom_FilterGesamt);
    RaisePropertyChanged(() => K_Faktor);
    RaisePropertyChanged(() => K_Faktor_Background);
    RaisePropertyChanged(() => ToolTip_K_Faktor);
    RaisePropertyChanged(() => SelectedIndexFormel);
    RaisePropertyChanged(() => IsEnabledConfirmButton);
    RaisePropertyChanged(() => Damping_VOL);
    RaisePropertyChanged(() => Damping_VOL_Background);
    RaisePropertyChanged(() => ToolTip_Damping_VOL);
    RaisePropertyChanged(() => Damping_dP);
    RaisePropertyChanged(() => Damping_dP_Background);
    RaisePropertyChanged(() => ToolTip_Damping_DP);
    RaisePropertyChanged(() => Damping_DynFilter);
    RaisePropertyChanged(() => Damping_DynFilter_Background);
    RaisePropertyChanged(() => ToolTip_Damping_DP);
    RaisePropertyChanged(() => VolStr_Druckbereich);
    RaisePropertyChanged(() => VolStr_Druckbereich_Background);
    RaisePropertyChanged(() => ToolTip_VolStr_Druckbereich);
    RaisePropertyChanged(() => DP_Messbereich_Anfang);
    RaisePropertyChanged(() => DP_Messbereich_Anfang_Background);
    RaisePropertyChanged(() => ToolTip_DP_Messbereich_Anfang);
    RaisePropertyChanged(() => DP_Messbereich_Ende);
    RaisePropertyChanged(() => DP_Messbereich_Ende_Background);
    RaisePropertyChanged(() => ToolTip_DP_Messbereich_Ende);
    RaisePropertyChanged(() => Filter_Anfangsdruck);
    RaisePropertyChanged(() => Filter_Anfangsdruck_Background);
    RaisePropertyChanged(() => ToolTip_Filter_Anfangsdruck);
    RaisePropertyChanged(() => Filter_Enddruck);
    RaisePropertyChanged(() => Filter_Enddruck_Background);
    RaisePropertyChanged(() => ToolTip_Filter_Enddruck);
    RaisePropertyChanged(() => Filter_Damping);
    RaisePropertyChanged(() => Filter_Damping_Background);
    RaisePropertyChanged(() => ToolTip_Filter_Damping);
    RaisePropertyChanged(() => IsEnabledConfirmButton);
  }

  /****************************************************************************/

  public string NennVolStr_pro_Ventilator
  {
    get { return _NennVolStr_pro_Ventilator; }
    set
    {
      // The per-fan value is kept in _NennVolStr_pro_Ventilator, not in MyValues. The MyValues
      // entry of the same name, which the background and IsEnabledConfirmButton check, is only
      // written by the Anzahl_Ventilatoren setter.
      Update_K_Faktor = true;
      _NennVolStr_pro_Ventilator = value;
      // Update_K_Faktor stays true around this recalculation, so the new VolStr_Druckbereich does
      // not run Calc_K_Faktor and the typed per-fan flow keeps the current factor.
      CalcVolumenstromDruckbereich();
      SetModifyFlag();
      UpdateControls();
      Update_K_Faktor = false;
    }
  }

  /****************************************************************************/

  // ergibt den nennvolstrom/ventilator aus Faktor & Ventilatoranzahl & optimiert den Volumenstrompunkt im Druckdiagramm

  public string NennVolStr_pro_Ventilator_autocalc
  {
    get
    {
      // Per-fan flow worked out from the total: a total of 42500 with 5 fans gives 8500, rounded
      // to 0 decimals. With zero fans an empty string is returned instead of dividing.
      string svalue = "";
      if (Anzahl_Ventilatoren != 0)
      {
        double anz = Anzahl_Ventilatoren;
        svalue = Util.Converter.DoubleToString(Util.Converter.StringToDouble(Volumenstrom_FilterGesamt, -1) / anz, 0);
      }
      return svalue;
    }

    set
    {
      Update_K_Faktor = true;

      // Inverse of the getter: entering 8500 with 5 fans stores a total of 42500, limited to
      // 0..MAX_VOLUMENSTROM. With zero fans nothing is stored and nothing is recalculated.
      double val_prov = Util.Converter.StringToDouble(value, -1);
      double anz = Anzahl_Ventilatoren;
      if (anz != 0)
      {
        string svalue = Util.Converter.DoubleToString(val_prov * anz, 0);
        SetValue(ValueClassItemsList.Volumenstrom_FilterGesamt, svalue, 0, MAX_VOLUMENSTROM);
        CalcVolumenstromDruckbereich();
        SetModifyFlag();
        UpdateControls();

      }
      Update_K_Faktor = false;
    }
  }

  public SolidColorBrush NennVolStr_pro_Ventilator_Background
  {
    get
    {
      string check_msg;
      // Reading the brush also sets the tooltip to the range text or turn-down message from
      // GetLimitOK. The tooltip is therefore only current after the background has been read by
      // the view.
      bool b_OK = GetLimitOK(ValueClassItemsList.NennVolStr_pro_Ventilator, out check_msg);
      ToolTip_NennVolStr_pro_Ventilator = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_NennVolStr_pro_Ventilator
  {
    get { return _ToolTip_NennVolStr_pro_Ventilator; }
    set
    {
      _ToolTip_NennVolStr_pro_Ventilator = value;
      RaisePropertyChanged(() => ToolTip_NennVolStr_pro_Ventilator);
    }
  }

  /****************************************************************************/

  public int Anzahl_Ventilatoren
  {
    get
    {
      return GetValueInt32(ValueClassItemsList.Anzahl_Ventilatoren);
    }

    set
    {
      // The total is read before the new count is stored, so the per-fan value below can be worked
      // out from it. A total of 42500 with the count changed to 5 gives 8500 per fan.
      double volstr_prov = Util.Converter.StringToDouble(Volumenstrom_FilterGesamt, -1);
      // SetValue is given 0..10 as limits, while the combo box built from FanCountItems offers
      // only 1..10.
      SetValue(ValueClassItemsList.Anzahl_Ventilatoren, value, 0, 10);
      RaisePropertyChanged(() => Anzahl_Ventilatoren);
      if (!InitBusyFlag)
      {
        if (EnableRecalcVolumenstrom)
        {
          SetValue(ValueClassItemsList.NennVolStr_pro_Ventilator, volstr_prov / Anzahl_Ventilatoren, 0, MAX_VOLUMENSTROM);
        }

        // The fan count is kept only in the application settings, so it is saved whenever it
        // changes and the range is recalculated. An unchanged count saves and recalculates
        // nothing.
        if (MySettings.FAN_COUNT != Anzahl_Ventilatoren)
        {
          MySettings.FAN_COUNT = Anzahl_Ventilatoren;
          MySettings.Save();
          CalcVolumenstromDruckbereich();
        }
        SetModifyFlag();
        UpdateControls();
      }
    }
  }

  public int SelectedIndexFanCount
  {
    get
    {
      // The combo box index is the count minus one, clamped at 0 so a count of 0 still selects the
      // first entry instead of index -1.
      int index = Anzahl_Ventilatoren - 1;
      return Math.Max(0, index);
    }

    set
    {
      Anzahl_Ventilatoren = value + 1;
    
      RaisePropertyChanged(() => SelectedIndexFanCount);
    }
  }

  public IEnumerable<string> ItemSource_Fan_Count
  {
    get
    {
      foreach (int val in FanCountItems)
      {
        yield return val.ToString();
      }
    }
  }

  public string Volumenstrom_FilterGesamt
  {
    get
    {
      // Total flow for all fans, held in MyValues and shown with 0 decimals.
      return GetValue(ValueClassItemsList.Volumenstrom_FilterGesamt, 0);
    }
    set
    {
      SetValue(ValueClassItemsList.Volumenstrom_FilterGesamt, value, 0, MAX_VOLUMENSTROM);
      CalcVolumenstromDruckbereich();
      SetModifyFlag();
      UpdateControls();
    }
  }

  public SolidColorBrush Volumenstrom_FilterGesamt_Background
  {
    get
    {
      string check_msg;
      bool b_OK = GetLimitOK(ValueClassItemsList.Volumenstrom_FilterGesamt, out check_msg);
      ToolTip_Volumenstrom_FilterGesamt = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_Volumenstrom_FilterGesamt
  {
    get { return _ToolTip_Volumenstrom_FilterGesamt; }
    set
    {
      _ToolTip_Volumenstrom_FilterGesamt = value;
      RaisePropertyChanged(() => ToolTip_Volumenstrom_FilterGesamt);
    }
  }

  public void Parameter2Data()
  {
    // InitBusyFlag stays set for the whole load. The setters called below store values without
    // marking the screen modified and without recalculating range or factor from values that are
    // only partly loaded.
    InitBusyFlag = true;
    InitFormel();
    RaisePropertyChanged(() => ItemsSourceFormel);
    RaisePropertyChanged(() => ItemSource_Fan_Count);

    // The sample filter rows are rebuilt on every load, so row edits and rows restored from a file
    // are replaced by the fixed sample set.
    Init_Data2DataGrid_Filterdaten();

    // Pressure channel first, then flow channel, then the filter values. Passing true makes both
    // take the channel assignment from the device parameters rather than from the combo boxes.
    Parameter2Data_Differenzdruck(true);
    Parameter2Data_Volumenstrom(true);
    Parameter2Data_DynFilter();
    UpdateControls();
    InitBusyFlag = false;
  }

  private void InitFormel()
  {
    // Builds FormelDict from the localised option list of the formula parameter. Keys are the
    // option positions 0, 1, 2 and so on, so an entry's key is the value SelectedIndexFormel takes
    // for it. Without data, valid data or a definition, FormelDict keeps what it held before.
    DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    if (data != null)
    {
      if (data.DataValid)
      {
        DE90Model.DE90_ParameterItem param_item = data.GetParameter(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_VOLUMENSTROM_FORMEL);

        if (param_item != null)
        {
          DE90Model.DE90_ParameterDefineItem define = param_item.ParamDefine;
          if (define != null)
          {
            FormelDict = new Dictionary<int, string>();
            string[] valuelist = Localisation.Localisation.LocalisationStringListParameterValue(define.StringList.ToArray(), Localisation.Localisation.RESOURCES.DE90_PDEF_OPTIONS);
            for (int i = 0; i < valuelist.Length; i++)
            {
              FormelDict.Add(i, valuelist[i]);
            }
          }
        }
      }
    }
  }

  // liest die firmware-Parameter im Rahmen systemspezifische Daten

  private void Parameter2Data_Differenzdruck(bool load_zuordnung)
  {

    // Reads the pressure channel: the assignment when load_zuordnung is true, then decimals,
    // damping, range start, range end and unit. Each comes from the CH1_ or CH2_ parameter of the
    // assigned channel.
    DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    if (data != null)
    {
      if (load_zuordnung)
      {
        // enum DYN_FILTER_KANAL_DP_1; DYN_FILTER_KANAL_DP_2;
        Common.KanalListeClass.KANAL_LISTE p_zuordnung = (Common.KanalListeClass.KANAL_LISTE)data.GetParameterValue_Int32(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_KANAL_DP);
        SelectedIndex_dP_KanalZuordnung = (int)Common.KanalListeClass.KanalToInt(p_zuordnung);
        Zuordnung_DP = p_zuordnung;
      }

      DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_PMIN_index = (Zuordnung_DP == Common.KanalListeClass.KANAL_LISTE.ONE ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_NACHKOMMA : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_NACHKOMMA);
      Nachkomma_DP = data.GetParameterValue_Int32(p_PMIN_index);

      // The channel selections below treat combo index 0 as channel 1 and any other index as
      // channel 2.
      DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_damping_index = SelectedIndex_dP_KanalZuordnung == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_DAMPING : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_DAMPING;
      DE90Model.DE90_ParameterItem item = data.GetParameter(p_damping_index);
      if (item != null)
      {
        DE90Model.ErrorStatus err;
        // The device's damping is replaced by Damping_DynFilter, which both channels share.
        // ModifyFlag is assigned directly, not through SetModifyFlag, so the screen is marked
        // modified even during a load and the replaced value is offered for sending.
        Damping_dP = data.ParameterData2DataGrid(p_damping_index, item.ParameterValue, out err);
        if (Damping_dP != this.Damping_DynFilter)
        {
          Damping_dP = this.Damping_DynFilter;
          ModifyFlag = true;
        }
        // The conversion status of the device value is kept on the Damping_dP entry even when the
        // value itself has been replaced above.
        SetError(ValueClassItemsList.Damping_dP, err);
      }

      DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_min = SelectedIndex_dP_KanalZuordnung == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_BOTTOM : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_BOTTOM;
      item = data.GetParameter(p_min);
      if (item != null)
      {
        DP_Messbereich_Anfang = data.ParameterData2DataGrid(p_min, item.ParameterValue);
      }
      p_min = SelectedIndex_dP_KanalZuordnung == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_FULLSCALE : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_FULLSCALE;
      item = data.GetParameter(p_min);
      if (item != null)
      {
        DP_Messbereich_Ende = data.ParameterData2DataGrid(p_min, item.ParameterValue);
        DP_Druck_Unit = data.GetUnit(p_min);
      }
    }
  }

  private void Parameter2Data_Volumenstrom(bool load_zuordnung)
  {

    // Mirror of Parameter2Data_Differenzdruck for the flow channel. It adds the factor, the
    // formula index read from the channel mode, and the full scale, which becomes
    // VolStr_Druckbereich.
    DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    if (data != null)
    {
      if (load_zuordnung)
      {
        // enum DYN_FILTER_KANAL_VOL_1; DYN_FILTER_KANAL_VOL_2;
        Common.KanalListeClass.KANAL_LISTE p_zuordnung_vol = (Common.KanalListeClass.KANAL_LISTE)data.GetParameterValue_Int32(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_KANAL_VOL);
        SelectedIndex_VolStr_KanalZuordnung = (int)Common.KanalListeClass.KanalToInt(p_zuordnung_vol);
        Zuordnung_VOL = p_zuordnung_vol;
      }

      DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_PMIN_index = (Zuordnung_VOL == Common.KanalListeClass.KANAL_LISTE.ONE ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_NACHKOMMA : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_NACHKOMMA);
      Nachkomma_VOL = data.GetParameterValue_Int32(p_PMIN_index);

      DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_Faktor = SelectedIndex_VolStr_KanalZuordnung == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_TEST_FAKTOR : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_TEST_FAKTOR;
      DE90Model.DE90_ParameterItem item = data.GetParameter(p_Faktor);
      if (item != null)
      {
        K_Faktor = data.ParameterData2DataGrid(p_Faktor, item.ParameterValue);
      }

      DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_damping_index = SelectedIndex_VolStr_KanalZuordnung == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_DAMPING : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_DAMPING;
      item = data.GetParameter(p_damping_index);
      if (item != null)
      {
        Damping_VOL = data.ParameterData2DataGrid(p_damping_index, item.ParameterValue);
        if (Damping_VOL != this.Damping_DynFilter)
        {
          Damping_VOL = this.Damping_DynFilter;
          ModifyFlag = true;
        }
      }

      DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE volstr_formel = SelectedIndex_VolStr_KanalZuordnung == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_CHANNEL_MODE : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_CHANNEL_MODE;
      item = data.GetParameter(volstr_formel);
      if (item != null)
      {
        // The raw channel mode value is used directly as the formula index, so its order must
        // match the option list in FormelDict and the cases in CalcVolumenstromDruckbereich.
        SelectedIndexFormel = data.GetParameterValue_Int32(volstr_formel);
      }

      DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE txt_max_volstr = SelectedIndex_VolStr_KanalZuordnung == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_FULLSCALE : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_FULLSCALE;
      item = data.GetParameter(txt_max_volstr);
      if (item != null)
      {
        // During a load the VolStr_Druckbereich setter does not run Calc_K_Faktor because
        // InitBusyFlag is set, so the device's factor read above is kept.
        VolStr_Druckbereich = data.ParameterData2DataGrid(txt_max_volstr, item.ParameterValue);
        VolStr_Druck_Unit = data.GetUnit(txt_max_volstr);
      }
    }
  }

  // volumenstrom aus den nennvolstrom [anzahl ventilatoren] und ventilatoraufnahme pro ventilter
  // berechnung

  private string CalcVolGesamt()
  {
    double nennvol = Util.Converter.StringToDouble(NennVolStr_pro_Ventilator, -1);
    double val = Anzahl_Ventilatoren;
    string volgesamt = Util.Converter.DoubleToString(nennvol * val, 0);
    return volgesamt;
  }

  private void Parameter2Data_DynFilter()
  {

    DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    if (data != null)
    {
      DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE n_prec = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DISPLAY_FORMWAT;
      // Decimals for measured values, later handed to every calibration row.
      Nachkomma_Messwert = data.GetParameterValue_Int32(n_prec);

      DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_max_vol = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_VOLUMENSTROM_MAX;
      DE90Model.DE90_ParameterItem item = data.GetParameter(p_max_vol);
      if (item != null)
      {
        string svalue = data.ParameterData2DataGrid(p_max_vol, item.ParameterValue);
        // The per-fan flow comes from the device and the fan count only from MySettings. During a
        // load both are stored without working out the total or the range again.
        NennVolStr_pro_Ventilator = svalue;
        Anzahl_Ventilatoren = MySettings.FAN_COUNT;
      }

      DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_dp_clean = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_DP_SAUBER;
      item = data.GetParameter(p_dp_clean);
      if (item != null)
      {
        Filter_Anfangsdruck = data.ParameterData2DataGrid(p_dp_clean, item.ParameterValue);
      }

      DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_dp_dirty = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_DP_VERSCHMUTZT;
      item = data.GetParameter(p_dp_dirty);
      if (item != null)
      {
        Filter_Enddruck = data.ParameterData2DataGrid(p_dp_dirty, item.ParameterValue);
      }

      DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_damping = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_DAMPING;
      item = data.GetParameter(p_damping);
      if (item != null)
      {
        Filter_Damping = data.ParameterData2DataGrid(p_damping, item.ParameterValue);
      }

      Anzahl_Ventilatoren = MySettings.FAN_COUNT;
      // The calibration table is loaded last, so its rows receive the decimals read above and in
      // the channel methods.
      Parameter2Data_Calibration();
    }
  }

  /***********************************************************************************/
  // Teilwerte von parameterliste nach global datagrid-werte

  private void Parameter2Data_Calibration()
  {
    // Forces manual mode, which saves it to the settings and enables the rows. It then reloads the
    // table from the parameters and sets each row's Enabled flag from the mode again for the new
    // rows.
    SelectedIndex_CalibrationMode = (int)CALIBARTION_MODE_LIST.MANUELL;
    Parameter2CalibrationTable();
    SetCalibrationEnableButton();
  }
  /***********************************************************************************/
  // Datagrid zu parameterliste

  private void Data2ParameterData()
  {
    // Writes flow, then pressure, then filter and calibration values into the parameter list and
    // refreshes the parameter window. The screen is then reloaded from the list, so what it shows
    // afterwards is what the list holds for the send.
    Data2Parameter_Volumenstrom();
    Data2Parameter_Differenzdruck();
    Data2Parameter_DynFilter();
    DE90_ParameterVM.RefreshParameterWindow(Common.enums.VIEWS.MODE_FLOW);

    Parameter2Data();
  }

  /***********************************************************************************/

  private void Data2Parameter_Differenzdruck()
  {
    // Each channel value goes to the CH1_ or CH2_ key of the channel chosen in the pressure combo
    // box. Option parameters are written as the localised option text GetComboString returns for
    // an index.
    int p_dp_index = SelectedIndex_dP_KanalZuordnung;

    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_zuordnung = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_KANAL_DP;
    string sval_zuordn = GetComboString(p_zuordnung, p_dp_index);
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_zuordnung, sval_zuordn);

    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_damping_index = p_dp_index == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_DAMPING : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_DAMPING;
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_damping_index, Damping_dP);

    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_min = p_dp_index == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_BOTTOM : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_BOTTOM;
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_min, DP_Messbereich_Anfang);

    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_max = p_dp_index == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_FULLSCALE : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_FULLSCALE;
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_max, DP_Messbereich_Ende);

    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_unit = p_dp_index == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_UNIT : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_UNIT;
    // The pressure channel's unit is always set to the option at index 0 of its unit list.
    sval_zuordn = GetComboString(p_unit, 0);
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_unit, sval_zuordn);
  }

  private void Data2Parameter_Volumenstrom()
  {
    int p_volstr_index = SelectedIndex_VolStr_KanalZuordnung;

    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_zuordnung = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_KANAL_VOL;
    string sval_zuordn = GetComboString(p_zuordnung, p_volstr_index);
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_zuordnung, sval_zuordn);

    // Damping
    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_damping_vol_index = p_volstr_index == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_DAMPING : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_DAMPING;
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_damping_vol_index, Damping_VOL);

    // Messbereich
    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_volstr_bottom = p_volstr_index == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_BOTTOM : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_BOTTOM;
    // The flow channel's range always starts at 0; only its full scale comes from
    // VolStr_Druckbereich.
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_volstr_bottom, "0");

    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_volstr_druckbereich = p_volstr_index == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_FULLSCALE : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_FULLSCALE;
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_volstr_druckbereich, VolStr_Druckbereich);

    // Nennvolumenstrom
    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_volstr_nennvol = p_volstr_index == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_SENSOR_VOLFLOW_WIND : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_SENSOR_VOLFLOW_WIND;
    // The per-fan nominal flow, not the total, is what the channel receives as its sensor flow
    // value.
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_volstr_nennvol, NennVolStr_pro_Ventilator);

    // Korrekturfaktor
    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_faktor_vol_index = p_volstr_index == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_TEST_FAKTOR : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_TEST_FAKTOR;
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_faktor_vol_index, K_Faktor);

    // Volumenstrom_Formel
    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_volstr_confirm = p_volstr_index == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_CHANNEL_MODE : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_CHANNEL_MODE;
    sval_zuordn = GetComboString(p_volstr_confirm, SelectedIndexFormel);
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_volstr_confirm, sval_zuordn);

    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_volstr_unit = p_volstr_index == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_UNIT : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_UNIT;
    // The flow channel's unit is always set to the option at index 3 of its unit list.
    sval_zuordn = GetComboString(p_volstr_unit, 3);
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_volstr_unit, sval_zuordn);
  }

  private void Data2Parameter_DynFilter()
  {
    // Sets the mode option at index 2, fixes the display range to 0..100, selects approximation
    // option 0 and clears the pressure correction and filter zero. Only the flow maximum, damping
    // and clean and dirty pressures come from the screen.
    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_modus = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_MODUS;
    string sval_modus = GetComboString(p_modus, 2);
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_modus, sval_modus);

    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_DISPLAY_BEGIN, "0");
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_DISPLAY_END, "100");

    p_modus = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_ANNAEHERUNG;
    sval_modus = GetComboString(p_modus, 0);
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_ANNAEHERUNG, sval_modus);
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_DP_KORREKTUR, "0");

    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_FILTER_ZERO, "0");

    // The flow maximum is the per-fan flow, the same value Parameter2Data_DynFilter reads back
    // into NennVolStr_pro_Ventilator. The minimum is fixed at 0.
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_VOLUMENSTROM_MAX, NennVolStr_pro_Ventilator);
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_VOLUMENSTROM_MIN, "0");

    p_modus = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_DAMPING;
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_modus, Filter_Damping);

    p_modus = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_DP_SAUBER;
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_modus, Filter_Anfangsdruck);

    p_modus = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_DP_VERSCHMUTZT;
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_modus, Filter_Enddruck);

    Data2Parameter_CalibrationTable();
  }

  /***************************************************************/

  enum LIMIT_PARAMETER_LISTE
  {
    /// <summary>
    /// Limits looked up by GetLimitsFromParameter. The DRUCKBEREICH and MESSBEREICH entries of one
    /// channel return the same sensor range.
    /// </summary>
    K_FAKTOR,
    DAMPING_VOL,
    DAMPING_DP,
    DAMPING_FILTER,
    DRUCKBEREICH_VOL,
    DRUCKBEREICH_DP,
    MESSBEREICH_DP,
    MESSBEREICH_VOL,
  }

  /***************************************************************/

  void GetLimitsFromParameter(LIMIT_PARAMETER_LISTE pl, out double minValue, out double maxValue)
  {
    // For both combo boxes, index 0 means channel 1 and any other index channel 2.
    Common.KanalListeClass.KANAL_LISTE p_vol = (SelectedIndex_VolStr_KanalZuordnung == 0 ? Common.KanalListeClass.KANAL_LISTE.ONE : Common.KanalListeClass.KANAL_LISTE.TWO);
    Common.KanalListeClass.KANAL_LISTE p_dp = (SelectedIndex_dP_KanalZuordnung == 0 ? Common.KanalListeClass.KANAL_LISTE.ONE : Common.KanalListeClass.KANAL_LISTE.TWO);
    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE index;

    DE90Model.DE90_ParameterDefineItem define = null;

    DE90Model.DE90_Parameter_DataClass data_class = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    double k_minvalue = 1.0;

    // Defaults that leave a value unbounded when no parameter data is loaded, or no definition is
    // found for the first four cases.
    minValue = double.MinValue;
    maxValue = double.MaxValue;
    if (data_class == null)
      return;

    switch(pl)
    {
    case LIMIT_PARAMETER_LISTE.K_FAKTOR:
      index = (p_vol == Common.KanalListeClass.KANAL_LISTE.TWO ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_TEST_FAKTOR : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_TEST_FAKTOR);
      break;
    case LIMIT_PARAMETER_LISTE.DAMPING_DP:
      index = (p_dp == Common.KanalListeClass.KANAL_LISTE.TWO  ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_DAMPING : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_DAMPING);
      break;
    case LIMIT_PARAMETER_LISTE.DAMPING_VOL:
      index = (p_vol == Common.KanalListeClass.KANAL_LISTE.TWO  ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_DAMPING : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_DAMPING);
      break;
    case LIMIT_PARAMETER_LISTE.DAMPING_FILTER:
      index = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_DAMPING;
      // The filter damping definition is divided by 1000 before use: a definition maximum of 30000
      // gives a limit of 30.
      k_minvalue = 1000.0;
      break;

    case LIMIT_PARAMETER_LISTE.DRUCKBEREICH_DP:
    case LIMIT_PARAMETER_LISTE.MESSBEREICH_DP:
      // Range limits come from the sensor minimum and maximum of the channel, converted by
      // ScaleInfoClass into the unit shown. The method returns before the definition lookup below.
      DE90Model.ScaleInfoClass unit_scale_dp = new DE90Model.ScaleInfoClass(p_dp, data_class);
      index = (p_dp == Common.KanalListeClass.KANAL_LISTE.TWO  ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_SENSOR_MIN : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_SENSOR_MIN);
      {
        DE90Model.ErrorStatus err;
        string s_minvalue = data_class.GetDisplayValue(index, out err);
        minValue = unit_scale_dp.ToAnzeigenEinheit(Util.Converter.StringToDouble(s_minvalue, -1));
      }

      index = (p_dp == Common.KanalListeClass.KANAL_LISTE.TWO  ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_SENSOR_MAX : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_SENSOR_MAX);
      {
        DE90Model.ErrorStatus err;
        string s_maxvalue = data_class.GetDisplayValue(index, out err);
        maxValue = unit_scale_dp.ToAnzeigenEinheit(Util.Converter.StringToDouble(s_maxvalue, -1));
      }
      return;

    case LIMIT_PARAMETER_LISTE.DRUCKBEREICH_VOL:
    case LIMIT_PARAMETER_LISTE.MESSBEREICH_VOL:
      DE90Model.ScaleInfoClass unit_scale_vol = new DE90Model.ScaleInfoClass(p_vol, data_class);
      index = (p_vol == Common.KanalListeClass.KANAL_LISTE.TWO  ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_SENSOR_MIN : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_SENSOR_MIN);
      {
        DE90Model.ErrorStatus err;
        string s_minvalue = data_class.GetDisplayValue(index, out err);
        minValue = unit_scale_vol.ToAnzeigenEinheit(Util.Converter.StringToDouble(s_minvalue, -1));
      }

      index = (p_vol == Common.KanalListeClass.KANAL_LISTE.TWO  ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_SENSOR_MAX : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_SENSOR_MAX);
      {
        DE90Model.ErrorStatus err;
        string s_maxvalue = data_class.GetDisplayValue(index, out err);
        maxValue = unit_scale_vol.ToAnzeigenEinheit(Util.Converter.StringToDouble(s_maxvalue, -1));
      }
      return;

    default:
      // Every enum member is handled above, so this only fires for a value cast from an integer
      // outside the enum.
      throw new Exception("Limit unsupported! " + pl.ToString());
    }
    if (data_class != null)
    {
      DE90Model.DE90_ParameterItem p_item = data_class.GetParameter(index);
      if (p_item != null)
      {
        define = p_item.ParamDefine;
        if (define != null)
        {
          // Definition limits are stored as strings. Both are divided by k_minvalue, which is 1 in
          // every case except DAMPING_FILTER.
          minValue = Util.Converter.StringToDouble(define.MinValue, -1) / k_minvalue;
          maxValue = Util.Converter.StringToDouble(define.MaxValue, -1) / k_minvalue;
        }
      }
    }

  }

  /***************************************************************/

  public string K_Faktor
  {
    // Shown with 3 decimals, the same precision Calc_K_Faktor writes.
    get { return GetValue(ValueClassItemsList.K_Faktor, 3); }
    set
    {
      // Update_K_Faktor keeps the range recalculated below from running Calc_K_Faktor again, so a
      // typed factor stays as entered.
      Update_K_Faktor = true;
      double minValue, maxValue;
      // The factor is bounded by the definition of the flow channel's test factor parameter.
      GetLimitsFromParameter(LIMIT_PARAMETER_LISTE.K_FAKTOR, out minValue, out maxValue);
      
      SetValue(ValueClassItemsList.K_Faktor, value, minValue, maxValue);
      CalcVolumenstromDruckbereich();
      SetModifyFlag();
      UpdateControls();
      Update_K_Faktor = false;
    }
  }

  public SolidColorBrush K_Faktor_Background
  {
    get
    {
      string check_msg;
      bool b_OK = GetLimitOK(ValueClassItemsList.K_Faktor, out check_msg);
      ToolTip_K_Faktor = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_K_Faktor
  {
    get { return _ToolTip_K_Faktor; }
    set
    {
      _ToolTip_K_Faktor = value;
      RaisePropertyChanged(() => ToolTip_K_Faktor);
    }
  }

  /****************************************************************************/

  public string Damping_VOL
  {
    get { return GetValue(ValueClassItemsList.Damping_VOL, 0); }
    set
    {
      double minValue, maxValue;

      // Bounded by the CH1_ or CH2_ damping definition of the flow channel. Damping_DynFilter
      // overwrites this value whenever it is set.
      GetLimitsFromParameter(LIMIT_PARAMETER_LISTE.DAMPING_VOL, out minValue, out maxValue);
      SetValue(ValueClassItemsList.Damping_VOL, value, minValue, maxValue);
      SetModifyFlag();
      UpdateControls();
    }
  }

  public SolidColorBrush Damping_VOL_Background
  {
    get
    {
      string check_msg;
      bool b_OK = GetLimitOK(ValueClassItemsList.Damping_VOL, out check_msg);
      ToolTip_Damping_VOL = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_Damping_VOL
  {
    get { return _ToolTip_Damping_VOL; }
    set
    {
      _ToolTip_Damping_VOL = value;
      RaisePropertyChanged(() => ToolTip_Damping_VOL);
    }
  }

  /****************************************************************************/

  public int SelectedIndexFormel
  {
    get
    {
      return _SelectedIndexFormel;
    }

    set
    {
      // Only a real change recalculates the range, so rebinding the same index leaves
      // VolStr_Druckbereich as it is.
      if (value != SelectedIndexFormel)
      {
        Update_K_Faktor = true;
        _SelectedIndexFormel = value;

        CalcVolumenstromDruckbereich();
        SetModifyFlag();
        UpdateControls();

        Update_K_Faktor = false;

      }
    }
  }

  public string SelectedItemFormel
  {
    set
    {
      // Holds the selected text only. Unlike SelectedIndexFormel it starts no recalculation; it
      // only raises its change and marks the screen modified.
      if (value != SelectedItemFormel)
      {
        Update_K_Faktor = true;
        _SelectedItemFormel = value;
        RaisePropertyChanged(() => SelectedItemFormel);
        SetModifyFlag();
        Update_K_Faktor = false;
      }
    }

    get { return _SelectedItemFormel; }
  }

  public IEnumerable<string> ItemsSourceFormel
  {
    get
    {
      // Yields nothing until InitFormel has filled FormelDict, so the combo box stays empty
      // without valid parameter data.
      if (FormelDict != null)
      {
        foreach (KeyValuePair<int, string> pair in FormelDict)
        {
          yield return pair.Value;
        }
      }
    }
  }

  /****************************************************************************/

  public string Damping_DynFilter
  {
    get { return _Damping_DynFilter; }
    set
    {
      // One damping value for both channels: storing it forwards it to Damping_VOL and Damping_dP.
      // The Parameter2Data methods later replace device values that differ from it.
      _Damping_DynFilter = value;
      RaisePropertyChanged(() => Damping_DynFilter);
      Damping_VOL = Damping_DynFilter;
      Damping_dP = Damping_DynFilter;
    }
  }

  public SolidColorBrush Damping_DynFilter_Background
  {
    get
    {
      string check_msg;
      // The shared value is checked through the Damping_dP entry, which the setter keeps equal to
      // it.
      bool b_OK = GetLimitOK(ValueClassItemsList.Damping_dP, out check_msg);
      ToolTip_Damping_DynFilter = check_msg;
      if (!b_OK) return col_red;

      return col_white;
    }
  }

  public string ToolTip_Damping_DynFilter
  {
    get { return _ToolTip_Damping_DynFilter; }
    set
    {
      _ToolTip_Damping_DynFilter = value;
      RaisePropertyChanged(() => ToolTip_Damping_DynFilter);
    }
  }

  public string Damping_dP
  {
    get { return GetValue(ValueClassItemsList.Damping_dP, 0); }
    set
    {
      double minValue, maxValue;

      // Bounded by the damping definition of the pressure channel.
      GetLimitsFromParameter(LIMIT_PARAMETER_LISTE.DAMPING_DP, out minValue, out maxValue);
      SetValue(ValueClassItemsList.Damping_dP, value, minValue, maxValue);
      SetModifyFlag();
      UpdateControls();
    }
  }

  public SolidColorBrush Damping_dP_Background
  {
    get
    {
      string check_msg;
      bool b_OK = GetLimitOK(ValueClassItemsList.Damping_dP, out check_msg);
      ToolTip_Damping_DP = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_Damping_DP
  {
    get { return _ToolTip_Damping_DP; }
    set
    {
      _ToolTip_Damping_DP = value;
      RaisePropertyChanged(() => ToolTip_Damping_DP);
    }
  }

  /********************************************************/

  public int SelectedIndex_VolStr_KanalZuordnung
  {
    get { return _SelectedIndex_VolStr_KanalZuordnung; }
    set
    {
      if (value != SelectedIndex_VolStr_KanalZuordnung)
      {
        _SelectedIndex_VolStr_KanalZuordnung = value;

        RaisePropertyChanged(() => SelectedIndex_VolStr_KanalZuordnung);

        if (!InitBusyFlag)
        {
          // Outside a load, switching the flow channel reloads the flow values from the newly
          // chosen channel's parameters.
          Zuordnung_VOL = (SelectedIndex_VolStr_KanalZuordnung == 1 ? Common.KanalListeClass.KANAL_LISTE.TWO : Common.KanalListeClass.KANAL_LISTE.ONE);
          Parameter2Data_Volumenstrom(false);

          // The pressure channel is moved to the other channel. Its setter then asks for this
          // index to be the opposite of its own, which is already the case, so the change check
          // ends the recursion: choosing 1 sets pressure to 0, which asks for flow 1 and stops.
          SelectedIndex_dP_KanalZuordnung = (SelectedIndex_VolStr_KanalZuordnung == 1 ? 0 : 1);
        }
        SetModifyFlag();
      }
    }
  }

  public IEnumerable<string> ItemsSourceKanalZuordnung
  {
    get
    {
      // Two entries, so both channel indexes only take 0 or 1.
      yield return Localisation.Properties.de90_pdefOptions.TEXT_Kanal_1;
      yield return Localisation.Properties.de90_pdefOptions.TEXT_Kanal_2;
    }
  }

  public string VolStr_Druckbereich
  {
    get { return GetValue(ValueClassItemsList.VolStr_Druckbereich, Nachkomma_VOL); }
    set
    {
      // Update_VolStr_Druckbereich is set before Calc_K_Faktor runs. The factor it writes then
      // cannot start CalcVolumenstromDruckbereich and overwrite the range just entered.
      Update_VolStr_Druckbereich = true;
      double minValue, maxValue;

      // Bounded by the flow channel's sensor range in the unit shown.
      GetLimitsFromParameter(LIMIT_PARAMETER_LISTE.DRUCKBEREICH_VOL, out minValue, out maxValue);
      SetValue(ValueClassItemsList.VolStr_Druckbereich, value, minValue, maxValue);

      SetModifyFlag();
      // Recomputes the factor from the new range, except during a load or when the range change
      // came from a factor, flow or formula edit.
      Calc_K_Faktor();
      Update_VolStr_Druckbereich = false;
      UpdateControls();
    }
  }

  public SolidColorBrush VolStr_Druckbereich_Background
  {
    get
    {
      string check_msg;
      bool b_OK = GetLimitOK(ValueClassItemsList.VolStr_Druckbereich, out check_msg);
      ToolTip_VolStr_Druckbereich = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_VolStr_Druckbereich
  {
    get { return _ToolTip_VolStr_Druckbereich; }
    set
    {
      _ToolTip_VolStr_Druckbereich = value;
      RaisePropertyChanged(() => ToolTip_VolStr_Druckbereich);
    }
  }

  public string VolStr_Druck_Unit
  {
    get { return _VolStr_Druck_Unit; }
    set
    {
      _VolStr_Druck_Unit = value;
      RaisePropertyChanged(() => VolStr_Druck_Unit);
    }
  }

  public string DP_Messbereich_Anfang
  {
    get { return GetValue(ValueClassItemsList.DP_Messbereich_Anfang, Nachkomma_DP); }
    set
    {
      double minValue, maxValue;

      // Start and end are each bounded by the pressure channel's sensor range. Whether they lie
      // far enough apart is checked by CheckTurnDown inside GetLimitOK.
      GetLimitsFromParameter(LIMIT_PARAMETER_LISTE.MESSBEREICH_DP, out minValue, out maxValue);
      SetValue(ValueClassItemsList.DP_Messbereich_Anfang, value, minValue, maxValue);
      
      SetModifyFlag();
      UpdateControls();
    }
  }

  public SolidColorBrush DP_Messbereich_Anfang_Background
  {
    get
    {
      string check_msg;
      bool b_OK = GetLimitOK(ValueClassItemsList.DP_Messbereich_Anfang, out check_msg);
      ToolTip_DP_Messbereich_Anfang = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_DP_Messbereich_Anfang
  {
    get { return _ToolTip_DP_Messbereich_Anfang; }
    set
    {
      _ToolTip_DP_Messbereich_Anfang = value;
      RaisePropertyChanged(() => ToolTip_DP_Messbereich_Anfang);
    }
  }

  public string DP_Messbereich_Ende
  {
    get { return GetValue(ValueClassItemsList.DP_Messbereich_Ende, Nachkomma_DP); }
    set
    {
      double minValue, maxValue;

      GetLimitsFromParameter(LIMIT_PARAMETER_LISTE.MESSBEREICH_DP, out minValue, out maxValue);
      SetValue(ValueClassItemsList.DP_Messbereich_Ende, value, minValue, maxValue);

      SetModifyFlag();
      UpdateControls();
    }
  }

  public SolidColorBrush DP_Messbereich_Ende_Background
  {
    get
    {
      string check_msg;
      bool b_OK = GetLimitOK(ValueClassItemsList.DP_Messbereich_Ende, out check_msg);
      ToolTip_DP_Messbereich_Ende = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_DP_Messbereich_Ende
  {
    get { return _ToolTip_DP_Messbereich_Ende; }
    set
    {
      _ToolTip_DP_Messbereich_Ende = value;
      RaisePropertyChanged(() => ToolTip_DP_Messbereich_Ende);
    }
  }

  public string DP_Druck_Unit
  {
    get { return _DP_Druck_Unit; }
    set
    {
      _DP_Druck_Unit = value;
      RaisePropertyChanged(() => DP_Druck_Unit);
    }
  }

  public string VolStrKanalZuordung_as_String
  {
    get { return _VolStrKanalZuordung_as_String; }
    set
    {
      _VolStrKanalZuordung_as_String = value;
      RaisePropertyChanged(() => VolStrKanalZuordung_as_String);
    }
  }

  public int SelectedIndex_dP_KanalZuordnung
  {
    get { return _SelectedIndex_dP_KanalZuordnung; }
    set
    {
      if (value != SelectedIndex_dP_KanalZuordnung)
      {
        _SelectedIndex_dP_KanalZuordnung = value;

        RaisePropertyChanged(() => SelectedIndex_dP_KanalZuordnung);

        if (!InitBusyFlag)
        {
          // Same pattern as the flow channel setter: reload the pressure values for the new
          // channel, then move the flow channel to the other one.
          Zuordnung_DP = (SelectedIndex_dP_KanalZuordnung == 1 ? Common.KanalListeClass.KANAL_LISTE.TWO : Common.KanalListeClass.KANAL_LISTE.ONE);
          Parameter2Data_Differenzdruck(false);
          SelectedIndex_VolStr_KanalZuordnung = (SelectedIndex_dP_KanalZuordnung == 1 ? 0 : 1);
        }
        SetModifyFlag();
      }
    }
  }

  void TimerStart()
  {
    // Starts only when the timer is not already running. The tick reads live values once per
    // second on the dispatcher thread, so the properties it sets can notify the view directly.
    if (!MyTimer.IsEnabled)
    {
      MyTimer.Interval = TimeSpan.FromSeconds(1);
      // the handler is added once, however often the timer is started again
      MyTimer.Tick -= OnTimerTick;
      MyTimer.Tick += OnTimerTick;
      MyTimer.Start();
    }
  }

  void OnTimerTick(object o, EventArgs e)
  {
    DoTimerEvent();
  }

  void TimerStop()
  {
    MyTimer.Stop();
    MyTimer.IsEnabled = false;
  }

  void DoTimerEvent()
  {
    // Reads fresh readings from the device on every tick. Measuring value 0 is shown as
    // differential pressure, 1 as flow and 2 as contamination, each as a formatted string with
    // unit. Nothing happens when device info or data is missing.
    DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    DeviceInfo.DeviceInfoClass device = DE90_ParameterVM.GetDeviceInfo(CommonEnum.VIEWS.MODE_FLOW);
    if (device != null)
    {
      if (data != null)
      {

        data.ReadMeasuringValues(device);

        Common.MeasuringValueClass values = data.MeasuringValues;
        if (values != null)
        {
          AktMesswert_dP_With_Unit = values.GetMeasuringValue(0).MeasuringValueString;
          AktMesswert_VolStrom_With_Unit = values.GetMeasuringValue(1).MeasuringValueString;
          AktMesswert_Verschmutzung_With_Unit = values.GetMeasuringValue(2).MeasuringValueString;
        }
      }
    }
  }

  public bool VisibilityUserControl
  {
    get
    {
      return _VisibilityUserControl;
    }

    set
    {
      // Showing the screen always returns to the main step and reloads from the parameter list,
      // which discards unsent edits. Hiding it stops the timer.
      if (value != _VisibilityUserControl)
      {
        _VisibilityUserControl = value;

        if (VisibilityUserControl)
        {
          StepCounter = STEP_COUNTER_LIST.MAIN_VIEW;
          Parameter2Data();
        }
        else
        {
          // Timer für Test
          TimerStop();
        }
      }
      // Raised and passed to DE90_ParameterVM even when the value did not change.
      RaisePropertyChanged(() => VisibilityUserControl);
      DE90_ParameterVM.UpdateVisibility();
    }
  }

  public enum STEP_COUNTER_LIST
  {
    MAIN_VIEW,
    FILTER_CALCULATION,
    CALIBRATION
  }

  public STEP_COUNTER_LIST StepCounter
  {
    get { return _StepCounter; }
    set
    {
      _StepCounter = value;
      RaisePropertyChanged(() => StepCounter);
      RaisePropertyChanged(() => StepCounterAsString);

      // The live-reading timer runs only in the calibration step; any other step stops it.
      if (StepCounter == STEP_COUNTER_LIST.CALIBRATION)
      {
        TimerStart();
      }
      else
      {
        TimerStop();
      }
    }
  }

  public string StepCounterAsString
  {
    get
    {
      string s;
      switch (StepCounter)
      {
      case STEP_COUNTER_LIST.MAIN_VIEW:
        s = Localisation.Localisation.GetString("TEXT_DYN_FILTER", Localisation.Localisation.RESOURCES.DE90);
        break;
      case STEP_COUNTER_LIST.FILTER_CALCULATION:
        s = Localisation.Localisation.GetString("TEXT_FILTERBERECHNUNG", Localisation.Localisation.RESOURCES.DE90);
        break;
      case STEP_COUNTER_LIST.CALIBRATION:
        s = Localisation.Localisation.GetString("TEXT_KALIBRIERUNG", Localisation.Localisation.RESOURCES.DE90);
        break;
      default:
        // Reached only for values outside the three named steps. It names the step after the given
        // one by its enum name.
        s = "Schritt " + ((STEP_COUNTER_LIST)((int)StepCounter + 1)).ToString();
        break;
      }
      return s;
    }
  }

  public ObservableCollection<Content.DynFilter.Model.Filter_DataGridItem> Data2DataGrid_Filterdaten
  {
    get
    {
      // Every read builds a new collection over the same row objects. Editing a row changes the
      // stored row, but adding to or removing from the returned collection leaves
      // _Data2DataGrid_Filterdaten as it is.
      ObservableCollection<Content.DynFilter.Model.Filter_DataGridItem> list = new ObservableCollection<Content.DynFilter.Model.Filter_DataGridItem>();
      foreach (Content.DynFilter.Model.Filter_DataGridItem item in _Data2DataGrid_Filterdaten)
      {
        list.Add(item);
      }
      return list;
    }
  }

  private void Init_Data2DataGrid_Filterdaten()
  {
    // Five fixed rows: two checked sample filters and three empty ones.
    this._Data2DataGrid_Filterdaten = new List<Content.DynFilter.Model.Filter_DataGridItem>();

    DE90Model.ScaleInfoClass unit_scale = new DE90Model.ScaleInfoClass(Zuordnung_DP, DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW));

    // The sample pressures are given in pascal and converted to the unit of the pressure channel
    // held in Zuordnung_DP at this moment.
    double d0 = unit_scale.Pascal2UserUnit(192);
    double d1 = unit_scale.Pascal2UserUnit(105);

    _Data2DataGrid_Filterdaten.Add(new Content.DynFilter.Model.Filter_DataGridItem(this) { Checked = true, FilterType = "F 1", Anzahl = MAX_CALIBRATION_COUNT, Filter_Length = 592, Filter_Width = 592, Pressure = d0, Volumenstrom = 3400.0 });
    _Data2DataGrid_Filterdaten.Add(new Content.DynFilter.Model.Filter_DataGridItem(this) { Checked = true, FilterType = "F 2", Anzahl = 5, Filter_Length = 592, Filter_Width = 297, Pressure = d1, Volumenstrom = 1700.0 });
    _Data2DataGrid_Filterdaten.Add(new Content.DynFilter.Model.Filter_DataGridItem(this) { Checked = false, FilterType = "F 3", Anzahl = 0, Filter_Length = 0, Filter_Width = 0, Pressure = 0, Volumenstrom = 0.0 });
    _Data2DataGrid_Filterdaten.Add(new Content.DynFilter.Model.Filter_DataGridItem(this) { Checked = false, FilterType = "F 4", Anzahl = 0, Filter_Length = 0, Filter_Width = 0, Pressure = 0, Volumenstrom = 0.0 });
    _Data2DataGrid_Filterdaten.Add(new Content.DynFilter.Model.Filter_DataGridItem(this) { Checked = false, FilterType = "F 5", Anzahl = 0, Filter_Length = 0, Filter_Width = 0, Pressure = 0, Volumenstrom = 0.0 });

    RaisePropertyChanged(() => Data2DataGrid_Filterdaten);
  }

  // anfangsdruck ist der druck beim messen mit frischem filter
  // Filter_Anfangsdruck der display-wert in der aktuellen einheit im Gui, der also mit "Zuordnung_DP" und der aktuellen einheit berechnet wurde

  public string Filter_Anfangsdruck
  {
    get { return GetValue(ValueClassItemsList.Filter_Anfangsdruck, Nachkomma_DP); }
    set
    {
      // Only bounded by 0..MAX_VOLUMENSTROM. Unlike the channel inputs, it does not mark the
      // screen modified.
      SetValue(ValueClassItemsList.Filter_Anfangsdruck, value, 0, MAX_VOLUMENSTROM);
      UpdateControls();
    }
  }

  public SolidColorBrush Filter_Anfangsdruck_Background
  {
    get
    {
      string check_msg;
      bool b_OK = GetLimitOK(ValueClassItemsList.Filter_Anfangsdruck, out check_msg);
      ToolTip_Filter_Anfangsdruck = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_Filter_Anfangsdruck
  {
    get { return _ToolTip_Filter_Anfangsdruck; }
    set
    {
      _ToolTip_Filter_Anfangsdruck = value;
      RaisePropertyChanged(() => ToolTip_Filter_Anfangsdruck);
    }
  }

  public string Filter_Enddruck
  {
    get { return GetValue(ValueClassItemsList.Filter_Enddruck, Nachkomma_DP); }
    set
    {
      SetValue(ValueClassItemsList.Filter_Enddruck, value, 0, MAX_VOLUMENSTROM);
      UpdateControls();
    }
  }

  public SolidColorBrush Filter_Enddruck_Background
  {
    get
    {
      string check_msg;
      bool b_OK = GetLimitOK(ValueClassItemsList.Filter_Enddruck, out check_msg);
      ToolTip_Filter_Enddruck = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_Filter_Enddruck
  {
    get { return _ToolTip_Filter_Enddruck; }
    set
    {
      _ToolTip_Filter_Enddruck = value;
      RaisePropertyChanged(() => ToolTip_Filter_Enddruck);
    }
  }

  public string Filter_Damping
  {
    get { return GetValue(ValueClassItemsList.Filter_Damping, 0); }
    set
    {
      double minValue, maxValue;
      // Bounded by the filter damping definition after the division by 1000 in
      // GetLimitsFromParameter.
      GetLimitsFromParameter(LIMIT_PARAMETER_LISTE.DAMPING_FILTER, out minValue, out maxValue);
      SetValue(ValueClassItemsList.Filter_Damping, value, minValue, maxValue);
      UpdateControls();
    }
  }

  public SolidColorBrush Filter_Damping_Background
  {
    get
    {
      string check_msg;
      bool b_OK = GetLimitOK(ValueClassItemsList.Filter_Damping, out check_msg);
      ToolTip_Filter_Damping = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_Filter_Damping
  {
    get { return _ToolTip_Filter_Damping; }
    set
    {
      _ToolTip_Filter_Damping = value;
      RaisePropertyChanged(() => ToolTip_Filter_Damping);
    }
  }

  /**************************************************/

  public string FilterCalc_NennVolStr
  {
    // Working copies for the filter calculation step. They only reach the main values when
    // OnClickedButtonFilterOKAction copies them back, so Cancel leaves the main values untouched.
    get { return GetValue(ValueClassItemsList.FilterCalc_NennVolStr, Nachkomma_VOL); }
    set
    {
      SetValue(ValueClassItemsList.FilterCalc_NennVolStr, value, 0, MAX_VOLUMENSTROM);
      RaisePropertyChanged(() => FilterCalc_NennVolStr);
      RaisePropertyChanged(() => FilterCalc_NennVolStr_Background);
      RaisePropertyChanged(() => IsEnabledOkButtonCalc);
    }
  }

  public SolidColorBrush FilterCalc_NennVolStr_Background
  {
    get
    {
      string check_msg;
      bool b_OK = GetLimitOK(ValueClassItemsList.FilterCalc_NennVolStr, out check_msg);
      ToolTip_FilterCalc_NennVolStr = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_FilterCalc_NennVolStr
  {
    get { return _ToolTip_FilterCalc_NennVolStr; }
    set
    {
      _ToolTip_FilterCalc_NennVolStr = value;
      RaisePropertyChanged(() => ToolTip_FilterCalc_NennVolStr);
    }
  }

  public string FilterCalc_Anfangsdruck
  {
    get { return GetValue(ValueClassItemsList.FilterCalc_Anfangsdruck, Nachkomma_DP); }
    set
    {
      SetValue(ValueClassItemsList.FilterCalc_Anfangsdruck, value, 0, MAX_VOLUMENSTROM);
      RaisePropertyChanged(() => FilterCalc_Anfangsdruck);
      RaisePropertyChanged(() => FilterCalc_Anfangsdruck_Background);
      RaisePropertyChanged(() => IsEnabledOkButtonCalc);
    }
  }

  public SolidColorBrush FilterCalc_Anfangsdruck_Background
  {
    get
    {
      string check_msg;
      bool b_OK = GetLimitOK(ValueClassItemsList.FilterCalc_Anfangsdruck, out check_msg);
      ToolTip_FilterCalc_Anfangsdruck = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_FilterCalc_Anfangsdruck
  {
    get { return _ToolTip_FilterCalc_Anfangsdruck; }
    set
    {
      _ToolTip_FilterCalc_Anfangsdruck = value;
      RaisePropertyChanged(() => ToolTip_FilterCalc_Anfangsdruck);
    }
  }

  public string FilterCalc_Enddruck
  {
    get { return GetValue(ValueClassItemsList.FilterCalc_Enddruck, Nachkomma_DP); }
    set
    {
      SetValue(ValueClassItemsList.FilterCalc_Enddruck, value, 0, MAX_VOLUMENSTROM);
      RaisePropertyChanged(() => FilterCalc_Enddruck);
      RaisePropertyChanged(() => FilterCalc_Enddruck_Background);
      RaisePropertyChanged(() => IsEnabledOkButtonCalc);
    }
  }

  public SolidColorBrush FilterCalc_Enddruck_Background
  {
    get
    {
      string check_msg;
      bool b_OK = GetLimitOK(ValueClassItemsList.FilterCalc_Enddruck, out check_msg);
      ToolTip_FilterCalc_Enddruck = check_msg;
      if (!b_OK) return col_red;
      return col_white;
    }
  }

  public string ToolTip_FilterCalc_Enddruck
  {
    get { return _ToolTip_FilterCalc_Enddruck; }
    set
    {
      _ToolTip_FilterCalc_Enddruck = value;
      RaisePropertyChanged(() => ToolTip_FilterCalc_Enddruck);
    }
  }

  public bool IsEnabledOkButtonCalc
  {
    get
    {
      string check_msg;
      // True only when all three working values pass their range and turn-down checks. The &&
      // chain stops at the first failure.
      return GetLimitOK(ValueClassItemsList.FilterCalc_Enddruck, out check_msg) &&
            GetLimitOK(ValueClassItemsList.FilterCalc_Anfangsdruck, out check_msg) &&
            GetLimitOK(ValueClassItemsList.FilterCalc_NennVolStr, out check_msg);
    }
  }
  /***************************************************/

  public IEnumerable<string> ItemsSourceCalibrationMode
  {
    get
    {
      // Offers manual mode only.
      yield return Localisation.Localisation.GetString("TEXT_MANUELL", Localisation.Localisation.RESOURCES.DE90);
    }
  }

  public int SelectedIndex_CalibrationMode
  {
    // Returns 0 whatever was stored. The setter therefore always saves 0 to CALIBRATION_MODE and
    // sets IsMessenManuell to true; _SelectedIndex_CalibrationMode is written but not read back
    // here.
    get { return 0; }
    set
    {
      _SelectedIndex_CalibrationMode = value;
      RaisePropertyChanged(() => SelectedIndex_CalibrationMode);
      MySettings.CALIBRATION_MODE = SelectedIndex_CalibrationMode;
      MySettings.Save();
      this.IsMessenManuell = (SelectedIndex_CalibrationMode == (int)CALIBARTION_MODE_LIST.MANUELL);
    }
  }

  /*****************************************/

  public IEnumerable<string> ItemsSourceCalibrationCount
  {
    get
    {
      // Offers 0 and 2 to 10. A count of 1 is not in the list, so a one-row table can only come
      // from the device or a file.
      yield return "0";
      for (int i = 2; i < 11; i++)
      {
        yield return i.ToString();
      }
    }
  }

  public string SelectedItem_CalibrationCount
  {
    get { return _SelectedItem_CalibrationCount.ToString(); }
    set
    {
      // The text is parsed and the table resized at once. When the count shrinks, the rows beyond
      // it are dropped.
      _SelectedItem_CalibrationCount = Util.Converter.StringToInt32(value);
      RaisePropertyChanged(() => SelectedItem_CalibrationCount);
      CalibrationTableUpdate();
      SetModifyFlag();
    }
  }

  /*****************************************/

  public enum DATA_GRID_CALIBRATION_COLUMNS
  {
    NUMMER,
    VOLUMENSTROM,
    FILTER_DP,
    FILTER_VERSCHMUTZUNG,

  }

  public bool IsMessenManuell
  {
    get { return _IsMessenEnabled; }
    set
    {
      // Setting the mode enables or disables every row through SetCalibrationEnableButton.
      // IsMessenAuto always reads as the opposite.
      _IsMessenEnabled = value;
      RaisePropertyChanged(() => IsMessenManuell);
      RaisePropertyChanged(() => IsMessenAuto);
      RaisePropertyChanged(() => Data2DataGrid_Calibration);
      SetCalibrationEnableButton();
    }
  }

  private void SetCalibrationEnableButton()
  {
    // Each index into Data2DataGrid_Calibration builds a new collection, but the rows are the
    // shared DataGridCalData objects, so Enabled is set on the stored rows.
    for (int i = 0; i < Data2DataGrid_Calibration.Count; i++)
    {
      if (Data2DataGrid_Calibration[i] != null)
      {
        Data2DataGrid_Calibration[i].Enabled = this.IsMessenManuell;
      }
    }
    RaisePropertyChanged(() => Data2DataGrid_Calibration);

  }

  public ObservableCollection<Content.DynFilter.Model.Calibration_DateGridItem> Data2DataGrid_Calibration
  {
    get
    {

      ObservableCollection<Content.DynFilter.Model.Calibration_DateGridItem> list = new ObservableCollection<Content.DynFilter.Model.Calibration_DateGridItem>();
      foreach (Content.DynFilter.Model.Calibration_DateGridItem item in DataGridCalData)
      {
        list.Add(item);
      }
      return list;
    }
  }

  public bool IsMessenAuto
  {
    get { return !IsMessenManuell; }
  }

  public Content.DynFilter.Model.Calibration_DateGridItem SelectedItem_DataGrid_Calibration
  {
    get
    {
      return _SelectedItem_DataGrid_Calibration;
    }
    set
    {
      _SelectedItem_DataGrid_Calibration = value;
      RaisePropertyChanged(() => SelectedItem_DataGrid_Calibration);

    }
  }

  public Content.DynFilter.Model.Filter_DataGridItem SelectedItem_DataFrid_Filterdaten
  {
    get { return _SelectedItem_DataFrid_Filterdaten; }
    set
    {
      _SelectedItem_DataFrid_Filterdaten = value;
      RaisePropertyChanged(() => SelectedItem_DataFrid_Filterdaten);
    }
  }

  /*****************************************/

  public string AktMesswert_VolStrom_With_Unit
  {
    get { return _AktMesswert_VolStrom_With_Unit; }
    set
    {
      _AktMesswert_VolStrom_With_Unit = value;
      RaisePropertyChanged(() => AktMesswert_VolStrom_With_Unit);
    }
  }

  /*****************************************/

  public string AktMesswert_dP_With_Unit
  {
    get { return _AktMesswert_dP_With_Unit; }
    set
    {
      _AktMesswert_dP_With_Unit = value;
      RaisePropertyChanged(() => AktMesswert_dP_With_Unit);
    }
  }

  /*****************************************/

  public string AktMesswert_Verschmutzung_With_Unit
  {
    get { return _AktMesswert_Verschmutzung_With_Unit; }
    set
    {
      _AktMesswert_Verschmutzung_With_Unit = value;
      RaisePropertyChanged(() => AktMesswert_Verschmutzung_With_Unit);
    }
  }

  /*************************************/

  public bool ModifyFlag
  {
    get { return _ModifyFlag; }
    set
    {
      _ModifyFlag = value;
      RaisePropertyChanged(() => ModifyFlag);
    }
  }

  public void SetModifyFlag()
  {
    // Only ever sets the flag: outside a load it becomes true, during a load it keeps its current
    // value. Clearing is left to ResetModifyFlag after a successful send or a confirmed close.
    ModifyFlag |= !InitBusyFlag;
  }

  public void ResetModifyFlag()
  {
    ModifyFlag = false;
  }

  /***************************************************/

  public bool Validated
  {
    get { return _Validated; }
    set
    {
      _Validated = value;
      RaisePropertyChanged(() => Validated);
    }
  }

  /***************************************************/
  /* Calling Methods                                 */
  /***************************************************/
  // Button click methods

  private void OnLoadedAction()
  {
    // Every load of the view resets the table size to 10 rows and the shared damping to 10. That
    // also overwrites both channel dampings.
    SelectedItem_CalibrationCount = "10";
    Damping_DynFilter = "10";
    RaisePropertyChanged(() => ItemsSourceFormel);
  }

  private void OnButtonClickedFormelAction()
  {
    // Shows the formula help with only an OK button; the dialog result is not used.
    Dialog.DynFilterFormelDialog.DynFilterFormelDialogViewModel viewmodel = new Dialog.DynFilterFormelDialog.DynFilterFormelDialogViewModel()
    {
      Message = Localisation.Localisation.GetString("TEXT_K_FAKTOR", Localisation.Localisation.RESOURCES.DE90),
      OKButtonText = Localisation.Localisation.GetString("TEXT_OK", Localisation.Localisation.RESOURCES.DE90),
      VisibilityCancelButton = false
    };

    dialogService.ShowDialog(this, viewmodel);

  }

  private void OnButtonClickedCalcVolStrMessbereichAction()
  {
  }

  private bool OnButtonClickedCalibrationStartCanExecute()
  {
    return true;
  }

  private void OnButtonClickedCalibrationStartAction()
  {
  }

  private bool OnButtonClickedCalibrationPauseCanExecute()
  {
    return true;
  }

  private void OnButtonClickedCalibrationPauseAction()
  {
  }

  private bool OnButtonClickedCalibrationStopCanExecute()
  {
    return true;
  }

  private void OnButtonClickedCalibrationStopAction()
  {
  }

  private void OnClickedButtonMessenAction()
  {
  }

  private void OnCellEnding_Calibration_Action(DataGridCellEditEndingEventArgs e)
  {
    TextBox t = e.EditingElement as TextBox;
    if (t != null)
    {
      if (e.EditAction == DataGridEditAction.Commit)
      {
        var row = e.Row;
        string stest = t.Text;
      }
    }
  }


  private void OnButtonClickedCalcFilterAction()
  {
    // Copies the main values into the working fields of the calculation step before switching to
    // it.
    FilterCalc_NennVolStr = Volumenstrom_FilterGesamt;
    FilterCalc_Anfangsdruck = Filter_Anfangsdruck;
    FilterCalc_Enddruck = Filter_Enddruck;
    StepCounter = STEP_COUNTER_LIST.FILTER_CALCULATION;
  }

  private void OnButtonClickedCalibrationDynFilterAction()
  {

    // Unsent edits are offered for sending only when every input passes its limits. If the send
    // fails, the method returns before the step changes.
    if (ModifyFlag && IsEnabledConfirmButton)
    {
      Dialog.MessageBoxDialog.MessageBoxDialogViewModel viewmodel = new Dialog.MessageBoxDialog.MessageBoxDialogViewModel()
      {
        Message = Localisation.Localisation.GetString("TEXT_KALIBRIERUNG", Localisation.Localisation.RESOURCES.DE90),
        MessageBoxText = Localisation.Localisation.GetString("TEXT_SEND_PARAMETER_QUESTION", Localisation.Localisation.RESOURCES.DE90),
        OKButtonText = Localisation.Localisation.GetString("TEXT_YES", Localisation.Localisation.RESOURCES.DE90),
        CancelButtonText = Localisation.Localisation.GetString("TEXT_NO", Localisation.Localisation.RESOURCES.DE90),
      };

      bool? res = dialogService.ShowDialog(this, viewmodel);

      if (res == true)
      {
        Data2ParameterData();
        bool ok = DE90_ParameterVM.SendUSBData(Common.enums.VIEWS.MODE_FLOW);
        if (!ok)
        {
          ShowMessage(Localisation.Localisation.GetString("TEXT_PARA_SEND_ERROR", Localisation.Localisation.RESOURCES.DE90));
          return;
        }
        else
        {
          ResetModifyFlag();
        }
      }

    }

    DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    DeviceInfo.DeviceInfoClass device = DE90_ParameterVM.GetDeviceInfo(CommonEnum.VIEWS.MODE_FLOW);


    if (data != null)
    {
      // A table count above 0 means the device has an active calibration table. Disabling writes 0
      // to that one parameter and sends only it, leaving the other parameters and this screen's
      // table rows as they are.
      if (data.GetParameterValue_Int32(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TAB_COUNT) > 0)
      {
        Dialog.MessageBoxDialog.MessageBoxDialogViewModel viewmodel = new Dialog.MessageBoxDialog.MessageBoxDialogViewModel()
        {
          Message = Localisation.Localisation.GetString("TEXT_KALIBRIERUNG", Localisation.Localisation.RESOURCES.DE90),
          MessageBoxText = Localisation.Localisation.GetString("TEXT_DISABLE_CALIBRATION_QUESTION_2", Localisation.Localisation.RESOURCES.DE90),
          OKButtonText = Localisation.Localisation.GetString("TEXT_DISABLE", Localisation.Localisation.RESOURCES.DE90),
          CancelButtonText = Localisation.Localisation.GetString("TEXT_NO_DISABLE", Localisation.Localisation.RESOURCES.DE90),
          CancelButtonWidth = 150
        };

        bool? res = dialogService.ShowDialog(this, viewmodel);

        if (res == true)
        {

          data.SetParameterValue(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TAB_COUNT, "0");
          data.SendParameter(device, DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TAB_COUNT);

          viewmodel = new Dialog.MessageBoxDialog.MessageBoxDialogViewModel()
          {
            Message = Localisation.Localisation.GetString("TEXT_KALIBRIERUNG", Localisation.Localisation.RESOURCES.DE90),
            MessageBoxText = Localisation.Localisation.GetString("TEXT_CALIBRATION_DISABLED", Localisation.Localisation.RESOURCES.DE90),
            OKButtonText = Localisation.Localisation.GetString("TEXT_OK", Localisation.Localisation.RESOURCES.DE90),
            CancelButtonText = "",
            VisibilityCancelButton = false
          };

          dialogService.ShowDialog(this, viewmodel);

        }
      }
    }

    // Reached after the dialogs whatever their answers, so the calibration step and its timer
    // start unless the send above failed.
    StepCounter = STEP_COUNTER_LIST.CALIBRATION;
  }

  private void OnClickedButtonCalibrationHelpAction()
  {
    Dialog.MessageBoxDialog.MessageBoxDialogViewModel viewmodel = new Dialog.MessageBoxDialog.MessageBoxDialogViewModel()
    {
      Message = Localisation.Localisation.GetString("TEXT_KALIBRIERUNG", Localisation.Localisation.RESOURCES.DE90),
      MessageBoxText = Localisation.Localisation.GetString("TEXT_KALIBRIERUNG_START", Localisation.Localisation.RESOURCES.DE90),
      OKButtonText = Localisation.Localisation.GetString("TEXT_OK", Localisation.Localisation.RESOURCES.DE90),
      VisibilityCancelButton = false
    };

    dialogService.ShowDialog(this, viewmodel);
  }

  private void OnButtonClickedCalibrationDynFilterAction_Obsolet()
  {
    DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    DeviceInfo.DeviceInfoClass device = DE90_ParameterVM.GetDeviceInfo(CommonEnum.VIEWS.MODE_FLOW);
    if (data != null)
    {
      Dialog.MessageBoxDialog.MessageBoxDialogViewModel viewmodel = new Dialog.MessageBoxDialog.MessageBoxDialogViewModel()
      {
        Message = Localisation.Localisation.GetString("TEXT_KALIBRIERUNG", Localisation.Localisation.RESOURCES.DE90),
        MessageBoxText = Localisation.Localisation.GetString("TEXT_KALIBRIERUNG_START", Localisation.Localisation.RESOURCES.DE90),
        OKButtonText = Localisation.Localisation.GetString("TEXT_YES", Localisation.Localisation.RESOURCES.DE90),
        CancelButtonText = Localisation.Localisation.GetString("TEXT_NO", Localisation.Localisation.RESOURCES.DE90),
      };

      bool? res = dialogService.ShowDialog(this, viewmodel);

      if (res == true)
      {
        StepCounter = STEP_COUNTER_LIST.CALIBRATION;
      }
    }
  }

  private void OnClickedButtonDeactiveCalibrationAction()
  {
    // Same disabling as in OnButtonClickedCalibrationDynFilterAction, without changing the step.
    DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    DeviceInfo.DeviceInfoClass device = DE90_ParameterVM.GetDeviceInfo(CommonEnum.VIEWS.MODE_FLOW);


    if (data != null)
    {
      Dialog.MessageBoxDialog.MessageBoxDialogViewModel viewmodel = new Dialog.MessageBoxDialog.MessageBoxDialogViewModel()
      {
        Message = Localisation.Localisation.GetString("TEXT_KALIBRIERUNG", Localisation.Localisation.RESOURCES.DE90),
        MessageBoxText = Localisation.Localisation.GetString("TEXT_DISABLE_CALIBRATION_QUESTION", Localisation.Localisation.RESOURCES.DE90),
        OKButtonText = Localisation.Localisation.GetString("TEXT_YES", Localisation.Localisation.RESOURCES.DE90),
        CancelButtonText = Localisation.Localisation.GetString("TEXT_NO", Localisation.Localisation.RESOURCES.DE90),
      };

      bool? res = dialogService.ShowDialog(this, viewmodel);
      if (res == true)
      {
        data.SetParameterValue(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TAB_COUNT, "0");
        data.SendParameter(device, DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TAB_COUNT);
      }
    }
  }

  private void OnClickedButtonResetCalibrationAction()
  {
    // On confirmation the table is rebuilt from the device parameters, discarding edits made on
    // the screen.
    Dialog.MessageBoxDialog.MessageBoxDialogViewModel viewmodel = new Dialog.MessageBoxDialog.MessageBoxDialogViewModel()
    {
      Message = Localisation.Localisation.GetString("TEXT_DYN_FILTER", Localisation.Localisation.RESOURCES.DE90),
      MessageBoxText = Localisation.Localisation.GetString("TEXT_KALIBRIERUNG_RESET", Localisation.Localisation.RESOURCES.DE90),
      OKButtonText = Localisation.Localisation.GetString("TEXT_RESET", Localisation.Localisation.RESOURCES.DE90),
      CancelButtonText = Localisation.Localisation.GetString("TEXT_CANCEL", Localisation.Localisation.RESOURCES.DE90),

    };

    bool? res = dialogService.ShowDialog(this, viewmodel);

    if (res == true)
    {
      Parameter2CalibrationTable();
    }

  }

  private void TextBox_TextChangedAction()
  {
  }

  private void OnClickedButtonFilterOKAction()
  {
    // Copies the calculated totals back through their setters. The total flow therefore also
    // recalculates the range and marks the screen modified.
    Volumenstrom_FilterGesamt = FilterCalc_NennVolStr;
    Filter_Anfangsdruck = FilterCalc_Anfangsdruck;
    Filter_Enddruck = FilterCalc_Enddruck;
    StepCounter = STEP_COUNTER_LIST.MAIN_VIEW;
  }

  private void OnClickedButtonFilterCancelAction()
  {
    StepCounter = STEP_COUNTER_LIST.MAIN_VIEW;
  }

  private void OnButtonClickedCalculationAction()
  {
    // der korrektur wert wird aus dem volstr und dem druck berechnet
    double volgesamt = 0.0;
    double druckmittel = 0.0;
    double divisor = 0.0;

    // Area-weighted mean over the checked rows, where each row weighs count × length × width. The
    // two sample rows weigh 10×592×592 = 3504640 and 5×592×297 = 879120. With 192 and 105 the mean
    // is (192×3504640 + 105×879120) / 4383760 ≈ 174.55, and the flows add to 3400×10 + 1700×5 =
    // 42500.
    for (int i = 0; i < _Data2DataGrid_Filterdaten.Count; i++)
    {
      Content.DynFilter.Model.Filter_DataGridItem item = _Data2DataGrid_Filterdaten[i];
      if (item.Checked)
      {
        double l_w_mit_anzahl_prod = (item.Anzahl) * (item.Filter_Length) * (item.Filter_Width); // (l_x.w_y)^(i)
        divisor += l_w_mit_anzahl_prod;

        druckmittel += item.Pressure * l_w_mit_anzahl_prod; // (dp_x.(l_x.w_y)^(i)
        volgesamt += item.Volumenstrom * item.Anzahl;
      }
    }
    // At least one checked row with non-zero count and size is needed for a non-zero divisor.
    druckmittel /= divisor;

    FilterCalc_Anfangsdruck = Util.Converter.DoubleToString(druckmittel, Nachkomma_DP);
    // The dirty pressure is three times the mean clean pressure, about 523.66 in the example
    // above.
    FilterCalc_Enddruck = Util.Converter.DoubleToString(druckmittel * 3, Nachkomma_DP);
    FilterCalc_NennVolStr = Util.Converter.DoubleToString(volgesamt, Nachkomma_VOL);
  }

  private void OnButtonClickedCalcdPAction()
  {
    // Recomputes the range on demand. Unlike the setter paths, Update_K_Faktor is false here, so
    // the new range also recomputes K_Faktor through Calc_K_Faktor.
    CalcVolumenstromDruckbereich();
  }

  private void CalcVolumenstromDruckbereich()
  {
    // Skipped during a load and while the range itself is being set; this breaks the
    // range-to-factor-to-range loop.
    if (EnableCalcVolumenstromMessbereich && !Update_VolStr_Druckbereich && !InitBusyFlag)
    {
      Common.KanalListeClass.KANAL_LISTE dp_zuordnung = (SelectedIndex_dP_KanalZuordnung == 1 ? Common.KanalListeClass.KANAL_LISTE.TWO : Common.KanalListeClass.KANAL_LISTE.ONE);

      DE90Model.ScaleInfoClass unit_scale = new DE90Model.ScaleInfoClass(dp_zuordnung, DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW));

      // The per-fan flow, not the total, enters the formula.
      double NennVolStr = Util.Converter.StringToDouble(NennVolStr_pro_Ventilator, -1);
      double Faktor = Util.Converter.StringToDouble(K_Faktor, -1);
      double dp = 0.0;

      //Messbereich 

      double minValue, maxValue;

      GetLimitsFromParameter(LIMIT_PARAMETER_LISTE.MESSBEREICH_VOL, out minValue, out maxValue);

      // Example with 10000 per fan and factor 100: formula 0 gives (10000/100)² = 10000 Pa, and
      // formula 1 gives 10000 × Rho/2 = 6020 Pa. An index not listed leaves dp at 0.
      switch (SelectedIndexFormel)
      {
      case 0: // DP = (VolGesamt / Faktor)(VolGesamt / Faktor)
      case 2:
      case 6:
      case 7:
        dp = NennVolStr / Faktor * (NennVolStr / Faktor);
        break;

      case 1: // DP = (VolGesamt / Faktor)^2.Rho/2
      case 4:
      case 5:
        dp = NennVolStr / Faktor * (NennVolStr / Faktor) * (this.Rho / 2);

        break;

      case 3: // DP = VolGesamt * Faktor.(VolGesamt / Faktor)
        dp = NennVolStr * Faktor * (NennVolStr / Faktor);
        break;
      }

      dp = unit_scale.Pascal2UserUnit(dp);   // in anzeigeeinheit
      // The range is stored through its property with the flow channel's decimals. It runs
      // Calc_K_Faktor only when Update_K_Faktor is not set.
      string s = Util.Converter.DoubleToString(dp, Nachkomma_VOL);
      VolStr_Druckbereich = s;
    }
  }

  private void Calc_K_Faktor_old()
  {
    this.Update_VolStr_Druckbereich = true;
    Random rnd = new Random();
    K_Faktor = rnd.Next(2000).ToString();
    this.Update_VolStr_Druckbereich = false;
  }

  private void Calc_K_Faktor()
  {
    // Inverse of CalcVolumenstromDruckbereich for the same formula groups, after converting the
    // range back to pascal. With 10000 Pa and 10000 per fan, formula 0 gives 10000/√10000 = 100,
    // and formula 1 gives 10000/√(2/1.204 × 10000) ≈ 77.59. Indexes not listed give 0.
    if (!Update_K_Faktor && !InitBusyFlag)
    {
      Common.KanalListeClass.KANAL_LISTE dp_zuordnung = (SelectedIndex_dP_KanalZuordnung == 1 ? Common.KanalListeClass.KANAL_LISTE.TWO : Common.KanalListeClass.KANAL_LISTE.ONE);

      DE90Model.ScaleInfoClass unit_scale = new DE90Model.ScaleInfoClass(dp_zuordnung, DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW));

      double dp = Util.Converter.StringToDouble(VolStr_Druckbereich, -1);
      double Offset = unit_scale.UserUnitToPascal(dp);   // in pascal 

      double NennVolStr = Util.Converter.StringToDouble(NennVolStr_pro_Ventilator, -1);
      double faktor = 0;

      double minValue, maxValue;

      GetLimitsFromParameter(LIMIT_PARAMETER_LISTE.MESSBEREICH_VOL, out minValue, out maxValue);

      switch (SelectedIndexFormel)
      {
      case 0: // Faktor = NennVolStr / SQRT (Offset)
      case 2:
      case 6:
      case 7:
        faktor = NennVolStr / Math.Sqrt(Offset);
        break;

      case 1: // Faktor = NennVolStr / SQRT ((2 / RHO) * offset)
      case 4:
      case 5:
        faktor = NennVolStr / Math.Sqrt(2.0 / this.Rho * Offset);
        break;
      case 3:// Faktor = NennVolStr * SQRT(Offset)
        faktor = NennVolStr * Math.Sqrt(Offset);
        break;

      }
      // Written with 3 decimals. The K_Faktor setter then tries to recompute the range, but the
      // calling VolStr_Druckbereich setter has set Update_VolStr_Druckbereich, so that step is
      // skipped.
      string s = Util.Converter.DoubleToString(faktor, 3);
      K_Faktor = s;
    }
  }

  /**************************************************************************/

  private readonly double Rho = 1.204;
  /// <summary>
  /// Stored calibration rows. Several methods replace this list with a new one, so the grid always
  /// receives its rows through Data2DataGrid_Calibration instead of holding the list.
  /// </summary>
  private List<Content.DynFilter.Model.Calibration_DateGridItem> DataGridCalData = new List<Content.DynFilter.Model.Calibration_DateGridItem>();
  private List<Content.DynFilter.Model.Filter_DataGridItem> _Data2DataGrid_Filterdaten = new List<Content.DynFilter.Model.Filter_DataGridItem>();
  /// <summary>
  /// DispatcherTimer, so its Tick runs on the UI thread.
  /// </summary>
  private System.Windows.Threading.DispatcherTimer MyTimer = new DispatcherTimer();

  private string Value2DisplayValue(ValueClassItemsList item, double dvalue)
  {
    DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_index = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.LABEL;
    string display_value = Util.Converter.DoubleToString(dvalue);
    string sdp = "";

    if (data != null)
    {
      DE90Model.ErrorStatus err;
      switch (item)
      {
      case ValueClassItemsList.VolStr_Druckbereich:
        sdp = Util.Converter.DoubleToString(dvalue, Nachkomma_VOL);
        p_index = SelectedIndex_VolStr_KanalZuordnung == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_FULLSCALE : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_FULLSCALE;
        display_value = data.GetDisplayValueFromValue(p_index, sdp, out err);
        break;

      case ValueClassItemsList.DP_Messbereich_Anfang:
      case ValueClassItemsList.DP_Messbereich_Ende:

      case ValueClassItemsList.Filter_Enddruck:
      case ValueClassItemsList.FilterCalc_Anfangsdruck:
      case ValueClassItemsList.FilterCalc_Enddruck:
        sdp = Util.Converter.DoubleToString(dvalue, Nachkomma_DP);
        p_index = (SelectedIndex_dP_KanalZuordnung == 0 ? DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH1_FULLSCALE : DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.CH2_FULLSCALE);

        display_value = data.GetDisplayValueFromValue(p_index, sdp, out err);
        break;
      }

    }
    return display_value;
  }

  private string GetComboString(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_index, int index)
  {
    // Returns the localised option text at index in the parameter's option list. It returns an
    // empty string when data, parameter or definition is missing or the index is out of range. The
    // Data2Parameter methods pass this text on as the value to store.
    string s = "";
    DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    if (data != null)
    {
      DE90Model.DE90_ParameterItem param_item = data.GetParameter(p_index);
      if (param_item != null)
      {
        DE90Model.DE90_ParameterDefineItem define = param_item.ParamDefine;

        if (define != null)
        {
          if (index >= 0 && index < define.StringList.Count)
          {
            s = Localisation.Localisation.LocalisationParameterValue(define.StringList[index], Localisation.Localisation.RESOURCES.DE90_PDEF_OPTIONS);
          }
        }
      }
    }
    return s;
  }

  private void DoValidating()
  {
  }
  private void ShowMessage(string msg)
  {
    // Information box with only an OK button, titled with the filter screen name.
    Dialog.MessageBoxDialog.MessageBoxDialogViewModel viewmodel = new Dialog.MessageBoxDialog.MessageBoxDialogViewModel()
    {
      Message = Localisation.Localisation.GetString("TEXT_DYN_FILTER", Localisation.Localisation.RESOURCES.DE90),
      MessageBoxText = msg,
      OKButtonText = Localisation.Localisation.GetString("TEXT_OK", Localisation.Localisation.RESOURCES.DE90),
      CancelButtonText = "",
      VisibilityOKButton = true,
      VisibilityCancelButton = false
    };

    dialogService.ShowDialog(this, viewmodel);
  }

  private void OnButtonClickedData2ParameterAction()
  {
    // Sending requires a calibration table whose flows rise strictly. Otherwise nothing is sent,
    // and the row marks set by ValidateCalibration show the rows out of order.
    DoValidating();
    if (ValidateCalibration() == true)
    {
      Data2ParameterData();
      // The modified flag is cleared only after the USB send reports success.
      bool ok = DE90_ParameterVM.SendUSBData(Common.enums.VIEWS.MODE_FLOW);
      if (!ok)
      {
        ShowMessage(Localisation.Localisation.GetString("TEXT_PARA_SEND_ERROR", Localisation.Localisation.RESOURCES.DE90));
      }
      else
      {
        ResetModifyFlag();
      }
    }
  }

  private void OnClickedButtonCalibationOKAction()
  {
    bool? res = false;

    // wenn Kalibrierungstabellenwerte nicht korrekt sortiert sind, so gibt es hier
    // eine Fehlermeldung incl sortiermöglichkeit

    if (ValidateCalibration() == false)
    {
      // For an unsorted table the user can choose to sort by flow. After sorting, the table is
      // validated again to refresh the row marks, but the step stays unchanged, so the user
      // confirms once more to leave.
      res = CalibreationTableValidateError();
      if (res == true)
      {
        CalibrationTable_Sort();
      }

      ValidateCalibration();
    }
    else
    {
      StepCounter = STEP_COUNTER_LIST.MAIN_VIEW;
    }
  }

  private void OnClickedButtonCalibrationCancelAction()
  {
    StepCounter = STEP_COUNTER_LIST.MAIN_VIEW;
  }

  private void OnButtonClickedCloseDynFilterAction()
  {
    // With unsent edits the user must confirm; answering no keeps the screen open. Hiding through
    // VisibilityUserControl also stops the timer.
    if (ModifyFlag)
    {
      Dialog.MessageBoxDialog.MessageBoxDialogViewModel viewmodel = new Dialog.MessageBoxDialog.MessageBoxDialogViewModel()
      {
        Message = Localisation.Localisation.GetString("TEXT_DYN_FILTER", Localisation.Localisation.RESOURCES.DE90),
        MessageBoxText = Localisation.Localisation.GetString("TEXT_DYN_FILTER_CLOSE", Localisation.Localisation.RESOURCES.DE90),
        OKButtonText = Localisation.Localisation.GetString("TEXT_YES", Localisation.Localisation.RESOURCES.DE90),
        CancelButtonText = Localisation.Localisation.GetString("TEXT_NO", Localisation.Localisation.RESOURCES.DE90),
      };

      bool? res = dialogService.ShowDialog(this, viewmodel);

      if (res == true)
      {
        StepCounter = STEP_COUNTER_LIST.MAIN_VIEW;
        VisibilityUserControl = false;
        ResetModifyFlag();
      }
    }
    else
    {
      StepCounter = STEP_COUNTER_LIST.MAIN_VIEW;
      VisibilityUserControl = false;
    }
  }

  /************************************************************/

  // von parameterliste zur datagrid-kalibrier tabelle

  private void Parameter2CalibrationTable()
  {
    DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    DeviceInfo.DeviceInfoClass device = DE90_ParameterVM.GetDeviceInfo(CommonEnum.VIEWS.MODE_FLOW);
    if (data != null)
    {
      if (device != null)
      {
        int tabcount = data.GetParameterValue_Int32(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TAB_COUNT);
        // Setting the count first resizes the old list through CalibrationTableUpdate, but that
        // list is replaced right after by rows built from the parameters.
        SelectedItem_CalibrationCount = tabcount.ToString();
        DataGridCalData = new List<Content.DynFilter.Model.Calibration_DateGridItem>();
        for (int i = 0; i < tabcount; i++)
        {

          Content.DynFilter.Model.Calibration_DateGridItem item = new Content.DynFilter.Model.Calibration_DateGridItem(this, device, data)
          {
            Number = i + 1,
            Nachkomma_DP = Nachkomma_DP,
            Nachkomma_Vol = Nachkomma_VOL,
            Nachkomma_Messwert = Nachkomma_Messwert,
            Volumenstrom = data.GetParameterValue_Double((DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE)(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_VOLFLOW_P1 + i)),
            Pressure = data.GetParameterValue_Double((DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE)(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_DP_NORMAL_1 + i)),
            Messwert = data.GetParameterValue_Double((DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE)(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_DP_DIRTY_1 + i)),
            LimitOK = true,
            MarkItem = true,
            Enabled = true
          };

          DataGridCalData.Add(item);
        }
      }
    }
    // Raised even when data or device is missing; in that case the old rows remain.
    RaisePropertyChanged(() => Data2DataGrid_Calibration);
  }

  public void OnDataGridCalibrationChanged(Content.DynFilter.Model.Calibration_DateGridItem item)
  {
    // Rows are found by Number − 1, so row number 3 updates index 2. Numbers outside the table are
    // ignored, and only fields that differ are copied onto the stored row.
    int index = item.Number - 1;
    if (index >= 0 && index < DataGridCalData.Count)
    {
      if (DataGridCalData[index].Number != item.Number) DataGridCalData[index].Number = item.Number;
      if (DataGridCalData[index].Volumenstrom != item.Volumenstrom) DataGridCalData[index].Volumenstrom = item.Volumenstrom;
      if (DataGridCalData[index].Pressure != item.Pressure) DataGridCalData[index].Pressure = item.Pressure;
      if (DataGridCalData[index].Messwert != item.Messwert) DataGridCalData[index].Messwert = item.Messwert;
      if (DataGridCalData[index].LimitOK != item.LimitOK) DataGridCalData[index].LimitOK = item.LimitOK;

      RaisePropertyChanged(() => Data2DataGrid_Calibration);
    }
  }

  public void OnDataGridFilterChanged(Content.DynFilter.Model.Filter_DataGridItem item)
  {
    // The row "F n" is list index n - 1, or 0 when there is no space.
    // Indexes outside the list are ignored.
    string[] sl = item.FilterType.Split(' ');
    int index = (sl.Length > 1 ? Util.Converter.StringToInt32(sl[1]) - 1 : 0);
    if (index >= 0 && index < Data2DataGrid_Filterdaten.Count)
    {
      if (_Data2DataGrid_Filterdaten[index].FilterType != item.FilterType) _Data2DataGrid_Filterdaten[index].FilterType = item.FilterType;
      if (_Data2DataGrid_Filterdaten[index].Anzahl != item.Anzahl) _Data2DataGrid_Filterdaten[index].Anzahl = item.Anzahl;
      if (_Data2DataGrid_Filterdaten[index].Filter_Length != item.Filter_Length) _Data2DataGrid_Filterdaten[index].Filter_Length = item.Filter_Length;
      if (_Data2DataGrid_Filterdaten[index].Filter_Width != item.Filter_Width) _Data2DataGrid_Filterdaten[index].Filter_Width = item.Filter_Width;
      if (_Data2DataGrid_Filterdaten[index].Pressure != item.Pressure) _Data2DataGrid_Filterdaten[index].Pressure = item.Pressure;
      if (_Data2DataGrid_Filterdaten[index].Volumenstrom != item.Volumenstrom) _Data2DataGrid_Filterdaten[index].Volumenstrom = item.Volumenstrom;
      RaisePropertyChanged(() => Data2DataGrid_Filterdaten);
    }

  }

  private void Data2Parameter_CalibrationTable()
  {
    DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE p_index;
    p_index = DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TAB_COUNT;
    // The count written is the number of rows actually held, not the combo box text.
    DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_index, DataGridCalData.Count.ToString());

    for (int i = 0; i < DataGridCalData.Count; i++)
    {
      p_index = (DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE)(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_DP_NORMAL_1 + i);
      double val = DataGridCalData[i].Pressure;
      // double.ToString() formats the value with the current culture.
      DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_index, val.ToString());

      p_index = (DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE)(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_DP_DIRTY_1 + i);
      val = DataGridCalData[i].Messwert;
      DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_index, val.ToString());

      p_index = (DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE)(DE90Model.DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_VOLFLOW_P1 + i);
      val = DataGridCalData[i].Volumenstrom;
      DE90_ParameterVM.DataGrid2ParameterData(CommonEnum.VIEWS.MODE_FLOW, p_index, val.ToString());
    }
  }

  private void CalibrationTableUpdate()
  {
    int itmp = Util.Converter.StringToInt32(SelectedItem_CalibrationCount);
    DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    DeviceInfo.DeviceInfoClass device = DE90_ParameterVM.GetDeviceInfo(CommonEnum.VIEWS.MODE_FLOW);
    if (data != null)
    {
      if (device != null)
      {
        // The rows are copied out before Clear, because Clear empties the same list they are read
        // from.
        List<Content.DynFilter.Model.Calibration_DateGridItem> l = new List<Content.DynFilter.Model.Calibration_DateGridItem>();
        foreach (Content.DynFilter.Model.Calibration_DateGridItem f in DataGridCalData)
        {
          l.Add(f);
        }
        DataGridCalData.Clear();

        // Existing rows are kept up to the new count, and zero rows numbered from the next
        // position are added. Four rows resized to 6 keep rows 1–4 and add 5 and 6; resized to 2
        // they drop 3 and 4. Without data or device the rows are left as they were.
        for (int i = 0; i < itmp; i++)
        {
          if (i < l.Count)
          {
            DataGridCalData.Add(l[i]);
          }
          else
          {
            DataGridCalData.Add(new Content.DynFilter.Model.Calibration_DateGridItem(this, device, data)
            {
              Number = i + 1,
              Nachkomma_DP = Nachkomma_DP,
              Nachkomma_Vol = Nachkomma_VOL,
              Nachkomma_Messwert = Nachkomma_Messwert,
              Volumenstrom = 0.0,
              Pressure = 0.0,
              Messwert = 0.0,
              LimitOK = true
            });
          }
        }
      }
    }
    RaisePropertyChanged(() => Data2DataGrid_Calibration);
  }

  private void CalibrationTable_Sort()
  {
    // Orders rows by rising flow, keeping rows with equal flow in their current order, and
    // renumbers them 1..n. Number − 1 then stays each row's index for
    // OnDataGridCalibrationChanged.
    DataGridCalData = DataGridCalData.OrderBy(f => { return f.Volumenstrom; }).ToList();
    for (int i = 0; i < DataGridCalData.Count; i++)
    {
      DataGridCalData[i].Number = i + 1;
    }
    RaisePropertyChanged(() => Data2DataGrid_Calibration);
  }

  private bool ValidateCalibration()
  {
    bool r = true;
    int c = DataGridCalData.Count;

    // Flows must rise strictly from row to row. Each next row's LimitOK tells whether it lies
    // above the previous one, and the first row is always marked OK. Flows 100, 300, 200 mark row
    // 3 and return false, equal flows also fail, and tables with 0 or 1 row return true.
    for (int i = 0; i < c - 1; i++)
    {
      Content.DynFilter.Model.Calibration_DateGridItem item = DataGridCalData[i];
      Content.DynFilter.Model.Calibration_DateGridItem next_item = DataGridCalData[i + 1];
      if (item != null && next_item != null)
      {
        if (i == 0) item.LimitOK = true;
        bool check_result = next_item.Volumenstrom > item.Volumenstrom;

        next_item.LimitOK = check_result;
        r &= check_result;
      }
    }
    RaisePropertyChanged(() => Data2DataGrid_Calibration);
    return r;
  }

  private bool? CalibreationTableValidateError()
  {

    // Returns true when the user chooses Sort.
    Dialog.MessageBoxDialog.MessageBoxDialogViewModel viewmodel = new Dialog.MessageBoxDialog.MessageBoxDialogViewModel()
    {
      OKButtonText = Localisation.Localisation.GetString("TEXT_SORTIEREN", Localisation.Localisation.RESOURCES.DE90),
      CancelButtonText = Localisation.Localisation.GetString("TEXT_CANCEL", Localisation.Localisation.RESOURCES.DE90),
      Message = Localisation.Localisation.GetString("TEXT_DATENFEHLER", Localisation.Localisation.RESOURCES.DE90),
      MessageBoxText = Localisation.Localisation.GetString("TEXT_DYN_FILTER_INVALID", Localisation.Localisation.RESOURCES.DE90),
    };

    return dialogService.ShowDialog(this, viewmodel);
  }

  /***********************************************************/

  private Common.KanalListeClass.KANAL_LISTE Zuordnung_DP = Common.KanalListeClass.KANAL_LISTE.ONE;
  /// <summary>
  /// Channel assignments used for scaling and decimals. Pressure starts on channel 1 and flow on
  /// channel 2 until a load reads them from the device.
  /// </summary>
  private Common.KanalListeClass.KANAL_LISTE Zuordnung_VOL = Common.KanalListeClass.KANAL_LISTE.TWO;
  /// <summary>
  /// Decimals of the pressure channel, the flow channel and the measured values; -1 until the first
  /// load reads them.
  /// </summary>
  int Nachkomma_DP = -1;
  int Nachkomma_VOL = -1;
  int Nachkomma_Messwert = -1;

  /**************************************************************/
  // Neuer ViewModelClass

  private readonly Content.ParameteringUserControl.ViewModel.DE90_ParameteringUserControlViewModel DE90_ParameterVM = CommonServiceLocator.ServiceLocator.Current.GetInstance<Content.ParameteringUserControl.ViewModel.DE90_ParameteringUserControlViewModel>();

  /// <summary>
  /// Per-fan nominal flow before anything has been loaded.
  /// </summary>
  private string _NennVolStr_pro_Ventilator = "10000";
  private string _ToolTip_NennVolStr_pro_Ventilator = "";
  private string _ToolTip_Volumenstrom_FilterGesamt = "";
  private string _ToolTip_K_Faktor = "";
  private string _ToolTip_Damping_VOL = "";

  /// <summary>
  /// Null until InitFormel succeeds.
  /// </summary>
  Dictionary<int, string> FormelDict;      // siehe DE90_TEXT_PDEF_DEFINITIONEN
  private string _SelectedItemFormel = "";      // siehe DE90_TEXT_PDEF_DEFINITIONEN

  private string _Damping_DynFilter = "0";
  private string _ToolTip_Damping_DynFilter = "";
  private string _ToolTip_Damping_DP = "";

  private string _ToolTip_VolStr_Druckbereich = "";
  private string _VolStr_Druck_Unit = "";
  private string _ToolTip_DP_Messbereich_Anfang = "";
  private string _ToolTip_DP_Messbereich_Ende = "";
  private string _DP_Druck_Unit = "";
  private string _VolStrKanalZuordung_as_String = "";
  private string _ToolTip_Filter_Anfangsdruck = "";
  private string _ToolTip_Filter_Enddruck = "";
  private string _ToolTip_Filter_Damping = "";
  private string _ToolTip_FilterCalc_NennVolStr = "";
  private string _ToolTip_FilterCalc_Anfangsdruck = "";
  private string _ToolTip_FilterCalc_Enddruck = "";

  /// <summary>
  /// Loaded from the settings but not read back; the getter returns 0.
  /// </summary>
  int _SelectedIndex_CalibrationMode = MySettings.CALIBRATION_MODE;

  private string _AktMesswert_VolStrom_With_Unit = "";
  private string _AktMesswert_dP_With_Unit = "";
  private string _AktMesswert_Verschmutzung_With_Unit = "";

  private bool _Validated = true;

  /************************************************/
  // Valueclass

  private List<Content.DynFilter.Model.ValueClass> MyValues = new List<Content.DynFilter.Model.ValueClass>();

  /// <summary>
  /// Each member's name is the key of one ValueClass in MyValues. Lookups compare names as strings,
  /// so renaming a member renames its key.
  /// </summary>
  private enum ValueClassItemsList
  {
    NennVolStr_pro_Ventilator,
    Anzahl_Ventilatoren,
    Volumenstrom_FilterGesamt,
    K_Faktor,
    Damping_VOL,
    Damping_dP,
    VolStr_Druckbereich, DP_Messbereich_Anfang, DP_Messbereich_Ende,
    Filter_Anfangsdruck, Filter_Enddruck, Filter_Damping,
    FilterCalc_NennVolStr, FilterCalc_Anfangsdruck, FilterCalc_Enddruck
  }

  private void InitvalueClass()
  {
    // One ValueClass per enum name, created before any value is read or stored.
    MyValues = new List<Content.DynFilter.Model.ValueClass>();

    foreach (string s in Enum.GetNames(typeof(ValueClassItemsList)))
    {
      MyValues.Add(new Content.DynFilter.Model.ValueClass(s));
    }

    // InitBusyFlag is still false here, so these setters run their recalculation and SetModifyFlag
    // just as user edits do.
    Anzahl_Ventilatoren = MySettings.FAN_COUNT;
    Volumenstrom_FilterGesamt = Util.Converter.DoubleToString(MySettings.VOLUMENSTROM_GESAMT);
  }

  private void SetValue(ValueClassItemsList name, string str_value, double minValue, double maxValue)
  {
    // Linear search by name, and an unknown name is ignored. Parsing and range handling are left
    // to ValueClass.SetValue.
    foreach (Content.DynFilter.Model.ValueClass v in MyValues)
    {
      if (v.ValueName == name.ToString())
      {
        v.SetValue(str_value, minValue, maxValue);
        return;
      }
    }
  }

  private void SetValue(ValueClassItemsList name, int int_value, double minValue, double maxValue)
  {
    SetValue(name, int_value.ToString(), minValue, maxValue);
  }
  private void SetValue(ValueClassItemsList name, double dvalue, double minValue, double maxValue)
  {
    // Doubles are formatted by Util.Converter.DoubleToString first, so they take the same path as
    // typed text.
    SetValue(name, Util.Converter.DoubleToString(dvalue), minValue, maxValue);
  }

  /// <summary>
  /// Returns the stored value formatted by ToString_NK with nk decimals, or an empty string for an
  /// unknown name.
  /// </summary>
  private string GetValue(ValueClassItemsList name, int nk = -1)
  {
    string str = "";
    foreach (Content.DynFilter.Model.ValueClass v in MyValues)
    {
      if (v.ValueName == name.ToString())
      {
        str = v.ToString_NK(nk);
        break;
      }
    }
    return str;
  }

  private int GetValueInt32(ValueClassItemsList name, int nk = -1)
  {
    // Returns 0 when the name is unknown.
    int i = 0;
    foreach (Content.DynFilter.Model.ValueClass v in MyValues)
    {
      if (v.ValueName == name.ToString())
      {
        i = v.ToInt32;
        break;
      }
    }
    return i;
  }

  // set error

  private void SetError(ValueClassItemsList name, DE90Model.ErrorStatus err)
  {
    foreach (Content.DynFilter.Model.ValueClass v in MyValues)
    {
      if (v.ValueName == name.ToString())
      {
        v.MyErrorStatus = err;
        return;
      }
    }
  }

  private DE90Model.ErrorStatus GetError(ValueClassItemsList name)
  {
    // Returns OK when the name is unknown.
    DE90Model.ErrorStatus err = DE90Model.ErrorStatus.OK;
    foreach (Content.DynFilter.Model.ValueClass v in MyValues)
    {
      if (v.ValueName == name.ToString())
      {
        err = v.MyErrorStatus;
        break;
      }
    }
    return err;
  }

  private bool CheckTurnDown(ValueClassItemsList name, out double min_span)
  {
    // Requires a span of at least a quarter of the sensor range. For VolStr_Druckbereich the span
    // runs from 0 to the value: with limits 0..1000, a value of 200 gives 0.2 and fails with
    // min_span 250. For the pressure range the span is end minus start, so 0 and 500 give 0.5 and
    // pass. Other names always pass.
    bool res = true;
    min_span = 0.0;
    double turndown = 0.25;

    switch (name)
    {
    case ValueClassItemsList.VolStr_Druckbereich:
      {
        double actValueDp = 0;
        double actValueVol = Util.Converter.StringToDouble(VolStr_Druckbereich, -1);
        double minValue, maxValue;

        GetLimitsFromParameter(LIMIT_PARAMETER_LISTE.MESSBEREICH_VOL, out minValue, out maxValue);
        // object.Equals compares the boxed doubles by value. Equal limits skip the check and leave
        // res true and min_span 0.
        if (!object.Equals(maxValue, minValue))
        {
          res = Math.Abs((actValueVol - actValueDp) / (maxValue - minValue)) >= turndown;
          min_span = Math.Abs((maxValue - minValue) * turndown);
          if (Nachkomma_VOL >= 0)
          {
            // min_span is rounded to the flow decimals only once those have been loaded, that is
            // when they are no longer -1.
            min_span = Math.Round(min_span, Nachkomma_VOL);
          }
        }
      }
      return res;

    case ValueClassItemsList.DP_Messbereich_Anfang:
    case ValueClassItemsList.DP_Messbereich_Ende:
      {
        double actValueDp = Util.Converter.StringToDouble(DP_Messbereich_Anfang, -1);
        double actValueVol = Util.Converter.StringToDouble(DP_Messbereich_Ende, -1);
        double minValue, maxValue;

        GetLimitsFromParameter(LIMIT_PARAMETER_LISTE.MESSBEREICH_DP, out minValue, out maxValue);
        if (!object.Equals(maxValue, minValue))
        {
          res = Math.Abs((actValueVol - actValueDp) / (maxValue - minValue)) >= turndown;
          min_span = Math.Abs((maxValue - minValue) * turndown);
          if (Nachkomma_DP >= 0)
          {
            min_span = Math.Round(min_span, Nachkomma_DP);
          }
        }
      }
      break;
    }
    return res;
  }

  private bool GetLimitOK(ValueClassItemsList name, out string toolTip_msg)
  {
    // Returns false when the name is not in MyValues. The turn-down check runs only after the
    // range check passes, and its message replaces the range text. With the example in
    // CheckTurnDown, the tooltip reads the TEXT_RANGE text followed by >= 250.
    bool res = false;
    toolTip_msg = "";
    foreach (Content.DynFilter.Model.ValueClass v in MyValues)
    {
      if (v.ValueName == name.ToString())
      {

        //  check value range limits
        toolTip_msg = v.InputRange;
        res = v.LimitOK;

        ValueClassItemsList item;
        // TryParse of the member's own name always succeeds; it only converts name into item.
        if (res == true && Enum.TryParse(name.ToString(), out item))
        {
          // weitere test

          double min_span;
          res = CheckTurnDown(item, out min_span);
          if (!res) toolTip_msg = Localisation.Localisation.GetString("TEXT_RANGE", Localisation.Localisation.RESOURCES.DE90) + " >= " + Util.Converter.DoubleToString(min_span);
        }

        break;
      }
    }
    return res;
  }

  public bool IsEnabledConfirmButton
  {
    get
    {
      string check_msg;
      // Every screen input must pass both range and turn-down checks; the calculation-step fields
      // are not included. OnButtonClickedCalibrationDynFilterAction uses this to decide whether
      // unsent edits can be sent.
      return GetLimitOK(ValueClassItemsList.NennVolStr_pro_Ventilator, out check_msg) &&
            GetLimitOK(ValueClassItemsList.Volumenstrom_FilterGesamt, out check_msg) &&
            GetLimitOK(ValueClassItemsList.K_Faktor, out check_msg) &&
            GetLimitOK(ValueClassItemsList.Damping_VOL, out check_msg) &&
            GetLimitOK(ValueClassItemsList.Damping_dP, out check_msg) &&

            GetLimitOK(ValueClassItemsList.VolStr_Druckbereich, out check_msg) &&
            GetLimitOK(ValueClassItemsList.DP_Messbereich_Anfang, out check_msg) &&
            GetLimitOK(ValueClassItemsList.DP_Messbereich_Ende, out check_msg) &&
            GetLimitOK(ValueClassItemsList.Filter_Anfangsdruck, out check_msg) &&
            GetLimitOK(ValueClassItemsList.Filter_Enddruck, out check_msg) &&
            GetLimitOK(ValueClassItemsList.Filter_Damping, out check_msg);
    }
  }

  /**************************************************************/
  // import/export

  // Achtung! bei listen immer mit dem Feldnamen anfangen und dann die Elemente aufzählen

  private bool GetLineData(string line, string key_str, out string value)
  {
    // Splits a line such as #7; "12.5" at ';'. The key is the first field with a leading #
    // removed; the value is the second field with leading spaces and surrounding quotes removed.
    // With key_str 7 this returns true and 12.5. Text after a second ';' is dropped, and value is
    // filled even when the key does not match.
    bool res = false;
    value = "";
    string[] words = line.Split(';');
    string w = "";
    if (words.Length > 0)
    {
      w = words[0];
      if (w.StartsWith("#"))
      {
        res = (w.Substring(1) == key_str);
      }
      else
      {
        res = (words[0] == key_str);
      }
    }

    if (words.Length > 1)
    {
      w = words[1].TrimStart(' ');
      w = w.TrimStart('"');
      w = w.TrimEnd('"');
      value = w;
    }
    return res;
  }

  private bool GetLineData(string line, int key_index, out string value)
  {
    // Numeric keys are compared as text, so 7 matches #7 and 7 but not 07.
    return GetLineData(line, key_index.ToString(), out value);
  }

  private bool FileLines2Data(List<string> lines)
  {
    // Three header lines come first: DEVICE must be DE90 or DE91, while FW and DATE only need the
    // right key. Data lines follow with keys counting from 0, so each line's key is its position
    // minus 3, the offset used in every lookup below.
    bool res = false;
    string svalue;
    int m_index = 0;
    int count = 0;

    if (m_index < lines.Count)
    {
      res = GetLineData(lines[m_index++], "DEVICE", out svalue);
      res &= (svalue == "DE90" || svalue == "DE91");
    }
    if (!res) return res;

    if (m_index < lines.Count) res = GetLineData(lines[m_index++], "FW", out svalue);
    if (!res) return res;

    if (m_index < lines.Count) res = GetLineData(lines[m_index++], "DATE", out svalue);
    if (!res) return res;

    if (m_index < lines.Count)
    {
      // Key 0 holds the number of filter rows, and each row takes six lines. With five rows, the
      // rows use keys 1–30, the scalar values keys 31–50, the calibration count key 51, and each
      // calibration row ten lines from key 52.
      res = GetLineData(lines[m_index++], 0, out svalue);
      count = Util.Converter.StringToInt32(svalue);
    }
    if (!res) return res;

    // After the header the file must hold every line its counts call for: six per filter row, the
    // twenty values and the calibration count, then ten per calibration row. A shorter file ends
    // loading with false. A line with the wrong key does the same, and values already read stay
    // applied.
    if (lines.Count < m_index + count * 6 + 21) return false;
    _Data2DataGrid_Filterdaten = new List<Content.DynFilter.Model.Filter_DataGridItem>();
    for (int i = 0; i < count; i++)
    {
      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      // Only the text 1 marks a row as checked; any other text leaves it unchecked.
      bool p_checked = (svalue == "1" ? true : false);
      m_index++;
      if (!res) return res;

      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      int anzahl = Util.Converter.StringToInt32(svalue);
      m_index++;
      if (!res) return res;

      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      double f_length = Util.Converter.StringToDouble(svalue, -1);
      m_index++;
      if (!res) return res;

      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      double f_width = Util.Converter.StringToDouble(svalue, -1);
      m_index++;
      if (!res) return res;

      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      double dp = Util.Converter.StringToDouble(svalue, -1);
      m_index++;
      if (!res) return res;

      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      double volumenstrom = Util.Converter.StringToDouble(svalue, -1);
      m_index++;
      if (!res) return res;

      Content.DynFilter.Model.Filter_DataGridItem item = new Content.DynFilter.Model.Filter_DataGridItem(this)
      {
        Checked = p_checked,
        FilterType = "F " + (i + 1).ToString(),
        Anzahl = anzahl,
        Filter_Length = f_length,
        Filter_Width = f_width,
        Pressure = dp,
        Volumenstrom = volumenstrom
      };

      _Data2DataGrid_Filterdaten.Add(item);
    }
    RaisePropertyChanged(() => Data2DataGrid_Filterdaten);

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    // Values go through their property setters; OpenFile sets InitBusyFlag, so they store the
    // values without the reloads and recalculations they start outside a load.
    SelectedIndex_dP_KanalZuordnung = Util.Converter.StringToInt32(svalue);
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    Nachkomma_DP = Util.Converter.StringToInt32(svalue);
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    Damping_dP = svalue;
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    DP_Messbereich_Anfang = svalue;
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    DP_Messbereich_Ende = svalue;
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    DP_Druck_Unit = svalue;
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    SelectedIndex_VolStr_KanalZuordnung = Util.Converter.StringToInt32(svalue);
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    Nachkomma_VOL = Util.Converter.StringToInt32(svalue);
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    Damping_VOL = svalue;
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    K_Faktor = svalue;
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    SelectedIndexFormel = Util.Converter.StringToInt32(svalue);
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    VolStr_Druckbereich = svalue;
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    VolStr_Druck_Unit = svalue;
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    Nachkomma_Messwert = Util.Converter.StringToInt32(svalue);
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    NennVolStr_pro_Ventilator = svalue;
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    Anzahl_Ventilatoren = Util.Converter.StringToInt32(svalue);
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    Volumenstrom_FilterGesamt = svalue;
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    Filter_Anfangsdruck = svalue;
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    Filter_Enddruck = svalue;
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    Filter_Damping = svalue;
    m_index++;
    if (!res) return res;

    res = GetLineData(lines[m_index], m_index - 3, out svalue);
    // The count text also resizes the table through its setter before the list is replaced by the
    // rows read below.
    SelectedItem_CalibrationCount = svalue;
    count = Util.Converter.StringToInt32(svalue);
    m_index++;
    if (!res) return res;
    if (lines.Count < m_index + count * 10) return false;

    DataGridCalData = new List<Content.DynFilter.Model.Calibration_DateGridItem>();
    for (int i = 0; i < count; i++)
    {
      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      int nr = Util.Converter.StringToInt32(svalue);
      m_index++;
      if (!res) return res;

      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      int nk_p = Util.Converter.StringToInt32(svalue);
      m_index++;
      if (!res) return res;

      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      int n_fn = Util.Converter.StringToInt32(svalue);
      m_index++;
      if (!res) return res;

      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      int n_hW = Util.Converter.StringToInt32(svalue);
      m_index++;
      if (!res) return res;

      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      double vol = Util.Converter.StringToDouble(svalue, -1);
      m_index++;
      if (!res) return res;
      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      double p = Util.Converter.StringToDouble(svalue, -1);
      m_index++;
      if (!res) return res;
      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      double val = Util.Converter.StringToDouble(svalue, -1);
      m_index++;
      if (!res) return res;

      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      bool ok = (Util.Converter.StringToInt32(svalue) == 1 ? true : false);
      m_index++;
      if (!res) return res;

      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      bool mark = (Util.Converter.StringToInt32(svalue) == 1 ? true : false);
      m_index++;
      if (!res) return res;

      res = GetLineData(lines[m_index], m_index - 3, out svalue);
      bool enab = (Util.Converter.StringToInt32(svalue) == 1 ? true : false);
      m_index++;
      if (!res) return res;

      // Parameter data and device info are fetched again for each row. The row decimals come from
      // the file, not from the current channel settings.
      DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
      DeviceInfo.DeviceInfoClass device = DE90_ParameterVM.GetDeviceInfo(CommonEnum.VIEWS.MODE_FLOW);
      Content.DynFilter.Model.Calibration_DateGridItem item = new Content.DynFilter.Model.Calibration_DateGridItem(this, device, data)
      {
        Number = nr,
        Nachkomma_DP = nk_p,
        Nachkomma_Vol = n_fn,
        Nachkomma_Messwert = n_hW,
        Volumenstrom = vol,
        Pressure = p,
        Messwert = val,
        LimitOK = ok,
        MarkItem = mark,
        Enabled = enab
      };

      DataGridCalData.Add(item);
    }
    RaisePropertyChanged(() => Data2DataGrid_Calibration);
    // True only when every line matched its key, or from the count line when the table is empty.
    return res;
  }

  public bool OpenFile(string fname)
  {
    // ReadFromFile returns groups of lines, and only the first group is used. An empty result
    // returns false without touching any value.
    bool res = false;
    Util.ProgressBarUserControl.ViewModel.ProgressBarUserControlViewModel progress = CommonServiceLocator.ServiceLocator.Current.GetInstance<Util.ProgressBarUserControl.ViewModel.ProgressBarUserControlViewModel>();
    valviRel.Communication.Touch_FileIO_Class file_io = new valviRel.Communication.Touch_FileIO_Class();
    List<List<string>> ll = file_io.ReadFromFile(fname, progress);
    if (ll.Count > 0)
    {
      InitBusyFlag = true;
      res = FileLines2Data(ll[0]);
      UpdateControls();
      InitBusyFlag = false;
    }
    return res;
  }

  private string FileLine(string key, string value)
  {
    // Header form without #, matching the DEVICE, FW and DATE checks in FileLines2Data.
    return key + "; \"" + value + "\"";
  }

  private string FileLine(int key, string value)
  {
    // Data form: # with the running key, then the value in quotes.
    return "#" + key.ToString() + "; \"" + value + "\"";
  }

  private string FileLine(int key, double value)
  {
    return "#" + key.ToString() + "; \"" + Util.Converter.DoubleToString(value) + "\"";
  }

  private string FileLine(int key, int value)
  {
    return "#" + key.ToString() + "; \"" + value.ToString() + "\"";
  }

  private string FileLine(int key, bool value)
  {
    // Booleans are saved as 1 or 0, which FileLines2Data reads back by comparing with 1.
    return "#" + key.ToString() + "; \"" + (value ? "1" : "0") + "\"";
  }

  private List<string> SetupLinesToSave()
  {
    List<string> ll = new List<string>();
    // The key order here must match the read order in FileLines2Data line by line. Key 0 is the
    // filter count, then six keys per filter row, twenty scalar values, the calibration count, and
    // ten keys per calibration row.
    int i = 0;

    DE90Model.DE90_Parameter_DataClass data = DE90_ParameterVM.GetData(CommonEnum.VIEWS.MODE_FLOW);
    // The device type saved here is what FileLines2Data checks against DE90 and DE91 when loading.
    ll.Add(this.FileLine("DEVICE", data.DeviceType));
    ll.Add(this.FileLine("FW", data.FirmwareVersionString));
    ll.Add(this.FileLine("DATE", DateTime.Now.ToLongDateString()));

    ll.Add(this.FileLine(i++, _Data2DataGrid_Filterdaten.Count));
    foreach (Content.DynFilter.Model.Filter_DataGridItem item in _Data2DataGrid_Filterdaten)
    {
      ll.Add(this.FileLine(i++, item.Checked));
      ll.Add(this.FileLine(i++, item.Anzahl));
      ll.Add(this.FileLine(i++, item.Filter_Length));
      ll.Add(this.FileLine(i++, item.Filter_Width));
      ll.Add(this.FileLine(i++, item.Pressure));
      ll.Add(this.FileLine(i++, item.Volumenstrom));
    }

    ll.Add(this.FileLine(i++, SelectedIndex_dP_KanalZuordnung));
    ll.Add(this.FileLine(i++, Nachkomma_DP));
    ll.Add(this.FileLine(i++, Damping_dP));
    ll.Add(this.FileLine(i++, DP_Messbereich_Anfang));
    ll.Add(this.FileLine(i++, DP_Messbereich_Ende));
    ll.Add(this.FileLine(i++, DP_Druck_Unit));
    ll.Add(this.FileLine(i++, SelectedIndex_VolStr_KanalZuordnung));
    ll.Add(this.FileLine(i++, Nachkomma_VOL));
    ll.Add(this.FileLine(i++, Damping_VOL));
    ll.Add(this.FileLine(i++, K_Faktor));
    ll.Add(this.FileLine(i++, SelectedIndexFormel));
    ll.Add(this.FileLine(i++, VolStr_Druckbereich));
    ll.Add(this.FileLine(i++, VolStr_Druck_Unit));
    ll.Add(this.FileLine(i++, Nachkomma_Messwert));
    ll.Add(this.FileLine(i++, NennVolStr_pro_Ventilator));
    ll.Add(this.FileLine(i++, Anzahl_Ventilatoren));
    ll.Add(this.FileLine(i++, Volumenstrom_FilterGesamt));
    ll.Add(this.FileLine(i++, Filter_Anfangsdruck));
    ll.Add(this.FileLine(i++, Filter_Enddruck));
    ll.Add(this.FileLine(i++, Filter_Damping));
    ll.Add(this.FileLine(i++, SelectedItem_CalibrationCount));// tabcount

    foreach (Content.DynFilter.Model.Calibration_DateGridItem item in DataGridCalData)
    {
      ll.Add(this.FileLine(i++, item.Number));
      ll.Add(this.FileLine(i++, item.Nachkomma_DP));
      ll.Add(this.FileLine(i++, item.Nachkomma_Vol));
      ll.Add(this.FileLine(i++, item.Nachkomma_Messwert));
      ll.Add(this.FileLine(i++, item.Volumenstrom));
      ll.Add(this.FileLine(i++, item.Pressure));
      ll.Add(this.FileLine(i++, item.Messwert));
      ll.Add(this.FileLine(i++, item.LimitOK));
      ll.Add(this.FileLine(i++, item.MarkItem));
      ll.Add(this.FileLine(i++, item.Enabled));
    }
    return ll;
  }

  public bool SaveFile(string fname)
  {
    Util.ProgressBarUserControl.ViewModel.ProgressBarUserControlViewModel progress = CommonServiceLocator.ServiceLocator.Current.GetInstance<Util.ProgressBarUserControl.ViewModel.ProgressBarUserControlViewModel>();
    List<string> slist = SetupLinesToSave();

    // Returns the result of WriteToFile for the assembled lines.
    return new valviRel.Communication.Touch_FileIO_Class().WriteToFile(fname, slist, progress);
  }

  public void Printing()
  {
  }
}
}
