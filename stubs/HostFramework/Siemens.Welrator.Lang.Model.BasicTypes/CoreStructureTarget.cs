// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Lang.Model.BasicTypes
{
    /// <summary>
    /// The structure provider of a controller: finds the item of a PLC-data path ("Tag", Tag, "Block".Member.Member)
    /// among the controller's tags and data blocks.
    /// </summary>
    public class CoreStructureTarget : IStructureTarget
    {
        private readonly CoreObject m_Controller;

        public CoreStructureTarget(CoreObject controller)
        {
            m_Controller = controller;
        }

        public IStructureItem TryFindStructureItem(string path)
        {
            List<string> names = Split(path);
            if (names.Count == 0)
            {
                return null;
            }
            CoreObject current = m_Controller.Descendants().FirstOrDefault(d => (d.IsTypeOf("Tag") || d.IsTypeOf("DataBlock")) && d.Name == names[0]);
            foreach (string name in names.Skip(1))
            {
                current = current?.Children.FirstOrDefault(c => c.IsTypeOf("Member") && c.Name == name);
            }
            return current == null ? null : new CoreStructureItem(current);
        }

        /// <summary>The names of a path: split at the dots outside quotes, quotes and array indexes taken off.</summary>
        private static List<string> Split(string path)
        {
            var names = new List<string>();
            var name = new System.Text.StringBuilder();
            bool quoted = false;
            int brackets = 0;
            foreach (char c in (path ?? string.Empty).Trim())
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (!quoted && c == '[')
                {
                    brackets++;
                }
                else if (!quoted && c == ']')
                {
                    brackets--;
                }
                else if (!quoted && c == '.' && brackets == 0)
                {
                    names.Add(name.ToString());
                    name.Clear();
                }
                else if (quoted || brackets == 0)
                {
                    name.Append(c);
                }
            }
            names.Add(name.ToString());
            return names.Where(n => n.Length > 0).ToList();
        }
    }
}
