/*
 * Top-level grid model of the server interface editor. It keeps the hosting view, builds the root
 * collection and rows, and answers service requests. Every row it creates is an
 * OpcUaCommonServerGridRow with a new ServerClipboardRenderer and the domain logic fetched from
 * the host. Requests for the view and for the server consistency check service are answered from
 * the host; all others go to the base grid.
 */
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Collection;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.Controller;
using Siemens.Welrator.OpcUa.UserInterface.ServerInterfaceEditorDomainLogic;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.DataModel
{
   internal class OpcUaCommonServerGrid : CommonStandardGrid<OpcUaCommonServerGridRow>
   {
      /// <summary>
      /// Hosting view; it is the source of the domain logic given to rows and of the consistency
      /// check service.
      /// </summary>
      private readonly IView m_Host;

      public OpcUaCommonServerGrid(IView host)
      {
         m_Host = host;
         Initialzation();
      }

      #region Overrides

      public override Automation.Basics.Browsing.IBrowsableCollection CreateBrowsableCollection()
      {
         return new CommonGridCollection(this);
      }

      /// <summary>
      /// Proxy rows never report children, and any browsable that is not a server row reports none
      /// either.
      /// </summary>
      protected override bool HasGridChildren(Automation.Basics.Browsing.IBrowsable parent)
      {
         if (IsRowProxy(parent))
         {
            return false;
         }

         var row = parent as OpcUaCommonServerGridRow;

         return row != null && row.HasChildren(parent);
      }

      public override Automation.Basics.Browsing.IBrowsable CreateBrowsableRow(Welrator.OpcUa.BusinessLogic.Nodes.IDataNode node, Automation.Basics.Browsing.IBrowsable browsable)
      {
         // The as-cast yields null when the host has no such service or returns another
         // implementation of the interface; the row then receives null as its service provider.
         var domainLogic = m_Host.GetService(typeof(IServerInterfaceEditorDomainLogic)) as Controller.ServerInterfaceEditorDomainLogic;


         return new OpcUaCommonServerGridRow(node, browsable, new Services.ServerClipboardRenderer(), domainLogic);
      }

      public override object GetService(System.Type serviceType)
      {
         if (serviceType == typeof(IView))
         {
            return m_Host;
         }

         if (serviceType == typeof(OpcUa.BusinessLogic.Services.IServerConsistencyCheckService))
         {
            // The null-conditional returns null when no host was given.
            return m_Host?.GetService(typeof(OpcUa.BusinessLogic.Services.IServerConsistencyCheckService));
         }

         return base.GetService(serviceType);
      }

      #endregion
   }
}
