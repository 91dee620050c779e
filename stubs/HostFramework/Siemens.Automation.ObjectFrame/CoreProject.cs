// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// The in-memory project, read from a small project file:
    /// <code>
    /// &lt;project&gt;
    ///   &lt;object type="Plc" name="PLC_1"&gt;
    ///     &lt;attribute name="OrderNumber" value="6ES7 ..."/&gt;
    ///     &lt;link relation="12" to="PLC_2"/&gt;
    ///     &lt;object type="DataBlock" name="DB1"/&gt;
    ///   &lt;/object&gt;
    /// &lt;/project&gt;
    /// </code>
    /// </summary>
    public class CoreProject
    {
        public List<CoreObject> Roots { get; } = new List<CoreObject>();

        public IEnumerable<CoreObject> AllObjects => Roots.SelectMany(r => r.Descendants());

        public static CoreProject Load(string path)
        {
            return Parse(XDocument.Load(path));
        }

        public static CoreProject Parse(XDocument document)
        {
            var project = new CoreProject();
            var links = new List<Tuple<CoreObject, RelationId, string>>();
            namedLinks = new List<Tuple<CoreObject, string, string>>();
            foreach (XElement element in document.Root.Elements("object"))
            {
                project.Roots.Add(Read(element, links));
            }
            foreach (var link in links)
            {
                CoreObject target = project.Find(link.Item3) ?? throw new InvalidOperationException("Unknown link target " + link.Item3);
                link.Item1.Link(link.Item2, target);
            }
            foreach (var link in namedLinks)
            {
                CoreObject target = project.Find(link.Item3) ?? throw new InvalidOperationException("Unknown link target " + link.Item3);
                link.Item1.Link(link.Item2, target);
            }
            project.Context = new CoreContext(project);
            Current = project;
            foreach (CoreObject root in project.Roots)
            {
                root.Context = project.Context;
            }
            return project;
        }

        /// <summary>The object of the given name, or of the given path of names joined by '/'.</summary>
        public CoreObject Find(string nameOrPath)
        {
            return AllObjects.FirstOrDefault(o => o.Name == nameOrPath || PathOf(o) == nameOrPath);
        }

        [ThreadStatic]
        private static List<Tuple<CoreObject, string, string>> namedLinks;

        [ThreadStatic]
        private static CoreProject s_Current;

        /// <summary>The project read last on this thread: the one the host (or a test) has open.</summary>
        public static CoreProject Current { get { return s_Current; } private set { s_Current = value; } }

        /// <summary>Finds the project's objects by id or guid.</summary>
        public ICoreContext Context { get; private set; }

        public static string PathOf(CoreObject coreObject)
        {
            return coreObject.Parent == null ? coreObject.Name : PathOf(coreObject.Parent) + "/" + coreObject.Name;
        }

        private static CoreObject Read(XElement element, List<Tuple<CoreObject, RelationId, string>> links)
        {
            var coreObject = new CoreObject((string)element.Attribute("type"), (string)element.Attribute("name"));
            foreach (XElement attribute in element.Elements("attribute"))
            {
                coreObject.SetAttribute((string)attribute.Attribute("name"), (string)attribute.Attribute("value"));
            }
            foreach (XElement link in element.Elements("link"))
            {
                if (int.TryParse((string)link.Attribute("relation"), out int relation))
                {
                    links.Add(Tuple.Create(coreObject, (RelationId)relation, (string)link.Attribute("to")));
                }
                else
                {
                    namedLinks.Add(Tuple.Create(coreObject, (string)link.Attribute("relation"), (string)link.Attribute("to")));
                }
            }
            foreach (XElement child in element.Elements("object"))
            {
                coreObject.AddChild(Read(child, links));
            }
            return coreObject;
        }
    }
}
