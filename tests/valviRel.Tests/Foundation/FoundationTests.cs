/*
 * Tests of the settings, localisation and utility layers. A value written through the Settings
 * wrapper must be readable from a freshly created designer instance. Resource lookups return
 * German texts and mark missing keys with '!'. Druckwert and Converter turn texts into numbers and
 * units, WildcardPattern matches file names, and FirmwareVersion is checked against a device
 * family.
 */
using System;
using valviRel.Application_Settings;
using valviRel.DeviceInfo;
using valviRel.Utilities;
using Xunit;
using L = valviRel.Localisation.Localisation;

namespace valviRel.Tests.Foundation
{
    public class SettingsTests
    {
        [Fact]
        public void ASettingWrittenThroughSettingsSurvivesAReload()
        {
            // The previous value is kept so the finally block can put it back; the write below is
            // stored, so without the restore the run would leave Option6 changed by 7.
            int old = Settings.Option6;
            try
            {
                Settings.Option6 = old + 7;
                // the designer class behind the wrappers is internal: a new instance loads as the program's next start would
                var designer = typeof(Settings).Assembly.GetType("valviRel.Application_Settings.Properties.Settings");
                // The second argument lets Activator use the non-public constructor; the new
                // instance reads its values anew rather than taking them from the wrapper's
                // instance, so the check below only passes if the write was stored.
                var next = (System.Configuration.ApplicationSettingsBase)Activator.CreateInstance(designer, true);
                Assert.Equal(old + 7, (int)next["Option6"]);
            }
            finally
            {
                Settings.Option6 = old;
            }
        }
    }

    public class LocalisationTests
    {
        [Fact]
        public void AKeyComesBackInGermanAndAMissingKeyIsMarked()
        {
            Assert.Equal("Konfig.-Datei (*.cfg)|*.cfg", L.GetString("CFG_FILES"));
            // A key absent from the resource comes back as the key wrapped in '!' rather than as
            // an empty text.
            Assert.Equal("!NO_SUCH_KEY!", L.GetString("NO_SUCH_KEY"));
        }

        /// <summary>
        /// A path part whose key the resource lacks comes back marked with '!', the same way
        /// GetString marks a missing key.
        /// </summary>
        [Fact]
        public void ParameterNamesAreLookedUpInTheirOwnResource()
        {
            // a DE90 menu path: each part is a de90_pdef key (blanks, '-' and '.' turned into '_')
            Assert.Equal(new[] { "Abgleich_Ausgang_1", "!Unbekannt!" },
                Converter.SplitPath("Abgleich Ausgang 1 › Unbekannt"));
            // CFG_FILES exists in the default resource (see above) but not in the EA1x parameter
            // resource, so naming that resource yields the marked key.
            Assert.Equal("!CFG_FILES!", L.GetString("CFG_FILES", L.RESOURCES.RESOURCE_EA1x_PARA));
        }
    }

    public class UtilitiesTests
    {
        [Fact]
        public void DruckwertConvertsAPressureBetweenUnits()
        {
            var p = new Druckwert("1.5 bar");
            Assert.Equal(UNIT_CLASS.PRESSURE, p.UnitClass);
            // 1 bar is 1000 mbar and 1 mbar is 100 Pa, so 1.5 bar gives 1500 mbar and 150000 Pa.
            Assert.Equal(1500.0, p.To_mbar, 6);
            Assert.Equal(150000.0, p.To_Pa, 6);
        }

        [Fact]
        public void OnlyPressuresAreConverted()
        {
            var t = new Druckwert("21.5 °C");
            Assert.Equal(UNIT_CLASS.TEMPERATURE, t.UnitClass);
            // A value that is no pressure passes through To_mbar unchanged: 21.5 stays 21.5.
            Assert.Equal(21.5, t.To_mbar, 6);
            // a unit with a digit, written without a blank
            var f = new Druckwert("12.5m3/h");
            Assert.Equal(UNIT_CLASS.FLOW_M3_H, f.UnitClass);
            Assert.Equal(12.5, f.PValue, 6);
        }

        [Fact]
        public void HexTextsAboveTheSignedRangeAndDecimalCommasConvert()
        {
            // 0x80000001 is 2147483649, above Int32's maximum of 2147483647, so the text must not
            // be read as a signed 32-bit value.
            Assert.Equal(2147483649.0, Converter.StringToDouble("0x80000001"));
            // A decimal comma and a decimal point give the same integer result.
            Assert.Equal(Converter.StringToInt32("1.5"), Converter.StringToInt32("1,5"));
        }

        [Fact]
        public void WildcardPatternMatchesAndRejects()
        {
            // '?' matches one character and '*' any run: DE90_left.cfg matches with '0' for '?'
            // and '_left' for '*', while EA15.cfg already differs at its first character.
            var w = new WildcardPattern("DE9?*.cfg");
            Assert.True(w.IsMatch("DE90_left.cfg"));
            Assert.False(w.IsMatch("EA15.cfg"));
            // A backslash makes the following '*' literal, so a\*b matches only a*b and not axb.
            Assert.True(new WildcardPattern(@"a\*b").IsMatch("a*b"));
            Assert.False(new WildcardPattern(@"a\*b").IsMatch("axb"));
        }
    }

    public class FirmwareVersionTests
    {
        [Fact]
        public void SaysWhetherADevicesFirmwareIsSupported()
        {
            var ea15 = new SupportedDevices("EA15");
            // The newest version named in the settings must itself count as supported, as must an
            // older one such as 1.28, while 9.99 must be rejected.
            string latest = Settings.LastestSupportedFirmwareVersion;
            Assert.True(new FirmwareVersion(latest).IsFirmwareVersionSupported(ea15));
            Assert.True(new FirmwareVersion("1.28").IsFirmwareVersionSupported(ea15));
            Assert.False(new FirmwareVersion("9.99").IsFirmwareVersionSupported(ea15));
        }
    }
}
