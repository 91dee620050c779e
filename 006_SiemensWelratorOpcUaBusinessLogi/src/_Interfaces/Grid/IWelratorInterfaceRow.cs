/*
 * Declares what an interface grid row exposes: a typed service lookup, its parent and root flag
 * for tree state, removing children or itself, and the currently expanded rows.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.Model;

namespace Siemens.Welrator.OpcUa.BusinessLogic._Interfaces.Grid
{
    internal interface IWelratorInterfaceRow
    {
        T GetService<T>() where T : class;

        //Uses for current tree state
        bool IsRoot { get; }

        IBrowsable Parent { get; }

        void RemoveChild(IBrowsable browsable);

        void RemoveSelf(IBrowsable browsable);

        List<IBrowsableRow> CurrentExpandedRows();
    }
}
