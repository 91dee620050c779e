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
        private const string CommandPrefix = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.";
        private const string CommonCommandTarget = CommandPrefix + "CommonCommandTarget";

        /// <summary>Runs an OPC UA command on a project object through the part's common command target.</summary>
        internal static CommandResult Execute(Host host, string command, ICoreObject commandObject, NameObjectCollection arguments = null)
        {
            // the part is loaded by name, as the host's DLC registry does (the start's folder scan misses it under a shadow-copying test runner)
            System.Reflection.Assembly.Load("Siemens.Welrator.OpcUa.BusinessLogic");
            var target = (ICommandTarget)host.WorkingContext.DlcManager.Load(CommonCommandTarget);
            ICommand cmd = host.CommandProcessor.CreateCommand(CommandPrefix + command, new ArrayList { commandObject }, arguments ?? new NameObjectCollection(), target);
            return host.CommandProcessor.Execute(cmd, CommandProcessingStrategy.Synchronous).CommandResult;
        }

        private static string Describe(CommandResult result)
        {
            var created = result.ReturnValue as CoreObject;
            string text = result.ReturnCode.ToString();
            if (created != null)
            {
                text += ": " + CoreProject.PathOf(created) + " (" + created.TypeName + ", subtype " + created.GetAttribute("Subtype") + ")";
            }
            if (result.Exception != null)
            {
                text += ": " + result.Exception.Message;
            }
            return text;
        }

        [Job("O1", "<server folder> [Subtype] [Name]   create a server interface (OpcUa.ServerConfiguration, OpcUa.WelratorInterface, OpcUa.ReferenceNamespace)")]
        private static object CreateServerInterface(Host host, string[] args)
        {
            var arguments = new NameObjectCollection();
            if (args.Length > 1) arguments["Subtype"] = args[1];
            if (args.Length > 2) arguments["ServerInterfaceName"] = args[2];
            arguments["Author"] = "Welrator";
            return Describe(Execute(host, "AddNewServerConfiguration", host.Object(args[0]), arguments));
        }
    
        [Job("O11", "<client folder> [Read|Write|Method ...]   create a client interface and lists in it, then delete the last list")]
        private static object CreateClientInterface(Host host, string[] args)
        {
            CommandResult created = Execute(host, "AddNewClientConfiguration", host.Object(args[0]));
            var lines = new System.Collections.Generic.List<string> { "client interface " + Describe(created) };
            var client = created.ReturnValue as CoreObject;
            CoreObject lastList = null;
            foreach (string kind in args.Skip(1))
            {
                CommandResult list = Execute(host, "AddNewClient" + kind + "List", client);
                lines.Add(kind + " list " + Describe(list));
                lastList = list.ReturnValue as CoreObject ?? lastList;
            }
            if (lastList != null)
            {
                var arguments = new NameObjectCollection { ["CoreObjectId"] = lastList.Id.ToString() };
                lines.Add("delete " + lastList.Name + ": " + Execute(host, "DeleteClientList", client, arguments).ReturnCode);
            }
            if (client != null)
            {
                lines.Add("lists left: " + string.Join(", ", client.Children.SelectMany(c => c.Children).Select(l => l.Name)));
            }
            return string.Join(Environment.NewLine, lines);
        }
    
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
            CoreObject created = folder.Children.Except(before).FirstOrDefault();
            return Describe(result) + (created == null ? string.Empty : ": " + CoreProject.PathOf(created) + " holds " + ((created.GetAttribute("ServerInterfaceFile") as CoreBlob)?.Length ?? 0) + " bytes of nodeset");
        }

        [Job("O3", "<server folder> <nodeset.xml> <export.xml>   add a server interface from a nodeset file and export it again")]
        private static object ExportServerInterfaceFile(Host host, string[] args)
        {
            var folder = host.Object(args[0]);
            var before = folder.Children.ToList();
            var arguments = new NameObjectCollection { ["XMLFilePath"] = System.IO.Path.GetFullPath(args[1]), ["XMLFileName"] = "Imported" };
            Execute(host, "AddServerInterfaceFile", folder, arguments);
            CoreObject created = folder.Children.Except(before).FirstOrDefault() ?? throw new InvalidOperationException("no server interface was added");
            var export = new NameObjectCollection { ["XMLFilePath"] = System.IO.Path.GetFullPath(args[2]) };
            CommandResult result = Execute(host, "ExportServerInterfaceFile", created, export);
            var written = System.Xml.Linq.XDocument.Load(args[2]);
            return Describe(result) + ": " + args[2] + " holds " + written.Root.Elements().Count(e => e.Name.LocalName.StartsWith("UA")) + " nodes";
        }
    
        [Job("O20", "<nodeset.xml> [None|FixNodeIdWarning|TestRoundTrip]   convert a nodeset to the controller's binary record, as other products ask 006 to")]
        private static object ConvertNodeSet(Host host, string[] args)
        {
            System.Reflection.Assembly.Load("Siemens.Welrator.OpcUa.BusinessLogic");
            var provider = (IServiceProvider)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Services.XmlToBinaryConverter");
            var converter = (Siemens.Welrator.HwConfiguration.BusinessLogic.OpcUa.IOpcUaXmlToBinaryConverter)provider.GetService(typeof(Siemens.Welrator.HwConfiguration.BusinessLogic.OpcUa.IOpcUaXmlToBinaryConverter));
            var flags = args.Length > 1 ? (Siemens.Welrator.OpcUa.Base.Types.ConverterFlags)Enum.Parse(typeof(Siemens.Welrator.OpcUa.Base.Types.ConverterFlags), args[1]) : Siemens.Welrator.OpcUa.Base.Types.ConverterFlags.None;
            using (var input = System.IO.File.OpenRead(args[0]))
            using (var output = new System.IO.MemoryStream())
            {
                bool converted = converter.ParseAndConvertOpcUaDataset(input, output, flags);
                byte[] record = output.ToArray();
                return (converted ? "converted" : "not converted") + ": " + record.Length + " bytes" +
                    (record.Length >= 4 ? ", starting " + System.Text.Encoding.ASCII.GetString(record, 0, 4) : string.Empty);
            }
        }
    
        [Job("O17", "<server folder> [name]   create a server interface and show it as the cross-reference list does")]
        private static object CrossReferences(Host host, string[] args)
        {
            var arguments = new NameObjectCollection { ["Subtype"] = "OpcUa.ServerConfiguration" };
            if (args.Length > 1) arguments["ServerInterfaceName"] = args[1];
            var serverInterface = (CoreObject)Execute(host, "AddNewServerConfiguration", host.Object(args[0]), arguments).ReturnValue;
            var factory = (Siemens.Automation.XRef.ExtensionContract.XRefSupport.IXRefSupportFactory)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.XRef.XRefFactoryDlc");
            var supports = factory.CreateXRefSupports().ToList();
            var lines = new System.Collections.Generic.List<string> { "supports: " + string.Join(", ", supports.Select(x => x.GetType().Name)) };
            // the list asks the support of the object's kind: the first one is that of server interfaces
            var support = supports[0];
            var hierarchy = support.GetXRefHierarchyObject(serverInterface);
            var display = support.GetDisplayInformation(hierarchy);
            lines.Add(hierarchy.GetXRefObjectType() + " " + display.GetName() + " in " + hierarchy.GetScopeObject()?.GetName() + ": " + display.GetState());
            return string.Join(Environment.NewLine, lines);
        }
    }
}
