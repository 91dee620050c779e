// Part of the stand-in for the host framework.
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;

namespace Siemens.Automation.FrameApplication.ControlCommandRouting
{
    public class ControlCommandMediator : ICommandTarget
    {
        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi) => m_Target != null && m_Target.UpdateCommandUI(command, updateUi);

        public CommandResult Execute(ICommand command) => m_Target?.Execute(command);

        public string CreateMacro(ICommand command) => m_Target?.CreateMacro(command);

        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText) { simpleDescription = default; detailedDescription = default; tooltipText = default; m_Target?.GetDescription(command, out simpleDescription, out detailedDescription, out tooltipText); }

        public bool IsResponsible(ICommand command) => m_Target != null && m_Target.IsResponsible(command);

        public TargetUndoBehavior GetUndoBehavior(ICommand command) => m_Target != null ? m_Target.GetUndoBehavior(command) : default(TargetUndoBehavior);

        private readonly ICommandTarget m_Target;

        public ControlCommandMediator(Control control, IWorkingContext workingContext, ICommandTarget target)
        {
            Control = control;
            WorkingContext = workingContext;
            m_Target = target;
        }

        public Control Control { get; }

        public IWorkingContext WorkingContext { get; }

        public ControlCommandMediator(Control control, IWorkingContext workingContext) : this(control, workingContext, null)
        {
        }
    }
}
