/*
 * Works out the ranges and units for one measuring channel of a DE90/FT90 device from a dictionary
 * of device parameters, and converts values between those units. The constructor reads the device
 * type and the 2K/3K flags, then SetupData picks one of three setup routines. Each routine first
 * resets the ranges with InitBasic and then fills in the base range, the user range and the
 * display range. The user range is stored as normalized values that are scaled onto the base
 * range, and the display range comes from the channel's mode. After that the public conversion
 * methods and GetRange read only the fields stored during construction.
 */
using valviRel.common_lib.Model;
using static valviRel.DeviceInfo.SupportedDevices;
using valviRel.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using static valviRel.de90_support_lib.Model.DE90_ParameterListe;
using static valviRel.de90_support_lib.Model.DE90_Parameter_DataClass;

namespace valviRel.de90_support_lib.Model
{
    /// <summary>
    /// All state is filled once by the constructor. The public properties have private setters, so
    /// after construction callers can change only InputActive and Displ_Modus.
    /// </summary>
    class ScaleInfoClass
    {
        /// <summary>
        /// Parameter values keyed by the integer value of a DE90_PARAMETER_LISTE member. Every read
        /// goes through GetParameterValue, so a missing key gives an empty string rather than an
        /// exception.
        /// </summary>
        private Dictionary<int, DE90_ParameterItem> MyParameters;
        /// <summary>
        /// The setters of both FT90 flags compare against this field, so it has to be assigned
        /// before them.
        /// </summary>
        private valviRel.DeviceInfo.SupportedDevices.DeviceList MyDeviceType;

        /// <summary>
        /// Set only by SetupData_DE90, true when the channel maps to an input other than DEAKTIV.
        /// In the FT90_2K and FT90_3K paths it keeps its initial false.
        /// </summary>
        public bool InputActive = false;
        public DISPLAY_MODE Displ_Modus { get; set; }
        /// <summary>
        /// Base range of the channel. For pressure it is in the unit held as an int that is cast to
        /// EINHEIT_LIST; temperature uses -40..100 and humidity 0..100.
        /// </summary>
        public double Grundmessbereich_Anfang { get; private set; }
        public double Grundmessbereich_Ende { get; private set; }
        public int Grundmessbereich_Einheit { get; private set; }
        /// <summary>
        /// User range in base-range units, got by scaling the normalized values below with
        /// CalcRelGMB. The unit is an EINHEIT_LIST or TEMPERATUR_EINHEIT_LIST value stored as an
        /// int. The format is the number of decimals returned by GetNachkomma.
        /// </summary>
        public double Anwender_Messbereich_Anfang { get; private set; }
        public double Anwender_Messbereich_Ende { get; private set; }
        public int Anwender_Messbereich_Einheit { get; private set; }
        public int Anwender_Messbereich_Format { get; private set; }
        /// <summary>
        /// Raw user-range values read from the parameters before scaling. CalcRelGMB treats them as
        /// fractions of the base range, so 0 maps to its start and 1 to its end.
        /// </summary>
        public double norm_user_Range_min { get; private set; }
        public double norm_user_Range_max { get; private set; }
        /// <summary>
        /// Display range. Depending on mode it is either converted from the user range or read
        /// directly from mode-specific parameters; the unit is free text from the parameters or a
        /// fixed label.
        /// </summary>
        public double Anzeigebereich_Anfang { get; private set; }
        public double Anzeigebereich_Ende { get; private set; }
        public string Anzeigebereich_Einheit { get; private set; }
        /// <summary>
        /// Source and target units for temperature conversion in ToAnzeigenEinheit and
        /// ToGrundEinheit. The base unit is always set to CELSIUS wherever these are assigned.
        /// </summary>
        public TEMPERATUR_EINHEIT_LIST TemperaturGrundEinheit { get; private set; }
        public TEMPERATUR_EINHEIT_LIST TemperaturAnwendereinheit { get; private set; }
        /// <summary>
        /// MaxVolumenstrom, MessmodusK3 and MaxTurnDown are set only in SetupData_DE90; on the
        /// FT90_2K/3K paths they keep their default values.
        /// </summary>
        public double MaxVolumenstrom { get; private set; }
        public DEVICE_MODE_K3 MessmodusK3 { get; private set; }

        /// <summary>
        /// Read by casting the K1_CALC_MODUS or K2_CALC_MODUS parameter. For channel 3 with the K3
        /// mode INACTIVE it is forced to LINEAR.
        /// </summary>
        public DEVICE_MODE Messmodus { get; private set; }
        public UNIT_CLASS UnitClass { get; private set; }
        public double MaxTurnDown { get; private set; }

        private bool _IsFT90_2K_Enable = false;
        /// <summary>
        /// The setter stores true only when the device type is FT90_2K3K. On an FT90_1K both flags
        /// therefore stay false whatever the parameter data reports, and CalcUnitClass always
        /// returns PRESSURE for it.
        /// </summary>
        private bool IsFT90_2K_Enable
        {
            get { return _IsFT90_2K_Enable; }
            set
            {
                _IsFT90_2K_Enable = value && (MyDeviceType == DeviceList.FT90_2K3K);
            }
        }
        private bool _IsFT90_3K_Enable = false;
        /// <summary>
        /// Same rule as the 2K flag. If the parameters report both flags, SetupData, GetInput and
        /// CalcUnitClass all test the 2K flag first, so the 2K handling wins.
        /// </summary>
        private bool IsFT90_3K_Enable
        {
            get { return _IsFT90_3K_Enable; }
            set
            {
                _IsFT90_3K_Enable = value && (MyDeviceType == DeviceList.FT90_2K3K);
            }
        }

        public static int[] MODE = new int[] { (int)DE90_PARAMETER_LISTE.K1_CALC_MODUS, (int)DE90_PARAMETER_LISTE.K2_CALC_MODUS, (int)DE90_PARAMETER_LISTE.K1_CALC_MODUS};

        /// <summary>
        /// These static tables are indexed by the number that KanalListeClass.KanalToInt returns
        /// for a channel, one slot per channel index 0, 1 and 2. Many of them repeat the K1
        /// parameter in the third slot.
        /// </summary>
        public static DE90_PARAMETER_LISTE[] GMB_ANF_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_WERK_RANGE_ANF, DE90_PARAMETER_LISTE.K2_WERK_RANGE_ANF, DE90_PARAMETER_LISTE.K1_WERK_RANGE_ANF };
        public static DE90_PARAMETER_LISTE[] GMB_END_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_WERK_RANGE_ENDE, DE90_PARAMETER_LISTE.K2_WERK_RANGE_ENDE, DE90_PARAMETER_LISTE.K1_WERK_RANGE_ENDE };
        public static DE90_PARAMETER_LISTE[] GMB_EINHEIT_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_WERK_EINHEIT, DE90_PARAMETER_LISTE.K2_WERK_EINHEIT, DE90_PARAMETER_LISTE.K1_WERK_EINHEIT };

        /// <summary>
        /// Here the third slot of the start, end and format tables names a K3 parameter, while the
        /// unit table repeats K1_USER_EINHEIT. SetupData_DE90 and SetupData_FT90_3K look them up
        /// with the channel index.
        /// </summary>
        public static DE90_PARAMETER_LISTE[] MB_ANF_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_USER_RANGE_ANF, DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF, DE90_PARAMETER_LISTE.K3_USER_RANGE_ANF };
        public static DE90_PARAMETER_LISTE[] MB_END_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_USER_RANGE_ENDE, DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE, DE90_PARAMETER_LISTE.K3_USER_RANGE_ENDE };
        public static DE90_PARAMETER_LISTE[] MB_EINHEIT_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_USER_EINHEIT, DE90_PARAMETER_LISTE.K2_USER_EINHEIT, DE90_PARAMETER_LISTE.K1_USER_EINHEIT };
        public static DE90_PARAMETER_LISTE[] MB_FORMAT_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_ZAHLENFORMAT, DE90_PARAMETER_LISTE.K2_ZAHLENFORMAT, DE90_PARAMETER_LISTE.K3_DISPLAY_FORMWAT };

        public static DE90_PARAMETER_LISTE[] ANZ_ANFANG_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_ANZEIGEBEREICH_ANF, DE90_PARAMETER_LISTE.K2_ANZEIGEBEREICH_ANF, DE90_PARAMETER_LISTE.K1_ANZEIGEBEREICH_ANF };
        public static DE90_PARAMETER_LISTE[] ANZ_ENDE_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_ANZEIGEBEREICH_ENDE, DE90_PARAMETER_LISTE.K2_ANZEIGEBEREICH_ENDE, DE90_PARAMETER_LISTE.K1_ANZEIGEBEREICH_ENDE };
        public static DE90_PARAMETER_LISTE[] ANZ_EINHEIT_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_ANZEIGEBEREICH_EINHEIT, DE90_PARAMETER_LISTE.K2_ANZEIGEBEREICH_EINHEIT, DE90_PARAMETER_LISTE.K1_ANZEIGEBEREICH_EINHEIT };
        public static DE90_PARAMETER_LISTE[] ANZ_ENDE_VOL_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_VOLUMENSTROM_ANZEIGE_ENDE, DE90_PARAMETER_LISTE.K2_VOLUMENSTROM_ANZEIGE_ENDE, DE90_PARAMETER_LISTE.K1_VOLUMENSTROM_ANZEIGE_ENDE };
        public static DE90_PARAMETER_LISTE[] ANZ_EINHEIT_VOL_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_VOL_UNIT, DE90_PARAMETER_LISTE.K2_VOL_UNIT, DE90_PARAMETER_LISTE.K1_VOL_UNIT };
        public static DE90_PARAMETER_LISTE[] ANZ_ANFANG_LIN_FKT_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_LIN_DISPLAY_BEGIN, DE90_PARAMETER_LISTE.K2_LIN_DISPLAY_BEGIN, DE90_PARAMETER_LISTE.K3_DISPLAY_BEGIN };
        public static DE90_PARAMETER_LISTE[] ANZ_ENDE_LIN_FKT_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_LIN_DISPLAY_END, DE90_PARAMETER_LISTE.K2_LIN_DISPLAY_END, DE90_PARAMETER_LISTE.K3_DISPLAY_ENDE };
        public static DE90_PARAMETER_LISTE[] ANZ_EINHEIT_LIN_FKT_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_LIN_DISPLAY_UNIT, DE90_PARAMETER_LISTE.K2_LIN_DISPLAY_UNIT, DE90_PARAMETER_LISTE.K3_DISPLAY_UNIT };

        public static DE90_PARAMETER_LISTE[] ANZ_TAB_START = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_TAB_ANZEIGEWERT0, DE90_PARAMETER_LISTE.K2_TAB_ANZEIGEWERT0, DE90_PARAMETER_LISTE.K1_TAB_ANZEIGEWERT0 };
        public static DE90_PARAMETER_LISTE[] ANZ_TAB_COUNT = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_TAB_COUNT, DE90_PARAMETER_LISTE.K2_TAB_COUNT, DE90_PARAMETER_LISTE.K1_TAB_COUNT };
        public static DE90_PARAMETER_LISTE[] ANZ_TAB_EINHEIT = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_TAB_EINHEIT, DE90_PARAMETER_LISTE.K2_TAB_EINHEIT, DE90_PARAMETER_LISTE.K1_TAB_EINHEIT };

        /// <summary>
        /// One entry per switch point SP1..SP4, copied in this order into RelaisZuordnung by
        /// SetupData_DE90.
        /// </summary>
        public static DE90_PARAMETER_LISTE[] RELAIS_ZUORDNUNG = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.SP1_ZUORDNUNG, DE90_PARAMETER_LISTE.SP2_ZUORDNUNG, DE90_PARAMETER_LISTE.SP3_ZUORDNUNG, DE90_PARAMETER_LISTE.SP4_ZUORDNUNG };

        public static DE90_PARAMETER_LISTE[] TEMEPRATUR_EINHEITEN_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_TEMPERATURE_UNIT, DE90_PARAMETER_LISTE.K2_TEMPERATURE_UNIT, DE90_PARAMETER_LISTE.K3_TEMPERATURE_UNIT };

        /// <summary>
        /// Values of the four relay-assignment parameters, indexed like RELAIS_ZUORDNUNG. They are
        /// filled only on the FT90_1K path; otherwise all four stay 0.
        /// </summary>
        public int[] RelaisZuordnung = new int[4];

        public static DE90_PARAMETER_LISTE[] TURN_DOWN_INDEX = new DE90_PARAMETER_LISTE[] { DE90_PARAMETER_LISTE.K1_WERK_MAX_TURN_DOWN, DE90_PARAMETER_LISTE.K2_WERK_MAX_TURN_DOWN, DE90_PARAMETER_LISTE.K1_WERK_MAX_TURN_DOWN };

        /// <summary>
        /// Keeps the dictionary reference from p and reads all values through it while the setup
        /// routines run. For UNKNOWN, and for any device type without a case, no setup runs:
        /// numeric properties stay 0, the unit string stays null and InputActive stays false.
        /// </summary>
        public ScaleInfoClass(KanalListeClass.KANAL_LISTE index_kanal, DE90_Parameter_DataClass p )
        {
            MyParameters = p.ParameterItems;
            // The device type must be set before the two flag assignments, because their setters
            // read it.
            MyDeviceType = p.GetDeviceType();
            IsFT90_2K_Enable = p.IsFT90_2K_Enable();
            IsFT90_3K_Enable = p.IsFT90_3K_Enable();
            // FT90_1K and FT90_2K3K both go to SetupData, which chooses the routine again from the
            // device type and the flags. An FT90_2K3K device with neither flag set ends up with no
            // data at all.
            switch (MyDeviceType)
            {
                case DeviceList.UNKNOWN:
                    break;
                case DeviceList.FT90_1K:
                    SetupData(index_kanal);
                    break;
                case DeviceList.FT90_2K3K:
                    SetupData(index_kanal);
                    break;
            }
        }

        /// <summary>
        /// Umrechnungsfaktoren der Druckeinheiten nach Pascal.
        /// </summary>
        static Dictionary<DE90_Parameter_DataClass.EINHEIT_LIST, double> UnitConvertDict = new Dictionary<EINHEIT_LIST, double>
        {
            [DE90_Parameter_DataClass.EINHEIT_LIST.PA] = 1,
            [DE90_Parameter_DataClass.EINHEIT_LIST.KPA] = 1000,
            [DE90_Parameter_DataClass.EINHEIT_LIST.MPA] = 1000 * 1000,
            [DE90_Parameter_DataClass.EINHEIT_LIST.BAR] = 100 * 1000,
            [DE90_Parameter_DataClass.EINHEIT_LIST.MBAR] = 100,
            [DE90_Parameter_DataClass.EINHEIT_LIST.MMHG] = 133.3223684217938,     //  mmHg
            [DE90_Parameter_DataClass.EINHEIT_LIST.MMH2O] = 9.80665,          //  mmH2O
            [DE90_Parameter_DataClass.EINHEIT_LIST.INH2O] = 249.08213234231857,    //  inH2O
            [DE90_Parameter_DataClass.EINHEIT_LIST.PSI] = 6894.757293168           //  psi
        };

        /// <summary>
        /// Maps a UI channel to a physical input for the device type and variant, with DEAKTIV as
        /// the result for Aus and for any unmatched case. On FT90_1K channels 1 to 3 map straight
        /// to inputs 1 to 3.
        /// </summary>
        private DE90_Parameter_DataClass.EINGANG_LIST GetInput(KanalListeClass.KANAL_LISTE kanal_index)
        {
            EINGANG_LIST result = EINGANG_LIST.DEAKTIV;

            switch (MyDeviceType)
            {
                case DeviceList.UNKNOWN:
                    result = EINGANG_LIST.DEAKTIV;
                    break;
                case DeviceList.FT90_1K:
                    switch (kanal_index)
                    {
                        case KanalListeClass.KANAL_LISTE.Aus:
                            result = EINGANG_LIST.DEAKTIV;
                            break;
                        case KanalListeClass.KANAL_LISTE.Kanal_1:
                            result = EINGANG_LIST.EINGANG1;
                            break;
                        case KanalListeClass.KANAL_LISTE.Kanal_2:
                            result = EINGANG_LIST.EINGANG2;
                            break;
                        case KanalListeClass.KANAL_LISTE.Kanal_3:
                            result = EINGANG_LIST.EINGANG3;
                            break;
                    }
                    break;
                // On the 2K variant channels 2 and 3 both map to input 2. On the 3K variant
                // channels 1 and 2 are swapped, so channel 1 reads input 2. GetInput is called
                // only from SetupData_DE90, which runs for FT90_1K alone, so these branches are
                // not reached from the code here.
                case DeviceList.FT90_2K3K:
                    if (IsFT90_2K_Enable)
                    {
                        switch (kanal_index)
                        {
                            case KanalListeClass.KANAL_LISTE.Aus:
                                result = EINGANG_LIST.DEAKTIV;
                                break;
                            case KanalListeClass.KANAL_LISTE.Kanal_1:
                                result = EINGANG_LIST.EINGANG1;
                                break;
                            case KanalListeClass.KANAL_LISTE.Kanal_2:
                            case KanalListeClass.KANAL_LISTE.Kanal_3:
                                result = EINGANG_LIST.EINGANG2;
                                break;
                        }
                    }
                    else if (IsFT90_3K_Enable)
                    {
                        // The 3K mapping matches SetupData_FT90_3K, which reads the input-2
                        // factory range for channel 1.
                        switch (kanal_index)
                        {
                            case KanalListeClass.KANAL_LISTE.Aus:
                                result = EINGANG_LIST.DEAKTIV;
                                break;
                            case KanalListeClass.KANAL_LISTE.Kanal_1:
                                result = EINGANG_LIST.EINGANG2;
                                break;
                            case KanalListeClass.KANAL_LISTE.Kanal_2:
                                result = EINGANG_LIST.EINGANG1;
                                break;
                            case KanalListeClass.KANAL_LISTE.Kanal_3:
                                result = EINGANG_LIST.EINGANG3;
                                break;
                        }

                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns the factory base range for an input, with 0..1 and unit 0 as defaults. It
        /// branches on the UnitClass field, so callers must set UnitClass before calling; both
        /// callers do. Any UnitClass other than the three handled keeps the defaults.
        /// </summary>
        private void GetGMB(DE90_Parameter_DataClass.EINGANG_LIST index_input, out double anf, out double ende, out int einheit)
        {
            anf = 0.0;
            ende = 1.0;
            einheit = 0;

            // Only pressure reads parameters; input 1 uses the K1_WERK and input 2 the K2_WERK
            // parameters.
            switch (UnitClass)
            {
                case UNIT_CLASS.PRESSURE:
                    switch (index_input)
                    {
                        case DE90_Parameter_DataClass.EINGANG_LIST.EINGANG1:
                            anf = GetParameterValueDouble(DE90_PARAMETER_LISTE.K1_WERK_RANGE_ANF);
                            ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K1_WERK_RANGE_ENDE);
                            einheit = GetParameterValueInt32(DE90_PARAMETER_LISTE.K1_WERK_EINHEIT);
                            break;
                        case DE90_Parameter_DataClass.EINGANG_LIST.EINGANG2:
                            anf = GetParameterValueDouble(DE90_PARAMETER_LISTE.K2_WERK_RANGE_ANF);
                            ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K2_WERK_RANGE_ENDE);
                            einheit = GetParameterValueInt32(DE90_PARAMETER_LISTE.K2_WERK_EINHEIT);
                            break;
                        // Input 3 gets a fixed 0..100 range with unit 0. For channel 3,
                        // SetupData_DE90 later overwrites the base range with the K3 display
                        // range.
                        case DE90_Parameter_DataClass.EINGANG_LIST.EINGANG3:
                            anf = 0.0;
                            ende = 100.0;
                            einheit = 0;
                            break;
                        case DE90_Parameter_DataClass.EINGANG_LIST.DEAKTIV:
                            anf = 0.0;
                            ende = 1.0;
                            einheit = 0;
                            break;
                    }
                    break;
                // Temperature and humidity use fixed ranges, and the unit keeps its default of 0.
                case UNIT_CLASS.TEMPERATURE:
                    anf = -40.0;
                    ende = 100.0;
                    break;
                case UNIT_CLASS.HUMITY:
                    anf = 0.0;
                    ende = 100.0;
                    break;
            }
        }
  

        /// <summary>
        /// The FT90_1K check comes first, so the flags matter only for the FT90_2K3K device. If
        /// neither flag is set, nothing is initialized beyond what the constructor did.
        /// </summary>
        private void SetupData(KanalListeClass.KANAL_LISTE kanal)
        {
            if (MyDeviceType == DeviceList.FT90_1K)
            {
                SetupData_DE90(kanal);
            }
            else if (IsFT90_2K_Enable)
            {
                SetupData_FT90_2K(kanal);
            }
            else if (IsFT90_3K_Enable)
            {
                SetupData_FT90_3K(kanal);
            }
        }

        /// <summary>
        /// Resets the three ranges and units to NORM_WERT defaults before each setup. It leaves the
        /// format, UnitClass, Messmodus and the normalized user range as they were.
        /// </summary>
        private void InitBasic()
        {
            Grundmessbereich_Anfang = NORM_WERT.MIN;
            Grundmessbereich_Ende = NORM_WERT.MAX;
            Grundmessbereich_Einheit = 0;

            Anwender_Messbereich_Anfang = NORM_WERT.MIN;
            Anwender_Messbereich_Ende = NORM_WERT.MAX;
            Anwender_Messbereich_Einheit = 0;

            Anzeigebereich_Anfang = NORM_WERT.MIN;
            Anzeigebereich_Ende = NORM_WERT.MAX;
            Anzeigebereich_Einheit = "";
        }

        /// <summary>
        /// Two-channel layout: channel 1 is temperature and channel 2 is humidity. For Aus and
        /// channel 3 only the format is set, and everything else keeps the InitBasic or default
        /// values, including UnitClass.
        /// </summary>
        private void SetupData_FT90_2K(KanalListeClass.KANAL_LISTE kanal)
        {
            InitBasic();

            var i_kanal = KanalListeClass.KanalToInt(kanal);

            // Aus reads no parameter and gets 3 decimals.
            if (kanal == KanalListeClass.KANAL_LISTE.Aus)
            {
                Anwender_Messbereich_Format = 3;
            }
            else
            {
                Anwender_Messbereich_Format = GetParameterValueInt32(MB_FORMAT_INDEX[i_kanal]);
            }

            // UnitClass is set to TEMPERATURE here because ToAnzeigenEinheit below branches on it.
            if (kanal == KanalListeClass.KANAL_LISTE.Kanal_1)
            {
                Grundmessbereich_Anfang = -40.0;
                Grundmessbereich_Ende = 100.0;
                Grundmessbereich_Einheit = 0;
                UnitClass = UNIT_CLASS.TEMPERATURE;

                norm_user_Range_min = GetParameterValueDouble(DE90_PARAMETER_LISTE.K1_USER_RANGE_ANF);
                norm_user_Range_max = GetParameterValueDouble(DE90_PARAMETER_LISTE.K1_USER_RANGE_ENDE);

                // Example: a normalized minimum of 0.25 on the -40..100 range gives 0.25 * 140 -
                // 40 = -5 °C.
                Anwender_Messbereich_Anfang = CalcRelGMB(norm_user_Range_min);
                Anwender_Messbereich_Ende = CalcRelGMB(norm_user_Range_max);
                Anwender_Messbereich_Einheit = GetParameterValueInt32(DE90_PARAMETER_LISTE.K1_TEMPERATURE_UNIT);
                TemperaturGrundEinheit = TEMPERATUR_EINHEIT_LIST.CELSIUS;
                TemperaturAnwendereinheit = (TEMPERATUR_EINHEIT_LIST)Anwender_Messbereich_Einheit;

                // Both temperature units have to be assigned before these calls, because the
                // conversion reads them. Example: -5 °C shown in Fahrenheit gives -5 * 9 / 5 + 32
                // = 23.
                Anzeigebereich_Anfang = ToAnzeigenEinheit(Anwender_Messbereich_Anfang);
                Anzeigebereich_Ende = ToAnzeigenEinheit(Anwender_Messbereich_Ende);

                // Only the raw unit value 1 selects the "°F" label; every other value is labelled
                // "°C".
                Anzeigebereich_Einheit = (Anwender_Messbereich_Einheit == 1) ? "°F" : "°C";

            }
            else if (kanal == KanalListeClass.KANAL_LISTE.Kanal_2)
            {
                // The humidity base range is 0..100, so the user range is the normalized value
                // times 100; 0.4 gives 40.
                Grundmessbereich_Anfang = 0.0;
                Grundmessbereich_Ende = 100.0;
                Grundmessbereich_Einheit = 0;
                UnitClass = UNIT_CLASS.HUMITY;

                norm_user_Range_min = GetParameterValueDouble(DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF);
                norm_user_Range_max = GetParameterValueDouble(DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE);

                Anwender_Messbereich_Anfang = CalcRelGMB(norm_user_Range_min);
                Anwender_Messbereich_Ende = CalcRelGMB(norm_user_Range_max);
                Anwender_Messbereich_Einheit = 0;

                // Function 0 shows relative humidity as it is; functions 1 to 3 take their display
                // range from their own min/max parameters with fixed labels. Any other value
                // leaves the InitBasic range and an empty unit.
                switch (GetParameterValueInt32(DE90_PARAMETER_LISTE.K2_RH_FUNCTION))
                {
                    case 0:
                        Anzeigebereich_Anfang = Anwender_Messbereich_Anfang;
                        Anzeigebereich_Ende = Anwender_Messbereich_Ende;
                        Anzeigebereich_Einheit = "%rF";
                        break;
                    case 1:
                        Anzeigebereich_Anfang = GetParameterValueDouble(DE90_PARAMETER_LISTE.K2_RH_ABS_MIN);
                        Anzeigebereich_Ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K2_RH_ABS_MAX);
                        Anzeigebereich_Einheit = "g/m3";
                        break;
                    case 2:
                        Anzeigebereich_Anfang = GetParameterValueDouble(DE90_PARAMETER_LISTE.K2_RH_TAUPUNKT_MIN);
                        Anzeigebereich_Ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K2_RH_TAUPUNKT_MAX);
                        Anzeigebereich_Einheit = "°C";
                        break;
                    case 3:
                        Anzeigebereich_Anfang = GetParameterValueDouble(DE90_PARAMETER_LISTE.K2_RH_ENTHALPIE_MIN);
                        Anzeigebereich_Ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K2_RH_ENTHALPIE_MAX);
                        Anzeigebereich_Einheit = "kJ/kg";
                        break;
                }
            }
        }

        /// <summary>
        /// Three-channel layout: channel 1 is pressure, channel 2 temperature and channel 3
        /// humidity. As in the 2K routine, Aus only gets the format 3.
        /// </summary>
        private void SetupData_FT90_3K(KanalListeClass.KANAL_LISTE kanal)
        {
            InitBasic();

            var i_kanal = KanalListeClass.KanalToInt(kanal);

            if (kanal == KanalListeClass.KANAL_LISTE.Aus)
            {
                Anwender_Messbereich_Format = 3;
            }
            else
            {
                Anwender_Messbereich_Format = GetParameterValueInt32(MB_FORMAT_INDEX[i_kanal]);
            }

            if (kanal == KanalListeClass.KANAL_LISTE.Kanal_1)
            {
                // UnitClass must be PRESSURE before GetGMB, or the parameter-backed pressure
                // branch is skipped.
                UnitClass = UNIT_CLASS.PRESSURE;

                /*Grundmessbereich*/

                double f_anf, f_ende;
                int eeinheit;

                // Channel 1 reads the factory range of input 2, in line with the 3K mapping in
                // GetInput.
                GetGMB(DE90_Parameter_DataClass.EINGANG_LIST.EINGANG2, out f_anf, out f_ende, out eeinheit);

                Grundmessbereich_Anfang = f_anf;
                Grundmessbereich_Ende = f_ende;
                Grundmessbereich_Einheit = eeinheit;

                norm_user_Range_min = GetParameterValueDouble(DE90_PARAMETER_LISTE.K1_USER_RANGE_ANF);
                norm_user_Range_max = GetParameterValueDouble(DE90_PARAMETER_LISTE.K1_USER_RANGE_ENDE);

                Anwender_Messbereich_Anfang = CalcRelGMB(norm_user_Range_min);
                Anwender_Messbereich_Ende = CalcRelGMB(norm_user_Range_max);
                Anwender_Messbereich_Einheit = GetParameterValueInt32(MB_EINHEIT_INDEX[i_kanal]);

                // Only index 0 selects K1_CALC_MODUS; any other index would select K2. The display
                // parameters in the cases below are always the K1 ones.
                DE90_PARAMETER_LISTE d = (i_kanal == 0) ? DE90_PARAMETER_LISTE.K1_CALC_MODUS : DE90_PARAMETER_LISTE.K2_CALC_MODUS;
                Messmodus = (DEVICE_MODE)GetParameterValueInt32(d);

                switch (Messmodus)
                {
                    case DEVICE_MODE.LINEAR:
                        // Example: base unit BAR, user unit MBAR and a user start of 1 give 1 *
                        // 100000 / 100 = 1000. The display unit text stays empty from InitBasic.
                        // An int unit that is not a key of UnitConvertDict makes the dictionary
                        // indexer throw KeyNotFoundException.
                        Anzeigebereich_Anfang = UnitConvert((EINHEIT_LIST)Grundmessbereich_Einheit,
                                                            (EINHEIT_LIST)Anwender_Messbereich_Einheit, Anwender_Messbereich_Anfang);


                        Anzeigebereich_Ende = UnitConvert((EINHEIT_LIST)Grundmessbereich_Einheit,
                                                            (EINHEIT_LIST)Anwender_Messbereich_Einheit, Anwender_Messbereich_Ende);
                        break;
                    case DEVICE_MODE.DURCHFLUSS:
                        Anzeigebereich_Anfang = GetParameterValueDouble(DE90_PARAMETER_LISTE.K1_ANZEIGEBEREICH_ANF);
                        Anzeigebereich_Ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K1_ANZEIGEBEREICH_ENDE);
                        Anzeigebereich_Einheit = GetParameterValue(DE90_PARAMETER_LISTE.K1_ANZEIGEBEREICH_EINHEIT);
                        break;
                    case DEVICE_MODE.VOLUMENSTROM:
                        Anzeigebereich_Anfang = 0;
                        Anzeigebereich_Ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K1_VOLUMENSTROM_ANZEIGE_ENDE);
                        Anzeigebereich_Einheit = GetParameterValue(DE90_PARAMETER_LISTE.K1_VOL_UNIT);
                        break;
                    case DEVICE_MODE.LIN_FUNKTION:
                        Anzeigebereich_Anfang = GetParameterValueDouble(DE90_PARAMETER_LISTE.K1_LIN_DISPLAY_BEGIN);
                        Anzeigebereich_Ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K1_LIN_DISPLAY_END);
                        Anzeigebereich_Einheit = GetParameterValue(DE90_PARAMETER_LISTE.K1_LIN_DISPLAY_UNIT);
                        break;
                    // The display range is the smallest and largest entry of the channel's value
                    // table, and the unit comes from K1_TAB_EINHEIT.
                    case DEVICE_MODE.TABELLE:
                        double min_table_value, max_table_value;

                        GetMinMaxTabelle(i_kanal, out min_table_value, out max_table_value);

                        Anzeigebereich_Anfang = min_table_value;
                        Anzeigebereich_Ende = max_table_value;
                        Anzeigebereich_Einheit = GetParameterValue(DE90_PARAMETER_LISTE.K1_TAB_EINHEIT);
                        break;
                }
            }
            else if (kanal == KanalListeClass.KANAL_LISTE.Kanal_2)
            {
                // Same temperature handling as channel 1 of the 2K layout, but with the K2
                // parameters.
                Grundmessbereich_Anfang = -40.0;
                Grundmessbereich_Ende = 100.0;
                Grundmessbereich_Einheit = 0;
                UnitClass = UNIT_CLASS.TEMPERATURE;

                norm_user_Range_min = GetParameterValueDouble(DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF);
                norm_user_Range_max = GetParameterValueDouble(DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE);

                Anwender_Messbereich_Anfang = CalcRelGMB(norm_user_Range_min);
                Anwender_Messbereich_Ende = CalcRelGMB(norm_user_Range_max);
                Anwender_Messbereich_Einheit = GetParameterValueInt32(DE90_PARAMETER_LISTE.K2_TEMPERATURE_UNIT);
                TemperaturGrundEinheit = TEMPERATUR_EINHEIT_LIST.CELSIUS;
                TemperaturAnwendereinheit = (TEMPERATUR_EINHEIT_LIST)Anwender_Messbereich_Einheit;

                Anzeigebereich_Anfang = ToAnzeigenEinheit(Anwender_Messbereich_Anfang);
                Anzeigebereich_Ende = ToAnzeigenEinheit(Anwender_Messbereich_Ende);

                Anzeigebereich_Einheit = (Anwender_Messbereich_Einheit == 1) ? "°F" : "°C";
             
            }
            else if (kanal == KanalListeClass.KANAL_LISTE.Kanal_3)
            {
                // Same humidity handling as channel 2 of the 2K layout, but with the K3
                // parameters.
                Grundmessbereich_Anfang = 0.0;
                Grundmessbereich_Ende = 100.0;
                Grundmessbereich_Einheit = 0;
                UnitClass = UNIT_CLASS.HUMITY;

                norm_user_Range_min = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_USER_RANGE_ANF);
                norm_user_Range_max = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_USER_RANGE_ENDE);

                Anwender_Messbereich_Anfang = CalcRelGMB(norm_user_Range_min);
                Anwender_Messbereich_Ende = CalcRelGMB(norm_user_Range_max);
                Anwender_Messbereich_Einheit = 0;

                switch (GetParameterValueInt32(DE90_PARAMETER_LISTE.K3_RH_FUNCTION))
                {
                    case 0:
                        Anzeigebereich_Anfang = Anwender_Messbereich_Anfang;
                        Anzeigebereich_Ende = Anwender_Messbereich_Ende;
                        Anzeigebereich_Einheit = "%rF";
                        break;
                    case 1:
                        Anzeigebereich_Anfang = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_RH_ABS_MIN);
                        Anzeigebereich_Ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_RH_ABS_MAX);
                        Anzeigebereich_Einheit = "g/m3";
                        break;
                    case 2:
                        Anzeigebereich_Anfang = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_RH_TAUPUNKT_MIN);
                        Anzeigebereich_Ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_RH_TAUPUNKT_MAX);
                        Anzeigebereich_Einheit = "°C";
                        break;
                    case 3:
                        Anzeigebereich_Anfang = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_RH_ENTHALPIE_MIN);
                        Anzeigebereich_Ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_RH_ENTHALPIE_MAX);
                        Anzeigebereich_Einheit = "kJ/kg";
                        break;
                }
            }

        }


        /// <summary>
        /// Setup der klasse unter DE90 bedingungen
        /// </summary>
        /// <param name="kanal"></param>
        private void SetupData_DE90(KanalListeClass.KANAL_LISTE kanal)
        {
            double f_anf, f_ende;
            int eeinheit;

            // The order matters: InitBasic resets the ranges, UnitClass is set before GetGMB, and
            // the base range is stored before CalcRelGMB scales the user range onto it.
            InitBasic();

            // Because this routine runs only for FT90_1K, the mapping is direct: Kanal_1 goes to
            // input 1, and so on.
            var index_input = GetInput(kanal);

            var i_kanal = KanalListeClass.KanalToInt(kanal);
            // On FT90_1K both flags are false, so this always gives PRESSURE.
            UnitClass = CalcUnitClass(i_kanal);
            // For an inactive input (Aus), the user and display ranges keep their InitBasic values
            // unless the channel-3 block below replaces them.
            InputActive = (index_input != EINGANG_LIST.DEAKTIV);
            /*Grundmessbereich*/
            GetGMB(index_input, out f_anf, out f_ende, out eeinheit);

            // For input 1 or 2 these come from the K1/K2 factory parameters; input 3 gives 0..100
            // and DEAKTIV gives 0..1.
            Grundmessbereich_Anfang = f_anf;
            Grundmessbereich_Ende = f_ende;
            Grundmessbereich_Einheit = eeinheit;
            /*User Messbereichseingrenzung*/

            norm_user_Range_min = GetParameterValueDouble(MB_ANF_INDEX[i_kanal]);
            norm_user_Range_max = GetParameterValueDouble(MB_END_INDEX[i_kanal]);

            // Same rule as the FT90 routines: Aus reads no format parameter and gets 3 decimals.
            Anwender_Messbereich_Format = (kanal == KanalListeClass.KANAL_LISTE.Aus) ? 3 : GetParameterValueInt32(MB_FORMAT_INDEX[i_kanal]);

            // Example: factory range -1..1 in BAR and a normalized user range 0..0.5 give a user
            // range of -1..0.
            if (InputActive)
            {
                Anwender_Messbereich_Einheit = GetParameterValueInt32(MB_EINHEIT_INDEX[i_kanal]);
                Anwender_Messbereich_Anfang = CalcRelGMB(norm_user_Range_min);
                Anwender_Messbereich_Ende = CalcRelGMB(norm_user_Range_max);

                // Any non-zero channel index reads K2_CALC_MODUS, including channel 3, whose
                // result is overwritten below.
                DE90_PARAMETER_LISTE d = (i_kanal == 0) ? DE90_PARAMETER_LISTE.K1_CALC_MODUS : DE90_PARAMETER_LISTE.K2_CALC_MODUS;

                Messmodus = (DEVICE_MODE)GetParameterValueInt32(d);

                switch (Messmodus)
                {
                    case DEVICE_MODE.LINEAR:
                        Anzeigebereich_Anfang = UnitConvert((EINHEIT_LIST)Grundmessbereich_Einheit,
                                                            (EINHEIT_LIST)Anwender_Messbereich_Einheit, Anwender_Messbereich_Anfang);


                        Anzeigebereich_Ende = UnitConvert((EINHEIT_LIST)Grundmessbereich_Einheit,
                                                            (EINHEIT_LIST)Anwender_Messbereich_Einheit, Anwender_Messbereich_Ende);
                        break;
                    case DEVICE_MODE.DURCHFLUSS:
                        Anzeigebereich_Anfang = GetParameterValueDouble(ANZ_ANFANG_INDEX[i_kanal]);
                        Anzeigebereich_Ende = GetParameterValueDouble(ANZ_ENDE_INDEX[i_kanal]);
                        Anzeigebereich_Einheit = GetParameterValue(ANZ_EINHEIT_INDEX[i_kanal]);
                        break;
                    case DEVICE_MODE.VOLUMENSTROM:
                        Anzeigebereich_Anfang = 0;
                        Anzeigebereich_Ende = GetParameterValueDouble(ANZ_ENDE_VOL_INDEX[i_kanal]);
                        Anzeigebereich_Einheit = GetParameterValue(ANZ_EINHEIT_VOL_INDEX[i_kanal]);
                        break;
                    case DEVICE_MODE.LIN_FUNKTION:
                        Anzeigebereich_Anfang = GetParameterValueDouble(ANZ_ANFANG_LIN_FKT_INDEX[i_kanal]);
                        Anzeigebereich_Ende = GetParameterValueDouble(ANZ_ENDE_LIN_FKT_INDEX[i_kanal]);
                        Anzeigebereich_Einheit = GetParameterValue(ANZ_EINHEIT_LIN_FKT_INDEX[i_kanal]);
                        break;
                    case DEVICE_MODE.TABELLE:
                        double min_table_value, max_table_value;

                        GetMinMaxTabelle(i_kanal, out min_table_value, out max_table_value);

                        Anzeigebereich_Anfang = min_table_value;
                        Anzeigebereich_Ende = max_table_value;
                        Anzeigebereich_Einheit = GetParameterValue(ANZ_TAB_EINHEIT[i_kanal]);
                        break;
                }
            }

            // Channel 3 replaces the ranges worked out above. Its user range comes directly from
            // the K3 display parameters and is not scaled, and the display range then follows the
            // K3 mode.
            if (kanal == KanalListeClass.KANAL_LISTE.Kanal_3)
            {
                // The display range starts equal to this user range. A K3 mode without a case
                // keeps it that way, together with the unit text from the earlier steps.
                Anwender_Messbereich_Anfang = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_DISPLAY_BEGIN);
                Anwender_Messbereich_Ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_DISPLAY_ENDE);
                Anwender_Messbereich_Einheit = GetParameterValueInt32(DE90_PARAMETER_LISTE.K3_DISPLAY_UNIT);
                Anzeigebereich_Anfang = Anwender_Messbereich_Anfang;
                Anzeigebereich_Ende = Anwender_Messbereich_Ende;

                DEVICE_MODE_K3 mode_k3 = (DEVICE_MODE_K3)GetParameterValueInt32(DE90_PARAMETER_LISTE.K3_MODUS);

                switch (mode_k3)
                {
                    case DEVICE_MODE_K3.DIFF_DURCHFLUSS:
                        Anzeigebereich_Anfang = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_DIFF__SQRT_DISPLAY_BEGIN);
                        Anzeigebereich_Ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_DIFF_SQRT_DISPLAY_END);
                        Anzeigebereich_Einheit = GetParameterValue(DE90_PARAMETER_LISTE.K3_DIFF_SQRT_UNIT);
                        break;

                    case DEVICE_MODE_K3.DIFF_TABELLE:
                        Anzeigebereich_Anfang = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_DIFF_TAB_ANZEIGEWERT0);
                        var s_len = GetParameterValueInt32(DE90_PARAMETER_LISTE.K3_DIFF_TAB_LEN);
                        // The table end is the entry s_len - 1 places after
                        // K3_DIFF_TAB_ANZEIGEWERT0 in the enum, so the table entries must be
                        // consecutive enum members. Example: a length of 5 reads the member 4
                        // places after the start.
                        var s_end = (DE90_PARAMETER_LISTE)((int)DE90_PARAMETER_LISTE.K3_DIFF_TAB_ANZEIGEWERT0 + s_len - 1);
                        Anzeigebereich_Ende = GetParameterValueDouble(s_end);
                        Anzeigebereich_Einheit = GetParameterValue(DE90_PARAMETER_LISTE.K3_DIFF_TAB_UNIT);
                        break;

                    case DEVICE_MODE_K3.DYN_FILTER:

                        Anzeigebereich_Anfang = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_DYN_FILTER_DISPLAY_BEGIN);
                        Anzeigebereich_Ende = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_DYN_FILTER_DISPLAY_END);
                        Anzeigebereich_Einheit = @"%";
                        break;
                    case DEVICE_MODE_K3.INACTIVE:
                        Anzeigebereich_Anfang = Anwender_Messbereich_Anfang;
                        Anzeigebereich_Ende = Anwender_Messbereich_Ende;
                        Anzeigebereich_Einheit = "";
                        // With K3 inactive, the channel behaves as a plain linear channel over its
                        // own display range.
                        Messmodus = DEVICE_MODE.LINEAR;
                        break;
                }

                // Base and user ranges become identical, including the unit, so ToAnzeigenEinheit
                // converts between equal pressure units and returns the value unchanged, provided
                // the unit is a key of UnitConvertDict.
                Grundmessbereich_Anfang = Anwender_Messbereich_Anfang;
                Grundmessbereich_Ende = Anwender_Messbereich_Ende;
                Grundmessbereich_Einheit = Anwender_Messbereich_Einheit;
            }
            

            // The temperature units are read for every channel, including pressure channels,
            // through the per-channel unit parameter.
            TemperaturGrundEinheit = TEMPERATUR_EINHEIT_LIST.CELSIUS;
            TemperaturAnwendereinheit = (TEMPERATUR_EINHEIT_LIST)GetParameterValueInt32(TEMEPRATUR_EINHEITEN_INDEX[i_kanal]);

            // Copies all four switch-point assignments whichever channel is being set up.
            for (int i = 0; i < RELAIS_ZUORDNUNG.Length; ++i)
            {
                RelaisZuordnung[i] = GetParameterValueInt32(RELAIS_ZUORDNUNG[i]);
            }

            MessmodusK3 = (DEVICE_MODE_K3)GetParameterValueInt32(DE90_PARAMETER_LISTE.K3_MODUS);

            // Both values are read from their parameters with no dependence on the channel mode.
            MaxVolumenstrom = GetParameterValueDouble(DE90_PARAMETER_LISTE.K3_DYN_FILTER_VOLUMENSTROM_MAX);
            MaxTurnDown = GetParameterValueDouble(TURN_DOWN_INDEX[i_kanal]);
        }


        /// <summary>
        /// Public entry that turns the channel into its index and reads the table length parameter.
        /// </summary>
        public int GetTableCount(KanalListeClass.KANAL_LISTE kanal)
        {
            var i_kanal = KanalListeClass.KanalToInt(kanal);
            return GetTableCount(i_kanal);
        }
        /// <summary>
        /// Indexes of 3 or more give 0 without reading a parameter. Otherwise the value is the
        /// integer of the channel's K1/K2 table-count parameter; the third slot uses K1_TAB_COUNT.
        /// </summary>
        private int GetTableCount(int kanal)
        {
            int result = 0;
            if (kanal < ANZ_TAB_COUNT.Length)
            {
                result = GetParameterValueInt32(ANZ_TAB_COUNT[kanal]);
            }
            return result;
        }

        /// <summary>
        /// Scans count consecutive enum members starting at the channel's first table value and
        /// keeps the smallest and largest. Example: entries 3, 7 and 5 give min 3 and max 7.
        /// </summary>
        private void GetMinMaxTabelle(int kanal, out double min_value, out double max_value)
        {
            int count = GetTableCount(kanal);

            // If the count is 0 or negative the loop never runs and these start values are
            // returned, so min is larger than max.
            min_value = 1e22;
            max_value = -1e21;

            for (int i = 0; i < count; i++)
            {
                // The enum value of the start entry plus i addresses entry i, so table values must
                // be consecutive members of DE90_PARAMETER_LISTE.
                DE90_PARAMETER_LISTE the_index = (DE90_PARAMETER_LISTE)((int)ANZ_TAB_START[kanal] + i);

                min_value = Math.Min(min_value, GetParameterValueDouble(the_index));
                max_value = Math.Max(max_value, GetParameterValueDouble(the_index));
            }
        }


      

        /// <summary>
        /// Chooses the physical quantity from the channel index using the variant flags. PRESSURE
        /// is the fallback, and it is the result for every index on FT90_1K, where both flags are
        /// false.
        /// </summary>
        private UNIT_CLASS CalcUnitClass(int index)
        {
            var result = UNIT_CLASS.PRESSURE;

            if (IsFT90_2K_Enable)
            {
                result = (index == 0 ? UNIT_CLASS.TEMPERATURE : UNIT_CLASS.HUMITY);
            }
            else if (IsFT90_3K_Enable)
            {
                if (index == 0)
                    result = UNIT_CLASS.PRESSURE;
                else if (index == 1)
                    result = UNIT_CLASS.TEMPERATURE;
                else if (index == 2)
                    result = UNIT_CLASS.HUMITY;
            }
            return result;
        }

        /// <summary>
        /// The value is the raw string stored for the parameter; when the key is absent the result
        /// is an empty string, and the numeric readers below parse that.
        /// </summary>
        private string GetParameterValue(DE90_PARAMETER_LISTE index)
        {
            var result = "";

            if (MyParameters.ContainsKey((int)index))
            {
                result = MyParameters[(int)index].ParameterValue;
            }

            return result;
        }
        /// <summary>
        /// Parses the raw string with Converter.StringToInt32, and every integer read above (units,
        /// modes, formats, counts) goes through it.
        /// </summary>
        private int GetParameterValueInt32(DE90_PARAMETER_LISTE index)
        {
            return Converter.StringToInt32(GetParameterValue(index));
        }
        /// <summary>
        /// Parses the raw string with Converter.StringToDouble, passing -1 as the second argument.
        /// </summary>
        private double GetParameterValueDouble(DE90_PARAMETER_LISTE index)
        {
            return Converter.StringToDouble(GetParameterValue(index), -1);
        }


        /// <summary>
        /// Maps a normalized value linearly onto the base range: pv = 0 gives the start, pv = 1
        /// gives the end. Example: base -40..100 and pv = 0.5 give 0.5 * 140 - 40 = 30. The base
        /// range must be stored before this is called.
        /// </summary>
        private double CalcRelGMB(double pv)
        {
            return pv * (Grundmessbereich_Ende - Grundmessbereich_Anfang) + Grundmessbereich_Anfang;
        }

        /// <summary>
        /// retourniert die Anzahl der Nachkommastellen des Anwendermessbereichs
        /// </summary>
        /// <returns></returns>
        public int GetNachkomma()
        {
            // This is the format stored during setup, 3 for the Aus channel.
            return Anwender_Messbereich_Format;
        }

        /********************************* konvertiert von einer Einheit zur anderen *****************************/
        private static double UnitConvert(EINHEIT_LIST srcUnit, EINHEIT_LIST destUnit, double srcValue)
        {
            // Bestimme die Umrechnungsfaktoren basierend auf dem Dictionary.
            double factorSrc = UnitConvertDict[srcUnit];
            // Both units are converted through their factor to pascal. Example: 2 BAR to PSI gives
            // 2 * 100000 / 6894.757293168, about 29.01. A unit with no key in UnitConvertDict
            // makes the indexer throw KeyNotFoundException.
            double factorDest = UnitConvertDict[destUnit];

            // Konvertiere den Wert.
            return srcValue * factorSrc / factorDest;
        }

        /// <summary>
        /// Converts only between CELSIUS and FAHRENHEIT; any other pair of units returns the value
        /// unchanged. Example: 100 °C gives 212 °F, and 212 °F gives 100 °C.
        /// </summary>
        private double UnitConvert(TEMPERATUR_EINHEIT_LIST srcUnit, TEMPERATUR_EINHEIT_LIST dest_unit, double pValue)
        {
            var result = pValue;
            // The outer switch picks the target unit and the inner one the source. Equal units
            // fall through with no change.
            switch (dest_unit)
            {
                case TEMPERATUR_EINHEIT_LIST.CELSIUS:
                    switch (srcUnit)
                    {
                        case TEMPERATUR_EINHEIT_LIST.CELSIUS:
                            // Keine Umwandlung notwendig
                            break;
                        case TEMPERATUR_EINHEIT_LIST.FAHRENHEIT:
                            result = (pValue - 32) * 5 / 9;
                            break;
                    }
                    break;
                case TEMPERATUR_EINHEIT_LIST.FAHRENHEIT:
                    switch (srcUnit)
                    {
                        case TEMPERATUR_EINHEIT_LIST.CELSIUS:
                            result = pValue * 9 / 5 + 32;
                            break;
                        case TEMPERATUR_EINHEIT_LIST.FAHRENHEIT:
                            // Keine Umrechung notwendig.
                            break;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Converts from the current unit class (pressure, temperature or humidity) depending on the
        /// target display unit in 'Signal und Tabelle' this value is changed. The source unit is
        /// the unit of the base range for pressure, 'Celsius' for temperature and 'rF' for humidity.
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public double ToAnzeigenEinheit(double pValue)
        {
            // The result depends on UnitClass and the unit fields from setup, so it is only
            // meaningful after the constructor has run a setup routine. Any UnitClass value
            // without a case returns the input unchanged.
            var result = pValue;
            switch (UnitClass)
            {
                case UNIT_CLASS.PRESSURE: //convert from the base range unit to the 'Signal und Tabelle' selected unit
                    result = UnitConvert((EINHEIT_LIST)Grundmessbereich_Einheit, (EINHEIT_LIST)Anwender_Messbereich_Einheit, pValue);
                    break;
                case UNIT_CLASS.TEMPERATURE: //convert from Celsius to the 'Signal und Tabelle' selected unit
                    result = UnitConvert(TemperaturGrundEinheit, TemperaturAnwendereinheit, pValue);
                    break;
                case UNIT_CLASS.HUMITY: //no conversion
                    result = pValue;
                    break;
            }
            return result;
        }
       

        /// <summary>
        /// Convert the unit from the selected unit class pressure to the internal unit Pascal
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public double UserUnitToPascal(double pValue)
        {
            // The user unit is cast to a pressure unit whatever the UnitClass. Example: 1.5 with
            // user unit KPA gives 1.5 * 1000 / 1 = 1500 Pa.
            return UnitConvert((EINHEIT_LIST)Anwender_Messbereich_Einheit, EINHEIT_LIST.PA, pValue);
        }

        /// <summary>
        /// The inverse of UserUnitToPascal. Example: 1500 Pa with user unit KPA gives 1.5.
        /// </summary>
        public double Pascal2UserUnit(double pValue)
        {
            return UnitConvert(EINHEIT_LIST.PA, (EINHEIT_LIST)Anwender_Messbereich_Einheit, pValue);
        }


        /// <summary>
        /// Converts from the current unit class (pressure, temperature or humidity) depending on the
        /// source unit in 'Signal und Tabelle' this value is changed. The target unit is
        /// the unit of the base range for pressure, 'Celsius' for temperature and 'rF' for humidity.
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public double ToGrundEinheit(double pValue)
        {
            // The inverse of ToAnzeigenEinheit, with the source and target units swapped in each
            // branch. Example: 23 °F back to Celsius gives (23 - 32) * 5 / 9 = -5.
            var result = pValue;
            switch (UnitClass)
            {
                case UNIT_CLASS.PRESSURE: //convert from the 'Signal und Tabelle' selected unit to the base range unit
                    result = UnitConvert((EINHEIT_LIST)Anwender_Messbereich_Einheit, (EINHEIT_LIST)Grundmessbereich_Einheit, pValue);
                    break;
                case UNIT_CLASS.TEMPERATURE: //convert from the 'Signal und Tabelle' selected unit to Celsius
                    result = UnitConvert(TemperaturAnwendereinheit, TemperaturGrundEinheit, pValue);
                    break;
                case UNIT_CLASS.HUMITY: //no conversion
                    result = pValue;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns one of the three stored ranges. The kanal argument is not read, because the
        /// ranges were fixed in the constructor. A RangeType value outside the three cases gives a
        /// default ScaleType.
        /// </summary>
        public ScaleType GetRange(KanalListeClass.KANAL_LISTE kanal, RangeType rt)
        {
            ScaleType result = new ScaleType();
            switch (rt)
            {
                case RangeType.GRUNDMESSBEREICH:
                    result = new ScaleType { MinValue = Grundmessbereich_Anfang, MaxValue = Grundmessbereich_Ende };
                    break;
                case RangeType.ANWENDWER_MESSBEREICH:
                    // The user range is stored in base units, so it is converted here when
                    // requested. The display range is returned as stored, since the setup routines
                    // already put it in display units.
                    result = new ScaleType { MinValue = ToAnzeigenEinheit(Anwender_Messbereich_Anfang), MaxValue = ToAnzeigenEinheit(Anwender_Messbereich_Ende) };
                    break;
                case RangeType.ANZEIGEBEREICH:
                    result = new ScaleType { MinValue = Anzeigebereich_Anfang, MaxValue = Anzeigebereich_Ende };
                    break;
            }
            return result;
        }

        /// <summary>
        /// Selects which of the three stored ranges GetRange returns.
        /// </summary>
        public enum RangeType { GRUNDMESSBEREICH, ANWENDWER_MESSBEREICH, ANZEIGEBEREICH };
    }
}
