using System.Drawing;
using System.Threading;
using NoJava2Lib.GUI.OnForms;
using Xunit;

namespace NoJava2Lib.Tests
{
  public class PictureTests
  {
    /// <summary>
    /// The screen drawn over a black 200 x 200 bitmap.
    /// </summary>
    static Bitmap Draw(ScriptReader reader, string name) {
      Bitmap bitmap = new Bitmap(200, 200);
      using (Graphics graphics = Graphics.FromImage(bitmap)) {
        graphics.Clear(Color.Black);
        ((IChildScreen)reader.SearchObject(name)).Draw(graphics, new[] { new RectangleF(0, 0, 200, 200) });
      }
      return bitmap;
    }

    static void AssertColour(int r, int g, int b, Color pixel) {
      Assert.InRange(pixel.R, r - 3, r + 3);
      Assert.InRange(pixel.G, g - 3, g + 3);
      Assert.InRange(pixel.B, b - 3, b + 3);
    }

    [Fact]
    public void Pictures_are_drawn_placed_zoomed_translucent_nested_and_removable() {
      ScriptReader reader = Game.Load(
        "_画面,Picture,big," + Game.Red + ",10,10,2,2,0.5\n" +
        "_画面,Picture,outer," + Game.Blue + ",100,100,1,1,1\n" +
        "outer,Picture,inner," + Game.Lime + ",5,5,1,1,1\n" +
        "outer,Picture,corner," + Game.Lime + ",15,15,0.5,0.5,1\n" +
        "inner,Discreate\n");
      for (int i = 0; i < 4; i++)
        reader.Read();

      // The outermost row of a zoomed picture is blended with what lies outside, so the colour is
      // read one pixel in from each edge.
      Bitmap big = Draw(reader, "big");
      AssertColour(128, 0, 0, big.GetPixel(11, 11));
      AssertColour(128, 0, 0, big.GetPixel(48, 48));
      AssertColour(0, 0, 0, big.GetPixel(9, 9));
      AssertColour(0, 0, 0, big.GetPixel(50, 50));

      Bitmap outer = Draw(reader, "outer");
      AssertColour(0, 0, 255, outer.GetPixel(102, 102));
      AssertColour(0, 255, 0, outer.GetPixel(110, 110));
      AssertColour(0, 0, 0, outer.GetPixel(120, 120));

      // Only the removed picture's area is drawn again; the other nested picture stays.
      reader.Read();
      outer = Draw(reader, "outer");
      AssertColour(0, 0, 255, outer.GetPixel(110, 110));
      AssertColour(0, 255, 0, outer.GetPixel(117, 117));
    }

    [Fact]
    public void Drawing_part_of_the_window_again_leaves_the_rest_as_it_was() {
      Screen screen = (Screen)Game.Run(
        "_画面,Picture,a," + Game.Red + ",10,10,1,1,1\n" +
        "_画面,Picture,b," + Game.Blue + ",100,100,1,1,1\n").SearchObject("_画面");
      Game.Form.Show();
      for (int i = 0; i < 10; i++) {
        System.Windows.Forms.Application.DoEvents();
        Thread.Sleep(50);
      }

      // As the form's Paint does when only b's part of the window was hidden.
      screen.AddNeedtoDrawArea(new RectangleF(100, 100, 20, 20));
      screen.Draw(false);
      using (Bitmap shot = new Bitmap(1, 1)) {
        using (Graphics graphics = Graphics.FromImage(shot))
          graphics.CopyFromScreen(Game.Form.PointToScreen(new Point(15, 15)), Point.Empty, shot.Size);
        Game.Form.Close();
        AssertColour(255, 0, 0, shot.GetPixel(0, 0));
      }
    }
  }
}
