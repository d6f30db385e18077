/*
 * Backs the Add Line dialog, where the view binds to the model's points, a color list, and text
 * fields for the new line's ID and two endpoints. The two set commands copy the selected point's
 * ID into an endpoint field, and the add command passes the four strings to the model, which
 * checks them. WPF's CommandManager decides when CanExecute is asked again, so the add button
 * enables itself once the ID and both endpoints are filled in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

using CoreMVVM.ViewModels;
using CoreMVVM.Commands;

using GeometryViz3D.Model;

namespace GeometryViz3D.ViewModels
{
    public class AddLineViewModel : ViewModelBase
    {
        #region fields

        private G3DModel m_model;
        private G3DPoint m_selectedPoint;
        private String m_lineID;
        private String m_point1;
        private String m_point2;
        /// <summary>
        /// Default color, so a line added without touching the color list gets "Black".
        /// </summary>
        private String m_color = "Black";

        private DelegateCommand m_SetPoint1Command;
        private DelegateCommand m_SetPoint2Command;
        private DelegateCommand m_AddLineCommand;

        #endregion

        #region constructor

        public AddLineViewModel(G3DModel model)
        {
            this.m_model = model;
        }

        #endregion

        #region Properties

        public List<G3DPoint> Points
        {
            // Returns the model's own list rather than a snapshot, and no change notice is raised
            // for this property.
            get { return m_model.Points; }
        }

        public String[] Colors
        {
            get { return G3DColors.Colors; }
        }

        public G3DPoint SelectedPoint
        {
            get { return m_selectedPoint; }
            set
            {
                m_selectedPoint = value;
                // Raised on every set, even when the value is unchanged.
                OnPropertyChanged("SelectedPoint");
            }
        }

        public String LineID
        {
            get { return m_lineID; }
            set
            {
                m_lineID = value;
                OnPropertyChanged("LineID");
            }
        }

        public String Point1
        {
            get { return m_point1; }
            set
            {
                m_point1 = value;
                OnPropertyChanged("Point1");
            }
        }

        public String Point2
        {
            get { return m_point2; }
            set
            {
                m_point2 = value;
                OnPropertyChanged("Point2");
            }
        }

        public String Color
        {
            get { return m_color; }
            set
            {
                m_color = value;
                OnPropertyChanged("Color");
            }
        }

        #endregion

        #region Commands

        // the "<" buttons copy the selected point's ID into Point 1 or Point 2
        public ICommand SetPoint1Command
        {
            get
            {
                // Built on first read and cached, so every later read returns the same command
                // instance.
                if (m_SetPoint1Command == null)
                    m_SetPoint1Command = new DelegateCommand(() => Point1 = m_selectedPoint.ID, IsPointSelected);
                return m_SetPoint1Command;
            }
        }

        public ICommand SetPoint2Command
        {
            get
            {
                if (m_SetPoint2Command == null)
                    m_SetPoint2Command = new DelegateCommand(() => Point2 = m_selectedPoint.ID, IsPointSelected);
                return m_SetPoint2Command;
            }
        }

        public ICommand AddLineCommand
        {
            get
            {
                if (m_AddLineCommand == null)
                    m_AddLineCommand = new DelegateCommand(AddLine, CanAddLine);
                return m_AddLineCommand;
            }
        }

        #endregion

        #region Command Handlers

        private bool IsPointSelected()
        {
            // Guards both set commands, whose actions read m_selectedPoint.ID and would fail while
            // no point is selected.
            return m_selectedPoint != null;
        }

        private bool CanAddLine()
        {
            // Color is not checked. Example: ID "L1", Point1 "A" and Point2 "" give false, so the
            // add button stays disabled.
            return !String.IsNullOrEmpty(m_lineID) && !String.IsNullOrEmpty(m_point1) &&
                   !String.IsNullOrEmpty(m_point2);
        }

        private void AddLine()
        {
            try
            {
                // A used ID or a missing point raises a G3DException.
                m_model.AddLine(m_lineID, m_point1, m_point2, m_color);
            }
            catch (G3DException e)
            {
                // Only G3DException is caught; the fields keep their values so the user can
                // correct them, and any other exception propagates.
                System.Windows.MessageBox.Show(e.Message, "GeometryViz3D");
            }
        }

        #endregion
    }
}
