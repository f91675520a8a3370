/*
 * Screen interfaces. IScreen covers hit testing and mouse notifications. IParentScreen adds taking
 * dirty rectangles in its own coordinates. IChildScreen adds a position, a size and a Draw into
 * the parent's Graphics.
 */
using System.Drawing;

namespace NoJava2Lib.GUI.OnForms
{
  interface IParentScreen : IScreen
  {
    void AddNeedtoDrawArea(RectangleF addArea);
  }

  interface IChildScreen : IScreen
  {
    /// <summary>
    /// 親の画面から見た、この左上の座標。
    /// </summary>
    PointF Location { get; }

    /// <summary>
    /// この画面の大きさ。わかるよな。
    /// 見えない部分があってもWEBブラウザの大きさが画面のサイズなみにさ。
    /// </summary>
    SizeF Size { get; }

    /// <summary>
    /// drawAreas are given in the parent's coordinates, the same coordinates as Location.
    /// </summary>
    void Draw(Graphics graphics, RectangleF[] drawAreas);
  }

  interface IScreen
  {
    /// <summary>
    /// マウスが指している一番奥にいるオブジェクトを取得する。
    /// </summary>
    /// <param name="mousePosition"></param>
    /// <returns></returns>
    IScreen GetMouseContainScreen(PointF mousePosition);

    void OnMousePress();

    void OnMouseDown(MouseEventArgs e);
    void OnMouseUp(MouseEventArgs e);
    void OnMouseMove(MouseEventArgs e);
    void OnMouseLeave();
    void OnMouseEnter();
    void OnMouseHover();

    void OnMouseWheel();
  }
}
