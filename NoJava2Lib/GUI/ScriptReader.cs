/*
 * Declares an empty class that has no members.
 */
using System.Windows.Forms;

namespace NoJava2Lib.GUI
{
  class ScriptReader
  {
  }
}
