/*
 * Holds the model being shown and the menu commands that act on it, getting each dialog through
 * the services factory. Every command runs a private method that either replaces m_model through
 * the Model setter or changes it in place and then raises "Model" itself, so the view redraws.
 * New, LoadModel and Exit first call AskToSave, so a dirty model is offered for saving before it
 * is dropped. Save goes to SaveAs for an untitled model.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;

using CoreMVVM.ViewModels;
using CoreMVVM.Commands;
using CoreMVVM.Services;

using GeometryViz3D.Model;
using GeometryViz3D.Services;

namespace GeometryViz3D.ViewModels
{
    /// <summary>
    /// Raises "Model" when the shown model is replaced or grows, and "ModelFileName" when the
    /// model gets a file name through Open, a recent model or Save As.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
        private const string CAPTION = "GeometryViz3D";
        /// <summary>
        /// Pairs of description and pattern split by pipes, as the file dialogs expect; Open and
        /// Save As share it.
        /// </summary>
        private const string FILTER = "Geometry 3D models (*.g3d)|*.g3d|All files (*.*)|*.*";

        private IServicesFactory m_servicesFactory;
        private G3DModel m_model = new G3DModel();

        public MainWindowViewModel(IServicesFactory servicesFactory)
        {
            m_servicesFactory = servicesFactory;
            // A null canExecute makes each command always enabled.
            NewCommand = new DelegateCommand(New, null);
            OpenCommand = new DelegateCommand(Open, null);
            SaveCommand = new DelegateCommand(Save, null);
            SaveAsCommand = new DelegateCommand(SaveAs, null);
            ExitCommand = new DelegateCommand(Exit, null);
            AddPointCommand = new DelegateCommand(AddPoint, null);
            AddLineCommand = new DelegateCommand(AddLine, null);
            EditModelCommand = new DelegateCommand(EditModel, null);
        }

        public G3DModel Model
        {
            get { return m_model; }

            // Every assignment raises "Model", even when the same instance is assigned again.
            private set
            {
                m_model = value;
                OnPropertyChanged("Model");
            }
        }

        public ICommand NewCommand { get; }
        public ICommand OpenCommand { get; }
        public ICommand SaveCommand { get; }
        public ICommand SaveAsCommand { get; }
        public ICommand ExitCommand { get; }
        public ICommand AddPointCommand { get; }
        public ICommand AddLineCommand { get; }
        public ICommand EditModelCommand { get; }

        // load a model file; one that cannot be read or parsed leaves the current model
        public void LoadModel(string fileName)
        {
            // The offer to save comes before the file is read, so it is made even when the load
            // then fails.
            AskToSave();
            try
            {
                Model = ModelBuilder.BuildFromFile(fileName);
                OnPropertyChanged("ModelFileName");
            }
            catch (Exception ex) when (ex is G3DException || ex is IOException || ex is UnauthorizedAccessException)
            {
                m_servicesFactory.GetMessageBoxService().Show(ex.Message, CAPTION);
            }
        }

        // offer to save a model with unsaved changes
        private void AskToSave()
        {
            // A yes on an untitled model goes through Save to SaveAs; cancelling that dialog
            // leaves the changes unsaved while the load, new model or exit goes on.
            if (m_model.IsDirty && m_servicesFactory.GetMessageBoxService().AskYesNo(
                    "Save the changes to " + m_model.FileName + "?", CAPTION))
                Save();
        }

        private void New()
        {
            AskToSave();
            // "Untitled" is not a file, so no "ModelFileName" is raised for it.
            Model = new G3DModel();
        }

        private void Open()
        {
            string fileName = m_servicesFactory.GetOpenFileService().OpenFile(FILTER);
            if (fileName != null)
                LoadModel(fileName);
        }

        private void Save()
        {
            if (m_model.IsUntitled)
                SaveAs();
            else
                m_model.Save();
        }

        private void SaveAs()
        {
            string fileName = m_servicesFactory.GetSaveFileService().SaveFile(FILTER);
            if (fileName == null)
                return;
            m_model.SaveAs(fileName);
            OnPropertyChanged("ModelFileName");
        }

        private void Exit()
        {
            AskToSave();
            // Runs only after AskToSave has returned, so any save has finished before shutdown.
            Application.Current.Shutdown();
        }

        private void AddPoint()
        {
            IAddPointService service = m_servicesFactory.GetAddPointService();
            // Subscribed before the dialog opens, so each point shows as it is added.
            PropertyChangedEventHandler handler = (sender, e) =>
            {
                if (e.PropertyName == "Model")
                    OnPropertyChanged("Model");
            };
            service.PropertyChanged += handler;
            service.AddPoints(m_model);
            // Removed once AddPoints returns, so the service keeps no handler that points back
            // into this view model.
            service.PropertyChanged -= handler;
        }

        private void AddLine()
        {
            // The service tells nothing, so the lines are shown once the dialog closes.
            int count = m_model.Lines.Count;
            m_servicesFactory.GetAddLineService().AddLines(m_model);
            // Only the count is compared: with 3 lines before and 5 after, "Model" is raised; with
            // 3 and 3, nothing is raised.
            if (m_model.Lines.Count != count)
                OnPropertyChanged("Model");
        }

        private void EditModel()
        {
            IEditModelService service = m_servicesFactory.GetEditModelService();
            if (service.ShowDialog(m_model))
            {
                G3DModel model = service.Model;
                // The edited model takes the old file name and is marked dirty, so Save writes it
                // back to the same file and AskToSave will offer to save it. "ModelFileName" is
                // not raised because the name stays the same.
                model.FileName = m_model.FileName;
                model.IsDirty = true;
                Model = model;
            }
        }
    }
}
