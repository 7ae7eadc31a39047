namespace Infragistics
{
    /// <summary>
    /// Generic form of <see cref="ISupportPropertyChangeNotifications"/> used for interfaces that will only add/remove listeners for which the DataItem and ValueId are known.
    /// </summary>
    internal interface ITypedSupportPropertyChangeNotifications<TItem, TProperty>
    {
        void AddListener(ITypedPropertyChangeListener<TItem, TProperty> listener, bool useWeakReference);
        void RemoveListener(ITypedPropertyChangeListener<TItem, TProperty> listener);
    }
}
