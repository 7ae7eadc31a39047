using System.Windows;

namespace Infragistics.Controls.Charts.Primitives
{
    /// <summary>
    /// Provides size suggestions for CapTypes.
    /// </summary>
    public static class DiagramCapSizeHelper
    {
        #region Methods

        #region Public

        /// <summary>
        /// Gets the size typically used for the specified CapType.
        /// </summary>
        /// <param name="capType">The diagram connection cap type for which to get a size suggestion.</param>
        /// <returns>A size suggestion for the specified cap type.</returns>
        public static Size GetSizeForCapType(DiagramConnectionCapType capType)
        {
            if (IsSingleCapType(capType))
            {
                return new Size(8, 8);
            }
            else
            {
                return new Size(16, 8);
            }
        }

        /// <summary>
        /// Determines whether the specified CapType is a type for a single connection end.
        /// </summary>
        /// <param name="capType">The diagram connection cap type for testing.</param>
        /// <returns>True if a single cap type; false, otherwise.</returns>
        public static bool IsSingleCapType(DiagramConnectionCapType capType)
        {
            switch (capType)
            {
                case DiagramConnectionCapType.OpenDoubleArrow:
                case DiagramConnectionCapType.ClosedDoubleArrow:
                case DiagramConnectionCapType.FilledDoubleArrow:
                case DiagramConnectionCapType.OpenOneDash:
                case DiagramConnectionCapType.OpenTwoDash:
                case DiagramConnectionCapType.OpenThreeDash:
                case DiagramConnectionCapType.ClosedOneDash:
                case DiagramConnectionCapType.ClosedTwoDash:
                case DiagramConnectionCapType.ClosedThreeDash:
                case DiagramConnectionCapType.FilledOneDash:
                case DiagramConnectionCapType.FilledTwoDash:
                case DiagramConnectionCapType.FilledThreeDash:
                    return false;

                case DiagramConnectionCapType.DimensionLine:
                case DiagramConnectionCapType.FilledDot:
                case DiagramConnectionCapType.Diamond:
                case DiagramConnectionCapType.FilledDiamond:
                case DiagramConnectionCapType.Square:
                case DiagramConnectionCapType.FilledSquare:
                case DiagramConnectionCapType.ClosedNoDash:
                case DiagramConnectionCapType.FilledNoDash:
                default:
                    return true;
            }
        }

        #endregion
        #region Internal
        
         /// <summary>
         /// Calculates a new size based on a proportion.
         /// </summary>
         /// <param name="oldSize">The old size to base the scale on.</param>
         /// <param name="newSize">The new largest side to scale to.</param>
         /// <param name="capType">The specified CapType of the size.</param>
         /// <returns>A scaled size.</returns>
        internal static Size CalculateNewSize(Size oldSize, double newSize, DiagramConnectionCapType capType)
        {
            double ratio = oldSize.Width / oldSize.Height;
            if (double.IsNaN(ratio))
            {
                // The default cap's aspect ratio is 1, so we need to use the actual cap type's aspect ratio.
                Size capSize = GetSizeForCapType(capType);
                ratio = capSize.Width/ capSize.Height;
            }

            return new Size(ratio * newSize,
                            newSize);
        }

        #endregion
        #endregion
    }
}
