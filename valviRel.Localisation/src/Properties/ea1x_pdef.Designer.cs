namespace valviRel.Localisation.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ea1x_pdef {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ea1x_pdef() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("valviRel.Localisation.Properties.ea1x_pdef", typeof(ea1x_pdef).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string _01_Analogausgang_1 {
            get {
                return ResourceManager.GetString("01_Analogausgang_1", resourceCulture);
            }
        }
        
        public static string _01_Analogeingang_1 {
            get {
                return ResourceManager.GetString("01_Analogeingang_1", resourceCulture);
            }
        }
        
        public static string _01_Anzeigeoptionen {
            get {
                return ResourceManager.GetString("01_Anzeigeoptionen", resourceCulture);
            }
        }
        
        public static string _01_Eingang_1 {
            get {
                return ResourceManager.GetString("01_Eingang_1", resourceCulture);
            }
        }
        
        public static string _01_Meldungen {
            get {
                return ResourceManager.GetString("01_Meldungen", resourceCulture);
            }
        }
        
        public static string _01_Schaltausgang_1 {
            get {
                return ResourceManager.GetString("01_Schaltausgang_1", resourceCulture);
            }
        }
        
        public static string _01_Schaltausgänge {
            get {
                return ResourceManager.GetString("01_Schaltausgänge", resourceCulture);
            }
        }
        
        public static string _01_Sprache {
            get {
                return ResourceManager.GetString("01_Sprache", resourceCulture);
            }
        }
        
        public static string _01_Temperatur {
            get {
                return ResourceManager.GetString("01_Temperatur", resourceCulture);
            }
        }
        
        public static string _02_Analogausgang_2 {
            get {
                return ResourceManager.GetString("02_Analogausgang_2", resourceCulture);
            }
        }
        
        public static string _02_Analogeingang_2 {
            get {
                return ResourceManager.GetString("02_Analogeingang_2", resourceCulture);
            }
        }
        
        public static string _02_Digital_IO {
            get {
                return ResourceManager.GetString("02_Digital_IO", resourceCulture);
            }
        }
        
        public static string _02_Eingang_1 {
            get {
                return ResourceManager.GetString("02_Eingang_1", resourceCulture);
            }
        }
        
        public static string _02_Eingang_2 {
            get {
                return ResourceManager.GetString("02_Eingang_2", resourceCulture);
            }
        }
        
        public static string _02_Eingangssignal {
            get {
                return ResourceManager.GetString("02_Eingangssignal", resourceCulture);
            }
        }
        
        public static string _02_Feuchte {
            get {
                return ResourceManager.GetString("02_Feuchte", resourceCulture);
            }
        }
        
        public static string _02_Schaltausgang_2 {
            get {
                return ResourceManager.GetString("02_Schaltausgang_2", resourceCulture);
            }
        }
        
        public static string _03_Analogausgang_3 {
            get {
                return ResourceManager.GetString("03_Analogausgang_3", resourceCulture);
            }
        }
        
        public static string _03_Analogeingang_3 {
            get {
                return ResourceManager.GetString("03_Analogeingang_3", resourceCulture);
            }
        }
        
        public static string _03_Eingang_2 {
            get {
                return ResourceManager.GetString("03_Eingang_2", resourceCulture);
            }
        }
        
        public static string _03_Eingang_3 {
            get {
                return ResourceManager.GetString("03_Eingang_3", resourceCulture);
            }
        }
        
        public static string _03_Kennlinie {
            get {
                return ResourceManager.GetString("03_Kennlinie", resourceCulture);
            }
        }
        
        public static string _03_Schaltausgang_3 {
            get {
                return ResourceManager.GetString("03_Schaltausgang_3", resourceCulture);
            }
        }
        
        public static string _04_Analogausgang_4 {
            get {
                return ResourceManager.GetString("04_Analogausgang_4", resourceCulture);
            }
        }
        
        public static string _04_Analogeingang_4 {
            get {
                return ResourceManager.GetString("04_Analogeingang_4", resourceCulture);
            }
        }
        
        public static string _04_Eingang_3 {
            get {
                return ResourceManager.GetString("04_Eingang_3", resourceCulture);
            }
        }
        
        public static string _04_Eingang_4 {
            get {
                return ResourceManager.GetString("04_Eingang_4", resourceCulture);
            }
        }
        
        public static string _04_Offsetkorrektur {
            get {
                return ResourceManager.GetString("04_Offsetkorrektur", resourceCulture);
            }
        }
        
        public static string _04_Schaltausgang_4 {
            get {
                return ResourceManager.GetString("04_Schaltausgang_4", resourceCulture);
            }
        }
        
        public static string _05_Eingang_4 {
            get {
                return ResourceManager.GetString("05_Eingang_4", resourceCulture);
            }
        }
        
        public static string _05_Ereignis_Log {
            get {
                return ResourceManager.GetString("05_Ereignis_Log", resourceCulture);
            }
        }
        
        public static string _05_Messwertdarstellung {
            get {
                return ResourceManager.GetString("05_Messwertdarstellung", resourceCulture);
            }
        }
        
        public static string _05_MODBUS_Slave {
            get {
                return ResourceManager.GetString("05_MODBUS_Slave", resourceCulture);
            }
        }
        
        public static string _06_Farbwechsel {
            get {
                return ResourceManager.GetString("06_Farbwechsel", resourceCulture);
            }
        }
        
        public static string _07_Akustischer_Alarm {
            get {
                return ResourceManager.GetString("07_Akustischer_Alarm", resourceCulture);
            }
        }
        
        public static string A_ANZEIGE {
            get {
                return ResourceManager.GetString("A_ANZEIGE", resourceCulture);
            }
        }
        
        public static string Ablauf_Quittierung {
            get {
                return ResourceManager.GetString("Ablauf_Quittierung", resourceCulture);
            }
        }
        
        public static string Abmeldung_nach {
            get {
                return ResourceManager.GetString("Abmeldung_nach", resourceCulture);
            }
        }
        
        public static string Abtastrate {
            get {
                return ResourceManager.GetString("Abtastrate", resourceCulture);
            }
        }
        
        public static string AcousticAlarm {
            get {
                return ResourceManager.GetString("AcousticAlarm", resourceCulture);
            }
        }
        
        public static string Alarm {
            get {
                return ResourceManager.GetString("Alarm", resourceCulture);
            }
        }
        
        public static string Alarm_high {
            get {
                return ResourceManager.GetString("Alarm_high", resourceCulture);
            }
        }
        
        public static string Alarm_low {
            get {
                return ResourceManager.GetString("Alarm_low", resourceCulture);
            }
        }
        
        public static string Änderung_Parameter {
            get {
                return ResourceManager.GetString("Änderung_Parameter", resourceCulture);
            }
        }
        
        public static string Anzahl_Wertepaare {
            get {
                return ResourceManager.GetString("Anzahl_Wertepaare", resourceCulture);
            }
        }
        
        public static string Anzeige_Statuszeile {
            get {
                return ResourceManager.GetString("Anzeige_Statuszeile", resourceCulture);
            }
        }
        
        public static string Ausgang_max_Spannung {
            get {
                return ResourceManager.GetString("Ausgang_max_Spannung", resourceCulture);
            }
        }
        
        public static string Ausgang_max_Strom {
            get {
                return ResourceManager.GetString("Ausgang_max_Strom", resourceCulture);
            }
        }
        
        public static string Ausgang_min_Spannung {
            get {
                return ResourceManager.GetString("Ausgang_min_Spannung", resourceCulture);
            }
        }
        
        public static string Ausgang_min_Strom {
            get {
                return ResourceManager.GetString("Ausgang_min_Strom", resourceCulture);
            }
        }
        
        public static string Ausschaltpunkt_Fenster_min {
            get {
                return ResourceManager.GetString("Ausschaltpunkt_Fenster_min", resourceCulture);
            }
        }
        
        public static string B_SCHALTAUSGÄNGE {
            get {
                return ResourceManager.GetString("B_SCHALTAUSGÄNGE", resourceCulture);
            }
        }
        
        public static string Baudrate {
            get {
                return ResourceManager.GetString("Baudrate", resourceCulture);
            }
        }
        
        public static string Begrenzung {
            get {
                return ResourceManager.GetString("Begrenzung", resourceCulture);
            }
        }
        
        public static string Begrenzung_max_Spannung {
            get {
                return ResourceManager.GetString("Begrenzung_max_Spannung", resourceCulture);
            }
        }
        
        public static string Begrenzung_max_Strom {
            get {
                return ResourceManager.GetString("Begrenzung_max_Strom", resourceCulture);
            }
        }
        
        public static string Begrenzung_min_Spannung {
            get {
                return ResourceManager.GetString("Begrenzung_min_Spannung", resourceCulture);
            }
        }
        
        public static string Begrenzung_min_Strom {
            get {
                return ResourceManager.GetString("Begrenzung_min_Strom", resourceCulture);
            }
        }
        
        public static string Bezeichnung {
            get {
                return ResourceManager.GetString("Bezeichnung", resourceCulture);
            }
        }
        
        public static string C_EINGÄNGE {
            get {
                return ResourceManager.GetString("C_EINGÄNGE", resourceCulture);
            }
        }
        
        public static string D_AUSGÄNGE {
            get {
                return ResourceManager.GetString("D_AUSGÄNGE", resourceCulture);
            }
        }
        
        public static string Dämpfung {
            get {
                return ResourceManager.GetString("Dämpfung", resourceCulture);
            }
        }
        
        public static string DARSTELLUNG {
            get {
                return ResourceManager.GetString("DARSTELLUNG", resourceCulture);
            }
        }
        
        public static string Darstellungsart {
            get {
                return ResourceManager.GetString("Darstellungsart", resourceCulture);
            }
        }
        
        public static string Datenlogger {
            get {
                return ResourceManager.GetString("Datenlogger", resourceCulture);
            }
        }
        
        public static string E_DATENLOGGER {
            get {
                return ResourceManager.GetString("E_DATENLOGGER", resourceCulture);
            }
        }
        
        public static string Eingang {
            get {
                return ResourceManager.GetString("Eingang", resourceCulture);
            }
        }
        
        public static string Eingangssignal {
            get {
                return ResourceManager.GetString("Eingangssignal", resourceCulture);
            }
        }
        
        public static string Einheit_Lin {
            get {
                return ResourceManager.GetString("Einheit_Lin", resourceCulture);
            }
        }
        
        public static string Einheit_Rad_Durchfl_Diff {
            get {
                return ResourceManager.GetString("Einheit_Rad_Durchfl_Diff", resourceCulture);
            }
        }
        
        public static string Einheit_Verschmutzung {
            get {
                return ResourceManager.GetString("Einheit_Verschmutzung", resourceCulture);
            }
        }
        
        public static string Einschaltpunkt_Fenster_max {
            get {
                return ResourceManager.GetString("Einschaltpunkt_Fenster_max", resourceCulture);
            }
        }
        
        public static string Endianess {
            get {
                return ResourceManager.GetString("Endianess", resourceCulture);
            }
        }
        
        public static string Ereignis_Log {
            get {
                return ResourceManager.GetString("Ereignis_Log", resourceCulture);
            }
        }
        
        public static string F_SYSTEM {
            get {
                return ResourceManager.GetString("F_SYSTEM", resourceCulture);
            }
        }
        
        public static string Farbschema {
            get {
                return ResourceManager.GetString("Farbschema", resourceCulture);
            }
        }
        
        public static string Farbwechsel {
            get {
                return ResourceManager.GetString("Farbwechsel", resourceCulture);
            }
        }
        
        public static string Fehlersignal_Spannung {
            get {
                return ResourceManager.GetString("Fehlersignal_Spannung", resourceCulture);
            }
        }
        
        public static string Fehlersignal_Strom {
            get {
                return ResourceManager.GetString("Fehlersignal_Strom", resourceCulture);
            }
        }
        
        public static string FlexInvert {
            get {
                return ResourceManager.GetString("FlexInvert", resourceCulture);
            }
        }
        
        public static string Format_Datum {
            get {
                return ResourceManager.GetString("Format_Datum", resourceCulture);
            }
        }
        
        public static string Gerätebezeichnung {
            get {
                return ResourceManager.GetString("Gerätebezeichnung", resourceCulture);
            }
        }
        
        public static string Gerätestart {
            get {
                return ResourceManager.GetString("Gerätestart", resourceCulture);
            }
        }
        
        public static string Grenzwertlinien {
            get {
                return ResourceManager.GetString("Grenzwertlinien", resourceCulture);
            }
        }
        
        public static string Grenzwertschwellen {
            get {
                return ResourceManager.GetString("Grenzwertschwellen", resourceCulture);
            }
        }
        
        public static string Helligkeit {
            get {
                return ResourceManager.GetString("Helligkeit", resourceCulture);
            }
        }
        
        public static string Hilfslinien {
            get {
                return ResourceManager.GetString("Hilfslinien", resourceCulture);
            }
        }
        
        public static string Hysterese {
            get {
                return ResourceManager.GetString("Hysterese", resourceCulture);
            }
        }
        
        public static string k_Faktor {
            get {
                return ResourceManager.GetString("k_Faktor", resourceCulture);
            }
        }
        
        public static string Kanal_DP {
            get {
                return ResourceManager.GetString("Kanal_DP", resourceCulture);
            }
        }
        
        public static string Kanal1 {
            get {
                return ResourceManager.GetString("Kanal1", resourceCulture);
            }
        }
        
        public static string Kanal1V {
            get {
                return ResourceManager.GetString("Kanal1V", resourceCulture);
            }
        }
        
        public static string Kanal2 {
            get {
                return ResourceManager.GetString("Kanal2", resourceCulture);
            }
        }
        
        public static string Kanal2V {
            get {
                return ResourceManager.GetString("Kanal2V", resourceCulture);
            }
        }
        
        public static string Kanal3 {
            get {
                return ResourceManager.GetString("Kanal3", resourceCulture);
            }
        }
        
        public static string Kanal4 {
            get {
                return ResourceManager.GetString("Kanal4", resourceCulture);
            }
        }
        
        public static string KanalX {
            get {
                return ResourceManager.GetString("KanalX", resourceCulture);
            }
        }
        
        public static string KanalY {
            get {
                return ResourceManager.GetString("KanalY", resourceCulture);
            }
        }
        
        public static string Kennlinien_Funktion {
            get {
                return ResourceManager.GetString("Kennlinien_Funktion", resourceCulture);
            }
        }
        
        public static string Konfiguration {
            get {
                return ResourceManager.GetString("Konfiguration", resourceCulture);
            }
        }
        
        public static string KontaktTyp {
            get {
                return ResourceManager.GetString("KontaktTyp", resourceCulture);
            }
        }
        
        public static string Korrekturwert {
            get {
                return ResourceManager.GetString("Korrekturwert", resourceCulture);
            }
        }
        
        public static string Max_dP_Sauber {
            get {
                return ResourceManager.GetString("Max_dP_Sauber", resourceCulture);
            }
        }
        
        public static string Max_dP_verschmutzt {
            get {
                return ResourceManager.GetString("Max_dP_verschmutzt", resourceCulture);
            }
        }
        
        public static string Max_Volumenstrom {
            get {
                return ResourceManager.GetString("Max_Volumenstrom", resourceCulture);
            }
        }
        
        public static string Meldung_high_gelb {
            get {
                return ResourceManager.GetString("Meldung_high_gelb", resourceCulture);
            }
        }
        
        public static string Meldung_high_rot {
            get {
                return ResourceManager.GetString("Meldung_high_rot", resourceCulture);
            }
        }
        
        public static string Meldung_low_gelb {
            get {
                return ResourceManager.GetString("Meldung_low_gelb", resourceCulture);
            }
        }
        
        public static string Meldung_low_rot {
            get {
                return ResourceManager.GetString("Meldung_low_rot", resourceCulture);
            }
        }
        
        public static string Meldung_ok_grün {
            get {
                return ResourceManager.GetString("Meldung_ok_grün", resourceCulture);
            }
        }
        
        public static string Meldungen {
            get {
                return ResourceManager.GetString("Meldungen", resourceCulture);
            }
        }
        
        public static string Messbereich_Lin_Anfang {
            get {
                return ResourceManager.GetString("Messbereich_Lin_Anfang", resourceCulture);
            }
        }
        
        public static string Messbereich_Lin_Ende {
            get {
                return ResourceManager.GetString("Messbereich_Lin_Ende", resourceCulture);
            }
        }
        
        public static string Messbereich_Rad_Durchfl_Diff_Anfang {
            get {
                return ResourceManager.GetString("Messbereich_Rad_Durchfl_Diff_Anfang", resourceCulture);
            }
        }
        
        public static string Messbereich_Rad_Durchfl_Diff_Ende {
            get {
                return ResourceManager.GetString("Messbereich_Rad_Durchfl_Diff_Ende", resourceCulture);
            }
        }
        
        public static string MODBUS_Adresse {
            get {
                return ResourceManager.GetString("MODBUS_Adresse", resourceCulture);
            }
        }
        
        public static string Modus {
            get {
                return ResourceManager.GetString("Modus", resourceCulture);
            }
        }
        
        public static string Nachkommastellen {
            get {
                return ResourceManager.GetString("Nachkommastellen", resourceCulture);
            }
        }
        
        public static string Näherung {
            get {
                return ResourceManager.GetString("Näherung", resourceCulture);
            }
        }
        
        public static string Nullpunktfenster {
            get {
                return ResourceManager.GetString("Nullpunktfenster", resourceCulture);
            }
        }
        
        public static string OFF_TEXT {
            get {
                return ResourceManager.GetString("OFF_TEXT", resourceCulture);
            }
        }
        
        public static string Offsetkorrektur {
            get {
                return ResourceManager.GetString("Offsetkorrektur", resourceCulture);
            }
        }
        
        public static string Passwort_Admin {
            get {
                return ResourceManager.GetString("Passwort_Admin", resourceCulture);
            }
        }
        
        public static string Passwort_Expert {
            get {
                return ResourceManager.GetString("Passwort_Expert", resourceCulture);
            }
        }
        
        public static string Passwort_Quittierung {
            get {
                return ResourceManager.GetString("Passwort_Quittierung", resourceCulture);
            }
        }
        
        public static string Passwort_Supervisor {
            get {
                return ResourceManager.GetString("Passwort_Supervisor", resourceCulture);
            }
        }
        
        public static string Passwort_View {
            get {
                return ResourceManager.GetString("Passwort_View", resourceCulture);
            }
        }
        
        public static string Quittierung {
            get {
                return ResourceManager.GetString("Quittierung", resourceCulture);
            }
        }
        
        public static string Sammelalarm {
            get {
                return ResourceManager.GetString("Sammelalarm", resourceCulture);
            }
        }
        
        public static string Sammelalarm_Meldung {
            get {
                return ResourceManager.GetString("Sammelalarm_Meldung", resourceCulture);
            }
        }
        
        public static string Sammelalarm_Titel {
            get {
                return ResourceManager.GetString("Sammelalarm_Titel", resourceCulture);
            }
        }
        
        public static string Schaltausgang1 {
            get {
                return ResourceManager.GetString("Schaltausgang1", resourceCulture);
            }
        }
        
        public static string Schaltausgang2 {
            get {
                return ResourceManager.GetString("Schaltausgang2", resourceCulture);
            }
        }
        
        public static string Schaltausgang3 {
            get {
                return ResourceManager.GetString("Schaltausgang3", resourceCulture);
            }
        }
        
        public static string Schaltausgang4 {
            get {
                return ResourceManager.GetString("Schaltausgang4", resourceCulture);
            }
        }
        
        public static string Schaltfunktion {
            get {
                return ResourceManager.GetString("Schaltfunktion", resourceCulture);
            }
        }
        
        public static string Schaltstatus {
            get {
                return ResourceManager.GetString("Schaltstatus", resourceCulture);
            }
        }
        
        public static string Schaltverzögerung {
            get {
                return ResourceManager.GetString("Schaltverzögerung", resourceCulture);
            }
        }
        
        public static string Schwelle_high_AUS {
            get {
                return ResourceManager.GetString("Schwelle_high_AUS", resourceCulture);
            }
        }
        
        public static string Schwelle_high_EIN {
            get {
                return ResourceManager.GetString("Schwelle_high_EIN", resourceCulture);
            }
        }
        
        public static string Schwelle_high_gelb {
            get {
                return ResourceManager.GetString("Schwelle_high_gelb", resourceCulture);
            }
        }
        
        public static string Schwelle_high_rot {
            get {
                return ResourceManager.GetString("Schwelle_high_rot", resourceCulture);
            }
        }
        
        public static string Schwelle_low_AUS {
            get {
                return ResourceManager.GetString("Schwelle_low_AUS", resourceCulture);
            }
        }
        
        public static string Schwelle_low_EIN {
            get {
                return ResourceManager.GetString("Schwelle_low_EIN", resourceCulture);
            }
        }
        
        public static string Schwelle_low_gelb {
            get {
                return ResourceManager.GetString("Schwelle_low_gelb", resourceCulture);
            }
        }
        
        public static string Schwelle_low_rot {
            get {
                return ResourceManager.GetString("Schwelle_low_rot", resourceCulture);
            }
        }
        
        public static string Schwelle_ok_grün {
            get {
                return ResourceManager.GetString("Schwelle_ok_grün", resourceCulture);
            }
        }
        
        public static string SensorSeriennummer {
            get {
                return ResourceManager.GetString("SensorSeriennummer", resourceCulture);
            }
        }
        
        public static string SOMMER_WINTERZEIT {
            get {
                return ResourceManager.GetString("SOMMER_WINTERZEIT", resourceCulture);
            }
        }
        
        public static string Spannungssignal_Max {
            get {
                return ResourceManager.GetString("Spannungssignal_Max", resourceCulture);
            }
        }
        
        public static string Spannungssignal_Min {
            get {
                return ResourceManager.GetString("Spannungssignal_Min", resourceCulture);
            }
        }
        
        public static string Sprache {
            get {
                return ResourceManager.GetString("Sprache", resourceCulture);
            }
        }
        
        public static string Stromsignal_Max {
            get {
                return ResourceManager.GetString("Stromsignal_Max", resourceCulture);
            }
        }
        
        public static string Stromsignal_Min {
            get {
                return ResourceManager.GetString("Stromsignal_Min", resourceCulture);
            }
        }
        
        public static string T_35 {
            get {
                return ResourceManager.GetString("T_35", resourceCulture);
            }
        }
        
        public static string Tabelle {
            get {
                return ResourceManager.GetString("Tabelle", resourceCulture);
            }
        }
        
        public static string Touch_sperren_nach {
            get {
                return ResourceManager.GetString("Touch_sperren_nach", resourceCulture);
            }
        }
        
        public static string Typ {
            get {
                return ResourceManager.GetString("Typ", resourceCulture);
            }
        }
        
        public static string V_Nullpunktfenster {
            get {
                return ResourceManager.GetString("V_Nullpunktfenster", resourceCulture);
            }
        }
        
        public static string Verzögerung {
            get {
                return ResourceManager.GetString("Verzögerung", resourceCulture);
            }
        }
        
        public static string Verzögerung_erweitert {
            get {
                return ResourceManager.GetString("Verzögerung_erweitert", resourceCulture);
            }
        }
        
        public static string Verzögerung_high {
            get {
                return ResourceManager.GetString("Verzögerung_high", resourceCulture);
            }
        }
        
        public static string Verzögerung_low {
            get {
                return ResourceManager.GetString("Verzögerung_low", resourceCulture);
            }
        }
        
        public static string Verzögerung2 {
            get {
                return ResourceManager.GetString("Verzögerung2", resourceCulture);
            }
        }
        
        public static string Verzögerung3 {
            get {
                return ResourceManager.GetString("Verzögerung3", resourceCulture);
            }
        }
        
        public static string Vorkommastellen {
            get {
                return ResourceManager.GetString("Vorkommastellen", resourceCulture);
            }
        }
        
        public static string Vorzeichnunterdrückung {
            get {
                return ResourceManager.GetString("Vorzeichnunterdrückung", resourceCulture);
            }
        }
        
        public static string Wert_anzeigen {
            get {
                return ResourceManager.GetString("Wert_anzeigen", resourceCulture);
            }
        }
        
        public static string Zuordnung {
            get {
                return ResourceManager.GetString("Zuordnung", resourceCulture);
            }
        }
    }
}
