using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Controls.Primitives;

namespace Infragistics.Controls.Charts.Primitives
{
    /// <summary>
    /// Represent an AdvancedEditableComboBox
    /// </summary>
    public class AdvancedEditableComboBox : ComboBox
    {
        private TextBox _editableTextBox;
        private BindingExpression _textBindingExpression;
        private object _lastValidValue;
        
        /// <summary>
        /// Instanciates a new instance of the <see cref="AdvancedEditableComboBox"/> class.
        /// </summary>
        public AdvancedEditableComboBox()
        {
            base.IsTextSearchEnabled = false;
            this.IsEditable = true;
        }

        /// <summary>
        /// Editable part of the ComboBox.
        /// </summary>
        protected TextBox EditableTextBox
        {
            get
            {
                if (this._editableTextBox == null)
                {
                    this._editableTextBox = this.GetTemplateChild("PART_EditableTextBox") as TextBox;
                }
                return this._editableTextBox;
            }
        }

        private BindingExpression TextBindingExpression
        {
            get
            {
                if (this._textBindingExpression == null)
                {
                    this._textBindingExpression = this.GetBindingExpression(ComboBox.TextProperty);
                }
                return _textBindingExpression;
            }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            
            if (this._editableTextBox != null)
            {
                this._editableTextBox.TextChanged -= EditableTextBoxTextChanged;
                this._editableTextBox.LostFocus -= EditableTextBoxLostFocus;
                this._editableTextBox = null;
            }
            
            this.EditableTextBox.TextChanged += EditableTextBoxTextChanged;
            this.EditableTextBox.LostFocus += EditableTextBoxLostFocus;
        }

        private void EditableTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            UpdateDataSource();
        }

        private void EditableTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.TextBindingExpression != null && this.TextBindingExpression.ValidationError == null && !this.TextBindingExpression.HasError)
            {
                this._lastValidValue = this.GetValue(ComboBox.TextProperty);
            }
        }

        /// <summary>
        /// Invoked when an unhandled System.Windows.Input.Keyboard.KeyUp attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
        /// </summary>
        /// <param name="e">The System.Windows.Input.KeyEventArgs that contains the event data.</param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.Key == Key.Return || e.Key == Key.Enter)
            {
                UpdateDataSource();
            }
        }

        private void UpdateDataSource()
        {
            if (this.TextBindingExpression != null)
            {
                if (this.TextBindingExpression.ValidationError == null && !this.TextBindingExpression.HasError)
                {
                    this._lastValidValue = this.GetValue(ComboBox.TextProperty);
                    this.TextBindingExpression.UpdateSource();
                }
                else if (this._lastValidValue != null && this.EditableTextBox.Text != this._lastValidValue as string)
                {
                    this.SetValue(ComboBox.TextProperty, this._lastValidValue);
                    this.EditableTextBox.CaretIndex = this.EditableTextBox.Text.Length;
                }
            }
        }
    }
}
