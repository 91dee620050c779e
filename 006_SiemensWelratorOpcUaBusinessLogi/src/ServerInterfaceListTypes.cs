/*
 * Holds the Types enumeration of server interface list kinds; the class has only an empty
 * constructor.
 */
#region Using directives

using System;

#endregion

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class ServerInterfaceListTypes
    {
        #region Constructors

        public ServerInterfaceListTypes()
        {
        }

        #endregion
        #region Enums

        /// <summary>
        /// Members after None take the implicit values 1, 2 and 3 in declared order.
        /// </summary>
        [Flags]
        public enum Types : byte
        {
            None = 0,
            Interface,
            SimaticNodeList,
            SimaticElementList
        }

        #endregion
    }
}
