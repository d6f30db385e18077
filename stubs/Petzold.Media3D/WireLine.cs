// Stand-in for Petzold.Media3D's WireLine: it holds the line's values and draws nothing.
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Petzold.Media3D
{
    public class WireLine : ModelVisual3D
    {
        public Point3D Point1 { get; set; }
        public Point3D Point2 { get; set; }
        public Color Color { get; set; }
        public double Thickness { get; set; }
    }
}
