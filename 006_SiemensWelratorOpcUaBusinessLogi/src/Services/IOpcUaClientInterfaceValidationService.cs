/*
 * Declares checks for client connection settings, each of which takes the setting as a string.
 * Most of the checks return a bool. The server address check instead returns an error type and
 * also takes a configuration object id. The user name and password checks also take the
 * authentication type.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Model;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface IOpcUaClientInterfaceValidationService
    {
        bool ValidateConnectionName(string connectionName);
        ErrorTypeIPAddressValidation ValidateServerAddress(string ipAddress, string configObjId);
        bool ValidateServerPort(string port);
        bool ValidateServerPath(string path);
        bool ValidateUserName(string userName, UAUserIdentyTokenType authenticationType);
        bool ValidateMonitorTime(string monitorTime);
        bool ValidateConnectionTimeout(string connectionTimeout);
        bool ValidateLocaleId(string localeId);
        bool ValidatePassword(string password, UAUserIdentyTokenType authenticationType);
    }
}
