/*
 * Lists text box focus options: select all text, caret at start, or caret at end.
 */
namespace Infragistics.Controls.Charts.Primitives
{
	public enum TextBoxFocusBehavior
	{
		SelectAllText,
		CaretAtStart,
		CaretAtEnd
	}
}
