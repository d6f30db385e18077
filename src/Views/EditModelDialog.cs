using System.IO;
using System.Windows.Forms;
using GeometryViz3D.Model;

namespace GeometryViz3D.Views
{
    /// <summary>
    /// The model as text in its file format, to edit and take with OK.
    /// </summary>
    public class EditModelDialog : Form
    {
        private TextBox m_textBox;

        public EditModelDialog(G3DModel model)
        {
            StringWriter writer = new StringWriter();
            model.Write(writer);

            Text = "Edit Model";
            Width = 500;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;

            m_textBox = new TextBox
            {
                Multiline = true,
                AcceptsReturn = true,
                AcceptsTab = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                Dock = DockStyle.Fill,
                Text = writer.ToString()
            };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                AutoSize = true,
                FlowDirection = FlowDirection.RightToLeft
            };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            CancelButton = cancel;

            // The text box is added first so that it fills what the buttons leave.
            Controls.Add(m_textBox);
            Controls.Add(buttons);
        }

        /// <summary>
        /// A new model built from the text; a syntax error raises G3DException.
        /// </summary>
        public G3DModel Model
        {
            get { return ModelBuilder.BuildFromString(m_textBox.Text); }
        }
    }
}
