using System;
using System.Collections.Generic;
using NoJava2Lib.FileAccess;

namespace NoJava2Lib
{
  /// <summary>
  /// 基礎となるクラス。
  /// </summary>
  public abstract class GameObject
  {
    public enum GameObjectType
    {
      GameObject = 0x0000,
      _ScriptReader = 0xFF00,
    };
    [Serializable]
    public class SaveData { }

    public delegate void OnLoaded();

    /// <summary>
    /// 識別用の名前。
    /// </summary>    
    private string name;
    public string Name { get { return name; } }
    private int type;

    protected static FileReader fileReader;

    /// <summary>
    /// このオブジェクトの持ち主。
    /// 例.
    /// プレイヤー。
    /// このプレイヤーが作る発射されるもの等。
    /// このプレイヤーが削除された時に位置するオブジェクト等。
    /// </summary>
    private GameObject owner;
    /// <summary>
    /// Setting an owner detaches this object from its previous owner before registering with the
    /// new one, so it is listed as a child in only one place. Null only detaches it.
    /// </summary>
    public GameObject Owner { set {
        if (owner != null) { owner.DisregisterChild(this); }
        owner = value;
        if (owner != null) { owner.RegisterChild(this); }
      } 
    }

    /// <summary>
    /// Child list grows and shrinks by copying into a new array; null means the object has never
    /// had a child.
    /// </summary>
    private GameObject[] childs;

    #region イベント
    public event EventHandler Discreating;
    #endregion

    #region メソッド
    /// <summary>
    /// コンストラクタ。
    /// </summary>
    /// <param name="name"></param>
    public GameObject(string name) {
      this.name = name;
      SetType();
    }

    /// <summary>
    /// 命令を受け取り、処理する命令。
    /// </summary>
    /// <param name="orderContents">命令内容</param>
    public virtual void TakeOrder(string[] orderContents) {
      // Only the first element picks the command; an unknown command throws rather than being
      // ignored.
      switch (orderContents[0]) {
        /// このオブジェクトを消去する。
        case "Discreate": Discreate(); break;
        /// 未定義の命令が来た時のやつ。
        default: throw new Exception("未知の注文内容");
      }
    }

    /// <summary>
    /// 引数に指名されたオブジェクトを検索する。
    /// </summary>
    /// <param name="name"></param>
    public GameObject SearchObject(string name) {
      // Depth-first search: this object first, then each child's subtree in registration order, so
      // the first match found wins when names repeat.
      GameObject result = this;

      // 自分が探している名前と等しいならば
      if (Name == name)
        result = this;
      else {
        // 子供が存在しないならば
        if (childs == null || childs.Length == 0)
          result = null;
        else {
          foreach (GameObject child in childs) {
            result = child.SearchObject(name);
            // 子供に検索対象がいたならば
            if (result != null)
              break;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// 子供に指定したオブジェクトを登録する。
    /// </summary>
    /// <param name="registerChild">子供にしたいオブジェクト</param>
    public virtual void RegisterChild(GameObject registerChild) {
      // Appending copies the whole array, so each registration costs time proportional to the
      // current child count.
      if (childs == null) {
        childs = new GameObject[1];
        childs[0] = registerChild;
      } else {
        GameObject[] newChilds = new GameObject[childs.Length + 1];
        childs.CopyTo(newChilds, 0);
        newChilds[newChilds.Length - 1] = registerChild;
        childs = null;
        childs = newChilds;
      }
    }
    /// <summary>
    /// このオブジェクトの子供を消去する
    /// </summary>
    /// <param name="disregisterChild">子供の為の行列からさようならしたい子供。</param>
    public virtual void DisregisterChild(GameObject disregisterChild) {
      try {
        if (childs == null) 
          throw new Exception("あら、子供がいる歳に見えて？");

        bool found = false;
        foreach (GameObject objectChild in childs) {
          if (objectChild == disregisterChild) {
            found = true;
            break;
          }
        }
        if (!found)
          throw new Exception("あなたなんてうちの子じゃありません");

        // The copy skips exactly one matching entry; the check above guarantees it is present, so
        // the new array is one shorter.
        GameObject[] newChilds = new GameObject[childs.Length - 1];
        for (int i = 0, j = 0; j < newChilds.Length; i++, j++) {
          if (childs[i] == disregisterChild)
            i++;
          newChilds[j] = childs[i];
        }
        childs = null;
        childs = newChilds;
      } catch (Exception e) {
        throw e;
      }
    }

    /// <summary>
    /// ゲーム上での状態を記録。
    /// </summary>
    public virtual void Save() {}

    /// <summary>
    /// GameObjectの読み込み。
    /// </summary>
    /// <param name="onLoadedFunctions"></param>
    public virtual void Load(Stack<OnLoaded> onLoadedFunctions) {}

    /// <summary>
    /// Derived classes override this to record their own type; it runs from the base constructor,
    /// before the derived constructor body.
    /// </summary>
    protected virtual void SetType() { type = (int)GameObjectType.GameObject; }

    /// <summary>
    /// このオブジェクトを消去するメソッド。
    /// このクラスを継承する際には、かならず
    /// このメソッド{
    /// base.Discreate();
    /// }
    /// として呼び出す。
    /// </summary>
    protected virtual void Discreate() {
      if (Discreating != null)
        Discreating(this, EventArgs.Empty);
      if (owner != null) {
        owner.DisregisterChild(this);
        owner = null;
      }
    }
    #endregion
  }
}
