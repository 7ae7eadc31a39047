using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Charts.Primitives
{
    /// <summary>
    /// Panel of DiagramItem's ContentControl.
    /// </summary>

	public class DiagramItemContentPanel : Panel
    {
        /// <summary>
        /// Identifies the <see cref="LeftContentOffset"/> dependency property. 
        /// </summary>
        /// 
        /// <seealso cref="LeftContentOffset"/>
		public static readonly DependencyProperty LeftContentOffsetProperty = DependencyProperty.Register("LeftContentOffset", typeof(double), typeof(DiagramItemContentPanel), new PropertyMetadata((double)0, new PropertyChangedCallback(OnContentLayoutInvalidated)));

		/// <summary>
		/// Identifies the <see cref="RightContentOffset"/> dependency property. 
		/// </summary>
		/// 
		/// <seealso cref="RightContentOffset"/>
		public static readonly DependencyProperty RightContentOffsetProperty = DependencyProperty.Register("RightContentOffset", typeof(double), typeof(DiagramItemContentPanel), new PropertyMetadata((double)1, new PropertyChangedCallback(OnContentLayoutInvalidated)));

		/// <summary>
		/// Identifies the <see cref="ContentLayoutBehavior"/> dependency property. 
		/// </summary>
		/// 
		/// <seealso cref="ContentLayoutBehavior"/>
		public static readonly DependencyProperty ContentLayoutBehaviorProperty = DependencyProperty.Register("ContentLayoutBehavior", typeof(DiagramItemContentLayoutBehavior), typeof(DiagramItemContentPanel), new PropertyMetadata((DiagramItemContentLayoutBehavior)DiagramItemContentLayoutBehavior.Overflow, new PropertyChangedCallback(OnContentLayoutInvalidated)));

        /// <summary>
        /// Specifies how the panel will position the width of the content between its left and right sides.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Values should be between <b>0</b> and <b>1</b>, inclusive. Default value is <b>0</b>.
        /// </para>
        /// </remarks>
        public double LeftContentOffset
        {
			get
			{
				return (double)GetValue(LeftContentOffsetProperty);
			}
			set
			{
				this.SetValue(LeftContentOffsetProperty, value);
			}
        }

        /// <summary>
        /// Specifies how the panel will position the width of the content between its left and right sides.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Values should be between <b>0</b> and <b>1</b>, inclusive. Default value is <b>1</b>. 
        /// </para>
        /// </remarks>
        public double RightContentOffset
        {
			get
			{
				return (double)GetValue(RightContentOffsetProperty);
			}
			set
			{
				this.SetValue(RightContentOffsetProperty, value);
			}
        }

		private static void OnContentLayoutInvalidated(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            DiagramItemContentPanel panel = (DiagramItemContentPanel)d;
            panel.InvalidateMeasure();
		}

        /// <summary>
        /// Gets/sets the behavior that controls the layout of the diagram item's content.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// If the Behavior is Overflow, the panel will stretch or shrink as needed to provide the size that the content desires. 
        /// If the Behavior is SizeToParent, the size of the content will be set to be the size of the parent.
        /// </para>
        /// </remarks>
        public DiagramItemContentLayoutBehavior ContentLayoutBehavior
        {
			get
			{
				return (DiagramItemContentLayoutBehavior)GetValue(ContentLayoutBehaviorProperty);
			}
			set
			{
				SetValue(ContentLayoutBehaviorProperty, value);
			}
        }

        

        /// <summary>
        /// Called to arrange and size the content of a <see cref="Panel"/> object.
        /// </summary>
        /// <param name="finalSize">The <see cref="Size"/> that this object should use to arrange its child elements.</param>
        /// <returns>The actual size that is used after the element is arranged in layout.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (this.Children.Count > 0)
			{
				UIElement content = this.Children[0];

				double height = 
					(finalSize.Height > content.DesiredSize.Height && 
					 this.VerticalAlignment == VerticalAlignment.Stretch
					) || this.ContentLayoutBehavior == DiagramItemContentLayoutBehavior.SizeToParent ? 
					finalSize.Height : 
					content.DesiredSize.Height;

                double left = 0;
				if (this.LeftContentOffset >= 0 && this.LeftContentOffset <= 1)
				{
					left = finalSize.Width * this.LeftContentOffset;
				}

				double width = finalSize.Width;
				double right = double.IsNaN(this.RightContentOffset) ? 1 : this.RightContentOffset;
				double leftContentOffset = double.IsNaN(this.LeftContentOffset) ? 0 : this.LeftContentOffset;
				double widthPercent = right - leftContentOffset;
				if (widthPercent > 0 && widthPercent < 1)
				{
					width = finalSize.Width * widthPercent;
				}

				double top = (finalSize.Height - height) / 2;

				content.Arrange(new Rect(left, top, width, height));
			}
            

            return finalSize;
        }

        /// <summary>
        /// Called to remeasure a control.
        /// </summary>
        /// <param name="availableSize">The maximum size that the method can return.</param>
        /// <returns>The size of the control, up to the maximum specified by <i>availableSize</i>.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            var availableWidth = availableSize.Width;
			if (!double.IsPositiveInfinity(availableWidth))
			{
			    double right = double.IsNaN(this.RightContentOffset) ? 1 : this.RightContentOffset;
			    double leftContentOffset = double.IsNaN(this.LeftContentOffset) ? 0 : this.LeftContentOffset;
			    double widthPercent = right - leftContentOffset;
			    if (widthPercent >= 0 && widthPercent <= 1)
				{
					availableWidth *= widthPercent;
				}
			}


			Size infiniteHeightSize = new Size(availableWidth, double.PositiveInfinity);
            Size finiteHeightSize = new Size();

            double desiredWidth = 0;
            double desiredHeight = 0;

			if (this.Children.Count > 0)
			{
				UIElement content = this.Children[0];
				content.Measure(infiniteHeightSize);

				desiredWidth = content.DesiredSize.Width;
				desiredHeight = content.DesiredSize.Height;
			}

			for (int i = 1; i < Children.Count; i++)
			{
				Children[i].Measure(finiteHeightSize);
			}

			double desiredSizeWidth = desiredWidth;
			double desiredSizeHeight;
			if (desiredHeight < availableSize.Height)
			{
				desiredSizeHeight = desiredHeight;
			}
			else
			{
				desiredSizeHeight = availableSize.Height;
			}

			return new Size(desiredSizeWidth, desiredSizeHeight);
        }
    }
}
