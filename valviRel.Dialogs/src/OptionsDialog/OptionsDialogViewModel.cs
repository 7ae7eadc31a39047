/*
 * The options dialog: up to six labelled choices (a text and a combo box each, shown when
 * IsVisibleTextBox) and up to five checkboxes (shown when IsVisbleCheckBox). The caller fills the
 * texts, lists and start selections and reads the selections and checkbox states back after OK.
 * CheckUpate asks the caller to look for a program update.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MvvmDialogs;

namespace valviRel.Dialogs.OptionsDialog
{
    /// <summary>
    /// The caller reads DialogResult first: false means Cancel, and true means OK or check update,
    /// which CheckUpate tells apart.
    /// </summary>
    public class OptionsDialogViewModel : ViewModelBase, IModalDialogViewModel
    {
        /// <summary>
        /// Stays null until one of the three commands runs.
        /// </summary>
        private bool? dialogResult;

        public RelayCommand OnOkCommand { get; private set; }
        public RelayCommand OnCancelCommand { get; private set; }
        public RelayCommand OnCheckUpdateCommand { get; private set; }

        public OptionsDialogViewModel()
        {
            // Cancel resets nothing, so the selections and checkbox states changed in the window
            // stay in the properties; the caller decides whether to read them after a false
            // result.
            OnOkCommand = new RelayCommand(() => DialogResult = true);
            OnCancelCommand = new RelayCommand(() => DialogResult = false);
            // CheckUpate is set before DialogResult, so the flag is already true when the result
            // is reported; the caller checks it before treating the true result as OK.
            OnCheckUpdateCommand = new RelayCommand(() => { CheckUpate = true; DialogResult = true; });
        }

        public bool? DialogResult
        {
            get { return dialogResult; }
            // Private, so only the three commands can end the dialog.
            private set { Set(ref dialogResult, value); }
        }

        /// <summary>
        /// The option rows start visible and the checkboxes start hidden, since bool fields default
        /// to false.
        /// </summary>
        private bool _IsVisibleTextBox = true;
        public bool IsVisibleTextBox { get { return _IsVisibleTextBox; } set { Set(ref _IsVisibleTextBox, value); } }

        private bool _IsVisbleCheckBox;
        public bool IsVisbleCheckBox { get { return _IsVisbleCheckBox; } set { Set(ref _IsVisbleCheckBox, value); } }

        private string _MessageText;
        public string MessageText { get { return _MessageText; } set { Set(ref _MessageText, value); } }

        /// <summary>
        /// Label of option 1; options 2 to 6 repeat the same three properties (label, list,
        /// selected index), each starting null or 0.
        /// </summary>
        private string _TextBlockOption1;
        public string TextBlockOption1 { get { return _TextBlockOption1; } set { Set(ref _TextBlockOption1, value); } }

        /// <summary>
        /// Entries of option 1's combo box; any sequence works, and a new one raises the change
        /// event so the list is rebound.
        /// </summary>
        private IEnumerable<string> _ItemsSourceOption1;
        public IEnumerable<string> ItemsSourceOption1 { get { return _ItemsSourceOption1; } set { Set(ref _ItemsSourceOption1, value); } }

        /// <summary>
        /// Position in ItemsSourceOption1 that the caller presets and reads back; it starts at 0
        /// (the first entry), and nothing here keeps it within the list's length.
        /// </summary>
        private int _SelectedIndexOption1;
        public int SelectedIndexOption1 { get { return _SelectedIndexOption1; } set { Set(ref _SelectedIndexOption1, value); } }

        private string _TextBlockOption2;
        public string TextBlockOption2 { get { return _TextBlockOption2; } set { Set(ref _TextBlockOption2, value); } }

        private IEnumerable<string> _ItemsSourceOption2;
        public IEnumerable<string> ItemsSourceOption2 { get { return _ItemsSourceOption2; } set { Set(ref _ItemsSourceOption2, value); } }

        private int _SelectedIndexOption2;
        /// <summary>
        /// Like the other indexes, Set raises the change event only when the value actually
        /// differs.
        /// </summary>
        public int SelectedIndexOption2 { get { return _SelectedIndexOption2; } set { Set(ref _SelectedIndexOption2, value); } }

        private string _TextBlockOption3;
        public string TextBlockOption3 { get { return _TextBlockOption3; } set { Set(ref _TextBlockOption3, value); } }

        private IEnumerable<string> _ItemsSourceOption3;
        public IEnumerable<string> ItemsSourceOption3 { get { return _ItemsSourceOption3; } set { Set(ref _ItemsSourceOption3, value); } }

        private int _SelectedIndexOption3;
        public int SelectedIndexOption3 { get { return _SelectedIndexOption3; } set { Set(ref _SelectedIndexOption3, value); } }

        private string _TextBlockOption4;
        public string TextBlockOption4 { get { return _TextBlockOption4; } set { Set(ref _TextBlockOption4, value); } }

        private IEnumerable<string> _ItemsSourceOption4;
        public IEnumerable<string> ItemsSourceOption4 { get { return _ItemsSourceOption4; } set { Set(ref _ItemsSourceOption4, value); } }

        private int _SelectedIndexOption4;
        public int SelectedIndexOption4 { get { return _SelectedIndexOption4; } set { Set(ref _SelectedIndexOption4, value); } }

        private string _TextBlockOption5;
        public string TextBlockOption5 { get { return _TextBlockOption5; } set { Set(ref _TextBlockOption5, value); } }

        private IEnumerable<string> _ItemsSourceOption5;
        public IEnumerable<string> ItemsSourceOption5 { get { return _ItemsSourceOption5; } set { Set(ref _ItemsSourceOption5, value); } }

        private int _SelectedIndexOption5;
        public int SelectedIndexOption5 { get { return _SelectedIndexOption5; } set { Set(ref _SelectedIndexOption5, value); } }

        private string _TextBlockOption6;
        public string TextBlockOption6 { get { return _TextBlockOption6; } set { Set(ref _TextBlockOption6, value); } }

        private IEnumerable<string> _ItemsSourceOption6;
        public IEnumerable<string> ItemsSourceOption6 { get { return _ItemsSourceOption6; } set { Set(ref _ItemsSourceOption6, value); } }

        private int _SelectedIndexOption6;
        /// <summary>
        /// Last of the six indexes; with a null ItemsSourceOption6 the row has no entries, and the
        /// index stays whatever the caller preset.
        /// </summary>
        public int SelectedIndexOption6 { get { return _SelectedIndexOption6; } set { Set(ref _SelectedIndexOption6, value); } }

        /// <summary>
        /// Caption of checkbox 1; the five checkboxes each pair a caption with a state and are
        /// shown together through IsVisbleCheckBox.
        /// </summary>
        private string _TextCheckBox1;
        public string TextCheckBox1 { get { return _TextCheckBox1; } set { Set(ref _TextCheckBox1, value); } }

        /// <summary>
        /// State that the caller presets and reads back after the dialog closes; it starts false.
        /// </summary>
        private bool _IsCheckedCheckBox1;
        public bool IsCheckedCheckBox1 { get { return _IsCheckedCheckBox1; } set { Set(ref _IsCheckedCheckBox1, value); } }

        private string _TextCheckBox2;
        public string TextCheckBox2 { get { return _TextCheckBox2; } set { Set(ref _TextCheckBox2, value); } }

        private bool _IsCheckedCheckBox2;
        public bool IsCheckedCheckBox2 { get { return _IsCheckedCheckBox2; } set { Set(ref _IsCheckedCheckBox2, value); } }

        private string _TextCheckBox3;
        public string TextCheckBox3 { get { return _TextCheckBox3; } set { Set(ref _TextCheckBox3, value); } }

        private bool _IsCheckedCheckBox3;
        public bool IsCheckedCheckBox3 { get { return _IsCheckedCheckBox3; } set { Set(ref _IsCheckedCheckBox3, value); } }

        private string _TextCheckBox4;
        public string TextCheckBox4 { get { return _TextCheckBox4; } set { Set(ref _TextCheckBox4, value); } }

        private bool _IsCheckedCheckBox4;
        public bool IsCheckedCheckBox4 { get { return _IsCheckedCheckBox4; } set { Set(ref _IsCheckedCheckBox4, value); } }

        private string _TextCheckBox5;
        public string TextCheckBox5 { get { return _TextCheckBox5; } set { Set(ref _TextCheckBox5, value); } }

        private bool _IsCheckedCheckBox5;
        /// <summary>
        /// Last checkbox state, read back the same way as the four before it.
        /// </summary>
        public bool IsCheckedCheckBox5 { get { return _IsCheckedCheckBox5; } set { Set(ref _IsCheckedCheckBox5, value); } }

        private bool _CheckUpate;
        /// <summary>
        /// Only the check update command sets this to true and nothing here resets it, so reusing
        /// one instance keeps it true for later runs.
        /// </summary>
        public bool CheckUpate { get { return _CheckUpate; } set { Set(ref _CheckUpate, value); } }
    }
}
