/*
 * Callback telling a listener that a given item's property changed, with extra info.
 */
namespace Infragistics
{
    internal interface ITypedPropertyChangeListener<TItem, TProperty>
    {
        void OnPropertyValueChanged(TItem dataItem, TProperty property, object extraInfo);
    }
}
