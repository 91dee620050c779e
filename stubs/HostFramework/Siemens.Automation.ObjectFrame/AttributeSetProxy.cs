// Part of the stand-in for the host framework.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// Serves any attribute-set interface of a <see cref="CoreObject"/>: a property reads or writes the
    /// attribute of its name, GetAttribute / SetAttribute take the name as argument, other methods
    /// return the default of their type.
    /// </summary>
    public class AttributeSetProxy : RealProxy, IRemotingTypeInfo
    {
        private readonly CoreObject m_Owner;

        public AttributeSetProxy(Type attributeSetType, CoreObject owner) : base(attributeSetType)
        {
            m_Owner = owner;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            object result = null;
            object[] args = call.Args;
            if (args.Length == 1 && args[0] is object[] packed && method.GetParameters().Length == 1
                && method.GetParameters()[0].IsDefined(typeof(ParamArrayAttribute), false))
            {
                args = packed;
            }
            if (method.Name.StartsWith("get_", StringComparison.Ordinal) && call.ArgCount == 0)
            {
                string attribute = method.Name.Substring(4);
                // An object's name is its attribute Name when it has none of that name; a text attribute not set is empty.
                result = Convert(m_Owner.GetAttribute(attribute) ?? (attribute == "Name" ? m_Owner.Name : null), method.ReturnType) ?? (method.ReturnType == typeof(string) ? string.Empty : null);
            }
            else if (method.Name.StartsWith("set_", StringComparison.Ordinal) && call.ArgCount == 1)
            {
                m_Owner.SetAttribute(method.Name.Substring(4), call.GetArg(0));
            }
            else if (method.Name == "GetAttribute" && args.Length >= 1)
            {
                result = Convert(m_Owner.GetAttribute(args[0]?.ToString()), method.ReturnType);
            }
            else if (method.Name == "SetAttribute" && args.Length >= 2)
            {
                m_Owner.SetAttribute(args[0]?.ToString(), args[1]);
            }
            else if (method.ReturnType.IsValueType && method.ReturnType != typeof(void))
            {
                result = Activator.CreateInstance(method.ReturnType);
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        private static object Convert(object value, Type type)
        {
            if (type == typeof(void) || type == typeof(object))
            {
                return value;
            }
            if (value == null || (value is string s && s.Length == 0 && type != typeof(string)))
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            return converter.CanConvertFrom(value.GetType()) ? converter.ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, value) : value;
        }

        /// <summary>A set read by attribute name (IGenericAttributeSet) may be asked of any attribute set.</summary>
        public bool CanCastTo(Type fromType, object o) => fromType.IsInterface && fromType != typeof(System.Dynamic.IDynamicMetaObjectProvider);

        public string TypeName { get; set; }
    }
}
