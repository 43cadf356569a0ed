/*
 * Paints a covering layer over the adorned element: OnRender draws OverlayedText at a fixed point,
 * then a rectangle the size of the adorner filled with Color and outlined with Border. Every look
 * setting is a dependency property with a default, so a new instance draws with a brush parsed
 * from a hex string, a gray 1-pixel border and black Verdana text at size 10, showing no text
 * until OverlayedText is set.
 */
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows;
using System.Threading;
namespace SLTS
{
    /// <summary>
    /// Decorator, used to show the text overlay
    /// when the window is disabled
    /// </summary>
    public class LoadingAdorner : Adorner
    {
        // Be sure to call the base class constructor.
        public LoadingAdorner(UIElement adornerElement)
            : base(adornerElement)
        {
        }

        /// <summary>
        /// Brush to be applied for the overlay
        /// </summary>
        public Brush Color
        {
            get
            {
                // The registration fixes the property type as Brush, so SetValue rejects other
                // types and this cast holds.
                return (Brush)GetValue(ColorProperty);
            }
            set
            {
                SetValue(ColorProperty, value);
            }
        }

        /// <summary>
        /// Draw the overlay
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // OverlayedText must not be null, since FormattedText rejects a null string; the text
            // is shaped in the current UI culture and laid out left to right.
            FormattedText ft = new FormattedText(OverlayedText, Thread.CurrentThread.CurrentUICulture, System.Windows.FlowDirection.LeftToRight, Typeface, FontSize, ForeGround);
            // Text is placed at (250, 150) from the adorner's corner whatever the element's size,
            // and is drawn before the rectangle, so the fill lies over it and the text shows only
            // as far as Color lets it through.
            drawingContext.DrawText(ft, txtStartPoint);
            // The rectangle starts at the top-left corner and takes the size found in the last
            // measure pass.
            drawingContext.DrawRectangle(Color, Border, new Rect(startPoint, this.DesiredSize));
            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Identify the overlay background colour
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Brush), typeof(LoadingAdorner), new PropertyMetadata(new BrushConverter().ConvertFromString("#7F2047F7") as Brush));

        /// <summary>
        /// Styling element for  the boundary of the
        /// adorner
        /// </summary>
        public Pen Border
        {
            get
            {
                // DrawRectangle accepts a null pen and then draws no outline, just as a null Color
                // draws no fill.
                return (Pen)GetValue(BorderProperty);
            }
            set
            {
                // Unless replaced, every instance shares the single default Pen made at
                // registration, so changing that Pen's brush or thickness would change all of
                // them.
                SetValue(BorderProperty, value);
            }
        }

        /// <summary>
        /// Identifier for boundary element
        /// </summary>
        public static readonly DependencyProperty BorderProperty =
            DependencyProperty.Register("Border", typeof(Pen), typeof(LoadingAdorner),
                                        new UIPropertyMetadata(new Pen(Brushes.Gray, 1)));

        /// <summary>
        /// Start sorner of the adorner surface
        /// </summary>
        private static readonly Point startPoint = new Point(0, 0);

        /// <summary>
        /// Start of the text that corresponds exactly
        /// as start of the element to be overlayed.
        /// </summary>
        private static readonly Point txtStartPoint = new Point(250, 150);

        /// <summary>
        /// Text to be set for the overlay 
        /// </summary>
        public string OverlayedText
        {
            get
            {
                return (string)GetValue(OverlayedTextProperty);
            }
            set
            {
                // No property here is registered with AffectsRender, so a new value shows only
                // when the adorner is next rendered, e.g. after InvalidateVisual.
                SetValue(OverlayedTextProperty, value);
            }
        }

        /// <summary>
        /// Identify the overlay text 
        /// </summary>
        public static readonly DependencyProperty OverlayedTextProperty =
            DependencyProperty.Register("OverlayedText", typeof(string), typeof(LoadingAdorner),
                                        new UIPropertyMetadata((string)""));

        /// <summary>
        /// Overlay text colour
        /// </summary>
        public Brush ForeGround
        {
            get
            {
                return (Brush)GetValue(ForeGroundProperty);
            }
            set
            {
                SetValue(ForeGroundProperty, value);
            }
        }

        /// <summary>
        /// Identify the overlay text colour
        /// </summary>
        public static readonly DependencyProperty ForeGroundProperty =
            DependencyProperty.Register("ForeGround", typeof(Brush), typeof(LoadingAdorner), new UIPropertyMetadata(Brushes.Black));

        /// <summary>
        /// Overlayed Text Font Size
        /// </summary>
        public double FontSize
        {
            get
            {
                // Read as the em size in device-independent units each time OnRender formats the
                // text.
                return (double)GetValue(FontSizeProperty);
            }
            set
            {
                SetValue(FontSizeProperty, value);
            }
        }

        /// <summary>
        /// Font Size property for the Overlay text
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty =
            DependencyProperty.Register("FontSize", typeof(double), typeof(LoadingAdorner), new UIPropertyMetadata(10.0));

        /// <summary>
        /// Typeface Properties for the Overlay text
        /// </summary>
        public Typeface Typeface
        {
            get
            {
                return (Typeface)GetValue(TypefaceProperty);
            }
            set
            {
                // Weight and style come with the Typeface object rather than separate properties,
                // so replacing it changes all of them at once.
                SetValue(TypefaceProperty, value);
            }
        }

        /// <summary>
        /// Identify the typeface properties for the texts
        /// </summary>
        public static readonly DependencyProperty TypefaceProperty =
             DependencyProperty.Register("Typeface", typeof(Typeface), typeof(LoadingAdorner),
                                         new UIPropertyMetadata(new Typeface("Verdana")));
    }
}
