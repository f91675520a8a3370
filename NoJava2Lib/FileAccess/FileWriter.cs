/*
 * Writes a queue of save records to a file with BinaryFormatter. FileMode.Create replaces any file
 * already at that path, or makes a new one.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace NoJava2Lib.FileAccess
{
  /// <summary>
  /// ファイルに書き込む操作
  /// </summary>
  public class FileWriter
  {
    /// <summary>
    /// このゲームの状態をファイルに書き出す。
    /// </summary>
    /// <param name="saveDatas"></param>
    public void WriteGameObjectSaveData(Queue<GameObject.SaveData> saveDatas, string filePath) {
      using (FileStream stream = new FileStream(filePath, FileMode.Create))
        new BinaryFormatter().Serialize(stream, saveDatas);
    }
  }
}
