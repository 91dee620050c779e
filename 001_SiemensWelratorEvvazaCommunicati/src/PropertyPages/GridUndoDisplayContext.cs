using System;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.Undo;

namespace Siemens.Welrator.Evvaza.Communications.PropertyPages
{
    /// <summary>
    /// The <see cref="IUndoDisplayContext"/> implementation for the communications grid.
    /// </summary>
    class GridUndoDisplayContext : IUndoDisplayContext
    {
        #region Private variables
        private readonly string m_Name;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GridUndoDisplayContext"/> class.
        /// </summary>
        /// <param name="name">The name of the undo action.</param>
        internal GridUndoDisplayContext(string name)
        {
            // An empty name is rejected as well, with the same exception as null.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            m_Name = name;
        }

        #endregion

        #region IUndoDisplayContext Members

        MultiLanguageString IUndoDisplayContext.DisplayName
        {
            // Converted on each read; the constructor guarantees a non-empty name.
            get { return (MultiLanguageString)m_Name; }
        }
    }

    #endregion
}
