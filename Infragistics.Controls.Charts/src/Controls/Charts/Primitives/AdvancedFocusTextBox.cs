/*
 * Makes a multi-line text box for editing inside a diagram item. When it gets keyboard focus it
 * either selects all of its text or moves the caret to the end, depending on FocusBehavior. A
 * class-level KeyDown handler ends the enclosing item's edit on a plain Return when the diagram's
 * EnterKeyBehavior is EndEdit. Otherwise Return falls through to normal text entry.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows;
using System.Windows.Controls.Primitives;

namespace Infragistics.Controls.Charts.Primitives
{
    /// <summary>
    /// Represents an editable text box supporting natural editing mechanisms in the DiagramItems
    /// </summary>
    public class AdvancedFocusTextBox : TextBox
    {
        /// <summary>
        /// Holds the enclosing item once it has been found; while it is null, each access to Item
        /// repeats the ancestor search.
        /// </summary>
        private DiagramItem item;

        /// <summary>
        /// Identifies the <see cref="FocusBehavior"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FocusBehaviorProperty = DependencyProperty.Register("FocusBehavior", typeof(TextBoxFocusBehavior), typeof(AdvancedFocusTextBox), new FrameworkPropertyMetadata(TextBoxFocusBehavior.SelectAllText));

        static AdvancedFocusTextBox()
        {
            // Uses TextBox's own style key, so this control takes the standard TextBox template
            // instead of needing its own style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvancedFocusTextBox), new FrameworkPropertyMetadata(typeof(TextBox)));
            TextBoxBase.AcceptsReturnProperty.OverrideMetadata(typeof(AdvancedFocusTextBox), new FrameworkPropertyMetadata(true));
            TextBoxBase.AcceptsTabProperty.OverrideMetadata(typeof(AdvancedFocusTextBox), new FrameworkPropertyMetadata(true));
            TextBox.TextWrappingProperty.OverrideMetadata(typeof(AdvancedFocusTextBox), new FrameworkPropertyMetadata(System.Windows.TextWrapping.Wrap));
            // Because this is a class handler, every instance routes KeyDown through OnKeyDown
            // without subscribing per instance.
            EventManager.RegisterClassHandler(typeof(AdvancedFocusTextBox), AdvancedFocusTextBox.KeyDownEvent, new KeyEventHandler(AdvancedFocusTextBox.OnKeyDown));
            
        }

        /// <summary>
        /// Gets/Sets the behavior this textbox should have when receiving keyboard focus.
        /// </summary>
        public TextBoxFocusBehavior FocusBehavior
        {
            get { return (TextBoxFocusBehavior)GetValue(FocusBehaviorProperty); }
            set { SetValue(FocusBehaviorProperty, value); }
        }

        private DiagramItem Item
        {
            get
            {
                if (this.item == null)
                {
                    // Finds the nearest DiagramItem among the ancestors. If there is none, this
                    // returns null and OnKeyDown then leaves Return alone.
                    this.item = Utilities.GetAncestorFromType(this, typeof(DiagramItem), true) as DiagramItem;
                }
                return this.item;
            }
        }


        /// <summary>
        /// Called when keyboard focus enters this element or any of its descendants.
        /// </summary>
        /// <param name="e">A <see cref="KeyboardFocusChangedEventArgs"/> defining the event data.</param>
        protected override void OnGotKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            TextBoxFocusBehavior focusBehavior = this.FocusBehavior;

            // Any other FocusBehavior value leaves the selection and caret as they are.
            switch (focusBehavior)
            {
                case TextBoxFocusBehavior.SelectAllText:
                    this.SelectAll();
                    break;

                case TextBoxFocusBehavior.CaretAtEnd:
                    this.CaretIndex = this.Text.Length;
                    break;
            }

            base.OnGotKeyboardFocus(e);
        }

        private static void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                AdvancedFocusTextBox tbAdvancedFocus = (AdvancedFocusTextBox)sender;
                // With Shift held, or without an item or diagram, the event stays unhandled, so
                // AcceptsReturn lets Return insert a line break.
                if (tbAdvancedFocus.Item != null && tbAdvancedFocus.Item.Diagram != null  &&
                    tbAdvancedFocus.Item.Diagram.EnterKeyBehavior == DiagramEnterKeyBehavior.EndEdit &&
                    !(Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)))
                {
                    // Marks the key handled so the Return is not also taken as text input.
                    e.Handled = true;
                    tbAdvancedFocus.Item.EndEdit();
                }
            }
        }
    }
}
