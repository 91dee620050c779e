// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.CommonServices.ClipboardService;

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    /// <summary>
    /// The host's clipboard of project objects: Copy (or a source site) puts objects on it, a destination site reads
    /// them through its formatter cache (as the host's paste does).
    /// </summary>
    public class ClipboardUtility
    {
        [ThreadStatic]
        private static List<object> s_Objects;

        /// <summary>Puts the objects on the clipboard as the selected objects of a copy.</summary>
        public static void Copy(IEnumerable<object> objects)
        {
            s_Objects = objects?.ToList();
        }

        /// <summary>The paste side: with a working context, each object is read as its resolver (the DLC its ObjectResolver names) makes it for the target, under the type it was put on the clipboard with.</summary>
        public static DestinationSiteUtility CreateDestinationSiteUtility(params object[] args) => new DestinationSiteUtility(Resolve(s_Objects, args.Length > 0 ? args[0] as Siemens.Automation.Basics.IWorkingContext : null));

        private static List<object> Resolve(List<object> objects, Siemens.Automation.Basics.IWorkingContext workingContext)
        {
            if (objects == null || workingContext?.DlcManager == null)
            {
                return objects;
            }
            return objects.Select(o =>
            {
                string resolverId = o?.GetType().GetProperty("ObjectResolver", typeof(string))?.GetValue(o) as string;
                var resolver = string.IsNullOrEmpty(resolverId) ? null : workingContext.DlcManager.Load(resolverId) as IObjectResolver;
                object resolved = resolver == null || !(o is IClipboardFormattable formattable) ? o : resolver.ResolveObject(workingContext, formattable, new ClipboardTypeDescriptor(o));
                return resolved == null || resolved == o ? resolved : new ClipboardObject(resolved, new ClipboardTypeDescriptor(o));
            }).Where(o => o != null).ToList();
        }

        /// <summary>The copy side: what its formatter is given goes on the clipboard.</summary>
        public static DestinationSiteUtility CreateSourceSiteUtility(params object[] args)
        {
            s_Objects = new List<object>();
            return new DestinationSiteUtility(s_Objects);
        }
    }

    /// <summary>A site of the clipboard: reads (or, for a copy, fills) the objects on it.</summary>
    public sealed class DestinationSiteUtility : IClipboardUtility, Siemens.Automation.UI.Controls.Grid.ICommonCopy
    {
        private readonly ClipboardFormatter m_Formatter;

        public DestinationSiteUtility(List<object> objects)
        {
            m_Formatter = objects == null ? null : new ClipboardFormatter(objects);
            FormatterCache = objects == null ? null : new ClipboardFormatterCache(m_Formatter);
        }

        public IFormatterCache FormatterCache { get; }

        dynamic IClipboardUtility.ClipboardService => new Siemens.Automation.CommonServices.ClipboardService.Clipboard();

        IIndependentFormatter IClipboardUtility.Formatter
        {
            get { return m_Formatter; }
            set { }
        }

        dynamic IClipboardUtility.FormatterCache
        {
            get { return FormatterCache; }
            set { }
        }

        public object GetService(Type serviceType) => serviceType != null && serviceType.IsInstanceOfType(this) ? this : null;

        public void Dispose()
        {
        }

        /// <summary>The copy service of the site: a command with objects can be copied.</summary>
        public bool CanCopy(Siemens.Automation.CommonServices.ICommand command) => command?.CommandObjects?.Count > 0;
    }

    public sealed class ClipboardFormatterCache : IFormatterCache
    {
        private readonly ClipboardFormatter m_Formatter;

        public ClipboardFormatterCache(ClipboardFormatter formatter)
        {
            m_Formatter = formatter;
        }

        public ClipboardFormatterCache(List<object> objects) : this(new ClipboardFormatter(objects))
        {
        }

        public dynamic GetReadOnlyFormatter(params object[] args) => m_Formatter;
    }

    public sealed class ClipboardFormatter : IIndependentFormatter, IIndependentFormatterReadAccess
    {
        private readonly List<object> m_Objects;

        public ClipboardFormatter(List<object> objects)
        {
            m_Objects = objects;
            State = IndependentFormatterStates.ClipboardOpen;
        }

        public dynamic State { get; set; }

        /// <summary>The types of the objects on the clipboard.</summary>
        public IList<object> ClipboardTypeDescriptors
        {
            get { return m_Objects.Select(o => (object)((o as ClipboardObject)?.TypeDescriptor.Type ?? o.GetType().FullName)).Distinct().ToList(); }
            set { }
        }

        public dynamic GetVersionIndependentReadAccess(params object[] args) => this;

        public ITargetClipboardObjectList GetClipboardObjects(params object[] args) => new ClipboardObjectList(m_Objects.Select(o => o as ClipboardObject ?? new ClipboardObject(o)));

        /// <summary>Puts one object on the clipboard (a copy).</summary>
        public void Add(object formattable, object role, object extendedRoleData)
        {
            m_Objects.Add(formattable);
        }
    }

    /// <summary>The objects read from the clipboard.</summary>
    public sealed class ClipboardObjectList : List<ITargetClipboardObject>, ITargetClipboardObjectList
    {
        public ClipboardObjectList(IEnumerable<ITargetClipboardObject> objects) : base(objects)
        {
        }

        dynamic ITargetClipboardObjectList.Count
        {
            get { return Count; }
            set { }
        }
    }

    /// <summary>An object on the clipboard.</summary>
    public sealed class ClipboardObject : ITargetClipboardObject
    {
        public ClipboardObject(object realObject, ClipboardTypeDescriptor typeDescriptor = null)
        {
            RealObject = realObject;
            m_TypeDescriptor = typeDescriptor;
        }

        private readonly ClipboardTypeDescriptor m_TypeDescriptor;

        public dynamic RealObject { get; set; }

        /// <summary>The type the object was put on the clipboard with (a resolved object keeps its source's type).</summary>
        public dynamic TypeDescriptor => m_TypeDescriptor ?? new ClipboardTypeDescriptor(RealObject);
    }
}
