using System.Collections.Generic;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    /// <summary>
    /// Callback for checks that only apply to one library element.
    /// </summary>
    internal interface IWizardLibElementSpecificSyntaxCheckCallBack
    {
        /// <summary>
        /// Callback method which is used via SyntaxCheck invocation to execute 
        /// code library element specific routines.
        /// </summary>
        /// <param name="identCollection"></param>
        void WizardLibElementSpecificSyntaxCheckCallBack(System.Collections.Generic.IDictionary<string, IIdent> identCollection);
    }
}
