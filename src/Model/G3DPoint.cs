/*
 * Point element with a 3D position; its text form, such as "A (1 2 3)", uses the current culture's
 * number format.
 */
using GeometryViz3D.Model;
using System.Windows.Media.Media3D;

namespace GeometryViz3D.Model
{
    public class G3DPoint : G3DElement
    {
        private Point3D position;

        public Point3D Position { get => position; set => position = value; }

        public override string ToString()
        {
            return string.Format("{0} ({1} {2} {3})", ID, Position.X, Position.Y, Position.Z);
        }
    }
}
