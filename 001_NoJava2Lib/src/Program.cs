namespace NoJava2Lib
{
  class Program
  {
    /// <summary>
    /// Empty entry point; the program exits as soon as it starts.
    /// </summary>
    static void Main() {
      return;
    }
  }
}
