using System.Windows;
using GeometryViz3D.ViewModels;

namespace GeometryViz3D.Views
{
    public partial class AddPointDialog : Window
    {
        /// <summary>
        /// The DataContext is set before InitializeComponent, so the XAML bindings find the view
        /// model as soon as they are created.
        /// </summary>
        public AddPointDialog(AddPointViewModel viewModel)
        {
            this.DataContext = viewModel;
            InitializeComponent();
        }
    }
}
