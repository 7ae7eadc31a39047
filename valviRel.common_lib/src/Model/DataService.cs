using System;

namespace valviRel.common_lib.Model
{
  public class DataItem
  {
    public DataItem(string title)
    {
      Title = title;
    }

    public string Title { get; private set; }
  }

  public class DataService : IDataService
  {
    public void GetData(Action<DataItem, Exception> callback)
    {
      // Use this to connect to the actual data service

      var item = new DataItem("Welcome to MVVM Light");
      callback(item, null);
    }
  }
}
