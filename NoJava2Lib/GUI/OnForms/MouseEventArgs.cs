/*
 * Carries only the pointer position given to screen mouse handlers.
 */
using System.Drawing;

namespace NoJava2Lib.GUI.OnForms
{
  class MouseEventArgs
  {
    private PointF location;

    public PointF Location { get { return location; } set { location = value; } }
  }
}
