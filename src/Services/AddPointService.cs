/*
 * Shows the add-point dialog for a model and relays its view model's property changes to this
 * service's subscribers while the dialog is shown.
 */
using System.ComponentModel;


using GeometryViz3D.Model;
using GeometryViz3D.Views;
using GeometryViz3D.ViewModels;



namespace GeometryViz3D.Services
{
    public class AddPointService: IAddPointService
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void AddPoints(G3DModel model)
        {
            AddPointViewModel viewModel = new AddPointViewModel(model); 

            AddPointDialog view = new AddPointDialog(viewModel);

            // This captures the current subscribers, so handlers added to the service later are
            // not relayed.
            viewModel.PropertyChanged += this.PropertyChanged;

            view.ShowDialog();

            viewModel.PropertyChanged -= this.PropertyChanged;
        }
    }
}
