/*
 * Holds a fixed list of localisation keys for device variants and hands them out translated, along
 * with a selected index for each instance.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using valviRel.Localisation;

namespace valviRel.ea1x_support_lib.Model
{
    public class EA1x_SML_Definitions
    {
        private static ObservableCollection<string> _Ausführung = new ObservableCollection<string>()
    {
        "OFFLINE_SML_EA15_2K_ANALOG",
        "OFFLINE_SML_EA15_4K_ANALOG",
        "OFFLINE_SML_EA15_2K_MODBUS",
        "OFFLINE_SML_EA15_4K_MODBUS"
    };

        /// <summary>
        /// Translation runs again on every enumeration, so a language change shows up the next time
        /// the list is read; the items keep the order of the key list, which is what
        /// SelectedAusführung indexes into.
        /// </summary>
        public static IEnumerable<string> Ausführung
        {
            get
            {
                foreach (var s in _Ausführung)
                {
                    yield return Localisation.Localisation.GetString(s);
                }
            }
        }

        private int _SelectedAusführung;
        public int SelectedAusführung
        {
            get
            {
                return this._SelectedAusführung;
            }
            // The index is not range-checked against the four entries.
            set
            {
                this._SelectedAusführung = value;
            }
        }

    }
}
