/*
 * Contract for loading data, where the result or an error is passed to a callback.
 */
using System;

namespace valviRel.common_lib.Model
{
    public interface IDataService
    {
        void GetData(Action<DataItem, Exception> callback);
    }
}
