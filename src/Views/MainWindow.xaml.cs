/*
 * Hosts the 3D viewport, a floating control panel and a recent-models menu. The panel's sliders
 * are bound to the viewport's three rotation angles and its viewing distance. When the view model
 * reports a new Model, it is pushed into the viewport and the distance range is rescaled. A new
 * file name updates the title and records the path in the recent list kept in the executable's
 * configuration file.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Media3D;
using System.ComponentModel;
using System.Configuration;

using GeometryViz3D.ViewModels;
using GeometryViz3D.Services;

namespace GeometryViz3D.Views
{
  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public partial class MainWindow : Window
  {
    MainWindowViewModel m_viewModel;
    ControlPanel m_controlPanel;

    public MainWindow()
    {
      // The view model is created with the services factory before InitializeComponent so that
      // XAML bindings resolve against it.
      m_viewModel = new MainWindowViewModel(new ServicesFactory());
      this.DataContext = m_viewModel;
      InitializeComponent();
    }

    // window was loaded
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      // The view model handler is attached only after the control panel exists, so ShowModel never
      // runs with a null panel.
      UpdateMRUMenuItems();

      // init control panel
      m_controlPanel = new ControlPanel();
      // Places the panel against the window's right edge, just below the caption bar. For example,
      // Left 100, ActualWidth 800 and panel width 200 give 699.
      m_controlPanel.Left = this.Left + ActualWidth - m_controlPanel.Width - 1;
      m_controlPanel.Top = this.Top + SystemParameters.CaptionHeight;
      m_controlPanel.Show();
      // The toggle menu item stays disabled until the first model is shown.
      menuItemShowControlPanel.IsEnabled = false;

      // init control panel
      m_controlPanel.Owner = this;
      // Closing is cancelled in the handler and the panel is hidden instead, so the same window
      // and its slider bindings remain usable.
      m_controlPanel.Closing += new CancelEventHandler(ControlPanel_Closing);
      m_controlPanel.Bind(this.viewport.AxisX, AxisAngleRotation3D.AngleProperty, ControlPanel.SliderId.AxisX);
      m_controlPanel.Bind(this.viewport.AxisY, AxisAngleRotation3D.AngleProperty, ControlPanel.SliderId.AxisY);
      m_controlPanel.Bind(this.viewport.AxisZ, AxisAngleRotation3D.AngleProperty, ControlPanel.SliderId.AxisZ);
      m_controlPanel.Bind(this.viewport, G3DViewport.DistanceProperty, ControlPanel.SliderId.Distance);

      // init event handlers
      m_viewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModelPropertyChanged);
    }

    // view model property changed handler
    private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "Model":
          ShowModel();
          break;

        // A file name change both retitles the window and moves the file to the front of the
        // recent list.
        case "ModelFileName":
          SetWindowTitle();
          SetMostRecentModel();
          break;
      }
    }

    // show the model
    void ShowModel()
    {
      this.viewport.Model = m_viewModel.Model;

      // The distance range scales with the model's extent. For example, extent 10 gives minimum
      // 1.25, maximum 80 and a starting distance of 40.
      m_controlPanel.MinDistance = this.viewport.Extent / 8;
      m_controlPanel.MaxDistance = this.viewport.Extent * 8;
      m_controlPanel.Distance = this.viewport.Extent * 4;

      m_controlPanel.Left = this.Left + ActualWidth - m_controlPanel.Width - 1;
      m_controlPanel.Top = this.Top + SystemParameters.CaptionHeight;
      m_controlPanel.Show();
      menuItemShowControlPanel.IsEnabled = true;
      menuItemShowControlPanel.Header = "Hide Control Panel";

      SetWindowTitle();
    }

    // set the window title to the model name
    void SetWindowTitle()
    {
      this.Title = m_viewModel.Model.FileName + " - Geometry 3D";
    }

    // showing or hiding the control panel
    private void ShowControlPanel_Click(object sender, RoutedEventArgs e)
    {
      if (m_controlPanel.IsVisible)
      {
        m_controlPanel.Hide();
        menuItemShowControlPanel.Header = "Show Control Panel";
      }
      else
      {
        m_controlPanel.Show();
        menuItemShowControlPanel.Header = "Hide Control Panel";
      }
    }

    // control panel closing
    void ControlPanel_Closing(object sender, CancelEventArgs e)
    {
      // Cancelling keeps the owned panel alive, so Show can bring it back later.
      e.Cancel = true;
      m_controlPanel.Hide();
      menuItemShowControlPanel.Header = "Show Control Panel";
    }

    // window size changed
    private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
    {
    }

    // update the Most Recently Used menu items
    void UpdateMRUMenuItems()
    {
      // The configuration is reopened from disk on each call, so the menu reflects the last saved
      // list.
      Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
      MRUSection section = MRUSection.GetSection(config);

      this.menuItemRecentModels.Items.Clear();
      if (!String.IsNullOrEmpty(section.Models))
      {
        // Each path becomes a menu item whose header is passed unchanged to LoadModel when it is
        // clicked.
        String[] items = section.Models.Split(new char[] { ';' });
        foreach (string item in items)
        {
          MenuItem menuItem = new MenuItem { Header = item };
          menuItem.Click += new RoutedEventHandler(menuItemRecentModel_Click);
          this.menuItemRecentModels.Items.Add(menuItem);
        }
      }
    }

    // a recent model was selected
    void menuItemRecentModel_Click(object sender, EventArgs e)
    {
      if (sender is MenuItem)
      {
        MenuItem item = (MenuItem)sender;
        m_viewModel.LoadModel(item.Header.ToString());
      }
    }

    // update the most recently used model section
    void SetMostRecentModel()
    {
      Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
      MRUSection section = MRUSection.GetSection(config);

      section.OnOpenModel(m_viewModel.Model.FileName);
      // ForceSave makes Save write the section even when the configuration system sees no
      // modification. The menu is then rebuilt from the saved file.
      section.SectionInformation.ForceSave = true;
      config.Save();

      UpdateMRUMenuItems();
    }
  }
}
