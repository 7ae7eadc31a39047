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
      INVALID = -1
    }

    public enum MESSAGE_OPTIONS
    {
      MESSAGE_NONE = 0,
      MESSAGE_INFO = 1,
      MESSAGE_ERROR = 2,
      MESSAGE_INFO_ERROR = 3
    }

    public enum FILE_OPTION { PLAIN_TEXT, ENCRYPT };
  }
}
