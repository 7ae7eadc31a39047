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
      // Namen in ea1x_support_lib: kein Fenster / keine Verbindung
      NONE = INVALID,
      none = INVALID,
      VIEW_ERROR = INVALID,
      // Namen in valviRel: NON/MAXVIEWS = kein Fenster (MainModel.SelectedParameterWindow), IO = linkes, JOB = rechtes Fenster
      NON = INVALID,
      MAXVIEWS = INVALID,
      IO = LEFT,
      JOB = RIGHT,

      // de90_support_lib (DE90): names of the same views; DE90_Model indexes its left/right arrays with them
      TABLE_VIEW_LEFT = LEFT, TABLE_VIEW_RIGHT = RIGHT, TABLE_VIEW_LEFT_RIGHT = BOTH,
      VIEW_LEFT = LEFT, VIEW_RIGHT = RIGHT, VIEW_BOTH = BOTH, VIEW_NONE = INVALID, VIEW_NON = INVALID,
      LeftWindow = LEFT, RightWindow = RIGHT, ConntectedWindows = BOTH, NoView = INVALID,
      LEFT_PARAMETER = LEFT, RIGHT_PARAMETER = RIGHT, PARAMETER_WINDOW = BOTH, PARAMETER_NONE = INVALID,
      NONE_SELECTED = INVALID, UNDEFINED = INVALID, MIDDLE = BOTH, SIM = BOTH,
      MODE_FLOW = LEFT // the dynamic filter works on the left (connected) device's data
    }

    public enum MESSAGE_OPTIONS
    {
      MESSAGE_NONE = 0,
      MESSAGE_INFO = 1,
      MESSAGE_ERROR = 2,
      MESSAGE_INFO_ERROR = 3,
      // Namen in ea1x_support_lib (ReadCFGFile: OK = Erfolgsmeldung, ERROR = Fehlermeldung, ALL = beide)
      OK = MESSAGE_INFO,
      ERROR = MESSAGE_ERROR,
      ALL = MESSAGE_INFO_ERROR,
      // Namen in valviRel: NON = keine Meldung (Offline-Daten), OPEN_MANUELL/SHOW_READ_RESULT = Erfolgs- und Fehlermeldung
      NON = MESSAGE_NONE,
      OPEN_MANUELL = MESSAGE_INFO_ERROR,
      SHOW_READ_RESULT = MESSAGE_INFO_ERROR,

      // de90_support_lib (DE90): MO_STATUS_WINDOW shows the read result, MO_DIALOG the error, MO_NO_DIALOG both
      NO_OPTION = MESSAGE_NONE, DO_NOT_ASK_FILE_LOAD_FALSE = MESSAGE_NONE,
      MO_STATUS_WINDOW = MESSAGE_INFO, MO_DIALOG = MESSAGE_ERROR, MO_NO_DIALOG = MESSAGE_INFO_ERROR
    }

    public enum FILE_OPTION
    {
      PLAIN_TEXT,
      ENCRYPT,
      // Namen in valviRel: .cfg-Datei (Klartext), .dat-Datei der Wiederherstellung (verschluesselt, mit Messwerten)
      NEW_CFG = PLAIN_TEXT,
      DAT_FILE = ENCRYPT,
      INCL_MEASURING = ENCRYPT,

      // de90_support_lib (DE90): .cfg files on the PC are plain text, cloud .dat files encrypted
      PLAIN = PLAIN_TEXT, ENCRYPTED = ENCRYPT, FILE_ON_PC = PLAIN_TEXT, SILENT_LOAD = PLAIN_TEXT, NEW_FILE = PLAIN_TEXT,
      DATA_16 = PLAIN_TEXT, DATA_RECORD = PLAIN_TEXT
    };
  }
}
