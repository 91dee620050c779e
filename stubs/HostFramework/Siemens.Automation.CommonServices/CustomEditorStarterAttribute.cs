// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    /// <summary>Marks an editor starter with the core-object types whose editors it opens.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class CustomEditorStarterAttribute : Attribute
    {
        public CustomEditorStarterAttribute(string[] objectTypes)
        {
            ObjectTypes = objectTypes;
        }

        public string[] ObjectTypes { get; }
    }
}
