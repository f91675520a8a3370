/*
 * Abstract screen drawn inside a parent screen. It owns an off-screen canvas the size of its
 * source picture, a position in parent coordinates, a zoom for each axis and an opacity. Dirty
 * rectangles are kept in its own coordinates, and each new one is also scaled, offset and sent to
 * the parent, so a change climbs up to the root Screen. Draw repaints the canvas only inside its
 * dirty areas: first the fill colour, then the picture, then child screens. It then composites the
 * canvas into the parent's Graphics and clears the dirty list. Mouse hit testing maps the pointer
 * into local coordinates and asks the topmost child first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace NoJava2Lib.GUI.OnForms
{
  /// <summary>
  /// 子供の画面。
  /// 親の画面上には子供の画面しか描かない。
  /// 子供の画面すら親の画面に埋め込まれるかもしれない。
  /// </summary>
  abstract class ChildScreen : GUIObject, IChildScreen, IParentScreen
  {
    #region フィールド
    #region 変形するためのデータ
    /// <summary>
    /// Scale on each axis from own pixels to parent coordinates. Drawing multiplies by it and hit
    /// testing divides by it.
    /// </summary>
    private PointF zoom;
    /// <summary>
    /// Put into the colour matrix as the alpha scale: 1 leaves pixels as they are, and 0 makes the
    /// canvas invisible.
    /// </summary>
    private float opacity;
    #endregion
    #region 画面のパラメータ
    /// <summary>
    /// マウスが侵入した時、捕まえることができるかどうか
    /// </summary>
    private bool IsMouseEnable;
    
    private PointF location;
    /// <summary>
    /// 親の座標から見た座標。
    /// そのため、送られてくるマウスの座標+"この画面の座標"で、
    /// 親からのマウスの座標を測ることになる。
    /// </summary>
    public PointF Location { get { return location; } }

    /// <summary>
    /// Unscaled size, taken from the source picture; the space it takes in the parent is this times
    /// zoom.
    /// </summary>
    private SizeF size;
    
    /// <summary>
    /// Dirty areas in this screen's own coordinates; null after each draw, which counts as empty.
    /// </summary>
    protected RectangleF[] needtoDrawAreas;

    /// <summary>
    /// When set, a hit must also fall inside this path, in local coordinates.
    /// </summary>
    protected GraphicsPath graphicsPath;

    /// <summary>
    /// お絵かき用のキャンバス。
    /// </summary>
    protected Bitmap picture;
    #endregion
    #region 関連する親、子供データ
    /// <summary>
    /// 親
    /// </summary>
    protected IParentScreen parent;

    #endregion
    #region 描画のためのデータ

    private IProjectionData projectionData;
    #endregion
    #endregion
    #region 継承した抽象メソッド
    public SizeF Size { get { return size; } }

    public abstract void OnMousePress();
    public abstract void OnMouseDown(MouseEventArgs e);
    public abstract void OnMouseUp(MouseEventArgs e);
    public abstract void OnMouseMove(MouseEventArgs e);
    public abstract void OnMouseLeave();
    public abstract void OnMouseEnter();
    public abstract void OnMouseHover();
    public abstract void OnMouseWheel();
    #endregion
    #region コンストラクタ
    /// <summary>
    /// パラメータを忘れたクラスを作ってはならない!
    /// 描く範囲等の為のパラメーターがない!!
    /// ということで、封印じゃ。
    /// </summary>
    /// <param name="name"></param>
    public ChildScreen(string name) : base(name) { }

    /// <summary>
    /// 描く範囲等の為のパラメーターを揃えて作る。
    /// 大きさは基礎となる描写の大きさで、親の子供となり、自分の全体を描く必要のある領域とする。
    /// </summary>
    public ChildScreen(string name, IParentScreen parent, IProjectionData projectionData,
        PointF location, PointF zoom, float opacity, bool isMouseEnable) : this(name) {
      // The parent must be stored before the AddNeedtoDrawArea call at the end, because that call
      // forwards to the parent.
      this.parent = parent;
      this.projectionData = projectionData;
      this.location = location;
      this.zoom = zoom;
      this.opacity = opacity;
      IsMouseEnable = isMouseEnable;
      // The canvas and the size both come from the source picture, so the canvas maps 1:1 onto the
      // picture before zoom.
      size = projectionData.Picture.Size;
      picture = new Bitmap(projectionData.Picture.Width, projectionData.Picture.Height);
      // The Owner setter registers this object with the parent, which puts it last in the parent's
      // screen list, on top. The cast throws if the parent is not a GameObject.
      Owner = (GameObject)parent;
      // Marking the whole area dirty makes the first Draw paint the full canvas.
      AddNeedtoDrawArea(new RectangleF(new PointF(0, 0), size));
    }

    /// <summary>
    /// 子供が親に要請する領域。
    /// </summary>
    public void AddNeedtoDrawArea(RectangleF addArea) {
      /// 今追加しようとしている描く必要がある手前の領域が、
      /// すでに描く必要のある領域の中に含まれているのか判定する。
      
      
      /// すでに含まれているならば追加しない。まだ何もないならば空とする。
      if (needtoDrawAreas == null)
        needtoDrawAreas = new RectangleF[0];
      // If an existing area already covers the new one, the method returns early and the parent is
      // not told. For example, with (0,0,100,100) already stored, adding (10,10,20,20) changes
      // nothing.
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
      // Stored areas that lie wholly inside the new one are dropped; areas that only partly
      // overlap stay. Adding (0,0,100,100) over a stored (10,10,20,20) leaves just the new
      // rectangle.
      theQueue.Enqueue(addArea);

      /// 親が管理してる描く必要のある部分の領域を消しさる。
      needtoDrawAreas = null;
      needtoDrawAreas = new RectangleF[theQueue.Count];
      for (int i = 0; i < needtoDrawAreas.Length; i++)
        needtoDrawAreas[i] = theQueue.Dequeue();
      // After the list is rebuilt, the new area is mapped to parent coordinates and forwarded.
      // With location (50,20) and zoom (2,2), the local (10,10,5,5) becomes (70,40,10,10).
      theQueue.Clear();
      theQueue = null;

      /// 自分の描く必要のある部分の領域を、親の領域から見た座標に変形して親に渡す。
      parent.AddNeedtoDrawArea(new RectangleF(
        new PointF(location.X + addArea.Location.X * zoom.X, location.Y + addArea.Location.Y * zoom.Y), 
        new SizeF(addArea.Width * zoom.X, addArea.Height * zoom.Y)));
    }

    /// <summary>
    /// 消える時、自分がいた場所を親に描き直させる。
    /// </summary>
    protected override void Discreate() {
      // base.Discreate detaches this object from its owner, but the parent field is kept, so the
      // parent can still be told below.
      base.Discreate();
      // The whole scaled space this screen took is marked dirty in the parent, so the parent
      // repaints what was under it.
      parent.AddNeedtoDrawArea(new RectangleF(location, new SizeF(size.Width * zoom.X, size.Height * zoom.Y)));
    }
    #endregion
    #region GUIの根幹
    /// <summary>
    /// The pointer arrives in parent coordinates. With location (50,20) and zoom (2,2), the parent
    /// point (70,40) becomes the local point (10,10).
    /// </summary>
    public IScreen GetMouseContainScreen(PointF mousePosition) {
      /// マウスの場所を、この画面から見た値に変換。
      PointF localMousePosition = new PointF(
        (mousePosition.X - location.X) / zoom.X,
        (mousePosition.Y - location.Y) / zoom.Y);

      /// この画面でも、描いた時よりも小さかった画面でも。なぜかマウスが指している
      if (!new RectangleF(new PointF(0, 0), size).Contains(localMousePosition) ||
          (graphicsPath != null && !graphicsPath.IsVisible(localMousePosition)))
        return null;

      IScreen containScreen = null;
      /// 描いた方が奥にあるので
      if (childs != null) {
        // Children are tested from the last one registered, the one drawn on top, and they get
        // local coordinates, which are their parent's coordinates.
        for (int i = childs.Length - 1; i >= 0; i--) {
          if ((containScreen = childs[i].GetMouseContainScreen(localMousePosition)) != null)
            return containScreen;
        }
      }
      // If no child takes the point, a screen that accepts the mouse returns itself. A screen that
      // does not returns null, so the caller goes on to screens below it or to the parent.
      if (IsMouseEnable)
        return this;

      return null;
      /// 自分が含まれている画面で、マウスが反応できない。
      /// しかし、自分の親が場所が含まれている画面なら、親は捕まえられる。

      /// 自分だけ含まれているパターンは存在しない。
      /// 親が消えたら子供は消える。
      /// 
      /// ここを変形してしまうと、例えば子供が親をはみ出し、
      /// 描く時に親の場所にはみ出そうと書いている子供の部分を見つけられず、
      /// マウスが描けるのに捕まえてくれないという事態になる可能性が?
    }
    /// <summary>
    /// drawAreas are in the caller's coordinates, so each one is compared with this screen's scaled
    /// space in the parent.
    /// </summary>
    public void Draw(Graphics graphics, RectangleF[] drawAreas) {
      foreach (RectangleF area in drawAreas) {
        /// この画面に描く必要のある描く領域が1つでもある時
        /// (そのために彼女らはこの手前の画面ごとに
        /// 一生懸命役割を果たしている)
        if (area.IntersectsWith(
          new RectangleF(location, new SizeF(size.Width * zoom.X, size.Height * zoom.Y)))) {
          /// 自分の部分に描くべき領域がある
          if (needtoDrawAreas != null) {
            // The canvas is repainted only when this screen has its own dirty areas; otherwise the
            // last canvas is composited again.
            using (Graphics g = Graphics.FromImage(picture)) {
              // Clipping to the union of dirty areas limits the repaint to just those areas; the clip
              // starts empty, as a union with the default infinite clip would stay infinite.
              g.SetClip(RectangleF.Empty);
              foreach (RectangleF needDraw in needtoDrawAreas) {
                g.SetClip(needDraw, CombineMode.Union);
              }

              // The fill and the picture only change pixels inside the clip, so the rest of the
              // canvas keeps its earlier contents.
              using (SolidBrush brush = new SolidBrush(GUIObject.transparencyKey))
                g.FillRectangle(brush, new Rectangle(new Point(0, 0), picture.Size));
              g.DrawImage(projectionData.Picture, 0, 0);

              /// 一生懸命キャンバスを描いた後で、
              /// 自分が描くべき領域をもう一度みんなに描かせる。

              /// くねったコード。
              if (childs != null)
                foreach (IChildScreen child in childs)
                  child.Draw(g, needtoDrawAreas);
            }
          }

          using (ImageAttributes atts = new ImageAttributes()) {
            /// 半透明(っぽいもん)を加える
            ColorMatrix matrix = new ColorMatrix();
            // Matrix33 scales alpha; opacity 0.5 halves every pixel's alpha when the canvas is
            // drawn.
            matrix.Matrix33 = opacity;
            atts.SetColorMatrix(matrix);
            /// 自分が描くべき領域を終えた後は、変更されて戻るかもしれない。
            PointF[] corners = {
              new PointF(location.X, location.Y),
              new PointF(location.X + size.Width * zoom.X, location.Y),
              new PointF(location.X, location.Y + size.Height * zoom.Y),
            };
            // The three corners are upper-left, upper-right and lower-left, as DrawImage expects.
            graphics.DrawImage(picture, corners,
              new RectangleF(new PointF(0, 0), size), GraphicsUnit.Pixel, atts);
          }

          // Once cleared, later areas in the same loop only composite the canvas again without
          // repainting it. AddNeedtoDrawArea treats null as empty.
          needtoDrawAreas = null;
          /// 自分の描くべき領域待ってる子供がもはやいないので手間をかけてはいけない。
        }
      }
    }
    #endregion
  }
}
