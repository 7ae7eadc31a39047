using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.View.Printing
{
    /// <summary>
    /// Holds Information about the Page Size and the actual document and page
    /// </summary>
    internal class PageInfo
    {
        private double _availablePageHeight;
        /// <summary>
        /// Hight of the Page
        /// </summary>
        public double availablePageHeight
        {
            get { return (_availablePageHeight); }
            set {
                _availablePageHeight = value;
            }
        }
        private double _availablePageWidth;
        /// <summary>
        /// Width of the page
        /// </summary>
        public double availablePageWidth
        {
            get { return (_availablePageWidth); }
            set
            {
                _availablePageWidth = value;
            }
        }
        /// <summary>
        /// Margins of the Page
        /// </summary>
        private Thickness _PageMargin;
        public Thickness PageMargin
        {
            get { return (_PageMargin); }
            set
            {
                _PageMargin = value;
            }
        }
        /// <summary>
        /// Current X potion while Printing the Document
        /// </summary>
        private double x_pos;
        /// <summary>
        /// Current Y Potion while printing the Dokument
        /// </summary>
        private double y_pos;
        /// <summary>
        /// Current column while Printing the Documen
        /// </summary>
        private int act_col;
        public double ColumnMargin = 23.6;
        /// <summary>
        /// Current Page Number
        /// </summary>
        private int pageNumber;
        /// <summary>
        /// Size of the complete Page
        /// </summary>
        private Size PageSize;
        /// <summary>
        /// Current Page
        /// </summary>
        private FixedPage page;
        /// <summary>
        /// Height of the Header at First Page (so that we have the same amount of Space on the first page
        /// </summary>
        private double HeaderFirstPageMargin = 400;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_pageSize">Size of the complete page</param>
        /// <param name="_pageMargin">Margin of theComplete Page</param>
        public PageInfo(Size _pageSize, Thickness _pageMargin)
        {
            //Compute available Page Height and Width
            availablePageHeight = _pageSize.Height - _pageMargin.Top - _pageMargin.Bottom;
            availablePageWidth = _pageSize.Width - _pageMargin.Left - _pageMargin.Right;
            //Initialize to Upper Left
            this.x_pos = 0;
            this.y_pos = 0;
            this.act_col = 0;
            this.PageMargin = _pageMargin;
            this.PageSize = _pageSize;
            this.page = null;
        }
        /// <summary>
        ///  Add the Header (on the First Page
        /// </summary>
        /// <param name="pheader"></param>
        public void AddHeaderToPage(PrintingHeaderFristPageView pheader)
        {
            if(this.page==null)
            {
                this.page = new FixedPage();
                this.page.Height = PageSize.Height;
                this.page.Width = PageSize.Width;
            }
            pheader.Margin = new Thickness(PageMargin.Left, PageMargin.Top, 0, 0);
            pheader.Width = availablePageWidth;
            HeaderFirstPageMargin = pheader.CalculatedHeight;
            FixedPage.SetLeft(pheader, x_pos);
            FixedPage.SetTop(pheader, y_pos);
            this.page.Children.Add(pheader);
            this.y_pos += HeaderFirstPageMargin;
        }
        /// <summary>
        /// Adds a Group to THe Page (it is evaluated in which column we are (left or right)
        /// </summary>
        /// <param name="doc">Document where the Group should be append</param>
        /// <param name="pContent">Content whith OUr information</param>
        public void AddContentToPage(ref FixedDocument doc, PrintingParameterContent pContent)
        {
            //Axjust Hight and width to the the availible size
            pContent.Margin = new Thickness(PageMargin.Left, PageMargin.Top, 0, 0);
            pContent.Width = availablePageWidth / 2 - ColumnMargin;
            if (this.y_pos + pContent.CalculatedHeight > this.availablePageHeight)
            {
                //Wenn Seiten Hight überschrittten ist
                if (this.act_col == 0)
                {
                    //gehe in die Rechte Spalte
                    this.act_col = 1;
                    this.y_pos = pageNumber == 0 ? HeaderFirstPageMargin : 0;
                    this.x_pos = availablePageWidth / 2 + ColumnMargin;
                }
                else
                {
                    //gehe in neue Seite
                    this.act_col = 0;
                    this.x_pos = 0;
                    this.y_pos = 0;

                    //Print Footer
                    PrintFooter();
                    //Seite in das Dokument Stecken
                    PageContent fixedPage = new PageContent();
                    ((IAddChild)fixedPage).AddChild(page);
                    doc.Pages.Add(fixedPage);
                    //Neues Dokument aneglegen
                    page = new FixedPage();
                    page.Height = PageSize.Height;
                    page.Width = PageSize.Width;
                    pageNumber++;
                }
            }
            // set the position on the page
            FixedPage.SetLeft(pContent, x_pos);
            FixedPage.SetTop(pContent, y_pos);
            // add it to the page
            this.page.Children.Add(pContent);
            // compute next position
            this.y_pos += pContent.CalculatedHeight;
        }
        /// <summary>
        /// Adds a Group to THe Page (it is evaluated in which column we are (left or right)
        /// </summary>
        /// <param name="doc">Document where the Group should be append</param>
        /// <param name="pContent">Content whith OUr information</param>
        public void AddContentToPage(ref FixedDocument doc, PrintingParameterContent_Tabelle pContent)
        {
            //Axjust Hight and width to the the availible size
            pContent.Margin = new Thickness(PageMargin.Left, PageMargin.Top, 0, 0);
            pContent.Width = availablePageWidth / 2 - ColumnMargin;
            if (this.y_pos + pContent.CalculatedHeight > this.availablePageHeight)
            {
                //Wenn Seiten Hight überschrittten ist
                if (this.act_col == 0)
                {
                    //gehe in die Rechte Spalte
                    this.act_col = 1;
                    this.y_pos = pageNumber == 0 ? HeaderFirstPageMargin : 0;
                    this.x_pos = availablePageWidth / 2 + ColumnMargin;
                }
                else
                {
                    //gehe in neue Seite
                    this.act_col = 0;
                    this.x_pos = 0;
                    this.y_pos = 0;

                    //Print Footer
                    PrintFooter();
                    //Seite in das Dokument Stecken
                    PageContent fixedPage = new PageContent();
                    ((IAddChild)fixedPage).AddChild(page);
                    doc.Pages.Add(fixedPage);
                    //Neues Dokument aneglegen
                    page = new FixedPage();
                    page.Height = PageSize.Height;
                    page.Width = PageSize.Width;
                    pageNumber++;
                }
            }
            // set the position on the page
            FixedPage.SetLeft(pContent, x_pos);
            FixedPage.SetTop(pContent, y_pos);
            // add it to the page
            this.page.Children.Add(pContent);
            // compute next position
            this.y_pos += pContent.CalculatedHeight;
        }
        /// <summary>
        /// Inserts the Page Footer into the Dokument
        /// </summary>
        public void PrintFooter()
        {
            PrintingFooter pFooter = new PrintingFooter();
            pFooter.TextBlock_Seitenzahl = "Seite " + (pageNumber + 1).ToString();
            // Set Margin + Size
            pFooter.Margin = new Thickness(PageMargin.Left, PageMargin.Top, 0, 0);
            pFooter.Width = availablePageWidth;
            // Set the position on the Page
            FixedPage.SetLeft(pFooter, 0);
            FixedPage.SetTop(pFooter, availablePageHeight);
            // add it to the page
            this.page.Children.Add(pFooter);
        }
        /// <summary>
        /// Adds the last Footer to the Last Page
        /// </summary>
        /// <param name="doc"></param>
        public void LastPage(ref FixedDocument doc)
        {
            if( this.page.Children.Count != 0)
            {
                //Print Footer
                PrintFooter();
                //Seite in das Dokument Stecken
                PageContent fixedPage = new PageContent();
                ((IAddChild)fixedPage).AddChild(page);
                doc.Pages.Add(fixedPage);
            }

        }
    }
}
