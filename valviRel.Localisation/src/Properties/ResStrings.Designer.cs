namespace valviRel.Localisation.Properties {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert.
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ResStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResStrings() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("valviRel.Localisation.Properties.ResStrings", typeof(ResStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungssuchen, die diese stark typisierte Ressourcenklasse verwenden.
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
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Alle Dateien (*.*)|*.* ähnelt.
        /// </summary>
        public static string ALL_FILES {
            get {
                return ResourceManager.GetString("ALL_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Konfig.-Datei (*.cfg)|*.cfg ähnelt.
        /// </summary>
        public static string CFG_FILES {
            get {
                return ResourceManager.GetString("CFG_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Messergebnisse (*.DAT)|*.DAT ähnelt.
        /// </summary>
        public static string DAT_FILES {
            get {
                return ResourceManager.GetString("DAT_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Gerätetyp ähnelt.
        /// </summary>
        public static string DEVICE_TYPE {
            get {
                return ResourceManager.GetString("DEVICE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Document ähnelt.
        /// </summary>
        public static string DOCUMENT {
            get {
                return ResourceManager.GetString("DOCUMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Messwert (MB aktuell) ähnelt.
        /// </summary>
        public static string DYN_FILTERÜBERWACHUNG_2ZEILEN {
            get {
                return ResourceManager.GetString("DYN_FILTERÜBERWACHUNG_2ZEILEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Geräte-Parameterdatei (*.idf)|*.idf ähnelt.
        /// </summary>
        public static string FILE {
            get {
                return ResourceManager.GetString("FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge für den Copyright-Vermerk.
        /// </summary>
        public static string PELNENIX_COPYRIGHT {
            get {
                return ResourceManager.GetString("PELNENIX_COPYRIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Alle Parameterdateien (*.idf)|*.idf ähnelt.
        /// </summary>
        public static string IDF_FILES {
            get {
                return ResourceManager.GetString("IDF_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Hinweis: Auf Geräten die vor dem {0} produziert wurden,
        ///muss der Ausgang (4..20mA) manuell abgeglichen werden
        ///({1}.org65) ähnelt.
        /// </summary>
        public static string INFO_TEXT_BIS_FIRMWARE {
            get {
                return ResourceManager.GetString("INFO_TEXT_BIS_FIRMWARE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Für Geräte des Type {0}, stehen folgende Zusatzinformationen zur Verfügung.
        /// </summary>
        public static string INFO_TEXT_DESCRIPTION {
            get {
                return ResourceManager.GetString("INFO_TEXT_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Supportinformationen:
        ///
        ///Produktbezeichnung
        ///>DE90.100.1-ABpd-PF
        ///  
        ///Bestellnummer
        ///>990602
        ///
        ///Firmware
        ///>0x{0}.org65
        ///
        ///Hardware Version
        ///>{1}    
        ///
        ///Seriennummer
        ///>{2}    
        ///
        ///Produktionsdatum
        ///>{3}
        ///
        ///Conformity to KEMA Keur certification criteria
        ///&gt;{4}
        ///
        ///Page 1/2
        /// [Rest der Zeichenfolge wurde abgeschnitten]&quot;; ähnelt.
        /// </summary>
        public static string INFO_TEXT_SUPPORT_DE90 {
            get {
                return ResourceManager.GetString("INFO_TEXT_SUPPORT_DE90", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Supportinformationen:
        ///
        ///Produktbezeichnung
        ///&gt;EA15.120.1-ABIpd1Pd2-PFD-
        ///
        ///Bestellnummer
        ///&gt;990840
        ///
        ///Firmware
        ///&gt;0x{0}.org65
        ///
        ///Hardware Version
        ///&gt;{1}
        ///
        ///Seriennummer
        ///&gt;{2}
        ///
        ///Produktionsdatum
        ///&gt;{3}
        ///
        ///Page 1/2
        /// [Rest der Zeichenfolge wurde abgeschnitten]&quot;; ähnelt.
        /// </summary>
        public static string INFO_TEXT_SUPPORT_EA15 {
            get {
                return ResourceManager.GetString("INFO_TEXT_SUPPORT_EA15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Die Firmware des Gerätes muss mindestens dem {0} entsprechen.
        ///Bitte installieren Sie die entsprechende Firmware im Gerät bevor Sie ein Update installieren. ähnelt.
        /// </summary>
        public static string INFO_TEXT_TYPE_DE90_LINE1 {
            get {
                return ResourceManager.GetString("INFO_TEXT_TYPE_DE90_LINE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Es wurde ein unbekannter Firmwarestand of diesem Gerät erkannt. ähnelt.
        /// </summary>
        public static string INFO_TEXT_TYPE_DE90_LINE2 {
            get {
                return ResourceManager.GetString("INFO_TEXT_TYPE_DE90_LINE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Die Firmware des Gerätes entspricht der aktuell neusten Version der {0}.
        ///Es ist nicht nötig ein Update zu installieren. ähnelt.
        /// </summary>
        public static string INFO_TEXT_TYPE_EA15_16_LINE1 {
            get {
                return ResourceManager.GetString("INFO_TEXT_TYPE_EA15_16_LINE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Bitte nutzen Sie die laut Anleitung vorgesehene kostenfreie Software &quot;EA&quot;, für den Betrieb dieses {0}. ähnelt.
        /// </summary>
        public static string INFO_TEXT_TYPE_EA15_16_LINE2 {
            get {
                return ResourceManager.GetString("INFO_TEXT_TYPE_EA15_16_LINE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die ungültigen Parameter ähnelt.
        /// </summary>
        public static string INVALID_PARAMETER_MSG1 {
            get {
                return ResourceManager.GetString("INVALID_PARAMETER_MSG1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Soll das Programm mit den default Parametern trotz des Fehlers gestartet werden? ähnelt.
        /// </summary>
        public static string INVALID_PARAMETER_MSG2 {
            get {
                return ResourceManager.GetString("INVALID_PARAMETER_MSG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die ungültige Upgrade Dateien gefunden ähnelt.
        /// </summary>
        public static string INVALID_PARAMETER_MSG3 {
            get {
                return ResourceManager.GetString("INVALID_PARAMETER_MSG3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Parameterfehler ähnelt.
        /// </summary>
        public static string INVALID_PARAMETER_TITLE {
            get {
                return ResourceManager.GetString("INVALID_PARAMETER_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Wählen Sie einen Gerätetyp: ähnelt.
        /// </summary>
        public static string LIST_VIEW_CHOOSE_DEVICE {
            get {
                return ResourceManager.GetString("LIST_VIEW_CHOOSE_DEVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Anmeldung ähnelt.
        /// </summary>
        public static string LOGIN {
            get {
                return ResourceManager.GetString("LOGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Das Gerät verwendet bereits einen anderen Protokolltyp, Sie können das Werkzeug jederzeit einfach neu starten um auf den neu ausgewählten Protokolltyp umzuschalten. ähnelt.
        /// </summary>
        public static string LOGIN_CHANGE_TYPE_MSG1 {
            get {
                return ResourceManager.GetString("LOGIN_CHANGE_TYPE_MSG1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Um dem Gerät zu kommunizieren starten Sie das Werkzeug neu. ähnelt.
        /// </summary>
        public static string LOGIN_CHANGE_TYPE_MSG2 {
            get {
                return ResourceManager.GetString("LOGIN_CHANGE_TYPE_MSG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die DE90 - Anmeldung ähnelt.
        /// </summary>
        public static string LOGIN_CHANGE_TYPE_MSG3 {
            get {
                return ResourceManager.GetString("LOGIN_CHANGE_TYPE_MSG3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Administrator [AA] ähnelt.
        /// </summary>
        public static string LOGIN_DE90_NAME_ADMIN {
            get {
                return ResourceManager.GetString("LOGIN_DE90_NAME_ADMIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Hersteller [HS] ähnelt.
        /// </summary>
        public static string LOGIN_DE90_NAME_MANUFACTURER {
            get {
                return ResourceManager.GetString("LOGIN_DE90_NAME_MANUFACTURER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die unbekannt ähnelt.
        /// </summary>
        public static string LOGIN_DE90_NAME_UNKNOWN {
            get {
                return ResourceManager.GetString("LOGIN_DE90_NAME_UNKNOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Nutzer [AE] ähnelt.
        /// </summary>
        public static string LOGIN_DE90_NAME_USER1 {
            get {
                return ResourceManager.GetString("LOGIN_DE90_NAME_USER1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Tester [AF] ähnelt.
        /// </summary>
        public static string LOGIN_DE90_NAME_USER2 {
            get {
                return ResourceManager.GetString("LOGIN_DE90_NAME_USER2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Parameterview [AG] ähnelt.
        /// </summary>
        public static string LOGIN_DE90_NAME_USER3 {
            get {
                return ResourceManager.GetString("LOGIN_DE90_NAME_USER3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Administrator [AA] ähnelt.
        /// </summary>
        public static string LOGIN_EA1X_NAME_ADMIN {
            get {
                return ResourceManager.GetString("LOGIN_EA1X_NAME_ADMIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Experte [PE] ähnelt.
        /// </summary>
        public static string LOGIN_EA1X_NAME_EXPERT {
            get {
                return ResourceManager.GetString("LOGIN_EA1X_NAME_EXPERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Hersteller [HS] ähnelt.
        /// </summary>
        public static string LOGIN_EA1X_NAME_MANUFACTURER {
            get {
                return ResourceManager.GetString("LOGIN_EA1X_NAME_MANUFACTURER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Supervisor [RA] ähnelt.
        /// </summary>
        public static string LOGIN_EA1X_NAME_SUPERVISOR {
            get {
                return ResourceManager.GetString("LOGIN_EA1X_NAME_SUPERVISOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die unbekannt ähnelt.
        /// </summary>
        public static string LOGIN_EA1X_NAME_UNKNOWN {
            get {
                return ResourceManager.GetString("LOGIN_EA1X_NAME_UNKNOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Nutzer [PU] ähnelt.
        /// </summary>
        public static string LOGIN_EA1X_NAME_USER {
            get {
                return ResourceManager.GetString("LOGIN_EA1X_NAME_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Administrator [AA] ähnelt.
        /// </summary>
        public static string LOGIN_VALVIREL_NAME_ADMIN {
            get {
                return ResourceManager.GetString("LOGIN_VALVIREL_NAME_ADMIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Bearbeiten [AE] ähnelt.
        /// </summary>
        public static string LOGIN_VALVIREL_NAME_EDIT {
            get {
                return ResourceManager.GetString("LOGIN_VALVIREL_NAME_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Hersteller [HS] ähnelt.
        /// </summary>
        public static string LOGIN_VALVIREL_NAME_MANUFACTURER {
            get {
                return ResourceManager.GetString("LOGIN_VALVIREL_NAME_MANUFACTURER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die unbekannt ähnelt.
        /// </summary>
        public static string LOGIN_VALVIREL_NAME_UNKNOWN {
            get {
                return ResourceManager.GetString("LOGIN_VALVIREL_NAME_UNKNOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Parameterview [PA] ähnelt.
        /// </summary>
        public static string LOGIN_VALVIREL_NAME_VIEW {
            get {
                return ResourceManager.GetString("LOGIN_VALVIREL_NAME_VIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Gerätetyp ähnelt.
        /// </summary>
        public static string LOGIN_TEXT_DEVICE_TYPE {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_DEVICE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Login Benutzer Passwort ähnelt.
        /// </summary>
        public static string LOGIN_TEXT_HELP_DIALOGTEXT {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_HELP_DIALOGTEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Hilfe ähnelt.
        /// </summary>
        public static string LOGIN_TEXT_HELP_TEXT {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_HELP_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Unzulaessige Eingabe ähnelt.
        /// </summary>
        public static string LOGIN_TEXT_INVALID_INPUT {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_INVALID_INPUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Falsche Passworteingabe ähnelt.
        /// </summary>
        public static string LOGIN_TEXT_MSG1 {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_MSG1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Zeitueberschreitung ähnelt.
        /// </summary>
        public static string LOGIN_TEXT_MSG2 {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_MSG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Hersteller Account ist gesperrt ähnelt.
        /// </summary>
        public static string LOGIN_TEXT_MSG3 {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_MSG3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Passwort veraltet ähnelt.
        /// </summary>
        public static string LOGIN_TEXT_MSG4 {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_MSG4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Passwort ähnelt.
        /// </summary>
        public static string LOGIN_TEXT_PASSWORD {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Benutzerrolle ähnelt.
        /// </summary>
        public static string LOGIN_TEXT_USER {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die (*) ähnelt.
        /// </summary>
        public static string LOGIN_TEXT_USER_SIGN {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_USER_SIGN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Benutzerrolle und Passwort speichern ähnelt.
        /// </summary>
        public static string LOGIN_TEXT_USER_STORE {
            get {
                return ResourceManager.GetString("LOGIN_TEXT_USER_STORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Abmelden ähnelt.
        /// </summary>
        public static string LOGOUT {
            get {
                return ResourceManager.GetString("LOGOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Anordnen ähnelt.
        /// </summary>
        public static string MENU_TEXT_ARRANGE {
            get {
                return ResourceManager.GetString("MENU_TEXT_ARRANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Beenden ähnelt.
        /// </summary>
        public static string MENU_TEXT_CLOSE {
            get {
                return ResourceManager.GetString("MENU_TEXT_CLOSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Rechtes Fenster ähnelt.
        /// </summary>
        public static string MENU_TEXT_CLOSE_RIGHT_WINDOW {
            get {
                return ResourceManager.GetString("MENU_TEXT_CLOSE_RIGHT_WINDOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Dialog ähnelt.
        /// </summary>
        public static string MENU_TEXT_DIALOG {
            get {
                return ResourceManager.GetString("MENU_TEXT_DIALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Exportieren ähnelt.
        /// </summary>
        public static string MENU_TEXT_EXPORT {
            get {
                return ResourceManager.GetString("MENU_TEXT_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Hilfe ähnelt.
        /// </summary>
        public static string MENU_TEXT_HELP {
            get {
                return ResourceManager.GetString("MENU_TEXT_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Importieren ähnelt.
        /// </summary>
        public static string MENU_TEXT_IMPORT {
            get {
                return ResourceManager.GetString("MENU_TEXT_IMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Historie ähnelt.
        /// </summary>
        public static string MENU_TEXT_IMPORT_HISTORY {
            get {
                return ResourceManager.GetString("MENU_TEXT_IMPORT_HISTORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Info ähnelt.
        /// </summary>
        public static string MENU_TEXT_INFO {
            get {
                return ResourceManager.GetString("MENU_TEXT_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Über valvirel Configuration Tool ähnelt.
        /// </summary>
        public static string MENU_TEXT_INFO_ABOUT {
            get {
                return ResourceManager.GetString("MENU_TEXT_INFO_ABOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Messwerte ähnelt.
        /// </summary>
        public static string MENU_TEXT_MESSWERTE {
            get {
                return ResourceManager.GetString("MENU_TEXT_MESSWERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Neu ähnelt.
        /// </summary>
        public static string MENU_TEXT_NEW {
            get {
                return ResourceManager.GetString("MENU_TEXT_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Offline ähnelt.
        /// </summary>
        public static string MENU_TEXT_OFFLINE {
            get {
                return ResourceManager.GetString("MENU_TEXT_OFFLINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Online ähnelt.
        /// </summary>
        public static string MENU_TEXT_ONLINE {
            get {
                return ResourceManager.GetString("MENU_TEXT_ONLINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Öffnen ähnelt.
        /// </summary>
        public static string MENU_TEXT_OPEN {
            get {
                return ResourceManager.GetString("MENU_TEXT_OPEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Parametrierung ähnelt.
        /// </summary>
        public static string MENU_TEXT_PARAMETERING {
            get {
                return ResourceManager.GetString("MENU_TEXT_PARAMETERING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Pause ähnelt.
        /// </summary>
        public static string MENU_TEXT_PAUSE {
            get {
                return ResourceManager.GetString("MENU_TEXT_PAUSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Drucken ähnelt.
        /// </summary>
        public static string MENU_TEXT_PRINT {
            get {
                return ResourceManager.GetString("MENU_TEXT_PRINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Wiederherstellen ähnelt.
        /// </summary>
        public static string MENU_TEXT_RECOVERY {
            get {
                return ResourceManager.GetString("MENU_TEXT_RECOVERY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Neu Suchen ähnelt.
        /// </summary>
        public static string MENU_TEXT_RESCAN {
            get {
                return ResourceManager.GetString("MENU_TEXT_RESCAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Speichern unter ähnelt.
        /// </summary>
        public static string MENU_TEXT_SAVE_AS {
            get {
                return ResourceManager.GetString("MENU_TEXT_SAVE_AS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Suchen ähnelt.
        /// </summary>
        public static string MENU_TEXT_SEARCH {
            get {
                return ResourceManager.GetString("MENU_TEXT_SEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string MENU_TEXT_SETTINGS {
            get {
                return ResourceManager.GetString("MENU_TEXT_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Simulation ähnelt.
        /// </summary>
        public static string MENU_TEXT_SIMULATION {
            get {
                return ResourceManager.GetString("MENU_TEXT_SIMULATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Anleitungen ähnelt.
        /// </summary>
        public static string MENU_TEXT_SOFTWAREDOCUMENTATION {
            get {
                return ResourceManager.GetString("MENU_TEXT_SOFTWAREDOCUMENTATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die System ähnelt.
        /// </summary>
        public static string MENU_TEXT_SYSTEM {
            get {
                return ResourceManager.GetString("MENU_TEXT_SYSTEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Benutzer ähnelt.
        /// </summary>
        public static string MENU_TEXT_USER {
            get {
                return ResourceManager.GetString("MENU_TEXT_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Reset ähnelt.
        /// </summary>
        public static string MENU_TEXT_WIEDERHERSTELLUNG {
            get {
                return ResourceManager.GetString("MENU_TEXT_WIEDERHERSTELLUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Wissensdatenbank ähnelt.
        /// </summary>
        public static string MENU_TEXT_WIKI {
            get {
                return ResourceManager.GetString("MENU_TEXT_WIKI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Betriebsmodus ähnelt.
        /// </summary>
        public static string MENU_TEXT_WORK_MODE {
            get {
                return ResourceManager.GetString("MENU_TEXT_WORK_MODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Offline - Messwerte ähnelt.
        /// </summary>
        public static string Messwerte {
            get {
                return ResourceManager.GetString("Messwerte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Analogausgang 0..10V ähnelt.
        /// </summary>
        public static string OFFLINE_SML_DE90_AA_0_10V {
            get {
                return ResourceManager.GetString("OFFLINE_SML_DE90_AA_0_10V", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Analogausgang 0..20mA ähnelt.
        /// </summary>
        public static string OFFLINE_SML_DE90_AA_0_20MA {
            get {
                return ResourceManager.GetString("OFFLINE_SML_DE90_AA_0_20MA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Analogausgang 4..20mA ähnelt.
        /// </summary>
        public static string OFFLINE_SML_DE90_AA_4_20MA {
            get {
                return ResourceManager.GetString("OFFLINE_SML_DE90_AA_4_20MA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die kein Analogausgang ähnelt.
        /// </summary>
        public static string OFFLINE_SML_DE90_AA_NONE {
            get {
                return ResourceManager.GetString("OFFLINE_SML_DE90_AA_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die IO_Link ähnelt.
        /// </summary>
        public static string OFFLINE_SML_DE90_IO_LINK {
            get {
                return ResourceManager.GetString("OFFLINE_SML_DE90_IO_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Modbus ähnelt.
        /// </summary>
        public static string OFFLINE_SML_DE90_MODBUS {
            get {
                return ResourceManager.GetString("OFFLINE_SML_DE90_MODBUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Modbus mit Schaltausgang ähnelt.
        /// </summary>
        public static string OFFLINE_SML_DE90_MODBUS_MIT_SW {
            get {
                return ResourceManager.GetString("OFFLINE_SML_DE90_MODBUS_MIT_SW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Modbus ohne Schaltausgang ähnelt.
        /// </summary>
        public static string OFFLINE_SML_DE90_MODBUS_OHNE_SW {
            get {
                return ResourceManager.GetString("OFFLINE_SML_DE90_MODBUS_OHNE_SW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Analog 0/4..20€“mA ähnelt.
        /// </summary>
        public static string OFFLINE_SML_EA15_2K_ANALOG {
            get {
                return ResourceManager.GetString("OFFLINE_SML_EA15_2K_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Modbus RTU ähnelt.
        /// </summary>
        public static string OFFLINE_SML_EA15_2K_MODBUS {
            get {
                return ResourceManager.GetString("OFFLINE_SML_EA15_2K_MODBUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Analog 0/4..20€“mA ähnelt.
        /// </summary>
        public static string OFFLINE_SML_EA15_4K_ANALOG {
            get {
                return ResourceManager.GetString("OFFLINE_SML_EA15_4K_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Modbus RTU ähnelt.
        /// </summary>
        public static string OFFLINE_SML_EA15_4K_MODBUS {
            get {
                return ResourceManager.GetString("OFFLINE_SML_EA15_4K_MODBUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Öffnen ähnelt.
        /// </summary>
        public static string OPEN {
            get {
                return ResourceManager.GetString("OPEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Öffnen ähnelt.
        /// </summary>
        public static string OPEN_FILE {
            get {
                return ResourceManager.GetString("OPEN_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Öffnen fehlgeschlagen ähnelt.
        /// </summary>
        public static string OPEN_FILE_ERROR {
            get {
                return ResourceManager.GetString("OPEN_FILE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Datei kann nicht geöffnet werden. ähnelt.
        /// </summary>
        public static string OPEN_FILE_ERROR_MSG1 {
            get {
                return ResourceManager.GetString("OPEN_FILE_ERROR_MSG1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Möchten Sie die Datei neu importieren? ähnelt.
        /// </summary>
        public static string OPEN_FILE_ERROR_MSG2 {
            get {
                return ResourceManager.GetString("OPEN_FILE_ERROR_MSG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die [1] Programm wird neu gestartet ähnelt.
        /// </summary>
        public static string OPTIONS_TEXT_RESTART {
            get {
                return ResourceManager.GetString("OPTIONS_TEXT_RESTART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Anwenderparameter ähnelt.
        /// </summary>
        public static string PARA_TEXT_ANWENDERPARAMETER {
            get {
                return ResourceManager.GetString("PARA_TEXT_ANWENDERPARAMETER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Konfig.-Datei unter ähnelt. ähnelt.
        /// </summary>
        public static string PARA_TEXT_CFG_FILE_SAVE_AS {
            get {
                return ResourceManager.GetString("PARA_TEXT_CFG_FILE_SAVE_AS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Der Firmwarestand für dieses Parameterfile wird nur von dieser Version des Tools unterstützt. ähnelt.
        /// </summary>
        public static string PARA_TEXT_CHECK_FW_MSG1 {
            get {
                return ResourceManager.GetString("PARA_TEXT_CHECK_FW_MSG1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Bitte prüfen Sie, ob ein Update für valvirel Configuartion Tool zur Verfügung steht. ähnelt.
        /// </summary>
        public static string PARA_TEXT_CHECK_FW_MSG2 {
            get {
                return ResourceManager.GetString("PARA_TEXT_CHECK_FW_MSG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Abgleich DAC (24V) ähnelt.
        /// </summary>
        public static string PARA_TEXT_DAC_ABGLEICH {
            get {
                return ResourceManager.GetString("PARA_TEXT_DAC_ABGLEICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Die Daten konnten erfolgreich gespeichert werden. ähnelt.
        /// </summary>
        public static string PARA_TEXT_DATA_SAVE_OK {
            get {
                return ResourceManager.GetString("PARA_TEXT_DATA_SAVE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Das am USB-Port angeschlossene Gerät ist für die von dieser valvirel-Software unterstützten Logins ungültig. ähnelt.
        /// </summary>
        public static string PARA_TEXT_DEVICE_INVALID {
            get {
                return ResourceManager.GetString("PARA_TEXT_DEVICE_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Die Konfigurationsdaten vom Gerät können nicht gelesen werden.
        ///
        ///Bitte stellen Sie sicher, dass die an den PC angeschlossene Hardware ein gemäß der valvirel-Schnittstellenspezifikation kompatibles Messgerät ist. ähnelt.
        /// </summary>
        public static string PARA_TEXT_DEVICE_READ_ERROR {
            get {
                return ResourceManager.GetString("PARA_TEXT_DEVICE_READ_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Druckabgleich ähnelt.
        /// </summary>
        public static string PARA_TEXT_DRUCKABGLEICH {
            get {
                return ResourceManager.GetString("PARA_TEXT_DRUCKABGLEICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Ungültiges Dateiformat im gewählten Profil ähnelt.
        /// </summary>
        public static string PARA_TEXT_FORMAT_INVALID {
            get {
                return ResourceManager.GetString("PARA_TEXT_FORMAT_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kein gültiger Wert ähnelt.
        /// </summary>
        public static string PARA_TEXT_INVALID_NUMBER {
            get {
                return ResourceManager.GetString("PARA_TEXT_INVALID_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Der am USB-Port angeschlossene Benutzer besitzt nicht die notwendigen Rechte, um Parameter, die er oder sie lesen kann, in dieses Gerät herunterzuladen. Die  Zeichenfolge wird als Format-Elementbezeichner interpretiert. ähnelt.
        /// </summary>
        public static string PARA_TEXT_INVALID_USER_RIGHTS {
            get {
                return ResourceManager.GetString("PARA_TEXT_INVALID_USER_RIGHTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Über den USB-Port wurde eine Änderung der Zugangsdaten durchgeführt. ähnelt.
        /// </summary>
        public static string PARA_TEXT_NEW_LOGIN {
            get {
                return ResourceManager.GetString("PARA_TEXT_NEW_LOGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Gerät nicht am USB gefunden. ähnelt.
        /// </summary>
        public static string PARA_TEXT_NO_USB_FOUND {
            get {
                return ResourceManager.GetString("PARA_TEXT_NO_USB_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Konfig.-Datei öffnen ähnelt.
        /// </summary>
        public static string PARA_TEXT_OPEN_CFG_FILE {
            get {
                return ResourceManager.GetString("PARA_TEXT_OPEN_CFG_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Parameterdatei öffnen ähnelt.
        /// </summary>
        public static string PARA_TEXT_OPEN_IDF_FILE {
            get {
                return ResourceManager.GetString("PARA_TEXT_OPEN_IDF_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Lesen erfolgreich. ähnelt.
        /// </summary>
        public static string PARA_TEXT_READ_OK {
            get {
                return ResourceManager.GetString("PARA_TEXT_READ_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Loading of data failed. Soll ein erneuter Versuch gestart werden? ähnelt.
        /// </summary>
        public static string PARA_TEXT_RETRY_MSG1 {
            get {
                return ResourceManager.GetString("PARA_TEXT_RETRY_MSG1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Parameterdatei speichern unter ähnelt.
        /// </summary>
        public static string PARA_TEXT_SAVE_IDF_FILE {
            get {
                return ResourceManager.GetString("PARA_TEXT_SAVE_IDF_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Die Daten sind im Gerät aufgrund eines Fehlers nicht gespeichert worden. ähnelt.
        /// </summary>
        public static string PARA_TEXT_SEND_DATA_ERROR {
            get {
                return ResourceManager.GetString("PARA_TEXT_SEND_DATA_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Die Daten wurden erfolgreich im Gerät gespeichert. ähnelt.
        /// </summary>
        public static string PARA_TEXT_SEND_DATA_OK {
            get {
                return ResourceManager.GetString("PARA_TEXT_SEND_DATA_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Parameter senden ähnelt.
        /// </summary>
        public static string PARA_TEXT_SEND_PARAMETER {
            get {
                return ResourceManager.GetString("PARA_TEXT_SEND_PARAMETER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Bitte warten. Die aktuell gültigen Passwörter werden ausgelesen. ähnelt.
        /// </summary>
        public static string PARA_TEXT_TAKE_PASSWORDS {
            get {
                return ResourceManager.GetString("PARA_TEXT_TAKE_PASSWORDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Die aktuell gültigen Passwörter wurden erfolgreich aus dem Gerät geladen. ähnelt.
        /// </summary>
        public static string PARA_TEXT_TAKE_PASSWORDS_OK {
            get {
                return ResourceManager.GetString("PARA_TEXT_TAKE_PASSWORDS_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die USB Kommunikationsfehler ähnelt.
        /// </summary>
        public static string PARA_TEXT_USB_COMMUNICATION_ERROR {
            get {
                return ResourceManager.GetString("PARA_TEXT_USB_COMMUNICATION_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Unzulässiger Wert ähnelt.
        /// </summary>
        public static string PARA_TEXT_VALUE_INVALID {
            get {
                return ResourceManager.GetString("PARA_TEXT_VALUE_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Ansichtsmodus aktiv. Änderungen nicht möglich, ähnelt.
        /// </summary>
        public static string PARA_TEXT_VIEW_LOCKED {
            get {
                return ResourceManager.GetString("PARA_TEXT_VIEW_LOCKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Werksabgleich ähnelt.
        /// </summary>
        public static string PARA_TEXT_WERKSABGLEICH {
            get {
                return ResourceManager.GetString("PARA_TEXT_WERKSABGLEICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Parametrierung ähnelt.
        /// </summary>
        public static string Parametrierung {
            get {
                return ResourceManager.GetString("Parametrierung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Passwörter ähnelt.
        /// </summary>
        public static string PASSWORDS {
            get {
                return ResourceManager.GetString("PASSWORDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die help\Bedienungsanleitung_valvirel_Configuration_Tool.pdf ähnelt.
        /// </summary>
        public static string PATH_HELP_FILE {
            get {
                return ResourceManager.GetString("PATH_HELP_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Abmeldung nach ähnelt.
        /// </summary>
        public static string PDEF_TEXT_Abmeldung_nach {
            get {
                return ResourceManager.GetString("PDEF_TEXT_Abmeldung_nach", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Anzeige Statuszeile ähnelt.
        /// </summary>
        public static string PDEF_TEXT_Anzeige_Statuszeile {
            get {
                return ResourceManager.GetString("PDEF_TEXT_Anzeige_Statuszeile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die GERÄTE PROGRAMMIERUNG - DARSTELLUNG - DARSTELLUNG ähnelt.
        /// </summary>
        public static string PDEF_TEXT_DARSTELLUNG {
            get {
                return ResourceManager.GetString("PDEF_TEXT_DARSTELLUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die DP-Geber ähnelt.
        /// </summary>
        public static string PDEF_TEXT_DP_GEBER {
            get {
                return ResourceManager.GetString("PDEF_TEXT_DP_GEBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Farbschema ähnelt.
        /// </summary>
        public static string PDEF_TEXT_Farbschema {
            get {
                return ResourceManager.GetString("PDEF_TEXT_Farbschema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Format Datum ähnelt.
        /// </summary>
        public static string PDEF_TEXT_Format_Datum {
            get {
                return ResourceManager.GetString("PDEF_TEXT_Format_Datum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Gerätebezeichnung ähnelt.
        /// </summary>
        public static string PDEF_TEXT_Gerätebezeichnung {
            get {
                return ResourceManager.GetString("PDEF_TEXT_Gerätebezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Grenzwertlinien ähnelt.
        /// </summary>
        public static string PDEF_TEXT_Grenzwertlinien {
            get {
                return ResourceManager.GetString("PDEF_TEXT_Grenzwertlinien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Helligkeit ähnelt.
        /// </summary>
        public static string PDEF_TEXT_Helligkeit {
            get {
                return ResourceManager.GetString("PDEF_TEXT_Helligkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Hilfslinien ähnelt.
        /// </summary>
        public static string PDEF_TEXT_Hilfslinien {
            get {
                return ResourceManager.GetString("PDEF_TEXT_Hilfslinien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Überwachung Beginn ähnelt.
        /// </summary>
        public static string PDEF_TEXT_MB_RAD_ANF {
            get {
                return ResourceManager.GetString("PDEF_TEXT_MB_RAD_ANF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Überwachung Ende ähnelt.
        /// </summary>
        public static string PDEF_TEXT_MB_RAD_END {
            get {
                return ResourceManager.GetString("PDEF_TEXT_MB_RAD_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Differenzdruck K15 Beginn ähnelt.
        /// </summary>
        public static string PDEF_TEXT_MW_DIFF_ANF {
            get {
                return ResourceManager.GetString("PDEF_TEXT_MW_DIFF_ANF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Differenzdruck K15 Ende ähnelt.
        /// </summary>
        public static string PDEF_TEXT_MW_DIFF_END {
            get {
                return ResourceManager.GetString("PDEF_TEXT_MW_DIFF_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die -Offset Text ähnelt.
        /// </summary>
        public static string PDEF_TEXT_OFF_TEXT {
            get {
                return ResourceManager.GetString("PDEF_TEXT_OFF_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Schalt Status ähnelt.
        /// </summary>
        public static string PDEF_TEXT_Schaltstatus {
            get {
                return ResourceManager.GetString("PDEF_TEXT_Schaltstatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Automatische Umstellung auf Sommer- oder Winterzeit ähnelt.
        /// </summary>
        public static string PDEF_TEXT_SOMMER_WINTERZEIT {
            get {
                return ResourceManager.GetString("PDEF_TEXT_SOMMER_WINTERZEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel &gt; Date : ähnelt.
        /// </summary>
        public static string PRINT_TEXT_DATE {
            get {
                return ResourceManager.GetString("PRINT_TEXT_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel &gt; Designation : ähnelt.
        /// </summary>
        public static string PRINT_TEXT_DESIGNATION {
            get {
                return ResourceManager.GetString("PRINT_TEXT_DESIGNATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel &gt; DEVICE DOCUMENT ähnelt.
        /// </summary>
        public static string PRINT_TEXT_DEVICE_DOC {
            get {
                return ResourceManager.GetString("PRINT_TEXT_DEVICE_DOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge für den Herstellervermerk im Ausdruck.
        /// </summary>
        public static string PRINT_TEXT_PELNENIX {
            get {
                return ResourceManager.GetString("PRINT_TEXT_PELNENIX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel &gt; Hardware : ähnelt.
        /// </summary>
        public static string PRINT_TEXT_HW_REV {
            get {
                return ResourceManager.GetString("PRINT_TEXT_HW_REV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel &gt; INFOS DEVICE ähnelt.
        /// </summary>
        public static string PRINT_TEXT_INFOS_DEVICE {
            get {
                return ResourceManager.GetString("PRINT_TEXT_INFOS_DEVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel &gt; Manufacturer id 0x0443 ähnelt.
        /// </summary>
        public static string PRINT_TEXT_MANUFACTURER {
            get {
                return ResourceManager.GetString("PRINT_TEXT_MANUFACTURER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel &gt; Nr. : ähnelt.
        /// </summary>
        public static string PRINT_TEXT_NR {
            get {
                return ResourceManager.GetString("PRINT_TEXT_NR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel &gt; PARAMETER ähnelt.
        /// </summary>
        public static string PRINT_TEXT_PARAMETER {
            get {
                return ResourceManager.GetString("PRINT_TEXT_PARAMETER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel &gt; Serial : ähnelt.
        /// </summary>
        public static string PRINT_TEXT_SERIAL {
            get {
                return ResourceManager.GetString("PRINT_TEXT_SERIAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel &gt; Software (Firmware) : ähnelt.
        /// </summary>
        public static string PRINT_TEXT_SW_REV {
            get {
                return ResourceManager.GetString("PRINT_TEXT_SW_REV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel &gt; Order code : ähnelt.
        /// </summary>
        public static string PRINT_TEXT_TYPE {
            get {
                return ResourceManager.GetString("PRINT_TEXT_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel &gt; Wert ähnelt.
        /// </summary>
        public static string PRINT_TEXT_WERT {
            get {
                return ResourceManager.GetString("PRINT_TEXT_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Recovery canceld ähnelt.
        /// </summary>
        public static string RECOVERY_CANCELD {
            get {
                return ResourceManager.GetString("RECOVERY_CANCELD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Die Cloud konnte nicht kontaktiert werden. ähnelt.
        /// </summary>
        public static string RECOVERY_CLOUD_ERROR {
            get {
                return ResourceManager.GetString("RECOVERY_CLOUD_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Keine Verbindung zum Gerät möglich. ähnelt.
        /// </summary>
        public static string RECOVERY_DEVICE_CONNECT_ERROR {
            get {
                return ResourceManager.GetString("RECOVERY_DEVICE_CONNECT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Daten aus Gerät (Modus Check) erhalten, aber Fehler entdeckt ähnelt.
        /// </summary>
        public static string RECOVERY_ERROR_CHECK_DATA {
            get {
                return ResourceManager.GetString("RECOVERY_ERROR_CHECK_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Konfigurationsdaten aus Gerät erhalten, aber Fehler entdeckt ähnelt.
        /// </summary>
        public static string RECOVERY_ERROR_READ_CFG_DATA {
            get {
                return ResourceManager.GetString("RECOVERY_ERROR_READ_CFG_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Daten nicht aus Gerät (Modus Recovery) erhalten ähnelt.
        /// </summary>
        public static string RECOVERY_ERROR_READ_DATA {
            get {
                return ResourceManager.GetString("RECOVERY_ERROR_READ_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Daten vom Gerät (Modus Recovery) erhalten, aber Fehler beim Speichern der Datei entdeckt ähnelt.
        /// </summary>
        public static string RECOVERY_ERROR_SAVE_FILE {
            get {
                return ResourceManager.GetString("RECOVERY_ERROR_SAVE_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Fehler beim senden der Daten an das Gerät (Modus Recovery) entdeckt ähnelt.
        /// </summary>
        public static string RECOVERY_ERROR_SEND_DATA {
            get {
                return ResourceManager.GetString("RECOVERY_ERROR_SEND_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Recovery failed ähnelt.
        /// </summary>
        public static string RECOVERY_FAILED {
            get {
                return ResourceManager.GetString("RECOVERY_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Recovery finished ähnelt.
        /// </summary>
        public static string RECOVERY_FINISHED {
            get {
                return ResourceManager.GetString("RECOVERY_FINISHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Hilfe ähnelt.
        /// </summary>
        public static string RECOVERY_HELP_TEXT {
            get {
                return ResourceManager.GetString("RECOVERY_HELP_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Die Recovery Funktion setzt das Gerät wieder in einen lauffähigen Zustand. Hierzu ist es nötig, eine Datei zu nutzen, die vorher von einem DE90 Gerät (gleicher Gerätetyp) in einem lauffähigen Zustand gespeichert wurde. ähnelt.
        /// </summary>
        public static string RECOVERY_INFO_TEXT {
            get {
                return ResourceManager.GetString("RECOVERY_INFO_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Gerätetyp der Datei {0} ist ungültig für die Recovery des aktuell angeschlossenen {1}. ähnelt.
        /// </summary>
        public static string RECOVERY_INVALID_DEVICE_ERROR {
            get {
                return ResourceManager.GetString("RECOVERY_INVALID_DEVICE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Öffnen der Datei {0} ist fehlgeschlagen. ähnelt.
        /// </summary>
        public static string RECOVERY_OPEN_FILE_ERROR {
            get {
                return ResourceManager.GetString("RECOVERY_OPEN_FILE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die GEFAHR!
        ///Bei Durchführung der Recovery Maßnahmen werden alle Parameter im Gerät überschrieben!
        ///Dieser Vorgang ist nicht mehr umkehrbar, die Daten sind unwiederbringlich gelöscht!
        ///Haben Sie die zurzeit im Gerät gespeicherten Parameter gesichert?
        ///Die Passwörter des zurzeit aktiven Benutzers (welcher eine Verbindung zum Gerät aufgebaut hat) werden in der Datei KEINESFALLS gespeichert!
        ///Sollte das Gerät die Recovery nicht überstehen, muss dieses ggf. im Hersteller-Servicezentrum überprüft werden! 
        ///Wollen Sie die ausgewählte Datei in das Gerät schreiben? ähnelt.
        /// </summary>
        public static string RECOVERY_SAFETY_QUESTION {
            get {
                return ResourceManager.GetString("RECOVERY_SAFETY_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Geräteparameter werden geprüft... ähnelt.
        /// </summary>
        public static string RECOVERY_STATE_CHECK_DATA {
            get {
                return ResourceManager.GetString("RECOVERY_STATE_CHECK_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Leider ist der Soft-Reset aufgrund eines vorhandenen Fehlers fehlgeschlagen. Die Geräteparameter wurden nicht wiederhergestellt. ähnelt.
        /// </summary>
        public static string RECOVERY_STATE_FAILED {
            get {
                return ResourceManager.GetString("RECOVERY_STATE_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Prüfung der Geräteparameter ergab erfolgreiche Wiederherstellung. ähnelt.
        /// </summary>
        public static string RECOVERY_STATE_FINISHED {
            get {
                return ResourceManager.GetString("RECOVERY_STATE_FINISHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Aktuellen Konfigurationssatz aus Gerät laden... ähnelt.
        /// </summary>
        public static string RECOVERY_STATE_READ_CFG_DATA {
            get {
                return ResourceManager.GetString("RECOVERY_STATE_READ_CFG_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Daten aus Gerät lesen... ähnelt.
        /// </summary>
        public static string RECOVERY_STATE_READ_DATA {
            get {
                return ResourceManager.GetString("RECOVERY_STATE_READ_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Lese-Daten in Datei speichern... ähnelt.
        /// </summary>
        public static string RECOVERY_STATE_SAVE_FILE {
            get {
                return ResourceManager.GetString("RECOVERY_STATE_SAVE_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Datei-Daten ins Gerät senden... ähnelt.
        /// </summary>
        public static string RECOVERY_STATE_SEND_DATA {
            get {
                return ResourceManager.GetString("RECOVERY_STATE_SEND_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Konfiguration aus der Cloud laden (Auslieferzustand) ähnelt.
        /// </summary>
        public static string RECOVERY_TEXT_AUSLIEFERZUSTAND {
            get {
                return ResourceManager.GetString("RECOVERY_TEXT_AUSLIEFERZUSTAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Konfiguration aus einer Datei laden ähnelt.
        /// </summary>
        public static string RECOVERY_TEXT_LOCAL_SAVE {
            get {
                return ResourceManager.GetString("RECOVERY_TEXT_LOCAL_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K1/K15 Druck. ähnelt.
        /// </summary>
        public static string RT_K1_ANZEIGEWERT {
            get {
                return ResourceManager.GetString("RT_K1_ANZEIGEWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K1/K15 Druck. ähnelt.
        /// </summary>
        public static string RT_K1_MESSWERT {
            get {
                return ResourceManager.GetString("RT_K1_MESSWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K2 Druck. ähnelt.
        /// </summary>
        public static string RT_K2_ANZEIGEWERT {
            get {
                return ResourceManager.GetString("RT_K2_ANZEIGEWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K2 Druck. ähnelt.
        /// </summary>
        public static string RT_K2_MESSWERT {
            get {
                return ResourceManager.GetString("RT_K2_MESSWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K3 err.signal ähnelt.
        /// </summary>
        public static string RT_K3_ANZEIGEWERT {
            get {
                return ResourceManager.GetString("RT_K3_ANZEIGEWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K3 err.signal ähnelt.
        /// </summary>
        public static string RT_K3_MESSWERT {
            get {
                return ResourceManager.GetString("RT_K3_MESSWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die AA1 ähnelt.
        /// </summary>
        public static string RT_TEXT_AA1 {
            get {
                return ResourceManager.GetString("RT_TEXT_AA1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die AA2 ähnelt.
        /// </summary>
        public static string RT_TEXT_AA2 {
            get {
                return ResourceManager.GetString("RT_TEXT_AA2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die AA3 ähnelt.
        /// </summary>
        public static string RT_TEXT_AA3 {
            get {
                return ResourceManager.GetString("RT_TEXT_AA3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K1-P. ähnelt.
        /// </summary>
        public static string RT_TEXT_DIFF_PRESSURE_K1 {
            get {
                return ResourceManager.GetString("RT_TEXT_DIFF_PRESSURE_K1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K2-P. ähnelt.
        /// </summary>
        public static string RT_TEXT_DIFF_PRESSURE_K2 {
            get {
                return ResourceManager.GetString("RT_TEXT_DIFF_PRESSURE_K2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Live ähnelt.
        /// </summary>
        public static string RT_TEXT_K1_MESSWERT {
            get {
                return ResourceManager.GetString("RT_TEXT_K1_MESSWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die %1;%2;%3;%4;%5;%6;%7;%8;%9;%10;%11;%12;%13;%14;%15;%16;%17;%18;%19;%20;%21;%22;%23;%24;%25;%26;%27;%28;%29;%30%31%32 ähnelt.
        /// </summary>
        public static string RT_TEXT_LOGGER_HEADER {
            get {
                return ResourceManager.GetString("RT_TEXT_LOGGER_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die ähnelt.
        /// </summary>
        public static string RT_TEXT_MW_K1 {
            get {
                return ResourceManager.GetString("RT_TEXT_MW_K1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K2-Messwert ähnelt.
        /// </summary>
        public static string RT_TEXT_MW_K2 {
            get {
                return ResourceManager.GetString("RT_TEXT_MW_K2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K3-Messwert ähnelt.
        /// </summary>
        public static string RT_TEXT_MW_K3 {
            get {
                return ResourceManager.GetString("RT_TEXT_MW_K3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die SP1 ähnelt.
        /// </summary>
        public static string RT_TEXT_SP1 {
            get {
                return ResourceManager.GetString("RT_TEXT_SP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die SP2 ähnelt.
        /// </summary>
        public static string RT_TEXT_SP2 {
            get {
                return ResourceManager.GetString("RT_TEXT_SP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die SP3 ähnelt.
        /// </summary>
        public static string RT_TEXT_SP3 {
            get {
                return ResourceManager.GetString("RT_TEXT_SP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die SP4 ähnelt.
        /// </summary>
        public static string RT_TEXT_SP4 {
            get {
                return ResourceManager.GetString("RT_TEXT_SP4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Speichern unter ähnelt.
        /// </summary>
        public static string SAVE_AS {
            get {
                return ResourceManager.GetString("SAVE_AS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Speichern ähnelt.
        /// </summary>
        public static string SAVE_FILE {
            get {
                return ResourceManager.GetString("SAVE_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Speichern fehlgeschlagen ähnelt.
        /// </summary>
        public static string SAVE_FILE_ERROR {
            get {
                return ResourceManager.GetString("SAVE_FILE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Geräte-Typ unbekannt ähnelt.
        /// </summary>
        public static string SIDE_MENU_TEXT_G_UNBEKANNT {
            get {
                return ResourceManager.GetString("SIDE_MENU_TEXT_G_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Suchfilter ähnelt.
        /// </summary>
        public static string SIDE_MENU_TEXT_H_SUCHFILTER {
            get {
                return ResourceManager.GetString("SIDE_MENU_TEXT_H_SUCHFILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Druckverlust ähnelt.
        /// </summary>
        public static string TAB_HEADER_DP {
            get {
                return ResourceManager.GetString("TAB_HEADER_DP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Verschmutzung ähnelt.
        /// </summary>
        public static string TAB_HEADER_VERSCHM {
            get {
                return ResourceManager.GetString("TAB_HEADER_VERSCHM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Volumenstrom ähnelt.
        /// </summary>
        public static string TAB_HEADER_VOL {
            get {
                return ResourceManager.GetString("TAB_HEADER_VOL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Index ähnelt.
        /// </summary>
        public static string TAB_INPUT_TEXT_INDEX {
            get {
                return ResourceManager.GetString("TAB_INPUT_TEXT_INDEX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Eingang ähnelt.
        /// </summary>
        public static string TAB_INPUT_TEXT_INPUT {
            get {
                return ResourceManager.GetString("TAB_INPUT_TEXT_INPUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Ausgang ähnelt.
        /// </summary>
        public static string TAB_INPUT_TEXT_OUTPUT {
            get {
                return ResourceManager.GetString("TAB_INPUT_TEXT_OUTPUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Der Test wurde OK bestanden. ähnelt.
        /// </summary>
        public static string TEST_OK {
            get {
                return ResourceManager.GetString("TEST_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Der Test wurde OK bestanden. ähnelt.
        /// </summary>
        public static string TEST_OK_NOLIMIT {
            get {
                return ResourceManager.GetString("TEST_OK_NOLIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Aktiv ähnelt.
        /// </summary>
        public static string TEXT_AKTIV {
            get {
                return ResourceManager.GetString("TEXT_AKTIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Analogausgang ähnelt.
        /// </summary>
        public static string TEXT_ANALOGAUSGANG {
            get {
                return ResourceManager.GetString("TEXT_ANALOGAUSGANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Analoginputs ähnelt.
        /// </summary>
        public static string TEXT_ANALOGINPUTS {
            get {
                return ResourceManager.GetString("TEXT_ANALOGINPUTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Anfang ähnelt.
        /// </summary>
        public static string TEXT_ANFANG {
            get {
                return ResourceManager.GetString("TEXT_ANFANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Anfangsdruck ähnelt.
        /// </summary>
        public static string TEXT_ANFANGSDRUCK {
            get {
                return ResourceManager.GetString("TEXT_ANFANGSDRUCK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Ansicht ähnelt.
        /// </summary>
        public static string TEXT_ANSICHT {
            get {
                return ResourceManager.GetString("TEXT_ANSICHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Anzahl ähnelt.
        /// </summary>
        public static string TEXT_ANZAHL {
            get {
                return ResourceManager.GetString("TEXT_ANZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K1/K15 Druck ähnelt.
        /// </summary>
        public static string TEXT_ANZEIGEWERT_K1 {
            get {
                return ResourceManager.GetString("TEXT_ANZEIGEWERT_K1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K2 Druck ähnelt.
        /// </summary>
        public static string TEXT_ANZEIGEWERT_K2 {
            get {
                return ResourceManager.GetString("TEXT_ANZEIGEWERT_K2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K3 err.signal ähnelt.
        /// </summary>
        public static string TEXT_ANZEIGEWERT_K3 {
            get {
                return ResourceManager.GetString("TEXT_ANZEIGEWERT_K3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Aus ähnelt.
        /// </summary>
        public static string TEXT_AUS {
            get {
                return ResourceManager.GetString("TEXT_AUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Ausführung ähnelt.
        /// </summary>
        public static string TEXT_AUSFÜHRING {
            get {
                return ResourceManager.GetString("TEXT_AUSFÜHRING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Automatik ähnelt.
        /// </summary>
        public static string TEXT_AUTOMATIK {
            get {
                return ResourceManager.GetString("TEXT_AUTOMATIK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Automatisch ähnelt.
        /// </summary>
        public static string TEXT_AUTOMATISCH {
            get {
                return ResourceManager.GetString("TEXT_AUTOMATISCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Benutzerrolle ähnelt.
        /// </summary>
        public static string TEXT_BENUTZERROLLE {
            get {
                return ResourceManager.GetString("TEXT_BENUTZERROLLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Benutzerverwaltung ähnelt.
        /// </summary>
        public static string TEXT_BENUTZERVERWALTUNG {
            get {
                return ResourceManager.GetString("TEXT_BENUTZERVERWALTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Berechnen ähnelt.
        /// </summary>
        public static string TEXT_BERECHNEN {
            get {
                return ResourceManager.GetString("TEXT_BERECHNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Filterberechnung ähnelt.
        /// </summary>
        public static string TEXT_CALC_FILTER {
            get {
                return ResourceManager.GetString("TEXT_CALC_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K1/K2 (Druck . Volumenstrom) ähnelt.
        /// </summary>
        public static string TEXT_CALCULATION_DP_VOL {
            get {
                return ResourceManager.GetString("TEXT_CALCULATION_DP_VOL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kalibrierung nicht aktiviert. ähnelt.
        /// </summary>
        public static string TEXT_CALIBRATION_DISABLED {
            get {
                return ResourceManager.GetString("TEXT_CALIBRATION_DISABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Abbrechen ähnelt.
        /// </summary>
        public static string TEXT_CANCEL {
            get {
                return ResourceManager.GetString("TEXT_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Ändern ähnelt.
        /// </summary>
        public static string TEXT_CHANGE {
            get {
                return ResourceManager.GetString("TEXT_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Passwort ändern ähnelt.
        /// </summary>
        public static string TEXT_CHANGE_PASSWORD {
            get {
                return ResourceManager.GetString("TEXT_CHANGE_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kanal ähnelt.
        /// </summary>
        public static string TEXT_CHANNEL {
            get {
                return ResourceManager.GetString("TEXT_CHANNEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Check for update ähnelt.
        /// </summary>
        public static string TEXT_CHECK_UPDATE {
            get {
                return ResourceManager.GetString("TEXT_CHECK_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K1+K2 AA, Ausgang 2 = 0-10V ähnelt.
        /// </summary>
        public static string TEXT_CONFIGURATION_DD90 {
            get {
                return ResourceManager.GetString("TEXT_CONFIGURATION_DD90", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die DE90.100 ähnelt.
        /// </summary>
        public static string TEXT_CONFIGURATION_DE90 {
            get {
                return ResourceManager.GetString("TEXT_CONFIGURATION_DE90", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die DE91.100 ähnelt.
        /// </summary>
        public static string TEXT_CONFIGURATION_DE91 {
            get {
                return ResourceManager.GetString("TEXT_CONFIGURATION_DE91", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die EA15.120 - 4 Kanäle ähnelt.
        /// </summary>
        public static string TEXT_CONFIGURATION_EA15 {
            get {
                return ResourceManager.GetString("TEXT_CONFIGURATION_EA15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die EA16.040 - 4 Kanäle ähnelt.
        /// </summary>
        public static string TEXT_CONFIGURATION_EA16 {
            get {
                return ResourceManager.GetString("TEXT_CONFIGURATION_EA16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die FT90.150.1 ähnelt.
        /// </summary>
        public static string TEXT_CONFIGURATION_FT90 {
            get {
                return ResourceManager.GetString("TEXT_CONFIGURATION_FT90", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die kopieren nach links ähnelt.
        /// </summary>
        public static string TEXT_COPY_LEFT {
            get {
                return ResourceManager.GetString("TEXT_COPY_LEFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die kopieren nach rechts ähnelt.
        /// </summary>
        public static string TEXT_COPY_RIGHT {
            get {
                return ResourceManager.GetString("TEXT_COPY_RIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Dämpfung ähnelt.
        /// </summary>
        public static string TEXT_DAMPING {
            get {
                return ResourceManager.GetString("TEXT_DAMPING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Daten speichern ähnelt.
        /// </summary>
        public static string TEXT_DATA_SAVE {
            get {
                return ResourceManager.GetString("TEXT_DATA_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Datenfehler ähnelt.
        /// </summary>
        public static string TEXT_DATENFEHLER {
            get {
                return ResourceManager.GetString("TEXT_DATENFEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Datenlogger ähnelt.
        /// </summary>
        public static string TEXT_DATENLOGGER {
            get {
                return ResourceManager.GetString("TEXT_DATENLOGGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Datenlogger aktiv ähnelt.
        /// </summary>
        public static string TEXT_DATENLOGGER_ACTIVE {
            get {
                return ResourceManager.GetString("TEXT_DATENLOGGER_ACTIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Datenlogger Document ähnelt.
        /// </summary>
        public static string TEXT_DATENLOGGER_DOCUMENT {
            get {
                return ResourceManager.GetString("TEXT_DATENLOGGER_DOCUMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Datenlogger Document speichern ähnelt.
        /// </summary>
        public static string TEXT_DATENLOGGER_DOCUMENT_SAVE {
            get {
                return ResourceManager.GetString("TEXT_DATENLOGGER_DOCUMENT_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Datentransfer per USB ähnelt.
        /// </summary>
        public static string TEXT_DATENTRANSFER_USB {
            get {
                return ResourceManager.GetString("TEXT_DATENTRANSFER_USB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kalibrierung deaktivieren ähnelt.
        /// </summary>
        public static string TEXT_DEACTIVATE_CALIBRATION {
            get {
                return ResourceManager.GetString("TEXT_DEACTIVATE_CALIBRATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Deaktivieren ähnelt.
        /// </summary>
        public static string TEXT_DEAKTIV {
            get {
                return ResourceManager.GetString("TEXT_DEAKTIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Deutsch ähnelt.
        /// </summary>
        public static string TEXT_DEUTSCH {
            get {
                return ResourceManager.GetString("TEXT_DEUTSCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Gerät ähnelt.
        /// </summary>
        public static string TEXT_DEVICE {
            get {
                return ResourceManager.GetString("TEXT_DEVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Disable ähnelt.
        /// </summary>
        public static string TEXT_DISABLE {
            get {
                return ResourceManager.GetString("TEXT_DISABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Wollen Sie die Kalibrierung deaktivieren? ähnelt.
        /// </summary>
        public static string TEXT_DISABLE_CALIBRATION_QUESTION {
            get {
                return ResourceManager.GetString("TEXT_DISABLE_CALIBRATION_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kalibrierung deaktivieren? ähnelt.
        /// </summary>
        public static string TEXT_DISABLE_CALIBRATION_QUESTION_2 {
            get {
                return ResourceManager.GetString("TEXT_DISABLE_CALIBRATION_QUESTION_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Differenzdruck Filter ähnelt.
        /// </summary>
        public static string TEXT_DP_FILTER {
            get {
                return ResourceManager.GetString("TEXT_DP_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Dynamikfilter (Messfilter)&gt; ähnelt.
        /// </summary>
        public static string TEXT_DYN_FILTER {
            get {
                return ResourceManager.GetString("TEXT_DYN_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Dynfilterfenster schließen ähnelt.
        /// </summary>
        public static string TEXT_DYN_FILTER_CLOSE {
            get {
                return ResourceManager.GetString("TEXT_DYN_FILTER_CLOSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Dynamikfilter ungültig, muss Länger als 0 sein &gt; ähnelt.
        /// </summary>
        public static string TEXT_DYN_FILTER_INVALID {
            get {
                return ResourceManager.GetString("TEXT_DYN_FILTER_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Ein ähnelt.
        /// </summary>
        public static string TEXT_EIN {
            get {
                return ResourceManager.GetString("TEXT_EIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Ein Fenster ähnelt.
        /// </summary>
        public static string TEXT_EIN_FENSTER {
            get {
                return ResourceManager.GetString("TEXT_EIN_FENSTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Einheit ähnelt.
        /// </summary>
        public static string TEXT_EINHEIT {
            get {
                return ResourceManager.GetString("TEXT_EINHEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Enddruck ähnelt.
        /// </summary>
        public static string TEXT_ENDDRUCK {
            get {
                return ResourceManager.GetString("TEXT_ENDDRUCK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Ende ähnelt.
        /// </summary>
        public static string TEXT_ENDE {
            get {
                return ResourceManager.GetString("TEXT_ENDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Englisch ähnelt.
        /// </summary>
        public static string TEXT_ENGLISCH {
            get {
                return ResourceManager.GetString("TEXT_ENGLISCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Export per USB ähnelt.
        /// </summary>
        public static string TEXT_EXPORT_USB {
            get {
                return ResourceManager.GetString("TEXT_EXPORT_USB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die FEHLER ähnelt.
        /// </summary>
        public static string TEXT_FEHLER {
            get {
                return ResourceManager.GetString("TEXT_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Feuchte-Sensor ähnelt.
        /// </summary>
        public static string TEXT_FEUCHTESENSOR {
            get {
                return ResourceManager.GetString("TEXT_FEUCHTESENSOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Wählen Sie eine Datei ähnelt.
        /// </summary>
        public static string TEXT_FILE_SELECT {
            get {
                return ResourceManager.GetString("TEXT_FILE_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kanalfilter ÜKZ/Fan1/2 ähnelt.
        /// </summary>
        public static string TEXT_FILTER {
            get {
                return ResourceManager.GetString("TEXT_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Filterkalkulation ähnelt.
        /// </summary>
        public static string TEXT_FILTER_CALCULATION {
            get {
                return ResourceManager.GetString("TEXT_FILTER_CALCULATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Filter-Länge ähnelt.
        /// </summary>
        public static string TEXT_FILTER_LENGTH {
            get {
                return ResourceManager.GetString("TEXT_FILTER_LENGTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Filter-Typ ähnelt.
        /// </summary>
        public static string TEXT_FILTER_TYPE {
            get {
                return ResourceManager.GetString("TEXT_FILTER_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Filter-Breite ähnelt.
        /// </summary>
        public static string TEXT_FILTER_WIDTH {
            get {
                return ResourceManager.GetString("TEXT_FILTER_WIDTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Filterberechnung ähnelt.
        /// </summary>
        public static string TEXT_FILTERBERECHNUNG {
            get {
                return ResourceManager.GetString("TEXT_FILTERBERECHNUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Filterdaten ähnelt.
        /// </summary>
        public static string TEXT_FILTERDATEN {
            get {
                return ResourceManager.GetString("TEXT_FILTERDATEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Filterdruckverlust ähnelt.
        /// </summary>
        public static string TEXT_FILTERDRUCKVERLUST {
            get {
                return ResourceManager.GetString("TEXT_FILTERDRUCKVERLUST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Filterverschmutzung ähnelt.
        /// </summary>
        public static string TEXT_FILTERVERSCHMUTZUNG {
            get {
                return ResourceManager.GetString("TEXT_FILTERVERSCHMUTZUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Filterwanddruckverlust ähnelt.
        /// </summary>
        public static string TEXT_FILTERWAND_DRUCKVERLUST {
            get {
                return ResourceManager.GetString("TEXT_FILTERWAND_DRUCKVERLUST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Unbekannte oder nicht unterstützte Firmware-Version des Geräts von der Software erkannt ähnelt.
        /// </summary>
        public static string TEXT_FIRMWARE_UNSUPPORTED {
            get {
                return ResourceManager.GetString("TEXT_FIRMWARE_UNSUPPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Formel ähnelt.
        /// </summary>
        public static string TEXT_FORMEL {
            get {
                return ResourceManager.GetString("TEXT_FORMEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Die folgende Funktion ist nur online verfügbar. ähnelt.
        /// </summary>
        public static string TEXT_FUNCTION_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("TEXT_FUNCTION_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Gerät auslesen ähnelt.
        /// </summary>
        public static string TEXT_GERAET_AUSLESEN {
            get {
                return ResourceManager.GetString("TEXT_GERAET_AUSLESEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Geschlossen ähnelt.
        /// </summary>
        public static string TEXT_GESCHLOSSEN {
            get {
                return ResourceManager.GetString("TEXT_GESCHLOSSEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Hilfe ähnelt.
        /// </summary>
        public static string TEXT_HELP {
            get {
                return ResourceManager.GetString("TEXT_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Import per USB ähnelt.
        /// </summary>
        public static string TEXT_IMPORT_USB {
            get {
                return ResourceManager.GetString("TEXT_IMPORT_USB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Inbetriebnahme ähnelt.
        /// </summary>
        public static string TEXT_INBETRIEBNAHME {
            get {
                return ResourceManager.GetString("TEXT_INBETRIEBNAHME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Dynamikfilter ÜKZ/Fan1/2 ähnelt.
        /// </summary>
        public static string TEXT_INBETRIEBNAHME_DYN_FILTER {
            get {
                return ResourceManager.GetString("TEXT_INBETRIEBNAHME_DYN_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Initialisierung ähnelt.
        /// </summary>
        public static string TEXT_INIT {
            get {
                return ResourceManager.GetString("TEXT_INIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Initialisieren ähnelt.
        /// </summary>
        public static string TEXT_INITIALISIEREN {
            get {
                return ResourceManager.GetString("TEXT_INITIALISIEREN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Installieren ähnelt.
        /// </summary>
        public static string TEXT_INSTALL {
            get {
                return ResourceManager.GetString("TEXT_INSTALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Installationshilfe ähnelt.
        /// </summary>
        public static string TEXT_INSTALLATIONSHILFE {
            get {
                return ResourceManager.GetString("TEXT_INSTALLATIONSHILFE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Intervall ähnelt.
        /// </summary>
        public static string TEXT_INTERVALL {
            get {
                return ResourceManager.GetString("TEXT_INTERVALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel ähnelt.
        /// </summary>
        public static string TEXT_VALVIREL {
            get {
                return ResourceManager.GetString("TEXT_VALVIREL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Akt.K-Faktor ähnelt.
        /// </summary>
        public static string TEXT_K_FAKTOR {
            get {
                return ResourceManager.GetString("TEXT_K_FAKTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kanal 1 ähnelt.
        /// </summary>
        public static string TEXT_K1 {
            get {
                return ResourceManager.GetString("TEXT_K1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die anzeigen ähnelt.
        /// </summary>
        public static string TEXT_K1_ANZ {
            get {
                return ResourceManager.GetString("TEXT_K1_ANZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K1_Differenzdruck ähnelt.
        /// </summary>
        public static string TEXT_K1_DP {
            get {
                return ResourceManager.GetString("TEXT_K1_DP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kanal 2 ähnelt.
        /// </summary>
        public static string TEXT_K2 {
            get {
                return ResourceManager.GetString("TEXT_K2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die anzeigen ähnelt.
        /// </summary>
        public static string TEXT_K2_ANZ {
            get {
                return ResourceManager.GetString("TEXT_K2_ANZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K2_Differenzdruck ähnelt.
        /// </summary>
        public static string TEXT_K2_DP {
            get {
                return ResourceManager.GetString("TEXT_K2_DP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kanal 3 ähnelt.
        /// </summary>
        public static string TEXT_K3 {
            get {
                return ResourceManager.GetString("TEXT_K3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die anzeigen ähnelt.
        /// </summary>
        public static string TEXT_K3_ANZ {
            get {
                return ResourceManager.GetString("TEXT_K3_ANZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K3-Messwert ähnelt.
        /// </summary>
        public static string TEXT_K3_MW {
            get {
                return ResourceManager.GetString("TEXT_K3_MW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kalibrieren ähnelt.
        /// </summary>
        public static string TEXT_KALIBRIEREN {
            get {
                return ResourceManager.GetString("TEXT_KALIBRIEREN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kalibrierungspunkte ähnelt.
        /// </summary>
        public static string TEXT_KALIBRIERPUNKTE {
            get {
                return ResourceManager.GetString("TEXT_KALIBRIERPUNKTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kalibrierung ähnelt.
        /// </summary>
        public static string TEXT_KALIBRIERUNG {
            get {
                return ResourceManager.GetString("TEXT_KALIBRIERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kalibrierung Zurücksetzen ähnelt.
        /// </summary>
        public static string TEXT_KALIBRIERUNG_RESET {
            get {
                return ResourceManager.GetString("TEXT_KALIBRIERUNG_RESET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kalibrierung starten ähnelt.
        /// </summary>
        public static string TEXT_KALIBRIERUNG_START {
            get {
                return ResourceManager.GetString("TEXT_KALIBRIERUNG_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Raumvolumenstrom ähnelt.
        /// </summary>
        public static string TEXT_KANAL_VOLUMENSTROM {
            get {
                return ResourceManager.GetString("TEXT_KANAL_VOLUMENSTROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Legende ähnelt.
        /// </summary>
        public static string TEXT_LEGEND {
            get {
                return ResourceManager.GetString("TEXT_LEGEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Lineare Kennlinie ähnelt.
        /// </summary>
        public static string TEXT_LINEARE_KENNLINIE {
            get {
                return ResourceManager.GetString("TEXT_LINEARE_KENNLINIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Logger Datei ähnelt.
        /// </summary>
        public static string TEXT_LOG_DATEI {
            get {
                return ResourceManager.GetString("TEXT_LOG_DATEI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Unteres Limit ähnelt.
        /// </summary>
        public static string TEXT_LOWER_LIMIT {
            get {
                return ResourceManager.GetString("TEXT_LOWER_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Manuell ähnelt.
        /// </summary>
        public static string TEXT_MANUELL {
            get {
                return ResourceManager.GetString("TEXT_MANUELL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Messbereich ähnelt.
        /// </summary>
        public static string TEXT_MESSBEREICH {
            get {
                return ResourceManager.GetString("TEXT_MESSBEREICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die FT90 Messbereich ähnelt.
        /// </summary>
        public static string TEXT_MESSBEREICH_FT90 {
            get {
                return ResourceManager.GetString("TEXT_MESSBEREICH_FT90", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Messbereich 1 ähnelt.
        /// </summary>
        public static string TEXT_MESSBEREICH1 {
            get {
                return ResourceManager.GetString("TEXT_MESSBEREICH1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Messbereich 2 ähnelt.
        /// </summary>
        public static string TEXT_MESSBEREICH2 {
            get {
                return ResourceManager.GetString("TEXT_MESSBEREICH2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Messung ähnelt.
        /// </summary>
        public static string TEXT_MESSUNG {
            get {
                return ResourceManager.GetString("TEXT_MESSUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K1-Messwert ähnelt.
        /// </summary>
        public static string TEXT_MESSWERT_K1 {
            get {
                return ResourceManager.GetString("TEXT_MESSWERT_K1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K2-Messwert ähnelt.
        /// </summary>
        public static string TEXT_MESSWERT_K2 {
            get {
                return ResourceManager.GetString("TEXT_MESSWERT_K2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K3-Messwert ähnelt.
        /// </summary>
        public static string TEXT_MESSWERT_K3 {
            get {
                return ResourceManager.GetString("TEXT_MESSWERT_K3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Messwerte anzeigen ähnelt.
        /// </summary>
        public static string TEXT_MESSWERTE_ANZEIGEN {
            get {
                return ResourceManager.GetString("TEXT_MESSWERTE_ANZEIGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Minute ähnelt.
        /// </summary>
        public static string TEXT_MINUTE {
            get {
                return ResourceManager.GetString("TEXT_MINUTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Minuten ähnelt.
        /// </summary>
        public static string TEXT_MINUTEN {
            get {
                return ResourceManager.GetString("TEXT_MINUTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Modbus ähnelt.
        /// </summary>
        public static string TEXT_MODBUS {
            get {
                return ResourceManager.GetString("TEXT_MODBUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Modus ähnelt.
        /// </summary>
        public static string TEXT_MODUS {
            get {
                return ResourceManager.GetString("TEXT_MODUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die No&quot; ähnelt.
        /// </summary>
        public static string TEXT_NO {
            get {
                return ResourceManager.GetString("TEXT_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die No Disable&quot; ähnelt.
        /// </summary>
        public static string TEXT_NO_DISABLE {
            get {
                return ResourceManager.GetString("TEXT_NO_DISABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Anzahl ähnelt.
        /// </summary>
        public static string TEXT_NUMBER {
            get {
                return ResourceManager.GetString("TEXT_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Offen ähnelt.
        /// </summary>
        public static string TEXT_OFFEN {
            get {
                return ResourceManager.GetString("TEXT_OFFEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die OK ähnelt.
        /// </summary>
        public static string TEXT_OK {
            get {
                return ResourceManager.GetString("TEXT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Firmwareversion des Geräts nicht initialsiert ähnelt.
        /// </summary>
        public static string TEXT_OK_NOINIT {
            get {
                return ResourceManager.GetString("TEXT_OK_NOINIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Option ähnelt.
        /// </summary>
        public static string TEXT_OPTION {
            get {
                return ResourceManager.GetString("TEXT_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die valvirel Einstellungen ähnelt.
        /// </summary>
        public static string TEXT_OPTIONS_TITLE {
            get {
                return ResourceManager.GetString("TEXT_OPTIONS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Reihenfolge ähnelt.
        /// </summary>
        public static string TEXT_ORDER {
            get {
                return ResourceManager.GetString("TEXT_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Seite ähnelt.
        /// </summary>
        public static string TEXT_PAGE {
            get {
                return ResourceManager.GetString("TEXT_PAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Parameterübertragung Error ähnelt.
        /// </summary>
        public static string TEXT_PARA_SEND_ERROR {
            get {
                return ResourceManager.GetString("TEXT_PARA_SEND_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Parameter ähnelt.
        /// </summary>
        public static string TEXT_PARAMETER {
            get {
                return ResourceManager.GetString("TEXT_PARAMETER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Parameterdatei öffnen ähnelt.
        /// </summary>
        public static string TEXT_PARAMETERDATEI_OEFFNEN {
            get {
                return ResourceManager.GetString("TEXT_PARAMETERDATEI_OEFFNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Parametrierung ähnelt.
        /// </summary>
        public static string TEXT_PARAMETRIERUNG {
            get {
                return ResourceManager.GetString("TEXT_PARAMETRIERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Passwörter ähnelt.
        /// </summary>
        public static string TEXT_PASSWORDS {
            get {
                return ResourceManager.GetString("TEXT_PASSWORDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Pause ähnelt.
        /// </summary>
        public static string TEXT_PAUSE {
            get {
                return ResourceManager.GetString("TEXT_PAUSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Radizierte Kennlinie ähnelt.
        /// </summary>
        public static string TEXT_RADIZIERTE_KENNLINIE {
            get {
                return ResourceManager.GetString("TEXT_RADIZIERTE_KENNLINIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Reichweite ähnelt.
        /// </summary>
        public static string TEXT_RANGE {
            get {
                return ResourceManager.GetString("TEXT_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Cloud Configuration (EA) ähnelt.
        /// </summary>
        public static string TEXT_RECOVERY_ONLINE {
            get {
                return ResourceManager.GetString("TEXT_RECOVERY_ONLINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Datei öffnen ähnelt.
        /// </summary>
        public static string TEXT_RECOVERY_OPEN_FILE {
            get {
                return ResourceManager.GetString("TEXT_RECOVERY_OPEN_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Zurücksetzen ähnelt.
        /// </summary>
        public static string TEXT_RESET {
            get {
                return ResourceManager.GetString("TEXT_RESET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Bitte warten. Die Passwörter werden zurückgesetzt. ähnelt.
        /// </summary>
        public static string TEXT_RESET_PASSWORDS1 {
            get {
                return ResourceManager.GetString("TEXT_RESET_PASSWORDS1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Passwörter wurden erfolgreich zurückgesetzt. Bitte verwenden Sie die  Standard-Passwörter für die jeweiligen Benutzerrollen. ähnelt.
        /// </summary>
        public static string TEXT_RESET_PASSWORDS2 {
            get {
                return ResourceManager.GetString("TEXT_RESET_PASSWORDS2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Sekunde ähnelt.
        /// </summary>
        public static string TEXT_SECOND {
            get {
                return ResourceManager.GetString("TEXT_SECOND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Wollen Sie die Parameterdaten ins Gerät senden? ähnelt.
        /// </summary>
        public static string TEXT_SEND_PARAMETER_QUESTION {
            get {
                return ResourceManager.GetString("TEXT_SEND_PARAMETER_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Sortieren ähnelt.
        /// </summary>
        public static string TEXT_SORTIEREN {
            get {
                return ResourceManager.GetString("TEXT_SORTIEREN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Messbereich ähnelt.
        /// </summary>
        public static string TEXT_SPAN {
            get {
                return ResourceManager.GetString("TEXT_SPAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Sprache ähnelt.
        /// </summary>
        public static string TEXT_SPRACHE {
            get {
                return ResourceManager.GetString("TEXT_SPRACHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Start ähnelt.
        /// </summary>
        public static string TEXT_START {
            get {
                return ResourceManager.GetString("TEXT_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Stopp ähnelt.
        /// </summary>
        public static string TEXT_STOP {
            get {
                return ResourceManager.GetString("TEXT_STOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Software Updates ähnelt.
        /// </summary>
        public static string TEXT_SW_UPDATES {
            get {
                return ResourceManager.GetString("TEXT_SW_UPDATES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Ausgänge zurückschalten ähnelt.
        /// </summary>
        public static string TEXT_SWITCH_OUTPUTS {
            get {
                return ResourceManager.GetString("TEXT_SWITCH_OUTPUTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Tabelle ähnelt.
        /// </summary>
        public static string TEXT_TABELLE {
            get {
                return ResourceManager.GetString("TEXT_TABELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Anzeigebereich der Tabellenwerte ähnelt.
        /// </summary>
        public static string TEXT_TABLE_DISPLAY_RANGE {
            get {
                return ResourceManager.GetString("TEXT_TABLE_DISPLAY_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Tabelle initialisieren ähnelt.
        /// </summary>
        public static string TEXT_TABLE_INIT {
            get {
                return ResourceManager.GetString("TEXT_TABLE_INIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Übernehmen ähnelt.
        /// </summary>
        public static string TEXT_TAKE {
            get {
                return ResourceManager.GetString("TEXT_TAKE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Einheit ähnelt.
        /// </summary>
        public static string TEXT_UNIT {
            get {
                return ResourceManager.GetString("TEXT_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Einheit ähnelt.
        /// </summary>
        public static string TEXT_UNIT_DIFF {
            get {
                return ResourceManager.GetString("TEXT_UNIT_DIFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Einheit ähnelt.
        /// </summary>
        public static string TEXT_UNIT_FLOW {
            get {
                return ResourceManager.GetString("TEXT_UNIT_FLOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Einheit ähnelt.
        /// </summary>
        public static string TEXT_UNIT_SQUARE_ROOT {
            get {
                return ResourceManager.GetString("TEXT_UNIT_SQUARE_ROOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Einheit ähnelt.
        /// </summary>
        public static string TEXT_UNIT_TABLE {
            get {
                return ResourceManager.GetString("TEXT_UNIT_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Oberes Limit ähnelt.
        /// </summary>
        public static string TEXT_UPPER_LIMIT {
            get {
                return ResourceManager.GetString("TEXT_UPPER_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die USB Verbindung nötig ähnelt.
        /// </summary>
        public static string TEXT_USB_DIALOG {
            get {
                return ResourceManager.GetString("TEXT_USB_DIALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die bei Bedarf ähnelt.
        /// </summary>
        public static string TEXT_USB_DIALOG_BEDARF {
            get {
                return ResourceManager.GetString("TEXT_USB_DIALOG_BEDARF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die immer ähnelt.
        /// </summary>
        public static string TEXT_USB_DIALOG_IMMER {
            get {
                return ResourceManager.GetString("TEXT_USB_DIALOG_IMMER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Messpunkt ähnelt.
        /// </summary>
        public static string TEXT_VALUE {
            get {
                return ResourceManager.GetString("TEXT_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Anzahl Ventilatoren ähnelt.
        /// </summary>
        public static string TEXT_VENTILATOR_ANZAHL {
            get {
                return ResourceManager.GetString("TEXT_VENTILATOR_ANZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Verschmutzung ähnelt.
        /// </summary>
        public static string TEXT_VERSCHMUTZUNG {
            get {
                return ResourceManager.GetString("TEXT_VERSCHMUTZUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Volumenstrom ähnelt.
        /// </summary>
        public static string TEXT_VOLUMENSTROM {
            get {
                return ResourceManager.GetString("TEXT_VOLUMENSTROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Volumenstrom Filterwand ähnelt.
        /// </summary>
        public static string TEXT_VOLUMENSTROM_FILTERWAND {
            get {
                return ResourceManager.GetString("TEXT_VOLUMENSTROM_FILTERWAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Volumenstrom Mittelwert pro Ventilator ähnelt.
        /// </summary>
        public static string TEXT_VOLUMENSTROM_PRO_VENTILATOR {
            get {
                return ResourceManager.GetString("TEXT_VOLUMENSTROM_PRO_VENTILATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Ältere Firmwareversionen als die im Tool hinterlegte werden nicht unterstützt. ähnelt.
        /// </summary>
        public static string TEXT_WARNING_DOWNGRADE {
            get {
                return ResourceManager.GetString("TEXT_WARNING_DOWNGRADE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Nehme ähnelt.
        /// </summary>
        public static string TEXT_WERTE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("TEXT_WERTE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Wertepaare (Messpunkte) ähnelt.
        /// </summary>
        public static string TEXT_WERTEPAARE {
            get {
                return ResourceManager.GetString("TEXT_WERTEPAARE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Yes&quot; ähnelt.
        /// </summary>
        public static string TEXT_YES {
            get {
                return ResourceManager.GetString("TEXT_YES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Zwei Fenster ähnelt.
        /// </summary>
        public static string TEXT_ZWEI_FENSTER {
            get {
                return ResourceManager.GetString("TEXT_ZWEI_FENSTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Geräte-Typ unbekannt ähnelt.
        /// </summary>
        public static string Text1 {
            get {
                return ResourceManager.GetString("Text1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Verfügbare Version ähnelt.
        /// </summary>
        public static string UPDATE_AVAILABLE_VERSION {
            get {
                return ResourceManager.GetString("UPDATE_AVAILABLE_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Suche nach Updates fehlgeschlagen ähnelt.
        /// </summary>
        public static string UPDATE_CHECK_UPDATE_MSG1 {
            get {
                return ResourceManager.GetString("UPDATE_CHECK_UPDATE_MSG1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Keine aktuellen Updates gefunden, bitte prüfen Sie Ihre Internetverbindung. ähnelt.
        /// </summary>
        public static string UPDATE_CHECK_UPDATE_MSG2 {
            get {
                return ResourceManager.GetString("UPDATE_CHECK_UPDATE_MSG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Auf dem PC ist die letzte aktuellste Firmwareversion vorhanden. ähnelt.
        /// </summary>
        public static string UPDATE_CHECK_UPDATE_MSG3 {
            get {
                return ResourceManager.GetString("UPDATE_CHECK_UPDATE_MSG3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Version im Gerät ist älter als die aktuellste Firmwareversion auf dem PC. ähnelt.
        /// </summary>
        public static string UPDATE_CHECK_UPDATE_MSG4 {
            get {
                return ResourceManager.GetString("UPDATE_CHECK_UPDATE_MSG4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Aktuelle Version ähnelt.
        /// </summary>
        public static string UPDATE_CURRENT_VERSION {
            get {
                return ResourceManager.GetString("UPDATE_CURRENT_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Update gefunden ähnelt.
        /// </summary>
        public static string UPDATE_FOUND {
            get {
                return ResourceManager.GetString("UPDATE_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Software Update ähnelt.
        /// </summary>
        public static string UPDATE_INSTALL_QUESTION {
            get {
                return ResourceManager.GetString("UPDATE_INSTALL_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Installierte Version ähnelt.
        /// </summary>
        public static string UPDATE_INSTALLED_VERSION {
            get {
                return ResourceManager.GetString("UPDATE_INSTALLED_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Software Update ähnelt.
        /// </summary>
        public static string UPDATE_LANGUAGE {
            get {
                return ResourceManager.GetString("UPDATE_LANGUAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Neue Version ähnelt.
        /// </summary>
        public static string UPDATE_NEW_VERSION {
            get {
                return ResourceManager.GetString("UPDATE_NEW_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Kein Update gefunden ähnelt.
        /// </summary>
        public static string UPDATE_NO_FOUND {
            get {
                return ResourceManager.GetString("UPDATE_NO_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Update starten ähnelt.
        /// </summary>
        public static string UPDATE_START {
            get {
                return ResourceManager.GetString("UPDATE_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Software Update ähnelt.
        /// </summary>
        public static string UPDATE_WAIT_FOR_CLOSE_MSG1 {
            get {
                return ResourceManager.GetString("UPDATE_WAIT_FOR_CLOSE_MSG1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Bitte warten Sie bis zum Ende das automatischen Updates, um das Programm zu starten. ähnelt.
        /// </summary>
        public static string UPDATE_WAIT_FOR_CLOSE_MSG2 {
            get {
                return ResourceManager.GetString("UPDATE_WAIT_FOR_CLOSE_MSG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge für die Internetadresse des Herstellers.
        /// </summary>
        public static string URL_PELNENIX {
            get {
                return ResourceManager.GetString("URL_PELNENIX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die USB ähnelt.
        /// </summary>
        public static string USB {
            get {
                return ResourceManager.GetString("USB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die K2 Druck ähnelt.
        /// </summary>
        public static string ZRT_K2_MESSWERT {
            get {
                return ResourceManager.GetString("ZRT_K2_MESSWERT", resourceCulture);
            }
        }
    }
}
