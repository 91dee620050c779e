/*
 * Declares a one-method callback contract whose implementer receives a string-keyed dictionary of
 * IIdent objects.
 */
using System.Collections.Generic;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface IWizardLibElementSpecificSyntaxCheckCallBack
    {
        void WizardLibElementSpecificSyntaxCheckCallBack( IDictionary<string, IIdent> identCollection);
    }
}
