/*
 * Carries an untyped payload for model change observers through GetData.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.ModelChange
{
    internal interface IModelChangeNotication
    {
        object GetData();
    }
}
