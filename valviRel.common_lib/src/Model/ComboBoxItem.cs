/*
 * Plain item pairing a position, a numeric value and display text.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace valviRel.common_lib.Model
{
  public class ComboBoxItem
  {
    public int Index;
    public long Value;
    public string Text;
  }
}
