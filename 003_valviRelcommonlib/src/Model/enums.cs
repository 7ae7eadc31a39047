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
      VIEW_ERROR = INVALID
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
      ALL = MESSAGE_INFO_ERROR
    }

    public enum FILE_OPTION { PLAIN_TEXT, ENCRYPT };
  }
}
