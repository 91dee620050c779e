
/*
 * Declares an interface with no members, usable only as a marker.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    public interface IDataAccessNode
    {
    }
}
