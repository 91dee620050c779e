using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace HostRunner
{
    /// <summary>
    /// The host's part and no more: the stand-in's working context with its DLC manager, command
    /// processor and feedback service, the in-memory project, and the parts' assemblies.
    /// </summary>
    public class Host
    {
        public Host(CoreProject project)
        {
            Project = project;
            WorkingContext = new WorkingContext { Scope = "Project" }; // the working context of an opened project
            // A new host starts without the block interfaces that an earlier job registered.
            Siemens.Welrator.PlcLanguages.Public.BlockInterface.BlockInterfaceUtility.Factory = null;
            project.Context.Attach(WorkingContext);
            ((DlcManager)WorkingContext.DlcManager).Provide(typeof(CorePersistence).FullName, project.Context);
            DlcManager.Register(Siemens.Welrator.PlcLanguages.BlockLogic.PLCLibraryService.DlcId, typeof(Siemens.Welrator.PlcLanguages.BlockLogic.PLCLibraryService));
            DlcManager.Register("Siemens.Automation.CommonServices.GenericBrowser", typeof(GenericBrowserService));
            DlcManager.Register("IECPL.Classic.DataBlockCompiler", typeof(Siemens.Welrator.PlcLanguages.BlockLogic.DataBlockCompiler));
            DlcManager.Register("IECPL.Plus.DataBlockCompiler", typeof(Siemens.Welrator.PlcLanguages.BlockLogic.DataBlockCompiler));
            DlcManager.Register("Siemens.Welrator.PlcLanguages.TechnologicalService.TechnologicalService", typeof(Siemens.Welrator.PlcLanguages.TechnologicalService.TechnologicalServiceStandIn));
            DlcManager.Register("PlcLanguages.BlockLogic.BlockService", typeof(Siemens.Welrator.PlcLanguages.BlockLogic.BlockService));
            DlcManager.Register("PlcLanguages.Blocklogic.SystemfolderService", typeof(Siemens.Welrator.PlcLanguages.BlockLogic.SystemfolderService));
            DlcManager.Register("Siemens.Automation.FrameApplication.ViewManager", typeof(Siemens.Automation.FrameApplication.ViewManager.ViewManagerStandIn));
            LoadParts();
            DefineEditors();
        }

        public CoreProject Project { get; }

        public WorkingContext WorkingContext { get; }

        /// <summary>False under tests: a window is shown, laid out and closed again at once.</summary>
        public bool Interactive { get; set; }

        public ICommandProcessor CommandProcessor => (ICommandProcessor)WorkingContext.DlcManager.Load(typeof(CommandProcessor).FullName);

        public IFeedbackService FeedbackService => (IFeedbackService)WorkingContext.DlcManager.Load(typeof(FeedbackService).FullName);

        public Siemens.Automation.FrameApplication.ViewManager.ViewManagerStandIn ViewManager =>
            (Siemens.Automation.FrameApplication.ViewManager.ViewManagerStandIn)WorkingContext.DlcManager.Load("Siemens.Automation.FrameApplication.ViewManager");

        /// <summary>
        /// The editors that opened after the view manager held the given number of frame groups: each editor frame with its
        /// views (their ids after the given namespace) and the parameter model each view shows.
        /// </summary>
        public IEnumerable<string> OpenedEditors(int before, string viewNamespace)
        {
            foreach (Siemens.Automation.FrameApplication.ViewManager.EditorFrameGroup editor in ViewManager.FrameGroups.Skip(before))
            {
                yield return editor.EditorFrame.Id + " with " + editor.ViewFrames.Count + " views, background logic of "
                             + ((editor.BackgroundLogic as Siemens.Welrator.Tech.Framework.Editor.EditorBackgroundLogic)?.DomainClass?.GetType().Name ?? "none");
                foreach (var frame in editor.ViewFrames)
                {
                    yield return "  " + frame.ViewId.Substring(viewNamespace.Length + 1) + ": " + frame.FrameControl.GetType().Name + " on "
                                 + (frame.View.AccessService<Siemens.Welrator.Tech.Framework.Domain.DomainClass>()?.GetType().Name ?? "no domain class");
                }
            }
        }

        /// <summary>The project object of the given name or path; an error if there is none.</summary>
        public CoreObject Object(string nameOrPath)
        {
            return Project.Find(nameOrPath) ?? throw new ArgumentException("The project holds no object " + nameOrPath);
        }

        /// <summary>Reads a string by key from a part's resources, through the part's generated resource class.</summary>
        public string ReadResource(string assemblyName, string key)
        {
            Assembly assembly = Assembly.Load(assemblyName);
            ResourceManager manager = assembly.GetTypes()
                .Select(t => t.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(p => p != null && p.PropertyType == typeof(ResourceManager))
                .Select(p => (ResourceManager)p.GetValue(null))
                .First();
            return manager.GetString(key) ?? throw new KeyNotFoundException(assemblyName + " holds no string " + key);
        }

        /// <summary>Shows a control in a window, as the host's frame does with a view.</summary>
        public string Show(Control control, string title)
        {
            using (var form = new Form { Text = title, Width = 900, Height = 650 })
            {
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                int controls = CountControls(control);
                if (Interactive)
                {
                    Application.Run(form);
                }
                else
                {
                    form.Show();
                    Application.DoEvents();
                    form.Close();
                }
                return title + ": " + control.GetType().Name + " with " + controls + " controls";
            }
        }

        /// <summary>A control's controls, theirs and so on, each before its own.</summary>
        public static IEnumerable<Control> Descendants(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        /// <summary>
        /// Binds a printed page to the parameter model of its object, as the host's print service does before it
        /// prints: the page's controls show the model's values.
        /// </summary>
        public static Siemens.Welrator.Tech.Framework.Editor.TfpControlBinder BindPrintedPage(Control page, Siemens.Welrator.Tech.Framework.Domain.DomainClass model)
        {
            var binder = new Siemens.Welrator.Tech.Framework.Editor.TfpControlBinder(model);
            binder.Bind(page);
            return binder;
        }

        private static int CountControls(Control control)
        {
            return control.Controls.Cast<Control>().Sum(c => 1 + CountControls(c));
        }

        /// <summary>The jobs of the start, by id.</summary>
        public static IDictionary<string, MethodInfo> Jobs()
        {
            return typeof(Host).Assembly.GetTypes()
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(m => m.GetCustomAttribute<JobAttribute>() != null)
                .ToDictionary(m => m.GetCustomAttribute<JobAttribute>().Id, StringComparer.OrdinalIgnoreCase);
        }

        public object Run(string jobId, params string[] args)
        {
            if (!Jobs().TryGetValue(jobId, out MethodInfo job))
            {
                throw new ArgumentException("No job " + jobId);
            }
            try
            {
                return job.Invoke(null, new object[] { this, args });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static void LoadParts()
        {
            string folder = Path.GetDirectoryName(new Uri(typeof(Host).Assembly.CodeBase).LocalPath);
            // hosts started side by side (tests) must not load the same file at once
            lock (s_PartsLock)
            {
                foreach (string file in Directory.GetFiles(folder, "Siemens.Welrator.*.dll"))
                {
                    // by name, so a shadow-copying test runner loads the same copy the jobs bind to
                    Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
            }
        }

        private static readonly object s_PartsLock = new object();

        /// <summary>
        /// The host's editor definitions of the parts' editor starters: the views (DLC ids) that each kind of editor
        /// shows, by the starter's namespace and the kind.
        /// </summary>
        private static void DefineEditors()
        {
            const string emc = "Siemens.Welrator.Tech.EasyMotionControl";
            DefineEditor(emc, "Configuration", "Viewer.Configuration.", HostRunner.Jobs.Part009.ConfigurationViews);
            DefineEditor(emc, "Commissioning", "Viewer.Commissioning.", HostRunner.Jobs.Part009.CommissioningViews);
            DefineEditor(emc, "Diagnostics", "Viewer.Diagnostics.", HostRunner.Jobs.Part009.DiagnosticsViews);
            const string modbus = "Siemens.Welrator.Lang.Modbus.";
            DefineEditor(modbus + "MB_RED_CLIENT", "Configuration", string.Empty, "General", "Connection_0A", "Connection_1A", "Connection_0B", "Connection_1B");
            DefineEditor(modbus + "MB_RED_SERVER", "Configuration", string.Empty, "General", "Connection_0A", "Connection_1A", "Connection_0B", "Connection_1B", "DataAreas");
            DefineEditor(modbus + "MB_CP_PARAM", "Configuration", string.Empty, "General", "ModbusSettings", "DataAreas");
            DefineEditor(modbus + "MB_PN_PARAM", "Configuration", string.Empty, "General", "ModbusSettings", "DataAreas");
            foreach (string block in new[] { "ContC", "ContS", "TContCP", "TContS" })
            {
                string pid = "Siemens.Welrator.Tech.PIDClassic.FB." + block;
                DefineEditor(pid, "Configuration", "Configuration.", "ErrorSignalCreationView", "ControllerView", "ManipulatedValueView");
                DefineEditor(pid, "Commissioning", "Commissioning.", "HeaderView", "CompositeControlView");
            }
        }

        private static void DefineEditor(string starterNamespace, string kind, string folder, params string[] views)
        {
            Siemens.Automation.FrameApplication.ViewManager.ViewManagerStandIn.DefineEditor(starterNamespace + "." + kind, views.Select(v => starterNamespace + "." + folder + v));
        }
    }
}
