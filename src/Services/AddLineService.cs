/*
 * Opens a modal dialog for adding lines to the given model, backed by a view model wrapping it.
 * The call blocks until the dialog closes.
 */
using System.Windows;
using System.ComponentModel;
using GeometryViz3D.ViewModels;
using GeometryViz3D.Model;
using GeometryViz3D.Views;

namespace GeometryViz3D.Services
{
    public class AddLineService : IAddLineService
    {
        #region IAddLineService Members

        public event PropertyChangedEventHandler PropertyChanged;

        public void AddLines(G3DModel model)
        {
            AddLineViewModel viewModel = new AddLineViewModel(model);
            AddLineDialog dlg = new AddLineDialog(viewModel);
            dlg.ShowDialog();
        }

        #endregion
    }
}
