/*
 * Line-adding window whose view model becomes DataContext before the XAML loads, so bindings find
 * it from the start.
 */
using GeometryViz3D.ViewModels;
using System.Windows;

namespace GeometryViz3D.Views
{
    /// <summary>
    /// Interaction logic for AddLineDialog.xaml
    /// </summary>
    public partial class AddLineDialog : Window
    {
        public AddLineDialog(AddLineViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
