using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Bl.Online;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Proxies;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    /// <summary>
    /// Service to provide data encapsulated within browsable objects.
    /// </summary>
    internal class DataService : IDataService
    {
        /// <summary>
        /// Instantiates a new <see cref="DataService"/>, initializing it with a parent <see cref="IBrowsable"/>.
        /// </summary>
        /// <param name="browsable">the browsable.</param>
        public DataService(IBrowsable browsable)
        {
            // Only this constructor sets the parent; the tag service stays null here, so a tag
            // converted through an instance built this way is dropped.
            m_Parent = browsable;
            // Converters are bound to this instance so the rows they create get this instance's
            // parent and tag service.
            SetUpDataConverters();
        }

        /// <summary>
        /// Instantiates a new <see cref="DataService"/>, initializing it with an <see cref="IWorkingContext"/>.
        /// </summary>
        /// <param name="workingContext">the working context.</param>
        public DataService(IWorkingContext workingContext)
        {
            // The parent stays null on this path, so grid rows created from tags or CF_TAGS data
            // are built without a parent browsable.
            IDlcManager dlcManager = workingContext.DlcManager;
            m_DlcManager = dlcManager;
            m_TagService = new TagServiceProxy(dlcManager);
            // Converters are built after the tag service so the tag converter captures a ready
            // instance.
            SetUpDataConverters();
        }

        /// <summary>
        /// The scope of the tags that can be handled.
        /// </summary>
        private string Scope { get { return "S71500"; } }

        /// <inheritdoc/>
        public List<IClipboardFormattable> GetData(ITargetClipboardObjectList clipboardObjects)
        {
            // Null or an empty list yields null rather than an empty list, so callers must check
            // for null.
            if (clipboardObjects == null || clipboardObjects.Count == 0)
            {
                return null;
            }

            return CreateBrowsables(clipboardObjects);
        }

        /// <summary>
        /// Creates a list of browsables which are encapsulated in a list of <see cref="ITargetClipboardObject"/>.
        /// </summary>
        /// <param name="clipboardObjects">The clipboard object list.</param>
        /// <returns>A list of clipboard formattables.</returns>
        private List<IClipboardFormattable> CreateBrowsables(ITargetClipboardObjectList clipboardObjects)
        {
            if (clipboardObjects == null)
            {
                return null;
            }

            var clipboardFormattables = new List<IClipboardFormattable>();
            foreach (var clipboardObject in clipboardObjects)
            {
                String type = clipboardObject.TypeDescriptor.Type;
                // A missing converter table makes the whole conversion fail with null, not just
                // this object.
                if (m_DataConverters == null)
                {
                    return null;
                }
                // One object of an unknown clipboard type discards the whole batch, including
                // objects already converted.
                if (!m_DataConverters.ContainsKey(type))
                {
                    return null;
                }
                // A converter returning null drops just that object; the rest of the batch is
                // kept.
                IClipboardFormattable formattable = m_DataConverters[type]?.Invoke(clipboardObject);
                if (formattable != null)
                {
                    clipboardFormattables.Add(formattable);
                }
            }

            return clipboardFormattables;
        }

        /// <summary>
        /// Creates a custom clipboard formattable from the content of a CF_TAGS clipboardObject.
        /// </summary>
        /// <param name="clipboardObject">the clipboard object.</param>
        /// <returns>A cliboard formattable or null.</returns>
        private IClipboardFormattable CreateBrowsableFromCfTag(ITargetClipboardObject clipboardObject)
        {
            // Only generic formattables carry CF_TAGS data; anything else is skipped.
            if (clipboardObject?.RealObject is not GenericClipboardFormattable genericClipboardFormattable)
            {
                return null;
            }

            object cfTagsData = genericClipboardFormattable.Data;
            // The CF_TAGS payload is read but not copied into the node, so the row gets no id,
            // name or type from it.
            var dataNode = new ListDataNode
            {
                ParentNodeId = "",
                IsArgument = false,
                IsObject = false,
                IsFolder = false,
                IsVariable = true,
                IsInputArgument = false,
                IsOutputArgument = false,
                IsMethod = false,
                IsProperty = false,
                HasValidDataType = true,
                NodeAccessLevel = UaVariable.AccessLevelT.Read,
            };

            // The client clipboard renderer decides how the row is written when it is put back on
            // the clipboard.
            return new OpcUaCommonGridRow(dataNode, m_Parent, new ClientClipboardRenderer());
        }

        /// <summary>
        /// Creates a browsable from the content of an TZ tag clipboard object
        /// </summary>
        /// <param name="clipboardObject">the clipboard object</param>
        /// <returns>A clipboard formattable or null.</returns>
        private IClipboardFormattable CreateBrowsableFromTag(ITargetClipboardObject clipboardObject)
        {
            if (clipboardObject?.RealObject is not ICoreObject coreObject)
            {
                return null;
            }
            TagServiceProxy.TagProxy proxy = m_TagService?.CreateProxy(coreObject);
            if (proxy == null)
            {
                return null;
            }
            // Check for 'real' S71500 tags. OPC UA cannot handle any other tags.
            if (Scope != proxy.Scope)
            {
                return null;
            }

            // Tags become read-only variable nodes with no parent id; the flags mark the node as a
            // plain variable, not an object, folder, method, argument or property.
            var dataNode = new ListDataNode
            {
                NodeId = proxy.OpcUaNamespace(),
                NodeName = proxy.Name,
                NodeType = proxy.OpcUaDataType(),
                Description = proxy.Comment,
                ParentNodeId = "",
                IsArgument = false,
                IsObject = false,
                IsFolder = false,
                IsVariable = true,
                IsInputArgument = false,
                IsOutputArgument = false,
                IsMethod = false,
                IsProperty = false,
                HasValidDataType = true,
                NodeAccessLevel = UaVariable.AccessLevelT.Read,
            };

            return new OpcUaCommonGridRow(dataNode, m_Parent, new ClientClipboardRenderer());
        }

        /// <summary>
        /// Creates a browsable from the content of a source or a target view
        /// </summary>
        /// <param name="clipboardObject">the clipboard object</param>
        /// <returns>A clipboard formattable or null.</returns>
        private static IClipboardFormattable CreateBrowsableFromSourceView(ITargetClipboardObject clipboardObject)
        {
            var realObject = clipboardObject?.RealObject;
            // Grid rows are passed through unchanged; anything that is not a grid row gives null
            // and is dropped.
            if (realObject is not CommonGridRow)
            {
                return null;
            }
            return realObject as IClipboardFormattable;
        }

        /// <summary>
        /// Sets up a dictionary containing conversion functions for OpcUa nodes.
        /// </summary>
        private void SetUpDataConverters()
        {
            // Keys are clipboard type names as reported by the type descriptor and must match
            // exactly; three grid-row formats share the pass-through converter.
            m_DataConverters = new Dictionary<String, Func<ITargetClipboardObject, IClipboardFormattable>>
            {
                { "Siemens.Automation.DomainModel.EAMTZTagData", CreateBrowsableFromTag },
                { "SourceView", CreateBrowsableFromSourceView },
                { typeof(OpcUaCommonGridRow).FullName, CreateBrowsableFromSourceView },
                { "Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel.OpcUaElementGridRow", CreateBrowsableFromSourceView },
                { "CF_TAGS", CreateBrowsableFromCfTag },
            };
        }

        /// <summary>
        /// Dictionary containing converting functions for clipboard types.
        /// </summary>
        private Dictionary<String, Func<ITargetClipboardObject, IClipboardFormattable>> m_DataConverters = null;

        /// <summary>
        /// Parent object.
        /// </summary>
        private readonly IBrowsable m_Parent = null;

        /// <summary>
        /// The tag service.
        /// </summary>
        private readonly TagServiceProxy m_TagService;

        /// <summary>
        /// The DLC manager of the working context.
        /// </summary>
        private readonly IDlcManager m_DlcManager;
    }
}
