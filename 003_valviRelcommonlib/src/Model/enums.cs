using System.Windows;
using System.Windows.Controls;

namespace valviRel.common_lib.Model
{
  public class enums
  {
    public enum VIEWS
    {
      LEFT,
      RIGHT,
      BOTH,
      INVALID = -1,
      // Namen in 008: kein Fenster / keine Verbindung
      NONE = INVALID,
      none = INVALID,
      VIEW_ERROR = INVALID,
      // Namen in 013: NON/MAXVIEWS = kein Fenster (MainModel.SelectedParameterWindow), IO = linkes, JOB = rechtes Fenster
      NON = INVALID,
      MAXVIEWS = INVALID,
      IO = LEFT,
      JOB = RIGHT
    }

    public enum MESSAGE_OPTIONS
    {
      MESSAGE_NONE = 0,
      MESSAGE_INFO = 1,
      MESSAGE_ERROR = 2,
      MESSAGE_INFO_ERROR = 3,
      // Namen in 008 (ReadCFGFile: OK = Erfolgsmeldung, ERROR = Fehlermeldung, ALL = beide)
      OK = MESSAGE_INFO,
      ERROR = MESSAGE_ERROR,
      ALL = MESSAGE_INFO_ERROR,
      // Namen in 013: NON = keine Meldung (Offline-Daten), OPEN_MANUELL/SHOW_READ_RESULT = Erfolgs- und Fehlermeldung
      NON = MESSAGE_NONE,
      OPEN_MANUELL = MESSAGE_INFO_ERROR,
      SHOW_READ_RESULT = MESSAGE_INFO_ERROR
    }

    public enum FILE_OPTION
    {
      PLAIN_TEXT,
      ENCRYPT,
      // Namen in 013: .cfg-Datei (Klartext), .dat-Datei der Wiederherstellung (verschluesselt, mit Messwerten)
      NEW_CFG = PLAIN_TEXT,
      DAT_FILE = ENCRYPT,
      INCL_MEASURING = ENCRYPT
    };
  }
}
