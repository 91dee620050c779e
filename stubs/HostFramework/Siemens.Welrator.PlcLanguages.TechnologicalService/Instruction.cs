// Part of the stand-in for the host framework.
using System;
using System.Linq;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    /// <summary>The instruction of a call of the in-memory project: the pins are the call's attributes in their order.</summary>
    public class Instruction : IInstruction
    {
        public Instruction(CoreObject call)
        {
            LibraryParameterInfo = call.Attributes.Keys
                .Where(k => !string.Equals(k, "Instruction", StringComparison.OrdinalIgnoreCase) && !string.Equals(k, "InstanceDB", StringComparison.OrdinalIgnoreCase))
                .Select(k => (ILibraryParameterInfo)new LibraryParameterInfo(k))
                .ToArray();
        }

        public ILibraryParameterInfo[] LibraryParameterInfo { get; }
    }
}
