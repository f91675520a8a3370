using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using NoJava2Lib;
using NoJava2Lib.GUI;
using NoJava2Lib.GUI.OnForms;
using Xunit;

// Forms are made on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NoJava2Lib.Tests
{
  /// <summary>
  /// Joins a script to the game as Program.Main does, without opening the window.
  /// </summary>
  static class Game
  {
    /// <summary>
    /// The window of the last game loaded.
    /// </summary>
    public static GameForm Form;

    public static ScriptReader Load(string script) {
      string path = Path.GetTempFileName();
      File.WriteAllText(path, script);
      ScriptReader reader = new ScriptReader(path);
      Form = new GameForm(reader);
      return reader;
    }

    public static ScriptReader Run(string script) {
      ScriptReader reader = Load(script);
      while (reader.Read()) { }
      return reader;
    }

    /// <summary>
    /// Image files of one colour: 20 x 20 red and blue, 10 x 10 lime.
    /// </summary>
    public static readonly string Red = Image(Color.Red, 20), Blue = Image(Color.Blue, 20), Lime = Image(Color.Lime, 10);

    static string Image(Color color, int size) {
      string path = Path.GetTempFileName();
      using (Bitmap bitmap = new Bitmap(size, size)) {
        using (Graphics graphics = Graphics.FromImage(bitmap))
          graphics.Clear(color);
        bitmap.Save(path, ImageFormat.Png);
      }
      return path;
    }
  }

  public class ScriptTests
  {
    [Fact]
    public void Orders_reach_the_root_screen_by_name_and_Discreate_removes_it() {
      ScriptReader reader = Game.Load("_画面,Discreate\n");
      GameObject screen = reader.SearchObject("_画面");
      Assert.IsType<Screen>(screen);
      bool discreating = false;
      screen.Discreating += delegate { discreating = true; };

      while (reader.Read()) { }

      Assert.True(discreating);
      Assert.Null(reader.SearchObject("_画面"));
    }

    [Fact]
    public void The_root_screen_draws_before_any_picture_or_dirty_area() {
      // Once with nothing to draw, then as the form's Paint does, twice: the dirty list is emptied
      // by each draw.
      Screen screen = (Screen)Game.Load("").SearchObject("_画面");
      screen.Draw(false);
      for (int i = 0; i < 2; i++) {
        screen.AddNeedtoDrawArea(new RectangleF(0, 0, 10, 10));
        screen.Draw(false);
      }
    }

    [Fact]
    public void Unknown_target_or_command_throws() {
      Exception e = Assert.Throws<Exception>(() => Game.Run("nobody,Discreate\n"));
      Assert.Equal("指定されたオブジェクトが存在しません", e.Message);
      e = Assert.Throws<Exception>(() => Game.Run("_画面,Jump\n"));
      Assert.Equal("未知の注文内容", e.Message);
    }
  }
}
