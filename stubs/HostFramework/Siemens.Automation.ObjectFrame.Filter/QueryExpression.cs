// Part of the stand-in for the host framework.
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Automation.ObjectFrame.Filter
{
    /// <summary>
    /// Runs the two query forms the parts ask over the in-memory project:
    /// <code>
    /// USING ns ... SELECT t.OBJECTS FROM DERIVED(Type) t [WHERE t.ISet.Attribute = 'value']
    /// USING ns ... SELECT b.OBJECTS FROM OBJECTS (DERIVED(Type)) t, t->Relation&lt;Type2&gt; b [WHERE b.ISet.Attribute = 'value']
    /// </code>
    /// A value may also be an enum member, <c>Enum(EnumType.Member)</c>, which the attribute holds by its name.
    /// A type is a full name or a short name in one of the USING namespaces; an object is of a type when its own
    /// type derives from it. A relation from a target leads to the objects below it (the stand-in keeps the
    /// software objects of a target as its children).
    /// </summary>
    public class QueryExpression : IQueryExpression
    {
        private static readonly Regex s_Grammar = new Regex(
            @"^\s*(?<using>(?:USING\s+[\w.]+\s+)*)SELECT\s+(?<select>\w+)\.OBJECTS\s+FROM\s+" +
            @"(?:DERIVED\((?<type>[\w.]+)\)\s+(?<alias>\w+)" +
            @"|OBJECTS\s*\(\s*DERIVED\((?<type>[\w.]+)\)\s*\)\s+(?<alias>\w+)\s*,\s*(?<from>\w+)->\w+<(?<type2>[\w.]+)>\s+(?<alias2>\w+))" +
            @"(?:\s+WHERE\s+(?<where>\w+)\.\w+\.(?<attribute>\w+)\s*=\s*(?:'(?<value>[^']*)'|Enum\(\w+\.(?<value>\w+)\)))?\s*$");

        private readonly CoreContext m_Context;
        private readonly string m_QueryText;

        public QueryExpression(CoreContext context, string queryText)
        {
            m_Context = context;
            m_QueryText = queryText;
            Text = queryText;
        }

        public IList<ICoreObject> StartObjects { get; set; }

        public IList<ObjectId> GetIds()
        {
            Match match = s_Grammar.Match(m_QueryText);
            if (!match.Success && Regex.IsMatch(m_QueryText ?? string.Empty, @"DERIVED\((\w+)\)"))
            {
                // Another form: the objects of the types its DERIVED(...) clauses name.
                string[] typeNames = Regex.Matches(m_QueryText, @"DERIVED\((\w+)\)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
                IEnumerable<CoreObject> objects = StartObjects != null ? StartObjects.OfType<CoreObject>().SelectMany(o => o.Descendants()) : m_Context.Project.AllObjects;
                return objects.Where(o => typeNames.Any(t => o.IsTypeOf(t))).Select(o => o.Id).ToList();
            }
            if (!match.Success)
            {
                throw new NotSupportedException("The stand-in cannot run the query " + m_QueryText);
            }
            string[] namespaces = Regex.Matches(match.Groups["using"].Value, @"USING\s+([\w.]+)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            IEnumerable<CoreObject> start = StartObjects != null ? StartObjects.OfType<CoreObject>() : m_Context.Project.AllObjects;
            IEnumerable<CoreObject> result = start.Where(OfType(match.Groups["type"].Value, namespaces));
            string alias = match.Groups["alias"].Value;
            if (match.Groups["alias2"].Success)
            {
                if (match.Groups["from"].Value != alias)
                {
                    throw new NotSupportedException("The relation does not start from " + alias + ": " + m_QueryText);
                }
                result = result.SelectMany(o => o.Descendants().Skip(1)).Where(OfType(match.Groups["type2"].Value, namespaces));
                alias = match.Groups["alias2"].Value;
            }
            if (match.Groups["select"].Value != alias || (match.Groups["where"].Success && match.Groups["where"].Value != alias))
            {
                throw new NotSupportedException("The stand-in selects and filters only the last object of the query " + m_QueryText);
            }
            if (match.Groups["where"].Success)
            {
                string attribute = match.Groups["attribute"].Value;
                string value = match.Groups["value"].Value;
                result = result.Where(o => string.Equals(o.GetAttribute(attribute)?.ToString(), value, StringComparison.Ordinal));
            }
            return result.Select(o => o.Id).ToList();
        }

        private static Func<CoreObject, bool> OfType(Type type)
        {
            return o => new ObjectTypeInfo(o.TypeName).IsDerivedFrom(type);
        }

        private static Type ResolveType(string name, string[] namespaces)
        {
            Type[] types = typeof(QueryExpression).Assembly.GetTypes();
            return types.FirstOrDefault(t => t.FullName == name)
                ?? types.FirstOrDefault(t => namespaces.Any(n => t.FullName == n + "." + name))
                ?? throw new InvalidOperationException("The query names the unknown type " + name);
        }

        public IDictionary<string, QueryParameter> Parameters { get; set; } = new QueryParameters();

        /// <summary>Parameters by name; one asked for by a name not set yet is made.</summary>
        private class QueryParameters : Dictionary<string, QueryParameter>, IDictionary<string, QueryParameter>
        {
            QueryParameter IDictionary<string, QueryParameter>.this[string key]
            {
                get
                {
                    if (!TryGetValue(key, out QueryParameter parameter))
                    {
                        this[key] = parameter = new QueryParameter();
                    }
                    return parameter;
                }
                set { this[key] = value; }
            }
        }

        public QueryExpression(string text, CoreContext context)
        {
            Text = text;
            m_Context = context;
        }

        public string Text { get; }

        /// <summary>The objects of a type the stand-in has a class for; else the objects whose type name is the name.</summary>
        private static Func<CoreObject, bool> OfType(string name, string[] namespaces)
        {
            Type[] types = typeof(QueryExpression).Assembly.GetTypes();
            bool known = types.Any(t => t.FullName == name || namespaces.Any(n => t.FullName == n + "." + name));
            return known ? OfType(ResolveType(name, namespaces)) : o => o.IsTypeOf(name);
        }
    }
}
