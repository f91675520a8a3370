/*
 * Remembers the screen last found under the pointer. When a lookup through the root finds a
 * different one, it sends leave to the old screen and enter to the new one, then returns the
 * current one, which may be null.
 */
using System.Drawing;

namespace NoJava2Lib.GUI.OnForms
{
  class MouseCapture
  {
    IScreen screen;
    /// <summary>
    /// マウスの下にある画面を探して返す。
    /// 前の画面と違うならば、前の画面から出て、新しい画面に入ったことを知らせる。
    /// </summary>
    public IScreen OnGetMouseEvent(Screen rootScreen, PointF mousePosition) {
      IScreen containScreen = rootScreen.GetMouseContainScreen(mousePosition);
      if (containScreen != screen) {
        if (screen != null)
          screen.OnMouseLeave();
        if (containScreen != null)
          containScreen.OnMouseEnter();
        screen = containScreen;
      }
      return screen;
    }
  }
}
