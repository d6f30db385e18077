using System;

namespace GeometryViz3D.Model
{
  /// <summary>
  /// EditModelService catches this and shows its Message in a message box.
  /// </summary>
  public class G3DException : Exception
  {
    public G3DException(string message) : base(message)
    {
    }
  }
}
