// Stand-in for Petzold.Media3D's WireText: it holds the text's values and draws nothing.
using System.Windows.Media.Media3D;

namespace Petzold.Media3D
{
    public class WireText : ModelVisual3D
    {
        public Point3D Origin { get; set; }
        public string Text { get; set; }
        public double FontSize { get; set; }
        public double Thickness { get; set; }
    }
}
