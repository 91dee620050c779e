// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface ILibElementSpecificSyntaxCheck
    {

        /// <summary>Checks one call, given the actual parameters of its pins in pin order.</summary>
        bool CheckCall(IInstruction instruction, IList<IIdent> actualParameters);
    }
}
