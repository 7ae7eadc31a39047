/*
 * Callback-based data source; implementations pass an item and an error.
 */
using System;

namespace valviRelUpdater.Model
{
    public interface IDataService
    {
        void GetData(Action<DataItem, Exception> callback);
    }
}
