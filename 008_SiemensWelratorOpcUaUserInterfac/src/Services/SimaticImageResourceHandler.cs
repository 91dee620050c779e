/*
 * Maps a browsable grid or tree row to the icon shown for it, choosing by the row's kind and by
 * whether it belongs to the server interface or the Simatic interface. Each icon wrapper is cached
 * in one static dictionary keyed by an image id string. GetImage hands the row to one of two
 * lookups. Each lookup first computes the row's id and tries the cache; on a miss it runs a
 * parallel chain of kind checks that picks the icon from the resource classes and stores it under
 * that same id. The two chains in each lookup must test kinds in the same order, because the cache
 * key is recomputed from the id chain. Dispose empties the cache so later requests build the
 * wrappers again.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Painters;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal static class SimaticImageResourceHandler
    {
        /// <summary>
        /// Shared by both lookups and keyed only by id, so the first icon cached under an id is
        /// returned for every later request with that id, whichever lookup or resource class
        /// supplied it. For example, the Simatic lookup stores ServerEditor's property icon under
        /// the property id and the server lookup stores MainEditor's, and whichever runs first
        /// fixes the image for both.
        /// </summary>
        private static readonly Dictionary<string, ImageResource> ImageResources = new Dictionary<string, ImageResource>();

        /// <summary>
        /// Image ids used as cache keys; several row kinds share one id and therefore one cached
        /// icon.
        /// </summary>
        private const string s_IcoPeTag = "ICO_PE_Tag";
        private const string s_IcoPeOpcUaMethod = "ICO_PE_OPC_UA_Method";
        private const string s_IcoPeScriptingPpProperty = "ICO_PE_ScriptingPpProperty";
        private const string s_IcoPeOpcUaServerInterface2 = "ICO_PE_OPC_UA_ServerInterface2";
        private const string s_IcoPeProgramBlockClassInstance = "ICO_PE_ProgramBlockClassInstance";
        private const string s_IcoPeOpcUaFolder = "ICO_PE_OPC_UA_Folder";
        private const string s_IcoPeOpcUaMethodList = "ICO_PE_OPC_UA_MethodList";
        private const string s_IcoPeOpcUaWriteList = "ICO_PE_OPC_UA_WriteList";
        private const string s_IcoPeOpcUaReadList = "ICO_PE_OPC_UA_ReadList";
        private const string s_IcoPeOpcUaMethodListFolder = "ICO_PE_OPC_UA_MethodListFolder";
        private const string s_IcoPeOpcUaWriteListFolder = "ICO_PE_OPC_UA_WriteListFolder";
        private const string s_IcoPeOpcUaReadListFolder = "ICO_PE_OPC_UA_ReadListFolder";
        private const string s_IcoPeOpcUaDataAccess = "ICO_PE_OPC_UA_DataAccess";
        private const string s_IcoPeCreateNewItem = "ICO_PE_CreateNewItem";




        // ******************************** //
        // *     Access the Interface     * //
        // ******************************** //

        public static ImageResource GetImage(IBrowsable rowIdent, ServerInterfaceTypes interfaceType)
        {
            // Any value other than Server takes the Simatic lookup.
            if (interfaceType == ServerInterfaceTypes.Server)
                return GetServerInterfaceImage(rowIdent);

            return GetSimaticInterfaceImage(rowIdent);
        }

        public static void Dispose()
        {
            // Only the dictionary entries are dropped; the next request for each id wraps its icon
            // in a new ImageResource.
            ImageResources.Clear();
        }




        // ************************** //
        // *     Get the Image      * //
        // ************************** //

        private static ImageResource Get(string imageId)
        {
            // Cache-only lookup: returns the stored wrapper for a known id, and null for a null,
            // empty or uncached id; it never creates one.
            if (string.IsNullOrEmpty(imageId))
                return null;

            if (ImageResources.ContainsKey(imageId))
                return ImageResources[imageId];

            return null;
        }

        private static ImageResource Get(System.Drawing.Icon icon, string imageId)
        {
            // A null or empty id yields null without touching the icon; a cached id returns the
            // existing wrapper and ignores the icon passed in.
            if (string.IsNullOrEmpty(imageId))
                return null;

            if (ImageResources.ContainsKey(imageId))
                return ImageResources[imageId];

            // Reached only after ContainsKey failed, so Add never meets an existing key here.
            ImageResources.Add(imageId,new ImageResource(icon));

            return ImageResources[imageId];
        }


        private static string GetSimaticInterfaceImageId(IBrowsable rowIdent)
        {
            // Checks run top to bottom and the first match wins, so a row passing several checks
            // takes the earliest one's id. All argument kinds share the property id, and the
            // struct, array, variable and tag-related kinds share the tag id.
            if (RowIdentifier.IsMethod(rowIdent))
                return s_IcoPeOpcUaMethod;

            if (RowIdentifier.IsInputArgument(rowIdent))
                return s_IcoPeScriptingPpProperty;

            if (RowIdentifier.IsOutputArgument(rowIdent))
                return s_IcoPeScriptingPpProperty;

            if (RowIdentifier.IsArgument(rowIdent))
                return s_IcoPeScriptingPpProperty;

            if (RowIdentifier.IsSimaticEditorNode(rowIdent))
                return s_IcoPeOpcUaServerInterface2;

            if (RowIdentifier.IsObject(rowIdent))
                return s_IcoPeProgramBlockClassInstance;

            if (RowIdentifier.IsStruct(rowIdent))
                return s_IcoPeTag;

            if (RowIdentifier.IsArray(rowIdent))
                return s_IcoPeTag;

            if (RowIdentifier.IsVariable(rowIdent))
                return s_IcoPeTag;

            if (RowIdentifier.IsTag(rowIdent))
                return s_IcoPeTag;

            if (RowIdentifier.IsTagTable(rowIdent))
                return s_IcoPeTag;

            if (RowIdentifier.IsTagConstant(rowIdent))
                return s_IcoPeTag;

            // Unmatched rows get a null id, which makes Get return null and sends the caller on to
            // its icon chain.
            return null;
        }

        private static string GetServerInterfaceImageId(IBrowsable rowIdent)
        {
            // Typed node interfaces are tested before the generic kind checks, so a read list
            // folder, for example, gets its own id before the folder check is reached.
            if (RowIdentifier.IsNodeTypeof<ICreationNode>(rowIdent))
                return s_IcoPeCreateNewItem;

            if (RowIdentifier.IsNodeTypeof<IDataAccessNode>(rowIdent))
                return s_IcoPeOpcUaDataAccess;

            if (RowIdentifier.IsNodeTypeof<IReadListFolder>(rowIdent))
                return s_IcoPeOpcUaReadListFolder;

            if (RowIdentifier.IsNodeTypeof<IWriteListFolder>(rowIdent))
                return s_IcoPeOpcUaWriteListFolder;

            if (RowIdentifier.IsNodeTypeof<IMethodListFolder>(rowIdent))
                return s_IcoPeOpcUaMethodListFolder;

            if (RowIdentifier.IsNodeTypeof<IReadList>(rowIdent))
                return s_IcoPeOpcUaReadList;

            if (RowIdentifier.IsNodeTypeof<IWriteList>(rowIdent))
                return s_IcoPeOpcUaWriteList;

            if (RowIdentifier.IsNodeTypeof<IMethodList>(rowIdent))
                return s_IcoPeOpcUaMethodList;

            if (RowIdentifier.IsObject(rowIdent))
                return s_IcoPeProgramBlockClassInstance;

            if (RowIdentifier.IsFolder(rowIdent))
                return s_IcoPeOpcUaFolder;

            if (RowIdentifier.IsProperty(rowIdent))
                return s_IcoPeScriptingPpProperty;

            if (RowIdentifier.IsMethod(rowIdent))
                return s_IcoPeOpcUaMethod;

            if (RowIdentifier.IsInputOrOutputArgumentFolder(rowIdent))
                return s_IcoPeScriptingPpProperty;

            if (RowIdentifier.IsArgument(rowIdent))
                return s_IcoPeScriptingPpProperty;

            if (RowIdentifier.IsSimaticEditorNode(rowIdent))
                return s_IcoPeOpcUaServerInterface2;

            // Proxies must be caught before the fallback below, or they would receive the tag id;
            // this makes proxies the only rows for which this method returns null.
            if (RowIdentifier.IsRowProxy(rowIdent))
                return null;

            // Every other unclassified server row falls back to the tag id.
            return s_IcoPeTag;
        }


        private static ImageResource GetSimaticInterfaceImage(IBrowsable rowIdent)
        {
            // A cache hit returns at once. On a miss the same kinds are tested again in the same
            // order to pick the icon, and the id is recomputed as its key. For example, the first
            // method row misses, reaches the IsMethod branch and caches MainEditor's method icon
            // under the method id; later method rows are served from the cache.
            var imageResource = Get(GetSimaticInterfaceImageId(rowIdent));
            if (imageResource != null)
                return imageResource;


            if (RowIdentifier.IsMethod(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_OPC_UA_Method, GetSimaticInterfaceImageId(rowIdent));

            if (RowIdentifier.IsInputArgument(rowIdent))
                return Get(Resources.ServerEditor.ICO_PE_ScriptingPpProperty, GetSimaticInterfaceImageId(rowIdent));

            if (RowIdentifier.IsOutputArgument(rowIdent))
                return Get(Resources.ServerEditor.ICO_PE_ScriptingPpProperty, GetSimaticInterfaceImageId(rowIdent));

            if (RowIdentifier.IsSimaticEditorNode(rowIdent))
                return Get(Resources.BusinessLogic.ICO_PE_OPC_UA_ServerInterface2, GetSimaticInterfaceImageId(rowIdent));

            if (RowIdentifier.IsObject(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_ProgramBlockClassInstance, GetSimaticInterfaceImageId(rowIdent));

            if (RowIdentifier.IsStruct(rowIdent))
                return Get(Resources.ServerEditor.ICO_PE_Tag, GetSimaticInterfaceImageId(rowIdent));

            if (RowIdentifier.IsArray(rowIdent))
                return Get(Resources.ServerEditor.ICO_PE_Tag, GetSimaticInterfaceImageId(rowIdent));

            if (RowIdentifier.IsVariable(rowIdent))
                return Get(Resources.ServerEditor.ICO_PE_Tag, GetSimaticInterfaceImageId(rowIdent));

            if (RowIdentifier.IsTag(rowIdent))
                return Get(Resources.ServerEditor.ICO_PE_Tag, GetSimaticInterfaceImageId(rowIdent));

            if (RowIdentifier.IsTagTable(rowIdent))
                return Get(Resources.ServerEditor.ICO_PE_Tag, GetSimaticInterfaceImageId(rowIdent));

            if (RowIdentifier.IsTagConstant(rowIdent))
                return Get(Resources.ServerEditor.ICO_PE_Tag, GetSimaticInterfaceImageId(rowIdent));

            // Rows that match none of the checks above get no image.
            return null;
        }


        private static ImageResource GetServerInterfaceImage(IBrowsable rowIdent)
        {
            // Same cache-then-create pattern as the Simatic lookup, using the server id chain for
            // the key.
            var imageResource = Get(GetServerInterfaceImageId(rowIdent));
            if (imageResource != null)
                return imageResource;


            if (RowIdentifier.IsNodeTypeof<ICreationNode>(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_CreateNewItem, GetServerInterfaceImageId(rowIdent));

            if (RowIdentifier.IsNodeTypeof<IDataAccessNode>(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_OPC_UA_DataAccess, GetServerInterfaceImageId(rowIdent));

            if (RowIdentifier.IsNodeTypeof<IReadListFolder>(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_OPC_UA_ReadListFolder, GetServerInterfaceImageId(rowIdent));

            if (RowIdentifier.IsNodeTypeof<IWriteListFolder>(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_OPC_UA_WriteListFolder, GetServerInterfaceImageId(rowIdent));

            if (RowIdentifier.IsNodeTypeof<IMethodListFolder>(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_OPC_UA_MethodListFolder, GetServerInterfaceImageId(rowIdent));

            if (RowIdentifier.IsNodeTypeof<IReadList>(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_OPC_UA_ReadList, GetServerInterfaceImageId(rowIdent));

            if (RowIdentifier.IsNodeTypeof<IWriteList>(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_OPC_UA_WriteList, GetServerInterfaceImageId(rowIdent));

            if (RowIdentifier.IsNodeTypeof<IMethodList>(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_OPC_UA_MethodList, GetServerInterfaceImageId(rowIdent));

            if (RowIdentifier.IsObject(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_ProgramBlockClassInstance, GetServerInterfaceImageId(rowIdent));

            if (RowIdentifier.IsFolder(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_OPC_UA_Folder, GetServerInterfaceImageId(rowIdent));

            if (RowIdentifier.IsProperty(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_ScriptingPpProperty, GetServerInterfaceImageId(rowIdent));
            
            if (RowIdentifier.IsMethod(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_OPC_UA_Method, GetServerInterfaceImageId(rowIdent));

            if (RowIdentifier.IsInputOrOutputArgumentFolder(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_ScriptingPpProperty, GetServerInterfaceImageId(rowIdent));
            
            if (RowIdentifier.IsArgument(rowIdent))
                return Get(Resources.MainEditor.ICO_PE_ScriptingPpProperty, GetServerInterfaceImageId(rowIdent));
            
            if (RowIdentifier.IsSimaticEditorNode(rowIdent))
                return Get(Resources.BusinessLogic.ICO_PE_OPC_UA_ServerInterface2, GetServerInterfaceImageId(rowIdent));

            // Checked ahead of the fallback so proxies get no image instead of the tag icon.
            if (RowIdentifier.IsRowProxy(rowIdent))
                return null;

            // The fallback caches ServerEditor's tag icon under the tag id, so unclassified server
            // rows share one cached icon with tag rows from the Simatic lookup.
            return Get(Resources.ServerEditor.ICO_PE_Tag, GetServerInterfaceImageId(rowIdent));

        }
    }
}
