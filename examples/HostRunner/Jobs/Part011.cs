/*
 * Registers the technology-module services in the host and defines jobs T1 to T13, which drive a
 * high-speed counter or SSI encoder module and report each result as text lines joined by
 * newlines. Every job runs Prepare first, most of them through Module, which also looks the module
 * up by name. Prepare's static registrations must be in place before any DlcManager.Load, because
 * the jobs reach the main providers, parameter model, editors, compiler, print extractor and
 * search provider only through those loads. Editor jobs open editors through the command
 * processor. They then find the new frame group by comparing the view manager's group count before
 * and after the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ReleaseManagement;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.SearchReplace.BL;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.Framework.BusinessLogic;
using Siemens.Welrator.Tech.Framework.Common;
using Siemens.Welrator.Tech.Framework.Printing;
using Action = Siemens.Automation.ObjectFrame.Meta.Action;
using ViewAdapter = Siemens.Automation.UI.Controls.ViewAdapter;

namespace HostRunner.Jobs
{
    /// <summary>
    /// Jobs of part 011: the high-speed counter (HSC1500) and the SSI absolute encoder (SSIENC)
    /// technology modules, on a project with a controller holding one of each
    /// (part011.project.xml: Counter_1 and Encoder_1).
    /// </summary>
    internal static class Part011
    {
        /// <summary>
        /// Jobs compare these subtype strings with the module's Subtype attribute; T1, T8 and T9
        /// treat any module whose subtype is not HscSubtype as an SSI encoder.
        /// </summary>
        private const string HscSubtype = "DB.TO.TM.HSC1500";
        private const string SsiSubtype = "DB.TO.TM.SSIENC";
        private const string HscService = "Siemens.Welrator.Tech.TechModules.HSC1500.MainServiceProvider";
        private const string HscMain = "Siemens.Welrator.Tech.TechModules.HSC1500.Main";
        private const string SsiMain = "Siemens.Welrator.Tech.TechModules.SSIENC.Main";

        /// <summary>
        /// Type GUIDs handed to the add-new support in T1, keyed by subtype; a subtype missing from
        /// the map leaves the GUID at Guid.Empty.
        /// </summary>
        private static readonly Dictionary<string, Guid> s_TypeGuids = new Dictionary<string, Guid>
        {
            { HscSubtype, new Guid("82E9AFA2-F515-4D6A-A493-77C167E67D51") },
            { SsiSubtype, new Guid("BE3CBD08-D6CC-4C3A-8159-F44249C90AA3") }
        };

        /// <summary>
        /// The host's part for technology modules: the technological service knows which DLC serves
        /// which module, the block logic serves block interfaces and syntax checks, the view manager
        /// shows editors, and the project's objects live in one persistence.
        /// </summary>
        private static void Prepare(Host host)
        {
            // The counter's subtype is served by a dedicated service provider, while the encoder's
            // subtype is served by its main DLC itself.
            TechnologicalServiceStandIn.RegisterService(HscSubtype, HscService);
            TechnologicalServiceStandIn.RegisterService(SsiSubtype, SsiMain);
            PackageContainerService.Install("Siemens.Welrator.Tech.TechModules.V12.0.1.0", "1.0.1.0.0");
            CommandProcessor.RegisterTarget("Siemens.Welrator.Tech.TmBase.Editor.EditorController");
            DlcManager.Register("BlockLogic.SyntaxCheck", typeof(SyntaxCheck));
            DlcManager.Register("PlcLanguages.BlockLogic.DebugService", typeof(DebugService));
            DlcManager.Register("Siemens.Welrator.Lang.Utilities.IecplUtilities", typeof(IecplUtilitiesFacade));
            DlcManager.Register("Siemens.Automation.CommonServices.ReleaseManagement.PackageContainerService", typeof(Siemens.Automation.CommonServices.ReleaseManagement.ReleaseManagementService));
            // Every block given to the factory is cast to CoreObject, so any other block type
            // throws InvalidCastException; T6 reaches this factory through
            // GetBlockInterfaceService.
            BlockInterfaceUtility.Factory = block => new BlockInterface((CoreObject)block);
            // The version-3 output views are the output views, registered under a second id.
            var tech = typeof(Siemens.Welrator.Tech.Framework.Util).Assembly;
            // GetType is called with throwOnError true, so a view type missing from the assembly
            // fails Prepare at once instead of leaving a null registration.
            DlcManager.Register("Siemens.Welrator.Tech.TechModules.HSC1500.Editor.BehaviorDQ0View_V3", tech.GetType("Siemens.Welrator.Tech.TechModules.HSC1500.Editor.BehaviorDQ0View", true));
            DlcManager.Register("Siemens.Welrator.Tech.TechModules.HSC1500.Editor.BehaviorDQ1View_V3", tech.GetType("Siemens.Welrator.Tech.TechModules.HSC1500.Editor.BehaviorDQ1View", true));
            // The encoder shows the counter's hardware-interface and measurement views.
            DlcManager.Register("Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration.HardwareInterfaceView", tech.GetType("Siemens.Welrator.Tech.TechModules.HSC1500.Editor.HardwareInterfaceView", true));
            // The encoder's hardware-interface and measurement view ids resolve to the counter's
            // view types, so both modules show the same view classes.
            DlcManager.Register("Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration.MeasurementView", tech.GetType("Siemens.Welrator.Tech.TechModules.HSC1500.Editor.MeasurementView", true));
            // Set last, after all registrations, so business logic that reads the static
            // application working context sees the host's context.
            WorkingContext.ApplicationWorkingContextInBusinessLogic = host.WorkingContext;
        }

        /// <summary>
        /// Runs Prepare on every call, so the registrations repeat once per job. The module name
        /// comes from args[index], or Counter_1 when args is too short; for example, empty args
        /// with index 0 give Counter_1.
        /// </summary>
        private static CoreObject Module(Host host, string[] args, int index = 0)
        {
            Prepare(host);
            return host.Object(args.Length > index ? args[index] : "Counter_1");
        }

        /// <summary>
        /// The cast throws for an ICoreObject that is not a CoreObject, and the as-cast gives null
        /// when the attribute is missing or is not a string.
        /// </summary>
        private static string Subtype(ICoreObject coreObject) => ((CoreObject)coreObject).GetAttribute("Subtype") as string;

        [Job("T1", "<module> [copy name]   add-new support of the module's type, create and copy hooks")]
        private static object AddModule(Host host, string[] args)
        {
            CoreObject module = Module(host, args);
            // Any subtype other than the counter's, including null, selects the encoder's main
            // DLC.
            string mainId = Subtype(module) == HscSubtype ? HscMain : SsiMain;
            var main = (IServiceProvider)host.WorkingContext.DlcManager.Load(mainId);
            var addNew = (IAddNewTOSupport)main.GetService(typeof(IAddNewTOSupport));
            // A null key would make TryGetValue throw ArgumentNullException, so a missing subtype
            // is looked up as an empty string; with no match, typeGuid stays Guid.Empty.
            s_TypeGuids.TryGetValue(Subtype(module) ?? string.Empty, out Guid typeGuid);
            var element = new FilterElement(typeGuid);
            var lines = new List<string>
            {
                "type " + addNew.GetTOType(element),
                "description " + addNew.GetTOLongDescription(element),
                "icon " + (addNew.GetTOTypeIcon(element) != null ? "yes" : "none"),
                "available " + addNew.IsTOFeatureAvailable(module.GetTarget(), element)
            };
            // The create hook runs only when the main provider implements it. The package support
            // is added to the module before the hook runs, so the packages the hook registers can
            // be read back afterwards.
            if (main is IIECPLCreateHook createHook)
            {
                var packages = new PackageContainerSupport();
                module.AddService(typeof(IPackageContainerSupport), packages);
                createHook.OnCreate(new IecplBlock(module, host.FeedbackService.DefaultContext), HookingContext.Creating);
                lines.Add("packages " + (packages.PackageContainers.Count == 0 ? "none" : string.Join(", ", packages.PackageContainers)));
            }
            // The default copy name appends _1; for example, Counter_1 becomes Counter_1_1.
            string copyName = args.Length > 1 ? args[1] : module.Name + "_1";
            var copy = new CoreObject(module.TypeName, copyName);
            foreach (var attribute in module.Attributes)
            {
                copy.SetAttribute(attribute.Key, attribute.Value);
            }
            // The attributes are copied and the copy is attached to the same parent before the
            // copy hook runs, so the hook sees a placed copy. The cast on the next line throws if
            // the main provider has no copy hook.
            module.Parent.AddChild(copy);
            ((IIECPLCopyHook)main).OnCopy(Action.CopyAndPaste, module, copy, new CopyContext(Action.CopyAndPaste));
            // Shows each of the two members as its source value followed by its copy value, so any
            // change the copy hook made to the copy is visible.
            foreach (string member in new[] { "Configuration.HWID", "Configuration.ChannelNo" })
            {
                lines.Add(copy.Name + " " + member + ": " + module.GetAttribute(member) + " -> " + copy.GetAttribute(member));
            }
            return string.Join(Environment.NewLine, lines);
        }

        [Job("T2", "<module> [property]   the module's parameter model: its configuration properties and values")]
        private static object ParameterModel(Host host, string[] args)
        {
            CoreObject module = Module(host, args);
            IPropertyContainer offline = OfflineProperties(host, module);
            if (offline == null)
            {
                return module.Name + ": no parameter model";
            }
            // With a property argument only that property is described, yet the header count below
            // still covers all offline properties.
            IEnumerable<string> names = args.Length > 1 ? new[] { args[1] } : offline.Properties;
            return module.Name + ": " + offline.Properties.Count + " configuration properties" + Environment.NewLine
                   + string.Join(Environment.NewLine, names.Select(n => n + " = " + Describe(offline[n])));
        }

        /// <summary>The parameter model the part's business-logic manager makes for the module; null when it makes none.</summary>
        private static IBusinessLogicObject Model(Host host, CoreObject module)
        {
            var manager = (TOBusinessLogicManager)host.WorkingContext.DlcManager.Load(ConstantStrings.Tech.TOBusinessLogicManagerId);
            return manager.GetTOBusinessLogic(module, true);
        }

        /// <summary>The offline configuration properties of the module's parameter model; null without a model.</summary>
        private static IPropertyContainer OfflineProperties(Host host, CoreObject module)
        {
            // Each step is an as-cast or null-conditional, so a missing model, a model with no
            // service provider, or no property container all give null instead of throwing.
            var root = (Model(host, module) as IServiceProvider)?.GetService(typeof(IPropertyContainer)) as IPropertyContainer;
            return root?["ConfigurationProperties\\OfflineProperties"] as IPropertyContainer;
        }

        /// <summary>
        /// A missing adapter gives "(none)", a null value gives "(null)", and a getter that throws
        /// NotSupportedException gives "(not readable)". Any other exception propagates to the job.
        /// </summary>
        private static string Describe(IPropertyAdapter adapter)
        {
            if (adapter == null)
            {
                return "(none)";
            }
            try
            {
                object value = adapter.PropertyValue;
                return value == null ? "(null)" : value.ToString();
            }
            catch (NotSupportedException)
            {
                return "(not readable)";
            }
        }

        /// <summary>
        /// Hands the editor-open command to the command processor, as the host does; the editor controller takes it.
        /// The frame group of the editor the command opened, or null when it opened none.
        /// </summary>
        private static EditorFrameGroup OpenEditor(Host host, CoreObject module, string kind, string gotoProperty = null)
        {
            // The command id is built from the kind; for example, the kind Configuration gives
            // Tech.Editor.Configuration.Open.
            ICommand command = host.CommandProcessor.CreateCommand("Tech.Editor." + kind + ".Open", new object[] { module });
            if (gotoProperty != null)
            {
                // The go-to argument is set only when a property is asked for, so a plain open
                // carries no GotoPropertyName.
                command.Arguments["GotoPropertyName"] = gotoProperty;
            }
            return EditorOpenedBy(host, () => host.CommandProcessor.Execute(command));
        }

        /// <summary>The frame group of the editor that the given step opened; null when it opened none.</summary>
        private static EditorFrameGroup EditorOpenedBy(Host host, System.Action step)
        {
            // Counts the frame groups before the step runs. The first group past that count is
            // taken as the one the step opened, which relies on new groups being appended at the
            // end; if no group was added, Skip yields nothing and the result is null.
            int opened = host.ViewManager.FrameGroups.Count;
            step();
            return host.ViewManager.FrameGroups.Skip(opened).FirstOrDefault();
        }

        private static string ShowEditor(Host host, EditorFrameGroup group, string title)
        {
            if (group == null)
            {
                return title + ": no editor opened";
            }
            var lines = new List<string>();
            foreach (ViewFrame frame in group.ViewFrames)
            {
                Control control = frame.View.Control;
                // Keeps the id text after the last dot. An id with no dot is kept whole, because
                // LastIndexOf gives -1 and the substring starts at 0.
                string name = frame.Id.Substring(frame.Id.LastIndexOf('.') + 1);
                lines.Add(host.Show(control, title + " - " + name));
            }
            return string.Join(Environment.NewLine, lines);
        }

        [Job("T3", "<module> <Configuration|Commissioning|Diagnostics> [property]   open an editor of the module (and go to a property)")]
        private static object OpenModuleEditor(Host host, string[] args)
        {
            CoreObject module = Module(host, args);
            // The kind defaults to Configuration when no second argument is given.
            string kind = args.Length > 1 ? args[1] : "Configuration";
            var group = OpenEditor(host, module, kind);
            if (group == null)
            {
                return module.Name + " " + kind + " editor: none opened";
            }
            var lines = new List<string> { module.Name + " " + kind + " editor: " + group.ViewFrames.Count + " views, caption " + group.EditorFrame.ShortCaption };
            lines.AddRange(group.ViewFrames.Select(f => "  " + f.Id));
            if (args.Length > 2)
            {
                // The host's frame shows the views in the editor's window; the go-to then runs on the open editor.
                var forms = group.ViewFrames.Select(f => new Form { Controls = { f.View.Control } }).ToList();
                forms.ForEach(f => f.Show());
                // Lets the shown forms process their pending messages, so the focus the windows
                // set on showing is in place before it is first read.
                Application.DoEvents();
                // Only tagged controls are searched for focus, so focus on an untagged control
                // counts as nothing focused.
                Func<Control> focusedControl = () => forms.SelectMany(f => TaggedControls(f)).FirstOrDefault(c => c.Focused);
                Control shownFocused = focusedControl();
                // Sends the open command again, now with the go-to property, to the editor that is
                // already open; its returned group is not used.
                OpenEditor(host, module, kind, args[2]);
                Control focused = focusedControl();
                // A window focuses a control when shown; a focus the go-to left in place is its own only on the control it was asked for.
                focused = focused == shownFocused && !Equals(focused?.Tag, args[2]) ? null : focused;
                lines.Add("go to " + args[2] + ": " + (focused == null ? "nothing focused" : focused.GetType().Name + " " + focused.Tag + " showing " + focused.Text));
                forms.ForEach(f => f.Close());
            }
            return string.Join(Environment.NewLine, lines);
        }

        [Job("T4", "[counter]   configure the high-speed counter: its configuration views in windows")]
        private static object ConfigureCounter(Host host, string[] args)
        {
            CoreObject module = Module(host, args);
            return ShowEditor(host, OpenEditor(host, module, "Configuration"), module.Name + " configuration");
        }

        [Job("T5", "[encoder]   configure the SSI absolute encoder: its configuration views in windows")]
        private static object ConfigureEncoder(Host host, string[] args)
        {
            // With no arguments this job defaults to Encoder_1 rather than Module's default
            // Counter_1.
            CoreObject module = Module(host, args.Length > 0 ? args : new[] { "Encoder_1" });
            return ShowEditor(host, OpenEditor(host, module, "Configuration"), module.Name + " configuration");
        }

        [Job("T6", "<module> [member value]   commission the module: go online with the editor's monitoring command, show its online values (and write one)")]
        private static object Commission(Host host, string[] args)
        {
            CoreObject module = Module(host, args);
            var group = OpenEditor(host, module, "Commissioning");
            if (group == null)
            {
                return ShowEditor(host, null, module.Name + " commissioning");
            }
            // The toggle command is aimed at the editor's background logic, found as its
            // ICommandTarget service.
            var backgroundLogic = (ICommandTarget)((IServiceProvider)group.BackgroundLogic).GetService(typeof(ICommandTarget));
            ICommand toggle = host.CommandProcessor.CreateCommand("Siemens.Welrator.Tech.TmBase.ToggleMonitoring", new object[] { module });
            toggle.CommandTarget = backgroundLogic;
            var ui = new CommandUIUpdate();
            // The toggle is executed only when the target reports that it handles the command and
            // the command is enabled; otherwise the monitoring state is left as it was.
            if (backgroundLogic.UpdateCommandUI(toggle, ui) && ui.Enabled)
            {
                host.CommandProcessor.Execute(toggle);
            }
            // Queried a second time so that ui.Checked reports the monitoring state after the
            // toggle rather than before it.
            backgroundLogic.UpdateCommandUI(toggle, ui);
            var lines = new List<string> { module.Name + " monitoring " + ui.Checked + ", editor " + group.EditorFrame.EditorState };
            // Only the first view frame is read; a group with no view frames throws here.
            Control view = group.ViewFrames[0].View.Control;
            if (args.Length > 2)
            {
                // Only check boxes are matched, and only by their tag against args[1].
                var checkBox = (CheckBox)TaggedControls(view).FirstOrDefault(c => c is CheckBox && (string)c.Tag == args[1]);
                if (checkBox == null)
                {
                    return module.Name + " commissioning: the view has no check box " + args[1];
                }
                // The comparison ignores case, so "True" checks the box and any other text
                // unchecks it.
                checkBox.Checked = string.Equals(args[2], "true", StringComparison.OrdinalIgnoreCase);
                // Runs one cycle of the module's block interface after the change and before the
                // values are read.
                BlockInterfaceUtility.GetBlockInterfaceService<BlockInterface>(module).RunCycle();
            }
            // Lists text boxes that hold text, plus the check box named by args[1]. With fewer
            // than two arguments ElementAtOrDefault gives null, and since every tagged control has
            // a non-empty tag, no check box matches.
            lines.AddRange(TaggedControls(view).Where(c => c is TextBoxBase && c.Text.Length > 0 || c is CheckBox && (string)c.Tag == args.ElementAtOrDefault(1))
                .Select(c => "  " + c.Tag + " = " + (c is CheckBox box ? box.Checked.ToString() : c.Text)));
            lines.Add(ShowEditor(host, group, module.Name + " commissioning"));
            return string.Join(Environment.NewLine, lines);
        }

        private static IEnumerable<Control> TaggedControls(Control parent)
        {
            // Keeps only controls whose Tag is a non-empty string; the jobs use these tags as
            // property names.
            return Host.Descendants(parent).Where(c => !string.IsNullOrEmpty(c.Tag as string));
        }

        [Job("T7", "<module>   diagnose the module: its diagnostics view in a window")]
        private static object Diagnose(Host host, string[] args)
        {
            CoreObject module = Module(host, args);
            return ShowEditor(host, OpenEditor(host, module, "Diagnostics"), module.Name + " diagnostics");
        }

        [Job("T8", "<module>   compile the module's block and check the consistency of its hardware connection")]
        private static object Compile(Host host, string[] args)
        {
            CoreObject module = Module(host, args);
            // Any subtype other than the counter's loads the encoder's block compiler.
            string compilerId = Subtype(module) == HscSubtype ? "Siemens.Welrator.Tech.TechModules.HSC1500.IECPLBlockCompiler" : "Siemens.Welrator.Tech.TechModules.SSIENC.IECPLBlockCompiler";
            var compiler = (IIECPLBlockCompiler)host.WorkingContext.DlcManager.Load(compilerId);
            var block = new IecplBlock(module, host.FeedbackService.DefaultContext);
            bool attached = compiler.Attach(block);
            // The && chain stops at the first step that returns false; for example, a false
            // PreCompile skips Compile and PostCompile, and compiled is false. Detach runs after
            // the chain in either case.
            bool compiled = compiler.PreCompile() && compiler.Compile() && compiler.PostCompile();
            compiler.Detach();
            // Reports only the recorded compile steps that end with a space and this module's
            // name, matched ordinally.
            return module.Name + ": attached " + attached + ", compiled " + compiled + Environment.NewLine
                   + "steps: " + string.Join(", ", DataBlockCompiler.Steps.Where(s => s.EndsWith(" " + module.Name, StringComparison.Ordinal)));
        }

        [Job("T9", "<module>   the editor-open buttons on the instance parameter of a call")]
        private static object EditorButtons(Host host, string[] args)
        {
            CoreObject module = Module(host, args);
            var main = (IServiceProvider)host.WorkingContext.DlcManager.Load(Subtype(module) == HscSubtype ? HscMain : SsiMain);
            var support = (ILanguageEditorSupport)main.GetService(typeof(ILanguageEditorSupport));
            var lines = new List<string>();
            // The buttons are reported in ascending button position.
            foreach (IEditorOpenCmdInfo button in support.GetEditorOpenCmdInfos(module).OrderBy(b => b.GetButtonPosition()))
            {
                CommandResult result = null;
                // The command's result is captured inside the step, so EditorOpenedBy can detect
                // an editor the button opened and the return code can still be reported.
                EditorFrameGroup group = EditorOpenedBy(host, () => result = button.InvokeButtonCommand(module));
                lines.Add(button.GetButtonPosition() + " " + button.GetButtonLabelText().ToString().Trim() + (button.GetButtonEnabledBitmap() != null ? " (icon)" : string.Empty)
                          + ": " + result.ReturnCode + ", " + (group == null ? "no editor" : "editor " + group.EditorFrame.ShortCaption + " with " + string.Join(", ", group.ViewFrames.Select(f => f.Id.Substring(f.Id.LastIndexOf('.') + 1)))));
            }
            return string.Join(Environment.NewLine, lines);
        }

        [Job("T10", "<module>   print the module: its printed pages, each bound to the module's values and laid out in a window")]
        private static object Print(Host host, string[] args)
        {
            CoreObject module = Module(host, args);
            // The model may be null when the manager makes none; it is handed to the extractor
            // unchanged.
            var logic = Model(host, module);
            var extractor = (PrintExtractor)host.WorkingContext.DlcManager.Load("Siemens.Welrator.Tech.TechModules.EditorPrintExtractor");
            var items = extractor.GetPrintingItems(module);
            IPropertyContainer values = extractor.GetToPropertyContainer(logic);
            var lines = new List<string> { items.Count + " printed pages" };
            foreach (IGrapicalPrintingItem item in items)
            {
                // The host's print service binds each page to the extractor's property container, as the editors bind their views.
                using (var binding = (ViewAdapter)ViewAdapter.Create())
                {
                    binding.CreateFacades(item.control, values);
                    // Picks the first tagged text box or combo box that shows text and whose tag
                    // is among the binding's bound properties, as evidence that a value reached
                    // the page.
                    Control shown = TaggedControls(item.control).FirstOrDefault(c => (c is TextBoxBase || c is ComboBox) && c.Text.Length > 0 && binding.BoundProperties.Contains(c.Tag));
                    lines.Add(host.Show(item.control, item.Caption) + ", " + (shown == null ? "no value shown" : shown.Tag + " = " + shown.Text));
                }
            }
            var status = extractor.GetErrorWaringAddInfoData(module);
            // Reports the extractor's error and warning counts, or "no status" when it returns
            // none.
            lines.Add(status == null ? "no status" : status.Errors.Count + " error(s), " + status.Warnings.Count + " warning(s)");
            return string.Join(Environment.NewLine, lines);
        }

        [Job("T11", "<text>   global search over the parameters of the modules in the project")]
        private static object Search(Host host, string[] args)
        {
            Prepare(host);
            // With no search text, IndexOf of an empty string returns 0, so every field with a
            // non-null value counts as a hit.
            string text = args.Length > 0 ? args[0] : string.Empty;
            var provider = (ISearchDataProvider)host.WorkingContext.DlcManager.Load("Siemens.Welrator.Tech.TmBase.GlobalSearch.GlobalSearchDataProvider");
            // Only objects whose type is the technological data block are handed to the search
            // provider.
            var modules = host.Project.AllObjects.Where(o => o.TypeName == TechnologicalDataBlockData.TypeId).Cast<IBrowsable>();
            var hits = new List<string>();
            foreach (var document in provider.GetUpdatableDocuments(modules.ToList(), null))
            {
                // Matches the field's value text without regard to case and reports each hit by
                // field name and value.
                hits.AddRange(document.GetSearchRelevantFields()
                    .Where(f => f.Value != null && f.Value.ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    .Select(f => f.Name + " (" + f.Value + ")"));
            }
            return hits.Count + " hit(s)" + Environment.NewLine + string.Join(Environment.NewLine, hits);
        }

        [Job("T12", "<module> [property value]   scripting access to the module's parameters (and set one)")]
        private static object Scripting(Host host, string[] args)
        {
            CoreObject module = Module(host, args);
            // The module must offer a parameter provider service; without one the job throws
            // rather than returning text.
            var provider = (ITechnologicalParameterProvider)module.GetService(typeof(ITechnologicalParameterProvider));
            if (provider == null)
            {
                throw new InvalidOperationException(module.Name + " gives no scripting access");
            }
            var parameters = provider.Parameters.ToList();
            if (args.Length > 2)
            {
                // First throws InvalidOperationException when no parameter has the given name.
                var parameter = parameters.First(p => p.PropertyName == args[1]);
                // A scripting client hands over a value of the parameter's type; a text that is none goes to the part as it is.
                var converter = System.ComponentModel.TypeDescriptor.GetConverter(parameter.PropertyType);
                try
                {
                    // Text the type converter accepts is converted invariantly; for example, "12"
                    // for an Int32 parameter becomes 12. Text it rejects, such as "abc", is set as
                    // the string itself, and the module may refuse it with a UserException.
                    parameter.PropertyValue = converter.IsValid(args[2]) ? converter.ConvertFromInvariantString(args[2]) : args[2];
                }
                catch (UserException refusal)
                {
                    // A refused value is reported by the refusal's message id instead of failing
                    // the job.
                    return args[1] + " refused: " + refusal.MessageId;
                }
                return args[1] + " = " + Describe(parameter);
            }
            return parameters.Count + " parameters" + Environment.NewLine + string.Join(Environment.NewLine, parameters.Select(p => p.PropertyName + " = " + Describe(p)));
        }

        [Job("T13", "<module> <property> <value>   set a property through the undoable set-property command")]
        private static object SetProperty(Host host, string[] args)
        {
            CoreObject module = Module(host, args);
            IPropertyContainer offline = OfflineProperties(host, module);
            if (offline == null)
            {
                return module.Name + ": no parameter model";
            }
            // An unknown property name throws ArgumentException instead of returning text.
            IPropertyAdapter adapter = offline[args[1]] ?? throw new ArgumentException("No property " + args[1]);
            // Prefers the adapter's own converter when it accepts strings, passing a descriptor
            // context over the container and adapter; otherwise Convert.ChangeType parses the text
            // invariantly and throws on text it cannot convert.
            object value = adapter.TypeConverter != null && adapter.TypeConverter.CanConvertFrom(typeof(string))
                ? adapter.TypeConverter.ConvertFrom(new PETypeDescriptorContext(offline, adapter), System.Globalization.CultureInfo.InvariantCulture, args[2])
                : Convert.ChangeType(args[2], adapter.PropertyType, System.Globalization.CultureInfo.InvariantCulture);
            // Each line shows both the model's value and the module's raw attribute of the same
            // name, so it is visible whether a set, undo or redo reached both.
            string Member() => Describe(adapter) + " (" + module.GetAttribute(args[1]) + ")";
            var lines = new List<string> { args[1] + ": " + Member() };
            // Set through the adapter, not the attribute. The set, undo and redo lines that follow
            // show whether the manager reverts and reapplies the change.
            adapter.PropertyValue = value;
            lines.Add("set: " + Member());
            var undoManager = (UndoManager)host.WorkingContext.DlcManager.Load(typeof(UndoManager).FullName);
            undoManager.Undo();
            lines.Add("undo: " + Member());
            undoManager.Redo();
            lines.Add("redo: " + Member());
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>The filter element of a technology-object type in the add-new dialog.</summary>
        private class FilterElement : IFilterElement
        {
            /// <summary>
            /// Carries only the type GUID the add-new support reads to identify the
            /// technology-object type.
            /// </summary>
            public FilterElement(Guid typeGuid)
            {
                TypeGUID = typeGuid;
            }

            public Guid TypeGUID { get; }
        }

        /// <summary>The context of a copy the host hands to the copy hooks.</summary>
        private class CopyContext : ICopyContext
        {
            public CopyContext(Action action)
            {
                Action = action;
            }

            public Action Action { get; }

            /// <summary>
            /// No operation scope is offered to the copy hooks.
            /// </summary>
            public dynamic OperationScope => null;

            /// <summary>The copy of an object made by this copy operation; the runner copies single objects only.</summary>
            public ICoreObject GetCopy(ICoreObject source) => null;
        }
    }
}
