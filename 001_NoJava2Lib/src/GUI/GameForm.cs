using System.Windows.Forms;
using System.Drawing;

namespace NoJava2Lib.GUI
{
  class GameForm : Form
  {
    /// <summary>
    /// Client area size expressed as a point, so it can be used in float calculations.
    /// </summary>
    private PointF SizeF { get { return new PointF(ClientSize.Width, ClientSize.Height); } }
    #region メンバ変数
    /// <summary>
    /// ゲーム画面
    /// </summary>
    GUI.OnForms.Screen screen;
    #endregion

    public GameForm() {

    }
  }
}
