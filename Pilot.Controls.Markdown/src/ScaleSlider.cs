/*
 * Slider whose track works on a natural-log scale while callers see linear values: the constructor
 * binds Value, Minimum, Maximum and Ticks two-way through DecimalToLogConverter to the matching
 * Decimal properties. Keyboard and click steps are recomputed before each base step, so one step
 * adds or subtracts a fixed linear amount rather than a fixed log amount. During thumb drags the
 * auto tooltip text is rewritten to show the linear ValueDecimal, formatted with
 * AutoToolTipFormat.
 */
using Pilot.Controls.Markdown.Properties;
using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace Pilot.Controls.Markdown
{
    public class ScaleSlider : Slider
    {
        /// <summary>
        /// Cached reference to the auto tooltip owned by the base Slider; it stays null until the
        /// base has created one.
        /// </summary>
        private ToolTip _autoToolTip;

        /// <summary>
        /// Composite format string whose {0} argument is ValueDecimal; when it is null or empty,
        /// the base tooltip text is left alone.
        /// </summary>
        public static readonly DependencyProperty AutoToolTipFormatProperty = DependencyProperty.Register(nameof(AutoToolTipFormat), typeof(string), typeof(ScaleSlider), new PropertyMetadata(null));

        public string AutoToolTipFormat
        {
            get { return (string)GetValue(AutoToolTipFormatProperty); }
            set { SetValue(AutoToolTipFormatProperty, value); }
        }

        public static readonly DependencyProperty LargeChangeDecimalProperty = DependencyProperty.Register(nameof(LargeChangeDecimal), typeof(double), typeof(ScaleSlider), new PropertyMetadata(1.0));

        public static readonly DependencyProperty SmallChangeDecimalProperty = DependencyProperty.Register(nameof(SmallChangeDecimal), typeof(double), typeof(ScaleSlider), new PropertyMetadata(1/Math.E));
        public static readonly DependencyProperty ValueDecimalProperty = DependencyProperty.Register(
            nameof(ValueDecimal),
            typeof(double),
            typeof(ScaleSlider),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// The defaults 1/e and e (MaximumDecimal) give a log range of -1 to 1, with the default
        /// ValueDecimal of 1 sitting at 0 in the middle.
        /// </summary>
        public static readonly DependencyProperty MinimumDecimalProperty = DependencyProperty.Register(
            nameof(MinimumDecimal), 
            typeof(double), 
            typeof(ScaleSlider), 
            new FrameworkPropertyMetadata(1/Math.E, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty MaximumDecimalProperty = DependencyProperty.Register(
            nameof(MaximumDecimal), 
            typeof(double), 
            typeof(ScaleSlider), 
            new FrameworkPropertyMetadata(Math.E, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty TicksDecimalProperty = DependencyProperty.Register(
            nameof(TicksDecimal), 
            typeof(DoubleCollection), 
            typeof(ScaleSlider), 
            new PropertyMetadata(null));

        protected override void OnThumbDragStarted(DragStartedEventArgs e)
        {
            // The base handler goes first, so the formatted linear text is the last thing written
            // to the tooltip.
            base.OnThumbDragStarted(e);
            FixupAutoToolTipContent();
        }

        protected override void OnThumbDragDelta(DragDeltaEventArgs e)
        {
            base.OnThumbDragDelta(e);
            FixupAutoToolTipContent();
        }

        private void FixupAutoToolTipContent()
        {
            if (!string.IsNullOrEmpty(AutoToolTipFormat))
            {
                var toolTip = AutoToolTip;
                if (toolTip != null)
                    toolTip.Content = string.Format(CultureInfo.CurrentCulture, AutoToolTipFormat, ValueDecimal);
            }
        }

        /// <summary>
        /// Slider keeps its auto tooltip in a private field, so it is read by reflection. A null
        /// result is not cached, so the lookup repeats on later drags until the base has created
        /// the tooltip.
        /// </summary>
        private ToolTip AutoToolTip
        {
            get
            {
                // Get the AutoToolTip instance
                if (_autoToolTip == null)
                {
                    FieldInfo field = typeof(Slider).GetField("_autoToolTip", BindingFlags.NonPublic | BindingFlags.Instance);
                    _autoToolTip = field.GetValue(this) as ToolTip;
                }
                return _autoToolTip;
            }
        }

        /// <summary>
        /// Each binding uses this control as its source. Setting ValueDecimal therefore updates
        /// Value to its log, and moving the thumb writes Exp(Value) back into ValueDecimal. The
        /// range and tick positions work the same way.
        /// </summary>
        public ScaleSlider()
        {
            //Adjust with log
            SetBinding(
                ValueProperty,
                new Binding(nameof(ValueDecimal))
                {
                    Source = this,
                    Converter = new DecimalToLogConverter(),
                    Mode = BindingMode.TwoWay
                });
            SetBinding(
                 MinimumProperty,
                 new Binding(nameof(MinimumDecimal))
                 {
                     Source = this,
                     Converter = new DecimalToLogConverter(),
                     Mode = BindingMode.TwoWay
                 });
            SetBinding(
                 MaximumProperty,
                 new Binding(nameof(MaximumDecimal))
                 {
                     Source = this,
                     Converter = new DecimalToLogConverter(),
                     Mode = BindingMode.TwoWay
                 });

            SetBinding(Slider.TicksProperty,
                 new Binding(nameof(TicksDecimal))
                 {
                     Source = this,
                     Converter = new DecimalToLogConverter(),
                     Mode = BindingMode.TwoWay
                 });
        }

        public double LargeChangeDecimal
        {
            get => (double)GetValue(LargeChangeDecimalProperty);
            set => SetValue(LargeChangeDecimalProperty, value);
        }
        public double SmallChangeDecimal
        {
            get => (double)GetValue(SmallChangeDecimalProperty);
            set => SetValue(SmallChangeDecimalProperty, value);
        }
        public double ValueDecimal
        {
            get => (double)GetValue(ValueDecimalProperty);
            set => SetValue(ValueDecimalProperty, value);
        }
        public double MinimumDecimal
        {
            get => (double)GetValue(MinimumDecimalProperty);
            set => SetValue(MinimumDecimalProperty, value);
        }
        public double MaximumDecimal
        {
            get => (double)GetValue(MaximumDecimalProperty);
            set => SetValue(MaximumDecimalProperty, value);
        }
        public DoubleCollection TicksDecimal
        {
            get => (DoubleCollection)GetValue(TicksDecimalProperty);
            set => SetValue(TicksDecimalProperty, value);
        }

        protected override void OnIncreaseSmall()
        {
            // Picks the log-space step that lands exactly on ValueDecimal + SmallChangeDecimal.
            // For example, ValueDecimal 1 (Value 0) with the default 1/e ≈ 0.368 gives SmallChange
            // = ln 1.368 ≈ 0.313.
            SmallChange = Math.Log(ValueDecimal + SmallChangeDecimal) - Value;
            // The base then moves Value by SmallChange, and the binding converts the new Value
            // back into ValueDecimal.
            base.OnIncreaseSmall();
        }

        /// <summary>
        /// For example, ValueDecimal 1 gives 0 - ln 0.632 ≈ 0.459, larger than the matching
        /// increase step of 0.313, so equal linear steps are uneven on the track.
        /// </summary>
        protected override void OnDecreaseSmall()
        {
            // Value is the log of ValueDecimal. If ValueDecimal is not greater than
            // SmallChangeDecimal, the log gives NaN or an infinite value.
            SmallChange = Value - Math.Log(ValueDecimal - SmallChangeDecimal);
            base.OnDecreaseSmall();
        }

        protected override void OnIncreaseLarge()
        {
            // With the default LargeChangeDecimal of 1 and ValueDecimal 1, the step is ln 2 ≈
            // 0.693.
            LargeChange = Math.Log(ValueDecimal + LargeChangeDecimal) - Value;
            base.OnIncreaseLarge();
        }

        protected override void OnDecreaseLarge()
        {
            // Mirrors the small decrease. For example, ValueDecimal 3 (Value ≈ 1.099) targets ln 2
            // ≈ 0.693, so LargeChange ≈ 0.405 and ValueDecimal becomes 2 through the binding.
            LargeChange = Value - Math.Log(ValueDecimal - LargeChangeDecimal);
            base.OnDecreaseLarge();
        }
    }
}
