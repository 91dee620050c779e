/*
 * Holds the AccessLevels enumeration; the class itself has only an empty constructor.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    public class OpcUaAttributes
    {
        #region Constructor

        public OpcUaAttributes()
        {
        }

        #endregion

        #region Other 

        /// <summary>
        /// Values after None follow in declared order as 1, 2 and 3.
        /// </summary>
        public enum AccessLevels : byte
        {
            None = 0,
            ReadOnly,
            WriteOnly,
            ReadWrite,
        }

        #endregion
    }
}
