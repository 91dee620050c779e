/*
 * Lets a view report which kind of view it is.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Views
{
    internal interface IViewType
    {
        /// <summary>
        /// ReaderWriterMethod equals ReaderWriter here, so the two can't be told apart.
        /// </summary>
        ViewType GetViewType { get; }
    }
}
