/*
 * Drives the Modbus instruction editors the way the host does, for MB_RED_CLIENT, MB_RED_SERVER,
 * MB_CP_PARAM and MB_PN_PARAM. Each job first resolves an instruction, either from a name argument
 * (Instruction) or from an instance DB's TypeObjectId attribute (InstructionOf). It then loads
 * that instruction's classes from the DLC manager by joining Namespace, the instruction and a
 * class suffix. Domain and Container build a business-logic object for the DB and reach its
 * property container, into which Assign writes "property=value" strings before a job reads, shows
 * or compiles. Jobs that issue editor commands call RegisterEditorStarters first, so the command
 * processor has a target for the instruction's commands. Instructions and TypeObjectIds are
 * parallel arrays matched by index.
 */
using Siemens.Automation.FrameApplication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;

namespace HostRunner.Jobs
{
    /// <summary>
    /// M1-M7: the Modbus instruction editors of 003 (MB_RED_CLIENT, MB_RED_SERVER, MB_CP_PARAM,
    /// MB_PN_PARAM), on the instance DBs of a project file (part003.project.xml). The part's classes
    /// are loaded by name through the DLC manager, as the host does.
    /// </summary>
    internal static class Part003
    {
        /// <summary>
        /// Prefix of every DLC id and resource class this part loads; for example, "MB_CP_PARAM"
        /// plus ".MainServiceProvider" gives
        /// "Siemens.Welrator.Lang.Modbus.MB_CP_PARAM.MainServiceProvider".
        /// </summary>
        private const string Namespace = "Siemens.Welrator.Lang.Modbus.";

        /// <summary>
        /// Parallel to TypeObjectIds: entry i here belongs to entry i there, which InstructionOf
        /// and RegisterEditorStarters both rely on, so a new instruction needs an entry in both
        /// arrays at the same position.
        /// </summary>
        private static readonly string[] Instructions = { "MB_RED_CLIENT", "MB_RED_SERVER", "MB_CP_PARAM", "MB_PN_PARAM" };

        /// <summary>The type object ids the project files give the instance DBs of the instructions, in the same order.</summary>
        private static readonly string[] TypeObjectIds =
        {
            "00000003-0000-0000-0000-000000000001", "00000003-0000-0000-0000-000000000002",
            "00000003-0000-0000-0000-000000000003", "00000003-0000-0000-0000-000000000004"
        };

        /// <summary>
        /// Loads the instruction's main service provider as IAddNewTOSupport and queries type, long
        /// description and icon with a null argument. Only when a controller path is given does it
        /// also ask whether the feature is available on that controller. The result reads
        /// "&lt;instruction&gt;: &lt;type&gt; | &lt;description&gt; | icon WxH", with " | on
        /// &lt;controller&gt;: True/False" appended for a controller.
        /// </summary>
        [Job("M1", "<instruction> [controller]   add-new dialog: type, description, icon and availability of an instruction")]
        private static object AddNew(Host host, string[] args)
        {
            // The name is matched case-insensitively, so "mb_red_client" yields "MB_RED_CLIENT";
            // an unknown name throws ArgumentException before any DLC is loaded.
            string instruction = Instruction(args[0]);
            var support = (IAddNewTOSupport)host.WorkingContext.DlcManager.Load(Namespace + instruction + ".MainServiceProvider");
            ICoreObject controller = args.Length > 1 ? host.Object(args[1]) : null;
            var icon = support.GetTOTypeIcon(null);
            return instruction + ": " + support.GetTOType(null) + " | " + support.GetTOLongDescription(null)
                + " | icon " + (icon == null ? "none" : icon.Width + "x" + icon.Height)
                + (controller == null ? string.Empty : " | on " + controller.Name + ": " + support.IsTOFeatureAvailable(controller, null));
        }

        /// <summary>
        /// Lists every property of the DB's parameter model with its value after the assignments.
        /// Where a property's adapter offers IErrorInfo in a state other than None, the state and
        /// description follow the value, so a value rejected by validation shows beside it.
        /// </summary>
        [Job("M2", "<instance DB> [property=value ...]   parameter model: the properties of the instruction's DB, after setting the given values")]
        private static object ParameterModel(Host host, string[] args)
        {
            CoreObject db = Db(host, args[0]);
            IPropertyContainer container = Container(host, db);
            // Assigning before the listing makes the printed values and error states those after
            // the new values were taken; a property name the container lacks throws
            // ArgumentException here.
            Assign(container, args.Skip(1));
            var text = new StringBuilder(db.Name + ": " + container.Properties.Count + " properties");
            foreach (string name in container.Properties)
            {
                IPropertyAdapter adapter = container[name];
                // The adapter of a listed name may be null; the null-conditional operators keep
                // the line, printing an empty value and no error.
                var error = adapter?.GetService(typeof(IErrorInfo)) as IErrorInfo;
                text.AppendLine().Append("  " + name + " = " + adapter?.PropertyValue);
                if (error != null && error.ErrorState != ErrorState.None)
                {
                    text.Append("   [" + error.ErrorState + ": " + error.ErrorDescription + "]");
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Asks the instruction's editor starter, through its command UI update, whether
        /// "&lt;instruction&gt;.OpenEditor.&lt;editor&gt;" is enabled for the DB, with
        /// Configuration as the default editor. Only an enabled command is executed, and the
        /// editors opened since are then listed.
        /// </summary>
        [Job("M3", "<instance DB> [Configuration|Commissioning|Compare]   may the editor open on the DB")]
        private static object MayOpen(Host host, string[] args)
        {
            CoreObject db = Db(host, args[0]);
            string instruction = InstructionOf(db);
            string editor = args.Length > 1 ? args[1] : "Configuration";
            // Registration comes before the starter is loaded and the command created, so the
            // command processor has the starter as target of the instruction's commands and the
            // DB's type object mapped to the main service provider.
            RegisterEditorStarters();
            var starter = (ICommandTarget)host.WorkingContext.DlcManager.Load(EditorStarterId(instruction));
            ICommand command = host.CommandProcessor.CreateCommand(instruction + ".OpenEditor." + editor, new List<ICoreObject> { db });
            var ui = new CommandUIUpdate();
            starter.UpdateCommandUI(command, ui);
            if (!ui.Enabled)
            {
                return db.Name + ": the " + editor + " editor is refused";
            }
            // The frame-group count is taken before Execute, so OpenedEditors reports only the
            // editors that this command added.
            int editors = host.ViewManager.FrameGroups.Count;
            string opened = db.Name + ": the " + editor + " editor may open, opened: " + host.CommandProcessor.Execute(command);
            return string.Join(Environment.NewLine, new[] { opened }.Concat(host.OpenedEditors(editors, Namespace + instruction)));
        }

        /// <summary>
        /// Loads one page view of the instruction by its class name, hands it a fresh
        /// business-logic object of the DB as payload, and shows its control in a window titled
        /// "&lt;instruction&gt; &lt;page&gt; (&lt;DB&gt;)".
        /// </summary>
        [Job("M4", "<instance DB> <page>   a configuration page of the DB's editor in a window (General, Connection_0A ..., DataAreas, ModbusSettings)")]
        private static object ConfigurationPage(Host host, string[] args)
        {
            CoreObject db = Db(host, args[0]);
            string instruction = InstructionOf(db);
            object view = host.WorkingContext.DlcManager.Load(Namespace + instruction + "." + args[1]);
            var page = (IView)view;
            page.SetPayload(Domain(host, db));
            Control control = page.Control;
            try
            {
                return host.Show(control, instruction + " " + args[1] + " (" + db.Name + ")");
            }
            finally
            {
                // The DLC id unloaded is the same one loaded above, and the finally block unloads
                // it also when Show throws.
                host.WorkingContext.DlcManager.Unload(Namespace + instruction + "." + args[1]);
            }
        }

        /// <summary>
        /// Applies the assignments to a fresh business-logic object, then stores that object in the
        /// DB's core services under its runtime type, so a lookup of that type on the DB returns
        /// the edited instance. The compiler is attached to the DB's block and run. The message
        /// count is the growth of FeedbackService.AllMessages, e.g. 12 before and 15 after gives "3
        /// message(s)".
        /// </summary>
        [Job("M5", "<instance DB> [property=value ...]   compile the parameters of the DB, after setting the given values")]
        private static object Compile(Host host, string[] args)
        {
            CoreObject db = Db(host, args[0]);
            string instruction = InstructionOf(db);
            IBusinessLogicObject domain = Domain(host, db);
            Assign((IPropertyContainer)((IServiceProvider)domain).GetService(typeof(IPropertyContainer)), args.Skip(1));
            db.CoreServices[domain.GetType()] = domain;
            var compiler = (IIECPLBlockCompiler)host.WorkingContext.DlcManager.Load(Namespace + instruction + ".TechnologyObjectCompiler");
            var block = IecplUtilities.GetBusinessLogicBlock(db) as IBlock;
            int before = FeedbackService.AllMessages.Count;
            // With &&, Compile runs only when Attach returned true; Detach on the next line runs
            // in either case.
            bool compiled = compiler.Attach(block) && compiler.Compile();
            compiler.Detach();
            return db.Name + ": " + (compiled ? "compiled" : "not compiled") + ", " + (FeedbackService.AllMessages.Count - before) + " message(s)";
        }

        /// <summary>
        /// Reproduces the Configuration button on a call's instance-DB parameter. The main service
        /// provider must offer ILanguageEditorSupport, else no button is shown. The support gets a
        /// property page built from the working context, a business-logic object and the DB. Each
        /// editor-open command info is then printed with label, tooltip, position, parameter and
        /// icon size. Where the button may be invoked it is pressed, while every command executed
        /// meanwhile is recorded.
        /// </summary>
        [Job("M6", "<instance DB>   the Configuration button on the instance-DB parameter of a call, pressed")]
        private static object ConfigurationButton(Host host, string[] args)
        {
            CoreObject db = Db(host, args[0]);
            string instruction = InstructionOf(db);
            RegisterEditorStarters();
            var provider = (IServiceProvider)host.WorkingContext.DlcManager.Load(Namespace + instruction + ".MainServiceProvider");
            var support = provider.GetService(typeof(ILanguageEditorSupport)) as ILanguageEditorSupport;
            if (support == null)
            {
                return db.Name + ": " + instruction + " shows no editor button";
            }
            support.SetPropertyPageSupport(new PropertyPageSupport(host.WorkingContext, Domain(host, db), db));
            var text = new StringBuilder(db.Name + ": property tab " + support.GetObjectTypeNameForPropertyTab() + ", " + support.GetPropertyContainer()?.Properties.Count + " properties");
            foreach (IEditorOpenCmdInfo button in support.GetEditorOpenCmdInfos(db))
            {
                // The button's parameter is the name from its first related object; the same name
                // is passed to CanInvokeButtonCommand below.
                string parameter = button.GetRelatedObjects().First().GetParamName();
                text.AppendLine().Append("  button " + button.GetButtonLabelText() + " (" + button.GetButtonTooltipText() + ") at " + button.GetButtonPosition()
                    + " on " + parameter + ", icon " + button.GetButtonEnabledBitmap().Width + "x" + button.GetButtonEnabledBitmap().Height);
                if (button.CanInvokeButtonCommand(parameter, db))
                {
                    var executed = new List<CommandExecutionResult>();
                    int editors = host.ViewManager.FrameGroups.Count;
                    var processor = (CommandProcessor)host.CommandProcessor;
                    // The handler collects each command the press runs, including commands the
                    // starter issues in turn; removing it in finally keeps later commands out of
                    // this list even when the press throws.
                    processor.CommandExecuted += executed.Add;
                    try
                    {
                        text.Append(", pressed: " + button.InvokeButtonCommand(db).ReturnCode);
                    }
                    finally
                    {
                        processor.CommandExecuted -= executed.Add;
                    }
                    text.Append(string.Concat(executed.Select(e => ", " + e.CommandID + " by " + e.CommandTarget?.GetType().FullName + ": " + e)));
                    text.Append(string.Concat(host.OpenedEditors(editors, Namespace + instruction).Select(line => Environment.NewLine + line)));
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Looks a key up first in the shared Resource class of the Modbus assembly, then in the
        /// instruction's own Resource class, skipping a class the assembly does not define. It
        /// finishes with the size of the navigation icon from the icon provider DLC.
        /// </summary>
        [Job("M7", "<instruction> <key>   a string of the instruction's resources (Resource of the part, then of the editor)")]
        private static object Strings(Host host, string[] args)
        {
            string instruction = Instruction(args[0]);
            var assembly = System.Reflection.Assembly.Load("Siemens.Welrator.Lang.Modbus");
            var text = new StringBuilder();
            foreach (string className in new[] { Namespace + "Resource", Namespace + instruction + ".Resource" })
            {
                Type resource = assembly.GetType(className);
                if (resource != null)
                {
                    var value = new MultiLanguageString(args[1], resource);
                    // The separator is added only once text holds an entry, so the first class
                    // found has no leading " | ".
                    text.Append((text.Length > 0 ? " | " : string.Empty) + className + (value.IsValid ? ": " + value : " holds no string " + args[1]));
                }
            }
            var icons = (Siemens.Welrator.Tech.Framework.SPL.PnvIconProvider)host.WorkingContext.DlcManager.Load(Namespace + "ModbusIconProvider");
            return text + " | navigation icon " + (icons.Icon == null ? "none" : icons.Icon.Width + "x" + icons.Icon.Height);
        }

        /// <summary>Sets each "property=value" of the list, as the pages do when a value is entered.</summary>
        private static void Assign(IPropertyContainer container, IEnumerable<string> assignments)
        {
            // Each assignment is split at its first '=', so "X=a=b" sets X to "a=b". The value is
            // converted to the property type, or to its underlying type for a Nullable, with the
            // invariant culture, so "X=1.5" reads a dot as decimal point on any system. An entry
            // without '=' gives a split of -1 and Substring throws ArgumentOutOfRangeException.
            foreach (string assignment in assignments)
            {
                int split = assignment.IndexOf('=');
                // The ?? throw names the missing property instead of failing with a
                // NullReferenceException on the next line.
                IPropertyAdapter adapter = container[assignment.Substring(0, split)] ?? throw new ArgumentException("No property " + assignment.Substring(0, split));
                adapter.PropertyValue = Convert.ChangeType(assignment.Substring(split + 1), Nullable.GetUnderlyingType(adapter.PropertyType) ?? adapter.PropertyType, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>The instance DB of the name.</summary>
        private static CoreObject Db(Host host, string name)
        {
            return host.Object(name);
        }

        /// <summary>
        /// Returns the spelling held in Instructions, not the caller's, so the result can be joined
        /// into DLC ids.
        /// </summary>
        private static string Instruction(string name)
        {
            return Instructions.FirstOrDefault(i => string.Equals(i, name, StringComparison.OrdinalIgnoreCase)) ?? throw new ArgumentException("No Modbus instruction " + name);
        }

        private static string InstructionOf(CoreObject db)
        {
            // A missing or non-string TypeObjectId attribute gives null, IndexOf returns -1, and
            // the DB is rejected with ArgumentException.
            int index = Array.IndexOf(TypeObjectIds, db.GetAttribute("TypeObjectId") as string);
            return index >= 0 ? Instructions[index] : throw new ArgumentException("No Modbus instruction is of the type of " + db.Name);
        }

        /// <summary>
        /// Each call asks the instruction's factory for a new business-logic object of the DB,
        /// passing 0 as its second argument; Compile keeps the one it edited by storing it on the
        /// DB.
        /// </summary>
        private static IBusinessLogicObject Domain(Host host, CoreObject db)
        {
            var factory = (IBusinessLogicObjectFactory)host.WorkingContext.DlcManager.Load(Namespace + InstructionOf(db) + ".MainServiceProvider");
            return factory.CreateBusinessLogicObject(db, 0);
        }

        /// <summary>
        /// The property container is obtained as a service of a new business-logic object.
        /// </summary>
        private static IPropertyContainer Container(Host host, CoreObject db)
        {
            return (IPropertyContainer)((IServiceProvider)Domain(host, db)).GetService(typeof(IPropertyContainer));
        }

        /// <summary>
        /// The host registers each instruction's editor starter as the target of that instruction's commands, and the
        /// instruction's main service provider as the service of its instance DBs (by the instruction's type object).
        /// </summary>
        private static void RegisterEditorStarters()
        {
            // Registers all four instructions, not just the one a job works on, so any of them can
            // be the target of the command that follows.
            foreach (string instruction in Instructions)
            {
                CommandProcessor.RegisterTarget(EditorStarterId(instruction), instruction + ".");
                // Array.IndexOf recovers the instruction's position to pick its type object id
                // from the parallel array.
                TechnologicalServiceStandIn.RegisterService(TypeObjectIds[Array.IndexOf(Instructions, instruction)], Namespace + instruction + ".MainServiceProvider");
            }
        }

        private static string EditorStarterId(string instruction)
        {
            return Namespace + instruction + ".EditorStarter";
        }

        /// <summary>The property page of a call, as the host gives it to an instruction's editor support.</summary>
        private class PropertyPageSupport : IPropertyPageSupport
        {
            /// <summary>
            /// Holds the working context, the business-logic object and the instance DB as the
            /// read-only Environment properties the editor support reads; GetIdent and
            /// GetMessageCell throw NotSupportedException because no call parameters are shown.
            /// </summary>
            public PropertyPageSupport(IWorkingContext workingContext, object target, ICoreObject instanceDb)
            {
                EnvironmentWorkingContext = workingContext;
                EnvironmentTarget = target;
                EnvironmentInstDB = instanceDb;
            }

            public IWorkingContext EnvironmentWorkingContext { get; }

            public object EnvironmentTarget { get; }

            public ICoreObject EnvironmentInstDB { get; }

            public IIdent GetIdent(string paramName)
            {
                throw new NotSupportedException("The Modbus jobs show no call parameters.");
            }

            public IMessageCell GetMessageCell(string paramName)
            {
                throw new NotSupportedException("The Modbus jobs show no call parameters.");
            }

        public ICoreObject EnvironmentCaller { get; set; }

        public IIdent GetInstanceIdent() => default;

        public dynamic GetRequired(params object[] args) => default;

        public void SetValue(string parameterName, object value) { }

        public bool IsEnvironmentReadOnly { get; set; }

        public event ParameterChangedHandler ParameterChanged;

        public IIntellisenseSupport GetIntellisenseSupport(string parameterName) => default;

        public event EventHandler IsCollapsedChanged;

        public bool Activate() => default;

        public bool IsCollapsed { get; set; }

        public object GetValue(string parameterName) => default;
        }
    }
}
