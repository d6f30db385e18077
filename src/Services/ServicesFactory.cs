/*
 * Every call creates a fresh service instance, so services share no state. For example, the Model
 * held by an EditModelService belongs only to the instance whose dialog produced it.
 */
using CoreMVVM.Services;

namespace GeometryViz3D.Services
{
    public class ServicesFactory : IServicesFactory
    {
        #region IServicesFactory Members

        public IOpenFileService GetOpenFileService()
        {
            return new OpenFileService();
        }

        public ISaveFileService GetSaveFileService()
        {
            return new SaveFileService();
        }

        public IMessageBoxService GetMessageBoxService()
        {
            return new MessageBoxService();
        }

        public IAddLineService GetAddLineService()
        {
            return new AddLineService();
        }

        public IAddPointService GetAddPointService()
        {
            return new AddPointService();
        }

        public IEditModelService GetEditModelService()
        {
            return new EditModelService();
        }

        #endregion
    }
}
