/*
 * Fixed eight-asterisk string for the password edit control, whose length does not change with the
 * password.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.EditPasswordControl
{
    internal static class Constants
    {
        public const string PasswordCharacters = "********";
    }
}
