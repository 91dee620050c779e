namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    /// <summary>
    /// The class ids of the PL objects of the client interfaces.
    /// </summary>
    internal static class PlObjectClassId
    {
        public const string ClientInterfaces = "ClientInterfaces";
    }

    /// <summary>
    /// The type ids under which the client nodes are written.
    /// </summary>
    internal static class CASTypeId
    {
        public const string ClientInterfaces = "ClientInterfaces";

        public const string WriteList = "WriteList";
    }
}
