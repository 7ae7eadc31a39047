/*
 * Holds one selectable entry: a position, a numeric value and display text.
 */
namespace valviRel.de90_support_lib.Model
{
  public class ComboBoxItem
  {
    public int Index;
    public long Value;
    public string Text;
  }
}
