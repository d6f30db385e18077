using System.Globalization;
using System.Windows.Media.Media3D;
using Antlr.Runtime;
using CoreMVVM;

namespace GeometryViz3D.Model
{
  // currently work on one model at a time
  internal class ModelBuilder : IModelBuilder
  {
    /// <summary>
    /// Each builder owns exactly one model. Build makes a fresh builder per parse, so separate
    /// loads never share points or lines.
    /// </summary>
    G3DModel m_model = new G3DModel();

    public ModelBuilder()
    {
    }

    // build a model from a string
    public static G3DModel BuildFromString(string str)
    {
      ICharStream input = new ANTLRStringStream(str);
      return Build(input);
    }

    // build a model from a file
    public static G3DModel BuildFromFile(string name)
    {
      ICharStream input = new ANTLRFileStream(name);
      G3DModel model = Build(input);
      // Only file builds record FileName. A model built from a string keeps whatever FileName
      // G3DModel starts with.
      model.FileName = name;
      return model;
    }

    public G3DModel Model 
    {
      get { return m_model; }
    }

    // add a point to the specified model
    public void AddPoint(string id, string x, string y, string z, string text)
    {
      // If any coordinate fails to parse, the point is dropped silently. Parsing takes '.' as the
      // decimal point in every culture, as the grammar does.
      double dx, dy, dz;

      // ANTLR lexer verifies that the coordinates are valid numbers
      if (!double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out dx)) return;
      if (!double.TryParse(y, NumberStyles.Float, CultureInfo.InvariantCulture, out dy)) return;
      if (!double.TryParse(z, NumberStyles.Float, CultureInfo.InvariantCulture, out dz)) return;

      m_model.AddPoint(id, new Point3D(dx, dy, dz), text);
    }

    // add a line to the specified model
    public void AddLine(string id, string p1, string p2, string color)
    {
      m_model.AddLine(id, p1, p2, color);
    }

    // build a model from the input
    static G3DModel Build(ICharStream input)
    {
      G3DLexer lexer = new G3DLexer(input);
      CommonTokenStream tokens = new CommonTokenStream(lexer);
      G3DParser parser = new G3DParser(tokens);

      ModelBuilder listener = new ModelBuilder();
      // The parser calls AddPoint and AddLine on this builder while model() runs, so it must be
      // attached first.
      parser.ModelBuilder = listener;
      parser.model();

      // A freshly loaded model counts as unmodified, whatever the parse's own additions did to the
      // flag.
      listener.Model.IsDirty = false;
      return listener.Model;
    }
  }
}
