/*
 * Root of the object tree, named "_ルート". It reads a script file into a queue of orders, one per
 * line. Read runs one order at a time: it finds the target by name in the tree and passes it the
 * remaining fields. The constructor also creates the shared fileReader that GUIObject uses to load
 * images, so this object must exist before any "Picture" order runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NoJava2Lib
{
  class ScriptReader : GameObject
  {
    public static string[] OrderSeparator = { "," };

    Queue<NoJava2Lib.Scripts.Order> orders;

    /// <summary>
    /// コンストラクタ
    /// 
    /// &---GameObjects
    ///      &---GameObject
    ///      &---...
    ///      &---GameObject
    ///      &---ScriptReader	←いまここ作ってる
    ///           |<Order
    ///           |<Order
    ///           |<Order
    ///           |<Order
    /// </summary>
    /// <param name="filePath"></param>
    public ScriptReader(String filePath) : base("_ルート") {
      orders = new Queue<NoJava2Lib.Scripts.Order>();

      /// 使用する予定のファイルリーダーを作る。
      fileReader = new FileAccess.FileReader();

      // A relative path is resolved against the current working directory.
      string script = fileReader.ReadTextFile(filePath);
      AddOrders(script);
    }

    /// <summary>
    /// 命令を1つ読み込んで実行する。
    /// </summary>
    /// <returns></returns>
    public bool Read() {
      if (orders.Count <= 0)
        return false;

      NoJava2Lib.Scripts.Order readOrder = orders.Dequeue();
      // The search is depth-first from this root and the first match wins, so only objects
      // attached under the root, such as "_画面", can be reached.
      GameObject exeObject = SearchObject(readOrder.Name);
      if (exeObject == null)
        throw new Exception("指定されたオブジェクトが存在しません");

      exeObject.TakeOrder(readOrder.Content);
      return true;
    }

    /// <summary>
    /// 命令を追加する。
    /// </summary>
    /// <param name="addOrders"></param>
    private void AddOrders(string addOrders) {
      //テキストにする。
      StringReader reader = new StringReader(addOrders);
      using (reader) {
        string line;
        while ((line = reader.ReadLine()) != null) {
          // The text before the first comma names the target. "_画面,Picture,p1,a.png,0,0,1,1,1"
          // gives the target "_画面" and the fields ["Picture","p1","a.png","0","0","1","1","1"]. A
          // line with no comma makes Substring throw.
          string orderName = line.Substring(0, line.IndexOf(OrderSeparator[0]));
          line = line.Remove(0, line.IndexOf(OrderSeparator[0]) + 1);
          // RemoveEmptyEntries drops empty fields, so "a,,b" gives two fields, and every later
          // field moves back one position.
          string[] orderContents = line.Split(OrderSeparator, StringSplitOptions.RemoveEmptyEntries);

          orders.Enqueue(new NoJava2Lib.Scripts.Order(orderName, orderContents));
        }
      }
    }

    public override void TakeOrder(string[] orderContents) {
      // Only GameObject's own orders are handled, so "Discreate" works here and anything else
      // throws.
      base.TakeOrder(orderContents);
    }

    private void MakeForm(string scriptFilePath) { }
  }
}
