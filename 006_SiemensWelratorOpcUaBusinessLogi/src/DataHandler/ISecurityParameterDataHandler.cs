/*
 * Declares a single read-write user name for security parameter data.
 */
using System.Security.Cryptography.X509Certificates;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    interface ISecurityParameterDataHandler
    {
       string UserName { get; set; }
       
    }
}
