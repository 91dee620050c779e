// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    /// <summary>
    /// The host's clipboard of project objects: Copy puts objects on it, a destination site reads them through
    /// its formatter cache (as the host's paste does).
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

        public static DestinationSiteUtility CreateDestinationSiteUtility(params object[] args) => new DestinationSiteUtility(s_Objects);
    }

    /// <summary>The paste side of the clipboard.</summary>
    public sealed class DestinationSiteUtility : IDisposable
    {
        public DestinationSiteUtility(List<object> objects)
        {
            FormatterCache = objects == null ? null : new ClipboardFormatterCache(objects);
        }

        public IFormatterCache FormatterCache { get; }

        public void Dispose()
        {
        }
    }

    public sealed class ClipboardFormatterCache : IFormatterCache
    {
        private readonly ClipboardFormatter m_Formatter;

        public ClipboardFormatterCache(List<object> objects)
        {
            m_Formatter = new ClipboardFormatter(objects);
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
            ClipboardTypeDescriptors = objects.Select(o => o.GetType().FullName).Distinct().ToList();
        }

        public dynamic State { get; set; }

        public dynamic ClipboardTypeDescriptors { get; set; }

        public dynamic GetVersionIndependentReadAccess(params object[] args) => this;

        public dynamic GetClipboardObjects(params object[] args) => m_Objects.Select(o => new ClipboardObject(o)).ToList();
    }

    /// <summary>An object on the clipboard.</summary>
    public sealed class ClipboardObject
    {
        public ClipboardObject(object realObject)
        {
            RealObject = realObject;
        }

        public object RealObject { get; }
    }
}
