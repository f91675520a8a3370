/*
 * Reads a whole text file into a string, or loads a bitmap, straight from a path. It can also hold
 * a base address that only the private helpers use. GetFileAddress joins that address to a path
 * with forward slashes. IsFileExist checks either a local file or whether that address opens
 * through WebClient.
 */
using System;

namespace NoJava2Lib.FileAccess
{
  /// <summary>
  /// ファイル操作の中で読み込む作業をする。
  /// </summary>
  public class FileReader
  {
    public FileReader() { }
    public FileReader(string currentURL) : this() {
      this.currentURL = currentURL;
    }

    private string currentURL;

    private string GetFileAddress(string filepath) {
      if (currentURL == null || currentURL == String.Empty)
          return filepath;

      // With a base of "base" and the path "img\a.png", the result is "base/img/a.png", because
      // backslashes are turned into forward slashes.
      return currentURL + "/" + filepath.Replace("\\", "/");
    }

    private bool IsFileExist(string filePath, bool isLocal) {
      if (isLocal)
        return System.IO.File.Exists(filePath);
      else {
        try {
          using (System.Net.WebClient wc = new System.Net.WebClient()) {
            string fileURL = GetFileAddress(filePath);
            using (System.IO.Stream stream = wc.OpenRead(fileURL)) {
              return stream.CanRead;
            }
          }
        }
        catch {
          // Any failure while opening the remote address, such as a missing file or a bad address,
          // comes back as false instead of an exception.
          return false;
        }
      }
    }

    /// <summary>
    /// テキストファイルを読み込む。
    /// </summary>
    /// <param name="filePath"></param>
    public string ReadTextFile(string filePath) {
      string fileString;
      // The reader is disposed before returning, so the file handle is released even though the
      // text is kept.
      using (System.IO.StreamReader sr = new System.IO.StreamReader(filePath))
        fileString = sr.ReadToEnd();

      return fileString;
    }

    /// <summary>
    /// 画像ファイルを読み込む
    /// </summary>
    /// <param name="filePath"></param>
    public System.Drawing.Bitmap ReadImageFile(string filePath) {
      return new System.Drawing.Bitmap(filePath);
    }
  }
}
