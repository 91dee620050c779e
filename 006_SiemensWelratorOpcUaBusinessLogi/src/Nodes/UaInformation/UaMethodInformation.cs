/*
 * Holds the attributes of an OPC UA method node, which is executable unless set otherwise, and
 * exposes its local data as one integer-typed extension.
 */
using Siemens.Welrator.OpcUa.Base.Builder;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaInformation
{
    internal class UaMethodInformation : UaNodeInformation, IUaMethodInformation
    {
        public bool Executable { get; set; } = true;

        public UaMethodInformation() 
            : base()
        {
            NodeClass = BuilderDefines.UaNodeClass.Method;
        }

        /// <summary>
        /// A new list is built on each read. Null or empty LocalData gives null rather than an
        /// empty list; otherwise the list holds a single pair of the Int extension type and the
        /// LocalData text.
        /// </summary>
        public List<KeyValuePair<int, string>> Extensions 
        { 
            get
            {
                if (string.IsNullOrEmpty(LocalData))
                {
                    return null;
                }

                return new List<KeyValuePair<int, string>>()
                    {
                        { new KeyValuePair<int, string>((int)BuilderDefines.ExtensionType.Int, LocalData)}
                    };
            }
        }

        public string LocalData { get; set; }

        public override string DisplayTypeString()
        {
            return "Method";
        }
    }
}
