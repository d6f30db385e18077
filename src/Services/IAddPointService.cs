using System.ComponentModel;
using GeometryViz3D.Model;

namespace GeometryViz3D.Services
{
    /// <summary>
    /// Shows the Add Point dialog; PropertyChanged tells of each point added ("Model").
    /// </summary>
    public interface IAddPointService : INotifyPropertyChanged
    {
        void AddPoints(G3DModel model);
    }
}
