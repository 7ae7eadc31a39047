/*
 * A color picker that exposes an IsInEditMode flag for the diagram options pane. The flag turns
 * true when the drop-down popup opens. It turns false when the popup closes while the advanced
 * color dialog is shut, or when that dialog later closes. The dialog's IsOpen is watched through a
 * DependencyPropertyDescriptor that is hooked after the template is applied and on Loaded, and
 * unhooked on Unloaded.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.AutomationPeers;
using Infragistics.Controls.Editors;

namespace Infragistics.Controls.Charts.Primitives
{
    internal class DiagramOptionsPaneColorPicker : XamColorPicker
    {
        /// <summary>
        /// Backing property for IsInEditMode, defaulting to false; the popup and dialog handlers
        /// below are the only places in this class that set it.
        /// </summary>
        private static readonly DependencyProperty IsInEditModeProperty = DependencyProperty.Register("IsInEditMode", typeof(bool), typeof(DiagramOptionsPaneColorPicker), new PropertyMetadata(false, IsInEditModeChanged));

        public DiagramOptionsPaneColorPicker()
        {
            // the descriptor's static table holds the dialog and this picker while they are watched:
            // the watch is released while the picker is out of the visual tree and taken up again when it is back
            Unloaded += (s, e) => WatchDialogIsOpen(false);
            Loaded += (s, e) => WatchDialogIsOpen(true);
        }

        public bool IsInEditMode
        {
            get
            {
                return (bool)GetValue(IsInEditModeProperty);
            }
            set
            {
                SetValue(IsInEditModeProperty, value);
            }
        }

        private static void IsInEditModeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // DropDownPopup is read only after base.OnApplyTemplate, so the template part has been
            // resolved by then.
            DropDownPopup.Opened += DropDownPopup_Opened;
            DropDownPopup.Closed += DropDownPopup_Closed;

            WatchDialogIsOpen(true);
        }

        /// <summary>
        /// The existing handler is always removed before the optional add, so calls from both
        /// OnApplyTemplate and Loaded leave one registration rather than two. Nothing happens when
        /// the descriptor or ColorPickerDialog is null.
        /// </summary>
        private void WatchDialogIsOpen(bool watch)
        {
            var descriptor = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(Infragistics.Controls.Editors.Primitives.ColorPickerDialog.IsOpenProperty, typeof(Infragistics.Controls.Editors.Primitives.ColorPickerDialog));
            if (descriptor != null && this.ColorPickerDialog != null)
            {
                descriptor.RemoveValueChanged(this.ColorPickerDialog, AdvancedColorPicker_IsOpenChanged);
                if (watch)
                {
                    descriptor.AddValueChanged(this.ColorPickerDialog, AdvancedColorPicker_IsOpenChanged);
                }
            }
        }

        private void DropDownPopup_Opened(object sender, System.EventArgs e)
        {
            IsInEditMode = true;
        }

        private void DropDownPopup_Closed(object sender, System.EventArgs e)
        {
            // When the popup closes because the advanced dialog took over, edit mode is kept;
            // AdvancedColorPicker_IsOpenChanged ends it once the dialog shuts.
            if (!ColorPickerDialog.IsOpen)
            {
                IsInEditMode = false;
            }
        }

        private void AdvancedColorPicker_IsOpenChanged(object sender, System.EventArgs e)
        {
            // The value-changed callback carries no new value, so IsOpen is read directly and edit
            // mode ends only on the close transition.
            if (!ColorPickerDialog.IsOpen)
            {
                IsInEditMode = false;
            }
        }
    }
}
