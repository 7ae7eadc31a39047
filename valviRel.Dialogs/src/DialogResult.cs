using System;

namespace valviRel.Dialogs
{
    /// <summary>
    /// The button that closed a message dialog (MessageBoxDialog, MessageBoxDialog_3Buttons,
    /// MessageBoxDialog_Recovery, InputDialog).
    /// </summary>
    public enum DialogResultButtons
    {
        OK,
        Cancel,
        Yes,
        No,
        // names InputDialogViewModel uses
        OKButton = OK,
        CancelButton = Cancel,
        YesButton = Yes,
        NoButton = No,
    }

    /// <summary>
    /// What a message dialog reports: the clicked button and the states of its two checkboxes.
    /// Until a button is pressed it holds defaults: both checkboxes false and ClickedButton OK.
    /// </summary>
    public struct MyDialogResult
    {
        public Boolean checkBox1Checked;
        public Boolean checkBox2Checked;
        public DialogResultButtons ClickedButton;
    }
}
