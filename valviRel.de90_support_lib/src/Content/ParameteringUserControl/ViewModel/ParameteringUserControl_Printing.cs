/*
 * Builds a printable FixedDocument from the parameter tree of the selected parameter window and
 * prints it on a printer chosen in the standard print dialog. PrintWithPrintDialog fixes the page
 * size and margins. CreateFixedDocument adds a first-page header with device data and walks the
 * top-level tree entries, and PrintParameter recurses through their submenus. For each submenu,
 * CreateContent_DE90 uses IsTableItem to sort parameters into plain rows and table columns, and
 * the resulting blocks go in tree order to PageInfo.AddContentToPage.
 */
using valviRel.de90_support_lib.Content.ParameteringUserControl.View.Printing;
using valviRel.de90_support_lib.Model;
using valviRel.Localisation.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using static valviRel.common_lib.Model.enums;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    public class ParameteringUserControl_Printing
    {
        public ParameteringUserControl_Printing()
        {
        }

        /// <summary>
        /// Shows the print dialog and, once a printer is confirmed, builds the whole document from
        /// the selected parameter window and prints it in one job.
        /// </summary>
        public void PrintWithPrintDialog()
        {
            PrintDialog pDialog = new PrintDialog();
            // ShowDialog returns a nullable bool, so comparing with true treats both cancel
            // (false) and null as no print.
            if (pDialog.ShowDialog() == true)
            {
                //Get Printerable Size
                Size pageSize = new Size(pDialog.PrintableAreaWidth, pDialog.PrintableAreaHeight);

                //Get Size of Margin
                Thickness pageMargin = new Thickness(MMToInch96(25.0),
                                                     MMToInch96(12.5),
                                                     MMToInch96(25.0),
                                                     MMToInch96(12.5));
            
                // Thickness takes left, top, right, bottom, so the sides get 25 mm (25 × 96 / 25.4
                // ≈ 94.5 units) and top and bottom get 12.5 mm (≈ 47.2 units).
                FixedDocument fDoc = CreateFixedDocument(pageSize, pageMargin);
                pDialog.PrintDocument(fDoc.DocumentPaginator, "valviRel Document");
            }
        }

       

        public void PrintPreview()
        {
        }

        /// <summary>
        /// Names the table column a parameter feeds in CreateContent_DE90: LEFT_INPUT and COL1 go
        /// to the first column list, RIGHT_DISPLAY and COL2 to the second, COL3 to the third, and
        /// NO_TAB_ENTRY becomes a plain name/value row.
        /// </summary>
        public enum TAB_ENTRY_TYPE
        {
            NO_TAB_ENTRY,
            K1_LEFT_INPUT,
            K1_RIGHT_DISPLAY,
            K2_LEFT_INPUT,
            K2_RIGHT_DISPLAY,
            K3_DynFilter_COL1_VALUE,
            K3_DynFilter_COL2_VALUE,
            K3_DynFilter_COL3_VALUE,
            K3_DIFFERENZ_COl1_VALUE,
            K3_DIFFERENZ_COL2_VALUE,
        };

        /// <summary>
        /// With PrintHeader set, lists the hierarchy of the first parameter's description as
        /// indented lines; otherwise adds one row per index, each labelled with the menu item's
        /// name. pContTab is always null.
        /// </summary>
        private void CreateContent(PageInfo pageInfo, 
                                   DE90_TreeMenuItem tm, 
                                   bool PrintHeader, 
                                   ref List<string> path, 
                                   out PrintingParameterContent pContParam,
                                   out PrintingParameterContent_Tabelle pContTab)
        {
            var vm = CommonServiceLocator.ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();
            var data = vm.GetData(vm.SelectedParameterWindow);
            // Index 0 of ParameterIndexList is read unconditionally, so the menu item must carry
            // at least one parameter index.
            var paramteritem = data.GetParameter((DE90_ParameterListe.DE90_PARAMETER_LISTE)tm.ParameterIndexList[0]);

            //create Parameter Content
            PrintingParameterContent pcont = new PrintingParameterContent();
            PrintingParameterContent_Tabelle ptab = new PrintingParameterContent_Tabelle();
            pcont.Margin = new Thickness(pageInfo.PageMargin.Left, pageInfo.PageMargin.Top, 0, 0);
            pcont.Width = pageInfo.availablePageWidth / 2 - pageInfo.ColumnMargin;
            pcont.Width = pageInfo.availablePageWidth;
            pcont.LeftWidth = MMToInch96(43);
            // The block spans the full available width, and the value column gets whatever the 43
            // mm label column (≈ 162.5 units) leaves, e.g. 600 − 162.5 = 437.5.
            pcont.RightWidth = pcont.Width - pcont.LeftWidth;

            //print Parameter Path
            if (PrintHeader)
            {
                // Prefix per depth: none at level 0, a branch mark at level 1, an indented mark at
                // level 2, none deeper; with up to eight path parts the index stays inside the
                // array.
                string[] HierarchieSpaces = new string[] { "", "└ ", "   └ ", "", "", "", "" };
                string[] paths = paramteritem.ParamDefine.SplitDescription;
                if (paths.Length > 1)
                {
                    for (int i = 0; i < paths.Length - 1; i++)
                    {
                        pcont.AddParameterPath(HierarchieSpaces[i] + paths[i]);
                    }
                }
            }
            else
            {
                //print parameters of device model - if not a header
                for (int i = 0; i < tm.ParameterIndexList.Count; i++)
                {
                    DE90_ParameterListe.DE90_PARAMETER_LISTE id = (DE90_ParameterListe.DE90_PARAMETER_LISTE)tm.ParameterIndexList[i];

                    DE90_ParameterItem pm = data.GetParameter(id);
                    pcont.AddTableContent(tm.Name, data.ParameterData2DataGrid(id, pm.ParameterValue), "");
                }
            }
            pContParam = pcont;
            pContTab = null;
        }

        
        /// <summary>
        /// Checks the Visibility tag together with the ParaEinheit option against a fixed list of
        /// pairs and returns the column of the first match; neither value alone is enough, and
        /// every other combination yields NO_TAB_ENTRY.
        /// </summary>
        private TAB_ENTRY_TYPE IsTableItem(DE90_ParameterItem p)
        {
            TAB_ENTRY_TYPE rc = TAB_ENTRY_TYPE.NO_TAB_ENTRY;
            var def = p.ParamDefine;

            if (def.Visibility == "K1_ENABLE_TABELLE" && def.ParaEinheit == DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_PRESSURE)
            {
                rc = TAB_ENTRY_TYPE.K1_LEFT_INPUT;
                return rc;
            }
            if (def.Visibility == "K2_ENABLE_TABELLE" && def.ParaEinheit == DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_PRESSURE)
            {
                rc = TAB_ENTRY_TYPE.K2_LEFT_INPUT;
                return rc;
            }
            if (def.Visibility == "K1_ENABLE_TABELLE" && def.ParaEinheit == DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_TABELLE_ANZEIGE)
            {
                rc = TAB_ENTRY_TYPE.K1_RIGHT_DISPLAY;
                return rc;
            }
            if (def.Visibility == "K2_ENABLE_TABELLE" && def.ParaEinheit == DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_TABELLE_ANZEIGE)
            {
                rc = TAB_ENTRY_TYPE.K2_RIGHT_DISPLAY;
                return rc;
            }
            if (def.Visibility == "K3_ENABLE_DYN_FILTER_TABELLE" && def.ParaEinheit == DE90_ParameterDefine.PARA_EINHEIT_OPTION.DF_DIFFERENZDRUCK)
            {
                rc = TAB_ENTRY_TYPE.K3_DynFilter_COL1_VALUE;
                return rc;
            }
            if (def.Visibility == "K3_ENABLE_DYN_FILTER_TABELLE" && def.ParaEinheit == DE90_ParameterDefine.PARA_EINHEIT_OPTION.DF_VOLUMENSTROM)
            {
                rc = TAB_ENTRY_TYPE.K3_DynFilter_COL2_VALUE;
                return rc;
            }
            if (def.Visibility == "K3_ENABLE_DYN_FILTER_TABELLE" && def.ParaEinheit == DE90_ParameterDefine.PARA_EINHEIT_OPTION.FIX_PROZENT)
            {
                rc = TAB_ENTRY_TYPE.K3_DynFilter_COL3_VALUE;
                return rc;
            }
            if (def.Visibility == "K3_ENABLE_DIFFERENZ_TABELLE" && def.ParaEinheit == DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_DIFFERENZ_ANZEIGE)
            {
                rc = TAB_ENTRY_TYPE.K3_DIFFERENZ_COl1_VALUE;
                return rc;
            }
            if (def.Visibility == "K3_ENABLE_DIFFERENZ_TABELLE" && def.ParaEinheit == DE90_ParameterDefine.PARA_EINHEIT_OPTION.K3_TABELLE_ANZEIGE)
            {
                rc = TAB_ENTRY_TYPE.K3_DIFFERENZ_COL2_VALUE;
                return rc;
            }
            return rc;
        }

        /// <summary>
        /// Builds one plain block holding the item's hierarchy path and a row per plain parameter,
        /// and one table whose columns come from table parameters. Both out values are always set;
        /// the table stays Collapsed and empty unless a table parameter supplied a row count above
        /// zero.
        /// </summary>
        private void CreateContent_DE90(PageInfo pageInfo, DE90_TreeMenuItem tm, out PrintingParameterContent pContParam, out PrintingParameterContent_Tabelle pContTab)
        {
            // The view model comes from the service locator, and all values are read from the data
            // set of its currently selected parameter window.
            var vm = CommonServiceLocator.ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();
            VIEWS currentView = vm.SelectedParameterWindow;
            var data = vm.GetData(currentView);
            var paramteritem = data.GetParameter((DE90_ParameterListe.DE90_PARAMETER_LISTE)tm.ParameterIndexList[0]);

            //create Parameter Content
            PrintingParameterContent pcont = new PrintingParameterContent();
            pcont.Margin = new Thickness(pageInfo.PageMargin.Left, pageInfo.PageMargin.Top, 0, 0);
            pcont.Width = pageInfo.availablePageWidth / 2 - pageInfo.ColumnMargin;
            pcont.Width = pageInfo.availablePageWidth;
            pcont.LeftWidth = MMToInch96(43);
            pcont.RightWidth = pcont.Width - pcont.LeftWidth;

            // One level deeper than in CreateContent: depth 3 gets a doubly indented mark, and
            // parts from index 4 on get no prefix.
            string[] HierarchieSpaces = new string[] { "", "└ ", "   └ ", "      └ ", "", "", "" };
            string[] paths = Utilities.Converter.SplitPath(paramteritem.Beschreibung);

            //print hierarchie if more than device level, i.e: (1: Device), (2: Device, Parameterung), (3: Device, Parameterung, K1-Pressure)
            #region print Hierarchie
            if (paths.Length > 2) //only if more as DEVICE level
            {
                // Printing needs more than two path parts and drops the last one; e.g. parts
                // [Device, Parametrierung, K1, X] print Device, └ Parametrierung and an indented └
                // K1.
                for (int i = 0; i < paths.Length - 1; i++)
                {
                    pcont.AddParameterPath(HierarchieSpaces[i] + paths[i]);
                }
            }
            #endregion

            // The order of this list decides the row order of the plain block and of each table
            // column.
            List<DE90_ParameterItem> liParameterItem = vm.GetParameterFromTree(currentView, tm, false);

            //helper variables
            TableItems ti = null;

            var li1 = new List<double>();
            var li2 = new List<double>();
            var li3 = new List<double>();

            string unit1 = "";
            string unit2 = "";
            string unit3 = "";

            // tabSize, the units and tabHeader keep whatever the last table parameter set; if no
            // table parameter occurs, tabSize stays 0 and no table is built.
            int tabSize = 0;

            string tabHeader = "";
            foreach (DE90_ParameterItem p in liParameterItem)
            {
                var id = p.ParameterIndex;
                string value = data.ParameterData2DataGrid(id, p.ParameterValue);

                #region build Tab item list
                // Table parameters are not printed as rows; their values are parsed to double and
                // appended to the column list chosen by their entry type.
                TAB_ENTRY_TYPE tet = IsTableItem(p);
                switch (tet)
                {
                    case TAB_ENTRY_TYPE.NO_TAB_ENTRY:
                        //do a simple content field
                        string displayName = data.GetDisplayName(id);
                        pcont.AddTableContent(displayName, data.ParameterData2DataGrid(id, p.ParameterValue) + " " + data.GetUnit(id), "");

                        break;
                    case TAB_ENTRY_TYPE.K1_LEFT_INPUT:
                        // The row count is read from a device parameter, not from how many values
                        // were collected, so the two can differ.
                        tabSize = data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_COUNT);
                        li1.Add(Utilities.Converter.StringToDouble(value, -1));
                        unit1 = data.GetUnit(p.ParameterIndex);
                        tabHeader = ResStrings.TEXT_K1;
                        break;
                    case TAB_ENTRY_TYPE.K1_RIGHT_DISPLAY:
                        tabSize = data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_TAB_COUNT);
                        li2.Add(Utilities.Converter.StringToDouble(value, -1));
                        unit2 = data.GetUnit(p.ParameterIndex);
                        tabHeader = ResStrings.TEXT_K1;
                        break;
                    case TAB_ENTRY_TYPE.K2_LEFT_INPUT:
                        tabSize = data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_COUNT);
                        li1.Add(Utilities.Converter.StringToDouble(value, -1));
                        unit1 = data.GetUnit(p.ParameterIndex);
                        tabHeader = ResStrings.TEXT_K2;
                        break;
                    case TAB_ENTRY_TYPE.K2_RIGHT_DISPLAY:
                        tabSize = data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_TAB_COUNT);
                        li2.Add(Utilities.Converter.StringToDouble(value, -1));
                        unit2 = data.GetUnit(p.ParameterIndex);
                        tabHeader = ResStrings.TEXT_K2;
                        break;
                    case TAB_ENTRY_TYPE.K3_DynFilter_COL1_VALUE:
                        tabSize = data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TAB_COUNT);
                        li1.Add(Utilities.Converter.StringToDouble(value, -1));
                        unit1 = data.GetUnit(p.ParameterIndex);
                        tabHeader = ResStrings.TEXT_K3;
                        break;
                    case TAB_ENTRY_TYPE.K3_DynFilter_COL2_VALUE:
                        tabSize = data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TAB_COUNT);
                        li2.Add(Utilities.Converter.StringToDouble(value, -1));
                        unit2 = data.GetUnit(p.ParameterIndex);
                        tabHeader = ResStrings.TEXT_K3;
                        break;
                    case TAB_ENTRY_TYPE.K3_DynFilter_COL3_VALUE:
                        tabSize = data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_TAB_COUNT);
                        li3.Add(Utilities.Converter.StringToDouble(value, -1));
                        unit3 = data.GetUnit(p.ParameterIndex);
                        tabHeader = ResStrings.TEXT_K3;
                        break;
                    case TAB_ENTRY_TYPE.K3_DIFFERENZ_COl1_VALUE:
                        // The K3 difference table takes its row count from K3_DIFF_TAB_LEN rather
                        // than K3_TAB_COUNT but shares the K3 header text with the dynamic filter
                        // table.
                        tabSize = data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_LEN);
                        li1.Add(Utilities.Converter.StringToDouble(value, -1));
                        unit1 = data.GetUnit(p.ParameterIndex);
                        tabHeader = ResStrings.TEXT_K3;
                        break;
                    case TAB_ENTRY_TYPE.K3_DIFFERENZ_COL2_VALUE:
                        tabSize = data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DIFF_TAB_LEN);
                        li2.Add(Utilities.Converter.StringToDouble(value, -1));
                        unit2 = data.GetUnit(p.ParameterIndex);
                        tabHeader = ResStrings.TEXT_K3;
                        break;
                    default:
                        throw new Exception("Invalid TAB_ENTRY_TYPE: " + IsTableItem(p));
                }
                #endregion
            }
            
            var ptab = new PrintingParameterContent_Tabelle();
            ptab.Visibility = tabSize > 0 ? Visibility.Visible : Visibility.Collapsed;
            if (ptab.Visibility == Visibility.Visible)
            {
                int cnt;

                #region Assemble Items
                ti = new TableItems();

                // Exactly tabSize rows are built, missing values become 0 and surplus values are
                // dropped; e.g. tabSize 3 with li1 = [1, 2, 3, 4] and li2 = [5, 6] gives (1, 5),
                // (2, 6), (3, 0).
                for (cnt = 0; cnt < tabSize; cnt++)
                {
                    int decPlace = 2;
                    double d1 = 0;
                    double d2 = 0;
                    double d3 = 0;

                    if (cnt < li1.Count)
                        d1 = li1[cnt];
                    if (cnt < li2.Count)
                        d2 = li2[cnt];
                    if (cnt < li3.Count)
                        d3 = li3[cnt];

                    // Rows are numbered from 1; the fixed decPlace of 2 and each column's unit are
                    // passed along.
                    var ti2 = new TableItem(cnt + 1, d1, d2, decPlace, unit1, unit2, d3, unit3);
                    ti.Add(ti2);
                }
                #endregion

                ptab.Margin = new Thickness(pageInfo.PageMargin.Left, pageInfo.PageMargin.Top, 0, 0);
                // Unlike the plain block, the table takes half the available width minus the
                // column gap, with a 10 mm (≈ 37.8 units) first column.
                ptab.Width = pageInfo.availablePageWidth / 2 - pageInfo.ColumnMargin;
                ptab.LeftWidth = MMToInch96(10);

                // Three columns share the remaining width in the ratio 1 : 1.2 : 0.8, which sums
                // to the full width; e.g. 300 units gives 100, 120 and 80.
                if (li3.Count > 0)
                {
                    double Width3 = (ptab.Width - ptab.LeftWidth) / 3.0;
                    ptab.Col1Width = Width3;
                    ptab.Col2Width = Width3 * 1.2;
                    ptab.Col3Width = Width3 * 0.8;

                    ptab.Col1HeaderText = ResStrings.TAB_HEADER_DP;
                    ptab.Col2HeaderText = ResStrings.TAB_HEADER_VOL;
                    ptab.Col3HeaderText = ResStrings.TAB_HEADER_VERSCHM;
                }
                else
                {
                    // Two-column tables split the remaining width evenly and give the third column
                    // zero width.
                    double Width2 = (ptab.Width - ptab.LeftWidth) / 2.0;
                    ptab.Col1Width = Width2;
                    ptab.Col2Width = Width2;
                    ptab.Col3Width = 0;

                    ptab.Col1HeaderText = ResStrings.TAB_INPUT_TEXT_INPUT;
                    ptab.Col2HeaderText = ResStrings.TAB_INPUT_TEXT_OUTPUT;
                }

                // The title joins the localized table text with the header of the last table
                // parameter seen.
                ptab.AddParameterPath(ResStrings.TEXT_TABELLE + " " + tabHeader);
                ptab.AddTableContent(ti);
            }
            pContParam = pcont;
            pContTab = ptab;
        }

        /// <summary>
        /// Walks submenus depth first: a submenu's own blocks are added before those of its
        /// children, and its plain block before its table.
        /// </summary>
        private void PrintParameter(ref FixedDocument doc, ref PageInfo pageInfo, DE90_TreeMenuItem tm)
        {
            PrintingParameterContent pCont = new PrintingParameterContent();
            PrintingParameterContent_Tabelle pTab = new PrintingParameterContent_Tabelle();

            foreach (DE90_TreeMenuItem tmsub in tm.SubMenus)
            {
                CreateContent_DE90(pageInfo, tmsub, out pCont, out pTab);

                // Blocks without rows are not passed to the page, so items that only group further
                // submenus contribute nothing themselves.
                if (pCont.GetTableContent != null && pCont.GetTableContent.Count > 0)
                {
                    pageInfo.AddContentToPage(ref doc, pCont);
                }

                if (pTab.GetTableContent != null && pTab.GetTableContent.Count > 0)
                {
                    pageInfo.AddContentToPage(ref doc, pTab);
                }

                // Recursion goes only where HasSubSubMenus is set; doc and pageInfo pass by ref so
                // every level adds to the same document and page state.
                if (tmsub.HasSubSubMenus)
                {
                    PrintParameter(ref doc, ref pageInfo, tmsub);
                }
            }
        }

        /// <summary>
        /// Assembles the document: a first-page header with device identification, then the blocks
        /// of each top-level entry named like the localized Parametrierung text, then the LastPage
        /// call.
        /// </summary>
        private FixedDocument CreateFixedDocument(Size pageSize, Thickness pageMargin)
        {
            FixedDocument fDoc = new FixedDocument();

            var vm = CommonServiceLocator.ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();
            var data = vm.GetData(vm.SelectedParameterWindow);

            PageInfo pInfo = new PageInfo(pageSize, pageMargin);

            PrintingParameterContent pBeschreibungCont = new PrintingParameterContent();
            PrintingParameterContent_Tabelle pTableBeschreibungCont = new PrintingParameterContent_Tabelle();

            // The header fields come from the selected window's data set, including its ActualDate
            // value as print date.
            PrintingHeaderFristPageView hp = new PrintingHeaderFristPageView();
            hp.TextBlock_Typ = data.DeviceType;
            hp.TextBlock_SerialNumber = data.SerialNumber;
            hp.TextBlock_Hardware_Revision = data.HardwareRevision;
            hp.TextBlock_Firmware_Version = data.FirmwareVersionString;
            hp.TextBlock_Designatior = data.Designator;
            hp.TextBlock_PrintDate = data.ActualDate;
           
            pInfo.AddHeaderToPage(hp);

            foreach (DE90_TreeMenuItem dm in vm.MyModel.GetTreeMenu(vm.SelectedParameterWindow).TreeMenuItems)
            {
                // Entries are matched by display name against a localized resource string, so only
                // entries whose Name equals that text in the current language are printed.
                if (dm.Name == ResStrings.Parametrierung)
                {
                     PrintParameter(ref fDoc, ref pInfo, dm);
                }
            }
            // LastPage is called once, after all content has been added, with the same document
            // the content went into.
            pInfo.LastPage(ref fDoc);
          
            return fDoc;
        }

        private double Inch96ToMM(double inch)
        {
            return inch / 96.0 * 25.4;
        }

        /// <summary>
        /// Converts millimetres to WPF units of 1/96 inch, e.g. 25.4 mm gives 96 and 43 mm gives
        /// about 162.5; Inch96ToMM is the inverse.
        /// </summary>
        private double MMToInch96(double mm)
        {
            return mm * 96.0 / 25.4;
        }
    }

    internal class ParameteringUserControl_Printing_Tabelle
    {
        public ParameteringUserControl_Printing_Tabelle()
        {
        }
    }
}
