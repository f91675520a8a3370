namespace NoJava2Lib.GUI.OnForms
{
  class MouseCapture
  {
    IScreen screen;
    /// <summary>
    /// Handler with no body; it does nothing.
    /// </summary>
    public void OnGetMouseEvent() { }
  }
}
