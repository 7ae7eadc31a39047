/*
 * Holds string constants that tag product features with the release that introduced them, grouped
 * in regions by release. Each region starts with a Version_ constant holding only the major and
 * minor number, followed by the FeatureName_ constants, and in some regions SubFeatureName_
 * constants, for that release. The class has no methods or state, so a feature is paired with its
 * version only by where its constant sits, not by any link in the code. Because every member is a
 * const, its value is compiled into each place that uses it inside the assembly.
 */
namespace Infragistics
{
    /// <summary>
    /// Being static and holding only constants, the class is never instantiated, and the internal
    /// modifier keeps these identifiers within this assembly.
    /// </summary>
    internal static class FeatureInfo
    {
        #region 9.2.20092.1

        /// <summary>
        /// Versions are stored as major.minor text such as "9.2"; the build part shown in the
        /// region header is not part of the value, so two builds of one release share the same
        /// string.
        /// </summary>
        internal const string Version_9_2 = "9.2";

        /// <summary>
        /// In this region each value equals its constant name without the FeatureName_ prefix, but
        /// later regions do not keep that pattern, so code should use the constant itself rather
        /// than rebuild the string from an identifier.
        /// </summary>
        internal const string FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";
        internal const string FeatureName_ControlContainerEditor = "ControlContainerEditor";
        internal const string FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";
        internal const string FeatureName_UltraTilePanel = "UltraTilePanel";
        internal const string FeatureName_UltraTimeLineView = "UltraTimeLineView";
        internal const string FeatureName_CellActiveAppearance = "CellActiveAppearance";

        #endregion // 9.2.20092.1

        #region 10.1.20101.1

        /// <summary>
        /// As plain text, "10.1" sorts before "9.2" because '1' is less than '9', so comparing
        /// these version strings ordinally would put releases out of order; parse them into numbers
        /// when order matters.
        /// </summary>
        internal const string Version_10_1 = "10.1";

        /// <summary>
        /// FeatureName_UltraGanttView here is its own constant, separate from the GanttView entries
        /// in later releases, which use other spellings such as spaces or underscores in their
        /// values.
        /// </summary>
        internal const string FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
        internal const string FeatureName_UltraGanttView = "UltraGanttView";
        internal const string FeatureName_UltraSplitter = "UltraSplitter";
        internal const string FeatureName_ActivityIndicator = "ActivityIndicator";
        internal const string FeatureName_UltraMessageBox = "UltraMessageBox";

        /// <summary>
        /// The value holds only the sub-feature part, so "TaskSettings" carries no trace of its
        /// parent and is identified only together with the feature named in the constant after
        /// SubFeatureName_.
        /// </summary>
        internal const string SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";

        #endregion

        #region 10.2.20102.1

        /// <summary>
        /// This release adds a single feature, and its value keeps the underscore between control
        /// and setting, just as the constant name does.
        /// </summary>
        internal const string Version_10_2 = "10.2";

        internal const string FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";       

        #endregion

        #region 10.3.20103.1

        /// <summary>
        /// From this region on, a value can differ from what its identifier suggests, so any lookup
        /// must match on the quoted value on the right.
        /// </summary>
        internal const string Version_10_3 = "10.3";

        internal const string FeatureName_UltraFormManager = "UltraGridWordWriter";
        internal const string FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
        internal const string FeatureName_Office2010BackStage = "Office2010BackStage";
        internal const string FeatureName_TimeSpanEditor = "TimeSpanEditor";
        internal const string FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";
        internal const string FeatureName_Office2010Ribbon = "Office2010Ribbon";

        #endregion // 10.3.20103.1

        #region 11.1.20111.1

        internal const string Version_11_1 = "11.1";

        internal const string FeatureName_IGWord = "IGWord";
        internal const string FeatureName_WinGridWordWriter = "WinGridWordWriter";
        internal const string FeatureName_RibbonCustomizaton = "RibbonCustomization";
        internal const string FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";
        internal const string FeatureName_IGWordDOM = "IGWordDOM";

        #endregion // 11.1.20111.1

        #region 11.2.20112.1

        internal const string Version_11_2 = "11.2";

        /// <summary>
        /// Values from this release onward may contain spaces, as here, so they must be kept whole
        /// when used as keys or written out.
        /// </summary>
        internal const string FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";
        internal const string FeatureName_ExcelAdditions = "ExcelAdditions";
        internal const string FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";
        internal const string FeatureName_ExcelShapesSupport = "ExcelShapesSupport";
        internal const string FeatureName_IGGrammar = "IGGrammar";

        /// <summary>
        /// Unlike the 10.1 sub-feature, this value repeats its parent's text, so it is distinct on
        /// its own without the parent feature beside it.
        /// </summary>
        internal const string SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";

        #endregion // 11.2.20112.1

        #region 12.1.20121.1

        internal const string Version_12_1 = "12.1";

        internal const string FeatureName_GanttViewPrinting = "UltraGanttView Printing";
        internal const string FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";
        internal const string FeatureName_ExcelTables = "ExcelTables";
        internal const string FeatureName_ExcelCellFormats = "ExcelCellFormats";
        internal const string FeatureName_ExcelGetCellByName = "ExcelGetCellByName";
        internal const string FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";
        internal const string FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";

        #endregion // 12.1.20121.1

        #region 12.2.20122.1

        internal const string Version_12_2 = "12.2";

        internal const string FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";

        #endregion // 12.2.20122.1

        #region 13.1.20131.1

        internal const string Version_13_1 = "13.1";

        /// <summary>
        /// This is the parent of the two SubFeatureName_TouchSupport_ constants that follow; the
        /// link exists only through naming, since their values do not mention it.
        /// </summary>
        internal const string FeatureName_TouchSupport = "Touch Support";
        internal const string SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";
        internal const string SubFeatureName_TouchSupport_Panning = "Panning";

        internal const string FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking";        
        internal const string FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";
        internal const string FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning";

        internal const string FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";

        internal const string FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";
        internal const string FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";
        internal const string FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";

        internal const string FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";

        #endregion // 13.1.20131.1

        #region 13.2.20132.1

        internal const string Version_13_2 = "13.2";

        internal const string FeatureName_UltraRadialMenu = "UltraRadialMenu";
        internal const string FeatureName_UltraLiveTileView = "UltraLiveTileView";
        /// <summary>
        /// The value names only the Office version, in a different form from the "Office2010Ribbon"
        /// value of 10.3, so the two ribbon entries cannot be matched by one shared pattern.
        /// </summary>
        internal const string FeatureName_Office2013Ribbon = "Office 2013";
        internal const string FeatureName_WinScrollBar_ScrollTips = "WinScrollBar_ScrollTips";
        internal const string FeatureName_UltraTreePrinting = "Tree Printing";
        internal const string FeatureName_TouchRibbon = "Touch Ribbon";
        internal const string FeatureName_WinGrid_PageBreaksWhenPrinting = "Page Breaks When Printing";

        internal const string FeatureName_ExcelHyperlinks = "ExcelHyperlinks";

        #endregion // 13.2.20132.1

        #region 14.1.20141.1

        internal const string Version_14_1 = "14.1";

        internal const string FeatureName_RightToLeft = "RightToLeft";
        internal const string FeatureName_Editors_SpinButtonAcceleration = "Editors_SpinButtonAcceleration";
        internal const string FeatureName_UltraPivotGrid = "UltraPivotGrid";
        internal const string FeatureName_RibbonTabItemDisplayStyle = "Ribbon_Tab_Item_DisplayStyle";
        internal const string FeatureName_UltraToolbarsManager_ToolSortingPrecedence = "UltraToolbarsManager_Tool_Sorting_Precedence";

        #endregion // 14.1.20141.1

        #region 14.2.20142.1

        /// <summary>
        /// This release has three features; no region after 13.1 defines any SubFeatureName_
        /// constant.
        /// </summary>
        internal const string Version_14_2 = "14.2";

        internal const string FeatureName_UltraCarousel = "UltraCarousel";
        internal const string FeatureName_FlatDataSource = "FlatDataSource";
        internal const string FeatureName_ExcelProtection = "ExcelProtection";

        #endregion // 14.2.20142.1

        #region 15.1.20151.1

        internal const string Version_15_1 = "15.1";

        internal const string FeatureName_AnimatedGIFSupport = "FeatureName_AnimatedGIFSupport";
        internal const string FeatureName_WordBulletLists = "WordBulletLists";
        internal const string FeatureName_UltraDockManagerCloseButtonLocation = "Dock_CloseButtonLocation";

        #endregion // 15.1.20151.1

        #region 15.2.20152.1

        internal const string Version_15_2 = "15.2";

        internal const string FeatureName_DataValidation = "DataValidation";
        internal const string FeatureName_Office2013Theming = "Office2013_Theming";
        internal const string FeatureName_UltraSpreadsheet = "UltraSpreadsheet";
        internal const string FeatureName_WinGrid_SummaryRowHeight = "WinGrid_SummaryRowHeight";
        internal const string FeatureName_UltraMessageBox_WindowsLocation = "Windows_Location";
        internal const string FeatureName_OLAP_DataAdapter = "OLAP_DataAdapter";
        internal const string FeatureName_UltraToolbarsManager_Notifications = "Notifications";

        #endregion // 15.2.20152.1

        #region 16.1.20152.1

        internal const string Version_16_1 = "16.1";

        /// <summary>
        /// The wide alignment of names and values from here on is layout only and does not change
        /// any constant.
        /// </summary>
        internal const string FeatureName_GridExpandCollapseChildBands         = "GridExpandCollapseChildBands";
        internal const string FeatureName_GridCollapsibleColumnGroups          = "GridCollapsibleColumnGroups";
        internal const string FeatureName_AutoEditMode                         = "AutoEditMode";
        #endregion // 16.1.20152.1

        #region 16.2.20162.1

        internal const string Version_16_2 = "16.2";

        internal const string FeatureName_UltraOfficeNavBar                    = "UltraOfficeNavBar";
        internal const string FeatureName_NewUltraColorPicker                  = "NewUltraColorPicker";
        internal const string FeatureName_UltraZoomPanel                       = "UltraZoomPanel";

        #endregion // 16.2.20162.1

        #region 17.1.20171.1

        /// <summary>
        /// Adding a release means a new region with its own Version_ constant; existing values
        /// should stay unchanged, since the places that use them have those values compiled in.
        /// </summary>
        internal const string Version_17_1                                     = "17.1";
        internal const string FeatureName_UltraRadioButton                     = "UltraRadioButton";
        internal const string FeatureName_SpinningAcrossMaskSections           = "SpinningAcrossMaskSections";
        internal const string FeatureName_EraSupportForMasks                   = "EraSupportForMasks";
        internal const string FeatureName_UltraPeekPopup                       = "UltraPeekPopup";
        internal const string FeatureName_GridEditableHeaders                  = "GridEditableHeaders";

        #endregion //17.1.20171.1

        #region 17.2.20172.1

        /// <summary>
        /// 17.2 is the last release listed, and it holds one feature.
        /// </summary>
        internal const string Version_17_2                                     = "17.2";
        internal const string FeatureName_UltraGridHeaderEditors               = "UltraGridHeaderEditors";

        #endregion //17.2.20172.1
    }
}
