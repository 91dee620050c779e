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
        public CoreProject()
        {
            Context = new CoreContext(this);
        }

        public List<CoreObject> Roots { get; } = new List<CoreObject>();

        public IEnumerable<CoreObject> AllObjects => Roots.SelectMany(r => r.Descendants());

        private static readonly Dictionary<Siemens.Automation.Basics.IWorkingContext, CoreProject> s_ByContext = new Dictionary<Siemens.Automation.Basics.IWorkingContext, CoreProject>();
        private Siemens.Automation.Basics.IWorkingContext m_WorkingContext;

        /// <summary>The working context of the host that opened the project.</summary>
        public Siemens.Automation.Basics.IWorkingContext WorkingContext
        {
            get { return m_WorkingContext; }
            set
            {
                m_WorkingContext = value;
                if (value != null)
                {
                    s_ByContext[value] = this;
                }
            }
        }

        /// <summary>The project opened in the working context (or in one of its parents).</summary>
        public static CoreProject Of(Siemens.Automation.Basics.IWorkingContext workingContext)
        {
            for (var context = workingContext; context != null; context = context.Parent)
            {
                if (s_ByContext.TryGetValue(context, out CoreProject project))
                {
                    return project;
                }
            }
            return null;
        }

        /// <summary>The subscriptions to changes of the project's objects.</summary>
        public Notification.NotificationService Notifications { get; } = new Notification.NotificationService();


        public static CoreProject Load(string path)
        {
            return Parse(XDocument.Load(path));
        }

        public static CoreProject Parse(XDocument document)
        {
            var project = new CoreProject();
            var links = new List<Tuple<CoreObject, RelationId, string>>();
            foreach (XElement element in document.Root.Elements("object"))
            {
                CoreObject root = Read(element, links);
                root.Project = project;
                project.Roots.Add(root);
            }
            foreach (CoreObject root in project.Roots)
            {
                root.Context = project.Context;
            }
            project.AssignIds();
            foreach (var link in links)
            {
                CoreObject target = project.Find(link.Item3) ?? throw new InvalidOperationException("Unknown link target " + link.Item3);
                link.Item1.Link(link.Item2, target);
            }
            return project;
        }

        /// <summary>The object of the given name, or of the given path of names joined by '/'.</summary>
        public CoreObject Find(string nameOrPath)
        {
            return AllObjects.FirstOrDefault(o => o.Name == nameOrPath || PathOf(o) == nameOrPath);
        }

        public static string PathOf(CoreObject coreObject)
        {
            return coreObject.Parent == null ? coreObject.Name : PathOf(coreObject.Parent) + "/" + coreObject.Name;
        }

        /// <summary>
        /// An object of the type: of the model's class for the type (PE.&lt;type&gt;Implementation) where the stand-in has one;
        /// the project file's objects and the objects the parts create are made so.
        /// </summary>
        internal static CoreObject NewObject(string typeName, string name)
        {
            Type modelClass = typeName == null ? null : typeof(CoreProject).Assembly.GetType("PE." + typeName + "Implementation", false);
            // the project file's folders, data blocks, tag tables and tags keep their type name and are of the model's class
            modelClass = modelClass ?? (typeName != null && s_ModelClasses.TryGetValue(typeName, out Type named) ? named : null);
            // else a type the stand-in has a class of core objects for (a device, for example) is made as that class
            modelClass = modelClass ?? Meta.ObjectTypeInfo.FindHostType(typeName);
            return modelClass != null && typeof(CoreObject).IsAssignableFrom(modelClass)
                ? (CoreObject)Activator.CreateInstance(modelClass, typeName, name)
                : new CoreObject(typeName, name);
        }

        private static readonly Dictionary<string, Type> s_ModelClasses = new Dictionary<string, Type>
        {
            ["DataBlock"] = typeof(PE.Siemens.Welrator.Lang.Model.Blocks.DataBlockDataImplementation),
            ["TagTable"] = typeof(PE.Siemens.Automation.DomainModel.EAMTZTagTableDataImplementation),
            ["Tag"] = typeof(PE.Siemens.Automation.DomainModel.EAMTZTagDataImplementation),
            ["FolderData"] = typeof(PE.Siemens.Automation.DomainModel.FolderDataImplementation),
        };

        private static CoreObject Read(XElement element, List<Tuple<CoreObject, RelationId, string>> links)
        {
            var coreObject = NewObject((string)element.Attribute("type"), (string)element.Attribute("name"));
            if (element.Attribute("id") != null)
            {
                coreObject.Id = ObjectId.Parse((string)element.Attribute("id"));
            }
            if (element.Attribute("guid") != null)
            {
                coreObject.Guid = Guid.Parse((string)element.Attribute("guid"));
            }
            foreach (XElement attribute in element.Elements("attribute"))
            {
                coreObject.SetAttribute((string)attribute.Attribute("name"), ValueOf((string)attribute.Attribute("name"), (string)attribute.Attribute("value")));
            }
            foreach (XElement link in element.Elements("link"))
            {
                links.Add(Tuple.Create(coreObject, (RelationId)(int)link.Attribute("relation"), (string)link.Attribute("to")));
            }
            foreach (XElement child in element.Elements("object"))
            {
                coreObject.AddChild(Read(child, links));
            }
            return coreObject;
        }

        /// <summary>
        /// An attribute's value as the host's model holds it: a connection point's characteristics (its connection flags, given
        /// by number or by names such as "UNKNOWN, UNSPECIFIC") as a number, as the points the stand-in makes hold them; else the text.
        /// </summary>
        private static object ValueOf(string name, string value)
        {
            return name == "ConnCharacteristics" ? (object)(long)Enum.Parse(typeof(Siemens.Welrator.HwConfiguration.Connections.Constants.ConnFlags), value) : value;
        }

        /// <summary>The core context of the project's objects.</summary>
        public CoreContext Context { get; }

        /// <summary>Gives each object without an id the next free one.</summary>
        public void AssignIds()
        {
            int next = AllObjects.Where(o => o.Id != null).Select(o => o.Id.Number).DefaultIfEmpty(0).Max();
            foreach (CoreObject coreObject in AllObjects.Where(o => o.Id == null))
            {
                coreObject.Id = new ObjectId(1, ++next);
            }
        }

        [ThreadStatic]
        private static List<Tuple<CoreObject, string, string>> namedLinks;

        [ThreadStatic]
        private static CoreProject s_Current;

        /// <summary>The project read last on this thread: the one the host (or a test) has open.</summary>
        public static CoreProject Current { get { return s_Current; } private set { s_Current = value; } }
    }
}
