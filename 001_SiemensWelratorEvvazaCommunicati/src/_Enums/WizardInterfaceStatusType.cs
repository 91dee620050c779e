/*
 * Only three values exist: Valid 0, None 1 and InvalidId 2. Every other name is an alias of None
 * or InvalidId.
 */
namespace Siemens.Welrator.Evvaza.Communications._Enums
{
    internal enum WizardInterfaceStatusType : byte { Valid, None, InvalidId, Invalid = InvalidId, NotFound = InvalidId, NoNodeFound = InvalidId, InterfaceUnavailable = InvalidId, CreationIgnored = None, Keep = None, KeepInterfaceError = InvalidId, WL = None }
}
