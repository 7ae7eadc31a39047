/*
 * Fills the left or right view's parameter set with simulated device features for four device
 * variants, and declares the commands that the left-hand view binds to. Each InitSimMerkmale_
 * method builds a variant-specific SML definitions object and feeds it the offline selections for
 * measuring ranges and analog outputs, taken from application settings. It then reads ranges,
 * units, switch-output assignments, analog-output flags and the Modbus and IO-Link flags from that
 * object. All of these go into the DE90_Parameter_DataClass that GetData returns for the same
 * view, ending with RefreshParameterWindow(view). The writes run in a fixed order, and where one
 * parameter is written twice the later value is the one that stays.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using valviRel.common_lib;
using valviRel.common_lib.Model;
using valviRel.de90_support_lib.Model;
using Microsoft.Win32;
using MvvmDialogs;
using System.Runtime.Serialization;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using static valviRel.de90_support_lib.Model.DE90_ParameterListe;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    public partial class DE90_ParameteringUserControlViewModel : ViewModelBase, ISerializable
    {
        /// <summary>
        /// Simulated setup for the DE91 variant: channel 1 comes from measuring range index 0 and
        /// channel 2 from index 1. Channel 1 gets the DE91_I sensor type, and channel 2 gets SMI_B
        /// only when the definitions report two channels.
        /// </summary>
        public void InitSimMerkmale_DE91(valviRel.common_lib.Model.enums.VIEWS view)
        {
            // The three selections come from the DE91 settings. Any view other than LEFT reads the
            // _RIGHT settings, so the two views can simulate different configurations.
            DE91_SML_Definitions tmp = new DE91_SML_Definitions();
            tmp.SelectedMessbereich1 = view == enums.VIEWS.LEFT ? Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH1_LEFT : Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH1_RIGHT;
            tmp.SelectedMessbereich2 = view == enums.VIEWS.LEFT ? Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH2_LEFT : Application_Settings.Properties.DE91.Default.OFFLINE_DE91_MESSBEREICH2_RIGHT;
            tmp.SelectedAnalogausgänge = view == enums.VIEWS.LEFT ? Application_Settings.Properties.DE91.Default.OFFLINE_DE91_ANALOGAUSGAENGE_LEFT : Application_Settings.Properties.DE91.Default.OFFLINE_DE91_ANALOGAUSGAENGE_RIGHT;

            // Every following write goes into this one object for the chosen view; nothing is
            // written to the other view's data.
            DE90_Parameter_DataClass data = GetData(view);

            // Index 0 is the first measuring range; its start, end and unit text become channel
            // 1's factory values.
            string wertAnf = tmp.Get_MBAnf(0);
            string wertEnde = tmp.Get_MBEnde(0);
            // Einheit2Int turns the unit text into the integer code that is stored as a string in
            // both the factory and user unit parameters.
            int unit = data.Einheit2Int(tmp.GetUnit(0));
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_RANGE_ANF, wertAnf);
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_RANGE_ENDE, wertEnde);
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_EINHEIT, unit.ToString());
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_EINHEIT, unit.ToString());
            // The user range is always set to 0..1, whatever the factory range is; a factory range
            // of 0..10 still gets a user range of 0 to 1.
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_RANGE_ANF, "0");
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_RANGE_ENDE, "1");
            // Sensor types are stored as the enum's integer value rendered as text, not as the
            // member name.
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.DE91_I).ToString());

            // Channel 2's values are read before the Is2Kanal check, so they are computed even
            // when the branch below does not use them.
            wertAnf = tmp.Get_MBAnf(1);
            wertEnde = tmp.Get_MBEnde(1);
            unit = data.Einheit2Int(tmp.GetUnit(1));
            // In the single-channel case only K2_SENSOR_TYPE is written. K2's range and unit
            // parameters keep whatever values the data object already held.
            if (tmp.Is2Kanal)
            {
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_RANGE_ANF, wertAnf);
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_RANGE_ENDE, wertEnde);
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF, "0");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE, "1");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.SMI_B).ToString());
            }
            else
            {
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.DEAKTIV).ToString()); ;
            }

            // Walks four switch outputs with two enum cursors that advance together from
            // SML1_WERK_AKTIV and SML1_WERKZEUGNR. This relies on the SML1 to SML4 members of each
            // group being consecutive; for i = 2 it writes SML1_WERK_AKTIV + 2 and SML1_WERKZEUGNR
            // + 2.
            for (int i = 0, sml = (int)DE90_ParameterListe.DE90_PARAMETER_LISTE.SML1_WERK_AKTIV, p = (int)DE90_ParameterListe.DE90_PARAMETER_LISTE.SML1_WERKZEUGNR; i < 4; i++, sml++, p++)
            {
                string val = tmp.SW_Zuordnung(i);
                // An assignment of "0" marks the output inactive and anything else marks it
                // active. For example "3" writes "1" to the active flag and "3" to the tool number
                // on the next line.
                data.SetParameterValue((DE90_ParameterListe.DE90_PARAMETER_LISTE)sml, val == "0" ? "0" : "1");
                data.SetParameterValue((DE90_ParameterListe.DE90_PARAMETER_LISTE)p, val);
            }

            // Indices 0 and 1 give the active state of the first two analog outputs, taken from
            // the selected analog-output option.
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_WERK_AKTIV, tmp.AA_Aktiv(0));
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_WERK_AKTIV, tmp.AA_Aktiv(1));
            // Both analog outputs get the same type, because AAType takes no index.
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_TYP, tmp.AAType());
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_TYP, tmp.AAType());

            // The Modbus and IO-Link flags are passed through exactly as the definitions object
            // returns them.
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.MODBUS_AKTIVE, tmp.IsModbusAktiv());
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.IOL_PRESENT, tmp.IsIOLinkAktiv());

            // Runs after every parameter has been written, so it sees the complete simulated set.
            RefreshParameterWindow(view);
        }

        /// <summary>
        /// Simulated setup for the DD90 variant, using the DD90 settings and definitions. It
        /// follows the DE91 sequence, except that the sensor type depends on whether one or two
        /// channels are simulated.
        /// </summary>
        public void InitSimMerkmale_DD90(valviRel.common_lib.Model.enums.VIEWS view)
        {
            DD90_SML_Definitions tmp = new DD90_SML_Definitions();
            tmp.SelectedMessbereich1 = view == enums.VIEWS.LEFT ? Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH1_LEFT : Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH1_RIGHT;
            tmp.SelectedMessbereich2 = view == enums.VIEWS.LEFT ? Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH2_LEFT : Application_Settings.Properties.DD90.Default.OFFLINE_DD90_MESSBEREICH2_RIGHT;
            tmp.SelectedAnalogausgänge = view == enums.VIEWS.LEFT ? Application_Settings.Properties.DD90.Default.OFFLINE_DD90_ANALOGAUSGAENGE_LEFT : Application_Settings.Properties.DD90.Default.OFFLINE_DD90_ANALOGAUSGAENGE_RIGHT;

            DE90_Parameter_DataClass data = GetData(view);

            string wertAnf = tmp.Get_MBAnf(0);
            string wertEnde = tmp.Get_MBEnde(0);
            int unit = data.Einheit2Int(tmp.GetUnit(0));
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_RANGE_ANF, wertAnf);
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_RANGE_ENDE, wertEnde);
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_EINHEIT, unit.ToString());
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_EINHEIT, unit.ToString());
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_RANGE_ANF, "0");
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_RANGE_ENDE, "1");
            // The single-channel type is written first and serves as the default. The two-channel
            // branch below replaces it.
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.DD90_1K).ToString());

            wertAnf = tmp.Get_MBAnf(1);
            wertEnde = tmp.Get_MBEnde(1);
            unit = data.Einheit2Int(tmp.GetUnit(1));
            if (tmp.Is2Kanal)
            {
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_RANGE_ANF, wertAnf);
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_RANGE_ENDE, wertEnde);
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF, "0");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE, "1");
                // Overwrites the K1 type written above, so a two-channel device ends with DD90_2K
                // on both channels. Moving this line before the K1 block would leave K1 at
                // DD90_1K.
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.DD90_2K).ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.DD90_2K).ToString());
            }
            else
            {
                // K2 is switched off, and K1 keeps DD90_1K.
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.DEAKTIV).ToString());
            }

            // Same four-output mapping as in the DE91 setup: "0" is inactive, any other value is
            // active and is also stored as the tool number.
            for (int i = 0, sml = (int)DE90_ParameterListe.DE90_PARAMETER_LISTE.SML1_WERK_AKTIV, p = (int)DE90_ParameterListe.DE90_PARAMETER_LISTE.SML1_WERKZEUGNR; i < 4; i++, sml++, p++)
            {
                string val = tmp.SW_Zuordnung(i);
                data.SetParameterValue((DE90_ParameterListe.DE90_PARAMETER_LISTE)sml, val == "0" ? "0" : "1");
                data.SetParameterValue((DE90_ParameterListe.DE90_PARAMETER_LISTE)p, val);
            }

            // Two analog outputs, both given the single AAType value.
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_WERK_AKTIV, tmp.AA_Aktiv(0));
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_WERK_AKTIV, tmp.AA_Aktiv(1));
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_TYP, tmp.AAType());
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_TYP, tmp.AAType());

            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.MODBUS_AKTIVE, tmp.IsModbusAktiv());
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.IOL_PRESENT, tmp.IsIOLinkAktiv());

            RefreshParameterWindow(view);
        }

        /// <summary>
        /// Simulated setup for the DE90 variant, using the DE90 settings and definitions. The
        /// sequence matches the other variants, and SMI_B is the sensor type for channel 1 and,
        /// when present, channel 2.
        /// </summary>
        public void InitSimMerkmale_DE90(valviRel.common_lib.Model.enums.VIEWS view)
        {
            DE90_SML_Definitions tmp = new DE90_SML_Definitions();
            tmp.SelectedMessbereich1 = view == enums.VIEWS.LEFT ? Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH1_LEFT : Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH1_RIGHT;
            tmp.SelectedMessbereich2 = view == enums.VIEWS.LEFT ? Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH2_LEFT : Application_Settings.Properties.DE90.Default.OFFLINE_DE90_MESSBEREICH2_RIGHT;
            tmp.SelectedAnalogausgänge = view == enums.VIEWS.LEFT ? Application_Settings.Properties.DE90.Default.OFFLINE_DE90_ANALOGAUSGAENGE_LEFT : Application_Settings.Properties.DE90.Default.OFFLINE_DE90_ANALOGAUSGAENGE_RIGHT;

            DE90_Parameter_DataClass data = GetData(view);

            string wertAnf = tmp.Get_MBAnf(0);
            string wertEnde = tmp.Get_MBEnde(0);
            int unit = data.Einheit2Int(tmp.GetUnit(0));
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_RANGE_ANF, wertAnf);
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_RANGE_ENDE, wertEnde);
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_EINHEIT, unit.ToString());
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_EINHEIT, unit.ToString());
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_RANGE_ANF, "0");
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_RANGE_ENDE, "1");
            // Channel 1 always gets SMI_B, with no dependence on the channel count.
            data.SetParameterValue(DE90_PARAMETER_LISTE.K1_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.SMI_B).ToString());

            wertAnf = tmp.Get_MBAnf(1);
            wertEnde = tmp.Get_MBEnde(1);
            unit = data.Einheit2Int(tmp.GetUnit(1));
            // Here too the channel 2 range and unit are only written for a two-channel device;
            // otherwise just the sensor type is set to DEAKTIV.
            if (tmp.Is2Kanal)
            {
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_RANGE_ANF, wertAnf);
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_RANGE_ENDE, wertEnde);
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF, "0");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE, "1");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.SMI_B).ToString());
            }
            else
            {
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.DEAKTIV).ToString());
            }

            // Same enum-stepping loop over four switch outputs as in the other setups.
            for (int i = 0, sml = (int)DE90_ParameterListe.DE90_PARAMETER_LISTE.SML1_WERK_AKTIV, p = (int)DE90_ParameterListe.DE90_PARAMETER_LISTE.SML1_WERKZEUGNR; i < 4; i++, sml++, p++)
            {
                string val = tmp.SW_Zuordnung(i);
                data.SetParameterValue((DE90_ParameterListe.DE90_PARAMETER_LISTE)sml, val == "0" ? "0" : "1");
                data.SetParameterValue((DE90_ParameterListe.DE90_PARAMETER_LISTE)p, val);
            }

            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_WERK_AKTIV, tmp.AA_Aktiv(0));
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_WERK_AKTIV, tmp.AA_Aktiv(1));
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_TYP, tmp.AAType());
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_TYP, tmp.AAType());

            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.MODBUS_AKTIVE, tmp.IsModbusAktiv());
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.IOL_PRESENT, tmp.IsIOLinkAktiv());

            RefreshParameterWindow(view);
        }

        /// <summary>
        /// Simulated setup for the FT90 variant. It has a single selectable measuring range, a
        /// fixed temperature channel on K1 and a third analog output, and the selected range
        /// decides whether channel 2 gets that range or a fixed humidity range.
        /// </summary>
        public void InitSimMerkmale_FT90(valviRel.common_lib.Model.enums.VIEWS view)
        {
            FT90_SML_Definitions tmp = new FT90_SML_Definitions();
            tmp.SelectedMessbereich1 = view == enums.VIEWS.LEFT ? Application_Settings.Properties.FT90.Default.OFFLINE_FT90_MESSBEREICH1_LEFT : Application_Settings.Properties.FT90.Default.OFFLINE_FT90_MESSBEREICH1_RIGHT;
            // The second measuring range is forced to 0 instead of being read from settings, so
            // only index 0 below carries a selection.
            tmp.SelectedMessbereich2 = 0;
            tmp.SelectedAnalogausgänge = view == enums.VIEWS.LEFT ? Application_Settings.Properties.FT90.Default.OFFLINE_FT90_ANALOGAUSGAENGE_LEFT : Application_Settings.Properties.FT90.Default.OFFLINE_FT90_ANALOGAUSGAENGE_RIGHT;

            DE90_Parameter_DataClass data = GetData(view);

            // Only index 0 is read; there is no second range lookup as in the other variants.
            string wertAnf = tmp.Get_MBAnf(0);
            string wertEnde = tmp.Get_MBEnde(0);
            int unit = data.Einheit2Int(tmp.GetUnit(0));

            // A selected range of "0" to "0" counts as none and takes the else branch. A range
            // such as "0" to "10" takes this branch, which moves it onto channel 2.
            if (wertAnf != "0" || wertEnde != "0")
            {
                // The selected measuring range and its unit go to K2, not K1, with the same fixed
                // 0..1 user range as elsewhere.
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_RANGE_ANF, wertAnf);
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_RANGE_ENDE, wertEnde);
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF, "0");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE, "1");

                // K1 is always a fixed -40 to 100 range in "°C", whichever branch runs.
                unit = data.Einheit2Int("°C");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_RANGE_ANF, "-40");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_RANGE_ENDE, "100");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_RANGE_ANF, "0");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_RANGE_ENDE, "1");
                // K1 gets the fixed temperature sensor type and K2 gets SMI_B because it carries
                // the selected range.
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.SENSIRION_SHT45).ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.SMI_B).ToString());
                unit = data.Einheit2Int("%rF");
                // For K3 only the user range is set; no factory range, unit or sensor type is
                // written for it here.
                data.SetParameterValue(DE90_PARAMETER_LISTE.K3_USER_RANGE_ANF, "0");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K3_USER_RANGE_ENDE, "1");
            }
            else
            {
                // With no range selected, K1 gets the same fixed temperature setup as above, and
                // K2 gets a fixed 0 to 100 "%rF" range.
                unit = data.Einheit2Int("°C");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_RANGE_ANF, "-40");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_RANGE_ENDE, "100");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_WERK_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_RANGE_ANF, "0");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_USER_RANGE_ENDE, "1");

                unit = data.Einheit2Int("%rF");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_RANGE_ANF, "0");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_RANGE_ENDE, "100");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_WERK_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_EINHEIT, unit.ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF, "0");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE, "1");
                // K2's range is still filled in, but its sensor type is set to DEAKTIV, so the
                // channel is defined yet switched off.
                data.SetParameterValue(DE90_PARAMETER_LISTE.K1_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.SENSIRION_SHT45).ToString());
                data.SetParameterValue(DE90_PARAMETER_LISTE.K2_SENSOR_TYPE, ((int)DE90_TreeMenu.SENSOR_TYPE.DEAKTIV).ToString());
                unit = data.Einheit2Int("%rF");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K3_USER_RANGE_ANF, "0");
                data.SetParameterValue(DE90_PARAMETER_LISTE.K3_USER_RANGE_ENDE, "1");
            }

            // Same four switch outputs, "0" inactive and any other value active and used as the
            // tool number.
            for (int i = 0, sml = (int)DE90_ParameterListe.DE90_PARAMETER_LISTE.SML1_WERK_AKTIV, p = (int)DE90_ParameterListe.DE90_PARAMETER_LISTE.SML1_WERKZEUGNR; i < 4; i++, sml++, p++)
            {
                string val = tmp.SW_Zuordnung(i);
                data.SetParameterValue((DE90_ParameterListe.DE90_PARAMETER_LISTE)sml, val == "0" ? "0" : "1");
                data.SetParameterValue((DE90_ParameterListe.DE90_PARAMETER_LISTE)p, val);
            }

            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_WERK_AKTIV, tmp.AA_Aktiv(0));
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_WERK_AKTIV, tmp.AA_Aktiv(1));
            // This setup writes a third analog output, AA3, which none of the other three setups
            // touch.
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_WERK_AKTIV, tmp.AA_Aktiv(2));

            // All three analog outputs get the same AAType value.
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_TYP, tmp.AAType());
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_TYP, tmp.AAType());
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_TYP, tmp.AAType());
            
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.MODBUS_AKTIVE, tmp.IsModbusAktiv());
            data.SetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.IOL_PRESENT, tmp.IsIOLinkAktiv());

            // Runs last, after every parameter, including AA3, has been written.
            RefreshParameterWindow(view);
        }

        /// <summary>
        /// Commands for the left view's grid. Each one carries the grid or WPF event arguments as
        /// its parameter, so a handler can inspect the cell, sort or selection involved. The
        /// private setters mean only code in this class can assign them; bindings can only read
        /// them.
        /// </summary>
        public RelayCommand<EditModeStartingEventArgs> EditModeStartingCommand_Left { get; private set; }
        public RelayCommand<CellChangedEventArgs> CellChangedCommand_Left { get; private set; }
        public RelayCommand<SortingEventArgs> OnDataGridSortingCommand_Left { get; private set; }
        public RelayCommand<CellActivatingEventArgs> OnCellActivatingCommand_Left { get; private set; }
        public RelayCommand<CellActivatedEventArgs> OnCellActivatedCommand_Left { get; private set; }
        public RelayCommand<SelectedItemsChangingEventArgs> OnSelectedItemsChangingCommand_Left { get; private set; }
        /// <summary>
        /// Mouse commands take WPF MouseButtonEventArgs, which gives the handler the pressed button
        /// and the event's source.
        /// </summary>
        public RelayCommand<MouseButtonEventArgs> OnPreviewMouseLeftButtonDownCommand_Left { get; private set; }
        public RelayCommand<object> LabelPresenter_Loaded_Command_Left { get; private set; }
        /// <summary>
        /// Commands from here on take no parameter and are usually bound to buttons of the left
        /// view, such as connection handling, the simulation dialog and parameter confirmation.
        /// </summary>
        public RelayCommand OnMouseLeftButtonDown_Left_Command { get; private set; }
        public RelayCommand OnButtonSubMenuDataGridLeftCommand { get; private set; }
        public RelayCommand OnSimulationParameterLeftCommand { get; private set; }
        public RelayCommand OnDisconnectConnectionLeftCommand { get; private set; }
        public RelayCommand OnRescanUSBLeftCommand { get; private set; }
        public RelayCommand OnSwitchButtonLeftCommand { get; private set; }
        public RelayCommand NewOnSwitchButtonLeftCommand { get; private set; }
        public RelayCommand NewOffSwitchButtonLeftCommand { get; private set; }
        public RelayCommand OnParameterChangedConfirmLeftCommand { get; private set; }
        public RelayCommand OnParameterChangedResetLeftCommand { get; private set; }
        /// <summary>
        /// Text-change commands receive TextChangedEventArgs, so the handler can read the changed
        /// text box through the event's source.
        /// </summary>
        public RelayCommand<TextChangedEventArgs> OnParameterTextInputChangedLeftCommand { get; private set; }
        public RelayCommand<TextChangedEventArgs> OnNumberInput_TextChangedLeftCommand { get; private set; }
        /// <summary>
        /// Export and import commands for the left view's parameter set; they take no parameter.
        /// </summary>
        public RelayCommand OnExportParameterLeftCommand { get; private set; }
        public RelayCommand OnImportParameterLeftCommand { get; private set; }
        /// <summary>
        /// Receives the mouse event from a click on a parameter input field in the left view.
        /// </summary>
        public RelayCommand<MouseButtonEventArgs> OnClickParameterInputLeftCommand { get; private set; }
    }
}
