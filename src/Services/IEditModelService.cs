using GeometryViz3D.Model;

namespace GeometryViz3D.Services
{
    public interface IEditModelService
    {
        /// <summary>
        /// The edited model, read after ShowDialog returns true.
        /// </summary>
        G3DModel Model { get; }

        bool ShowDialog(G3DModel model);
    }
}
