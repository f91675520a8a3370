/*
 * Checks that MouseCapture.OnGetMouseEvent, given the root screen and a point, gives back the
 * screen under that point. The screens come from a script with overlaps, a zoom and one nested
 * picture.
 */
using System.Drawing;
using NoJava2Lib.GUI.OnForms;
using Xunit;

namespace NoJava2Lib.Tests
{
  public class MouseTests
  {
    [Fact]
    public void The_screen_under_the_mouse_is_given_back() {
      ScriptReader reader = Game.Run(
        "_画面,Picture,a," + Game.Red + ",10,10,1,1,1\n" +
        "_画面,Picture,b," + Game.Blue + ",20,20,1,1,1\n" +
        "_画面,Picture,zoomed," + Game.Red + ",100,10,2,2,1\n" +
        "_画面,Picture,outer," + Game.Blue + ",100,100,1,1,1\n" +
        "outer,Picture,inner," + Game.Lime + ",5,5,1,1,1\n");
      Screen root = (Screen)reader.SearchObject("_画面");
      MouseCapture capture = new MouseCapture();

      // At 25,25 both a (10 to 30) and b (20 to 40) overlap, and b, made later, is expected.
      Assert.Same(reader.SearchObject("b"), capture.OnGetMouseEvent(root, new PointF(25, 25)));
      // inner lies at 5,5 inside outer, so it covers 105 to 115 and wins over its parent at
      // 110,110.
      Assert.Same(reader.SearchObject("inner"), capture.OnGetMouseEvent(root, new PointF(110, 110)));
      Assert.Same(reader.SearchObject("outer"), capture.OnGetMouseEvent(root, new PointF(102, 102)));
      // At zoom 2 the 20-pixel image spans 100 to 140, so 135,45 is inside only because of the
      // zoom.
      Assert.Same(reader.SearchObject("zoomed"), capture.OnGetMouseEvent(root, new PointF(135, 45)));
      Assert.Same(root, capture.OnGetMouseEvent(root, new PointF(250, 250)));
      Assert.Same(reader.SearchObject("a"), capture.OnGetMouseEvent(root, new PointF(15, 15)));
      Assert.Same(reader.SearchObject("b"), capture.OnGetMouseEvent(root, new PointF(35, 35)));
    }
  }
}
