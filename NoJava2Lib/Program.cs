/*
 * Entry point. It loads the script named by the first argument, builds the window, runs every
 * queued order and then starts the message loop.
 */
using System;
using System.Windows.Forms;

namespace NoJava2Lib
{
  class Program
  {
    /// <summary>
    /// スクリプトを読み、ゲーム画面を作り、すべての命令を実行してから画面を開く。
    /// </summary>
    [STAThread]
    static void Main(string[] args) {
      ScriptReader scriptReader = new ScriptReader(args[0]);
      GUI.GameForm form = new GUI.GameForm(scriptReader);
      while (scriptReader.Read()) { }
      Application.Run(form);
    }
  }
}
