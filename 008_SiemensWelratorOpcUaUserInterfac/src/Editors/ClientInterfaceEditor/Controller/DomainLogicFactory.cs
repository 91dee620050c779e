/*
 * Creates the domain logic that matches a view's type, passing it the configuration object id and
 * the service provider; tree, reader/writer and interface views each get their own class.
 */
using Siemens.Welrator.OpcUa.UserInterface.Views;
using System;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller
{
    internal class DomainLogicFactory
    {
        public IInterfaceEditorViewDomainLogic CreatEditorViewDomainLogic(IViewType viewType, string configurationObjectId, IServiceProvider serviceProvider)
        {
            switch (viewType.GetViewType)
            {
                case ViewType.Tree:
                    return new ClientInterfaceEditorTreeViewDomainLogic(configurationObjectId, serviceProvider);
                case ViewType.ReaderWriter:
                    return new ClientInterfaceEditorReadWriteViewDomainLogic(configurationObjectId, serviceProvider);
                case ViewType.Interface:
                    return new ClientInterfaceEditorInterfaceViewDomainLogic(configurationObjectId, serviceProvider);
                // Any other view type yields null, so callers must handle a null result.
                default:
                    return null;
            }
        }
    }
}
