// Part of the stand-in for the host framework.
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;

namespace Siemens.Automation.FrameApplication.ControlCommandRouting
{
    /// <summary>Routes the commands of a control to its command target.</summary>
    public class ControlCommandMediator : ICommandTarget
    {
        private readonly ICommandTarget m_Target;

        public ControlCommandMediator(Control control, IWorkingContext workingContext, ICommandTarget target)
        {
            Control = control;
            WorkingContext = workingContext;
            m_Target = target;
        }

        public ControlCommandMediator(Control control, IWorkingContext workingContext) : this(control, workingContext, null)
        {
        }

        public Control Control { get; }

        public IWorkingContext WorkingContext { get; }

        public bool IsResponsible(ICommand command) => m_Target?.IsResponsible(command) ?? false;

        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi) => m_Target?.UpdateCommandUI(command, updateUi) ?? false;

        public CommandResult Execute(ICommand command) => m_Target?.Execute(command);

        public TargetUndoBehavior GetUndoBehavior(ICommand command) => m_Target?.GetUndoBehavior(command) ?? TargetUndoBehavior.None;

        public string CreateMacro(ICommand command) => m_Target?.CreateMacro(command);

        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            simpleDescription = null;
            detailedDescription = null;
            tooltipText = null;
            m_Target?.GetDescription(command, out simpleDescription, out detailedDescription, out tooltipText);
        }
    }
}
