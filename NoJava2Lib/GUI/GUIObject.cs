/*
 * Base for screens on the form. Beside the general child list of GameObject, it keeps a second
 * array holding only the children that are screens, in the order they were registered. It also
 * handles the "Picture" script order: it loads an image through the shared fileReader and builds a
 * PictureScreen on top of this object. Every other order is passed to GameObject.
 */
using NoJava2Lib.GUI.OnForms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace NoJava2Lib.GUI
{
  class GUIObject : GameObject
  {
    public GUIObject(string name) : base(name) { }
    
    /// <summary>
    /// ChildScreen fills its canvas with this colour inside the dirty clip before drawing its
    /// picture over it.
    /// </summary>
    protected static Color transparencyKey = Color.FromArgb(255, 255, 0);

    /// <summary>
    /// 子供群
    /// 子供のうちの画面。登録された順に描き、後のものほど手前にある。
    /// </summary>
    protected IChildScreen[] childs;

    public override void RegisterChild(GameObject registerChild) {
      base.RegisterChild(registerChild);
      IChildScreen childScreen = registerChild as IChildScreen;
      if (childScreen != null)
        childs = (childs ?? new IChildScreen[0]).Concat(new[] { childScreen }).ToArray();
    }

    public override void DisregisterChild(GameObject disregisterChild) {
      base.DisregisterChild(disregisterChild);
      // Removal compares references and leaves a null array as null, so removing a child that is
      // not a screen does not change this list.
      if (childs != null)
        childs = childs.Where(child => child != disregisterChild).ToArray();
    }

    /// <summary>
    /// Picture,名前,画像ファイル,x,y,拡大x,拡大y,不透明度 で、この画面の上に画像の画面を作る。
    /// </summary>
    public override void TakeOrder(string[] orderContents) {
      switch (orderContents[0]) {
        case "Picture":
          // The fields after "Picture" are name, image file, x, y, zoom x, zoom y and opacity. For
          // example, "Picture,p1,a.png,10,20,2,2,0.5" places a.png at (10,20), doubled on each
          // axis, at half opacity. float.Parse throws on any field that is not a number.
          new PictureScreen(orderContents[1], (IParentScreen)this,
            new ProjectionData(fileReader.ReadImageFile(orderContents[2])),
            new PointF(float.Parse(orderContents[3]), float.Parse(orderContents[4])),
            new PointF(float.Parse(orderContents[5]), float.Parse(orderContents[6])),
            float.Parse(orderContents[7]));
          break;
        default: base.TakeOrder(orderContents); break;
      }
    }
  }
}
