/*
 * Supplies the browsable collection a grid works on; GetCollection is the only member.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Online.Interfaces;
using Siemens.Welrator.OpcUa.Online.Interfaces.Import;

namespace Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid
{
    internal interface IGridBusinessLogic
    {
        IBrowsableCollection GetCollection();
    }

}
