/*
 * Public contract for one storage entry the wizard lists: its object, its name, and flags for a
 * new entry and a user-defined name.
 */
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Evvaza.Communications
{
    public interface IWizardListElementStorage
    {
        ICoreObject CoreObject { get; }
        string Name { get; }
        bool IsNew { get; }
        bool HasUserDefinedName { get; }
    }
}
