/*
 * Supplies three fixed rows for the table block, each with an index, an input, an output and a
 * third value, building a new list on each read.
 */
using System.Collections.Generic;
using System.Windows;
using valviRel.de90_support_lib.Content.ParameteringUserControl.View.Printing;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.View.Printing
{
    public class SampleData_Tabelle
    {
        public List<PrintingParameterContent_Tabelle.TableContentType> GetTableContent
        {
            get
            {
                // Each row sets Col3Visibility to Visible itself, because these rows do not pass
                // through AddTableContent, which would derive the value from Col3Width.
                return new List<PrintingParameterContent_Tabelle.TableContentType>() 
                {
                    new PrintingParameterContent_Tabelle.TableContentType(){Index="1", Col1Text="0 mA", Col2Text="100 l/min", Col3Text="10%", Col3Visibility= Visibility.Visible},
                    new PrintingParameterContent_Tabelle.TableContentType(){Index="2", Col1Text="10 mA", Col2Text="200 l/min", Col3Text="20%", Col3Visibility= Visibility.Visible},
                    new PrintingParameterContent_Tabelle.TableContentType(){Index="3", Col1Text="20 mA", Col2Text="1000 l/min",Col3Text="30%", Col3Visibility= Visibility.Visible}
                };
            }
        }
    }
}
