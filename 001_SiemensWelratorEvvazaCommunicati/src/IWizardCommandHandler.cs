
/*
 * Declares IWizardCommandHandler, a marker interface with no members to implement.
 */
namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface IWizardCommandHandler
    {
    }
}
