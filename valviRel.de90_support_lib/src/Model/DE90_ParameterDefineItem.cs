/*
 * Holds one parameter definition record: name, type, edit, scale and display kinds, value range
 * and defaults, access level, a set of boolean flags with matching default strings, and navigation
 * texts. Nearly all members are public fields with no checks, so whoever fills the item is
 * responsible for keeping it consistent; Type and AccessLevel start as INVALID and the strings
 * start empty, so unset entries can be told apart. Description is treated as a path of segments
 * separated by '›': GetParameterName returns its last segment, and SplitDescription returns
 * segments through the localisation helper for the DE90 resources.
 */
using System.Collections.Generic;
using System.Linq;
using valviRel.Localisation;
using System;

namespace valviRel.de90_support_lib.Model
{
    #region DE90_ParameterDefineItem

    [Serializable]
    public class DE90_ParameterDefineItem
    {
        public string Name = "";
        public string AnzeigeName = "";
        /// <summary>
        /// INVALID stays in place until the loader assigns a real type, which lets callers detect
        /// incomplete definitions.
        /// </summary>
        public DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST    Type = DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.INVALID;

        public DE90_ParameterDefine.EDIT_TYPE_LIST                  EditType { get; set; }
        public int                                                  ParameterIndex;
        public bool                                                 InternalFlag;
        public DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST        Scaletype;
        public DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST      DisplayType;
        /// <summary>
        /// ValueList and StringList are null until assigned; nothing here creates them.
        /// </summary>
        public List<int>                                            ValueList;
        public List<string>                                         StringList;
        public int                                                  StringLength;

        /// <summary>
        /// Range and default values are kept as text; any numeric conversion happens in the code
        /// that uses them.
        /// </summary>
        public string                                               MinValue = "";
        public string                                               MaxValue = "";
        public string                                               DefaultValue = "";

        public string                                               Version = "";

        private string                                              _Description = "";

        /// <summary>
        /// Starts as INVALID, so an entry that was never assigned an access level can be detected.
        /// </summary>
        public DE90_ACCESSLEVEL_LIST                                AccessLevel = DE90_ACCESSLEVEL_LIST.INVALID;

        public bool                                                 Linear1K;
        public bool                                                 Durchfluss1K;
        public bool                                                 Tabelle1K;
        public bool                                                 Volumenstrom1K;
        public bool                                                 Linear2K;
        public bool                                                 Durchfluss2K;
        public bool                                                 Tabelle2K;
        public bool                                                 Volumenstrom2K;
        public bool                                                 Differenz2K;
        public bool                                                 DynFilter2K;
        public bool                                                 Standard1K;
        public bool                                                 Standard2K;
        public bool                                                 ALL_1K;
        public bool                                                 ALL_2K;

        /// <summary>
        /// These per-variant default strings stay empty unless the definition source provides them;
        /// empty text is the only marker that a variant has no default.
        /// </summary>
        public string                                               DefaultLinear1K = "";
        public string                                               DefaultDurchfluss1K = "";
        public string                                               DefaultTabelle1K = "";
        public string                                               DefaultVolumenstrom1K = "";
        public string                                               DefaultLinear2K = "";
        public string                                               DefaultDurchfluss2K = "";
        public string                                               DefaultTabelle2K = "";
        public string                                               DefaultVolumenstrom2K = "";

        public string                                               DefaultStandard1K = "";
        public string                                               DefaultStandard2K = "";
        public string                                               DefaultAll_1K = "";
        public string                                               DefaultAll_2K = "";
        public string DefaultDifferenz_2K = "";
        public string DefaultDynFilter_2K = "";

        /// <summary>
        /// Device-specific default strings follow the same rule: they start empty and are only
        /// filled by whoever loads the definition.
        /// </summary>
        public string DefaultFT90_2K = "";
        public string DefaultFT90_3K = "";
        public string DefaultDE91_1K = "";
        public string DefaultDE91_2K = "";
        public string DefaultDD95_2K = "";
        public string DefaultPIS3190_2K = "";
        public string DefaultDD90_1K = "";
        public string DefaultDD90_2K = "";

        public int                                                  ScaleParameter;

        /// <summary>
        /// Plain pass-through with no validation; GetParameterName and SplitDescription both read
        /// this value on every call.
        /// </summary>
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }

        public bool                                                 Schnellzugriff;
        public DE90_ParameterDefine.PARA_EINHEIT_OPTION             ParaEinheit;
        private string                                              DeviceType { get; set; }
        public string                                               NavTextDeutsch = "";
        public string                                               NavTextEnglisch = "";

        public string                                               Visibility = "";


        public DE90_ParameterDefineItem()
        {
        }
        // end of constructor DE90_ParameterDefineItem()


        /// <summary>
        /// Determine name of parameter from description
        /// </summary>
        /// <returns>parameter name (last member of description string)</returns>
        public string GetParameterName()
        {
            // This local Name shadows the public field of the same name, so the field is never
            // changed here.
            string Name = "";
            // Split always returns at least one element, so "A›B›C" gives "C", text without '›' is
            // returned whole, and an empty description gives "".
            string[] strings = this.Description.Split('›');

            if (strings.Count() > 0)
            {
                Name = strings.Last();
            }

            return Name;
        }
        // end of GetParameterName

        public string[] SplitDescription
        {
            // Recomputed on every read; the same '›' separator and the DE90 resource set are
            // passed to the localisation helper.
            get { return Localisation.Localisation.SplitWithLocalisation(Description, '›', Localisation.Localisation.RESOURCES.RESOURCE_DE90_PARA); }
        }
    }
    // ##### end of class DE90_ParameterDefineItem
    #endregion
}
// ### end of namespace valviRel.de90_support_lib.Model
