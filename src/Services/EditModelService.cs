/*
 * Shows a modal dialog for editing a model and, on confirmation, keeps the dialog's resulting
 * model for the caller to read through Model.
 */
using System.Windows;
using System.Windows.Controls;
using GeometryViz3D.Model;
using GeometryViz3D.Views;
using System.Windows.Forms;

namespace GeometryViz3D.Services
{
    public class EditModelService : IEditModelService
    {
        G3DModel m_model;
        public G3DModel Model
        {
            get { return m_model; }
        }

        public bool ShowDialog(G3DModel model)
        {          
            EditModelDialog dlg = new EditModelDialog(model);
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // If reading the dialog's model throws G3DException, the message is shown and
                    // false is returned, and the previously stored Model stays unchanged.
                    m_model = dlg.Model;
                    return true;
                }
                catch (G3DException ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "GeometryViz3D");
                }
            }
            return false;
        }
    }
}
