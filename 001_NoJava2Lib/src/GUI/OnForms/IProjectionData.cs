using System.Drawing;

namespace NoJava2Lib.GUI.OnForms
{
  /// <summary>
  /// Source of the base image a child screen copies into its canvas before drawing its children.
  /// </summary>
  interface IProjectionData
  {
    /// <summary>
    /// 基礎となる描写
    /// </summary>
    Bitmap Picture { get; }
  }
}
