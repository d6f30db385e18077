/*
 * Hands out the file, message box, add-line, add-point and edit-model services from one place,
 * each behind its interface.
 */
using CoreMVVM.Services;

namespace GeometryViz3D.Services
{
    public interface IServicesFactory
    {
        IOpenFileService GetOpenFileService();
        ISaveFileService GetSaveFileService();
        IMessageBoxService GetMessageBoxService();
        IAddLineService GetAddLineService();
        IAddPointService GetAddPointService();
        IEditModelService GetEditModelService();
    }
}
