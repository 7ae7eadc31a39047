/*
 * Supplies one fixed design-time data item, passing it straight to the callback with no error.
 */
using System;
using valviRelUpdater.Model;

namespace valviRelUpdater.Design
{
    public class DesignDataService : IDataService
    {
        public void GetData(Action<DataItem, Exception> callback)
        {
            var item = new DataItem("Welcome to MVVM Light [design]");
            callback(item, null);
        }
    }
}
