/*
 * Window that hosts the root Screen, named "_画面". Making that screen a child of the script reader
 * lets script orders find it by name. Each paint adds the clip rectangle to the root's dirty areas
 * and asks for a partial redraw. Mouse move, down, up and wheel events go through one
 * MouseCapture, which finds the deepest screen under the pointer and sends leave and enter when
 * that screen changes before the event is passed on.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NoJava2Lib.GUI
{
  class GameForm : Form
  {
    private PointF SizeF { get { return new PointF(ClientSize.Width, ClientSize.Height); } }
    #region メンバ変数
    /// <summary>
    /// ゲーム画面
    /// </summary>
    GUI.OnForms.Screen screen;

    /// <summary>
    /// マウスの下にある画面を捕まえる。
    /// </summary>
    GUI.OnForms.MouseCapture mouseCapture = new GUI.OnForms.MouseCapture();
    #endregion

    /// <summary>
    /// ゲーム画面"_画面"を作り、命令が届くようにスクリプトリーダーの子供にする。
    /// </summary>
    public GameForm(NoJava2Lib.ScriptReader scriptReader) {
      screen = new GUI.OnForms.Screen("_画面", this);
      // Setting Owner registers the screen in the script reader's child list, so SearchObject
      // starting at the root can reach it.
      screen.Owner = scriptReader;
    }

    /// <summary>
    /// 描き直す必要のある領域にゲーム画面を描く。
    /// </summary>
    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);
      screen.AddNeedtoDrawArea(e.ClipRectangle);
      // false means only the dirty areas are copied to the window, not the whole back buffer.
      screen.Draw(false);
    }

    #region マウスの下にある画面に渡す
    /// <summary>
    /// マウスの下にある画面を探し、その画面にマウスの出来事を渡す。
    /// </summary>
    private void PassMouseEvent(MouseEventArgs e, System.Action<GUI.OnForms.IScreen, GUI.OnForms.MouseEventArgs> handler) {
      GUI.OnForms.IScreen mouseScreen = mouseCapture.OnGetMouseEvent(screen, e.Location);
      // Null happens only when the pointer is outside the root screen's size; then nothing
      // receives the event.
      if (mouseScreen != null)
        handler(mouseScreen, new GUI.OnForms.MouseEventArgs() { Location = e.Location });
    }
    protected override void OnMouseMove(MouseEventArgs e) {
      base.OnMouseMove(e);
      PassMouseEvent(e, (mouseScreen, args) => mouseScreen.OnMouseMove(args));
    }
    protected override void OnMouseDown(MouseEventArgs e) {
      base.OnMouseDown(e);
      PassMouseEvent(e, (mouseScreen, args) => mouseScreen.OnMouseDown(args));
    }
    protected override void OnMouseUp(MouseEventArgs e) {
      base.OnMouseUp(e);
      PassMouseEvent(e, (mouseScreen, args) => mouseScreen.OnMouseUp(args));
    }
    protected override void OnMouseWheel(MouseEventArgs e) {
      base.OnMouseWheel(e);
      PassMouseEvent(e, (mouseScreen, args) => mouseScreen.OnMouseWheel());
    }
    #endregion
  }
}
