/*
 * Builds the grid's view data by mapping each of the five ColumnIdent keys to one shared
 * NamespaceCellDescriptionFactory and handing that map, together with the column and browsing
 * supports, to StandardViewDataFactory.Create.
 */
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.BusinessLogic;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.Painters;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.GridSupport
{
    class NamespacesGridViewDataSupport : AbstractCustomViewDataSupport
    {
        protected override IViewData OnCreate(IColumnSupport columnSupport, IBrowsingSupport browsingSupport)
        {
            // One factory instance serves all columns here, while the column infos each create
            // their own.
            NamespaceCellDescriptionFactory defaultFactory = new NamespaceCellDescriptionFactory();
            // A dictionary initializer throws ArgumentException on a repeated key, so the
            // ColumnIdent values must stay distinct.
            var descriptionFactories = new Dictionary<string, ICellDescriptionFactory>
            {
                {ColumnIdent.NamespaceUriColumn, defaultFactory },
                {ColumnIdent.AvailableVersionColumn, defaultFactory },
                {ColumnIdent.RequiredVersionColumn, defaultFactory },
                {ColumnIdent.SourceColumn, defaultFactory },
                {ColumnIdent.ExtraColumn, defaultFactory },
            };
            return StandardViewDataFactory.Create(columnSupport, browsingSupport, descriptionFactories);
        }
    }
}
