namespace Siemens.Welrator.Tech.Framework.Editor
{
  /// <summary>
  /// The frame an editor view is shown in; the view reads whether it is visible.
  /// </summary>
  public class TfpViewFrame
  {
    public bool Visible { get; set; }

    public string Caption { get; set; }

    /// <summary>Brings the frame to the front (or sends it back).</summary>
    public void Activate(bool activate)
    {
      Visible = activate || Visible;
    }
  }
}
