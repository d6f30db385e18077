// Stand-in for Petzold.Media3D's Axes: it holds the axes' values and draws nothing.
using System.Windows.Media.Media3D;

namespace Petzold.Media3D
{
    public class Axes : ModelVisual3D
    {
        public double Extent { get; set; }
        public double FontSize { get; set; }
        public double UnitsPerBigTick { get; set; }
    }
}
