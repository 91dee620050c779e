
/*
 * Holds an empty internal class with no members or behaviour.
 */
namespace Siemens.Welrator.Evvaza.Communications.Utilities
{
    internal class NameValuePair
    {
    }
}
