/*
 * Initialising a characteristic table: the caller fills the display range (start, end, unit) and
 * the table length; after OK it reads the edited range and unit and fills the table with the chosen
 * function (linear or quadratic).
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MvvmDialogs;

namespace valviRel.Dialogs.TabInitDialog
{
    public class TabInitDialogViewModel : ViewModelBase, IModalDialogViewModel
    {
        /// <summary>
        /// The combo box lists these in declared order (Linear first, value 0), since
        /// ResultFunctions takes them from Enum.GetValues.
        /// </summary>
        public enum RESULT_FUNKTION_LIST
        {
            Linear,
            Quadratisch
        }

        private bool? dialogResult;
        private string _Message;
        /// <summary>
        /// The range start, end and unit stay strings here; the caller parses them after OK.
        /// </summary>
        private string _TextBoxAnzBereichAnfang;
        private string _TextBoxAnzBereichEnde;
        private string _TextBoxAnzBereichEinheit;
        /// <summary>
        /// Table length as text, filled by the caller for display.
        /// </summary>
        private string _TabCount;
        /// <summary>
        /// Linear is preselected until the user picks another function.
        /// </summary>
        private RESULT_FUNKTION_LIST _ResultFunction = RESULT_FUNKTION_LIST.Linear;

        public RelayCommand OnOkCommand { get; private set; }
        public RelayCommand OnCancelCommand { get; private set; }

        public TabInitDialogViewModel()
        {
            // OK closes without checking that the range texts are numbers, so an invalid entry
            // reaches the caller as typed.
            OnOkCommand = new RelayCommand(() => DialogResult = true);
            OnCancelCommand = new RelayCommand(() => DialogResult = false);
        }

        public bool? DialogResult
        {
            get { return dialogResult; }
            private set { Set(ref dialogResult, value); }
        }

        public string Message
        {
            get { return _Message; }
            set { Set(ref _Message, value); }
        }

        public string TextBoxAnzBereichAnfang
        {
            get { return _TextBoxAnzBereichAnfang; }
            set { Set(ref _TextBoxAnzBereichAnfang, value); }
        }

        public string TextBoxAnzBereichEnde
        {
            get { return _TextBoxAnzBereichEnde; }
            set { Set(ref _TextBoxAnzBereichEnde, value); }
        }

        public string TextBoxAnzBereichEinheit
        {
            get { return _TextBoxAnzBereichEinheit; }
            set { Set(ref _TextBoxAnzBereichEinheit, value); }
        }

        public string TabCount
        {
            get { return _TabCount; }
            set { Set(ref _TabCount, value); }
        }

        public Array ResultFunctions
        {
            // Enum.GetValues returns the values sorted by their numbers, here Linear (0) then
            // Quadratisch (1), as a new array on each read.
            get { return Enum.GetValues(typeof(RESULT_FUNKTION_LIST)); }
        }

        public RESULT_FUNKTION_LIST ResultFunction
        {
            get { return _ResultFunction; }
            // Bound to the combo box's chosen entry; the caller reads it after OK to pick the fill
            // function.
            set { Set(ref _ResultFunction, value); }
        }
    }
}
