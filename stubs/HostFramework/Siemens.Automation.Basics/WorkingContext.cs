// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    /// <summary>The stand-in's working context: it owns one DLC manager.</summary>
    public class WorkingContext : IWorkingContext
    {
        public WorkingContext(IWorkingContext parent = null)
        {
            Parent = parent;
            DlcManager = new DlcManager(this);
        }

        public IDlcManager DlcManager { get; }

        public IWorkingContext Parent { get; }

        public DlcResolver DlcResolver => new DlcResolver(this);
    }
}
