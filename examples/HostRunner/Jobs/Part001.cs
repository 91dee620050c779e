/*
 * Runs the communication part's services the way the host would, as jobs that Host.Jobs finds by
 * their Job attribute and Host.Run invokes with the host and the command-line arguments. Each job
 * first calls Prepare, which ties the project to the host's working context and registers the
 * command targets. It then loads the part's DLCs from that context by ids built on Ns, drives them
 * and returns one summary line. Shared helpers write adapter values the way a property page does,
 * describe connection points, and read the undo manager's first step before undoing and redoing
 * it.
 */
using System;
using System.Collections.Generic;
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
        /// <summary>
        /// Prefix of the part's DLC ids and command-target names; the trailing dot is part of it,
        /// so Ns + "Upload.WizardUploadService" forms a full id.
        /// </summary>
        private const string Ns = "Siemens.Welrator.Evvaza.Communications.";

        /// <summary>What the host does for the part: the project belongs to the host's working context, the part's command targets are known.</summary>
        private static Host Prepare(Host host)
        {
            // The project takes the host's working context, the same one from whose DLC manager
            // every job later loads the part's services.
            host.Project.WorkingContext = host.WorkingContext;
            // The part's assembly is loaded as the host loads an add-in before it runs its DLCs.
            DlcManager.Register("Siemens.Automation.CommonServices.SettingsService", typeof(Siemens.Automation.CommonServices.SettingsService.ProjectSettingsService));
            // Prepare runs at the start of every job, so every object of the project is handed to
            // the data-block interface again each time a job runs.
            Siemens.Welrator.PlcLanguages.Public.BlockInterface.DataBlockInterface.ServeAll(host.Project.AllObjects);
            // The DLC is registered under the same id that the next line hands to the command
            // processor as a target.
            DlcManager.Register("PlcLanguages.BlockInterface.MemberValueCommandTarget", typeof(Siemens.Welrator.PlcLanguages.Public.BlockInterface.MemberValueCommandTarget));
            CommandProcessor.RegisterTarget("PlcLanguages.BlockInterface.MemberValueCommandTarget");
            // These registrations precede any command a job creates, such as Wizard_SetLocalPort
            // in C6 or Upload and OUCWiz.UnSubstituteLoadList in C8.
            CommandProcessor.RegisterTarget(Ns + "_CommandHandler.WizardCommandHandler");
            CommandProcessor.RegisterTarget(Ns + "Upload.WizardUploadService");
            CommandProcessor.RegisterTarget("Siemens.Welrator.HwConfiguration.Application.UserInterface.TableViews.ConnectionTable.ConnectionTableCommandTarget");
            return host;
        }

        /// <summary>
        /// Counts notifications around a subscription: one change while subscribed, one after
        /// Remove. For example, "notified 1, removed True, notified after remove 0" shows that
        /// Remove stopped the handler.
        /// </summary>
        [Job("C11", "<object>   subscribe to changes of an object, change it, unsubscribe")]
        private static object ModelChangeSubscriptions(Host host, string[] args)
        {
            Prepare(host);
            // Without an argument the job works on the object named "PLC_1_Connection_DB".
            CoreObject target = host.Object(args.Length > 0 ? args[0] : "PLC_1_Connection_DB");
            var client = (INotificationServiceClient)host.WorkingContext.DlcManager.Load(Ns + "NotificationService.NotificationServiceClient");
            int calls = 0;
            // The lambda captures the local counter, so each notification the client delivers
            // raises calls by one.
            EventHandler<NotificationEventArgs> handler = (sender, e) => calls++;
            client.Add(target, handler);
            target.SetAttribute("remoteport", "2001");
            // The snapshot separates the notifications of the first change from those of the
            // second, which the return value reports as calls minus afterChange.
            int afterChange = calls;
            bool removed = client.Remove(target, handler);
            target.SetAttribute("remoteport", "2002");
            // The remaining subscription count is read from the project's own notifications after
            // Remove.
            return "notified " + afterChange + ", removed " + removed + ", notified after remove " + (calls - afterChange)
                + ", subscriptions left " + host.Project.Notifications.SubscriptionCount;
        }

        /// <summary>
        /// All four arguments are required; args[1] must be in a form the Guid constructor accepts,
        /// or it throws a FormatException.
        /// </summary>
        [Job("C10", "<controller> <library guid> <version> <previous version>   library version warning")]
        private static object LibraryVersionWarning(Host host, string[] args)
        {
            Prepare(host);
            var client = (ILibraryVersionServiceNotification)host.WorkingContext.DlcManager.Load(Ns + "LibraryVersionServiceNotification.LibraryVersionServiceNotificationClient");
            // Only messages added by this call are reported: with 3 messages before and 4 after,
            // the result is "1 message(s): " followed by the fourth.
            int before = FeedbackService.AllMessages.Count;
            client.NotifyLibraryVersionChange(host.Object(args[0]), new Guid(args[1]), args[2], args[3]);
            return (FeedbackService.AllMessages.Count - before) + " message(s): " + string.Join("; ", FeedbackService.AllMessages.Skip(before));
        }

        /// <summary>
        /// With more than two arguments the edit goes through the TCON wizard's adapter; otherwise
        /// args[0] is the DB and args[1] the new local port.
        /// </summary>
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
            // The handler carries out the edit through this delegate; the delegate ignores its
            // adapter and writes localport on the DB, so no adapter is passed.
            command.Arguments["Action"] = (Action<IWizardPropertyAdapterBase, object>)((adapter, value) => db.SetAttribute("localport", value));
            command.Arguments["Value"] = args[1];
            command.Arguments["PropertyAdapter"] = null;
            var undoManager = (Siemens.Automation.CommonServices.Undo.IUndoManager)host.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.UndoManager");
            var wizardUndo = (IWizardUndoManager)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport.WizardUndoManager");
            // The flag stays false unless the wizard's undo manager raises Executed while the
            // edit, undo or redo runs.
            bool undoRedoSeen = false;
            wizardUndo.Executed += (sender, e) => undoRedoSeen = true;
            CommandReturnCodes code = processor.Execute(command).CommandResult.ReturnCode;
            string edited = (string)db.GetAttribute("localport");
            // The step description is read before Undo, while the edit is still the newest undo
            // step.
            string step = undoManager.UndoDescriptions.FirstOrDefault();
            // Reading the attribute between Undo and Redo gives the value before the edit; the
            // value read after Redo should equal the edited one again.
            undoManager.Undo();
            string undone = (string)db.GetAttribute("localport");
            undoManager.Redo();
            return code + ": localport " + edited + " (step \"" + step + "\"), after undo " + undone + ", after redo " + db.GetAttribute("localport")
                + (undoRedoSeen ? ", the wizard saw the undo" : string.Empty);
        }

        /// <summary>C6 through the TCON wizard: the adapter's setter sends the wizard command (decorator, command handler) and the DB edit is one undo step.</summary>
        private static object UndoableEditThroughTheWizard(Host host, string[] args)
        {
            // The wizard is prepared as the page would be: page support set first, then the
            // CONNECT pin announced to the handler, and only then the container read.
            CoreObject call = host.Object(args[0]);
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport.TCON_Support");
            var pageSupport = new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext);
            support.SetPropertyPageSupport(pageSupport);
            var handler = (Siemens.Welrator.Evvaza.Communications.WizardBase.WizardPropertyAdapterHandler)support.ConnectorService.PropertyAdapterHandler;
            // The handler is told that CONNECT changed, with the ident the page support gives for
            // it, as an edit on the page would report it.
            handler.OnPropertyPageSupportPropertyChanged("CONNECT", pageSupport.GetIdent("CONNECT"));
            var adapter = support.GetPropertyContainer()[args[1]];
            // The container's indexer gives null for an unknown name, which is reported instead of
            // read.
            if (adapter == null)
            {
                return NoAdapter(args[1]);
            }
            var undoManager = (Siemens.Automation.CommonServices.Undo.IUndoManager)host.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.UndoManager");
            // Values are compared as text; Convert.ToString turns a null value into an empty
            // string.
            string before = Convert.ToString(adapter.PropertyValue);
            string refused = WriteValidated(adapter, args[2]);
            // A refused value is not written, and the report says whether the undo manager holds
            // any step at all, not only one from this job.
            if (refused != null)
            {
                return args[1] + " " + before + ": " + args[2] + " " + refused + ", " + (undoManager.UndoDescriptions.Any() ? "an undo step" : "no undo step") + ", " + args[1] + " " + Convert.ToString(adapter.PropertyValue);
            }
            string edited = Convert.ToString(adapter.PropertyValue);
            // As in the direct path, the step is read first, then Undo and Redo each followed by a
            // fresh read of the adapter.
            string step = undoManager.UndoDescriptions.FirstOrDefault();
            undoManager.Undo();
            string undone = Convert.ToString(adapter.PropertyValue);
            undoManager.Redo();
            return args[1] + " " + before + " -> " + edited + " (step \"" + step + "\"), after undo " + undone + ", after redo " + Convert.ToString(adapter.PropertyValue);
        }

        /// <summary>
        /// Without a second argument the support class comes from the call's Instruction attribute:
        /// "TCON" gives "TCON_Support", loaded as Ns + "LanguageEditorSupport.TCON_Support".
        /// </summary>
        [Job("C1", "<call> [<support class>]   property-page support of a call: adapters, validation, layout file")]
        private static object PropertyPageSupport(Host host, string[] args)
        {
            Prepare(host);
            CoreObject call = host.Object(args[0]);
            string supportClass = args.Length > 1 ? args[1] : call.GetAttribute("Instruction") + "_Support";
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport." + supportClass);
            support.SetPropertyPageSupport(new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext));
            Siemens.Automation.Basics.DataBinding.IPropertyContainer container = support.GetPropertyContainer();
            // Names are sorted ordinally so the output is the same on each run; only the first 12
            // are listed, followed by ", ..." when there are more.
            var names = container.Properties.OrderBy(n => n, StringComparer.Ordinal).ToList();
            // Only adapters that implement IValidationPropertyAdapter are checked; any other
            // adapter never counts as invalid.
            var states = names.Select(n => container[n]).OfType<IValidationPropertyAdapter>().Count(a => !a.IsValid);
            // A support of the PgBaseSupport kind also reports the PUT/GET connection its page
            // shows.
            return supportClass + ": " + names.Count + " adapters (" + string.Join(", ", names.Take(12)) + (names.Count > 12 ? ", ..." : string.Empty) + "), "
                + states + " invalid, layout " + support.GetXmlFileName() + ", " + support.GetEditorOpenCmdInfos(call).Count + " editor buttons"
                + (support is Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.PgBaseSupport pg ? "; " + PutGetConnection(pg.PgtConService) : string.Empty);
        }

        /// <summary>The connection the PUT/GET page shows (the one the call's ID names), read through the page's adapters; the local interface first, which reloads the page.</summary>
        private static string PutGetConnection(Siemens.Welrator.Evvaza.Communications.PGWizard.PGConnectorService connector)
        {
            var names = new[] { "InterfaceListLocal", "EndPointNameLocal", "ConnectionNameLocal", "ConnectionIdLocal", "EndPointNamePartner", "ConnAddressLocal", "ConnAddressPartner", "ConnectionActiveConnection" };
            // Each name is looked up with the "TechFunc." prefix, and its value is printed as text
            // next to the short name.
            return string.Join(", ", names.Select(n => n + " " + Convert.ToString(connector.PropertyAdapterContainer["TechFunc." + n].PropertyValue)));
        }

        [Job("C2", "<call>   syntax check of the CONNECT and ID pins of a call")]
        private static object SyntaxCheck(Host host, string[] args)
        {
            Prepare(host);
            CoreObject call = host.Object(args[0]);
            // The base support class is loaded here, whatever the call's instruction, and its
            // syntax check is cast to the wizard's specific check.
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport.EditorSupportBase");
            var instruction = new Siemens.Welrator.PlcLanguages.TechnologicalService.Instruction(call);
            var check = (WizardLibElementSpecificSyntaxCheck)support.CreateSyntaxCheck(instruction);
            var pageSupport = new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext);
            // One ident per library parameter, in parameter order; an entry may be null, and the
            // CONNECT lookup below skips nulls.
            var actual = instruction.LibraryParameterInfo.Select(p => pageSupport.GetIdent(p.Name)).ToList();
            bool complete = check.CheckCall(instruction, actual);
            // Pins are listed in the order of their values, each as name=value.
            return "pins " + string.Join(", ", check.PinsToBeChecked.OrderBy(p => p.Value).Select(p => p.Key + "=" + p.Value))
                + (complete ? ", all given" : ", not all given")
                + ", CONNECT is " + (actual.FirstOrDefault(i => i != null && i.Name == (string)call.GetAttribute("CONNECT")) is Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident.IDBBlock ? "a DB" : "no DB");
        }

        /// <summary>
        /// The first argument picks the path: "import" goes to RepairAfterImport with the DB in
        /// args[1]; anything else names the controller or device.
        /// </summary>
        [Job("C8", "<controller or device> [<partner DB>] | import <DB> [<partner DB>]   repair connections after an upload (into a device: Init and Upload of the upload service; into a controller: the UnSubstituteLoadList command; each reads the controller's load list, makes its DBs communication DBs again, gives each a connection point and links it to the partner's) or after an import of blocks (PostImport)")]
        private static object RepairAfterUpload(Host host, string[] args)
        {
            Prepare(host);
            if (args[0] == "import")
            {
                return RepairAfterImport(host, args);
            }
            CoreObject plc = host.Object(args[0]);
            if (args.Length > 1)
            {
                // The partner's DB refers to its connection point, as the partner's wizard left it.
                CoreObject partnerDb = host.Object(args[1]);
                // The partner's point is created before the snapshot below, so it counts as
                // already present and never as one the repair created.
                var facade = new Siemens.Welrator.HwConfiguration.Connections.ConnFacade();
                var info = facade.CreateConnectionInformation(new Siemens.Welrator.HwConfiguration.Basics.Meta.NameVersion("ProgConnectionPoint", null), partnerDb.GetTarget(), null);
                facade.CreateConnection(info, false);
                partnerDb.SetAttribute("ConnPointGuid", info.LocalConnPointCoreObject.Guid.ToString());
            }
            // Snapshot of the live connection points; the points the repair creates are those
            // missing from it afterwards.
            var before = host.Project.AllObjects.Where(o => !o.IsDeleted && o.IsTypeOf("ProgConnectionPoint")).ToList();
            string result;
            // A device and a controller take different repair routes: the upload service for a
            // device, a command for a controller.
            if (plc is PE.Siemens.Welrator.HwConfiguration.Model.DeviceDataImplementation)
            {
                // An upload into a device: the host hands the upload service the device as the load's destination, then uploads.
                var upload = (Siemens.Automation.DomainModel.IUpload)host.WorkingContext.DlcManager.Load(Ns + "Upload.WizardUploadService");
                ICommand load = host.CommandProcessor.CreateCommand("Upload");
                load.Arguments["Destination4Load"] = plc;
                // The Init call hands over the command that carries the destination; Upload and
                // PostUploadAction follow for the same load.
                upload.Init(1, load, null, null, null, null, null);
                result = "Upload into " + plc.Name + ": " + upload.Upload(1) + ", post-upload action " + upload.PostUploadAction(1);
            }
            else
            {
                ICommand command = host.CommandProcessor.CreateCommand("OUCWiz.UnSubstituteLoadList");
                command.Arguments["Plc"] = plc;
                // The command's return code is the whole result for a controller; what it changed
                // is read from the project below.
                CommandReturnCodes code = host.CommandProcessor.Execute(command).ReturnCode;
                result = "UnSubstituteLoadList: " + code;
            }
            // What the repair did: the DBs of the load list are communication DBs again, each refers to a new connection point, linked to the partner's.
            var created = host.Project.AllObjects.Where(o => !o.IsDeleted && o.IsTypeOf("ProgConnectionPoint")).Except(before).ToList();
            // A DB is listed only if its ConnPointGuid text equals the Guid text of a point
            // created by the repair.
            var dbs = host.Project.AllObjects.Where(o => o.GetAttribute("ConnPointGuid") != null && created.Any(c => c.Guid.ToString() == (string)o.GetAttribute("ConnPointGuid")));
            return result + "; " + string.Join("; ", dbs.Select(db =>
            {
                // First cannot fail here, because the DB was only listed after a created point
                // with its guid was found.
                CoreObject connPoint = created.First(c => c.Guid.ToString() == (string)db.GetAttribute("ConnPointGuid"));
                return db.Name + " " + db.GetAttribute("Subtype") + " -> " + PointText(connPoint, false);
            }));
        }

        /// <summary>A connection point: its name, its controller, its characteristics, (with <paramref name="withTarget"/> the partner target,) and the partner's point it is linked to.</summary>
        private static string PointText(CoreObject connPoint, bool withTarget)
        {
            // The partner target is looked up only when the caller asks for it; C8 does not ask,
            // the wizard edit in C3 does.
            ICoreObject target = withTarget ? connPoint.GetLinkedObject(Siemens.Welrator.HwConfiguration.Connections.Model.BlockConnectionPointData.Conn2RemoteTargets) : null;
            ICoreObject partner = connPoint.GetLinkedObject(Siemens.Welrator.HwConfiguration.Connections.Model.BlockConnectionPointData.Conn2Conn);
            // A point without a parent prints an empty controller name, and a point without a
            // linked partner point prints no "linked to" part.
            return connPoint.Name + " of " + connPoint.GetParent()?.Name + " " + Characteristics(connPoint)
                + (target != null ? " to " + target.Name : string.Empty) + (partner != null ? " linked to " + partner.Name + " of " + partner.GetParent()?.Name : string.Empty);
        }

        /// <summary>The kind of partner a connection point's characteristics (connection flags) name.</summary>
        private static string Characteristics(CoreObject connPoint)
        {
            // An attribute that is missing or not a long counts as no flags, which prints "[]".
            long flags = connPoint.GetAttribute("ConnCharacteristics") is long value ? value : 0;
            var names = new[] { "KNOWN", "UNKNOWN", "UNILATERAL", "UNSPECIFIC", "BROADCAST", "MULTICAST" };
            // Each name is parsed into a ConnFlags member and kept if its bit is set in flags; a
            // point whose flags hold only the KNOWN bit prints "[KNOWN]".
            return "[" + string.Join("|", names.Where(n => (flags & (long)Enum.Parse(typeof(Siemens.Welrator.HwConfiguration.Connections.Constants.ConnFlags), n)) != 0)) + "]";
        }

        /// <summary>
        /// C8 after an import: the imported DB refers to a connection point the import did not bring (and to its partner's);
        /// PostImport creates the point again under the DB's reference and links it to the partner's point.
        /// </summary>
        private static object RepairAfterImport(Host host, string[] args)
        {
            // args[0] is the word "import", so the imported DB is args[1] and the optional partner
            // DB is args[2].
            CoreObject imported = host.Object(args[1]);
            if (args.Length > 2)
            {
                // The partner's DB and connection point, as the partner's wizard left them; the imported DB names that point as its partner.
                CoreObject partnerDb = host.Object(args[2]);
                var facade = new Siemens.Welrator.HwConfiguration.Connections.ConnFacade();
                var info = facade.CreateConnectionInformation(new Siemens.Welrator.HwConfiguration.Basics.Meta.NameVersion("ProgConnectionPoint", null), partnerDb.GetTarget(), null);
                facade.CreateConnection(info, false);
                partnerDb.SetAttribute("ConnPointGuid", info.LocalConnPointCoreObject.Guid.ToString());
                // The imported DB gets the partner's new point as its partner reference, while its
                // own ConnPointGuid is left as it is.
                imported.SetAttribute("ConnPointGuidPartner", info.LocalConnPointCoreObject.Guid.ToString());
            }
            // The reference is read once, before PostImport; the lookup runs again on each call,
            // so it finds a point that PostImport creates under that guid.
            string reference = (string)imported.GetAttribute("ConnPointGuid");
            Func<CoreObject> connPoint = () => host.Project.AllObjects.FirstOrDefault(o => !o.IsDeleted && o.Guid.ToString() == reference);
            string before = imported.Name + " refers to " + (connPoint() != null ? connPoint().Name : "no connection point");
            // The same upload-service DLC that C8 uses for an upload also serves the import,
            // through IPlcDataExportImport.
            var import = (IPlcDataExportImport)host.WorkingContext.DlcManager.Load(Ns + "Upload.WizardUploadService");
            var arguments = new NameObjectCollection();
            // Only this one DB is handed over as imported.
            arguments["ImportedBlocks"] = new List<ICoreObject> { imported };
            import.PostImport(arguments);
            CoreObject after = connPoint();
            ICoreObject partner = after?.GetLinkedObject(Siemens.Welrator.HwConfiguration.Connections.Model.BlockConnectionPointData.Conn2Conn);
            return before + "; after PostImport to " + (after != null ? after.Name + " of " + after.GetParent()?.Name : "no connection point")
                + (partner != null ? " linked to " + partner.Name + " of " + partner.GetParent()?.Name : string.Empty);
        }

        [Job("C9", "<db> <connection point> [delete|compile]   copy a connection DB with its connection point (the copy hook links the copies), then delete the copy (the delete hook removes its connection point) or compile it (the OUC compiler runs the standard one)")]
        private static object CopyHook(Host host, string[] args)
        {
            Prepare(host);
            CoreObject db = host.Object(args[0]);
            CoreObject connPoint = host.Object(args[1]);
            // The DB is made to refer to the point before copying, so the copy starts with the
            // original point's guid.
            db.SetAttribute("ConnPointGuid", connPoint.Guid.ToString());
            // Both copies go through one CopyContext, the same one OnCopy receives for the DB.
            var copyContext = new CopyContext();
            CoreObject dbCopy = copyContext.Copy(db, db.Name + "_1");
            CoreObject connPointCopy = copyContext.Copy(connPoint, connPoint.Name + "_1");
            var hook = (Siemens.Automation.ObjectFrame.Meta.IIECPLCopyHook)host.WorkingContext.DlcManager.Load(Ns + "WizardIecplCopyHook");
            hook.OnCopy(Siemens.Automation.ObjectFrame.Meta.Action.Copy, db, dbCopy, copyContext);
            // The copy counts as linked only when the hook has replaced its guid with the point
            // copy's guid; otherwise it prints the guid it kept.
            bool linked = (string)dbCopy.GetAttribute("ConnPointGuid") == connPointCopy.Guid.ToString();
            string copied = dbCopy.Name + (linked ? " refers to " + connPointCopy.Name : " keeps " + dbCopy.GetAttribute("ConnPointGuid"));
            if (args.Length > 2 && args[2] == "compile")
            {
                // Compiling the copied DB: the OUC compiler hands each step to the standard data-block compiler.
                var compiler = (IIECPLBlockCompiler)host.WorkingContext.DlcManager.Load(Ns + "OUCCompileBL");
                // The step list is cleared first, so the result names only the steps of this
                // compile.
                DataBlockCompiler.Steps.Clear();
                // The && chain stops at the first step that returns false and skips the rest;
                // Detach runs either way.
                bool compiled = compiler.Attach(new Block(dbCopy)) && compiler.PreCompile() && compiler.Compile() && compiler.UpdateDependencies(true) && compiler.PostCompile();
                compiler.Detach();
                return copied + "; compiled " + compiled + ": " + string.Join(", ", DataBlockCompiler.Steps);
            }
            // Without "compile" or "delete" as third argument, the job ends after the copy.
            if (args.Length < 3 || args[2] != "delete")
            {
                return copied;
            }
            // Deleting the copied DB: the delete hook deletes the connection point it refers to.
            var deleteHook = (IIECPLDeleteHook)host.WorkingContext.DlcManager.Load(Ns + "WizardIecplDeleteHook");
            // The DB copy is deleted first, and only then is the hook told, with a default hooking
            // context.
            dbCopy.Delete();
            deleteHook.ObjectDeleted(dbCopy, default(HookingContext));
            // Both points are reported, so it shows whether the hook removed only the copy's point
            // or the original's as well.
            return copied + "; after deleting " + dbCopy.Name + ", " + connPointCopy.Name + (connPointCopy.IsDeleted ? " is deleted" : " stays") + ", " + connPoint.Name + (connPoint.IsDeleted ? " is deleted" : " stays");
        }

        [Job("C3", "<call> [values | interfaces | <adapter> [<value>]]   connection wizard of a TCON call: its connector service, the values it loads from the CONNECT DB, the local interface the DB names and the ones offered, or read (and set) a wizard value, written back to the DB")]
        private static object ConnectionWizard(Host host, string[] args)
        {
            Prepare(host);
            CoreObject call = host.Object(args[0]);
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport.TCON_Support");
            support.SetPropertyPageSupport(new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext));
            var connector = support.ConnectorService;
            // With the call alone, the connector service and its parts are described; only six
            // ordinally sorted adapter keys are listed, always followed by ", ...".
            if (args.Length == 1)
            {
                return connector?.GetType().Name + ", service " + connector?.WizardService?.GetType().Name + ", handler " + connector?.PropertyAdapterHandler?.GetType().Name
                    + ", " + connector?.PropertyAdapterContainer.Count + " wizard adapters (" + string.Join(", ", connector.PropertyAdapterContainer.Keys.OrderBy(k => k, StringComparer.Ordinal).Take(6)) + ", ...)";
            }
            return ReadOrEditWizardValue(host, support, call, args);
        }

        /// <summary>The wizard's values loaded from the call's CONNECT DB, or one adapter read (and set), with the DB members after the edit.</summary>
        private static string ReadOrEditWizardValue(Host host, Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase support, CoreObject call, string[] args)
        {
            var handler = (Siemens.Welrator.Evvaza.Communications.WizardBase.WizardPropertyAdapterHandler)support.ConnectorService.PropertyAdapterHandler;
            handler.OnPropertyPageSupportPropertyChanged("CONNECT", new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext).GetIdent("CONNECT"));
            var container = support.GetPropertyContainer();
            // The DB the wizard works on: none for a call whose CONNECT names no DB of the project.
            var db = support.DataContainer.DataObjectLocal?.CoreObject as CoreObject;
            // The DB members shown after a read or an edit; missing members are left out.
            string[] memberNames = { "id", "interfaceID", "connectiontype", "activeestablished", "remoteaddress", "remoteport", "localport", "localtselector.TSelLength", "localtselector.TSel", "remotetselector.TSelLength", "remotetselector.TSel" };
            // The lambda reads the DB each time it is called, so a call after an edit shows the
            // values written back.
            Func<string> members = () => db == null ? "no DB" : "DB " + db.Name + ": " + string.Join(", ", memberNames.Where(m => db.GetAttribute(m) != null).Select(m => m + " " + db.GetAttribute(m)));
            if (args[1] == "interfaces")
            {
                // The interface the DB's InterfaceID names, and the interfaces the wizard offers for the local controller.
                var offered = handler.GetLocalInterfaceList((System.ComponentModel.ITypeDescriptorContext)null).Cast<object>();
                return "local interface " + Convert.ToString(container["TechFunc.InterfaceListLocal"].PropertyValue) + " (interfaceID " + db?.GetAttribute("interfaceID") + "), offered: " + string.Join(", ", offered);
            }
            // "values" reads fixed adapters; each name is printed without its prefix, so
            // "TechFunc.LocalPort" prints as "LocalPort".
            if (args[1] == "values")
            {
                var names = new[] { "TechFunc.ID", "TechFunc.ProtocolType", "TechFunc.ActiveConnection", "TechFunc.ConnAddressPartner", "TechFunc.LocalPort", "TechFunc.RemotePort", "TechFunc.LocalTsapId", "TechFunc.RemoteTsapId" };
                return string.Join(", ", names.Select(n => n.Substring("TechFunc.".Length) + " " + Convert.ToString(container[n].PropertyValue))) + "; " + members();
            }
            // Any other second argument is taken as an adapter name.
            var adapter = container[args[1]];
            if (adapter == null)
            {
                return NoAdapter(args[1]);
            }
            string before = Convert.ToString(adapter.PropertyValue);
            // The partner's entries the page offers: its box lists the adapter's standard values.
            var partners = args[1] == "TechFunc.EndPointNamePartner" ? adapter.TypeConverter.GetStandardValues().Cast<object>().ToList() : null;
            string entries = partners == null ? string.Empty : ", offered: " + string.Join(", ", partners);
            // Without a value the adapter is only read.
            if (args.Length < 3)
            {
                return args[1] + " " + before + entries;
            }
            // A partner is picked from the page's list of partners, the entry showing the text given, as the user picks it.
            object value = partners == null ? args[2] : partners.FirstOrDefault(e => Convert.ToString(e) == args[2]);
            // args[2] is never null, so value is null only when no entry of the partner list
            // prints as args[2].
            if (value == null)
            {
                return args[1] + " " + before + ": " + args[2] + " is no entry of the list" + entries + " (" + members() + ")";
            }
            // The value goes through the adapter's own validation; a refused value leaves the
            // adapter and the DB unchanged.
            string refused = WriteValidated(adapter, value);
            // A controller picked: also the DB's connection point as the part links it.
            bool controller = (value as Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes.WizardListElementTarget)?.Target != null && db != null;
            return args[1] + " " + before + (refused != null ? ": " + args[2] + " " + refused : " -> " + Convert.ToString(adapter.PropertyValue)) + " (" + members() + ")"
                + (controller ? "; " + ConnPointOf(host, db) : string.Empty);
        }

        /// <summary>The connection point a DB refers to (its ConnPointGuid): its characteristics, the partner target and the partner's point it is linked to.</summary>
        private static string ConnPointOf(Host host, CoreObject db)
        {
            // The point is matched by the text of its guid, and deleted points are skipped.
            CoreObject connPoint = host.Project.AllObjects.FirstOrDefault(o => !o.IsDeleted && o.Guid.ToString() == (string)db.GetAttribute("ConnPointGuid"));
            if (connPoint == null)
            {
                return "no connection point";
            }
            return "connection point " + PointText(connPoint, true);
        }

        /// <summary>The answer of a page whose property container holds no adapter of the name (its indexer gives none).</summary>
        private static string NoAdapter(string name)
        {
            return name + ": the page has no adapter of this name";
        }

        /// <summary>
        /// Writes a value into an adapter as the host's property page does: the adapter's own validation first (its
        /// IPropertyValidateValue service); a refused value is not written. Returns the part's message for a refused value, else null.
        /// </summary>
        private static string WriteValidated(Siemens.Automation.Basics.DataBinding.IPropertyAdapter adapter, object value)
        {
            // An adapter that offers no IPropertyValidateValue service gets the value written
            // without any check.
            var validator = adapter.GetService(typeof(Siemens.Automation.Basics.DataBinding.IPropertyValidateValue)) as Siemens.Automation.Basics.DataBinding.IPropertyValidateValue;
            var error = new Siemens.Automation.Basics.DataBinding.ErrorInfo();
            if (validator != null && !validator.ValidateValue(value, null, System.Globalization.CultureInfo.CurrentUICulture, error))
            {
                // The report carries the error state and description that the validator filled
                // into the ErrorInfo.
                return "refused (" + error.ErrorState + ": " + error.ErrorDescription + ")";
            }
            adapter.PropertyValue = value;
            return null;
        }

        [Job("C5", "<PUT or GET call> <connection id | partner controller | table>   PUT/GET connection wizard: the ID parameter written (the ID given, or that of the connection to the partner chosen, new if there is none), then the page of the connection; or the table of the connection dialog that the page's button opens")]
        private static object PutGetWizard(Host host, string[] args)
        {
            Prepare(host);
            CoreObject call = host.Object(args[0]);
            // The support class follows from the call's Instruction attribute, so a PUT call and a
            // GET call each load their own support.
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport." + call.GetAttribute("Instruction") + "_Support");
            support.SetPropertyPageSupport(new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext));
            if (args[1] == "table")
            {
                return ConnectionDialog(host, support, call);
            }
            var connector = support.PgtConService;
            // The ID is read before the change so the report shows both the old and the new value.
            string before = (string)call.GetAttribute("ID");
            // If args[1] names a controller of the project, the partner path is taken; any other
            // text, such as "1", is written as the ID itself.
            CoreObject partner = host.Project.Find(args[1]);
            if (partner != null && partner.IsTypeOf("Plc"))
            {
                // The user chooses the partner on the page: the connection to it, or a new one, names the ID.
                string refused = WriteValidated(connector.PropertyAdapterContainer["TechFunc.EndPointNamePartner"], new Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes.WizardListElementTarget(partner));
                if (refused != null)
                {
                    return "partner " + partner.Name + " " + refused;
                }
            }
            else
            {
                connector.Service.SetParam_ID(args[1]);
            }
            string page = connector.PropertyAdapterContainer.Count + " wizard adapters, ID " + before + " -> " + call.GetAttribute("ID") + ": " + PutGetConnection(connector);
            Siemens.Welrator.HwConfiguration.Connections.Block.Base.IConnInfo shown;
            // The connection information is read only when args[1] named a project object and
            // GetConnInfo finds one; otherwise only the page is reported.
            if (partner == null || !connector.Service.ConnInfoUtilites.GetConnInfo(out shown))
            {
                return page;
            }
            ICoreObject remote = shown.RemoteConnPointCoreObject;
            return page + "; " + shown.LocalConnPointCoreObject.Name + " of " + shown.LocalConnPointCoreObject.GetParent()?.Name
                + (remote != null ? " linked to " + remote.Name + " of " + remote.GetParent()?.Name : " without partner point");
        }

        /// <summary>
        /// C5's connection dialog: the call's communication tab in a window, on its Connection page, whose button the user
        /// presses; the dialog it opens shows the table of the controller's connections, read as the user sees it (its title,
        /// then each row's cells), and the user closes it.
        /// </summary>
        private static string ConnectionDialog(Host host, Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase support, CoreObject call)
        {
            var view = new Siemens.Welrator.Evvaza.Communications.PropertyPages.CommPropertyView();
            view.UpdatePropertyPage(new Siemens.Automation.FrameApplication.SelectionProvider(support, call), host.WorkingContext);
            if (view.PropertyView == null)
            {
                return "the part shows no page for " + call.Name;
            }
            using (var form = new System.Windows.Forms.Form { Text = "Communication: " + call.Name, Width = 900, Height = 650 })
            using (var user = new System.Windows.Forms.Timer { Interval = 200 })
            {
                view.CommPropertyViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
                form.Controls.Add(view.CommPropertyViewControl);
                form.Show();
                // The Connection page is opened before the button lookup, so the page's controls
                // exist when they are searched.
                view.PropertyView.FireUpdateContentArea("Connection");
                // The page's first button in control order is pressed.
                var button = Host.Descendants(view.PropertyView).OfType<System.Windows.Forms.Button>().FirstOrDefault();
                if (button == null)
                {
                    return "the Connection page has no button";
                }
                // This text is returned when no modal form ever appears, for example if the click
                // opens no dialog.
                string table = "the button opens no dialog";
                // The timer keeps firing every 200 ms inside the modal dialog's message loop,
                // which is the only way to read the dialog while PerformClick has not yet
                // returned.
                user.Tick += (sender, e) =>
                {
                    // The dialog is taken to be the last open form that is modal; until one
                    // appears, each tick does nothing.
                    var dialog = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(f => f.Modal);
                    if (dialog == null)
                    {
                        return;
                    }
                    // The timer stops at the first tick that finds a dialog, so the table is read
                    // only once.
                    user.Stop();
                    var grid = Host.Descendants(dialog).OfType<System.Windows.Forms.DataGridView>().FirstOrDefault();
                    table = "dialog \"" + dialog.Text + "\": " + (grid == null ? "no table" : grid.Rows.Count + " row(s)"
                        + string.Concat(grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => "; " + string.Join(", ", r.Cells.Cast<System.Windows.Forms.DataGridViewCell>().Select(c => Convert.ToString(c.Value))))));
                    if (!host.Interactive)
                    {
                        // Closing the dialog ends its modal loop, which lets PerformClick return;
                        // in interactive mode the user closes it instead.
                        dialog.Close();
                    }
                };
                user.Start();
                button.PerformClick();
                form.Close();
                return table;
            }
        }

        [Job("C4", "<TSEND_C or TRCV_C call> [values | <adapter> [<value>]]   connection wizard for type-safe DBs created by the compact instructions: the values it loads from the CONNECT DB, or read (and set) one")]
        private static object TypeSafeConnectionWizard(Host host, string[] args)
        {
            Prepare(host);
            CoreObject call = host.Object(args[0]);
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport." + call.GetAttribute("Instruction") + "_Support");
            support.SetPropertyPageSupport(new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext));
            var connector = support.ConnectorService;
            // With further arguments the job reads or sets values as C3 does.
            if (args.Length > 1)
            {
                return ReadOrEditWizardValue(host, support, call, args);
            }
            // Only adapters whose names end in ".DATA" are listed, sorted ordinally.
            var dataParts = support.GetPropertyContainer().Properties.Where(n => n.EndsWith(".DATA", StringComparison.Ordinal)).OrderBy(n => n, StringComparer.Ordinal);
            return connector.GetType().Name + " with " + connector.PropertyAdapterContainer.Count + " wizard adapters, handler "
                + connector.PropertyAdapterHandler?.GetType().Name + ", DATA parts " + string.Join(", ", dataParts);
        }

        [Job("C7", "<call> [grid [<connection point>]]   communication tab of a call in a window, or its overview grid of configured connections (its rows, or one deleted and the delete undone)")]
        private static object CommunicationTab(Host host, string[] args)
        {
            Prepare(host);
            CoreObject call = host.Object(args[0]);
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load(Ns + "LanguageEditorSupport." + call.GetAttribute("Instruction") + "_Support");
            support.SetPropertyPageSupport(new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, host.WorkingContext));
            var view = new Siemens.Welrator.Evvaza.Communications.PropertyPages.CommPropertyView();
            view.UpdatePropertyPage(new Siemens.Automation.FrameApplication.SelectionProvider(support, call), host.WorkingContext);
            var control = view.CommPropertyViewControl;
            // The "grid" argument is checked before the page check, so the overview path reports a
            // missing page in its own way.
            if (args.Length > 1 && args[1] == "grid")
            {
                return ConnectionOverview(host, support, view, args);
            }
            // Without a property page, the tab's control is still shown, but no node count is
            // reported.
            if (view.PropertyView == null)
            {
                return host.Show(control, "Communication: " + call.Name);
            }
            bool pageShown = false;
            // The flag is ORed with each new Visible value, so once the page has been visible it
            // stays true even after the window closes.
            view.PropertyView.VisibleChanged += (sender, e) => pageShown |= view.PropertyView.Visible;
            string shown = host.Show(control, "Communication: " + call.Name);
            return shown + ", page of " + view.PropertyView.NodesCount + " nodes " + (pageShown ? "shown" : "hidden");
        }

        /// <summary>
        /// C7's overview of configured connections: the tab in its frame, where the Overview node's page is opened (the property
        /// view fills the page's custom controls through the callbacks its layout names), the grid's rows; then a row deleted
        /// through the sub-view's command target and undone.
        /// </summary>
        private static string ConnectionOverview(Host host, Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase support,
            Siemens.Welrator.Evvaza.Communications.PropertyPages.CommPropertyView view, string[] args)
        {
            // The view is shown in its own frame, whose services include the sub-view registry
            // read below.
            var frame = new Siemens.Automation.FrameApplication.WindowManager.ViewFrame("CommPropertyView") { View = view };
            view.ShowIn(frame);
            // The tree is found by the control name "PVCTree"; without that tree, or without an
            // Overview node in it, the job stops.
            var tree = view.PropertyView?.Controls["PVCTree"] as System.Windows.Forms.TreeView;
            if (tree?.Nodes["Overview"] == null)
            {
                return "the tab has no Overview node";
            }
            view.PropertyView.FireUpdateContentArea("Overview");
            // The controller is set on the support only once the Overview page has been filled; if
            // it is null, there is no grid.
            var controller = support.GridOverviewController;
            if (controller == null)
            {
                return "the Overview page has no grid";
            }
            var grid = (Siemens.Welrator.HwConfiguration.Application.UserInterface.TableViews.ConnectionTable.ConnectionTableGrid)((IServiceProvider)controller).GetService(typeof(ILocalSelectionProvider));
            // The lambda counts the rows again each time it is called: after the load, after the
            // delete and after the undo.
            Func<string> rows = () => grid.Rows.Count + " row(s)" + (grid.Rows.Count > 0 ? " (" + string.Join(", ", grid.Rows.Select(r => r.Name + " -> " + r.GetLinkedObject(Siemens.Welrator.HwConfiguration.Connections.Model.BlockConnectionPointData.Conn2Conn)?.Name)) + ")" : string.Empty);
            var registry = frame.GetService(typeof(Siemens.Automation.FrameApplication.ViewManager.SubView.ISubViewRegistry)) as Siemens.Automation.FrameApplication.ViewManager.SubView.SubViewRegistry;
            // The sub-view note is added only if the frame's registry holds the grid's controller.
            string shown = "overview " + rows() + (registry != null && registry.SubViews.Contains(controller) ? ", registered as sub-view" : string.Empty);
            if (args.Length < 3)
            {
                return shown + "; " + host.Show(view.CommPropertyViewControl, "Configured connections");
            }
            CoreObject connPoint = host.Object(args[2]);
            // The given connection point is selected in the grid, so the delete command takes it
            // from the grid's selection.
            grid.SetSelection(null, connPoint, new[] { connPoint });
            var target = (ICommandTarget)((IServiceProvider)controller).GetService(typeof(ICommandTarget));
            // The delete command gets the selected objects and the controller's command target, so
            // it goes to that target.
            ICommand delete = host.CommandProcessor.CreateCommand("Common.Delete", grid.GetSelectedComponents().Cast<Siemens.Welrator.HwConfiguration.Basics.Basics.CoreObjectSelection>().Select(c => (object)c.SelectedObject).ToList(), null, target);
            CommandReturnCodes code = host.CommandProcessor.Execute(delete).CommandResult.ReturnCode;
            var undoManager = (Siemens.Automation.CommonServices.Undo.IUndoManager)host.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.UndoManager");
            // The undo step is read right after the delete, before Undo removes it from the top of
            // the list.
            string deleted = code + ": " + rows() + (connPoint.IsDeleted ? ", " + connPoint.Name + " deleted" : string.Empty) + " (step \"" + undoManager.UndoDescriptions.FirstOrDefault() + "\")";
            undoManager.Undo();
            return shown + "; delete " + deleted + "; after undo " + rows();
        }
    }
}
