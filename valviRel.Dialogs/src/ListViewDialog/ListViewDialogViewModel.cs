/*
 * Holds the state behind a modal list dialog: a caption, an opening message preset from a
 * localised resource, a success message, help text, and a list of ListItem rows with a selected
 * index. Callers fill the rows through AddListItem and then show the dialog, and the view binds to
 * these properties and commands. OK sets DialogResult to true and Cancel sets it to false;
 * DialogResult is the value exposed through the IModalDialogViewModel contract. VisibilityHelpText
 * is recomputed from HelpText on every read.
 */
namespace valviRel.Dialogs.ListViewDialog
{
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.CommandWpf;
    using valviRel.Localisation.Properties;
    using MvvmDialogs;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;

    public class ListViewDialogViewModel : ViewModelBase, IModalDialogViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts at zero, so index 0 is the selected index before any assignment; the setter does
        /// not check it against the ListItems count.
        /// </summary>
        private int _SelectedIndex;
        private string _Caption;
        private string _Message = ResStrings.LIST_VIEW_CHOOSE_DEVICE;
        private string _MessageSuccess;
        private string _HelpText;
        private Visibility _HelpTextVisisbility;
        /// <summary>
        /// Stays null until OK or Cancel sets it.
        /// </summary>
        private bool? dialogResult;
        private List<ListItem> _ListItems;

        public ICommand OnOkCommand { get; }
        public ICommand OnCancelCommand { get; }
        public ICommand OnResetCommand { get; }
        public ICommand OnHelpCommand { get; }
        public RelayCommand OnDialogButtonCommand { get; }

        public ListViewDialogViewModel()
        {
            // OK takes a command parameter, which OnOkAction ignores. Reset and the dialog button
            // get can-execute checks. OnDialogButtonCanExecute always returns false, so anything
            // bound to OnDialogButtonCommand stays disabled.
            OnOkCommand = new RelayCommand<object>(OnOkAction);
            OnCancelCommand = new RelayCommand(OnCancelAction);
            OnResetCommand = new RelayCommand(OnResetAction, OnResetCanExecute);
            OnHelpCommand = new RelayCommand(OnHelpAction);
            OnDialogButtonCommand = new RelayCommand(OnDialogButtonAction, OnDialogButtonCanExecute);

            // Assigning through the property rather than the field replaces the null default with
            // an empty string and raises a MessageSuccess change notification.
            MessageSuccess = "";
            _ListItems = new List<ListItem>();

        }


        /// <summary>
        /// Property für gewählten ListItem Index
        /// </summary>
        public int ListViewSelectedIndex
        {
            get
            {
                return _SelectedIndex;
            }

            set
            {
                // Like the other setters in this class except DialogResult, this raises its
                // notification on every assignment, even when the value is unchanged.
                _SelectedIndex = value;
                this.RaisePropertyChanged(() => ListViewSelectedIndex);
            }
        }


        /// <summary>
        /// Property für den Dialog Caption
        /// </summary>
        public string Caption
        {
            get { return _Caption; }
            set
            {
                _Caption = value;
                this.RaisePropertyChanged(() => Caption);
            }
        }

        /// <summary>
        ///  Message beim Öffnen
        /// </summary>
        public string Message
        {
            get { return _Message; }
            set
            {
                _Message = value;
                this.RaisePropertyChanged(() => Message);
            }
        }

        /// <summary>
        ///  Meldung nach gültiger Eingabe 
        /// </summary>
        public string MessageSuccess
        {
            get { return _MessageSuccess; }
            set
            {
                _MessageSuccess = value;
                this.RaisePropertyChanged(() => MessageSuccess);
            }
        }

        /// <summary>
        ///  Text für Hilfebutton 
        /// </summary>
        public string HelpText
        {
            get { return _HelpText; }
            set
            {
                _HelpText = value;
                this.RaisePropertyChanged(() => HelpText);
            }
        }

        /// <summary>
        /// Derived on every read. A null or empty HelpText gives Collapsed, while for example "abc"
        /// (length 3) gives Visible.
        /// </summary>
        public Visibility VisibilityHelpText
        {
            get
            {
                if (HelpText != null && HelpText.Length > 0)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Stored independently of HelpText and VisibilityHelpText. Its field starts at the
        /// Visibility enum's zero value, Visible.
        /// </summary>
        public Visibility HelpTextVisibility
        {
            get { return _HelpTextVisisbility; }
            set
            {
                _HelpTextVisisbility = value;
                this.RaisePropertyChanged(() => HelpTextVisibility);
            }
        }


        public bool? DialogResult
        {
            get { return dialogResult; }
            // Set compares the new value with the current one and raises a DialogResult
            // notification only when they differ. The setter is private, so only OnOkAction and
            // OnCancelAction change it.
            private set { Set("DialogResult", ref dialogResult, value); }
        }

        private void OnOkAction(object parameter)
        {
            DialogResult = true;
        }

        private bool OnOkCanExecute()
        {
            return true;
        }

        private void OnCancelAction()
        {
            DialogResult = false;
        }

        private bool OnCancelCanExecute()
        {
            return true;
        }



        private void OnResetAction()
        {
        }

        private bool OnResetCanExecute()
        {
            return true;
        }

        private void OnHelpAction()
        {
        }



        private void OnDialogButtonAction()
        {
            MessageBox.Show("Not implemeted yet. Sorry.");
        }

        private bool OnDialogButtonCanExecute()
        {
            return false;
        }
        #region ListView für gefundene Geräte

        //  interne Klasse ListItem

        public class ListItem : ViewModelBase
        {
            private string _Titel;
            private string _TextLeft;
            private string _TextRight;

            /// <summary>
            /// Titel, TextLeft and TextRight all start null, and each setter raises its
            /// notification on every assignment.
            /// </summary>
            public string Titel
            {
                get { return _Titel; }
                set
                {
                    _Titel = value;
                    this.RaisePropertyChanged(() => Titel);
                }
            }

            public string TextLeft
            {
                get { return _TextLeft; }
                set
                {
                    _TextLeft = value;
                    this.RaisePropertyChanged(() => TextLeft);
                }
            }

            public string TextRight
            {
                get { return _TextRight; }
                set
                {
                    _TextRight = value;
                    this.RaisePropertyChanged(() => TextRight);
                }
            }
        }
        //Hilfsmethode für Aufruf der Dialogbox von Außen

        public void AddListItem(ListItem lvi)
        {
            // Appends to the same list instance that ListItems returns, and accepts null and
            // duplicate items. List<T> raises no collection-change notification, so rows added
            // after the view has read ListItems raise no event.
            _ListItems.Add(lvi);
        }
        public List<ListItem> ListItems => _ListItems;
        #endregion

        #region Demo Daten
        /// <summary>
        /// Builds a new list on every read, so edits to the returned items are lost on the next
        /// read. It holds ten rows, eight of them identical EA16 entries, and it is separate from
        /// ListItems.
        /// </summary>
        public List<ListItem> DemoData => new List<ListItem>
        {
            new ListItem(){Titel="EA15", TextLeft="1234567.01.001", TextRight="COM11"},
            new ListItem(){Titel="EA16", TextLeft="1234567.01.001", TextRight="COM12"},
            new ListItem(){Titel="EA16", TextLeft="1234567.01.001", TextRight="COM12"},
            new ListItem(){Titel="EA16", TextLeft="1234567.01.001", TextRight="COM12"},
            new ListItem(){Titel="EA16", TextLeft="1234567.01.001", TextRight="COM12"},
            new ListItem(){Titel="EA16", TextLeft="1234567.01.001", TextRight="COM12"},
            new ListItem(){Titel="EA16", TextLeft="1234567.01.001", TextRight="COM12"},
            new ListItem(){Titel="EA16", TextLeft="1234567.01.001", TextRight="COM12"},
            new ListItem(){Titel="EA16", TextLeft="1234567.01.001", TextRight="COM12"},
            new ListItem(){Titel="EA15", TextLeft="1234567.04.031", TextRight="COM13"},
        };
        #endregion
    }
}
