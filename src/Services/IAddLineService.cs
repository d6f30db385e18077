/*
 * Counterpart of IAddPointService for lines, with change notification through
 * INotifyPropertyChanged.
 */
using System.ComponentModel;
using GeometryViz3D.Model;

namespace GeometryViz3D.Services
{
    public interface IAddLineService : INotifyPropertyChanged
    {
        void AddLines(G3DModel model);
    }
}
