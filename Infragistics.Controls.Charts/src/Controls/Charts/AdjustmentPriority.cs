namespace Infragistics.Controls.Charts
{
    internal enum AdjustmentPriority
    {
        /// <summary>
        /// Do not alter the values.
        /// </summary>
        None,

        /// <summary>
        /// Keep the larger value and adjust the smaller one.
        /// </summary>
        Biggest,

        /// <summary>
        /// Keep the smaller value and adjust the larger one.
        /// </summary>
        Smallest,
        
        /// <summary>
        /// Adjust using the width based on the aspect ratio.
        /// </summary>
        Width,
        
        /// <summary>
        /// Adjust using the height based on the aspect ratio.
        /// </summary>
        Height,
        
        /// <summary>
        /// If one value was alterd, do not alter the other. If both values were altered, adjust based on the aspect ratio from the Width. 
        /// </summary>
        Best,
        
        /// <summary>
        /// If one value was adjusted, adjust the other one using the original aspect ratio, 
        /// if both were adjusted but at least one exceeds the bounds, adjust the other using the original aspect ratio.
        /// </summary>
        Worst
    }
}
