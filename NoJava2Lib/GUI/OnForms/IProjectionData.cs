/*
 * Gives the source bitmap a child screen copies into its canvas and takes its size from.
 * ProjectionData wraps an already loaded bitmap.
 */
using System.Drawing;

namespace NoJava2Lib.GUI.OnForms
{
  interface IProjectionData
  {
    /// <summary>
    /// 基礎となる描写
    /// </summary>
    Bitmap Picture { get; }
  }

  /// <summary>
  /// 読み込んだ画像をそのまま基礎となる描写とする。
  /// </summary>
  class ProjectionData : IProjectionData
  {
    private Bitmap picture;
    public Bitmap Picture { get { return picture; } }

    public ProjectionData(Bitmap picture) {
      this.picture = picture;
    }
  }
}
