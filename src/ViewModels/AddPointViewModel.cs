/*
 * Backs the add-point dialog. Bound text properties collect an ID, three coordinate strings and an
 * optional label, and the command adds them to the model passed in. Each setter raises a change
 * notification. A successful add also raises one for Model, while G3DException errors are shown in
 * a message box instead of propagating.
 */
using System;
using System.Windows.Media.Media3D;
using System.Windows.Input;

using CoreMVVM.ViewModels;
using CoreMVVM.Commands;

using GeometryViz3D.Model;

namespace GeometryViz3D.ViewModels
{
    public class AddPointViewModel : ViewModelBase
    {
        #region fields

        /// <summary>
        /// This is the caller's instance, so points added here land in the caller's model.
        /// </summary>
        private G3DModel m_model;
        private String m_pointID;
        private String m_x;
        private String m_y;
        private String m_z;
        private String m_label;

        private DelegateCommand m_AddPointCommand;

        #endregion

        #region constructor

        public AddPointViewModel(G3DModel model)
        {
            this.m_model = model;
        }

        #endregion

        #region Models

        public G3DModel Model
        {
            get
            {
                return m_model;
            }

            set
            {
                this.m_model = value;
            }
        }

        #endregion

        #region Properties

        public String PointID
        {
            get
            {
                return m_pointID;
            }

            set
            {
                m_pointID = value;
                OnPropertyChanged("PointID");
            }
        }

        public String X
        {
            get
            {
                return m_x;
            }

            set
            {
                m_x = value;
                OnPropertyChanged("X");
            }
        }

        public String Y
        {
            get
            {
                return m_y;
            }

            set
            {
                m_y = value;
                OnPropertyChanged("Y");
            }
        }

        public String Z
        {
            get
            {
                return m_z;
            }

            set
            {
                m_z = value;
                OnPropertyChanged("Z");
            }
        }

        public String Label
        {
            get
            {
                return m_label;
            }

            set
            {
                m_label = value;
                OnPropertyChanged("Label");
            }
        }
        #endregion

        #region Commands

        public ICommand AddPointCommand
        {
            get
            {
                if (m_AddPointCommand == null)
                {
                    // The command is created on first read and then reused, so every binding gets
                    // the same instance.
                    m_AddPointCommand = new DelegateCommand(AddPoint, CanAddPoint);
                }
                return m_AddPointCommand;
            }
        }
        #endregion

        #region Command Handlers

        private bool CanAddPoint()
        {
            // Label is not checked, so a point can be added with a null label. Coordinates are
            // checked only for being non-empty, not for being numbers.
            return !String.IsNullOrEmpty(m_pointID) && !String.IsNullOrEmpty(m_x) && 
		   !String.IsNullOrEmpty(m_y) && !String.IsNullOrEmpty(m_z);

        }

        private void AddPoint()
        {
	    try
	    {
            m_model.AddPoint(m_pointID, GetPoint(), m_label);
            // This is raised only when the model's AddPoint returned without throwing, which lets
            // listeners such as the service's subscribers learn that a point was added.
            OnPropertyChanged("Model");
	    }
	    catch (G3DException e)
	    {
		// Only G3DException and its subclasses are caught; any other exception leaves the command
		// handler.
		System.Windows.MessageBox.Show(e.Message ,"GeometryViz3D");
	    }
        }

        #endregion

        private Point3D GetPoint()
        {
            double x;
            double y;
            double z;
            // Parsing uses the current culture and stops at the first failure, so with Y set to
            // "abc" the Z text is never parsed.
            if (Double.TryParse(m_x, out x) && Double.TryParse(m_y, out y) && Double.TryParse(m_z, out z))
            {
                return new Point3D(x, y, z);
            }
            // If any coordinate fails to parse, the whole point falls back to the origin (0,0,0),
            // not just the bad axis.
            return new Point3D();
            
        }

    }
}
