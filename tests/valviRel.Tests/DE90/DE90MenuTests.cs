using System.Linq;
using valviRel.common_lib.Model;
using valviRel.de90_support_lib.Model;
using valviRel.DeviceInfo;
using valviRel.UserAuthentification;
using Xunit;
using static valviRel.Localisation.Localisation;
using P = valviRel.de90_support_lib.Model.DE90_ParameterListe.DE90_PARAMETER_LISTE;

namespace valviRel.Tests.DE90
{
    /// <summary>
    /// The parameter tree and the shown option texts of the offline reference data (DE90FileTests.Open). DE90_Model's
    /// BuildTreeMenu makes the menu with a model, whose DataValid asks the view model (WPF types): the test gives the
    /// menu its model after construction and calls DE90_TreeMenu.BuildTreeMenu, as DE90_Model.BuildTreeMenu does.
    /// </summary>
    public class DE90MenuTests
    {
        [Fact]
        public void BuildTreeMenu_FromTheShippedDefinitions_HoldsTheUserAndManufacturerBranches()
        {
            DE90_Model model = new DE90_Model();
            model.SetParameterData(enums.VIEWS.LEFT, DE90FileTests.Open("", DE90FileTests.OfflineBlocks));
            DE90_TreeMenu tree = new DE90_TreeMenu(null, enums.VIEWS.LEFT);
            tree.ParameterModel = model;

            AsManufacturer(() => tree.BuildTreeMenu(enums.VIEWS.LEFT, new DE90_ParameterDefine(Application_Settings.Settings.ParameterDefineFileDE90)));

            Assert.Equal(new[] { "Schnellzugriff", "Parametrierung", "Login", "Werksabgleich" }.Select(n => LocalisationParameter(n)),
                tree.TreeMenuItems.Select(t => t.Name));
            Assert.NotNull(tree.FindTreeMenuItem(null, MenuPathLocalisation("Parametrierung › Kanal 1 › Messung K1")));
            Assert.NotNull(tree.FindTreeMenuItem(null, MenuPathLocalisation("Parametrierung › Anzeige › Sprache")));
            Assert.NotNull(tree.FindTreeMenuItem(null, MenuPathLocalisation("Werksabgleich › Eingang 1 › Sensortyp E1")));
        }

        [Fact]
        public void DisplayValue_OfAListParameter_IsItsOptionText()
        {
            DE90_Parameter_DataClass data = DE90FileTests.Open("", DE90FileTests.OfflineBlocks);

            ErrorStatus status;
            Assert.Equal("Deutsch", data.GetDisplayValue(P.LANGUAGE, out status));
        }

        [Fact]
        public void TimeEnteredWithAFraction_IsStoredScaledAndNotCut()
        {
            DE90_Parameter_DataClass data = DE90FileTests.Open("", DE90FileTests.OfflineBlocks);

            ErrorStatus status;
            Assert.Equal("1250", data.SetParameterFromDisplayValue(P.SP1_VERZOEGERUNG, "1.25", out status));
        }

        [Fact]
        public void SavedModel_KeepsTheAccessLevelOfTheLogin()
        {
            var info = new System.Runtime.Serialization.SerializationInfo(typeof(DE90_Model), new System.Runtime.Serialization.FormatterConverter());
            AsManufacturer(() => new DE90_Model().GetObjectData(info, new System.Runtime.Serialization.StreamingContext()));

            Assert.Equal(5, info.GetInt32("AccLevel"));     // the manufacturer's device index
        }

        /// <summary>
        /// The list editor's OK and the dynamic filter store a list value by looking the shown text up
        /// (GetComboBoxIndexFromString, through RESOURCES.RESSTRINGS): every text GetComboValueList shows must be found.
        /// </summary>
        [Fact]
        public void ListTexts_AsShown_AreFoundByTheConfirmLookup()
        {
            DE90_Parameter_DataClass data = DE90FileTests.Open("", DE90FileTests.OfflineBlocks);
            DE90_ParameterDefine define = new DE90_ParameterDefine(Application_Settings.Settings.ParameterDefineFileDE90);
            for (int i = 0; i < define.ParameterDefinesCount; i++)
            {
                P p = define.GetParameterIndex(i);
                DE90_ParameterDefineItem item = define.GetParameterDefineFromParameterIndex((int)p);
                if (item.EditType != DE90_ParameterDefine.EDIT_TYPE_LIST.COMBO_EDITOR || item.StringList == null)
                    continue;
                string[] lookup = LocalisationStringListParameterValue(item.StringList.ToArray(), RESOURCES.RESSTRINGS);
                string name;
                foreach (string shown in data.GetComboValueList(p, out name))
                    Assert.True(lookup.Contains(shown), p + ": " + shown);
            }
        }

        /// <summary>Runs the action logged in on the device as the DE90 manufacturer, then restores the login.</summary>
        internal static void AsManufacturer(System.Action action)
        {
            var method = LoginUserClass.LoginMethod;
            var device = LoginUserClass.DeviceType;
            var user = LoginUserClass.UserIndex;
            LoginUserClass.LoginMethod = UserAuthentication.LoginMethodeList.DEVICE;
            LoginUserClass.DeviceType = SupportedDevices.DeviceList.DE90;
            LoginUserClass.UserIndex = LoginUserClass.AccessLevels.DE90_USER_MANUFACTURER;
            try
            {
                action();
            }
            finally
            {
                LoginUserClass.LoginMethod = method;
                LoginUserClass.DeviceType = device;
                LoginUserClass.UserIndex = user;
            }
        }
    }
}
