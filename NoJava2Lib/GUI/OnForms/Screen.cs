/*
 * Root screen that covers the whole form and collects dirty rectangles in form coordinates,
 * including those that child screens forward upward. Draw renders into a temporary bitmap: it
 * clears to black, clips to the dirty areas and draws each child screen in registration order. It
 * then copies the result to the form and empties the dirty list. Hit testing accepts any point
 * inside its size, prefers the topmost child and otherwise returns itself. All of its mouse
 * handlers are empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoJava2Lib.GUI.OnForms
{
  class Screen : GUIObject, IParentScreen
  {
    /// <summary>
    /// フォーム
    /// </summary>
    protected GameForm form;

    /// <summary>
    /// Follows the form's Size property, so it changes when the window is resized.
    /// </summary>
    public SizeF Size { get { return form.Size; } }

    private static Color backgroundColor = Color.Black;

    public Screen(string name) : base(name) { }
    public Screen(string name, GameForm form) : this(name) {
      this.form = form;
    }

    public void Draw(bool isAll) {
      // One pixel larger on each axis than the truncated size; an 800 by 600 size gives an 801 by
      // 601 bitmap.
      Bitmap bitmap = new Bitmap((int)Size.Width + 1, (int)Size.Height + 1);
      using (Graphics graphics = Graphics.FromImage(bitmap)) {
        /// 一番後ろの画面が真っ黒
        graphics.Clear(backgroundColor);

        /// 描く必要のある画面は:(無限の切り抜きから始めると和も無限なので、空から始める)
        graphics.SetClip(RectangleF.Empty);
        // The background is cleared before the clip is set, so the whole bitmap is black while
        // children can only change dirty pixels.
        foreach (RectangleF rect in needtoDrawAreas)
          graphics.SetClip(rect, CombineMode.Union);

        /// 自分の上にはみんなが住んでるので
        /// あわせて全体から見た場所を逆算して彼女らの画面を描く手助けをする。
        if (childs != null)
          foreach (IChildScreen child in childs)
            child.Draw(graphics, needtoDrawAreas);
      }

      using (Graphics formGraphics = form.CreateGraphics()) {
        // When isAll is true, the whole back buffer, black outside the dirty areas, is copied over
        // the form.
        if (!isAll) {
          // For a partial redraw, only the dirty areas are copied to the form; for a full redraw
          // the whole bitmap is copied. The clip starts empty, as a union with the default infinite
          // clip would stay infinite.
          formGraphics.SetClip(RectangleF.Empty);
          foreach (RectangleF rect in needtoDrawAreas)
            formGraphics.SetClip(rect, CombineMode.Union);
        }

        formGraphics.DrawImage(bitmap, new Point(0, 0));
      }
      bitmap.Dispose();
      // The list is reset to an empty array, not null, because the loops in this class go through
      // it without a null check.
      needtoDrawAreas = new RectangleF[0];
    }

    /// <summary>
    /// GUI操作の核となる部分。
    /// マウスが指しているオブジェクトを取得する。
    /// </summary>
    /// <returns></returns>
    public IScreen GetMouseContainScreen(PointF mousePosition) {
      /// ここのSizeは、親の画面から見た自分の画面の大きさ。
      if (!new RectangleF(new PointF(0, 0), Size).Contains(mousePosition))
        return null;

      IScreen containScreen = null;
      /// 描いた方が奥にあるので
      if (childs != null) {
        // Children are searched from the topmost one drawn down, so the screen seen on top
        // receives the mouse.
        for (int i = childs.Length - 1; i >= 0; i--) {
          containScreen = childs[i].GetMouseContainScreen(mousePosition);
          if(containScreen != null)
            return containScreen;
        }
      }
      // Any point inside the form that no child takes belongs to the root.
      return this;
    }

    /// <summary>
    /// 描く必要のある領域。まだ何もないならば空。
    /// </summary>
    private RectangleF[] needtoDrawAreas = new RectangleF[0];

    /// <summary>
    /// Uses the same merge rule as ChildScreen: an area already covered is ignored, stored areas
    /// inside the new one are dropped. Nothing is forwarded, since this is the root.
    /// </summary>
    public void AddNeedtoDrawArea(RectangleF addArea) {
      /// 今追加しようとしている描く必要がある手前の領域が、
      /// すでに描く必要のある領域の中に含まれているのか判定する。
      
      
      /// すでに含まれているならば追加しない。
      foreach (RectangleF area in needtoDrawAreas)
        if (area.Contains(addArea))
          return;

      /// 1つ目の段階をクリアしたものは、新しく追加する領域であるのだ
      Queue<RectangleF> theQueue = new Queue<RectangleF>();

      /// 二つ目の段階は、親の画面の描く必要がある領域とするか判定する。
      /// 後で親の描く領域に追加する。
      foreach (RectangleF area in needtoDrawAreas)
        if (!addArea.Contains(area))
          theQueue.Enqueue(area);
      theQueue.Enqueue(addArea);

      /// 親が管理してる描く必要のある部分の領域を消しさる。
      needtoDrawAreas = null;
      needtoDrawAreas = new RectangleF[theQueue.Count];
      for (int i = 0; i < needtoDrawAreas.Length; i++)
        needtoDrawAreas[i] = theQueue.Dequeue();
      theQueue.Clear();
      theQueue = null;
    }

    /// <summary>
    /// Every mouse handler here is empty, so events that land on the root have no effect.
    /// </summary>
    public void OnMousePress() {
      // 今は何もしない。キーボードを何かの拍子で食べちまった時に動作するそうな。
    }
    public void OnMouseDown(MouseEventArgs e) {
    }
    public void OnMouseUp(MouseEventArgs e) {
    }
    public void OnMouseMove(MouseEventArgs e) {

    }
    public void OnMouseLeave() {
    }
    public void OnMouseEnter() { 
    }
    public void OnMouseHover() {
    }
    public void OnMouseWheel() {
    }
  }
}
