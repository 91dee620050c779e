namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    /// <summary>
    /// Node selection notification; StartIndex is the insert position, -1 when none is given.
    /// </summary>
    internal interface ILoadClientInterfaceListNotification : INodeSelectedNotification
    {
        int StartIndex { get; }
    }
}
