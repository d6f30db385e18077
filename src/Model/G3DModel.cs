/*
 * Holds a geometry scene of named points and lines, keeps it consistent on add and remove, saves
 * it as text, and builds its 3D visual. Each element is kept in a list, which fixes the order in
 * which it is written, and in a dictionary by ID. One shared ID set makes IDs unique across points
 * and lines together. Lines hold references to their end point objects, so removing a point
 * removes its lines first. Every change sets the dirty flag, and only a completed save clears it.
 */
using Petzold.Media3D;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace GeometryViz3D.Model
{
    public class G3DModel
    {
        private const double POINT_LABEL_SIZE = 0.3;
        private const double LINE_THICKNESS = 2.0;
        private const string UNTITLED = "Untitled";
        private List<G3DPoint> m_points = new List<G3DPoint>();
        private List<G3DLine> m_lines = new List<G3DLine>();
        /// <summary>
        /// The lists and dictionaries hold the same elements; every add and remove updates both,
        /// plus m_ids.
        /// </summary>
        private Dictionary<string, G3DPoint> m_pointsByName = new Dictionary<string, G3DPoint>();
        private Dictionary<string, G3DLine> m_linesByName = new Dictionary<string, G3DLine>();
        private HashSet<string> m_ids = new HashSet<string>();
        private bool m_isDirty = false;

        public G3DModel()
        {
            Extent = 0;
            FileName = UNTITLED;
        }

        public string FileName { get; set; }
        public bool IsUntitled
        {
            get => FileName == UNTITLED;
        }
        public List<G3DPoint> Points { get => m_points; }
        public List<G3DLine> Lines { get => m_lines; }
        public double Extent { get; private set; }
        public bool IsEmpty { get => m_points.Count == 0; }
        public bool IsDirty { get => m_isDirty; set => m_isDirty = value; }

        /// <summary>
        /// The copy shares the same point and line objects rather than copying them, starts
        /// Untitled, and is marked dirty because each add sets the flag.
        /// </summary>
        public G3DModel Clone()
        {
            G3DModel model = new G3DModel();
            m_points.ForEach(p => model.AddPoint(p));
            m_lines.ForEach(l => model.AddLine(l));
            return model;
        }

        public void Clear()
        {
            m_points.Clear();
            m_lines.Clear();

            m_pointsByName.Clear();
            m_linesByName.Clear();
            m_ids.Clear();
        }

        public void AddPoint(string id, Point3D position, string text)
        {
            G3DPoint p = new G3DPoint() { ID = id, Position = position, Label = text };
            AddPoint(p);
        }

        private void AddPoint(G3DPoint p)
        {
            // The ID set covers lines too, so a point cannot reuse a line's ID.
            if (m_ids.Contains(p.ID))
                throw new G3DDuplicateIDException(p.ID);
            m_ids.Add(p.ID);
            m_points.Add(p);
            m_pointsByName[p.ID] = p;
            // Extent is the largest absolute coordinate seen: a point at (-7, 2, 3) raises it to
            // at least 7.
            Extent = Math.Max(Extent, Math.Abs(p.Position.X));
            Extent = Math.Max(Extent, Math.Abs(p.Position.Y));
            Extent = Math.Max(Extent, Math.Abs(p.Position.Z));
            m_isDirty = true;
        }

        public void RemovePoint(string id)
        {
            // An unknown ID is ignored. The lines that end at the point are removed with it.
            if (m_pointsByName.ContainsKey(id))
            {
                // FindAll returns a new list, so RemoveLine can shrink m_lines while that list is
                // being walked.
                m_lines.FindAll(l => l.StartPoint.ID == id || l.EndPoint.ID == id).ForEach(l => RemoveLine(l.ID));
                m_points.Remove(m_pointsByName[id]);
                m_pointsByName.Remove(id);
                m_ids.Remove(id);
                m_isDirty = true;
            }
        }

        public void AddLine(string id, string startPoint, string endPoint, string color)
        {
            Color c = G3DColors.GetColor(color);

            // Both ends must already exist; these checks throw before anything is stored, so a
            // failed call leaves the model unchanged.
            if (!m_pointsByName.ContainsKey(startPoint))
                throw new G3DPointNotExistException(startPoint);
            if (!m_pointsByName.ContainsKey(endPoint))
                throw new G3DPointNotExistException(endPoint);
            AddLine(id, m_pointsByName[startPoint], m_pointsByName[endPoint], c);
        }

        /// <summary>
        /// Takes point objects as given, without checking that they belong to this model.
        /// </summary>
        public void AddLine(string id, G3DPoint startPoint, G3DPoint endPoint, Color color)
        {
            G3DLine l = new G3DLine()
            {
                ID = id,
                StartPoint = startPoint,
                EndPoint = endPoint,
                Color = color
            };
            AddLine(l);
        }

        private void AddLine(G3DLine l)
        {
            if (m_ids.Contains(l.ID))
                throw new G3DDuplicateIDException(l.ID);
            m_ids.Add(l.ID);
            m_lines.Add(l);
            m_linesByName[l.ID] = l;
            m_isDirty = true;
        }

        public void RemoveLine(string id)
        {
            if (m_linesByName.ContainsKey(id))
            {
                m_lines.Remove(m_linesByName[id]);
                m_linesByName.Remove(id);
                m_ids.Remove(id);
                m_isDirty = true;
            }
        }

        public void SaveAs(string fileName)
        {
            // The new name is kept even if the save that follows throws.
            FileName = fileName;
            Save();
        }

        public void Save()
        {
            // Opening the file replaces any existing contents; the dirty flag is cleared only
            // after the writer has been closed without an exception.
            using (StreamWriter sw = new StreamWriter(FileName))
            {
                Write(sw);
            }
            m_isDirty = false;
        }

        /// <summary>
        /// Writes the model in the file format that ModelBuilder reads, numbers with '.' in every
        /// culture.
        /// </summary>
        public void Write(TextWriter sw)
        {
            // A point with ID A at (1, 2.5, 0) and label Top gives: point A = 1 2.5 0 "Top".
            Points.ForEach(p => sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "point {0} = {1} {2} {3} \"{4}\"", p.ID, p.Position.X, p.Position.Y, p.Position.Z, p.Label)));
            // Color.ToString gives "#AARRGGBB", upper case as the name lookup wants; red is
            // "#FFFF0000".
            Lines.ForEach(l => sw.WriteLine("line {0} = {1} {2} {3}", l.ID, l.StartPoint.ID, l.EndPoint.ID, G3DColors.GetColorName(l.Color.ToString())));
        }

        public ModelVisual3D CreateVisual3D(double ratio)
        {
            // Lines are added before points; the ratio only scales the point label font size.
            ModelVisual3D model = new ModelVisual3D();
            AddLines(model);
            AddPoints(model, ratio);
            return model;
        }

        private void AddLines(ModelVisual3D visual)
        {
            WireLine line;
            foreach (G3DLine l in m_linesByName.Values)
            {
                line = new WireLine
                {
                    Point1 = l.StartPoint.Position,
                    Point2 = l.EndPoint.Position,
                    Color = l.Color,
                    Thickness = LINE_THICKNESS
                };
                visual.Children.Add(line);
            }
        }

        private void AddPoints(ModelVisual3D visual, double ratio)
        {
            WireLine point;
            WireText label;
            foreach (G3DPoint p in m_pointsByName.Values)
            {
                // A point on a line is shown by that line; an isolated point gets a tiny segment,
                // with d about 0.0104 on each axis, so it stays visible.
                if (!IsPointUsedInLines(p))
                {
                    double d = 0.25 / 24;
                    point = new WireLine
                    {
                        Point1 = p.Position,
                        Point2 = p.Position + new Vector3D(d, d, d),
                        Thickness = LINE_THICKNESS
                    };
                    visual.Children.Add(point);
                }
                if (!string.IsNullOrEmpty(p.Label))
                {
                    // Label size grows with the axis tick ratio: ratio 5 gives font size 0.3 × 5 =
                    // 1.5.
                    label = new WireText
                    {
                        Origin = p.Position,
                        Text = p.Label,
                        FontSize = POINT_LABEL_SIZE * ratio,
                        Thickness = LINE_THICKNESS
                    };
                    visual.Children.Add(label);
                }
            }
        }

        /// <summary>
        /// Scans every line for each point, so building the visual costs points × lines
        /// comparisons.
        /// </summary>
        private bool IsPointUsedInLines(G3DPoint p)
        {
            foreach (G3DLine l in m_lines)
                if (l.StartPoint.ID == p.ID || l.EndPoint.ID == p.ID)
                    return true;
            return false;
        }
    }
}
