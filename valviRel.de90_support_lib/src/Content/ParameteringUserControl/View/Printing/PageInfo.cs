/*
 * Places printable blocks on fixed pages in two columns and hands each filled page to a
 * FixedDocument. A caller builds one instance from the page size and margins, then calls
 * AddHeaderToPage once. That call creates the first page and reserves the header's height. The
 * caller then calls an AddContentToPage overload for each block and finishes with LastPage to
 * flush the last, partly filled page. All methods share the current page, the cursor, the active
 * column and the page number, so they must run in that order on one instance. Each finished page
 * gets a footer with its page number before it is added.
 */
using System.Windows;
using System.Windows.Documents;
using valviRel.Localisation.Properties;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.View.Printing
{
    internal class PageInfo
    {
        private double _availablePageHeight;
        private double _availablePageWidth;
        private Thickness _PageMargin;

        /// <summary>
        /// Cursor for the next block, measured from the top-left corner of the margin area, since
        /// each placed element also gets the left and top page margin as its Margin.
        /// </summary>
        private double x_pos;
        private double y_pos;
        /// <summary>
        /// Active column: 0 for the left, 1 for the right.
        /// </summary>
        private int act_col;
        /// <summary>
        /// Zero-based index of the page being filled; it starts at its default of 0, and the footer
        /// shows it plus one.
        /// </summary>
        private int pageNumber;
        private Size PageSize;
        private FixedPage page;


        public double availablePageHeight
        {
            get { return _availablePageHeight; }
            set { _availablePageHeight = value; }
        }
        public double availablePageWidth
        {
            get { return _availablePageWidth; }
            set { _availablePageWidth = value; }
        }

        public Thickness PageMargin
        {
            get { return _PageMargin; }
            set { _PageMargin = value; }
        }

        /// <summary>
        /// Half of the gap between the columns: each column is half the usable width minus this
        /// value, and the right column starts this far past the middle, so the gap is 47.2 wide.
        /// </summary>
        public double ColumnMargin = 23.6;

        /// <summary>
        /// Space kept free for the header when the right column starts on the first page; the 400
        /// is replaced by the header's calculated height once AddHeaderToPage runs.
        /// </summary>
        private double HeaderFirstPageMargin = 400;

        /// <summary>
        /// The usable area is the page size minus the margins; for example, a width of 793.7 with
        /// left and right margins of 50 gives 693.7.
        /// </summary>
        public PageInfo(Size _pageSize, Thickness _pageMargin)
        {
            availablePageHeight = _pageSize.Height - _pageMargin.Top - _pageMargin.Bottom;
            availablePageWidth = _pageSize.Width - _pageMargin.Left - _pageMargin.Right;


            x_pos = 0;
            y_pos = 0;
            act_col = 0;

            PageMargin = _pageMargin;

            PageSize = _pageSize;

            page = null;
        }

        /// <summary>
        /// Creates the first page if none exists, places the header at the cursor across the full
        /// usable width and moves the cursor below it. AddContentToPage relies on this call to have
        /// created the page.
        /// </summary>
        public void AddHeaderToPage(PrintingHeaderFristPageView pheader)
        {
            if (page == null)
            {
                page = new FixedPage();
                page.Height = PageSize.Height;
                page.Width = PageSize.Width;
            }

            pheader.Margin = new Thickness(PageMargin.Left, PageMargin.Top, 0, 0);
            pheader.Width = availablePageWidth;

            HeaderFirstPageMargin = pheader.CalculatedHeight;

            FixedPage.SetLeft(pheader, x_pos);
            FixedPage.SetTop(pheader, y_pos);
            page.Children.Add(pheader);

            y_pos += HeaderFirstPageMargin;
        }

        /// <summary>
        /// Puts a block in the current column, or in the next column or on a new page when it would
        /// run past the usable height. With a usable width of 693.7, a block is 323.25 wide and the
        /// right column starts at x 370.45.
        /// </summary>
        public void AddContentToPage(ref FixedDocument doc, PrintingParameterContent pContent)
        {
            pContent.Margin = new Thickness(PageMargin.Left, PageMargin.Top, 0, 0);
            pContent.Width = availablePageWidth / 2 - ColumnMargin;

            if ((y_pos + pContent.CalculatedHeight) > availablePageHeight)
            {
                // zwei Spalten neue Seite
                if (act_col == 0)
                {
                    act_col = 1;
                    // On the first page the right column also starts below the header, because the
                    // header spans both columns.
                    y_pos = pageNumber == 0 ? HeaderFirstPageMargin : 0;
                    x_pos = availablePageWidth /2 + ColumnMargin;
                }
                else
                {
                    act_col = 0;
                    x_pos = 0;
                    y_pos = 0;

                    // The footer goes on the page being closed, before that page is wrapped in a
                    // PageContent and added to the document.
                    PrintFooter(); 
                    PageContent pageContent = new PageContent();
                    ((System.Windows.Markup.IAddChild)pageContent).AddChild(page);
                    doc.Pages.Add(pageContent);
                    page = new FixedPage();
                    page.Height = PageSize.Height;
                    page.Width = PageSize.Width;

                    pageNumber += 1;
                }
            }

            FixedPage.SetLeft(pContent, x_pos);
            FixedPage.SetTop(pContent, y_pos);
            page.Children.Add(pContent);

            y_pos += pContent.CalculatedHeight;
        }


        /// <summary>
        /// Applies the same layout rules as the other overload, for table blocks; any change must
        /// be made to both.
        /// </summary>
        public void AddContentToPage(ref FixedDocument doc, PrintingParameterContent_Tabelle pContent)
        {
            pContent.Margin = new Thickness(PageMargin.Left, PageMargin.Top, 0, 0);
            pContent.Width = availablePageWidth / 2 - ColumnMargin;

            if ((y_pos + pContent.CalculatedHeight) > availablePageHeight)
            {
                // zwei Spalten neue Seite
                if (act_col == 0)
                {
                    act_col = 1;
                    y_pos = pageNumber == 0 ? HeaderFirstPageMargin : 0;
                    x_pos = availablePageWidth / 2 + ColumnMargin;
                }
                else
                {
                    act_col = 0;
                    x_pos = 0;
                    y_pos = 0;

                    PrintFooter();
                    PageContent pageContent = new PageContent();
                    ((System.Windows.Markup.IAddChild)pageContent).AddChild(page);
                    doc.Pages.Add(pageContent);
                    page = new FixedPage();
                    page.Height = PageSize.Height;
                    page.Width = PageSize.Width;

                    pageNumber += 1;
                }
            }

            FixedPage.SetLeft(pContent, x_pos);
            FixedPage.SetTop(pContent, y_pos);
            page.Children.Add(pContent);

            y_pos += pContent.CalculatedHeight;
        }


        /// <summary>
        /// Adds the resource page label followed by the one-based page number, so pageNumber 0
        /// prints 1. The footer sits at the top of the bottom margin area.
        /// </summary>
        public void PrintFooter()
        {
            var pfooter = new PrintingFooter();

            pfooter.TextBlock_Seitenzahl = valviRel.Localisation.Properties.ResStrings.TEXT_PAGE + " " + (pageNumber + 1).ToString();

            pfooter.Margin = new Thickness(PageMargin.Left, PageMargin.Top, 0, 0);
            pfooter.Width = availablePageWidth;

            FixedPage.SetLeft(pfooter, 0);
            FixedPage.SetTop(pfooter, availablePageHeight);

            page.Children.Add(pfooter);
        }

        /// <summary>
        /// Flushes the current page with its footer; if there is no page, or it has no children,
        /// nothing is added, so no empty trailing page appears.
        /// </summary>
        public void LastPage(ref FixedDocument doc)
        {
            // nur wenn noch Seiten vorhanden sind
            if (page != null && page.Children.Count != 0)
            {
                PrintFooter();

                PageContent pageContent = new PageContent();
                ((System.Windows.Markup.IAddChild)pageContent).AddChild(page);
                doc.Pages.Add(pageContent);
            }
        }
    }
}
