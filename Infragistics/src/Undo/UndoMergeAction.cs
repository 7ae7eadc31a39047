namespace Infragistics.Undo
{
	/// <summary>
	/// Values are returned from methods in order to specify how or if an item should be merged with an existing item in the undo history.
	/// </summary>
	public enum UndoMergeAction
	{
		/// <summary>
		/// The object should not be merged with any existing items and should be added as a new item in the history.
		/// </summary>
		NotMerged,
		/// <summary>
		/// The object should be removed from the history and the method that returned the value will be responsible for adding it to the undo history.
		/// </summary>
		Merged,
		/// <summary>
		/// The specificed item should be removed and the new item should be added.
		/// </summary>
		MergedRemoveUnit,
	}
}
