namespace Siemens.Welrator.OpcUa.Resources.MultiUI
{
    /// <summary>
    /// The resource type of the general element names of the client interface tree.
    /// </summary>
    internal static class General
    {
    }
}
