// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.UI.Controls.PropertyViewControl;

namespace Siemens.Automation.FrameApplication.PropertyEditor
{
    /// <summary>
    /// The inspector: the target of the command Application.ShowProperties. It shows the properties of the command's
    /// first object in its property tabs, each tab's view (a view the view manager defines, with its domain logic) in a
    /// frame of an own frame group, updated to a selection of the object, and selects in it what the command's
    /// <see cref="ShowPropertyViewInfo"/> names.
    /// </summary>
    public class Inspector : StandInDlc, ICommandTarget
    {
        public const string ShowPropertiesCommandId = "Application.ShowProperties";

        private const string ViewManagerId = "Siemens.Automation.FrameApplication.ViewManager";

        private static readonly List<string> s_Tabs = new List<string>();

        /// <summary>Adds a property tab (the id of its view in the view manager), as the host's tab registrations do.</summary>
        public static void DefineTab(string viewId)
        {
            if (!s_Tabs.Contains(viewId))
            {
                s_Tabs.Add(viewId);
            }
        }

        /// <summary>The frames of the tabs shown last.</summary>
        public List<ViewFrame> Frames { get; } = new List<ViewFrame>();

        /// <summary>The frame group of the tabs shown last (it holds their domain logics).</summary>
        public EditorFrameGroup FrameGroup { get; private set; }

        /// <summary>The object whose properties are shown, and what was asked to be selected.</summary>
        public object ShownObject { get; private set; }

        public ShowPropertyViewInfo ShownInfo { get; private set; }

        public bool IsResponsible(ICommand command) => command?.CommandID == ShowPropertiesCommandId;

        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi) => IsResponsible(command);

        public CommandResult Execute(ICommand command)
        {
            object shown = command.CommandObjects?.Cast<object>().FirstOrDefault();
            if (shown == null || !(WorkingContext.DlcManager.Load(ViewManagerId) is ViewManagerStandIn manager))
            {
                return command.CommandResult = new CommandResult(CommandReturnCodes.DidNothing);
            }
            command.Arguments.TryGetValue(ShowPropertyViewInfo.ArgumentKey, out object info);
            ShownObject = shown;
            ShownInfo = info as ShowPropertyViewInfo;
            Frames.Clear();
            FrameGroup = (EditorFrameGroup)manager.CreateEditorFrameGroup();
            var selection = new SelectionProvider(shown, shown);
            foreach (string tab in s_Tabs)
            {
                var frame = (ViewFrame)FrameGroup.Show(tab, selection);
                (frame.View as IPropertyPageTab)?.UpdatePropertyPage(selection, WorkingContext);
                if (frame.FrameControl != null && frame.View is IPropertyViewSelectionSupporter selectable)
                {
                    selectable.Select(ShownInfo?.SelectionInfo);
                }
                Frames.Add(frame);
            }
            return command.CommandResult = new CommandResult(CommandReturnCodes.Ok);
        }

        public TargetUndoBehavior GetUndoBehavior(ICommand command) => TargetUndoBehavior.None;

        public string CreateMacro(ICommand command) => null;

        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            simpleDescription = null;
            detailedDescription = null;
            tooltipText = null;
        }
    }
}
