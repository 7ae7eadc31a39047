using System.Drawing;
using Svg;

namespace valviRel.Model.svg
{
    /// <summary>
    ///     Provides the link between the model and the SVG functionality of our software.
    /// </summary>
    public class SVGParser
    {
        /// <summary>
        ///     The maximum size of an image to be drawn.
        /// </summary>
        public static Size MaximumSize { get; set; }

        /// <summary>
        ///     Gets the bitmap from an SVG file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns></returns>
        public static Bitmap GetBitmapFromSVG(string filePath)
        {
            return GetSvgDocument(filePath).Draw();
        }

        /// <summary>
        ///     Gets the SVG document.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns></returns>
        public static SvgDocument GetSvgDocument(string filePath)
        {
            return AdjustSize(SvgDocument.Open(filePath));
        }

        /// <summary>
        ///     Adjusts the size of the document.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <returns></returns>
        private static SvgDocument AdjustSize(SvgDocument document)
        {
            if (document.Height > MaximumSize.Height)
            {
                document.Width = (int) ((double) document.Width/document.Height*MaximumSize.Height);
                document.Height = MaximumSize.Height;
            }
            return document;
        }
    }
}
