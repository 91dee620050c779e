namespace Siemens.Welrator.Evvaza.Communications._BusinessLogic
{
    /// <summary>Which end of the connection a DB describes.</summary>
    internal enum DataLayerPartner
    {
        None,
        Local,
        Remote,
        Partner
    }
}
