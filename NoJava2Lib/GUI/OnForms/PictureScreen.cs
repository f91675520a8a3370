/*
 * A child screen that shows a picture. It passes its name, parent, projection data, place, zoom
 * and opacity straight to ChildScreen, and it gives each of its eight mouse handlers an empty
 * body, so a mouse event that reaches it does nothing here.
 */
using System.Drawing;

namespace NoJava2Lib.GUI.OnForms
{
  /// <summary>
  /// 画像を映す子供の画面。
  /// マウスは捕まえるが、今は何もしない。
  /// </summary>
  class PictureScreen : ChildScreen
  {
    public PictureScreen(string name, IParentScreen parent, IProjectionData projectionData,
        PointF location, PointF zoom, float opacity)
        : base(name, parent, projectionData, location, zoom, opacity, true) { }

    public override void OnMousePress() { }
    public override void OnMouseDown(MouseEventArgs e) { }
    public override void OnMouseUp(MouseEventArgs e) { }
    public override void OnMouseMove(MouseEventArgs e) { }
    public override void OnMouseLeave() { }
    public override void OnMouseEnter() { }
    public override void OnMouseHover() { }
    public override void OnMouseWheel() { }
  }
}
