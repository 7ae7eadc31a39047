/*
 * Callback telling a listener that the value of an item changed.
 */
namespace Infragistics
{
    internal interface IValueChangeListener<TItem>
    {
        void OnValueChanged(TItem dataItem);
    }
}
