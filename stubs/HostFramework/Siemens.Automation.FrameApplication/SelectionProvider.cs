// Part of the stand-in for the host framework.
namespace Siemens.Automation.FrameApplication
{
    /// <summary>A selection of the frame: the selected object and the object worked on.</summary>
    public class SelectionProvider : ISelectionProvider
    {
        public SelectionProvider(object primarySelection, object workedOnObject)
        {
            PrimarySelection = primarySelection;
            WorkedOnObject = workedOnObject;
        }

        public object PrimarySelection { get; }

        public object DomainSelection => null;

        public object WorkedOnObject { get; }
    }
}
