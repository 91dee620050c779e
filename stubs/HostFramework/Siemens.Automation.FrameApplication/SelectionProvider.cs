// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication
{
    /// <summary>A selection of the frame: the selected object and the object worked on.</summary>
    public class SelectionProvider : Siemens.Automation.CommonServices.SelectionProviderBase
    {
        public SelectionProvider(object primarySelection, object workedOnObject)
        {
            SetSelection(primarySelection, workedOnObject, new[] { primarySelection });
        }
    }
}
