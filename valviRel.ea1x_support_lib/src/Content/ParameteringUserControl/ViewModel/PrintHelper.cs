/*
 * Builds and prints a paged document of the parameter values shown in the selected parameter
 * window. PrintWithPrintDialog asks for a printer and takes the page size from its printable area.
 * It adds fixed millimetre margins and passes the result of CreateFixedDocument to the dialog.
 * CreateFixedDocument walks a fresh SideMenuTree level by level, and for each node that has
 * parameters it calls CreateContent. CreateContent turns a comma-separated list of parameter
 * indexes into a labelled value box and a table box, and PageInfo places both on pages. All
 * lengths are WPF units of 1/96 inch, converted from millimetres by MMToInch96.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.View.Printing;
using CommonServiceLocator;
using valviRel.ea1x_support_lib;
using valviRel.Localisation;
using valviRel.Localisation.Properties;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel
{
    /// <summary>
    /// Holds no state of its own; every print run resolves the view model again through the service
    /// locator, so one instance can be reused.
    /// </summary>
    public class ParameteringUserControl_Printing
    {
        public ParameteringUserControl_Printing()
        {

        }


        /// <summary>
        /// The document is built only after the user confirms the dialog, so a cancelled dialog
        /// costs no layout work.
        /// </summary>
        public void PrintWithPrintDialog()
        {

            // Create the print dialog object
            PrintDialog pDialog = new PrintDialog();

            // Display the dialog. This returns true if the user presses the Print button.
            Nullable<Boolean> print = pDialog.ShowDialog();
            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as a cancel.
            if (print == true)
            {
                Size pageSize = new Size(pDialog.PrintableAreaWidth, pDialog.PrintableAreaHeight);
                // 25 mm left and right and 12.5 mm top and bottom become about 94.49 and 47.24
                // units (25 × 96 / 25.4 and 12.5 × 96 / 25.4).
                Thickness pageMargin = new Thickness(MMToInch96(25), MMToInch96(12.5), MMToInch96(25), MMToInch96(12.5));

                FixedDocument fixedDocument = CreateFixedDocument(pageSize, pageMargin);   // Creates a FixedDocument
                pDialog.PrintDocument(fixedDocument.DocumentPaginator, "valviRel Document");   // Print the document.
            }
        }

        public void PrintPreview()
        {
           
        }
        /// <summary>
        /// parameterIndexList holds decimal indexes such as "3,4,,10". Empty entries from doubled
        /// or trailing commas are skipped, and an entry that is not a valid Int32 makes
        /// Convert.ToInt32 throw. Indexes for which the data returns no parameter are left out.
        /// </summary>
        private void CreateContent(PageInfo pageInfo, string mn_level1, string mn_level2, string mn_level3,
                                  string parameterIndexList, 
                                   out PrintingParameterContent pContParam, 
                                   out PrintingParameterContent_Tabelle pContTab)
        {
            // Parameter Inbox
            PrintingParameterContent printContent = new PrintingParameterContent();
            // Only the left and top page margins are applied here; the right and bottom edges come
            // from the width and from PageInfo.
            printContent.Margin = new Thickness(pageInfo.PageMargin.Left, pageInfo.PageMargin.Top, 0, 0);
            // Each box is half the available page width less ColumnMargin. The label column is
            // fixed at 43 mm (about 162.52 units) and the value column gets the rest.
            printContent.Width = pageInfo.availablePageWidth / 2- pageInfo.ColumnMargin;
            printContent.LeftWidth = MMToInch96(43);
            printContent.RightWidth = printContent.Width - printContent.LeftWidth;
            // Baumpfad
            if(mn_level1 != null) printContent.AddParameterPath(mn_level1);
            if(mn_level2 != null) printContent.AddParameterPath("└ " + mn_level2);
            if(mn_level3 != null) printContent.AddParameterPath("   └ " + mn_level3);
           
           // The values come from whichever parameter window is selected in the shared view model
           // when printing runs, not from an argument.
           ParameteringUserControlViewModel viewModel = ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();
           valviRel.ea1x_support_lib.Model.Touch_Parameter_DataClass data = viewModel.GetData(viewModel.SelectedParameterWindow);
            // Parameter Tabelle
             valviRel.ea1x_support_lib.Model.TableItems ParameterTable_Values = null;
             string Parameter_Tab_number = "";

            string [] parameterIndexArray = parameterIndexList.Split (',');
            valviRel.ea1x_support_lib.Model.ParameterItem parameter;
            string parameter_content = "";
            int actual_parameter = 0;

			foreach (string parameter_Index_String in parameterIndexArray)
            {
                if (!string.IsNullOrEmpty(parameter_Index_String))
                {
                    actual_parameter = Convert.ToInt32(parameter_Index_String);

                    parameter = data.GetParameterFromParameterIndex(actual_parameter);
                    if(parameter != null)
                    {
                        // A row value is the first element of Value as formatted by the data
                        // class, followed by a space and the unit.
                        parameter_content = data.ParameterData2DataGrid(actual_parameter, parameter.Value[0]) + " " + data.GetUnit(actual_parameter);
                        // For a double array parameter, the array becomes the table and its
                        // Channel text is appended to the row and used in the table title. If
                        // several such parameters are listed, only the last one's table and
                        // channel are kept.
                        if (parameter.ParameterType == valviRel.ea1x_support_lib.Model.Touch_Parameter_DataClass.PARAMETER_TYPE_LIST.TYPE_DOUBLE_ARR)
                        {
                            ParameterTable_Values = data.ParameterData2DataGrid(actual_parameter, parameter.ValueDoubleArray);
                            Parameter_Tab_number = parameter.Define.Channel;
                            parameter_content += " " + Parameter_Tab_number;
                        }
                        printContent.AddTableContent(data.GetDisplayName(actual_parameter, parameter.ParameterHeader), parameter_content);
                    }
                }
            }

             PrintingParameterContent_Tabelle printContent_Tab = new PrintingParameterContent_Tabelle();
            // The table box is always created, so callers never get null. When no double array
            // parameter was found it is collapsed and left empty.
            printContent_Tab.Visibility = ParameterTable_Values != null ? Visibility.Visible : Visibility.Collapsed;
             if (printContent_Tab.Visibility == Visibility.Visible)
             {
                 printContent_Tab.Margin = new Thickness(pageInfo.PageMargin.Left, pageInfo.PageMargin.Top, 0, 0);
                 printContent_Tab.Width = pageInfo.availablePageWidth / 2 - pageInfo.ColumnMargin;
                 // The label column is 15 mm (about 56.69 units), and the remaining width is split
                 // into two equal halves, each given as RightWidth.
                 printContent_Tab.LeftWidth = MMToInch96(15);
                 printContent_Tab.RightWidth = (printContent_Tab.Width - printContent_Tab.LeftWidth)/2;
                 printContent_Tab.AddParameterPath(ResStrings.TEXT_TABELLE + " " + Parameter_Tab_number);
                 printContent_Tab.AddTableContent(ParameterTable_Values);
             }

            pContParam = printContent;
            pContTab = printContent_Tab;
        }

        /// <summary>
        /// Returns an empty document when no parameter window is selected. Otherwise it adds the
        /// first-page header, then each node's boxes in menu order, and calls LastPage once at the
        /// end. fdoc is passed by ref to every PageInfo call.
        /// </summary>
        private FixedDocument CreateFixedDocument(Size pageSize, Thickness pageMargin)
        {
            FixedDocument fdoc = new FixedDocument();
            ParameteringUserControlViewModel viewModel = ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();
            if (viewModel.SelectedParameterWindow != ParameteringUserControlViewModel.PARAMETER_WINDOW_LIST.NO_WINDOW)
            {
                SideMenuTree mn = new SideMenuTree();
                ObservableCollection<MenuLevel1> mn_items = mn.MenuLevel1_Items;

                valviRel.ea1x_support_lib.Model.Touch_Parameter_DataClass data = viewModel.GetData(viewModel.SelectedParameterWindow);

                PageInfo pageInfo = new PageInfo(pageSize, pageMargin);
                PrintingParameterContent pContParam = new PrintingParameterContent();
                PrintingParameterContent_Tabelle pContTab = new PrintingParameterContent_Tabelle();

                // Header First Page
                PrintingHeaderFristPageView pHeaderFristPage = new PrintingHeaderFristPageView();
                // The first-page header is filled from the device data and added before any
                // parameter content.
                pHeaderFristPage.TextBlock_Typ = data.DeviceType;
                pHeaderFristPage.TextBlock_SerialNumber = data.SerialNumber;
                pHeaderFristPage.TextBlock_Hardware_Revision = data.HardwareRevision;
                pHeaderFristPage.TextBlock_Firmware_Version = data.FirmwareVersionString;
                pHeaderFristPage.TextBlock_Designatior = data.Designator;
                pHeaderFristPage.TextBlock_PrintDate = data.ActualDate;
                pageInfo.AddHeaderToPage(pHeaderFristPage);

                foreach (MenuLevel1 mn_item in mn_items)
                {
                    int NrOfChilren_Level2 = mn_item.Level2Count;
                    // A top-level node without sub menus prints its whole filter string under a
                    // one-part path.
                    if (NrOfChilren_Level2 == 0)  // Level_2 = Kein SM vorhanden
                    {
                        CreateContent(pageInfo, mn_item.Name, null, null, mn_item.FilterString, out pContParam, out pContTab);
                        pageInfo.AddContentToPage(ref fdoc, pContParam);
                        if (pContTab != null) pageInfo.AddContentToPage(ref fdoc, pContTab);
                    }
                    else
                    {
                        // A top-level node with sub menus prints its own parameters only when its
                        // filter string contains ",," and does not start with a comma. The part
                        // before the first ",," is its own list: "3,4,,10,11" gives "3,4".
                        if ((mn_item.FilterString.Contains(",,")) && (mn_item.FilterString[0] != ',')) // Level_1 Gibt es Parameter
                        {
                            int FilterIndex = mn_item.FilterString.IndexOf (",,");
                            // A filter string that starts with ",," gives index 0 and prints
                            // nothing here.
                            if (FilterIndex > 0)
                            {
                                string actual_Filterstring = mn_item.FilterString.Substring(0, FilterIndex);
                                CreateContent(pageInfo, mn_item.Name, null, null, actual_Filterstring, out pContParam, out pContTab);
                                pageInfo.AddContentToPage(ref fdoc, pContParam);
                                if (pContTab != null) pageInfo.AddContentToPage(ref fdoc, pContTab);
                            }
                        }

                        // Level_2
                        foreach (MenuLevel2 mn_item_Level2 in mn_item.MenuLevel2_Items)
                        {
                            // Second-level nodes use the same split, but without the leading-comma
                            // check; the index > 0 test still skips a filter string that starts
                            // with ",,".
                            if (mn_item_Level2.FilterString.Contains(",,") && mn_item_Level2.MenuLevel3Count > 0)  // Level_2  Gibt es Parameter
                            {
                                int FilterIndex = mn_item_Level2.FilterString.IndexOf(",,");
                                if (FilterIndex > 0)
                                {
                                    string actual_Filterstring = mn_item_Level2.FilterString.Substring(0, FilterIndex);
                                    CreateContent(pageInfo, mn_item.Name, mn_item_Level2.Name, null, actual_Filterstring, out pContParam, out pContTab);
                                    pageInfo.AddContentToPage(ref fdoc, pContParam);
                                    if (pContTab != null) pageInfo.AddContentToPage(ref fdoc, pContTab);
                                }
                            }

                            int NrOfChilren_Level3 = mn_item_Level2.MenuLevel3Count;
                            // Without third-level children, the complete filter string of the
                            // second-level node is printed, including any part before ",,"; the
                            // branch above skips such nodes.
                            if (NrOfChilren_Level3 == 0)  // Level_2 kein SM vorhanden
                            {
                                CreateContent(pageInfo, mn_item.Name, mn_item_Level2.Name, null, mn_item_Level2.FilterString, out pContParam, out pContTab);
                                pageInfo.AddContentToPage(ref fdoc, pContParam);
                                if (pContTab != null) pageInfo.AddContentToPage(ref fdoc, pContTab);
                            }
                            else
                            {
                                // Each third-level node prints its full filter string under a
                                // three-part path.
                                foreach (MenuLevel3 mn_item_Level3 in mn_item_Level2.MenuLevel3_Items)   // Level_3
                                {
                                    CreateContent(pageInfo, mn_item.Name, mn_item_Level2.Name, mn_item_Level3.Name, mn_item_Level3.FilterString, out pContParam, out pContTab);
                                    pageInfo.AddContentToPage(ref fdoc, pContParam);
                                    if (pContTab != null) pageInfo.AddContentToPage(ref fdoc, pContTab);
                                }
                            }
                        }
                    }
                }
                // Runs once, after the last node's content has been added.
                pageInfo.LastPage(ref fdoc);
            }
            return fdoc;
        }






        /// <summary>
        /// Converts WPF units to millimetres: 96 units give 25.4 mm.
        /// </summary>
        double Inch96ToMM(double inch)
        {
            return (inch / 96.0) * 25.4;
        }
        /// <summary>
        /// Converts millimetres to WPF units: 25.4 mm gives 96 units and 43 mm gives about 162.52.
        /// </summary>
        double MMToInch96(double mm)
        {
            return (mm * 96.0) / 25.4;
        }

    }

    class ParameteringUserControl_Printing_Tabelle
    {
        public ParameteringUserControl_Printing_Tabelle()
        {

        }
    }
}
