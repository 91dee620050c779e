namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService
{
    /// <summary>
    /// result of a compile request
    /// </summary>
    public enum CompileReturnValue
    {
        OK,
        ERROR,
    }
}
