using System;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications;
using Siemens.Welrator.Evvaza.Communications.NotificationService;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace HostRunner.Jobs
{
    /// <summary>C1-C11: the communication instructions of part 001 (Siemens.Welrator.Evvaza.Communications).</summary>
    internal static class Part001
    {
        private const string Ns = "Siemens.Welrator.Evvaza.Communications.";

        /// <summary>What the host does for the part: the project belongs to the host's working context, the part's command targets are known.</summary>
        private static Host Prepare(Host host)
        {
            host.Project.WorkingContext = host.WorkingContext;
            // The part's assembly is loaded as the host loads an add-in before it runs its DLCs.
            DlcManager.Register("PlcLanguages.BlockLogic.BlockService", typeof(BlockService));
            DlcManager.Register("BlockLogic.PLCLibraryService", typeof(PLCLibraryService));
            DlcManager.Register("Siemens.Automation.CommonServices.SettingsService", typeof(Siemens.Automation.CommonServices.SettingsService.ProjectSettingsService));
            DlcManager.Register("PlcLanguages.Blocklogic.SystemfolderService", typeof(Siemens.Welrator.PlcLanguages.BlockLogic.SystemfolderService));
            Siemens.Welrator.PlcLanguages.Public.BlockInterface.DataBlockInterface.ServeAll(host.Project.AllObjects);
            DlcManager.Register("PlcLanguages.BlockInterface.MemberValueCommandTarget", typeof(Siemens.Welrator.PlcLanguages.Public.BlockInterface.MemberValueCommandTarget));
            CommandProcessor.RegisterTarget("PlcLanguages.BlockInterface.MemberValueCommandTarget");
            CommandProcessor.RegisterTarget(Ns + "_CommandHandler.WizardCommandHandler");
            CommandProcessor.RegisterTarget(Ns + "Upload.WizardUploadService");
            return host;
        }

        [Job("C11", "<object>   subscribe to changes of an object, change it, unsubscribe")]
        private static object ModelChangeSubscriptions(Host host, string[] args)
        {
            Prepare(host);
            CoreObject target = host.Object(args.Length > 0 ? args[0] : "PLC_1_Connection_DB");
            var client = (INotificationServiceClient)host.WorkingContext.DlcManager.Load(Ns + "NotificationService.NotificationServiceClient");
            int calls = 0;
            EventHandler<NotificationEventArgs> handler = (sender, e) => calls++;
            client.Add(target, handler);
            target.SetAttribute("remoteport", "2001");
            int afterChange = calls;
            bool removed = client.Remove(target, handler);
            target.SetAttribute("remoteport", "2002");
            return "notified " + afterChange + ", removed " + removed + ", notified after remove " + (calls - afterChange)
                + ", subscriptions left " + host.Project.Notifications.SubscriptionCount;
        }

        [Job("C10", "<controller> <library guid> <version> <previous version>   library version warning")]
        private static object LibraryVersionWarning(Host host, string[] args)
        {
            Prepare(host);
            var client = (ILibraryVersionServiceNotification)host.WorkingContext.DlcManager.Load(Ns + "LibraryVersionServiceNotification.LibraryVersionServiceNotificationClient");
            int before = FeedbackService.AllMessages.Count;
            client.NotifyLibraryVersionChange(host.Object(args[0]), new Guid(args[1]), args[2], args[3]);
            return (FeedbackService.AllMessages.Count - before) + " message(s): " + string.Join("; ", FeedbackService.AllMessages.Skip(before));
        }

        [Job("C6", "<db> <value> | <TCON call> <wizard adapter> <value>   an undoable wizard edit (of the DB's local port, or through the TCON wizard's adapter), then undo and redo")]
        private static object UndoableWizardEdit(Host host, string[] args)
        {
            Prepare(host);
            if (args.Length > 2)
            {
                return UndoableEditThroughTheWizard(host, args);
            }
            CoreObject db = host.Object(args[0]);
            var processor = host.CommandProcessor;
            ICommand command = processor.CreateCommand(Ns + "WizardCommandHandler.Wizard_SetLocalPort");
            command.Arguments["Action"] = (Action<IWizardPropertyAdapterBase, object>)((adapter, value) => db.SetAttribute("localport", value));
            command.Arguments["Value"] = args[1];
            command.Arguments["PropertyAdapter"] = null;
            var undoManager = (Siemens.Automation.CommonServices.Undo.IUndoManager)host.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.UndoManager");
            var wizardUndo = (IWizardUndoManager)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport.WizardUndoManager");
            bool undoRedoSeen = false;
            wizardUndo.Executed += (sender, e) => undoRedoSeen = true;
            CommandReturnCodes code = processor.Execute(command).CommandResult.ReturnCode;
            string edited = (string)db.GetAttribute("localport");
            string step = undoManager.UndoDescriptions.FirstOrDefault();
            undoManager.Undo();
            string undone = (string)db.GetAttribute("localport");
            undoManager.Redo();
            return code + ": localport " + edited + " (step \"" + step + "\"), after undo " + undone + ", after redo " + db.GetAttribute("localport")
                + (undoRedoSeen ? ", the wizard saw the undo" : string.Empty);
        }

        /// <summary>C6 through the TCON wizard: the adapter's setter sends the wizard command (decorator, command handler) and the DB edit is one undo step.</summary>
        private static object UndoableEditThroughTheWizard(Host host, string[] args)
        {
            CoreObject call = host.Object(args[0]);
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport.TCON_Support");
            var pageSupport = new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext);
            support.SetPropertyPageSupport(pageSupport);
            var handler = (Siemens.Welrator.Evvaza.Communications.WizardBase.WizardPropertyAdapterHandler)support.ConnectorService.PropertyAdapterHandler;
            handler.OnPropertyPageSupportPropertyChanged("CONNECT", pageSupport.GetIdent("CONNECT"));
            var adapter = support.GetPropertyContainer()[args[1]];
            var undoManager = (Siemens.Automation.CommonServices.Undo.IUndoManager)host.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.UndoManager");
            string before = Convert.ToString(adapter.PropertyValue);
            adapter.PropertyValue = args[2];
            string edited = Convert.ToString(adapter.PropertyValue);
            string step = undoManager.UndoDescriptions.FirstOrDefault();
            undoManager.Undo();
            string undone = Convert.ToString(adapter.PropertyValue);
            undoManager.Redo();
            return args[1] + " " + before + " -> " + edited + " (step \"" + step + "\"), after undo " + undone + ", after redo " + Convert.ToString(adapter.PropertyValue);
        }

        [Job("C1", "<call> [<support class>]   property-page support of a call: adapters, validation, layout file")]
        private static object PropertyPageSupport(Host host, string[] args)
        {
            Prepare(host);
            CoreObject call = host.Object(args[0]);
            string supportClass = args.Length > 1 ? args[1] : call.GetAttribute("Instruction") + "_Support";
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport." + supportClass);
            support.SetPropertyPageSupport(new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext));
            Siemens.Automation.Basics.DataBinding.IPropertyContainer container = support.GetPropertyContainer();
            var names = container.Properties.OrderBy(n => n, StringComparer.Ordinal).ToList();
            var states = names.Select(n => container[n]).OfType<IValidationPropertyAdapter>().Count(a => !a.IsValid);
            return supportClass + ": " + names.Count + " adapters (" + string.Join(", ", names.Take(12)) + (names.Count > 12 ? ", ..." : string.Empty) + "), "
                + states + " invalid, layout " + support.GetXmlFileName() + ", " + support.GetEditorOpenCmdInfos(call).Count + " editor buttons";
        }

        [Job("C2", "<call>   syntax check of the CONNECT and ID pins of a call")]
        private static object SyntaxCheck(Host host, string[] args)
        {
            Prepare(host);
            CoreObject call = host.Object(args[0]);
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport.EditorSupportBase");
            var instruction = new Siemens.Welrator.PlcLanguages.TechnologicalService.Instruction(call);
            var check = (WizardLibElementSpecificSyntaxCheck)support.CreateSyntaxCheck(instruction);
            var pageSupport = new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext);
            var actual = instruction.LibraryParameterInfo.Select(p => pageSupport.GetIdent(p.Name)).ToList();
            bool complete = check.CheckCall(instruction, actual);
            return "pins " + string.Join(", ", check.PinsToBeChecked.OrderBy(p => p.Value).Select(p => p.Key + "=" + p.Value))
                + (complete ? ", all given" : ", not all given")
                + ", CONNECT is " + (actual.FirstOrDefault(i => i != null && i.Name == (string)call.GetAttribute("CONNECT")) is Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident.IDBBlock ? "a DB" : "no DB");
        }

        [Job("C8", "<controller>   repair connections after an upload: the UnSubstituteLoadList command")]
        private static object RepairAfterUpload(Host host, string[] args)
        {
            Prepare(host);
            ICommand command = host.CommandProcessor.CreateCommand("OUCWiz.UnSubstituteLoadList");
            command.Arguments["Plc"] = host.Object(args[0]);
            CommandReturnCodes code = host.CommandProcessor.Execute(command).ReturnCode;
            var upload = (Siemens.Automation.DomainModel.IUpload)host.WorkingContext.DlcManager.Load(Ns + "Upload.WizardUploadService");
            upload.Init(1, command, null, null, null, null, null);
            return "UnSubstituteLoadList: " + code + ", upload " + upload.Upload(1) + ", post-upload " + upload.PostUploadAction(1);
        }

        [Job("C9", "<db> <connection point> [delete|compile]   copy a connection DB with its connection point (the copy hook links the copies), then delete the copy (the delete hook removes its connection point) or compile it (the OUC compiler runs the standard one)")]
        private static object CopyHook(Host host, string[] args)
        {
            Prepare(host);
            CoreObject db = host.Object(args[0]);
            CoreObject connPoint = host.Object(args[1]);
            db.SetAttribute("ConnPointGuid", connPoint.Guid.ToString());
            var copyContext = new CopyContext();
            CoreObject dbCopy = copyContext.Copy(db, db.Name + "_1");
            CoreObject connPointCopy = copyContext.Copy(connPoint, connPoint.Name + "_1");
            var hook = (Siemens.Automation.ObjectFrame.Meta.IIECPLCopyHook)host.WorkingContext.DlcManager.Load(Ns + "WizardIecplCopyHook");
            hook.OnCopy(Siemens.Automation.ObjectFrame.Meta.Action.Copy, db, dbCopy, copyContext);
            bool linked = (string)dbCopy.GetAttribute("ConnPointGuid") == connPointCopy.Guid.ToString();
            string copied = dbCopy.Name + (linked ? " refers to " + connPointCopy.Name : " keeps " + dbCopy.GetAttribute("ConnPointGuid"));
            if (args.Length > 2 && args[2] == "compile")
            {
                // Compiling the copied DB: the OUC compiler hands each step to the standard data-block compiler.
                var compiler = (IIECPLBlockCompiler)host.WorkingContext.DlcManager.Load(Ns + "OUCCompileBL");
                DataBlockCompiler.Steps.Clear();
                bool compiled = compiler.Attach(new Block(dbCopy)) && compiler.PreCompile() && compiler.Compile() && compiler.UpdateDependencies(true) && compiler.PostCompile();
                compiler.Detach();
                return copied + "; compiled " + compiled + ": " + string.Join(", ", DataBlockCompiler.Steps);
            }
            if (args.Length < 3 || args[2] != "delete")
            {
                return copied;
            }
            // Deleting the copied DB: the delete hook deletes the connection point it refers to.
            var deleteHook = (IIECPLDeleteHook)host.WorkingContext.DlcManager.Load(Ns + "WizardIecplDeleteHook");
            dbCopy.Delete();
            deleteHook.ObjectDeleted(dbCopy, default(HookingContext));
            return copied + "; after deleting " + dbCopy.Name + ", " + connPointCopy.Name + (connPointCopy.IsDeleted ? " is deleted" : " stays") + ", " + connPoint.Name + (connPoint.IsDeleted ? " is deleted" : " stays");
        }

        [Job("C3", "<call> [<adapter> [<value>]]   connection wizard of a TCON call: its connector service, or read (and set) a wizard value")]
        private static object ConnectionWizard(Host host, string[] args)
        {
            Prepare(host);
            CoreObject call = host.Object(args[0]);
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport.TCON_Support");
            support.SetPropertyPageSupport(new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext));
            var connector = support.ConnectorService;
            if (args.Length == 1)
            {
                return connector?.GetType().Name + ", service " + connector?.WizardService?.GetType().Name + ", handler " + connector?.PropertyAdapterHandler?.GetType().Name
                    + ", " + connector?.PropertyAdapterContainer.Count + " wizard adapters (" + string.Join(", ", connector.PropertyAdapterContainer.Keys.OrderBy(k => k, StringComparer.Ordinal).Take(6)) + ", ...)";
            }
            var handler = (Siemens.Welrator.Evvaza.Communications.WizardBase.WizardPropertyAdapterHandler)connector.PropertyAdapterHandler;
            handler.OnPropertyPageSupportPropertyChanged("CONNECT", new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext).GetIdent("CONNECT"));
            var adapter = support.GetPropertyContainer()[args[1]];
            string before = Convert.ToString(adapter.PropertyValue);
            if (args.Length > 2)
            {
                adapter.PropertyValue = args[2];
            }
            CoreObject db = host.Object((string)call.GetAttribute("CONNECT"));
            return args[1] + " " + before + (args.Length > 2 ? " -> " + Convert.ToString(adapter.PropertyValue) + " (DB remoteaddress " + db?.GetAttribute("remoteaddress") + ", id " + db?.GetAttribute("id") + ")" : string.Empty);
        }

        [Job("C5", "<PUT or GET call> <connection id>   PUT/GET connection wizard: the page of the connection, the ID parameter written")]
        private static object PutGetWizard(Host host, string[] args)
        {
            Prepare(host);
            CoreObject call = host.Object(args[0]);
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport." + call.GetAttribute("Instruction") + "_Support");
            support.SetPropertyPageSupport(new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext));
            var connector = support.PgtConService;
            string before = (string)call.GetAttribute("ID");
            connector.Service.SetParam_ID(args[1]);
            return "local end point " + Convert.ToString(connector.Service.Adapter_EndPointNameLocal?.PropertyValue)
                + ", " + connector.PropertyAdapterContainer.Count + " wizard adapters, ID " + before + " -> " + call.GetAttribute("ID");
        }

        [Job("C4", "<TSEND_C or TRCV_C call>   connection wizard for type-safe DBs created by the compact instructions")]
        private static object TypeSafeConnectionWizard(Host host, string[] args)
        {
            Prepare(host);
            CoreObject call = host.Object(args[0]);
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport." + call.GetAttribute("Instruction") + "_Support");
            support.SetPropertyPageSupport(new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext));
            var connector = support.ConnectorService;
            var dataParts = support.GetPropertyContainer().Properties.Where(n => n.EndsWith(".DATA", StringComparison.Ordinal)).OrderBy(n => n, StringComparer.Ordinal);
            return connector.GetType().Name + " with " + connector.PropertyAdapterContainer.Count + " wizard adapters, handler "
                + connector.PropertyAdapterHandler?.GetType().Name + ", DATA parts " + string.Join(", ", dataParts);
        }

        [Job("C7", "<call>   communication tab of a call in a window")]
        private static object CommunicationTab(Host host, string[] args)
        {
            Prepare(host);
            CoreObject call = host.Object(args[0]);
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport." + call.GetAttribute("Instruction") + "_Support");
            support.SetPropertyPageSupport(new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext));
            var view = new Siemens.Welrator.Evvaza.Communications.PropertyPages.CommPropertyView();
            view.UpdatePropertyPage(new Siemens.Automation.FrameApplication.SelectionProvider(support, call), host.WorkingContext);
            var control = view.CommPropertyViewControl;
            if (view.PropertyView != null && !control.Controls.Contains(view.PropertyView))
            {
                control.Controls.Add(view.PropertyView);
            }
            string shown = host.Show(control, "Communication: " + call.Name);
            return view.PropertyView == null ? shown : shown + ", page of " + view.PropertyView.NodesCount + " nodes";
        }
    }
}
