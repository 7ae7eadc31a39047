/*
 * Supplies three fixed label-and-value rows for the two-column parameter block, building a new
 * list on each read.
 */
using System.Collections.Generic;
using valviRel.de90_support_lib.Content.ParameteringUserControl.View.Printing;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.View.Printing
{
    public class SampleData
    {
        public List<PrintingParameterContent.TableContentType> GetTableContent
        {
            get
            {
                // Only LeftSide and RightSide are set, so Col3Text stays null in every row.
                return new List<PrintingParameterContent.TableContentType>() 
                {
                    new PrintingParameterContent.TableContentType(){LeftSide="Darstellung", RightSide="Listendarstellung"},
                    new PrintingParameterContent.TableContentType(){LeftSide="Helligkeit", RightSide="100%"},
                    new PrintingParameterContent.TableContentType(){LeftSide="Farbschema", RightSide="Farbschema 2 (hell)"}
                };
            }
        }
    }
}
