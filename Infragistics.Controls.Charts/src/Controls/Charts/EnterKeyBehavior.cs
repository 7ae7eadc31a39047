namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Specifies the behavior of pressing the 'Enter' key during an edit session.
    /// </summary>
    public enum EnterKeyBehavior
    {
        CommitChanges,
        AddNewLineFeed,
    }
}
