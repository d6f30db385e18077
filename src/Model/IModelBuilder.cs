namespace GeometryViz3D.Model
{
    /// <summary>
    /// Receives the points and lines that G3DParser reads, with their text as written.
    /// </summary>
    public interface IModelBuilder
    {
        void AddPoint(string id, string x, string y, string z, string text);

        void AddLine(string id, string p1, string p2, string color);
    }
}
