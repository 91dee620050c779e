/*
 * Builds the grid's view data. The custom cell description factory is mapped to the six node
 * column ids, and StandardViewDataFactory receives that map together with the column and browsing
 * support.
 */
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.GridSupport.CelldescriptionFactories;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.GridSupport
{
  internal class CustomViewDataSupport : AbstractCustomViewDataSupport
  {
    protected override IViewData OnCreate(IColumnSupport columnSupport, IBrowsingSupport browsingSupport)
    {
      // A single factory instance serves every column id in the map, so a new column needs its id
      // added here alongside the others.
      var descriptionFactory = new CelldescriptionFactory();
      var customCelldescriptionFactories = new Dictionary<string, ICellDescriptionFactory>
      {
        { "NodeId", descriptionFactory },
        { "NodeName", descriptionFactory },
        { "Type", descriptionFactory },
        { "AccessLevel", descriptionFactory },
        { "Description", descriptionFactory },
        { "BrowseName", descriptionFactory },
      };

      return StandardViewDataFactory.Create(columnSupport, browsingSupport, customCelldescriptionFactories);
    }
  }
}
