/*
 * Exposes a Button and a UserControl as a pair for callers.
 */
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.OpcUa.UserInterface.Controls
{
    internal interface IButtonControl
    {
        Button Button { get; }
        UserControl UserControl { get; }
    }
}
