// Part of the stand-in for the host framework.
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Automation.ObjectFrame.Private
{
    /// <summary>
    /// A generated attribute set: each attribute is read and written on the core object under the name of
    /// the property that accesses it (the index is the generated one and is kept for that property only).
    /// </summary>
    public abstract class FixedAttributeSet : IAttributeSet
    {
        protected FixedAttributeSet(ICoreObject coreObject, AttributeSetId attributeSetId)
        {
            CoreObject = coreObject;
            AttributeSetId = attributeSetId;
        }

        public ICoreObject CoreObject { get; }

        public AttributeSetId AttributeSetId { get; }

        protected IDisposable StateEnterForRead() => new State();

        protected IDisposable StateEnterForWrite() => new State();

        protected object ProtectedGetAttribute(int index, [CallerMemberName] string name = null) => (CoreObject as CoreObject)?.GetAttribute(name);

        protected string ProtectedGetAttributeString(int index, [CallerMemberName] string name = null) => ProtectedGetAttribute(index, name)?.ToString();

        protected bool ProtectedGetAttributeBool(int index, [CallerMemberName] string name = null) => Convert.ToBoolean(ProtectedGetAttribute(index, name) ?? false, CultureInfo.InvariantCulture);

        protected int ProtectedGetAttributeInt32(int index, [CallerMemberName] string name = null) => Convert.ToInt32(ProtectedGetAttribute(index, name) ?? 0, CultureInfo.InvariantCulture);

        protected long ProtectedGetAttributeInt64(int index, [CallerMemberName] string name = null) => Convert.ToInt64(ProtectedGetAttribute(index, name) ?? 0L, CultureInfo.InvariantCulture);

        protected int ProtectedGetAttributeEnumInt32(int index, [CallerMemberName] string name = null)
        {
            object value = ProtectedGetAttribute(index, name);
            return value is string text && !int.TryParse(text, out _) ? 0 : Convert.ToInt32(value ?? 0, CultureInfo.InvariantCulture);
        }

        protected void ProtectedSetAttribute(int index, object value, bool notify, bool undoable, bool checkAccess, [CallerMemberName] string name = null)
        {
            (CoreObject as CoreObject)?.SetAttribute(name, value);
        }

        private sealed class State : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
