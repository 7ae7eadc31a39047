/*
 * Base for combo-box data classes: a placeholder enum and a display-name, name and value item.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace valviRel.common_lib.Model
{
  public class ComboBoxBaseClass : DataClassBase
  {
    public enum VALUE_LIST
    {
      None
    }

    public class DataItem
    {
      public string DisplayName = "";
      public string Name = "";
      public VALUE_LIST Value;
    }
  }
}
