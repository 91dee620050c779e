using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.ObjectFrame;

namespace HostRunner.Jobs
{
    /// <summary>
    /// The jobs of part 008 (OPC UA user interface): each goes through the part's command targets,
    /// DLCs, views and services as the host's command processor, DLC manager and frame call them.
    /// </summary>
    internal static class Part008
    {
        private const string Ui = "Siemens.Welrator.OpcUa.UserInterface.";
        private const string CommandPrefix = Ui + "CommandHandling.";

        /// <summary>The part's assembly, loaded by name as the host's DLC registry does.</summary>
        private static Assembly Part()
        {
            Assembly.Load("Siemens.Welrator.OpcUa.BusinessLogic");
            // the host registers the command targets of both parts by their DLC ids
            CommandProcessor.RegisterTarget("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.CommonCommandTarget");
            CommandProcessor.RegisterTarget(CommandPrefix + "CommonUserInterfaceCommandTarget");
            Siemens.Automation.CommonServices.SettingsService.SettingsStore.Register();
            DlcManager.Register("Siemens.Automation.CommonServices.SelectionProvider", typeof(Siemens.Automation.FrameApplication.SelectionProvider));
            return Assembly.Load("Siemens.Welrator.OpcUa.UserInterface");
        }

        private static Type PartType(string name) => Part().GetType(Ui + name, true);

        private static object Create(string typeName, params object[] args) =>
            Activator.CreateInstance(PartType(typeName), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);

        private static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        private static object Get(object target, string property) =>
            target.GetType().GetProperty(property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);

        /// <summary>Lays a control out at the size of a view, as the frame does before it shows it.</summary>
        private static string Lay(Control control, string title)
        {
            control.Size = new System.Drawing.Size(900, 650);
            control.PerformLayout();
            return title + ": " + control.GetType().Name + " with " + Count(control) + " controls";
        }

        private static int Count(Control control) => Host.Descendants(control).Count();

        /// <summary>Runs a command of the part's common command target on a project object.</summary>
        private static CommandResult Execute(Host host, string command, ICoreObject commandObject, NameObjectCollection arguments = null)
        {
            Part();
            var target = (ICommandTarget)host.WorkingContext.DlcManager.Load(CommandPrefix + "CommonUserInterfaceCommandTarget");
            ICommand cmd = host.CommandProcessor.CreateCommand(CommandPrefix + command, new ArrayList { commandObject }, arguments ?? new NameObjectCollection(), target);
            return host.CommandProcessor.Execute(cmd, CommandProcessingStrategy.Synchronous).CommandResult;
        }

        private static string Describe(CommandResult result)
        {
            string text = result.ReturnCode.ToString();
            if (result.ReturnValue is CoreObject created)
            {
                text += ": " + CoreProject.PathOf(created) + " (" + created.TypeName + ")";
            }
            if (result.Exception != null)
            {
                text += ": " + result.Exception.Message;
            }
            return text;
        }

        /// <summary>Adds a configuration to a folder through the user interface's command target: the one added, or null and the part's answer.</summary>
        private static CoreObject Add(Host host, string command, string folder, out string answer, NameObjectCollection arguments = null)
        {
            CommandResult created = Execute(host, command, host.Object(folder), arguments);
            answer = Describe(created);
            return created.ReturnValue as CoreObject;
        }

        [Job("U4", "<client or server folder>   add a client configuration (or a plain server configuration) through the user interface's command target")]
        private static object AddConfiguration(Host host, string[] args)
        {
            CoreObject folder = host.Object(args[0]);
            string command = folder.Name == "OpcUaServerFolderData" ? "AddServerInterfaceFile" : "AddNewClientConfiguration";
            return Describe(Execute(host, command, folder));
        }

        /// <summary>The views the editors open, as the host's view definitions pair them with their domain logic.</summary>
        private static void DefineViews()
        {
            Part();
            string serverView = Ui + "Editors.ServerInterfaceEditor.View.OpcUaServerEditorView";
            string serverLogic = Ui + "Editors.ServerInterfaceEditor.Controller.ServerInterfaceEditorDomainLogic";
            foreach (string id in new[] { "OpcUaServerEditorView", "OpcUaSimaticReferenceEditorView_1", "OpcUaSimaticCompanionSpecEditorView_1", "OpcUaSimaticImportEditorView" })
            {
                ViewManagerStandIn.DefineView(id, serverView, serverLogic);
            }
            string welratorLogic = Ui + "Editors.SimaticInterfaceEditor.Controller.SimaticInterfaceEditorDomainLogic";
            ViewManagerStandIn.DefineView("OpcUaWelratorEditorView_1", Ui + "Editors.WelratorInterfaceEditor.View.OpcUaWelratorEditorView", welratorLogic);
            ViewManagerStandIn.DefineView("OpcUaWelratorEditorView_2", Ui + "Editors.SimaticInterfaceEditor.View.OpcUaSimaticElementsView", welratorLogic);
            ViewManagerStandIn.DefineView("OpcUaSimaticCompanionSpecEditorView_2", Ui + "Editors.SimaticInterfaceEditor.View.OpcUaSimaticElementsView", welratorLogic);
        }

        private const string ViewManagerId = "Siemens.Automation.FrameApplication.ViewManager";

        /// <summary>The view frames of the editors the view manager opened, with their frame group.</summary>
        private static System.Collections.Generic.IEnumerable<Tuple<EditorFrameGroup, ViewFrame>> ViewFrames(Host host)
        {
            var manager = (ViewManagerStandIn)host.WorkingContext.DlcManager.Load(ViewManagerId);
            return manager.FrameGroups.SelectMany(g => g.ViewFrames.Select(f => Tuple.Create(g, f)));
        }

        /// <summary>The frames the view manager shows, one line each.</summary>
        private static string Frames(Host host)
        {
            return string.Join(Environment.NewLine, ViewFrames(host).Select(gf =>
                "frame " + gf.Item2.Id + " (" + gf.Item2.View.GetType().Name + ", " + (gf.Item1.DomainLogics.TryGetValue(gf.Item2, out var logic) ? logic.GetType().Name : "no domain logic") + "): "
                + Lay(gf.Item2.FrameControl, gf.Item1.EditorFrame.ShortCaption?.ToString() ?? string.Empty)));
        }

        /// <summary>Runs a command of the part's editor displayer on a project object.</summary>
        private static CommandResult Display(Host host, string command, ICoreObject commandObject, NameObjectCollection arguments = null)
        {
            DefineViews();
            var target = (ICommandTarget)host.WorkingContext.DlcManager.Load(Ui + "ViewManagement.EditorManager.OpcUaEditorDisplayer");
            ICommand cmd = host.CommandProcessor.CreateCommand(command, new ArrayList { commandObject }, arguments ?? new NameObjectCollection(), target);
            return host.CommandProcessor.Execute(cmd, CommandProcessingStrategy.Synchronous).CommandResult;
        }

        [Job("U1", "<server folder>   add a server configuration and open its editor (Application.EditObject)")]
        private static object OpenEditor(Host host, string[] args)
        {
            CoreObject configuration = Add(host, "AddServerInterfaceFile", args[0], out string answer);
            if (configuration == null)
            {
                return answer;
            }
            CommandResult shown = Display(host, "Application.EditObject", configuration);
            return "edit " + configuration.Name + ": " + shown.ReturnCode + Environment.NewLine + Frames(host);
        }

        [Job("U3", "<server folder> [nodeset.xml [entry ...]] [OK|Cancel]   the new-server-interface dialog (with the subtype interfaces of the user interface switched on): the dialog, the button pressed, the interface it adds; given a nodeset, the user picks the companion specification, the combo's entries named (CompanionSpec, Reference), types the file's path into the import box and leaves it: the box's message or the interface's subtype and its rows in the editor")]
        private static object NewServerInterfaceDialog(Host host, string[] args)
        {
            CoreObject folder = host.Object(args[0]);
            string nodeSet = args.Length > 1 && args[1].EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? args[1] : null;
            DialogFrame.Answer = args.Length > 1 && (args.Last() == "OK" || args.Last() == "Cancel") ? args.Last() : "OK";
            string[] entries = nodeSet == null ? new string[0] : args.Skip(2).Where(a => a != "OK" && a != "Cancel").ToArray();
            string companion = null;
            // the user picks the vendor interface (the dialog's icon button of the Advanced type) before pressing the button;
            // given a nodeset, the companion specification (of the Standard type), its entries and the file
            DialogFrame.User = control =>
            {
                Control button = Host.Descendants(control).FirstOrDefault(c => c.GetType().Name == "ServerInterfaceIconButton" && c.Name == (nodeSet == null ? "iconicButtonSI" : "iconicButtonCS"));
                if (button != null)
                {
                    Click(button);
                }
                if (nodeSet != null)
                {
                    companion = ImportInDialog(control, entries, System.IO.Path.GetFullPath(nodeSet));
                }
            };
            Siemens.Automation.Basics.Goto.FeatureSet.Current.Enable("OpcUa-WELRATOR-Interfaces-UI");
            if (nodeSet != null)
            {
                Siemens.Automation.Basics.Goto.FeatureSet.Current.Enable("OpcUa-Companion-Specification-Interfaces-UI");
            }
            string lines;
            CommandResult result;
            try
            {
                result = Execute(host, "AddServerInterfaceFile", folder);
                var manager = (ViewManagerStandIn)host.WorkingContext.DlcManager.Load(ViewManagerId);
                DialogFrame dialog = manager.DialogGroups.SelectMany(g => g.Frames).LastOrDefault();
                lines = (dialog == null ? "no dialog" : "dialog " + dialog.View.GetType().Name + ", pressed " + string.Join(", ", dialog.Pressed))
                    + (companion == null ? string.Empty : Environment.NewLine + companion) + Environment.NewLine + Describe(result);
            }
            finally
            {
                Siemens.Automation.Basics.Goto.FeatureSet.Current.Disable("OpcUa-WELRATOR-Interfaces-UI");
                Siemens.Automation.Basics.Goto.FeatureSet.Current.Disable("OpcUa-Companion-Specification-Interfaces-UI");
                DialogFrame.Answer = "OK";
                DialogFrame.User = null;
            }
            if (nodeSet == null || !(result.ReturnValue is CoreObject configuration))
            {
                return lines;
            }
            // the interface added, opened in the companion-specification editor: its rows
            OpenCompanionSpecEditor(host, configuration);
            return lines + ", subtype " + configuration.GetAttribute("Subtype") + Environment.NewLine
                + RunInEditor(host, configuration, string.Empty, command => command, new string[0]);
        }

        /// <summary>
        /// In the dialog's companion-specification panel the user picks the combo's entries in turn (the first whose text holds
        /// each name), types the path into the import box and leaves it: the entry, the path and the box's message, or the name
        /// the dialog gives the interface (and the name box's message).
        /// </summary>
        private static string ImportInDialog(Control dialog, string[] entries, string path)
        {
            var combo = (ComboBox)Host.Descendants(dialog).First(c => c.Name == "m_TypeComboBox");
            foreach (string entry in entries)
            {
                int index = combo.Items.Cast<object>().ToList().FindIndex(i => i.ToString().IndexOf(entry, StringComparison.OrdinalIgnoreCase) >= 0);
                if (index < 0)
                {
                    return "no entry " + entry;
                }
                combo.SelectedIndex = index;
            }
            Control box = Host.Descendants(dialog).First(c => c.Name == "m_ImportFileTextBox");
            box.Text = path;
            Raise(box, "OnLostFocus");
            Control name = Host.Descendants(dialog).First(c => c.Name == "panelName").Controls.OfType<TextBox>().First();
            Func<Control, string> tip = c => Siemens.Automation.Basics.DataBinding.RolloutInfo.ShownAt(c)?.ErrorText;
            return "entry " + combo.SelectedItem + ", import " + System.IO.Path.GetFileName(path) + ": "
                + (tip(box) ?? "name " + name.Text + (tip(name) == null ? string.Empty : ": " + tip(name)));
        }

        [Job("U9", "<client configuration> [nodeset.xml]   open the client interface editor of a client configuration (Application.EditObject): its interface, tree and read/write views; with a nodeset, the user clicks into the server-interface view (data source offline) and imports the nodeset there (OpcUaEditor.ImportOpcUaDescription: the file typed into the import dialog): the server nodes the view shows")]
        private static object ClientEditor(Host host, string[] args)
        {
            CoreObject configuration = host.Object(args[0]);
            CommandResult shown = OpenClientEditor(host, configuration);
            string frames = Frames(host);
            // the tree of the editor's lists, shown in the host's editor window
            ViewFrame tree = ViewFrames(host).Select(gf => gf.Item2).FirstOrDefault(f => f.Id == "OpcUaEditorView");
            if (tree == null)
            {
                return "edit " + configuration.Name + ": " + shown.ReturnCode;
            }
            using (Form window = ShowActive(host, tree))
            {
                frames += Environment.NewLine + "tree: " + GridRows(tree);
                Close(host, window);
            }
            if (args.Length > 1)
            {
                frames += Environment.NewLine + ImportOffline(host, configuration, System.IO.Path.GetFullPath(args[1]));
            }
            return "edit " + configuration.Name + ": " + shown.ReturnCode + Environment.NewLine + frames;
        }

        /// <summary>
        /// In the open client editor the user clicks into the server-interface view, whose data source is the imported interface
        /// (offline), and imports a file there: the import dialog, where the user types the file and presses its OK button, and the
        /// server nodes the view then shows.
        /// </summary>
        private static string ImportOffline(Host host, CoreObject configuration, string file)
        {
            ViewFrame frame = ViewFrames(host).Select(gf => gf.Item2).First(f => f.Id == "OpcUaEditorView_2");
            object panel = frame.View.GetService(PartType("ButtonPanel.IButtonPanel"));
            string pressed = "no dialog";
            // the user answers the import dialog (a form of its own while it is shown): types the file, presses its OK button
            var user = new Timer { Interval = 200 };
            user.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (form != null)
                {
                    user.Stop();
                    Host.Descendants(form).OfType<TextBox>().First(t => t.Name == "m_ImportFile").Text = file;
                    // a disabled OK (no such file) cannot be pressed: the user cancels the dialog
                    Button ok = Host.Descendants(form).OfType<Button>().First(b => b.Name == "m_OkButton");
                    if (!ok.Enabled)
                    {
                        ok = Host.Descendants(form).OfType<Button>().First(b => b.Name == "m_CancelButton");
                    }
                    pressed = form.GetType().Name + " pressed " + ok.Text;
                    form.BeginInvoke(new Action(ok.PerformClick));
                }
            };
            string result;
            string source;
            using (Form window = ShowActive(host, frame))
            {
                source = Host.Descendants(frame.FrameControl).OfType<ComboBox>().First(c => c.AccessibleName == "control_DataSourceComboBox").Text;
                user.Start();
                try
                {
                    result = Run(host, (ICommandTarget)frame.View.GetService(typeof(ICommandTarget)), "OpcUaEditor.ImportOpcUaDescription", configuration);
                }
                finally
                {
                    user.Dispose();
                }
                Close(host, window);
            }
            return "import " + System.IO.Path.GetFileName(file) + " in " + frame.Id + " (data source " + source + "): " + result + ", " + pressed + Online(frame, panel);
        }

        [Job("U15", "<server folder>   the inspector's General tab of a new server configuration: the tab's view and its controller, updated to the selection")]
        private static object GeneralTab(Host host, string[] args)
        {
            CoreObject configuration = Add(host, "AddServerInterfaceFile", args[0], out string answer);
            if (configuration == null)
            {
                return answer;
            }
            ViewManagerStandIn.DefineView("OpcUaGeneralTab", Ui + "PropertyViewControl.GeneralTab.View.GeneralTabViewDlc", Ui + "PropertyViewControl.GeneralTab.Controller.GeneralTabViewControllerDlc");
            var manager = (ViewManagerStandIn)host.WorkingContext.DlcManager.Load(ViewManagerId);
            var selection = new Siemens.Automation.FrameApplication.SelectionProvider(configuration, configuration);
            EditorFrameGroup group = (EditorFrameGroup)manager.CreateEditorFrameGroup();
            var frame = (ViewFrame)group.Show("OpcUaGeneralTab", selection);
            ((Siemens.Automation.FrameApplication.PropertyEditor.IPropertyPageTab)frame.View).UpdatePropertyPage(selection, host.WorkingContext);
            return "General tab (" + frame.View.GetType().Name + ", " + group.DomainLogics[frame].GetType().Name + ") of " + configuration.Name + ": "
                + Lay(frame.FrameControl, "General");
        }

        [Job("U6", "<server folder> <nodeset.xml> [command ...]   add a server interface from a nodeset file, open its editor, click into its grid and run editor commands on it as the host does (RefreshGrid, ExpandCollapseServerInterfaceGrid by default): the grid's rows after each")]
        private static object ServerEditor(Host host, string[] args)
        {
            CoreObject configuration = ImportServerInterface(host, args[0], args[1], out string answer);
            if (configuration == null)
            {
                return answer;
            }
            Display(host, "Application.EditObject", configuration);
            return RunInEditor(host, configuration, "import " + answer + ", ", command => "OpcUaServerEditor." + command,
                args.Length > 2 ? args.Skip(2) : new[] { "RefreshGrid", "ExpandCollapseServerInterfaceGrid" });
        }

        /// <summary>
        /// The editor's first frame shown as the active window; the commands run on the interface through the view's own command
        /// target as the host does (the command's id from its name), or, where the user step answers for it, as the user does it: the grid's
        /// rows on opening (after the given start) and after each.
        /// </summary>
        private static string RunInEditor(Host host, CoreObject configuration, string start, Func<string, string> commandId, System.Collections.Generic.IEnumerable<string> commands,
            Func<ViewFrame, string, string> userStep = null)
        {
            ViewFrame frame = ViewFrames(host).First().Item2;
            var lines = new System.Collections.Generic.List<string>();
            using (Form window = ShowActive(host, frame))
            {
                lines.Add(start + "editor " + frame.Id + " of " + configuration.Name + ": " + GridRows(frame));
                var target = (ICommandTarget)frame.View.GetService(typeof(ICommandTarget));
                foreach (string command in commands)
                {
                    lines.Add(command + ": " + (userStep?.Invoke(frame, command) ?? Run(host, target, commandId(command), configuration)) + ": " + GridRows(frame));
                }
                Close(host, window);
            }
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// Adds a server interface from a nodeset file as the part's new-interface dialog does: the interface is added through the
        /// user interface's command target, then the file is imported into it (ImportServerInterfaceFile). The interface added
        /// (null if none) and the part's answer: the add's where nothing was added, else the import's.
        /// </summary>
        private static CoreObject ImportServerInterface(Host host, string folder, string nodeSet, out string answer, NameObjectCollection arguments = null)
        {
            CoreObject configuration = Add(host, "AddServerInterfaceFile", folder, out answer, arguments);
            if (configuration != null)
            {
                answer = Part006.Describe(Part006.Execute(host, "ImportServerInterfaceFile", configuration, new NameObjectCollection { ["XMLFilePath"] = System.IO.Path.GetFullPath(nodeSet) }));
            }
            return configuration;
        }

        /// <summary>
        /// The host's editor window shows the frame's view and the user clicks into its grid: the view becomes the active one
        /// and its control has the focus.
        /// </summary>
        private static Form ShowActive(Host host, ViewFrame frame)
        {
            var window = new Form { Text = frame.Id, Width = 900, Height = 650 };
            frame.FrameControl.Dock = DockStyle.Fill;
            window.Controls.Add(frame.FrameControl);
            window.Show();
            ((Siemens.Automation.FrameApplication.ActiveViewService)host.WorkingContext.DlcManager.Load("Siemens.Automation.FrameApplication.ActiveViewService")).ActiveView = frame.View;
            ((frame.View.GetService(typeof(Siemens.Automation.UI.Controls.Grid.IGrid)) as Siemens.Automation.UI.Controls.Grid.Grid)?.BaseControl ?? frame.FrameControl).Focus();
            Application.DoEvents();
            return window;
        }

        /// <summary>Closes the editor window, or, where a user runs the job, leaves it to the user to close.</summary>
        private static void Close(Host host, Form window)
        {
            if (host.Interactive)
            {
                Application.Run(window);
            }
            window.Close();
        }

        /// <summary>
        /// Runs a command as the host does: the target must take it and, asked to update the command's UI first, enable it; a
        /// disabled command is not run.
        /// </summary>
        private static string Run(Host host, ICommandTarget target, string command, object commandObject)
        {
            ICommand cmd = host.CommandProcessor.CreateCommand(command, new ArrayList { commandObject }, new NameObjectCollection(), target);
            if (target == null || !target.IsResponsible(cmd))
            {
                return "not offered";
            }
            var ui = new CommandUIUpdate();
            target.UpdateCommandUI(cmd, ui);
            return ui.Enabled ? host.CommandProcessor.Execute(cmd, CommandProcessingStrategy.Synchronous).CommandResult.ReturnCode.ToString() : "disabled";
        }

        /// <summary>The rows the grid of a view shows, read again from its view data: the cells' text of each.</summary>
        private static string GridRows(ViewFrame frame)
        {
            var grid = (Siemens.Automation.UI.Controls.Grid.Grid)frame.View.GetService(typeof(Siemens.Automation.UI.Controls.Grid.IGrid));
            grid.Body.Rebuild();
            var rows = ((ListBox)grid.BaseControl).Items.Cast<string>().ToList();
            return rows.Count + " rows: " + string.Join("; ", rows.Select(r => string.Join(" | ", r.Split('\t').Where(c => c.Length > 0))));
        }

        [Job("U16", "[steps]   a progress window with steps, and the two-option feedback control answering with the second option")]
        private static object ProgressAndFeedback(Host host, string[] args)
        {
            int steps = args.Length > 0 ? int.Parse(args[0]) : 3;
            var lines = new System.Collections.Generic.List<string>();
            using (var progress = (IDisposable)Create("ProgressWindow.ProgressWindow"))
            {
                Type progressType = typeof(ProgressService).GetNestedType("ProgressType");
                object finite = Enum.Parse(progressType, "Finite");
                Call(progress, "Init", host.WorkingContext, new MultilingualText("Export"), new MultilingualText("Exporting"), null, finite, steps, true);
                Call(progress, "Begin");
                for (int i = 1; i <= steps; i++)
                {
                    Call(progress, "Update", new MultilingualText("Step " + i), new object[0]);
                }
            }
            // the steps the progress window went through, as the host's progress service showed them
            ProgressService.Progress shown = ((ProgressService)host.WorkingContext.DlcManager.Load(typeof(ProgressService).FullName)).Progresses.Last();
            lines.Add("progress " + shown.Parameters.Caption + ": steps " + string.Join(", ", shown.Steps) + " of " + shown.Parameters.Steps + ", cancelable " + shown.Parameters.Cancelable + ", ended " + shown.IsEnded);
            object feedback = Create("CustomerMessageBox.FeedbackMessageCustomControlDlc");
            var panel = (Control)Get(feedback, "Control");
            lines.Add(Lay(panel, "Feedback"));
            ((RadioButton)panel.Controls["Button2"]).Checked = true;
            lines.Add("answer: " + Get(feedback, "ReturnValue"));
            return string.Join(Environment.NewLine, lines);
        }

        [Job("U13", "   the clipboard and drop resolvers the part offers to the host")]
        private static object Resolvers(Host host, string[] args)
        {
            Part();
            var lines = new System.Collections.Generic.List<string>();
            var dataService = (IServiceProvider)host.WorkingContext.DlcManager.Load(Ui + "Services.DataServiceDlc");
            lines.Add("DataServiceDlc: " + dataService.GetService(typeof(Siemens.Welrator.OpcUa.Bl.Online.IDataService))?.GetType().Name);
            foreach (string resolver in new[] { "RowClipboardResolverServiceDlc", "SimaticRowClipboardResolverServiceDlc", "TreeNodeClipboardResolverServiceDlc", "DragDropDataProviderResolverDlc" })
            {
                object dlc = host.WorkingContext.DlcManager.Load(Ui + "Services." + resolver);
                lines.Add(resolver + ": " + string.Join(", ", dlc.GetType().GetInterfaces().Where(i => i.Name.Contains("Resolver") || i.Name == "IServiceProvider").Select(i => i.Name)));
            }
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// Opens the client interface editor of a client configuration. The editor's main view is the tree of its lists (the go-to
        /// commands walk it), the second its server's interface (the drag source of the lists), the third the list's read/write view.
        /// </summary>
        private static CommandResult OpenClientEditor(Host host, CoreObject configuration)
        {
            string view = Ui + "Editors.ClientInterfaceEditor.View.";
            string logic = Ui + "Editors.ClientInterfaceEditor.Controller.";
            ViewManagerStandIn.DefineView("OpcUaEditorView", view + "OpcUaTreeView", logic + "ClientInterfaceEditorDomainLogic");
            ViewManagerStandIn.DefineView("OpcUaEditorView_2", view + "OpcUaEditorView", logic + "ClientInterfaceEditorDomainLogic");
            ViewManagerStandIn.DefineView("OpcUaEditorView_3", view + "OpcUaReadWriterView", logic + "ClientInterfaceEditorDomainLogic");
            return Display(host, "Application.EditObject", configuration);
        }

        /// <summary>Runs a command of the part's editor displayer on several project objects (the error list hands the configuration and the list).</summary>
        private static CommandResult Display(Host host, string command, ArrayList commandObjects, NameObjectCollection arguments)
        {
            DefineViews();
            var target = (ICommandTarget)host.WorkingContext.DlcManager.Load(Ui + "ViewManagement.EditorManager.OpcUaEditorDisplayer");
            ICommand cmd = host.CommandProcessor.CreateCommand(command, commandObjects, arguments, target);
            return host.CommandProcessor.Execute(cmd, CommandProcessingStrategy.Synchronous).CommandResult;
        }

        [Job("U2", "<client folder> [Read|Write|Method]   add a client configuration with a list, open its editor and go from the error list to the list (GoToList, GoToDuplicateList): the row selected in the editor's list tree")]
        private static object GoToList(Host host, string[] args)
        {
            CoreObject configuration = Add(host, "AddNewClientConfiguration", args[0], out string answer);
            if (configuration == null)
            {
                return answer;
            }
            CommandResult added = Part006.Execute(host, "AddNewClient" + (args.Length > 1 ? args[1] : "Read") + "List", configuration);
            if (!(added.ReturnValue is CoreObject list))
            {
                return "list: " + Describe(added);
            }
            var lines = new System.Collections.Generic.List<string> { "list " + CoreProject.PathOf(list) };
            lines.Add("edit " + configuration.Name + ": " + OpenClientEditor(host, configuration).ReturnCode);
            // the frame shows the editor's views: their grids are made and show their rows
            Frames(host);
            CommandResult goTo = Display(host, "OpcUaClientEditor.GoToList", new ArrayList { configuration, list }, new NameObjectCollection { ["ErrorNode"] = string.Empty });
            lines.Add("GoToList: " + goTo.ReturnCode + Selected(host));
            // the user clicks elsewhere: the selection is gone before the next jump
            ((Siemens.Automation.UI.Controls.Grid.IGridStructure)ViewFrames(host).Select(gf => gf.Item2).First(f => f.Id == "OpcUaEditorView").View.GetService(typeof(Siemens.Automation.UI.Controls.Grid.IGrid))).Body.SelectionManager.ClearSelection();
            CommandResult duplicate = Display(host, "OpcUaClientEditor.GoToDuplicateList", new ArrayList { configuration }, new NameObjectCollection { ["ListName"] = list.Name });
            lines.Add("GoToDuplicateList: " + duplicate.ReturnCode + Selected(host));
            lines.Add(ShowClientProperties(host, configuration));
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// The error list's go-to of a client property (OpcUa.ShowClientProperties with the property's id): the editor
        /// displayer opens the client's editor and has the inspector (Application.ShowProperties) show the client's pages.
        /// </summary>
        private static string ShowClientProperties(Host host, CoreObject configuration, string propertyId = "ServerIpAddress")
        {
            const string inspectorId = "Siemens.Automation.FrameApplication.PropertyEditor.Inspector";
            CommandProcessor.RegisterTarget(inspectorId);
            ViewManagerStandIn.DefineView("OpcUaClientView", Ui + "PropertyViewControl.View.OpcUaClientViewDlc", Ui + "PropertyViewControl.Controller.OpcUaClientViewControllerDlc");
            Siemens.Automation.FrameApplication.PropertyEditor.Inspector.DefineTab("OpcUaClientView");
            CommandResult shown = Display(host, "OpcUa.ShowClientProperties", new ArrayList { configuration }, new NameObjectCollection { ["PropertyId"] = propertyId });
            var inspector = (Siemens.Automation.FrameApplication.PropertyEditor.Inspector)host.WorkingContext.DlcManager.Load(inspectorId);
            return "ShowClientProperties: " + shown.ReturnCode + ", inspector of " + (inspector.ShownObject as CoreObject)?.Name
                + " (" + Get(inspector.ShownInfo?.SelectionInfo, "ControlId") + "): " + string.Join("; ", inspector.Frames.Select(f =>
                    f.View.GetType().Name + ", " + inspector.FrameGroup.DomainLogics[f].GetType().Name + ", pages "
                    + string.Join(", ", f.FrameControl.Controls.Find("PVCTree", true).OfType<TreeView>().SelectMany(t => t.Nodes.Cast<TreeNode>()).Select(n => n.Name))));
        }

        /// <summary>The rows selected in the client editor's list tree, and the tree's groups with their lists.</summary>
        private static string Selected(Host host)
        {
            ViewFrame frame = ViewFrames(host).Select(gf => gf.Item2).First(f => f.Id == "OpcUaEditorView");
            Lay(frame.FrameControl, frame.Id);
            var grid = (Siemens.Automation.UI.Controls.Grid.IGridStructure)frame.View.GetService(typeof(Siemens.Automation.UI.Controls.Grid.IGrid));
            var manager = (Siemens.Automation.UI.Controls.Grid.SelectionManager)grid.Body.SelectionManager;
            var areas = (IEnumerable)manager.Selection.SelectionAreaList ?? new object[0];
            var rows = areas.OfType<Siemens.Automation.UI.Controls.Grid.SelectionDescription>().SelectMany(a => (object[])a.RowIdentifiers).Select(Name);
            object root = ((IEnumerable)frame.View.GetService(typeof(Siemens.Automation.Basics.Browsing.IBrowsableCollection))).Cast<object>().First();
            string tree = string.Join(", ", Children(root).Select(g => Name(g) + " [" + string.Join(", ", Children(g).Select(Name)) + "]"));
            return ", selected: " + string.Join(", ", rows) + "; tree: " + tree;
        }

        private static System.Collections.Generic.IEnumerable<object> Children(object node) => ((IEnumerable)Call(node, "GetChildren", node)).Cast<object>();

        private static object Name(object node) => Call(Get(node, "DataNode"), "GetPropertyValue", "Name");

        [Job("U11", "<client folder> <server folder> <nodeset.xml> [address]   the server folder's controller is the OPC UA server (its OpcUaServerAddress) and gets a server interface from the nodeset; a new client goes online with it through its editor's button panel (data source Online, online-access dialog: the address typed (the server's unless given), endpoint, connect), then disconnects and connects again")]
        private static object GoOnline(Host host, string[] args)
        {
            CoreObject serverFolder = host.Object(args[1]);
            ImportServerInterface(host, args[1], args[2], out _);
            CoreObject server = ServerOf(serverFolder);
            string address = args.Length > 3 ? args[3] : server?.GetAttribute("OpcUaServerAddress") as string;
            CoreObject configuration = Add(host, "AddNewClientConfiguration", args[0], out string answer);
            if (configuration == null)
            {
                return answer;
            }
            // the user's client certificate, in the host's certificate store under the id the configuration names
            ((Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade)host.WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade")).RegisterCertificate(1, Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade.MakeCertificate("CN=" + configuration.Name));
            configuration.SetAttribute("CertificateIdentifier", "1");
            var lines = new System.Collections.Generic.List<string> { "edit " + configuration.Name + ": " + OpenClientEditor(host, configuration).ReturnCode };
            // the user picks the server's secure endpoint
            ViewFrame frame = GoOnlineInEditor(host, address, "SignEncrypt");
            // the button panel sits on the editor's server-interface view
            object panel = frame.View.GetService(PartType("ButtonPanel.IButtonPanel"));
            var manager = (ViewManagerStandIn)host.WorkingContext.DlcManager.Load(ViewManagerId);
            DialogFrame dialog = manager.DialogGroups.SelectMany(g => g.Frames).LastOrDefault();
            var access = (Siemens.Welrator.OpcUa.Online.Interfaces.IOnlineAccessDialogPayload)Get(panel, "OnlineAccessDialogPayload");
            lines.Add("online access " + (dialog == null ? "no dialog" : dialog.View.GetType().Name + ", pressed " + string.Join(", ", dialog.Pressed) + ", endpoints found " + ((ICollection)Get(dialog.View, "Endpoints")).Count + ", " + (dialog.DialogResult ?? "left open, closed by the user"))
                + ": " + access.OnlineAccessData.ServerAddress + ", endpoint " + access.OnlineAccessData.EndpointDescription?.EndpointUrl + (" " + access.OnlineAccessData.EndpointDescription?.SecurityMode).TrimEnd() + Online(frame, panel));
            Press(frame.FrameControl, "DisconnectButton");
            lines.Add("disconnect" + Online(frame, panel));
            Press(frame.FrameControl, "ConnectButton");
            lines.Add("connect" + Online(frame, panel));
            // what the last connect used
            var communication = (Siemens.Welrator.OpcUa.Online.Base.OpcUaCommunicationService)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.Online.Base.OpcUaCommunicationService");
            var used = communication.Endpoint?.ClientCertificate as System.Security.Cryptography.X509Certificates.X509Certificate2;
            lines.Add("certificates: client " + (used == null ? "none" : used.Subject + ", thumbprint " + used.Thumbprint + ", private key " + used.HasPrivateKey)
                + "; server certificate " + (communication.Endpoint?.ServerCertificate == null ? "none offered" : (bool)communication.AcceptServerCertificate ? "trusted" : "not trusted"));
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>The controller at or above a folder that is an OPC UA server (its attribute OpcUaServerAddress); null if none is.</summary>
        private static CoreObject ServerOf(CoreObject folder)
        {
            CoreObject server = folder;
            while (server != null && server.GetAttribute("OpcUaServerAddress") == null)
            {
                server = server.Parent;
            }
            return server;
        }

        /// <summary>
        /// The user goes online in the open client editor's server-interface view: data source Online, then the online-access
        /// dialog with the address typed (and, where a security mode is given, searched and the endpoint of that mode picked)
        /// and OK pressed. Gives the view's frame.
        /// </summary>
        private static ViewFrame GoOnlineInEditor(Host host, string address, string securityMode = null)
        {
            ViewFrame frame = ViewFrames(host).Select(gf => gf.Item2).First(f => f.Id == "OpcUaEditorView_2");
            Lay(frame.FrameControl, frame.Id);
            Host.Descendants(frame.FrameControl).OfType<ComboBox>().First(c => c.AccessibleName == "control_DataSourceComboBox").SelectedIndex = 0;
            DialogFrame.Answer = "OK";
            DialogFrame.User = control =>
            {
                Host.Descendants(control).OfType<TextBox>().First(t => t.Name == "ServerAddress").Text = address;
                if (securityMode != null)
                {
                    Click(Host.Descendants(control).First(c => c.Name == "Search"));
                    ListBox endpoints = Host.Descendants(control).OfType<ListBox>().First(l => l.Name == "Endpoints");
                    endpoints.SelectedIndex = endpoints.Items.Cast<string>().ToList().FindIndex(e => e.Contains(" " + securityMode + " "));
                }
            };
            try
            {
                Press(frame.FrameControl, "OnlineAccessButton");
            }
            finally
            {
                DialogFrame.User = null;
            }
            return frame;
        }

        /// <summary>Clicks a button of a control, as the user does.</summary>
        private static void Press(Control control, string name) => Click(Host.Descendants(control).First(c => c.Name == name));

        private static void Click(Control button) => Raise(button, "OnClick");

        /// <summary>Raises a control's event as the user's action does (OnClick, OnLostFocus).</summary>
        private static void Raise(Control control, string on) => typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>The panel's online state and the server nodes the server-interface view shows.</summary>
        private static string Online(ViewFrame frame, object panel)
        {
            return ": online " + Get(panel, "IsOnline") + ", server nodes: " + string.Join(", ", NodeRows(frame).Select(r => Call(Get(r, "DataNode"), "GetPropertyValue", "NodeName") + " (" + Call(Get(r, "DataNode"), "GetPropertyValue", "NodeId") + ")"));
        }

        [Job("U5", "<server folder> <nodeset.xml> <export file>   add a server interface from a nodeset file, open its editor and export it (the part's export command, handled by the editor): the user types the file name into the save dialog and presses Save")]
        private static object ExportServerInterface(Host host, string[] args)
        {
            CoreObject configuration = ImportServerInterface(host, args[0], args[1], out string answer);
            if (configuration == null)
            {
                return answer;
            }
            string file = System.IO.Path.GetFullPath(args[2]);
            var pressed = new System.Collections.Generic.List<string>();
            // the user answers the save dialog (a form of its own while it is shown): types the name, presses Save (and Yes where the file exists)
            var user = new Timer { Interval = 200 };
            user.Tick += (sender, e) =>
            {
                // the window on top; the click comes after the tick, as a window the click opens (the question whether to overwrite) is answered at the next
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                Button save = form == null ? null : Host.Descendants(form).OfType<Button>().FirstOrDefault(b => new[] { "Save", "OK", "Yes" }.Contains(b.Text.Replace("&", string.Empty)));
                if (save != null && !pressed.Contains(form.Text + ": " + save.Text.Replace("&", string.Empty)))
                {
                    ComboBox name = Host.Descendants(form).OfType<ComboBox>().LastOrDefault(c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name != null)
                    {
                        // first to the home folder: the dialog opens in its last folder or on the desktop, and refuses any name while that folder is missing
                        Control home = Host.Descendants(form).FirstOrDefault(c => c.Text == "Personal");
                        if (home != null)
                        {
                            Click(home);
                        }
                        name.Text = file;
                    }
                    pressed.Add(form.Text + ": " + save.Text.Replace("&", string.Empty));
                    form.BeginInvoke(new Action(save.PerformClick));
                }
            };
            // the export runs in the interface's editor: its command target handles the part's export command
            Display(host, "Application.EditObject", configuration);
            ViewFrame frame = ViewFrames(host).First().Item2;
            Lay(frame.FrameControl, frame.Id);
            var target = (ICommandTarget)frame.View.GetService(typeof(ICommandTarget));
            ICommand export = host.CommandProcessor.CreateCommand(CommandPrefix + "ExportServerInterfaceFile", new ArrayList { configuration }, new NameObjectCollection(), target);
            user.Start();
            CommandResult result;
            try
            {
                result = host.CommandProcessor.Execute(export, CommandProcessingStrategy.Synchronous).CommandResult;
            }
            finally
            {
                user.Dispose();
            }
            string written = System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file) : null;
            return "import " + answer + Environment.NewLine + "export " + result.ReturnCode + ", pressed " + string.Join(", ", pressed) + Environment.NewLine
                + (written == null ? "no file " + file : file + ": " + System.Xml.Linq.XDocument.Parse(written).Root.Name.LocalName + " of " + written.Length + " characters");
        }

        [Job("U7", "<server folder> [command | Drop:<element> ...]   add an interface built from PLC data (OpcUa.WelratorInterface), open its editor and element viewer (its rows, folders opened), run editor commands on it or drag an element viewer row onto the editor's grid (AddNewRow, Drop:Speed, RefreshGrid, ConsistencyCheck, ExpandCollapseServerInterfaceGrid by default)")]
        private static object WelratorEditor(Host host, string[] args)
        {
            CoreObject configuration = Add(host, "AddServerInterfaceFile", args[0], out string answer, new NameObjectCollection { ["Subtype"] = "OpcUa.WelratorInterface" });
            if (configuration == null)
            {
                return answer;
            }
            Siemens.Automation.Basics.Goto.FeatureSet.Current.Enable("OpcUa-WELRATOR-Interfaces-UI");
            try
            {
                Display(host, "Application.EditObject", configuration);
            }
            finally
            {
                Siemens.Automation.Basics.Goto.FeatureSet.Current.Disable("OpcUa-WELRATOR-Interfaces-UI");
            }
            string frames = Frames(host);
            // the user opens the folders of the element viewer
            ViewFrame elements = ViewFrames(host).Select(gf => gf.Item2).FirstOrDefault(f => f.Id == "OpcUaWelratorEditorView_2");
            var viewerGrid = (Siemens.Automation.UI.Controls.Grid.Grid)elements?.View.GetService(typeof(Siemens.Automation.UI.Controls.Grid.IGrid));
            viewerGrid?.Body.ExpandAllRows();
            string viewer = viewerGrid == null ? "no element viewer" : "element viewer " + elements.Id + ": " + GridRows(elements);
            return frames + Environment.NewLine + viewer + Environment.NewLine + RunInEditor(host, configuration, string.Empty, command => "OpcUaSimaticEditor." + command,
                args.Length > 1 ? args.Skip(1) : new[] { "AddNewRow", "Drop:Speed", "RefreshGrid", "ConsistencyCheck", "ExpandCollapseServerInterfaceGrid" },
                (editor, step) => step.StartsWith("Drop:", StringComparison.Ordinal) ? DropElement(host, elements, editor, step.Substring(5)) : null);
        }

        /// <summary>
        /// The user drags the element viewer's row of that name (a data block, a member, a tag, ...) and lets it go on the last row
        /// of the editor's grid, in its first column (the name): the drop's effect, or that the viewer shows no such row.
        /// </summary>
        private static string DropElement(Host host, ViewFrame elements, ViewFrame editor, string name)
        {
            var grid = (Siemens.Automation.UI.Controls.Grid.Grid)elements?.View.GetService(typeof(Siemens.Automation.UI.Controls.Grid.IGrid));
            grid?.Body.Rebuild();
            // the row whose name (its first cell) the user sees
            int index = grid == null ? -1 : ((ListBox)grid.BaseControl).Items.Cast<string>().ToList().FindIndex(r => r.Split('\t')[0] == name);
            object row = index < 0 ? null : grid.Body.Rows[index];
            if (row == null)
            {
                return "no element " + name;
            }
            return Drop(editor, Drag(host, elements, new[] { row }), shown => shown.Count - 1).Effect.ToString();
        }
    
        [Job("U8", "<server folder> [nodeset.xml] [command ...]   add a server interface (OpcUa.ServerConfiguration) and import the nodeset into it as the new-interface dialog imports a companion specification, open it in the companion-specification editor and run the companion-specification command target's commands on it (RefreshGrid, ExpandCollapseServerInterfaceGrid, ConsistencyCheck by default): the grid's rows after each")]
        private static object CompanionSpecEditor(Host host, string[] args)
        {
            var subtype = new NameObjectCollection { ["Subtype"] = "OpcUa.ServerConfiguration" };
            bool nodeSet = args.Length > 1 && args[1].EndsWith(".xml", StringComparison.OrdinalIgnoreCase);
            string answer;
            CoreObject configuration = nodeSet ? ImportServerInterface(host, args[0], args[1], out answer, subtype) : Add(host, "AddServerInterfaceFile", args[0], out answer, subtype);
            if (configuration == null)
            {
                return answer;
            }
            OpenCompanionSpecEditor(host, configuration);
            int first = nodeSet ? 2 : 1;
            return Frames(host) + Environment.NewLine + RunInEditor(host, configuration, nodeSet ? "import " + answer + ", " : string.Empty,
                command => (command.Contains(".") ? string.Empty : "OpcUaCompanionSpecEditor.") + command,
                args.Length > first ? args.Skip(first) : new[] { "RefreshGrid", "ExpandCollapseServerInterfaceGrid", "ConsistencyCheck" });
        }

        /// <summary>Opens an interface in the companion-specification editor (Application.EditObject, the feature of companion specifications on).</summary>
        private static void OpenCompanionSpecEditor(Host host, CoreObject configuration)
        {
            DefineViews();
            // the companion-specification editor is the interface editor whose command target is the companion-specification one
            ViewManagerStandIn.DefineView("OpcUaSimaticCompanionSpecEditorView_1", Ui + "Editors.WelratorInterfaceEditor.View.OpcUaWelratorEditorView", Ui + "Editors.SimaticInterfaceEditor.Controller.SimaticInterfaceEditorDomainLogic");
            Siemens.Automation.Basics.Goto.FeatureSet.Current.Enable("OpcUa-Companion-Specification-Interfaces-UI");
            try
            {
                var displayer = (ICommandTarget)host.WorkingContext.DlcManager.Load(Ui + "ViewManagement.EditorManager.OpcUaEditorDisplayer");
                host.CommandProcessor.Execute(host.CommandProcessor.CreateCommand("Application.EditObject", new ArrayList { configuration }, new NameObjectCollection(), displayer), CommandProcessingStrategy.Synchronous);
            }
            finally
            {
                Siemens.Automation.Basics.Goto.FeatureSet.Current.Disable("OpcUa-Companion-Specification-Interfaces-UI");
            }
        }

        [Job("U14", "<client configuration> | <client folder> <call> <instruction> [Read|Write]   the inspector pages of a client configuration: the view and its controller, updated to the selection, with the client properties the pages read; or of an OPC UA client instruction call (ReadList, WriteList, Connect, ...) of a new client interface (with a list of the kind): the user chooses the client interface and the list on the pages, the operands follow")]
        private static object ClientInspector(Host host, string[] args)
        {
            if (args.Length > 2)
            {
                return InstructionInspector(host, args);
            }
            CoreObject configuration = host.Object(args[0]);
            // the host's inspector shows the client tab for client configurations (and client instruction calls) only
            if (!configuration.IsTypeOf("Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationData"))
            {
                return "no client pages: " + configuration.Name + " (" + configuration.TypeName + ") is no client configuration";
            }
            (EditorFrameGroup group, ViewFrame frame) = ShowClientView(host, configuration);
            var lines = new System.Collections.Generic.List<string>
            {
                "client pages (" + frame.View.GetType().Name + ", " + group.DomainLogics[frame].GetType().Name + ") of " + configuration.Name + ": " + Lay(frame.FrameControl, "Properties")
            };
            lines.Add(Pages(frame));
            IPropertyContainer container = (IPropertyContainer)Call(group.DomainLogics[frame], "GetPropertyContainer");
            foreach (string property in new[] { "tag_ServerIpAddress", "tag_ServerPort", "tag_ServerPath", "tag_SecurityMsgMode", "tag_UserIdentityTokenType" })
            {
                lines.Add(property + " = " + container?[property]?.PropertyValue);
            }
            lines.Add(SecurityPage(frame));
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// The user selects the Security page in the page tree: its status icon (0 default, 1 done, 2 open, as the part's
        /// icon list orders them), the client certificate box (its text, marked when its colour is the page's colour of
        /// missing input) and whether user name and password can be typed.
        /// </summary>
        private static string SecurityPage(ViewFrame frame)
        {
            var tree = (TreeView)frame.FrameControl.Controls.Find("PVCTree", true).First();
            var node = (Siemens.Automation.UI.Controls.TreeNode)tree.Nodes.Find("treeNode_Security", true).First();
            // the user clicks the node in the tree shown on the screen
            IntPtr shown = tree.Handle;
            tree.SelectedNode = node;
            Control page = frame.FrameControl.Controls.Find("page_Security", true).First();
            Control certificate = page.Controls.Find("m_OpcUaServerCertificateTextbox", true).FirstOrDefault();
            Func<string, string> enabled = name => page.Controls.Find(name, true).FirstOrDefault()?.Enabled == true ? "enabled" : "disabled";
            int? status = node.Style?.StatusIconIndex;
            return "Security page: status icon " + status + (status == 2 ? " (open)" : status == 1 ? " (done)" : string.Empty)
                + ", client certificate box " + (certificate == null ? "missing" : "'" + certificate.Text + "'" + (certificate.BackColor.ToArgb() == System.Drawing.Color.FromArgb(255, 193, 207).ToArgb() ? " marked missing" : string.Empty))
                + ", user name " + enabled("control_UserName") + ", password " + enabled("control_Password");
        }
    
        /// <summary>The inspector's client view (with its controller) in a frame, updated to the selected object.</summary>
        private static (EditorFrameGroup, ViewFrame) ShowClientView(Host host, CoreObject selected)
        {
            Part();
            ViewManagerStandIn.DefineView("OpcUaClientView", Ui + "PropertyViewControl.View.OpcUaClientViewDlc", Ui + "PropertyViewControl.Controller.OpcUaClientViewControllerDlc");
            var manager = (ViewManagerStandIn)host.WorkingContext.DlcManager.Load(ViewManagerId);
            var selection = new Siemens.Automation.FrameApplication.SelectionProvider(selected, selected);
            EditorFrameGroup group = (EditorFrameGroup)manager.CreateEditorFrameGroup();
            var frame = (ViewFrame)group.Show("OpcUaClientView", selection);
            ((Siemens.Automation.FrameApplication.PropertyEditor.IPropertyPageTab)frame.View).UpdatePropertyPage(selection, host.WorkingContext);
            return (group, frame);
        }

        /// <summary>The pages of a property view: the nodes of its page tree.</summary>
        private static string Pages(ViewFrame frame) =>
            "pages: " + string.Join(", ", ((TreeView)frame.FrameControl.Controls.Find("PVCTree", true).First()).Nodes.Cast<TreeNode>().Select(n => n.Name));

        /// <summary>
        /// The inspector pages of an instruction call, as the program editor selects it: the call's properties hold the
        /// instruction's data handler (reading and writing the call's operands through its page support).
        /// </summary>
        private static string InstructionInspector(Host host, string[] args)
        {
            CommandResult created = Part006.Execute(host, "AddNewClientConfiguration", host.Object(args[0]));
            if (!(created.ReturnValue is CoreObject client))
            {
                return "no client interface added: " + Describe(created);
            }
            var list = args.Length > 3 ? (CoreObject)Part006.Execute(host, "AddNewClient" + args[3] + "List", client).ReturnValue : null;
            CoreObject call = host.Object(args[1]);
            Assembly logic = Assembly.Load("Siemens.Welrator.OpcUa.BusinessLogic");
            var pageSupport = new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, null, null, host.WorkingContext);
            object adapter = Activator.CreateInstance(logic.GetType("Siemens.Welrator.OpcUa.BusinessLogic.LanguageEditorSupport.PropertyPageSupportAdapter", true), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { pageSupport }, null);
            object handler = Activator.CreateInstance(logic.GetType("Siemens.Welrator.OpcUa.BusinessLogic.DataHandler.Ua" + args[2] + "DataHandler", true), adapter);
            var callProperties = new PropertyContainer();
            callProperties.AddPropertyAdapter(new PropertyAdapter<object>("Siemens.Welrator.OpcUa.BusinessLogic.DataHandler.IPropertyPageSupportDataHandler", handler));
            call.AddService(typeof(IPropertyContainer), callProperties);

            (EditorFrameGroup group, ViewFrame frame) = ShowClientView(host, call);
            var lines = new System.Collections.Generic.List<string> { "instruction pages (" + frame.View.GetType().Name + ") of " + call.Name + " (" + args[2] + "): " + Lay(frame.FrameControl, "Properties") };
            lines.Add(Pages(frame));
            var container = (IPropertyContainer)Call(group.DomainLogics[frame], "GetPropertyContainer");
            IPropertyAdapter clientInterface = container["tag_SelectClientInterface"];
            var choices = clientInterface.TypeConverter.GetStandardValues().Cast<object>().ToList();
            lines.Add("client interfaces: " + string.Join(", ", choices.Select(c => clientInterface.TypeConverter.ConvertToString(c))));
            // the user chooses the new client interface, then its list
            object chosen = choices.FirstOrDefault(c => clientInterface.TypeConverter.ConvertToString(c) == client.Name);
            if (chosen == null)
            {
                return string.Join(Environment.NewLine, lines) + Environment.NewLine + client.Name + " is no client interface of the call's controller";
            }
            clientInterface.PropertyValue = chosen;
            string listTag = container.Properties.FirstOrDefault(p => p.EndsWith("List", StringComparison.Ordinal) && p != "tag_StatusList" && p != "tag_NodeStatusList");
            if (list != null && listTag != null)
            {
                container[listTag].PropertyValue = list.Name;
            }
            lines.Add("chosen: " + client.Name + (list != null && listTag != null ? ", " + listTag + " " + list.Name : string.Empty));
            container = (IPropertyContainer)Call(group.DomainLogics[frame], "GetPropertyContainer");
            lines.AddRange(container.Properties.Skip(1).Where(p => !string.IsNullOrEmpty(container[p].PropertyValue as string)).Select(p => p + " = " + container[p].PropertyValue));
            return string.Join(Environment.NewLine, lines);
        }

        [Job("U12", "<client folder> [Read|Write|Method]   add a client interface and open its editor; in its tree the user adds a list (double click on the creation row), selects it and copies it (Common.Copy; Common.Cut of a tree node does nothing), selects the list folder and pastes (Common.Paste), then deletes the first list (Common.Delete): the tree's rows and the interface's lists after each step")]
        private static object ClientClipboard(Host host, string[] args)
        {
            Part();
            string view = Ui + "Editors.ClientInterfaceEditor.View.";
            string controller = Ui + "Editors.ClientInterfaceEditor.Controller.ClientInterfaceEditorDomainLogic";
            ViewManagerStandIn.DefineView("OpcUaEditorView", view + "OpcUaEditorView", controller);
            ViewManagerStandIn.DefineView("OpcUaEditorView_2", view + "OpcUaTreeView", controller);
            ViewManagerStandIn.DefineView("OpcUaEditorView_3", view + "OpcUaReadWriterView", controller);
            CoreObject client = Add(host, "AddNewClientConfiguration", args[0], out string answer);
            if (client == null)
            {
                return answer;
            }
            Display(host, "Application.EditObject", client);
            ViewFrame tree = ViewFrames(host).Select(f => f.Item2).First(f => f.Id == "OpcUaEditorView_2");
            Lay(tree.FrameControl, tree.Id);
            var grid = (Siemens.Automation.UI.Controls.Grid.IGrid)tree.View.GetService(typeof(Siemens.Automation.UI.Controls.Grid.IGrid));
            var rows = ((Siemens.Welrator.OpcUa.BusinessLogic.Grid.IBrowsableGrid)tree.View.GetService(typeof(Siemens.Welrator.OpcUa.BusinessLogic.Grid.IBrowsableGrid))).GetCollection();
            string kind = args.Length > 1 ? args[1] : "Read";
            Func<object> folder = () => Children(rows.Cast<object>().First()).First(r => NodeName(r) == kind + "Lists");
            var lines = new System.Collections.Generic.List<string> { "client " + client.Name + ": " + TreeRows(rows) };
            // the user double-clicks the creation row of the folder
            grid.Body.RaiseGridMouseDoubleClick(new Siemens.Automation.UI.Controls.Grid.GridMouseEventArgs { RowIdentifier = Children(folder()).First(r => NodeName(r).StartsWith("Add_New", StringComparison.Ordinal)) });
            lines.Add("new list: " + TreeRows(rows));
            lines.Add("lists of " + client.Name + ": " + ListsOf(client));
            var target = (ICommandTarget)tree.View.GetService(typeof(ICommandTarget));
            // the user selects the list in the grid and copies it, then selects the list folder and pastes
            lines.Add("Copy " + GridCommand(host, grid, target, "Common.Copy", r => NodeName(r) == "Read list_1".Replace("Read", kind)));
            lines.Add("Cut " + GridCommand(host, grid, target, "Common.Cut", r => NodeName(r) == "Read list_1".Replace("Read", kind)));
            lines.Add("Paste " + GridCommand(host, grid, target, "Common.Paste", r => NodeName(r) == kind + "Lists") + ": " + TreeRows(rows));
            lines.Add("lists of " + client.Name + ": " + ListsOf(client));
            Func<int, object> list = i => Children(folder()).Where(r => !NodeName(r).StartsWith("Add_New", StringComparison.Ordinal)).ElementAt(i);
            object row = list(0);
            ICommand delete = host.CommandProcessor.CreateCommand("Common.Delete", new ArrayList { row }, new NameObjectCollection(), target);
            lines.Add("Delete " + NodeName(row) + ": " + (target.IsResponsible(delete) ? host.CommandProcessor.Execute(delete, CommandProcessingStrategy.Synchronous).CommandResult.ReturnCode.ToString() : "not offered") + ": " + TreeRows(rows));
            lines.Add("lists of " + client.Name + ": " + ListsOf(client));
            return string.Join(Environment.NewLine, lines);
        }

        [Job("U12D", "<client folder> <server folder> <nodeset.xml> [server node] [option]   add a server interface from the nodeset and a client interface, open the client's editor and go online (as U11); the user drags the server node (Machine by default) from the editor's server-interface view and drops it on the tree's read-list folder: the drag, the drop's effect, the tree's rows and the interface's lists; then drops it on the first read list's read/write view and answers the part's prompt with the option (Button2, a new list, by default; Button1, into the list): the prompt, the view's rows, the tree and the lists")]
        private static object ClientDragDrop(Host host, string[] args)
        {
            Part();
            CoreObject serverFolder = host.Object(args[1]);
            ImportServerInterface(host, args[1], args[2], out _);
            CoreObject server = ServerOf(serverFolder);
            CoreObject client = Add(host, "AddNewClientConfiguration", args[0], out string answer);
            if (client == null)
            {
                return answer;
            }
            OpenClientEditor(host, client);
            // the user goes online with the controller's server: the server-interface view shows its nodes
            ViewFrame source = GoOnlineInEditor(host, server?.GetAttribute("OpcUaServerAddress") as string);
            string name = args.Length > 3 ? args[3] : "Machine";
            object node = NodeRows(source).FirstOrDefault(r => NodeName(r) == name);
            if (node == null)
            {
                return "no server node " + name;
            }
            IDataObject data = Drag(host, source, new[] { node });
            // ... over the tree, and lets it go on the read-list folder's row
            ViewFrame tree = ViewFrames(host).Select(gf => gf.Item2).First(f => f.Id == "OpcUaEditorView");
            DragEventArgs drop = Drop(tree, data, shown => shown.FindIndex(r => r != null && NodeName(r) == "ReadLists"));
            IEnumerable rows = ((Siemens.Welrator.OpcUa.BusinessLogic.Grid.IBrowsableGrid)tree.View.GetService(typeof(Siemens.Welrator.OpcUa.BusinessLogic.Grid.IBrowsableGrid))).GetCollection();
            var lines = new System.Collections.Generic.List<string> { "drag " + name + ": " + (data == null ? "no data" : string.Join(", ", data.GetFormats())),
                "drop on ReadLists: " + drop.Effect + ": " + TreeRows(rows), "lists of " + client.Name + ": " + ListsOf(client) };
            // the user clicks the first read list in the tree and drops the node again, onto the list's read/write view
            object list = Children(Children(rows.Cast<object>().First()).First(r => NodeName(r) == "ReadLists")).FirstOrDefault(r => !NodeName(r).StartsWith("Add_New", StringComparison.Ordinal));
            if (list == null)
            {
                return string.Join(Environment.NewLine, lines);
            }
            ViewFrame readWrite = ViewFrames(host).Select(gf => gf.Item2).First(f => f.Id == "OpcUaEditorView_3");
            Lay(readWrite.FrameControl, readWrite.Id);
            ((Siemens.Automation.UI.Controls.Grid.IGridStructure)tree.View.GetService(typeof(Siemens.Automation.UI.Controls.Grid.IGrid))).Body.RaiseGridMouseDown(new Siemens.Automation.UI.Controls.Grid.GridMouseEventArgs { RowIdentifier = list });
            string option = args.Length > 4 ? args[4] : "Button2";
            string shown = "no prompt";
            // the part's prompt shows its options: the user clicks the one the run names and answers
            FeedbackService.User = control =>
            {
                Control chosen = Host.Descendants(control).OfType<RadioButton>().FirstOrDefault(b => b.Name == option);
                shown = "prompt with " + string.Join(", ", Host.Descendants(control).OfType<RadioButton>().Select(b => b.Name)) + (chosen == null ? ", no option " + option + ", the user answers as it stands" : ", the user chose " + option);
                if (chosen != null)
                {
                    Click(chosen);
                }
            };
            try
            {
                drop = Drop(readWrite, Drag(host, source, new[] { node }), grid => grid.Count - 1);
            }
            finally
            {
                FeedbackService.User = null;
            }
            lines.Add("drop on " + NodeName(list) + "'s read/write view: " + drop.Effect + ", " + shown + "; the view then shows " + string.Join(", ", NodeRows(readWrite).Select(NodeName)));
            lines.Add("tree: " + TreeRows(rows));
            lines.Add("lists of " + client.Name + ": " + ListsOf(client));
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>The rows of a view that show a node.</summary>
        private static System.Collections.Generic.List<object> NodeRows(ViewFrame frame) =>
            ((IEnumerable)Get(frame.View.GetService(typeof(Siemens.Automation.Basics.Browsing.IBrowsableCollection)), "Items")).Cast<object>().Where(r => r?.GetType().GetProperty("DataNode", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null && Get(r, "DataNode") != null).ToList();

        /// <summary>The user selects rows of a view's grid and starts dragging them: the data object the grid's drag carries.</summary>
        private static IDataObject Drag(Host host, ViewFrame source, object[] rows)
        {
            var grid = (Siemens.Automation.UI.Controls.Grid.Grid)source.View.GetService(typeof(Siemens.Automation.UI.Controls.Grid.IGrid));
            grid.SelectionManager.ClearSelection();
            grid.SelectionManager.CreateSelection(Siemens.Automation.UI.Controls.Grid.AreaDescription.AllColumns, rows, true);
            // the frame hands the active view's selection on to the host's selection
            ((Siemens.Automation.FrameApplication.SelectionProvider)host.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.SelectionProvider")).SetSelectedComponents(rows);
            var begin = new Siemens.Automation.UI.Controls.Grid.BeginDragEventArgs();
            grid.RaiseBeginDrag(begin);
            return begin.DataObject as IDataObject;
        }

        /// <summary>The user drags the data over a view's grid and lets it go on a row it shows (the grid's drag enter and drop): the drop.</summary>
        private static DragEventArgs Drop(ViewFrame target, IDataObject data, Func<System.Collections.Generic.List<object>, int> row)
        {
            Lay(target.FrameControl, target.Id);
            var grid = (Siemens.Automation.UI.Controls.Grid.Grid)target.View.GetService(typeof(Siemens.Automation.UI.Controls.Grid.IGrid));
            grid.Body.Rebuild();
            int index = row(grid.Body.Rows);
            var list = (ListBox)grid.BaseControl;
            System.Drawing.Point at = list.PointToScreen(new System.Drawing.Point(4, (index - list.TopIndex) * list.ItemHeight + list.ItemHeight / 2));
            var drop = new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.Move);
            grid.RaiseDragDrop(drop);
            return drop;
        }

        /// <summary>The user selects the first row of a grid that matches (a click on it) and runs a command on it: the row and what the command returned.</summary>
        private static string GridCommand(Host host, Siemens.Automation.UI.Controls.Grid.IGrid grid, ICommandTarget target, string command, Func<object, bool> match)
        {
            grid.Body.Rebuild();
            object row = grid.Body.Rows.FirstOrDefault(match);
            if (row == null)
            {
                return "no row";
            }
            grid.SelectionManager.ClearSelection();
            grid.SelectionManager.CreateSelection(Siemens.Automation.UI.Controls.Grid.AreaDescription.AllColumns, new[] { row }, true);
            ICommand cmd = host.CommandProcessor.CreateCommand(command, new ArrayList { row }, new NameObjectCollection(), target);
            return NodeName(row) + ": " + (target.IsResponsible(cmd) ? host.CommandProcessor.Execute(cmd, CommandProcessingStrategy.Synchronous).CommandResult.ReturnCode.ToString() : "not offered");
        }

        /// <summary>The read, write and method lists of a client interface in the project.</summary>
        private static string ListsOf(CoreObject client) =>
            string.Join(", ", client.Descendants().Where(d => (d.GetAttribute("Subtype") as string ?? string.Empty).EndsWith("List", StringComparison.Ordinal)).Select(d => d.Name));

        private static string NodeName(object row) => ((Siemens.Welrator.OpcUa.BusinessLogic.Nodes.IDataNode)Get(row, "DataNode"))?.GetPropertyValue("NodeName") ?? row.GetType().Name;

        /// <summary>The rows of a tree (the names of their nodes), the children of a row that has any in brackets after it.</summary>
        private static string TreeRows(IEnumerable rows)
        {
            return string.Join(", ", rows.Cast<object>().Where(r => r != null).Select(r =>
            {
                var node = (Siemens.Welrator.OpcUa.BusinessLogic.Nodes.IDataNode)Get(r, "DataNode");
                string children = node != null && node.HasChildren && node.CreateListHandler() != null ? " [" + TreeRows(Children(r)) + "]" : string.Empty;
                return NodeName(r) + children;
            }));
        }
        [Job("U10", "<client folder> <server folder> <nodeset.xml> <server node> [new name ...]   add a server interface from the nodeset and a client, in the client editor's tree add a read list and click it, go online with the server (as U11) and drag its objects' variables from the server-interface view into the list's read/write view (the editor's drop), rename the named node in the read/write view (Application.Rename: the input dialog), the run's user typing each new name into the dialog and pressing OK: the node's name before and after, what the dialog refuses")]
        private static object RenameNode(Host host, string[] args)
        {
            Part();
            CoreObject serverFolder = host.Object(args[1]);
            ImportServerInterface(host, args[1], args[2], out _);
            CoreObject client = Add(host, "AddNewClientConfiguration", args[0], out string answer);
            if (client == null)
            {
                return answer;
            }
            OpenClientEditor(host, client);
            // the editor's views are shown (their controls made and laid out)
            foreach (ViewFrame shown in ViewFrames(host).Select(gf => gf.Item2))
            {
                Lay(shown.FrameControl, shown.Id);
            }
            // in the editor's tree the user adds a read list (a double click on its creation row) and clicks it: the list is selected and its nodes shown in the read/write view
            ViewFrame tree = ViewFrames(host).Select(gf => gf.Item2).First(f => f.Id == "OpcUaEditorView");
            var treeGrid = (Siemens.Automation.UI.Controls.Grid.IGridStructure)tree.View.GetService(typeof(Siemens.Automation.UI.Controls.Grid.IGrid));
            IEnumerable treeRows = ((Siemens.Welrator.OpcUa.BusinessLogic.Grid.IBrowsableGrid)tree.View.GetService(typeof(Siemens.Welrator.OpcUa.BusinessLogic.Grid.IBrowsableGrid))).GetCollection();
            Func<System.Collections.Generic.IEnumerable<object>> readLists = () => Children(Children(treeRows.Cast<object>().First()).First(r => NodeName(r) == "ReadLists"));
            treeGrid.Body.RaiseGridMouseDoubleClick(new Siemens.Automation.UI.Controls.Grid.GridMouseEventArgs { RowIdentifier = readLists().First(r => NodeName(r).StartsWith("Add_New", StringComparison.Ordinal)) });
            Func<object> list = () => readLists().First(r => !NodeName(r).StartsWith("Add_New", StringComparison.Ordinal));
            treeGrid.Body.RaiseGridMouseDown(new Siemens.Automation.UI.Controls.Grid.GridMouseEventArgs { RowIdentifier = list() });
            // the user goes online with the server, expands its objects in the server-interface view and drags their variables into the list's read/write view
            ViewFrame source = GoOnlineInEditor(host, ServerOf(serverFolder)?.GetAttribute("OpcUaServerAddress") as string);
            object[] variables = NodeRows(source).SelectMany(Children).ToArray();
            ViewFrame frame = ViewFrames(host).Select(gf => gf.Item2).First(f => f.Id == "OpcUaEditorView_3");
            DragEventArgs drop = Drop(frame, Drag(host, source, variables), shown => shown.Count - 1);
            treeGrid.Body.RaiseGridMouseDown(new Siemens.Automation.UI.Controls.Grid.GridMouseEventArgs { RowIdentifier = list() });
            // the input dialog the rename opens, as the host's view definitions name it
            ViewManagerStandIn.DefineView("Siemens.Welrator.OpcUaClientInterface.UserInterface.Dialogs.InputDialog", Ui + "Dialogs.InputDialog.View.InputDialogViewDlc", null);
            System.Collections.Generic.List<object> rows = NodeRows(frame);
            // the node's row in the list's read/write grid
            object row = rows.FirstOrDefault(r => NodeName(r) == args[3]);
            var lines = new System.Collections.Generic.List<string> { "drop on " + NodeName(list()) + ": " + drop.Effect + ", it holds " + string.Join(", ", rows.Select(NodeName)) };
            if (row == null)
            {
                return lines[0] + Environment.NewLine + "no node " + args[3] + " in the list";
            }
            var node = (Siemens.Welrator.OpcUa.BusinessLogic.Nodes.IDataNode)Get(row, "DataNode");
            var target = (ICommandTarget)frame.View.GetService(typeof(ICommandTarget));
            foreach (string name in args.Length > 4 ? args.Skip(4) : new[] { "Speed", string.Empty, "MotorStarted" })
            {
                string before = node.GetPropertyValue("NodeName");
                string typed = null;
                // the user enables the name cell (the dialog's command) and types the name into it
                DialogFrame.User = control =>
                {
                    var dialog = (IServiceProvider)Host.Descendants(control).Prepend(control).First(c => c.GetType().Name == "InputDialogView");
                    var dialogTarget = (ICommandTarget)dialog.GetService(typeof(ICommandTarget));
                    ICommand enable = host.CommandProcessor.CreateCommand("InputDialog.EnableBodyCell", new ArrayList(), new NameObjectCollection(), dialogTarget);
                    dialogTarget.UpdateCommandUI(enable, new Siemens.Automation.CommonServices.CommandUIUpdate());
                    typed = ((Siemens.Automation.UI.Controls.Grid.IGridStructure)dialog.GetService(typeof(Siemens.Automation.UI.Controls.Grid.IGrid))).Body.TypeIntoEditedCell(name);
                };
                DialogFrame.Answer = "OK";
                CommandResult result;
                try
                {
                    ICommand rename = host.CommandProcessor.CreateCommand("Application.Rename", new ArrayList { row }, new NameObjectCollection(), target);
                    result = host.CommandProcessor.Execute(rename, CommandProcessingStrategy.Synchronous).CommandResult;
                }
                finally
                {
                    DialogFrame.User = null;
                }
                var manager = (ViewManagerStandIn)host.WorkingContext.DlcManager.Load(ViewManagerId);
                DialogFrame shown = manager.DialogGroups.SelectMany(g => g.Frames).LastOrDefault();
                lines.Add("rename " + before + " to '" + name + "': " + result.ReturnCode + ", " + (shown == null ? "no dialog" : shown.View.GetType().Name + " pressed " + string.Join(", ", shown.Pressed))
                    + (typed == null ? string.Empty : ", refused: " + typed) + ": " + node.GetPropertyValue("NodeName"));
            }
            return string.Join(Environment.NewLine, lines);
        }
    }
}
