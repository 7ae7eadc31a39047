namespace valviRel.Localisation.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class de90_pdefOptions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal de90_pdefOptions() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("valviRel.Localisation.Properties.de90_pdefOptions", typeof(de90_pdefOptions).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fenster ähnelt.
        /// </summary>
        public static string Fenster {
            get {
                return ResourceManager.GetString("Fenster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 0_-_10_V ähnelt.
        /// </summary>
        public static string TEXT_0_____10_V {
            get {
                return ResourceManager.GetString("TEXT_0_____10_V", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 19200 ähnelt.
        /// </summary>
        public static string TEXT_19200 {
            get {
                return ResourceManager.GetString("TEXT_19200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 2 ähnelt.
        /// </summary>
        public static string TEXT_2 {
            get {
                return ResourceManager.GetString("TEXT_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 30 ähnelt.
        /// </summary>
        public static string TEXT_30 {
            get {
                return ResourceManager.GetString("TEXT_30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 7 ähnelt.
        /// </summary>
        public static string TEXT_7 {
            get {
                return ResourceManager.GetString("TEXT_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 8_E_1 ähnelt.
        /// </summary>
        public static string TEXT_8_E_1 {
            get {
                return ResourceManager.GetString("TEXT_8_E_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ABS_FEUCHTE ähnelt.
        /// </summary>
        public static string TEXT_ABS_FEUCHTE {
            get {
                return ResourceManager.GetString("TEXT_ABS_FEUCHTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Absolute_Feuchte ähnelt.
        /// </summary>
        public static string TEXT_Absolute_Feuchte {
            get {
                return ResourceManager.GetString("TEXT_Absolute_Feuchte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Administration ähnelt.
        /// </summary>
        public static string TEXT_Administration {
            get {
                return ResourceManager.GetString("TEXT_Administration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle_Kanäle ähnelt.
        /// </summary>
        public static string TEXT_Alle_Kanäle {
            get {
                return ResourceManager.GetString("TEXT_Alle_Kanäle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AMS_9515 ähnelt.
        /// </summary>
        public static string TEXT_AMS_9515 {
            get {
                return ResourceManager.GetString("TEXT_AMS_9515", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AUS ähnelt.
        /// </summary>
        public static string TEXT_AUS {
            get {
                return ResourceManager.GetString("TEXT_AUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die begrenzt ähnelt.
        /// </summary>
        public static string TEXT_begrenzt {
            get {
                return ResourceManager.GetString("TEXT_begrenzt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzer_aktiv ähnelt.
        /// </summary>
        public static string TEXT_Benutzer_aktiv {
            get {
                return ResourceManager.GetString("TEXT_Benutzer_aktiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzer_verwalten ähnelt.
        /// </summary>
        public static string TEXT_Benutzer_verwalten {
            get {
                return ResourceManager.GetString("TEXT_Benutzer_verwalten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzerverwaltung ähnelt.
        /// </summary>
        public static string TEXT_Benutzerverwaltung {
            get {
                return ResourceManager.GetString("TEXT_Benutzerverwaltung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        public static string TEXT_Bezeichnung {
            get {
                return ResourceManager.GetString("TEXT_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Big_Endian ähnelt.
        /// </summary>
        public static string TEXT_Big_Endian {
            get {
                return ResourceManager.GetString("TEXT_Big_Endian", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die cfm ähnelt.
        /// </summary>
        public static string TEXT_cfm {
            get {
                return ResourceManager.GetString("TEXT_cfm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Comefri ähnelt.
        /// </summary>
        public static string TEXT_Comefri {
            get {
                return ResourceManager.GetString("TEXT_Comefri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum_Uhrzeit ähnelt.
        /// </summary>
        public static string TEXT_Datum_Uhrzeit {
            get {
                return ResourceManager.GetString("TEXT_Datum_Uhrzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DE90 ähnelt.
        /// </summary>
        public static string TEXT_DE90 {
            get {
                return ResourceManager.GetString("TEXT_DE90", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deaktiv ähnelt.
        /// </summary>
        public static string TEXT_Deaktiv {
            get {
                return ResourceManager.GetString("TEXT_Deaktiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Default ähnelt.
        /// </summary>
        public static string TEXT_Default {
            get {
                return ResourceManager.GetString("TEXT_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deutsch ähnelt.
        /// </summary>
        public static string TEXT_Deutsch {
            get {
                return ResourceManager.GetString("TEXT_Deutsch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Differenz ähnelt.
        /// </summary>
        public static string TEXT_Differenz {
            get {
                return ResourceManager.GetString("TEXT_Differenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Differenz_Durchfluss ähnelt.
        /// </summary>
        public static string TEXT_Differenz_Durchfluss {
            get {
                return ResourceManager.GetString("TEXT_Differenz_Durchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Differenz_Tabelle ähnelt.
        /// </summary>
        public static string TEXT_Differenz_Tabelle {
            get {
                return ResourceManager.GetString("TEXT_Differenz_Tabelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchfluss ähnelt.
        /// </summary>
        public static string TEXT_Durchfluss {
            get {
                return ResourceManager.GetString("TEXT_Durchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dyn__Filterüberwachung ähnelt.
        /// </summary>
        public static string TEXT_Dyn__Filterüberwachung {
            get {
                return ResourceManager.GetString("TEXT_Dyn__Filterüberwachung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EBM_Papst ähnelt.
        /// </summary>
        public static string TEXT_EBM_Papst {
            get {
                return ResourceManager.GetString("TEXT_EBM_Papst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EIN ähnelt.
        /// </summary>
        public static string TEXT_EIN {
            get {
                return ResourceManager.GetString("TEXT_EIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingang ähnelt.
        /// </summary>
        public static string TEXT_Eingang {
            get {
                return ResourceManager.GetString("TEXT_Eingang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Englisch ähnelt.
        /// </summary>
        public static string TEXT_Englisch {
            get {
                return ResourceManager.GetString("TEXT_Englisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enthalpie ähnelt.
        /// </summary>
        public static string TEXT_Enthalpie {
            get {
                return ResourceManager.GetString("TEXT_Enthalpie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Farbschema1_dunkel ähnelt.
        /// </summary>
        public static string TEXT_Farbschema1_dunkel {
            get {
                return ResourceManager.GetString("TEXT_Farbschema1_dunkel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Farbschema2_hell ähnelt.
        /// </summary>
        public static string TEXT_Farbschema2_hell {
            get {
                return ResourceManager.GetString("TEXT_Farbschema2_hell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FARBWECHSEL ähnelt.
        /// </summary>
        public static string TEXT_FARBWECHSEL {
            get {
                return ResourceManager.GetString("TEXT_FARBWECHSEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fenster ähnelt.
        /// </summary>
        public static string TEXT_Fenster {
            get {
                return ResourceManager.GetString("TEXT_Fenster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FILTERDATEN ähnelt.
        /// </summary>
        public static string TEXT_FILTERDATEN {
            get {
                return ResourceManager.GetString("TEXT_FILTERDATEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FILTERELEMENTE ähnelt.
        /// </summary>
        public static string TEXT_FILTERELEMENTE {
            get {
                return ResourceManager.GetString("TEXT_FILTERELEMENTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmware_Update ähnelt.
        /// </summary>
        public static string TEXT_Firmware_Update {
            get {
                return ResourceManager.GetString("TEXT_Firmware_Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FISCHER_(2_kanalig) ähnelt.
        /// </summary>
        public static string TEXT_FISCHER__2_kanalig_ {
            get {
                return ResourceManager.GetString("TEXT_FISCHER_(2_kanalig)", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fläkt_Woods ähnelt.
        /// </summary>
        public static string TEXT_Fläkt_Woods {
            get {
                return ResourceManager.GetString("TEXT_Fläkt_Woods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Französisch ähnelt.
        /// </summary>
        public static string TEXT_Französisch {
            get {
                return ResourceManager.GetString("TEXT_Französisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Freigabe ähnelt.
        /// </summary>
        public static string TEXT_Freigabe {
            get {
                return ResourceManager.GetString("TEXT_Freigabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GELB ähnelt.
        /// </summary>
        public static string TEXT_GELB {
            get {
                return ResourceManager.GetString("TEXT_GELB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grün ähnelt.
        /// </summary>
        public static string TEXT_Grün {
            get {
                return ResourceManager.GetString("TEXT_Grün", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hersteller ähnelt.
        /// </summary>
        public static string TEXT_Hersteller {
            get {
                return ResourceManager.GetString("TEXT_Hersteller", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die High ähnelt.
        /// </summary>
        public static string TEXT_High {
            get {
                return ResourceManager.GetString("TEXT_High", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Honeywell_HSC ähnelt.
        /// </summary>
        public static string TEXT_Honeywell_HSC {
            get {
                return ResourceManager.GetString("TEXT_Honeywell_HSC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hysterse ähnelt.
        /// </summary>
        public static string TEXT_Hysterse {
            get {
                return ResourceManager.GetString("TEXT_Hysterse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inaktiv ähnelt.
        /// </summary>
        public static string TEXT_Inaktiv {
            get {
                return ResourceManager.GetString("TEXT_Inaktiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Italienisch ähnelt.
        /// </summary>
        public static string TEXT_Italienisch {
            get {
                return ResourceManager.GetString("TEXT_Italienisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kacheldarstellung ähnelt.
        /// </summary>
        public static string TEXT_Kacheldarstellung {
            get {
                return ResourceManager.GetString("TEXT_Kacheldarstellung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kanal ähnelt.
        /// </summary>
        public static string TEXT_Kanal {
            get {
                return ResourceManager.GetString("TEXT_Kanal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kanal_1 ähnelt.
        /// </summary>
        public static string TEXT_Kanal_1 {
            get {
                return ResourceManager.GetString("TEXT_Kanal_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kanal_2 ähnelt.
        /// </summary>
        public static string TEXT_Kanal_2 {
            get {
                return ResourceManager.GetString("TEXT_Kanal_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kanal_2___Kanal_1 ähnelt.
        /// </summary>
        public static string TEXT_Kanal_2___Kanal_1 {
            get {
                return ResourceManager.GetString("TEXT_Kanal_2___Kanal_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kanal_3 ähnelt.
        /// </summary>
        public static string TEXT_Kanal_3 {
            get {
                return ResourceManager.GetString("TEXT_Kanal_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die kPa ähnelt.
        /// </summary>
        public static string TEXT_kPa {
            get {
                return ResourceManager.GetString("TEXT_kPa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Linear ähnelt.
        /// </summary>
        public static string TEXT_Linear {
            get {
                return ResourceManager.GetString("TEXT_Linear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die linear_ ähnelt.
        /// </summary>
        public static string TEXT_linear__ {
            get {
                return ResourceManager.GetString("TEXT_linear__", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lineare_Funktion ähnelt.
        /// </summary>
        public static string TEXT_Lineare_Funktion {
            get {
                return ResourceManager.GetString("TEXT_Lineare_Funktion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Listendarstellung ähnelt.
        /// </summary>
        public static string TEXT_Listendarstellung {
            get {
                return ResourceManager.GetString("TEXT_Listendarstellung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Low ähnelt.
        /// </summary>
        public static string TEXT_Low {
            get {
                return ResourceManager.GetString("TEXT_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m3_h ähnelt.
        /// </summary>
        public static string TEXT_m3_h {
            get {
                return ResourceManager.GetString("TEXT_m3_h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Magenta ähnelt.
        /// </summary>
        public static string TEXT_Magenta {
            get {
                return ResourceManager.GetString("TEXT_Magenta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mangenta ähnelt.
        /// </summary>
        public static string Text_Mangenta {
            get {
                return ResourceManager.GetString("Text_Mangenta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mbar ähnelt.
        /// </summary>
        public static string TEXT_mbar {
            get {
                return ResourceManager.GetString("TEXT_mbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicotra_Gebhardt ähnelt.
        /// </summary>
        public static string TEXT_Nicotra_Gebhardt {
            get {
                return ResourceManager.GetString("TEXT_Nicotra_Gebhardt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ÖFFNER ähnelt.
        /// </summary>
        public static string TEXT_ÖFFNER {
            get {
                return ResourceManager.GetString("TEXT_ÖFFNER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pa ähnelt.
        /// </summary>
        public static string TEXT_Pa {
            get {
                return ResourceManager.GetString("TEXT_Pa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter_anzeigen ähnelt.
        /// </summary>
        public static string TEXT_Parameter_anzeigen {
            get {
                return ResourceManager.GetString("TEXT_Parameter_anzeigen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter_bearbeiten ähnelt.
        /// </summary>
        public static string TEXT_Parameter_bearbeiten {
            get {
                return ResourceManager.GetString("TEXT_Parameter_bearbeiten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parametrierung ähnelt.
        /// </summary>
        public static string TEXT_Parametrierung {
            get {
                return ResourceManager.GetString("TEXT_Parametrierung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Portugiesisch ähnelt.
        /// </summary>
        public static string TEXT_Portugiesisch {
            get {
                return ResourceManager.GetString("TEXT_Portugiesisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die psi ähnelt.
        /// </summary>
        public static string TEXT_psi {
            get {
                return ResourceManager.GetString("TEXT_psi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Radiziert ähnelt.
        /// </summary>
        public static string TEXT_Radiziert {
            get {
                return ResourceManager.GetString("TEXT_Radiziert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die radiziert_ ähnelt.
        /// </summary>
        public static string TEXT_radiziert__ {
            get {
                return ResourceManager.GetString("TEXT_radiziert__", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die REL_FEUCHTE ähnelt.
        /// </summary>
        public static string TEXT_REL_FEUCHTE {
            get {
                return ResourceManager.GetString("TEXT_REL_FEUCHTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Relative_Feuchte ähnelt.
        /// </summary>
        public static string TEXT_Relative_Feuchte {
            get {
                return ResourceManager.GetString("TEXT_Relative_Feuchte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rosenberg ähnelt.
        /// </summary>
        public static string TEXT_Rosenberg {
            get {
                return ResourceManager.GetString("TEXT_Rosenberg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ROT ähnelt.
        /// </summary>
        public static string TEXT_ROT {
            get {
                return ResourceManager.GetString("TEXT_ROT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rot_Gelb_Grün ähnelt.
        /// </summary>
        public static string TEXT_Rot_Gelb_Grün {
            get {
                return ResourceManager.GetString("TEXT_Rot_Gelb_Grün", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rot_Grün ähnelt.
        /// </summary>
        public static string TEXT_Rot_Grün {
            get {
                return ResourceManager.GetString("TEXT_Rot_Grün", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SCHLIESSER ähnelt.
        /// </summary>
        public static string TEXT_SCHLIESSER {
            get {
                return ResourceManager.GetString("TEXT_SCHLIESSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnellzugriff ähnelt.
        /// </summary>
        public static string TEXT_Schnellzugriff {
            get {
                return ResourceManager.GetString("TEXT_Schnellzugriff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sensirion_SHT35 ähnelt.
        /// </summary>
        public static string TEXT_Sensirion_SHT35 {
            get {
                return ResourceManager.GetString("TEXT_Sensirion_SHT35", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sensirion_SHT45 ähnelt.
        /// </summary>
        public static string TEXT_Sensirion_SHT45 {
            get {
                return ResourceManager.GetString("TEXT_Sensirion_SHT45", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SensorType ähnelt.
        /// </summary>
        public static string TEXT_SensorType {
            get {
                return ResourceManager.GetString("TEXT_SensorType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SHT_AUTO ähnelt.
        /// </summary>
        public static string TEXT_SHT_AUTO {
            get {
                return ResourceManager.GetString("TEXT_SHT_AUTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SHT_FF12 ähnelt.
        /// </summary>
        public static string TEXT_SHT_FF12 {
            get {
                return ResourceManager.GetString("TEXT_SHT_FF12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SHT_FF90 ähnelt.
        /// </summary>
        public static string TEXT_SHT_FF90 {
            get {
                return ResourceManager.GetString("TEXT_SHT_FF90", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SIEGLE_EPPLE ähnelt.
        /// </summary>
        public static string TEXT_SIEGLE_EPPLE {
            get {
                return ResourceManager.GetString("TEXT_SIEGLE_EPPLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SMI_B ähnelt.
        /// </summary>
        public static string TEXT_SMI_B {
            get {
                return ResourceManager.GetString("TEXT_SMI_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spanisch ähnelt.
        /// </summary>
        public static string TEXT_Spanisch {
            get {
                return ResourceManager.GetString("TEXT_Spanisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spannung ähnelt.
        /// </summary>
        public static string TEXT_Spannung {
            get {
                return ResourceManager.GetString("TEXT_Spannung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Strom ähnelt.
        /// </summary>
        public static string TEXT_Strom {
            get {
                return ResourceManager.GetString("TEXT_Strom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tabelle ähnelt.
        /// </summary>
        public static string TEXT_Tabelle {
            get {
                return ResourceManager.GetString("TEXT_Tabelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Taupunkt ähnelt.
        /// </summary>
        public static string TEXT_Taupunkt {
            get {
                return ResourceManager.GetString("TEXT_Taupunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Türkis ähnelt.
        /// </summary>
        public static string Text_Türkis {
            get {
                return ResourceManager.GetString("Text_Türkis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die unbegrenzt ähnelt.
        /// </summary>
        public static string TEXT_unbegrenzt {
            get {
                return ResourceManager.GetString("TEXT_unbegrenzt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungarisch ähnelt.
        /// </summary>
        public static string TEXT_Ungarisch {
            get {
                return ResourceManager.GetString("TEXT_Ungarisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die USB_Zugriff ähnelt.
        /// </summary>
        public static string TEXT_USB_Zugriff {
            get {
                return ResourceManager.GetString("TEXT_USB_Zugriff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die USER ähnelt.
        /// </summary>
        public static string TEXT_USER {
            get {
                return ResourceManager.GetString("TEXT_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verstärkung_x1 ähnelt.
        /// </summary>
        public static string TEXT_Verstärkung_x1 {
            get {
                return ResourceManager.GetString("TEXT_Verstärkung_x1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verstärkung_x16 ähnelt.
        /// </summary>
        public static string TEXT_Verstärkung_x16 {
            get {
                return ResourceManager.GetString("TEXT_Verstärkung_x16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verstärkung_x2 ähnelt.
        /// </summary>
        public static string TEXT_Verstärkung_x2 {
            get {
                return ResourceManager.GetString("TEXT_Verstärkung_x2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verstärkung_x4 ähnelt.
        /// </summary>
        public static string TEXT_Verstärkung_x4 {
            get {
                return ResourceManager.GetString("TEXT_Verstärkung_x4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verstärkung_x8 ähnelt.
        /// </summary>
        public static string TEXT_Verstärkung_x8 {
            get {
                return ResourceManager.GetString("TEXT_Verstärkung_x8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenstrom ähnelt.
        /// </summary>
        public static string TEXT_Volumenstrom {
            get {
                return ResourceManager.GetString("TEXT_Volumenstrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Weiß ähnelt.
        /// </summary>
        public static string Text_Weiß {
            get {
                return ResourceManager.GetString("Text_Weiß", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ziehl_Abegg ähnelt.
        /// </summary>
        public static string TEXT_Ziehl_Abegg {
            get {
                return ResourceManager.GetString("TEXT_Ziehl_Abegg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zyklisch ähnelt.
        /// </summary>
        public static string TEXT_Zyklisch {
            get {
                return ResourceManager.GetString("TEXT_Zyklisch", resourceCulture);
            }
        }
    }
}
