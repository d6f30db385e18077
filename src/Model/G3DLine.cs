/*
 * Plain holder for a line's two endpoints and its color; the properties only wrap their fields,
 * with no checks, so endpoints may be null.
 */
using System.Windows.Media;

namespace GeometryViz3D.Model
{
    public class G3DLine : G3DElement
    {
        private G3DPoint startPoint;
        private G3DPoint endPoint;
        private Color color;

        public G3DPoint StartPoint { get => startPoint; set => startPoint = value; }
        public G3DPoint EndPoint { get => endPoint; set => endPoint = value; }
        public Color Color { get => color; set => color = value; }
    }
}
