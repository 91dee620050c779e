
/*
 * Declares an empty public class with no members, fields or behaviour.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
    public class ClientInterfaces
    {
    }
}
