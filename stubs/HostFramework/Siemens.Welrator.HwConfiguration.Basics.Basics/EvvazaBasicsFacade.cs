// Part of the stand-in for the host framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>
    /// The hardware configuration of the in-memory project: the configuration view of an object reads
    /// and writes its attributes; the link navigator finds the network nodes (objects of type Node)
    /// of a device.
    /// </summary>
    public class EvvazaBasicsFacade : ServiceDlc, IEvvazaBasicsFacade
    {
        public IFeedbackService FeedbackService => WorkingContext?.DlcManager.Load(typeof(FeedbackService).FullName) as IFeedbackService;

        public IEvvazaCoreObjectCollection LinkNavigator => new NodeNavigator(Enumerable.Empty<ICoreObject>());

        public dynamic EvvazaMetaService => null;

        public IConfigObject GetConfigObject(ICoreObject coreObject) => coreObject == null ? null : new ConfigView(coreObject, this);

        public ILeanConfigObject GetLeanConfigObject(ICoreObject coreObject) => coreObject == null ? null : new ConfigView(coreObject, this);

        public IMethodData CreateMethodData() => null;

        public dynamic CreateLocationNavigator(object p0, object p1, object p2) => null;

        /// <summary>The configuration view of a core object.</summary>
        public class ConfigView : IConfigObject, ILeanConfigObject
        {
            public ConfigView(ICoreObject coreObject, IEvvazaBasicsFacade facade)
            {
                CoreObject = coreObject;
                EvvazaBasicsFacade = facade;
                AttributeAccess = new CoreObjectAttributeAccess(coreObject);
            }

            public ICoreObject CoreObject { get; }

            public IConfigObject ConfigObject => this;

            public IAttributeAccess AttributeAccess { get; }

            public dynamic LinkAccess => null;

            public dynamic AcfManager => null;

            public dynamic BaseActions => null;

            /// <summary>The OperationalMode attribute of the object.</summary>
            public dynamic OperationalMode => (CoreObject as CoreObject)?.GetAttribute("OperationalMode");

            public dynamic ConfigObjectType => null;

            public IEvvazaBasicsFacade EvvazaBasicsFacade { get; }

            public T GetAttributeLean<T>(string attributeName, AttributeAccessCode accessCode, T defaultValue) => AttributeAccess.GetAnyAttribute(attributeName, accessCode, defaultValue);
        }

        /// <summary>The nodes below a device, found by the navigator's GetObjects.</summary>
        public class NodeNavigator : IEvvazaCoreObjectCollection
        {
            private readonly List<ICoreObject> m_Objects;

            public NodeNavigator(IEnumerable<ICoreObject> objects)
            {
                m_Objects = objects.ToList();
            }

            public IEvvazaCoreObjectCollection GetObjects(object start, object navigator, object query)
            {
                var owner = start as CoreObject;
                return new NodeNavigator(owner == null ? Enumerable.Empty<ICoreObject>() : owner.Descendants().Where(o => o.IsTypeOf("Node")));
            }

            public IEnumerator<ICoreObject> GetEnumerator() => m_Objects.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
