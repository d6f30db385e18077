/*
 * Code-behind for a window of four sliders. Callers set the distance range and value directly, and
 * use Bind to link each slider two ways to a dependency property of some object. Dragging a slider
 * then changes that property, and changes to the property move the slider.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GeometryViz3D.Views
{
    /// <summary>
    /// Sliders that turn the view about each axis (degrees) and set the camera distance.
    /// </summary>
    public partial class ControlPanel : Window
    {
        public enum SliderId { AxisX, AxisY, AxisZ, Distance }

        public ControlPanel()
        {
            InitializeComponent();
        }

        public double MinDistance
        {
            get => sliderDistance.Minimum;
            set => sliderDistance.Minimum = value;
        }

        public double MaxDistance
        {
            get => sliderDistance.Maximum;
            set => sliderDistance.Maximum = value;
        }

        public double Distance
        {
            get => sliderDistance.Value;
            // Slider coerces Value into Minimum..Maximum, so set the range first: with Maximum 20,
            // setting 50 leaves 20.
            set => sliderDistance.Value = value;
        }

        // bind the slider's value both ways to the property of the source
        public void Bind(DependencyObject source, DependencyProperty property, SliderId id)
        {
            Binding binding = new Binding
            {
                Source = source,
                Path = new PropertyPath(property),
                Mode = BindingMode.TwoWay
            };
            GetSlider(id).SetBinding(Slider.ValueProperty, binding);
        }

        private Slider GetSlider(SliderId id)
        {
            switch (id)
            {
                case SliderId.AxisX:
                    return sliderAxisX;
                case SliderId.AxisY:
                    return sliderAxisY;
                case SliderId.AxisZ:
                    return sliderAxisZ;
                // Distance and any value not listed above, such as an out-of-range cast, return
                // the distance slider.
                default:
                    return sliderDistance;
            }
        }
    }
}
