/*
 * Shows a model in a Viewport3D with axes, two lights and a perspective camera, all set up in the
 * Loaded handler. Setting Model swaps in the model's visual, sizes the axes and tick spacing from
 * the model extent and viewport size, and places the camera on the Z axis. The Distance property
 * rescales the camera's distance from the origin. The three exposed rotations turn the camera
 * about the origin. The axes object exists only after Loaded, so Model and Extent must not be used
 * before it.
 */
using GeometryViz3D.Model;
using Petzold.Media3D;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace GeometryViz3D.Views
{
    /// <summary>
    /// Interaction logic for G3DViewport.xaml
    /// </summary>
    public partial class G3DViewport : UserControl
    {
        private const double AXIS_TEXT_SIZE = 0.2;
        private DirectionalLight m_directionalLight = new DirectionalLight();
        private AmbientLight m_ambientLight = new AmbientLight();
        private PerspectiveCamera m_camera = new PerspectiveCamera();
        private AxisAngleRotation3D m_axisX = new AxisAngleRotation3D();
        private AxisAngleRotation3D m_axisY = new AxisAngleRotation3D();
        private AxisAngleRotation3D m_axisZ = new AxisAngleRotation3D();
        /// <summary>
        /// Null until UserControl_Loaded runs.
        /// </summary>
        private Axes m_axes;
        private G3DModel m_model;
        private Visual3D m_visual3D;

        public G3DViewport()
        {
            InitializeComponent();
        }

        public double Extent { get => m_axes.Extent;}

        #region Distance
        /// <summary>
        /// Defaults to 0, which means the camera distance comes from the model extent.
        /// </summary>
        public static readonly DependencyProperty DistanceProperty =
            DependencyProperty.Register("Distance",
                typeof(int),
                typeof(G3DViewport),
                new PropertyMetadata(0, new PropertyChangedCallback(DistancePropertyChanged)));

        public int Distance
        {
            get { return (int)GetValue(DistanceProperty); }
            set { SetValue(DistanceProperty, value); }
        }

        protected static void DistancePropertyChanged(DependencyObject obj,
            DependencyPropertyChangedEventArgs args)
        {
            // The static callback forwards to the instance, which reads the new value from
            // Distance.
            if (obj is G3DViewport o)
                o.DistancePropertyChanged(args);
        }

        /// <summary>
        /// Scales the camera position about the origin and keeps its direction, so the camera
        /// sits Distance away. From (0, 0, 20) with Distance 80, ratio is 80 / 20 = 4, giving
        /// (0, 0, 80).
        /// </summary>
        protected void DistancePropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            Point3D oldPos = m_camera.Position;
            double oldLength = Math.Sqrt(oldPos.X * oldPos.X + oldPos.Y * oldPos.Y + oldPos.Z * oldPos.Z);
            double ratio = Distance / oldLength;
            // Scaling happens before the camera transform; the rotations are about the origin, so
            // the viewed distance stays Distance.
            m_camera.Position = new Point3D(oldPos.X * ratio, oldPos.Y * ratio, oldPos.Z * ratio);
        }
        #endregion

        public G3DModel Model
        {
            get => m_model;

            set
            {
                // Only one model visual is kept in the viewport; the previous one is removed
                // first.
                if (m_visual3D != null)
                    viewport.Children.Remove(m_visual3D);
                m_model = value;
                // The ratio is computed from the current viewport size, so it depends on layout
                // having run.
                int ratio = CalculateRatio();
                m_axes.UnitsPerBigTick = ratio;
                // Axes span twice the model extent, at least 10, and the camera sits twice that
                // out on Z. Extent 3 gives axes 10 and camera 20; extent 12 gives 24 and 48. Once
                // a Distance is set the camera stays at it, as the callback only runs on a change.
                double e = m_model.Extent * 2;
                if (e < 10)
                    e = 10;
                m_axes.Extent = e;
                m_visual3D = m_model.CreateVisual3D(ratio);
                m_camera.Position = new Point3D(0, 0, Distance > 0 ? Distance : e * 2);
                viewport.Children.Add(m_visual3D);
            }
        }

        private int CalculateRatio()
        {
            // WPF units are 1/96 inch, so d is the shorter viewport side in inches.
            double d = Math.Min(viewport.ActualWidth, viewport.ActualHeight) / 96;
            int ratio = (int)(m_model.Extent / d + 0.5);
            // The ratio snaps to a round tick spacing: above 10 to the nearest ten, 6 to 10
            // becomes 10, 3 to 5 becomes 5, else 1. With a 500 × 400 viewport d is about 4.17;
            // extent 12 gives 3 and then 5, extent 100 gives 24 and then 20.
            if (ratio > 10)
            {
                int remainder = ratio % 10;
                ratio = (ratio / 10) * 10;
                if (remainder >= 5)
                    ratio += 10;
            }
            else if (ratio > 5)
                ratio = 10;
            else if (ratio > 2)
                ratio = 5;
            else
                ratio = 1;
            return ratio;
        }

        /// <summary>
        /// The camera transform is built from these rotations, so changing an Angle turns the view
        /// live.
        /// </summary>
        public AxisAngleRotation3D AxisX
        {
            get { return m_axisX; }
        }

        public AxisAngleRotation3D AxisY
        {
            get { return m_axisY; }
        }

        public AxisAngleRotation3D AxisZ
        {
            get { return m_axisZ; }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Create the axes.
            m_axes = new Axes();
            // Matches the minimum axis extent used by the Model setter.
            m_axes.Extent = 10;
            m_axes.FontSize = AXIS_TEXT_SIZE;

            // Add it to the Viewport3D visual hierarchy
            viewport.Children.Add(m_axes);

            // Set the Light properties
            m_directionalLight.Color = Color.FromRgb(128, 128, 128);
            m_directionalLight.Direction = new Vector3D(2, -3, -1);

            m_ambientLight.Color = Color.FromRgb(128, 128, 128);

            // Add the Lights to Model3DGroup
            ModelVisual3D lightVisual = new ModelVisual3D();
            Model3DGroup lightGroup = new Model3DGroup();
            lightGroup.Children.Add(m_directionalLight);
            lightGroup.Children.Add(m_ambientLight);
            lightVisual.Content = lightGroup;

            viewport.Children.Add(lightVisual);

            // Set camera properties
            m_camera.Position = new Point3D(0, 0, 20);
            // The start position (0, 0, 20) is twice the default axis extent of 10, the same as
            // the Model setter gives a small model.
            m_camera.UpDirection = new Vector3D(0, 1, 0);
            m_camera.LookDirection = new Vector3D(0, 0, -1);
            m_camera.FieldOfView = 45;

            // Create AxisAngleRotation3D objects.
            m_axisX.Axis = new Vector3D(1, 0, 0);
            m_axisY.Axis = new Vector3D(0, 1, 0);
            m_axisZ.Axis = new Vector3D(0, 0, 1);
            m_axisX.Angle = -15;
            m_axisY.Angle = 15;
            m_axisZ.Angle = 0;

            // Apply a transform to the camera.
            Transform3DGroup cameraTransform = new Transform3DGroup();
            RotateTransform3D rotateX = new RotateTransform3D(m_axisX);
            RotateTransform3D rotateY = new RotateTransform3D(m_axisY);
            RotateTransform3D rotateZ = new RotateTransform3D(m_axisZ);
            // A Transform3DGroup applies its children in order, so the X rotation acts first, then
            // Y, then Z.
            cameraTransform.Children.Add(rotateX);
            cameraTransform.Children.Add(rotateY);
            cameraTransform.Children.Add(rotateZ);
            m_camera.Transform = cameraTransform;

            // Use the camera in the viewport.
            viewport.Camera = m_camera;
        }
    }
}
