using NoJava2Lib.GUI.OnForms;
using System.Drawing;
using System.Drawing.Imaging;

namespace NoJava2Lib.GUI
{
  class GUIObject : GameObject
  {
    public GUIObject(string name) : base(name) { }
    
    /// <summary>
    /// Colour used as the transparent background when screens are redrawn.
    /// </summary>
    protected static Color transeParencyKey = Color.FromArgb(255, 255, 0);
  }
}
