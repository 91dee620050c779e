/*
 * Paints server grid cells as indented text with an optional icon on the left. One constructor
 * always shows a fixed data-block icon. The other picks an icon from the row's node kind and
 * leaves the left area hidden for proxy and empty rows. GetImage tests node kinds in a fixed order
 * and returns the first match, falling back to a tag icon.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using static Siemens.Welrator.OpcUa.Resources.MainEditor;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Painters
{
   internal class ServerListNodeCellPainter : IndentationIconStringCellPainter
   {
      public ServerListNodeCellPainter(IIndentationIconProvider indentationIconProvider) : base(indentationIconProvider)
      {
         // Ends with the left area shown and the data-block icon set, whatever row the cell
         // belongs to.
         ShowLeftArea = false;
         LeftSideImage = new ImageResource(MainEditor.ICO_IECPL_ElementDB);
         ShowLeftArea = true;
      }

      public ServerListNodeCellPainter(IBrowsable rowIdent, IIndentationIconProvider indentationIconProvider) : base(indentationIconProvider)
      {
         // Hidden until an image is set; the early returns for proxy and empty rows leave it
         // hidden with no image.
         ShowLeftArea = false;

         if (RowIdentifier.IsRowProxy(rowIdent))
         {
            return;
         }

         if (RowIdentifier.IsRowEmpty(rowIdent))
         {
            return;
         }

         LeftSideImage = GetImage(rowIdent);

         ShowLeftArea = true;
      }

      /// <summary>
      /// The first matching test wins, so the typed list and folder checks take precedence over the
      /// generic object, folder, property, method and argument tests. A row matching both IReadList
      /// and IsFolder, for instance, gets the read-list icon.
      /// </summary>
      private static ImageResource GetImage(IBrowsable rowIdent)
      {
         if (RowIdentifier.IsTypeof<ICreationNode>(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_CreateNewItem);
         }
         if (RowIdentifier.IsTypeof<IDataAccessNode>(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_OPC_UA_DataAccess);
         }
         if (RowIdentifier.IsTypeof<IReadListFolder>(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_OPC_UA_ReadListFolder);
         }
         if (RowIdentifier.IsTypeof<IWriteListFolder>(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_OPC_UA_WriteListFolder);
         }
         if (RowIdentifier.IsTypeof<IMethodListFolder>(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_OPC_UA_MethodListFolder);
         }
         if (RowIdentifier.IsTypeof<IReadList>(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_OPC_UA_ReadList);
         }
         if (RowIdentifier.IsTypeof<IWriteList>(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_OPC_UA_WriteList);
         }
         if (RowIdentifier.IsTypeof<IMethodList>(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_OPC_UA_MethodList);
         }
         // Objects are tested before folders, so a row matching both shows the class-instance
         // icon.
         if (RowIdentifier.IsObject(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_ProgramBlockClassInstance);
         }
         if (RowIdentifier.IsFolder(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_OPC_UA_Folder);
         }
         // Properties, input or output argument folders and arguments all share the same property
         // icon.
         if (RowIdentifier.IsProperty(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_ScriptingPpProperty);
         }
         if (RowIdentifier.IsMethod(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_OPC_UA_Method);
         }
         if (RowIdentifier.IsInputOrOutputArgumentFolder(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_ScriptingPpProperty);
         }
         if (RowIdentifier.IsArgument(rowIdent))
         {
            return new ImageResource(MainEditor.ICO_PE_ScriptingPpProperty);
         }
         // Any row matching none of the tests shows the tag icon.
         return new ImageResource(MainEditor.ICO_PE_Tag);
      }
   }
}
