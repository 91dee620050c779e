/*
 * Clipboard object resolver that copies an OpcTreeNode by building a new tree node over the same
 * data node with a clipboard renderer; the XML-description overload always returns null.
 */
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
using System.Xml;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    /// <summary>
    /// Tells JetBrains code analysis that the class is used even without a direct reference.
    /// </summary>
    [UsedImplicitly]
    internal class TreeNodeClipboardResolverServiceDlc : BusinessLogic.Base.DlcBase, IObjectResolver
    {
        public const string DlcId = "Siemens.Welrator.OpcUa.UserInterface.Services.TreeNodeClipboardResolverServiceDlc";

        public object ResolveObject(IWorkingContext workingContext, XmlReader objectDescription, IClipboardTypeDescriptor clipboardType)
        {
            return null;
        }

        public object ResolveObject(IWorkingContext workingContext, IClipboardFormattable sourceObject, IClipboardTypeDescriptor clipboardType)
        {
            var sourceRow = sourceObject as OpcTreeNode;
            if (sourceRow == null)
                return null;

            // The source's DataNode object is passed to the new node as is, with null as the
            // second constructor argument.
            return new OpcTreeNode(sourceRow.DataNode, null, new ClientClipboardRenderer());
        }
    }
}
