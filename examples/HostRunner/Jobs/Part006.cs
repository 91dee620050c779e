/*
 * Runs OPC UA jobs against a project through the part's command target, its DLCs and, where the
 * part keeps its types internal, reflection on its assembly. Most jobs fill a NameObjectCollection
 * and pass it with a command name to Execute, which prefixes CommandPrefix and runs the command
 * synchronously on the common command target. Describe renders the resulting CommandResult. Client
 * jobs create a client interface and its lists, then reach the editor's services by configuration
 * id. Server jobs import nodesets, map nodes to PLC data, compile, download and upload, with O10
 * calling O9 and O9 calling O7's compile. Several list-node services depend on SetConfigurationId
 * having been called for the same interface first.
 */
using System;
using System.Collections;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace HostRunner.Jobs
{
    /// <summary>
    /// The jobs of part 006 (OPC UA business logic): each goes through the part's command target and
    /// its OPC UA service DLC, as the host's command processor and DLC manager call them.
    /// </summary>
    internal static class Part006
    {
        /// <summary>
        /// Prepended to each command name given to Execute; the same prefix forms the DLC id of the
        /// common command target.
        /// </summary>
        private const string CommandPrefix = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.";
        private const string CommonCommandTarget = CommandPrefix + "CommonCommandTarget";

        /// <summary>Runs an OPC UA command on a project object through the part's common command target.</summary>
        internal static CommandResult Execute(Host host, string command, ICoreObject commandObject, NameObjectCollection arguments = null)
        {
            // the host routes the commands the part issues itself (saving a nodeset, ...) to the part's registered target
            CommandProcessor.RegisterTarget(CommonCommandTarget);
            // The target is loaded under the id it was registered with, and passing it to
            // CreateCommand sends the command to this instance.
            var target = (ICommandTarget)host.WorkingContext.DlcManager.Load(CommonCommandTarget);
            // A null argument collection is replaced by an empty one, so the target always
            // receives a collection.
            ICommand cmd = host.CommandProcessor.CreateCommand(CommandPrefix + command, new ArrayList { commandObject }, arguments ?? new NameObjectCollection(), target);
            // Synchronous processing makes the CommandResult complete when Execute returns, so
            // callers read ReturnValue straight away.
            return host.CommandProcessor.Execute(cmd, CommandProcessingStrategy.Synchronous).CommandResult;
        }

        /// <summary>
        /// Builds one line from a command result. It starts with the return code, then adds the
        /// path, type name and Subtype of a created object when ReturnValue is a CoreObject. After
        /// that come the exception message and, for a RecoverableException with message parameters,
        /// those parameters. A failed call with two parameters yields "&lt;code&gt;:
        /// &lt;message&gt; (&lt;p1&gt;, &lt;p2&gt;)".
        /// </summary>
        internal static string Describe(CommandResult result)
        {
            var created = result.ReturnValue as CoreObject;
            // Ok has a second name (Succeeded) in the host; it is always shown as Ok
            string text = result.ReturnCode == CommandReturnCodes.Ok ? "Ok" : result.ReturnCode.ToString();
            if (created != null)
            {
                text += ": " + CoreProject.PathOf(created) + " (" + created.TypeName + ", subtype " + created.GetAttribute("Subtype") + ")";
            }
            if (result.Exception != null)
            {
                text += ": " + result.Exception.Message;
            }
            if (result.Exception is RecoverableException error && error.MessageParameters?.Length > 0)
            {
                text += " (" + string.Join(", ", error.MessageParameters) + ")";
            }
            return text;
        }

        /// <summary>
        /// Creates a server interface in a folder. The optional Subtype and name are added to the
        /// collection only when given, never as null entries, while Author is always set.
        /// </summary>
        [Job("O1", "<server folder> [Subtype] [Name]   create a server interface (OpcUa.ServerConfiguration, OpcUa.WelratorInterface, OpcUa.ReferenceNamespace)")]
        private static object CreateServerInterface(Host host, string[] args)
        {
            var arguments = new NameObjectCollection();
            if (args.Length > 1) arguments["Subtype"] = args[1];
            if (args.Length > 2) arguments["ServerInterfaceName"] = args[2];
            arguments["Author"] = "Welrator";
            return Describe(Execute(host, "AddNewServerConfiguration", host.Object(args[0]), arguments));
        }
    
        /// <summary>
        /// Creates a client interface in the folder, then one list per kind argument, the command
        /// name being formed as "AddNewClient" + kind + "List", e.g. Read gives
        /// AddNewClientReadList. Afterwards every list is saved, the last created list is deleted,
        /// and the lists still present and the client's data blocks are printed.
        /// </summary>
        [Job("O11", "<client folder> [Read|Write|Method ...]   create a client interface and lists in it, save the lists, then delete the last list")]
        private static object CreateClientInterface(Host host, string[] args)
        {
            PrepareBlocks();
            CommandResult created = Execute(host, "AddNewClientConfiguration", host.Object(args[0]));
            var lines = new System.Collections.Generic.List<string> { "client interface " + Describe(created) };
            var client = created.ReturnValue as CoreObject;
            CoreObject lastList = null;
            foreach (string kind in args.Skip(1))
            {
                CommandResult list = Execute(host, "AddNewClient" + kind + "List", client);
                lines.Add(kind + " list " + Describe(list));
                // When a list command returns no object, the ?? keeps the previous list, so
                // lastList is the last list actually created.
                lastList = list.ReturnValue as CoreObject ?? lastList;
            }
            // A failed client creation leaves client null, which skips saving and listing; the
            // list commands above still run with a null object.
            if (client != null)
            {
                lines.AddRange(SaveLists(host, client));
            }
            if (lastList != null)
            {
                // The delete is issued on the client and names the list by its id in the
                // CoreObjectId argument.
                var arguments = new NameObjectCollection { ["CoreObjectId"] = lastList.Id.ToString() };
                lines.Add("delete " + lastList.Name + ": " + Execute(host, "DeleteClientList", client, arguments).ReturnCode);
            }
            if (client != null)
            {
                // Lists sit two levels below the client interface, so the children of its children
                // are printed.
                lines.Add("lists left: " + string.Join(", ", client.Children.SelectMany(c => c.Children).Select(l => l.Name)));
                lines.AddRange(DataBlocksOf(client));
            }
            return string.Join(Environment.NewLine, lines);
        }
    
        /// <summary>
        /// Adds a server interface from a nodeset file. The command's ReturnValue is not read: the
        /// new object is found as the folder child that was not there before. The name defaults to
        /// the file name without extension, e.g. "models/Robots.xml" gives "Robots".
        /// </summary>
        [Job("O2", "<server folder> <nodeset.xml> [name]   add a server interface from a nodeset XML file")]
        private static object AddServerInterfaceFile(Host host, string[] args)
        {
            var folder = host.Object(args[0]);
            var before = folder.Children.ToList();
            var arguments = new NameObjectCollection
            {
                ["XMLFilePath"] = System.IO.Path.GetFullPath(args[1]),
                ["XMLFileName"] = args.Length > 2 ? args[2] : System.IO.Path.GetFileNameWithoutExtension(args[1]),
            };
            CommandResult result = Execute(host, "AddServerInterfaceFile", folder, arguments);
            // Except with FirstOrDefault reports the first new child only; when none appeared, no
            // path is printed.
            CoreObject created = folder.Children.Except(before).FirstOrDefault();
            return Describe(result) + (created == null ? string.Empty : ": " + CoreProject.PathOf(created) + " holds " + ((created.GetAttribute("ServerInterfaceFile") as CoreBlob)?.Length ?? 0) + " bytes of nodeset");
        }

        /// <summary>
        /// Imports the nodeset under the fixed name "Imported", then exports the new interface to
        /// the given file. It counts the root elements of the written file whose local name starts
        /// with "UA", which in the OPC UA nodeset schema are the node elements such as UAObject and
        /// UAVariable.
        /// </summary>
        [Job("O3", "<server folder> <nodeset.xml> <export.xml>   add a server interface from a nodeset file and export it again")]
        private static object ExportServerInterfaceFile(Host host, string[] args)
        {
            var folder = host.Object(args[0]);
            var before = folder.Children.ToList();
            var arguments = new NameObjectCollection { ["XMLFilePath"] = System.IO.Path.GetFullPath(args[1]), ["XMLFileName"] = "Imported" };
            CommandResult added = Execute(host, "AddServerInterfaceFile", folder, arguments);
            CoreObject created = folder.Children.Except(before).FirstOrDefault();
            if (created == null)
            {
                // Without a new child there is nothing to export, so the add result is returned
                // and the export step is skipped.
                return "add " + Describe(added);
            }
            var export = new NameObjectCollection { ["XMLFilePath"] = System.IO.Path.GetFullPath(args[2]) };
            CommandResult result = Execute(host, "ExportServerInterfaceFile", created, export);
            if (result.ReturnCode != CommandReturnCodes.Ok)
            {
                return Describe(result);
            }
            // The file is read back by the path as given, resolved against the working directory,
            // which is the same file whose full path was passed to the command.
            var written = System.Xml.Linq.XDocument.Load(args[2]);
            return Describe(result) + ": " + args[2] + " holds " + written.Root.Elements().Count(e => e.Name.LocalName.StartsWith("UA")) + " nodes";
        }
    
        /// <summary>
        /// The argument "texts" returns the four error texts of the extension point service, one
        /// per line. Any other first argument is a nodeset file converted by the
        /// XmlToBinaryConverter service into a byte record with optional flags, reporting whether
        /// it converted, the record length and its first four bytes read as ASCII.
        /// </summary>
        [Job("O20", "<nodeset.xml> [None|FixNodeIdWarning|TestRoundTrip] | texts   services for other products: convert a nodeset to the controller's binary record, or the feedback texts")]
        private static object ConvertNodeSet(Host host, string[] args)
        {
            if (args[0] == "texts")
            {
                var feedback = (OpcUa.Itf.Interfaces.ClientExtension.CompileExtension.IOpcUaFeedbackService)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Services.ExtensionPointService");
                return string.Join(Environment.NewLine, feedback.GetError_DataDoesNotExistString(), feedback.GetError_DataTypeDoesNotMatchString(),
                    feedback.GetError_DbAccessibleErrorString(), feedback.GetError_HmiAccessibleErrorString());
            }
            var provider = (IServiceProvider)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Services.XmlToBinaryConverter");
            var converter = (Siemens.Welrator.HwConfiguration.BusinessLogic.OpcUa.IOpcUaXmlToBinaryConverter)provider.GetService(typeof(Siemens.Welrator.HwConfiguration.BusinessLogic.OpcUa.IOpcUaXmlToBinaryConverter));
            // Enum.Parse is called without ignoreCase, so the flag must match a ConverterFlags
            // member exactly; an unknown name throws ArgumentException, and no flag argument means
            // None.
            var flags = args.Length > 1 ? (Siemens.Welrator.OpcUa.Base.Types.ConverterFlags)Enum.Parse(typeof(Siemens.Welrator.OpcUa.Base.Types.ConverterFlags), args[1]) : Siemens.Welrator.OpcUa.Base.Types.ConverterFlags.None;
            using (var input = System.IO.File.OpenRead(args[0]))
            using (var output = new System.IO.MemoryStream())
            {
                bool converted = converter.ParseAndConvertOpcUaDataset(input, output, flags);
                byte[] record = output.ToArray();
                // The four-byte prefix is shown only for records of at least four bytes, so an
                // empty or short record prints its length alone.
                return (converted ? "converted" : "not converted") + ": " + record.Length + " bytes" +
                    (record.Length >= 4 ? ", starting " + System.Text.Encoding.ASCII.GetString(record, 0, 4) : string.Empty);
            }
        }
    
        /// <summary>
        /// Creates a server interface of subtype OpcUa.ServerConfiguration and shows it as the
        /// cross-reference list would, through the supports of the part's XRef factory: object
        /// type, display name, scope name and state.
        /// </summary>
        [Job("O17", "<server folder> [name]   create a server interface and show it as the cross-reference list does")]
        private static object CrossReferences(Host host, string[] args)
        {
            var arguments = new NameObjectCollection { ["Subtype"] = "OpcUa.ServerConfiguration" };
            if (args.Length > 1) arguments["ServerInterfaceName"] = args[1];
            CommandResult created = Execute(host, "AddNewServerConfiguration", host.Object(args[0]), arguments);
            // Without a created object the create result is returned and the XRef factory is never
            // loaded.
            if (!(created.ReturnValue is CoreObject serverInterface))
            {
                return Describe(created);
            }
            var factory = (Siemens.Automation.XRef.ExtensionContract.XRefSupport.IXRefSupportFactory)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.XRef.XRefFactoryDlc");
            var supports = factory.CreateXRefSupports().ToList();
            var lines = new System.Collections.Generic.List<string> { "supports: " + string.Join(", ", supports.Select(x => x.GetType().Name)) };
            // the list asks the support of the object's kind: the first one is that of server interfaces
            var support = supports[0];
            var hierarchy = support.GetXRefHierarchyObject(serverInterface);
            var display = support.GetDisplayInformation(hierarchy);
            // A null scope object prints an empty name after "in".
            lines.Add(hierarchy.GetXRefObjectType() + " " + display.GetName() + " in " + hierarchy.GetScopeObject()?.GetName() + ": " + display.GetState());
            return string.Join(Environment.NewLine, lines);
        }
    
        /// <summary>
        /// For each object path, runs the conversion hook and builds the business-logic object
        /// (second argument 1) through the same factory DLC. DNSServerAddress and ServerAddress are
        /// printed only when DNSServerAddress is a string attribute. Afterwards the clean checker
        /// runs once, on the target of the first argument's object, with an empty ObjectId array
        /// and the current time.
        /// </summary>
        [Job("O18", "<object> ...   the project hooks on objects: convert an older project's object, connect its business logic, clean check of its controller")]
        private static object ProjectHooks(Host host, string[] args)
        {
            object factory = host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.BusinessLogicFactory");
            var cleanChecker = (Siemens.Welrator.HwConfiguration.Basics.Services.ChangeObserver.ICleanChecker)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.CleanChecker.ServerInterfaceCleanChecker");
            var lines = new System.Collections.Generic.List<string>();
            foreach (string path in args)
            {
                CoreObject coreObject = host.Object(path);
                // The factory DLC is used through two interfaces, IConvertInstanceHook for the
                // conversion and IBusinessLogicObjectFactory for the business logic.
                bool converted = ((Siemens.Automation.ObjectFrame.BusinessLogic.IConvertInstanceHook)factory).OnConvert(coreObject, null);
                var logic = ((Siemens.Automation.ObjectFrame.BusinessLogic.IBusinessLogicObjectFactory)factory).CreateBusinessLogicObject(coreObject, 1);
                string address = coreObject.GetAttribute("DNSServerAddress") as string;
                lines.Add(coreObject.Name + ": converted " + converted +
                          (address == null ? string.Empty : ", DNSServerAddress " + address + ", ServerAddress '" + coreObject.GetAttribute("ServerAddress") + "'") +
                          ", business logic " + (logic?.GetType().Name ?? "none"));
            }
            lines.Add("clean: " + cleanChecker.IsClean(host.Object(args[0]).GetTarget(), new ObjectId[0], DateTime.Now));
            return string.Join(Environment.NewLine, lines);
        }
    
        [Job("O19", "<object> ...   the name and image the library gives a master copy of the objects")]
        private static object MasterCopy(Host host, string[] args)
        {
            var support = (Siemens.Automation.CommonServices.ReleaseManagement.IMasterCopyInitSupport)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl.OpcUaMasterCopyInitSupport");
            var objects = args.Select(a => (object)host.Object(a)).ToList();
            // the library names an object's type by its full type name, a server interface's with its subtype appended
            var types = objects.Cast<CoreObject>().Select(o => o.TypeName +
                (o.GetAttribute("Subtype") is string subtype ? "." + subtype : string.Empty)).Distinct().ToList();
            // The initializer records what ProvideInitializerData tells it; its Name and Image
            // stay null for whatever was not set.
            var initializer = new LibraryInitializer();
            bool provided = support.ProvideInitializerData(initializer, objects, types);
            return provided ? "master copy " + initializer.Name + " with image " + initializer.Image : "no initializer data";
        }

        /// <summary>The library's initializer of a new master copy: keeps what it is told.</summary>
        private sealed class LibraryInitializer : Siemens.Automation.CommonServices.ReleaseManagement.IMasterCopyInitializer
        {
            public string Name { get; private set; }

            public string Image { get; private set; }

            public void SetBitmapImage(System.Drawing.Bitmap bitmap) => Image = bitmap == null ? "(none)" : bitmap.Width + "x" + bitmap.Height;

            public void SetName(string name) => Name = name;

            public void SetResourceImage(string assemblyName, string resourceType, string imageId) => Image = imageId;
        }
    
        /// <summary>
        /// Creates a server interface through the Openness command handler with Common.Create, as a
        /// script would. The new object's name goes in an Initializer dictionary under the full
        /// ICoreAttributes.Name key, and the subtype defaults to OpcUa.ServerConfiguration. A
        /// nodeset file is either passed in the initializer or imported afterwards.
        /// </summary>
        [Job("O16", "<server folder> <name> [Subtype] [nodeset.xml]   create a server interface as a script does (Openness Common.Create), importing a nodeset file")]
        private static object ScriptCreate(Host host, string[] args)
        {
            // the host routes the part's commands to the command targets the part registers
            CommandProcessor.RegisterTarget(CommonCommandTarget);
            var handler = (ICommandTarget)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Openness.CommandHandler");
            var folder = host.Object(args[0]);
            string subtype = args.Length > 2 ? args[2] : "OpcUa.ServerConfiguration";
            // a script creates a server configuration by the older call, which takes the name alone, then imports the file into it
            bool importAfter = args.Length > 3 && subtype == "OpcUa.ServerConfiguration";
            var initializer = new System.Collections.Generic.Dictionary<string, object> { ["Siemens.Automation.ObjectFrame.ICoreAttributes.Name"] = args[1] };
            if (args.Length > 3 && !importAfter) initializer["XMLFilePath"] = System.IO.Path.GetFullPath(args[3]);
            var arguments = new NameObjectCollection { ["Subtype"] = subtype, ["Initializer"] = initializer };
            ICommand create = host.CommandProcessor.CreateCommand("Common.Create", new ArrayList { folder }, arguments, handler);
            CommandResult done = host.CommandProcessor.Execute(create, CommandProcessingStrategy.Synchronous).CommandResult;
            string result = Describe(done);
            var created = done.ReturnValue as CoreObject;
            if (importAfter && created != null)
            {
                // The import receives the path as written in a "path" parameter; the ScriptMapper
                // given as Mapper turns a path into a full path with Path.GetFullPath.
                var parameters = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> { new System.Collections.Generic.KeyValuePair<string, object>("path", args[3]) };
                ICommand import = host.CommandProcessor.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ImportServerInterface", new ArrayList { created },
                    new NameObjectCollection { ["Parameters"] = parameters, ["Mapper"] = new ScriptMapper() }, handler);
                result += "; import " + Describe(host.CommandProcessor.Execute(import, CommandProcessingStrategy.Synchronous).CommandResult);
            }
            // An interface without a ServerInterfaceFile blob reports a nodeset of 0 bytes.
            return result + (created == null ? "; no interface " + args[1] : "; nodeset of " + (((created.GetAttribute("ServerInterfaceFile") as CoreBlob)?.Length) ?? 0) + " bytes");
        }

        /// <summary>The scripting mapper: resolves a script's path against the working folder.</summary>
        private sealed class ScriptMapper : Siemens.Welrator.OpcUa.Base.Bl.Model.ObjectModel.IMapper
        {
            /// <summary>
            /// Takes the first argument as a string path and returns it as a full path resolved
            /// against the current directory; a non-string argument fails the cast.
            /// </summary>
            public dynamic GetAbsolutePath(params object[] args) => System.IO.Path.GetFullPath((string)args[0]);
        }
    
        /// <summary>
        /// Copies an object and pastes it into a destination folder, optionally importing a nodeset
        /// into it first and stopping at an import that is not Ok. The paste command follows the
        /// source: a client configuration gives ClientInterfacePaste, subtype
        /// OpcUa.ReferenceNamespace gives ReferenceNamespacePaste, and anything else gives
        /// ServerInterfacePaste. The output lists every child of the destination, old and new.
        /// </summary>
        [Job("O15", "<object> <destination folder> [nodeset.xml]   copy an object (server interface, reference namespace, client interface) and paste it into a folder; a nodeset file is imported into the object first")]
        private static object CopyPaste(Host host, string[] args)
        {
            CoreObject source = host.Object(args[0]);
            CoreObject destination = host.Object(args[1]);
            if (args.Length > 2)
            {
                var import = new NameObjectCollection { ["XMLFilePath"] = System.IO.Path.GetFullPath(args[2]) };
                CommandResult imported = Execute(host, "ImportServerInterfaceFile", source, import);
                if (imported.ReturnCode != CommandReturnCodes.Ok)
                {
                    return "import " + Describe(imported);
                }
            }
            string subtype = source.GetAttribute("Subtype") as string;
            string command = source.IsTypeOf("Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationData") ? "ClientInterfacePaste"
                : subtype == "OpcUa.ReferenceNamespace" ? "ReferenceNamespacePaste" : "ServerInterfacePaste";
            // the host's copy puts the selection on the clipboard; the paste command reads it from there
            Siemens.Welrator.OpcUa.Base.Transformation.ClipboardUtility.Copy(new object[] { source });
            CommandResult result = Execute(host, command, destination);
            return command + " " + Describe(result) + ": " + string.Join(", ", destination.Children.Select(c => c.Name +
                " (" + (c.GetAttribute("Subtype") ?? c.TypeName) + ", nodeset of " + (((c.GetAttribute("ServerInterfaceFile") as CoreBlob)?.Length) ?? 0) + " bytes)"));
        }
    
        /// <summary>
        /// Runs the pre-download check the way a download would. The check is initialized with a
        /// Download command on the controller, then collects the interfaces to compile first and
        /// runs its check before download. Afterwards the load conditions are read from the
        /// LoadConditionService DLC. A condition's fourth value element, when it is a
        /// NameObjectCollection, is printed as key and value pairs.
        /// </summary>
        [Job("O8", "<controller> [COMPLETE|<load type>]   the pre-download check: the interfaces the download compiles first and the load conditions set")]
        private static object PreDownloadCheck(Host host, string[] args)
        {
            var provider = (IServiceProvider)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Services.LoadServices.LoadServiceDlc");
            var check = (Siemens.Automation.DomainServices.ICheckBeforeDownload)provider.GetService(typeof(Siemens.Automation.DomainServices.ICheckBeforeDownload));
            var arguments = new NameObjectCollection();
            // The optional load type is passed twice: as AdditionalLoadInfo on the command and as
            // LoadType in the load data.
            if (args.Length > 1) arguments["AdditionalLoadInfo"] = args[1];
            ICommand download = host.CommandProcessor.CreateCommand("Download", new ArrayList { host.Object(args[0]) }, arguments);
            // the host's download gives the check its connection to the controller and the load data with the load type
            check.Init(1, download, null, null, new Siemens.Automation.DomainServices.LoadConnection(host.Object(args[0])), new LoadData { LoadType = args.Length > 1 ? args[1] : null }, null);
            var toCompile = new System.Collections.Generic.List<Siemens.Automation.DomainServices.NeedCompile>();
            // The same id 1 is passed to Init, CheckForNeedCompile and CheckBeforeDownload; the
            // list is filled with one NeedCompile per interface to compile and is printed with
            // each object name and compile id.
            bool compile = check.CheckForNeedCompile(1, toCompile);
            check.CheckBeforeDownload(1);
            // The check is disposed before the conditions are read, which come from a separately
            // loaded service.
            check.Dispose();
            var conditions = (Siemens.Automation.DomainServices.LoadConditionService)host.WorkingContext.DlcManager.Load("Siemens.Automation.DomainServices.LoadConditionService");
            return "compile first: " + compile + " (" + string.Join(", ", toCompile.Select(c => ((CoreObject)c.ObjectToCompile).Name + " by " + c.CompileId)) + ")" +
                Environment.NewLine + "load conditions: " + string.Join(", ", conditions.Conditions.Select(c => c.Key +
                (c.Value.ElementAtOrDefault(3) is NameObjectCollection named ? " (" + string.Join(", ", named.Select(a => a.Key + " " + a.Value)) + ")" : string.Empty)));
        }

        /// <summary>The host's load data of one download: the load type.</summary>
        private sealed class LoadData : Siemens.Automation.DomainServices.ILoadData
        {
            public System.Collections.Generic.IList<ICoreObject> ObjectsToLoad { get; } = new System.Collections.Generic.List<ICoreObject>();

            public dynamic LoadType { get; set; }
        }

        /// <summary>The host's block services the client interfaces create and read their data blocks with.</summary>
        private static void PrepareBlocks()
        {
        }

        /// <summary>The data blocks made for a client interface, with their first-level members (and those of the lists sections).</summary>
        private static System.Collections.Generic.IEnumerable<string> DataBlocksOf(CoreObject client)
        {
            return ((CoreObject)client.GetTarget()).Descendants()
                .Where(b => b.IsTypeOf("DataBlock") && (b.GetAttribute("Subtype") as string ?? string.Empty).StartsWith("DB.TO.OpcUa") && b.GetAttribute("OpcUaConfigurationGuid") as string == client.Guid.ToString())
                .Select(b => "data block " + b.Name + " (" + b.GetAttribute("Subtype") + ", DB" + b.GetAttribute("Number") + "): " +
                    string.Join(", ", b.Children.Select(m => m.Name + (m.Name.EndsWith("Lists") ? " [" + string.Join(", ", m.Children.Select(l => l.Name)) + "]" : string.Empty))));
        }

        /// <summary>The part's OPC UA service, as the part's DLCs reach it.</summary>
        private static IServiceProvider OpcUaService(Host host)
        {
            return (IServiceProvider)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc");
        }

        /// <summary>
        /// Imports a server nodeset into a client interface through the internal
        /// IServerInterfaceService, found by name. ImportInterface is called by reflection with the
        /// file's full path, a null cancel object and an out ErrorInformation. When the error comes
        /// back set, its Type is reported; otherwise the root nodes are printed with their
        /// subtrees.
        /// </summary>
        [Job("O12", "<client interface> <nodeset.xml>   import a server's nodeset into a client interface, as its editor does: the server nodes it then offers")]
        private static object ImportIntoClient(Host host, string[] args)
        {
            CoreObject client = host.Object(args[0]);
            object service = ListNodeService(host, "IServerInterfaceService", client);
            // the editor's import: the nodeset's root nodes become the server nodes of the client's interface list
            object[] call = { System.IO.Path.GetFullPath(args[1]), null, null };
            // MakeByRefType lets GetMethod match the out parameter; after Invoke the out value is
            // written back into call[2].
            var nodes = (IEnumerable)service.GetType().GetMethod("ImportInterface", new[] { typeof(string), typeof(Siemens.Welrator.OpcUa.Base.Parser.ICancelable), typeof(Siemens.Welrator.OpcUa.Base.Types.UaNodeSet.ErrorInformation).MakeByRefType() }).Invoke(service, call);
            if (call[2] != null)
            {
                return "not imported: " + Property(call[2], "Type");
            }
            // A null result is treated as no nodes, and Select(Describe) picks the object
            // overload, which descends through Children.
            return "imported: " + string.Join(", ", (nodes ?? new object[0]).Cast<object>().Select(Describe));
        }

        /// <summary>A server node with the nodes below it.</summary>
        private static string Describe(object node)
        {
            var children = ((IEnumerable)Property(node, "Children"))?.Cast<object>().ToList();
            string access = Property(node, "AccessLevel") as string;
            return Property(node, "NodeName") + " (" + Property(node, "NodeId") + (string.IsNullOrEmpty(access) ? string.Empty : ", " + access) + ")" + (children == null || children.Count == 0 ? string.Empty : " [" + string.Join(", ", children.Select(Describe)) + "]");
        }

        /// <summary>A service of the part's list-node factory for a configuration (the part keeps these types internal: reached as its editors reach them).</summary>
        private static object ListNodeService(Host host, string serviceName, CoreObject configuration)
        {
            System.Reflection.Assembly part = typeof(Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl.OpcUaMasterCopyInitSupport).Assembly;
            Type factoryType = part.GetType("Siemens.Welrator.OpcUa.BusinessLogic.Services.IListNodeFactoryService", true);
            object factory = OpcUaService(host).GetService(factoryType);
            return factoryType.GetMethod("GetService").MakeGenericMethod(part.GetType("Siemens.Welrator.OpcUa.BusinessLogic.Services." + serviceName, true))
                .Invoke(factory, new object[] { configuration.Id.ToString() });
        }

        /// <summary>
        /// Reads a public instance property by name; a null owner or a property the owner's type
        /// lacks gives null instead of an exception.
        /// </summary>
        private static object Property(object owner, string name) => owner?.GetType().GetProperty(name)?.GetValue(owner);

        /// <summary>
        /// The arguments after the folder, up to "check", name the list kinds. The nodeset is the
        /// first argument ending in ".xml" in any case, and the node names are the arguments after
        /// it. E.g. "F Read Write check s.xml A B" creates Read and Write lists and checks the
        /// first with nodes A and B. Without a nodeset, SkipWhile passes over all arguments and the
        /// name list is empty. The check runs only with "check" present and at least one list, and
        /// the compile always runs.
        /// </summary>
        [Job("O13", "<client folder> [Read|Write|Method ...] [check [<nodeset.xml> <server node> ...]]   create a client interface with lists; check: the client editor imports the server's nodeset, drops the named server nodes into the first list and runs its consistency check; then the controller's compile of the client: the results and messages")]
        private static object CompileClient(Host host, string[] args)
        {
            PrepareBlocks();
            var client = (CoreObject)Execute(host, "AddNewClientConfiguration", host.Object(args[0])).ReturnValue;
            var lists = new System.Collections.Generic.List<CoreObject>();
            foreach (string kind in args.Skip(1).TakeWhile(a => a != "check"))
            {
                lists.Add((CoreObject)Execute(host, "AddNewClient" + kind + "List", client).ReturnValue);
            }
            string nodeSet = args.FirstOrDefault(a => a.EndsWith(".xml", StringComparison.OrdinalIgnoreCase));
            string check = args.Contains("check") && lists.Count > 0 ? CheckClient(host, client, lists[0], nodeSet, args.SkipWhile(a => a != nodeSet).Skip(1).ToList()) + Environment.NewLine : string.Empty;
            return check + CompileClients(host, client);
        }

        /// <summary>
        /// As the client editor does: the client's data is opened and the list selected; given a nodeset, the server's nodes are
        /// imported and the named ones dropped into the list; then the editor's consistency check of the list runs.
        /// </summary>
        private static string CheckClient(Host host, CoreObject client, CoreObject list, string nodeSet, System.Collections.Generic.List<string> nodeNames)
        {
            System.Reflection.Assembly part = typeof(Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl.OpcUaMasterCopyInitSupport).Assembly;
            const System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            const string Services = "Siemens.Welrator.OpcUa.BusinessLogic.Services.";
            ((Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService)OpcUaService(host).GetService(typeof(Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService))).GetDataHandler(client.Id.ToString());
            Type factoryType = part.GetType(Services + "IListNodeFactoryService", true);
            factoryType.GetMethod("SetConfigurationId").Invoke(OpcUaService(host).GetService(factoryType), new object[] { client.Id.ToString() });
            // the selected list: its node in the editor's tree
            Type handlerService = part.GetType(Services + "IClientInterfaceListHandlerService", true);
            object listHandler = handlerService.GetMethod("GetClientInterfaceListHandler").Invoke(OpcUaService(host).GetService(handlerService), new object[] { list.Id.ToString() });
            // The tree node type is named after the list's Subtype with "OpcUa.Client" cut off, so
            // Subtype "OpcUa.ClientX" gives the type "Nodes.X"; a missing Subtype throws here.
            string listKind = (list.GetAttribute("Subtype") as string).Substring("OpcUa.Client".Length);
            // The binding flags include NonPublic, so a non-public constructor taking the list
            // name, the client id and null is accepted.
            object treeNode = Activator.CreateInstance(part.GetType("Siemens.Welrator.OpcUa.BusinessLogic.Nodes." + listKind, true), Any, null, new object[] { list.Name, client.Id.ToString(), null }, null);
            treeNode.GetType().GetProperty("CorrespondingConfigurationObjectId").SetValue(treeNode, Property(listHandler, "Id"));
            treeNode.GetType().GetProperty("CoreObjectId").SetValue(treeNode, list.Id.ToString());
            Type selection = part.GetType(Services + "INodeSelectionProviderService", true);
            selection.GetMethod("SetSelection").Invoke(OpcUaService(host).GetService(selection), new[] { treeNode });
            if (nodeSet != null)
            {
                // the server's nodes the client offers; the named ones are dropped into the selected list
                object importer = ListNodeService(host, "IServerInterfaceService", client);
                object[] import = { System.IO.Path.GetFullPath(nodeSet), null, null };
                var roots = (IEnumerable)importer.GetType().GetMethod("ImportInterface", new[] { typeof(string), typeof(Siemens.Welrator.OpcUa.Base.Parser.ICancelable), typeof(Siemens.Welrator.OpcUa.Base.Types.UaNodeSet.ErrorInformation).MakeByRefType() }).Invoke(importer, import);
                // The dropped list is built as List<UaDataNode> through reflection, since the node
                // type is internal and cannot be named at compile time.
                var dropped = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(part.GetType("Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataNode", true)));
                // Candidates are the root nodes and their direct children only, so a named node
                // deeper in the tree is not dropped.
                foreach (object node in (roots ?? new object[0]).Cast<object>().SelectMany(r => new[] { r }.Concat(((IEnumerable)Property(r, "Children") ?? new object[0]).Cast<object>())))
                {
                    if (nodeNames.Contains(Property(node, "NodeName") as string))
                    {
                        dropped.Add(node);
                    }
                }
                // the editor keeps the server's nodeset as the client's node database
                Type database = part.GetType(Services + "INodeDatabaseService", true);
                // Only the first root's UaNodeSet is stored as the node database, and only when
                // the import returned at least one root.
                object first = (roots ?? new object[0]).Cast<object>().FirstOrDefault();
                if (first != null)
                {
                    database.GetMethod("Add").Invoke(OpcUaService(host).GetService(database), new[] { client.Id.ToString(), Property(first, "UaNodeSet") });
                }
                Type listNodes = part.GetType(Services + "IListNodeService", true);
                // The three-parameter Insert is chosen by name and parameter count, and receives
                // the dropped nodes with -1 and null.
                listNodes.GetMethods().First(m => m.Name == "Insert" && m.GetParameters().Length == 3).Invoke(ListNodeService(host, "IListNodeService", client), new object[] { dropped, -1, null });
            }
            // Messages are counted before the check, so only those the check logs are printed.
            int before = FeedbackService.AllMessages.Count;
            Type check = part.GetType(Services + "IClientConsistencyCheckService", true);
            check.GetMethod("ExecuteConsistencyCheck").Invoke(OpcUaService(host).GetService(check), new object[] { client.Id.ToString(), null });
            return list.Name + " holds " + string.Join(", ", ((IEnumerable)listHandler.GetType().GetMethod("GetListNodes").Invoke(listHandler, null)).Cast<object>().Select(n => Property(n, "NodeName") + " (" + Property(n, "NodeType") + ")")) +
                Environment.NewLine + "check " + list.Name + ": " + string.Join("; ", FeedbackService.AllMessages.Skip(before));
        }

        /// <summary>One compile run of the part's client compile over the interface, as the host's compile hands it on; the result and the messages it logged.</summary>
        private static string CompileClients(Host host, CoreObject client)
        {
            System.Reflection.Assembly part = typeof(Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl.OpcUaMasterCopyInitSupport).Assembly;
            var request = (Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService.CompileRequest)Activator.CreateInstance(
                part.GetType("Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService.ClientCompileRequest", true), host.WorkingContext, OpcUaService(host).GetService(typeof(Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService)));
            ICommand compile = host.CommandProcessor.CreateCommand("Compile", new ArrayList { client.GetTarget() }, new NameObjectCollection());
            int before = FeedbackService.AllMessages.Count;
            request.Init(compile, new CompileMessages(host.FeedbackService), null, new CompileObjects(client), null);
            var result = request.Compile();
            var lines = new System.Collections.Generic.List<string> { "compile " + result + ": " + string.Join("; ", FeedbackService.AllMessages.Skip(before)) };
            // the start values the compile wrote into the client's data blocks
            foreach (CoreObject block in ((CoreObject)client.GetTarget()).Descendants().Where(b => b.IsTypeOf("DataBlock") && b.GetAttribute("OpcUaConfigurationGuid") as string == client.Guid.ToString()))
            {
                // Only members with a non-empty StartValue are printed, each by its path from the
                // block, e.g. "s.x = 5" for member x inside s.
                lines.Add(block.Name + ": " + string.Join(", ", block.Descendants().Where(m => m.IsTypeOf("Member") && !string.IsNullOrEmpty(m.GetAttribute("StartValue") as string))
                    .Select(m => MemberPath(block, m) + " = " + m.GetAttribute("StartValue"))));
            }
            lines.AddRange(CompiledTypes(client));
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>The names from the block's first level down to the member.</summary>
        private static string MemberPath(CoreObject block, CoreObject member)
        {
            var names = new System.Collections.Generic.List<string>();
            for (CoreObject current = member; current != null && current != block; current = current.Parent)
            {
                names.Insert(0, current.Name);
            }
            return string.Join(".", names);
        }

        /// <summary>The objects a compile run is given.</summary>
        private sealed class CompileObjects : Siemens.Automation.DomainServices.ICompileData
        {
            public CompileObjects(CoreObject compiled)
            {
                ObjectsToCompile = new System.Collections.Generic.List<ICoreObject> { compiled };
                CompileBase = compiled.GetTarget();
            }

            public System.Collections.Generic.IList<ICoreObject> ObjectsToCompile { get; }

            public ICoreObject CompileBase { get; }
        }

        /// <summary>Where a compile run logs: the feedback service's context, one cell per object.</summary>
        private sealed class CompileMessages : Siemens.Automation.ObjectFrame.IMessagePathFactory
        {
            public CompileMessages(IFeedbackService feedback)
            {
                FeedbackContext = feedback.DefaultContext;
            }

            public dynamic DisplayStrategy { get; set; } = Siemens.Automation.CommonServices.DisplayStrategy.TextMessage;

            public dynamic FeedbackContext { get; set; }

            public dynamic GetMessageCell(params object[] args) => ((IFeedbackContext)FeedbackContext).Log("Welrator.OpcUa.Feedback", "Compile " + (args.FirstOrDefault() as CoreObject)?.Name, DisplayStrategy);
        }

        /// <summary>
        /// Creates a client interface, with one list of the given kind when a fourth argument is
        /// present, and fills the operands of an instruction call for it. The call's page support
        /// is wrapped in the part's internal adapter and given to the instruction's data handler.
        /// The handler's type name is built as "Ua" + instruction + "DataHandler", e.g. Connect
        /// gives UaConnectDataHandler. The handler is given the client as selected interface, then
        /// updates the operands, and all attributes of the call are printed.
        /// </summary>
        [Job("O14", "<client folder> <call> <instruction> [Read|Write|Method]   create a client interface (with a list of the kind), then fill the operands of an OPC UA client instruction call (Connect, ReadList, WriteList, MethodCall, ...) for it: the call's operands")]
        private static object InstructionOperands(Host host, string[] args)
        {
            PrepareBlocks();
            var client = (CoreObject)Execute(host, "AddNewClientConfiguration", host.Object(args[0])).ReturnValue;
            CoreObject list = args.Length > 3 ? (CoreObject)Execute(host, "AddNewClient" + args[3] + "List", client).ReturnValue : null;
            CoreObject call = host.Object(args[1]);
            System.Reflection.Assembly part = typeof(Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl.OpcUaMasterCopyInitSupport).Assembly;
            const System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            // the instruction's property page: the host's page support of the call, seen through the part's adapter by the instruction's data handler
            var pageSupport = new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(call, null, null, host.WorkingContext);
            object adapter = Activator.CreateInstance(part.GetType("Siemens.Welrator.OpcUa.BusinessLogic.LanguageEditorSupport.PropertyPageSupportAdapter", true), Any, null, new object[] { pageSupport }, null);
            object handler = Activator.CreateInstance(part.GetType("Siemens.Welrator.OpcUa.BusinessLogic.DataHandler.Ua" + args[2] + "DataHandler", true), Any, null, new[] { adapter }, null);
            Type navigationType = part.GetType("Siemens.Welrator.OpcUa.BusinessLogic.Services.IObjectFrameNavigationService", true);
            // The configuration element wraps the navigation service, the client's name and its
            // id; the handler receives it as the selected client interface before updating the
            // operands.
            object element = Activator.CreateInstance(part.GetType("Siemens.Welrator.OpcUa.BusinessLogic.DataElements.ConfigurationDataElement", true), Any, null,
                new[] { OpcUaService(host).GetService(navigationType), client.Name, client.Id.ToString() }, null);
            Type handlerInterface = part.GetType("Siemens.Welrator.OpcUa.BusinessLogic.DataHandler.IPropertyPageSupportDataHandler", true);
            handlerInterface.GetMethod("SetSelectedClientInterface").Invoke(handler, new[] { element });
            handlerInterface.GetMethod("UpdateInstructionOperands").Invoke(handler, null);
            Type listInterface = part.GetType("Siemens.Welrator.OpcUa.BusinessLogic.DataHandler.INodeListPropertyPageSupportDataHandler", true);
            // List operands are set only when a list was created and the handler also implements
            // the node-list interface; other handlers keep just the operands of the client
            // interface.
            if (list != null && listInterface.IsInstanceOfType(handler))
            {
                listInterface.GetMethod("SetInstructionOperandsForSelectedNodeList").Invoke(handler, new object[] { list.Name, list.GetAttribute("Subtype") });
            }
            return string.Join(Environment.NewLine, call.Attributes.Select(a => a.Key + " = " + a.Value));
        }

        /// <summary>As the client editor does on a change of a list: the list is saved (command SaveClientInterfaceList) into its object.</summary>
        private static System.Collections.Generic.IEnumerable<string> SaveLists(Host host, CoreObject client)
        {
            System.Reflection.Assembly part = typeof(Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl.OpcUaMasterCopyInitSupport).Assembly;
            object dataHandler = ((Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService)OpcUaService(host).GetService(typeof(Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService))).GetDataHandler(client.Id.ToString());
            Type handlerService = part.GetType("Siemens.Welrator.OpcUa.BusinessLogic.Services.IClientInterfaceListHandlerService", true);
            System.Reflection.MethodInfo setNodes = part.GetType("Siemens.Welrator.OpcUa.BusinessLogic.DataHandler.IClientConfigurationDataHandler", true).GetMethod("SetNodes");
            // The lists are copied with ToList before saving, so the loop walks a fixed snapshot
            // of the client's lists.
            foreach (CoreObject list in client.Children.SelectMany(c => c.Children).ToList())
            {
                object listHandler = handlerService.GetMethod("GetClientInterfaceListHandler").Invoke(OpcUaService(host).GetService(handlerService), new object[] { list.Id.ToString() });
                setNodes.Invoke(dataHandler, new[] { listHandler, null, null });
                yield return "saved " + list.Name + ": " + ((list.GetAttribute("ClientInterfaceList") as CoreBlob)?.Length ?? 0) + " bytes";
            }
        }

        /// <summary>Imports a nodeset file into a server interface, as O15 does; the result's return code, or null.</summary>
        private static string ImportNodeSet(Host host, CoreObject serverInterface, string nodeSetFile)
        {
            var import = new NameObjectCollection { ["XMLFilePath"] = System.IO.Path.GetFullPath(nodeSetFile) };
            CommandResult imported = Execute(host, "ImportServerInterfaceFile", serverInterface, import);
            return imported.ReturnCode == CommandReturnCodes.Ok ? null : "import " + Describe(imported);
        }

        /// <summary>
        /// O7 keeps only the text and discards the compile result that O9 uses.
        /// </summary>
        [Job("O7", "<controller> [<server interface> <nodeset.xml>] [rebuild]   compile the server interfaces of a controller (a nodeset file is imported into the interface first)")]
        private static object CompileServerInterfaces(Host host, string[] args) => CompileServerInterfaces(host, args, out _);

        /// <summary>O7's compile; the compile's result (an error where the import failed).</summary>
        private static string CompileServerInterfaces(Host host, string[] args, out Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService.CompileReturnValue result)
        {
            CoreObject controller = host.Object(args[0]);
            // The result starts as ERROR, so a return at a failed import reports ERROR, at which
            // O9 stops.
            result = Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService.CompileReturnValue.ERROR;
            if (args.Length > 2 && ImportNodeSet(host, host.Object(args[1]), args[2]) is string failed)
            {
                return failed;
            }
            var service = (Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc");
            // Every descendant of the controller of type OpcUaServerConfigurationData is compiled.
            var interfaces = controller.Descendants().Where(d => d.IsTypeOf("Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData")).Cast<ICoreObject>().ToList();
            // the host's compile of the controller hands the server interfaces to the part's compile request
            var request = new Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService.ServerCompileRequest(host.WorkingContext, service);
            ICommand compile = host.CommandProcessor.CreateCommand("Compile", new ArrayList { controller }, new NameObjectCollection());
            var messages = new MessagePathFactory(host.FeedbackService.CreateFeedbackContext("Compile"));
            // Two CompileData objects are passed: one with the controller as base and the
            // interfaces to compile, the other carrying only RebuildAll.
            request.Init(compile, messages, null, new CompileData(controller, interfaces), new CompileData(args.Last() == "rebuild"));
            result = request.Compile();
            return "compile " + result + ": " + string.Join(", ", interfaces.Cast<CoreObject>().Select(i => i.Name + " " + DescribeCompiled(i)));
        }

        /// <summary>The compiled record a compile stored on a server interface.</summary>
        private static string DescribeCompiled(CoreObject serverInterface)
        {
            if (!(serverInterface.GetAttribute("CompiledInterfaceBlob") is CoreBlob blob))
            {
                return "not compiled";
            }
            using (var stream = blob.GetStream(BlobMode.Standard, System.IO.FileAccess.Read))
            {
                var compiled = Siemens.Welrator.OpcUa.BusinessLogic.Services.CompiledServerInterface.ToObject(stream);
                return "RID 0x" + compiled.RID.ToString("X8") + ", AS record " + (compiled.ASMBinary?.Length ?? 0) + " bytes, data mapping " +
                    (compiled.DataMapping?.Length ?? 0) + " bytes, ES record " + (compiled.ESData?.Length ?? 0) + " bytes";
            }
        }

        /// <summary>The host's data of one compile run.</summary>
        private sealed class CompileData : Siemens.Automation.DomainServices.ICompileData, Siemens.Automation.DomainServices.ICompileCommonData
        {
            public CompileData(ICoreObject compileBase, System.Collections.Generic.IList<ICoreObject> objectsToCompile)
            {
                CompileBase = compileBase;
                ObjectsToCompile = objectsToCompile;
            }

            public CompileData(bool rebuildAll)
            {
                RebuildAll = rebuildAll;
            }

            public System.Collections.Generic.IList<ICoreObject> ObjectsToCompile { get; }

            public ICoreObject CompileBase { get; }

            public bool RebuildAll { get; }
        }

        /// <summary>
        /// Compiles through O7, then downloads the server interfaces to the controller's device
        /// with the part's ServerInterfaceDownload. It finishes by printing the object tree the
        /// device holds, read from the connection's client session.
        /// </summary>
        [Job("O9", "<controller> [<server interface> <nodeset.xml>]   compile the server interfaces of a controller, then download them to its device; shows what the device holds")]
        private static object DownloadServerInterfaces(Host host, string[] args)
        {
            string compiled = CompileServerInterfaces(host, args, out Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService.CompileReturnValue result);
            if (result == Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService.CompileReturnValue.ERROR)
            {
                // the host's download stops at a failed compile
                return compiled;
            }
            CoreObject controller = host.Object(args[0]);
            var download = (Siemens.Automation.DomainServices.IDownload)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Services.LoadServices.ServerInterfaceDownload");
            var connection = new Siemens.Automation.DomainServices.LoadConnection(controller);
            ICommand command = host.CommandProcessor.CreateCommand("Download", new ArrayList { controller }, new NameObjectCollection());
            download.Init(1, command, new MessagePathFactory(host.FeedbackService.CreateFeedbackContext("Download")), null, connection, null, null, null);
            // With &&, the three download steps run in order and a false result skips the later
            // ones; Dispose runs either way.
            bool loaded = download.PreDeviceDownload(1) && download.Download(1) && download.PostDeviceDownload(1);
            download.Dispose();
            return compiled + Environment.NewLine + "download " + (loaded ? "Ok" : "failed") + ": the device holds " + DescribeDevice(connection.ClientSession.Device, string.Empty);
        }

        /// <summary>The objects of a device's object model, by name, with the number of their variables.</summary>
        private static string DescribeDevice(Siemens.Automation.OMSPlus.Managed.Object parent, string indent)
        {
            return string.Concat(parent.Children.Select(c => Environment.NewLine + indent + "  " + (c.Name ?? "?") + " (RID 0x" + c.RID.RID.ToString("X") + ")" + DescribeDevice(c, indent + "  ")));
        }

        /// <summary>
        /// Runs O9 first, so the interfaces are compiled and downloaded, and keeps a snapshot of
        /// the controller's descendants. After the upload and its post-upload action, each server
        /// interface is listed, with "(new)" for objects absent from the snapshot. The upload runs
        /// whatever O9 reported; a failed compile only shows in its text.
        /// </summary>
        [Job("O10", "<controller> [<server interface> <nodeset.xml>]   compile and download the server interfaces of a controller, then upload them from its device into the project again")]
        private static object UploadServerInterfaces(Host host, string[] args)
        {
            string downloaded = (string)DownloadServerInterfaces(host, args);
            CoreObject controller = host.Object(args[0]);
            var before = controller.Descendants().ToList();
            var upload = (Siemens.Automation.DomainModel.IUpload)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Services.UploadService.UploadService");
            var connection = new Siemens.Automation.DomainServices.LoadConnection(controller);
            // the host's upload of the whole device names the device among the command's objects
            var arguments = new NameObjectCollection { ["CommandObjects"] = new System.Collections.Generic.List<ICoreObject> { controller } };
            ICommand command = host.CommandProcessor.CreateCommand("Upload", new ArrayList { controller }, arguments);
            upload.Init(1, command, new MessagePathFactory(host.FeedbackService.CreateFeedbackContext("Upload")), null, connection, null, null);
            // PostUploadAction runs only after a successful Upload; Dispose follows in either
            // case.
            bool uploaded = upload.Upload(1) && upload.PostUploadAction(1);
            upload.Dispose();
            var interfaces = controller.Descendants().Where(d => d.IsTypeOf("Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData")).ToList();
            return downloaded + Environment.NewLine + "upload " + (uploaded ? "Ok" : "failed") + ": " + string.Join(", ", interfaces.Select(i => CoreProject.PathOf(i) + (before.Contains(i) ? string.Empty : " (new)") +
                " (" + i.GetAttribute("Subtype") + ", author " + i.GetAttribute("Author") + ", nodeset of " + (((i.GetAttribute("ServerInterfaceFile") as CoreBlob)?.Length) ?? 0) + " bytes)"));
        }

        /// <summary>
        /// Checks the mapped nodes of a server interface. A given nodeset is imported first, and
        /// the arguments from the third on map node ids to PLC data through MapNodes. The
        /// consistency check's result feeds the server log feedback and the output, with each node
        /// marked "(fault)" or "(ok)".
        /// </summary>
        [Job("O6", "<server interface> [<nodeset.xml> [<node id>=<PLC data> ...]]   consistency check of a server interface whose nodes are mapped to PLC data (a nodeset file and the mappings are stored first)")]
        private static object CheckServerInterface(Host host, string[] args)
        {
            CoreObject serverInterface = host.Object(args[0]);
            if (args.Length > 1 && ImportNodeSet(host, serverInterface, args[1]) is string failed)
            {
                return failed;
            }
            var service = (Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc");
            var factory = service.ServiceFactory;
            string id = serverInterface.Id.ToString();
            MapNodes(service, id, args.Skip(2));
            var check = factory.GetService<Siemens.Welrator.OpcUa.BusinessLogic.Services.IServerInterfaceConsistencyCheckService>();
            var nodes = check.ExecuteConsistencyCheck(id);
            check.ServerLogFeedback(id, nodes.Values.ToList());
            return "checked " + nodes.Count + " mapped nodes: " + string.Join(", ", nodes.Values.Select(n => n.NodeId + " -> " + n.LocalData + (n.HasConsistencyCheckWarningOrError ? " (fault)" : " (ok)")));
        }

        /// <summary>
        /// Yields the nodes depth-first, each node before its children; a null collection, at the
        /// top or as a node's Children, counts as empty.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataNode> Flatten(System.Collections.Generic.IEnumerable<Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataNode> nodes)
        {
            return (nodes ?? Enumerable.Empty<Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataNode>()).SelectMany(n => new[] { n }.Concat(Flatten(n.Children)));
        }

        /// <summary>
        /// Maps nodes of a server interface to PLC data (each "node id=PLC data") in the interface editor's list of the
        /// interface's nodes, as dropping PLC data on a node does; gives the mapped nodes.
        /// </summary>
        private static System.Collections.Generic.List<Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataNode> MapNodes(Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService service, string id, System.Collections.Generic.IEnumerable<string> mappings)
        {
            // the interface editor works on the interface: its list-node services are those of the interface
            service.ServiceFactory.GetService<Siemens.Welrator.OpcUa.BusinessLogic.Services.IListNodeFactoryService>().SetConfigurationId(id);
            var listNodeService = service.ServiceFactory.GetService<Siemens.Welrator.OpcUa.BusinessLogic.Services.IServerInterfaceListNodeService>();
            var handler = listNodeService.TryFindSimaticList(id);
            var listNodes = Flatten(handler?.GetListNodes().OfType<Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataNode>()).ToList();
            var mapped = new System.Collections.Generic.List<Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataNode>();
            foreach (string mapping in mappings)
            {
                // Splits between node id and PLC data at the first '=' after the one that follows
                // the first ';'. For "ns=3;s=Temp=DB1.Value": ';' at 4, '=' at 6, the next '=' at
                // 11, giving node id "ns=3;s=Temp" and PLC data "DB1.Value". The node id therefore
                // has to hold a ';' followed by '=', as the ns=…;s=… form does.
                int split = mapping.IndexOf('=', mapping.IndexOf('=', mapping.IndexOf(';')) + 1);
                // An unknown node id throws with every node id the interface holds, so the
                // argument can be corrected from the message.
                var node = listNodes.FirstOrDefault(n => n.NodeId == mapping.Substring(0, split)) ?? throw new ArgumentException("The interface holds no node " + mapping.Substring(0, split) + " (" + string.Join(", ", listNodes.Select(n => n.NodeId)) + ")");
                node.SetPropertyValue("LocalData", mapping.Substring(split + 1));
                mapped.Add(node);
            }
            return mapped;
        }

        /// <summary>
        /// Imports the nodeset, maps nodes to PLC data from the fifth argument on, then renames the
        /// data block. The common command target is registered and loaded, and TryAdjustLocalData
        /// is called with the new name, the old name and the block's id. The output shows the
        /// LocalData of the same mapped node objects after the adjustment.
        /// </summary>
        [Job("O5", "<server interface> <nodeset.xml> <data block> <new name> <node id>=<PLC data> ...   map nodes to PLC data, rename the data block: the mappings follow the new name")]
        private static object RenameMappedDataBlock(Host host, string[] args)
        {
            CoreObject serverInterface = host.Object(args[0]);
            if (ImportNodeSet(host, serverInterface, args[1]) is string failed)
            {
                return failed;
            }
            var service = (Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc");
            string id = serverInterface.Id.ToString();
            var mapped = MapNodes(service, id, args.Skip(4));
            CoreObject dataBlock = host.Object(args[2]);
            string oldName = dataBlock.Name;
            dataBlock.SetName(args[3]);
            // the rename of a block reaches the interface's data handler, whose adapter issues the part's command
            CommandProcessor.RegisterTarget(CommonCommandTarget);
            host.WorkingContext.DlcManager.Load(CommonCommandTarget);
            service.ServiceFactory.GetService<Siemens.Welrator.OpcUa.BusinessLogic.Services.IServerInterfaceListNodeService>().TryAdjustLocalData(dataBlock.Name, oldName, dataBlock.Id.ToString());
            return oldName + " renamed " + dataBlock.Name + ": " + string.Join(", ", mapped.Select(n => n.NodeId + " -> " + n.LocalData));
        }

        /// <summary>
        /// What the compile of a client made of its lists: the user data types named after the client (with their members
        /// and types) and the variables of the client's storage data block (the first two levels, with their types).
        /// </summary>
        private static System.Collections.Generic.IEnumerable<string> CompiledTypes(CoreObject client)
        {
            var controller = (CoreObject)client.GetTarget();
            foreach (CoreObject dataType in controller.Descendants().Where(d => d.IsTypeOf("DataType") && d.Name.StartsWith(client.Name + ".", StringComparison.Ordinal)))
            {
                yield return "data type " + CoreProject.PathOf(dataType) + ": " + string.Join(", ", dataType.Children.Select(m => m.Name + " " + m.GetAttribute("DataTypeName")));
            }
            foreach (CoreObject block in controller.Descendants().Where(b => b.IsTypeOf("DataBlock") && b.GetAttribute("Subtype") as string == "DB.TO.OpcUa.Data" && b.GetAttribute("OpcUaConfigurationGuid") as string == client.Guid.ToString()))
            {
                yield return block.Name + " variables: " + string.Join(", ", block.Children.Select(m => m.Name + " [" + string.Join(", ", m.Children.Select(v => v.Name + " " + v.GetAttribute("DataTypeName"))) + "]"));
            }
        }

        /// <summary>
        /// Builds a server interface from PLC data as a drag from the element view. The
        /// configuration id is set and the command target registered first, so the save the drop
        /// triggers has somewhere to go. A data block contributes its direct children and any other
        /// object itself. Each becomes an element node, then a UaDataSimaticNode, and elements that
        /// yield none are skipped. The nodes are dropped at index 0 of the interface's
        /// SimaticNodeList, and the saved nodeset is printed when a ServerInterfaceFile blob
        /// exists.
        /// </summary>
        [Job("O4", "<server interface> <tag | data block> ...   build the PLC-tag server interface: the tags and the members of the data blocks are dragged in from the element view as nodes and saved (command SaveWelratorInterfaceList); prints the nodes of the saved nodeset")]
        private static object BuildTagInterface(Host host, string[] args)
        {
            CoreObject serverInterface = host.Object(args[0]);
            var service = (Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc");
            var factory = service.ServiceFactory;
            string id = serverInterface.Id.ToString();
            // the interface editor works on the interface; its saves go to the part's command target
            factory.GetService<Siemens.Welrator.OpcUa.BusinessLogic.Services.IListNodeFactoryService>().SetConfigurationId(id);
            CommandProcessor.RegisterTarget(CommonCommandTarget);
            host.WorkingContext.DlcManager.Load(CommonCommandTarget);
            // the element view shows the PLC data as element nodes; a row dragged out of it becomes a node of the interface
            var elements = new Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices.SimaticElementNodeFactory(id, factory);
            var dragged = new System.Collections.Generic.List<Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataSimaticNode>();
            foreach (CoreObject data in args.Skip(1).Select(host.Object))
            {
                foreach (CoreObject item in data.IsTypeOf("DataBlock") ? data.Children.ToList() : new System.Collections.Generic.List<CoreObject> { data })
                {
                    var element = elements.CreateSimaticElementNode(item, null, serverInterface.GetTarget());
                    if (element != null && Siemens.Welrator.OpcUa.BusinessLogic.Nodes.NodeFactory.ConvertToUaDataNode(element, null, factory, id) is Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataSimaticNode node)
                    {
                        dragged.Add(node);
                    }
                }
            }
            // dropped on the empty grid: the nodes go to the interface's list, which is saved
            var dragDrop = factory.GetService<Siemens.Welrator.OpcUa.BusinessLogic.Services.IListNodeFactoryService>().GetService<Siemens.Welrator.OpcUa.BusinessLogic.Services.IDragDropNodeService>(id);
            dragDrop.DragDrop(dragged, 0, (Siemens.Automation.Basics.Browsing.IBrowsable)null, Siemens.Welrator.OpcUa.BusinessLogic.ServerInterfaceListTypes.Types.SimaticNodeList, null);
            return serverInterface.GetAttribute("ServerInterfaceFile") is CoreBlob ? "dragged " + dragged.Count + " nodes, saved:" + DescribeSaved(service, serverInterface) : "dragged " + dragged.Count + " nodes; nothing saved";
        }

        /// <summary>The nodes of the nodeset stored on a server interface, with the PLC data each is mapped to.</summary>
        private static string DescribeSaved(Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService service, CoreObject serverInterface)
        {
            var factory = service.ServiceFactory;
            string id = serverInterface.Id.ToString();
            var blob = (CoreBlob)serverInterface.GetAttribute("ServerInterfaceFile");
            System.Xml.Linq.XDocument saved;
            using (var stream = blob.GetStream(BlobMode.Standard, System.IO.FileAccess.Read))
            {
                saved = System.Xml.Linq.XDocument.Load(stream);
            }
            // the PLC data each node is mapped to, stored beside the nodeset
            var adapter = new Siemens.Welrator.OpcUa.BusinessLogic.Adapter.ServerConfigurationObjectAdapter(
                factory.GetService<Siemens.Welrator.OpcUa.BusinessLogic.Services.IObjectFrameNavigationService>(),
                factory.GetService<Siemens.Welrator.OpcUa.BusinessLogic.ICommandHelper>(), id,
                factory.GetService<Siemens.Welrator.OpcUa.BusinessLogic.MultiUserHelper>());
            var mappings = (adapter.GetXmlExtensions() ?? new Siemens.Welrator.OpcUa.Base.Types.IWelratorExtensionInformation[0]).ToDictionary(e => e.DisplayNodeId, e => e.ExtensionData);
            return string.Concat(saved.Root.Elements().Where(e => e.Name.LocalName.StartsWith("UA")).Select(e => Environment.NewLine + "  " +
                e.Name.LocalName + " " + (string)e.Attribute("BrowseName") + " (" + (string)e.Attribute("NodeId") + (e.Attribute("DataType") == null ? string.Empty : ", " + (string)e.Attribute("DataType")) + ")" +
                (mappings.TryGetValue((string)e.Attribute("NodeId"), out string mapped) ? " -> " + mapped : string.Empty)));
        }

        /// <summary>
        /// Builds the interface as O4 with the new-name argument left out: "SI NewName Tag1 DB1"
        /// passes "SI Tag1 DB1" to O4. Name and namespace are taken before the rename, then the
        /// host's rename is replayed by calling the business logic's OnObjectChanged for the Name
        /// attribute with the old value. The output compares the namespaces before and after with
        /// the saved nodes.
        /// </summary>
        [Job("O5R", "<server interface> <new name> <tag | data block> ...   build the PLC-tag server interface as O4 does, then rename the interface: its stored nodeset follows the new name")]
        private static object RenameTagInterface(Host host, string[] args)
        {
            string built = (string)BuildTagInterface(host, new[] { args[0] }.Concat(args.Skip(2)).ToArray());
            CoreObject serverInterface = host.Object(args[0]);
            var service = (Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc");
            string oldName = serverInterface.Name;
            string oldNamespace = NamespaceOf(serverInterface);
            serverInterface.SetName(args[1]);
            // the host calls the object-changed hook of the interface's business logic on the rename
            var factory = (Siemens.Automation.ObjectFrame.BusinessLogic.IBusinessLogicObjectFactory)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.BusinessLogicFactory");
            var logic = (Siemens.Welrator.OpcUa.BusinessLogic.ServerInterfaceBusinessLogicObject)factory.CreateBusinessLogicObject(serverInterface, 1);
            logic.OnObjectChanged(serverInterface, new Siemens.Automation.ObjectFrame.Events.ObjectChangedEventArgs { AttributeFullName = "Siemens.Automation.ObjectFrame.ICoreAttributes.Name", OldValue = oldName });
            // Keeps only O4's first line with a trailing ':' trimmed, so "dragged 3 nodes, saved:"
            // becomes "dragged 3 nodes, saved".
            return built.Split(new[] { Environment.NewLine }, StringSplitOptions.None)[0].TrimEnd(':') + " in namespace " + oldNamespace + Environment.NewLine +
                oldName + " renamed " + serverInterface.Name + ", namespace " + NamespaceOf(serverInterface) + ":" + DescribeSaved(service, serverInterface);
        }

        /// <summary>The namespace uri a saved nodeset names.</summary>
        private static string NamespaceOf(CoreObject serverInterface)
        {
            // Returns the first child of the NamespaceUris element in the stored nodeset, or null
            // when there is none; the attribute is cast to CoreBlob directly, so an interface
            // without a saved nodeset throws here.
            using (var stream = ((CoreBlob)serverInterface.GetAttribute("ServerInterfaceFile")).GetStream(BlobMode.Standard, System.IO.FileAccess.Read))
            {
                return System.Xml.Linq.XDocument.Load(stream).Root.Elements().FirstOrDefault(e => e.Name.LocalName == "NamespaceUris")?.Elements().FirstOrDefault()?.Value;
            }
        }
}
}
