/*
 * Declares a parameterless call that sets XML data and a getter for an XML name.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    interface INodeLibraryHandler
    {
        void SetXmlData();
        string GetXmlName();

    }
}
