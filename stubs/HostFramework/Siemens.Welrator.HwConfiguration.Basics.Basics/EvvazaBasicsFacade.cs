// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.DataBinding;
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.CommonServices;
using System.Linq;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>
    /// The hardware configuration's facade: the configuration object of a hardware core object
    /// (its attributes, its place in the rack), edit actions on it and method calls.
    /// </summary>
    public class EvvazaBasicsFacade : IEvvazaBasicsFacade, IDlc
    {
        private readonly Dictionary<ICoreObject, HardwareObject> m_ConfigObjects = new Dictionary<ICoreObject, HardwareObject>();

        public IConfigBase GetConfigObject(ICoreObject coreObject)
        {
            if (!(coreObject is CoreObject core))
            {
                return null;
            }
            HardwareObject configObject;
            if (!m_ConfigObjects.TryGetValue(core, out configObject))
            {
                m_ConfigObjects[core] = configObject = new HardwareObject(core, this);
            }
            return configObject;
        }

        /// <summary>The configuration object of a hardware core object, in its light-weight view.</summary>
        public ILeanConfigObject GetLeanConfigObject(ICoreObject coreObject) => GetConfigObject(coreObject) as ILeanConfigObject;

        public IActionManager CreateEditActionManager() => new ActionManager();

        public IEditActionData CreateEditActionData() => new EditActionData();

        public IMethodData CreateMethodData() => new MethodData();

        public IFeedbackService FeedbackService => WorkingContext?.DlcManager.Load(typeof(Siemens.Automation.CommonServices.FeedbackService).FullName) as IFeedbackService;

        public ILinkNavigator LinkNavigator => new Navigator(this);

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; set; }

        private class TypeAttribute : ITypeAttributeInfo
        {
            public TypeAttribute(string value)
            {
                Value = value;
            }

            public string Value { get; }
        }

        private class Subscription : IEvvazaNotification
        {
            public void Unsubscribe() { }
        }

        private class ActionManager : IActionManager
        {
            public ActionReturnCode Execute(IEditActionData editActionData) => ActionReturnCode.Success;
        }

        /// <summary>
        /// The attributes an edit action asks for: after the action, its property container holds an adapter of each
        /// requested attribute that the hardware object has, under the name the request gave it.
        /// </summary>
        private class EditActionData : IEditActionData
        {
            private readonly List<EditItem> m_Items = new List<EditItem>();

            public IActionDataEditItem AddItemToEdit(IConfigObject configObject)
            {
                var item = new EditItem((CoreObject)configObject.CoreObject);
                m_Items.Add(item);
                return item;
            }

            public void Init(IFeedbackContext feedbackContext, string name) { }

            public Siemens.Automation.Basics.DataBinding.IPropertyContainer PropertyContainer
            {
                get
                {
                    var container = new PropertyContainer();
                    foreach (EditItem item in m_Items)
                    {
                        AddAttributeAdapters(container, item.Core, item.Requests);
                    }
                    return container;
                }
            }
        }

        private class EditItem : IActionDataEditItem
        {
            public EditItem(CoreObject core)
            {
                Core = core;
            }

            public CoreObject Core { get; }

            public Dictionary<string, string> Requests { get; } = new Dictionary<string, string>();

            public void AddPropertyAdapterRequest(string name, object value) => Requests[name] = Convert.ToString(value);
        }

        /// <summary>Adds an adapter of each requested attribute (name, adapter name) that the hardware object has.</summary>
        private static PropertyContainer AddAttributeAdapters(PropertyContainer container, CoreObject core, IEnumerable<KeyValuePair<string, string>> requests)
        {
            foreach (var request in requests.Where(r => core.GetAttribute(r.Key) != null))
            {
                container.AddPropertyAdapter(new AttributeAdapter(core, request.Key, request.Value));
            }
            return container;
        }

        /// <summary>An attribute of a hardware object, as the text the project gives it.</summary>
        private class AttributeAdapter : PropertyAdapter<string>
        {
            private readonly CoreObject m_Core;
            private readonly string m_Attribute;

            public AttributeAdapter(CoreObject core, string attribute, string propertyName)
                : base(propertyName)
            {
                m_Core = core;
                m_Attribute = attribute;
                PropertyOwner = core;
            }

            public override object PropertyValue
            {
                get { return Convert.ToString(m_Core.GetAttribute(m_Attribute), System.Globalization.CultureInfo.InvariantCulture); }
                set { SetValueWithoutCommand(value); }
            }

            public override void SetValueWithoutCommand(object value)
            {
                m_Core.SetAttribute(m_Attribute, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                OnPropertyChanged(new PropertyAdapterUpdateEventArgs(PropertyChangedReason.Value, false, true));
            }
        }

        public class MethodData : IMethodData
        {
            public string Name { get; set; }

            public IDictionary<string, object> Arguments { get; } = new Dictionary<string, object>();

            public object ReturnValue { get; set; }

        public object Result { get; set; }

        public IMethodData CreateMethodData() => default;
        }

        private class Navigator : ILinkNavigator
        {
            private readonly EvvazaBasicsFacade m_Facade;

            public Navigator(EvvazaBasicsFacade facade)
            {
                m_Facade = facade;
            }

            /// <summary>
            /// "GetAllNodesStatic" gives the nodes (objects of type Node) below a hardware object; "GetControllerTargetsForCompileExt"
            /// the controller targets a compile of the object runs on (the object itself, the one above it, else those in it);
            /// other queries find nothing.
            /// </summary>
            public IEvvazaCoreObjectCollection GetObjects(ICoreObject coreObject, string navigatorName, string query)
            {
                var found = new List<ICoreObject>();
                if (query == "GetAllNodesStatic" && coreObject is CoreObject hardware)
                {
                    found.AddRange(hardware.Descendants().Skip(1).Where(o => !o.IsDeleted && o.IsTypeOf("Node")));
                }
                if (query == "GetControllerTargetsForCompileExt" && coreObject is CoreObject core)
                {
                    var target = (CoreObject)core.GetTarget();
                    found.AddRange(target.IsTypeOf("Plc") ? new[] { target } : core.Descendants().Where(d => d.IsTypeOf("Plc")));
                }
                return new Collection(found);
            }
        }

        private class Collection : List<ICoreObject>, IEvvazaCoreObjectCollection
        {
            public Collection(IEnumerable<ICoreObject> items) : base(items) { }

        public IEvvazaCoreObjectCollection GetObjects(object start, object navigator, object query) => default;
        }

        public dynamic CreateLocationNavigator(object p0, object p1, object p2) => default;

        public dynamic EvvazaMetaService { get; set; } = new Siemens.Welrator.HwConfiguration.Basics.Meta.EvvazaMetaService();

        /// <summary>A hardware object: its core object's attributes and children, and the methods <see cref="CallMethod"/> names.</summary>
        public class HardwareObject : IConfigBase, ILeanConfigObject, IAttributeAccess, IBaseActions, ILinkAccess, ITypeAttributes, IEvvazaEvents
        {
            private readonly CoreObject m_Core;
            private readonly EvvazaBasicsFacade m_Facade;

            public HardwareObject(CoreObject core, EvvazaBasicsFacade facade)
            {
                m_Core = core;
                m_Facade = facade;
            }

            public ICoreObject CoreObject => m_Core;

            public IConfigBase ConfigObject => this;

            public IAttributeAccess AttributeAccess => this;

            public IBaseActions BaseActions => this;

            public ITypeAttributes ConfigObjectType => this;

            public IEvvazaEvents Events => this;

            public IEvvazaBasicsFacade EvvazaBasicsFacade => m_Facade;

            public ILinkAccess LinkAccess => this;

            /// <summary>The object's attribute OperationalMode (a number of mode flags); None without it.</summary>
            public OperationalMode OperationalMode
            {
                get
                {
                    object value = m_Core.GetAttribute("OperationalMode");
                    return value == null ? OperationalMode.None : (OperationalMode)System.Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            /// <summary>An attribute read in the light-weight view: the same attribute of the core object.</summary>
            public T GetAttributeLean<T>(string attributeName, AttributeAccessCode accessCode, T defaultValue) => GetAnyAttribute(attributeName, accessCode, defaultValue);

            /// <summary>Adapters of the object's attributes named by the keys, each under the name its value gives.</summary>
            public Siemens.Automation.Basics.DataBinding.IPropertyContainer GetMddPropertyAdapters(IDictionary<string, string> nameAssociation) => AddAttributeAdapters(new PropertyContainer(), m_Core, nameAssociation);

            public T GetAnyAttribute<T>(string name, AttributeAccessCode accessCode) => GetAnyAttribute(name, accessCode, default(T));

            public T GetAnyAttribute<T>(string name, AttributeAccessCode accessCode, T defaultValue)
            {
                object value = m_Core.GetAttribute(name);
                // a caller may pass no access code (default of the type)
                if (accessCode != null)
                {
                    accessCode.IsOkay = value != null;
                }
                if (value == null)
                {
                    return defaultValue;
                }
                return value is T typed ? typed : (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }

            public object GetGenericAttribute(string attributePath, AttributeAccessCode accessCode)
            {
                object value = m_Core.GetAttribute(attributePath);
                accessCode.IsOkay = value != null;
                return value;
            }

            /// <summary>An array attribute: the attributes NAME[0], NAME[1], ... of the object, as far as they go.</summary>
            public IArrayAccess<T> GetArrayAttribute<T>(string name, AttributeAccessCode accessCode)
            {
                int length = 0;
                while (m_Core.GetAttribute(name + "[" + length + "]") != null)
                {
                    length++;
                }
                accessCode.IsOkay = length > 0;
                return length > 0 ? new ArrayAttribute<T>(this, name, length) : null;
            }

            private class ArrayAttribute<T> : IArrayAccess<T>
            {
                private readonly HardwareObject m_Owner;
                private readonly string m_Name;

                public ArrayAttribute(HardwareObject owner, string name, int length)
                {
                    m_Owner = owner;
                    m_Name = name;
                    Length = length;
                }

                public int Length { get; }

                public T this[int index] => m_Owner.GetAnyAttribute(m_Name + "[" + index + "]", null, default(T));
            }

            public ITypeAttributeInfo GetTypeAttribute(string name) => new TypeAttribute(m_Core.GetAttribute(name) as string);

            public void SetAnyAttribute(string name, object value) => m_Core.SetAttribute(name, value);

            public AttributeAccessCode SetAnyAttribute<T>(string attributeName, T value)
            {
                m_Core.SetAttribute(attributeName, value);
                return new AttributeAccessCode { IsOkay = true };
            }

            public void SetAnyAttribute<T>(string attributeName, T value, AttributeAccessCode accessCode) => m_Core.SetAttribute(attributeName, value);

            /// <summary>
            /// "LAddressGetObjectByAddress" returns the hardware object below this one whose Laddr is the address;
            /// "GetCertificateById" returns the certificate registered for the id (without its private key unless includePrivateKey);
            /// other methods are not found.
            /// </summary>
            public bool CallMethod(IMethodData method)
            {
                if (method?.Name == "LAddressGetObjectByAddress" && method is MethodData byAddress)
                {
                    string address = Convert.ToString(byAddress.Arguments["Address"], System.Globalization.CultureInfo.InvariantCulture);
                    CoreObject found = m_Core.Descendants().Skip(1).FirstOrDefault(d => Convert.ToString(d.GetAttribute("Laddr"), System.Globalization.CultureInfo.InvariantCulture) == address);
                    byAddress.ReturnValue = found == null ? null : m_Facade.GetConfigObject(found);
                    return found != null;
                }
                if (method?.Name != "GetCertificateById" || !(method is MethodData data) || !data.Arguments.TryGetValue("certificateID", out object id)
                    || !m_Facade.m_Certificates.TryGetValue(Convert.ToUInt32(id), out System.Security.Cryptography.X509Certificates.X509Certificate2 certificate))
                {
                    return false;
                }
                data.Arguments.TryGetValue("includePrivateKey", out object withKey);
                data.ReturnValue = true.Equals(withKey) ? certificate : new System.Security.Cryptography.X509Certificates.X509Certificate2(certificate.RawData);
                return true;
            }

            public IConfigBase ParentObject => m_Core.Parent == null ? null : (IConfigBase)m_Facade.GetConfigObject(m_Core.Parent);

            public System.Collections.IEnumerable GetLinkedObjects(string relationName) => m_Core.Children.Select(c => m_Facade.GetConfigObject(c)).ToList();

            public System.Collections.IEnumerable GetLinkedObjects(int relationId) => m_Core.GetLinkedObjects((RelationId)relationId).Select(c => m_Facade.GetConfigObject(c)).ToList();

            /// <summary>The project navigator gives the configuration object of the project root; other navigators find nothing.</summary>
            public ConfigObjectCollection GetObjects(string navigatorName, string methodName)
            {
                CoreObject root = m_Core;
                while (root.Parent != null)
                {
                    root = root.Parent;
                }
                var found = new List<IConfigBase>();
                if (navigatorName == "LinkNavigator" && methodName == "GetProjectStatic" && m_Facade.GetConfigObject(root) is IConfigBase project)
                {
                    found.Add(project);
                }
                return new ConfigObjectCollection(found);
            }

            public ConfigAttributeProperties GetAttributeProperties(string name) => new ConfigAttributeProperties(name);

            public void RegisterAttributeChanged(string attributeName, EventHandler<ConfigObjectEventArgs> handler) { }

            public void UnregisterAttributeChanged(string attributeName, EventHandler<ConfigObjectEventArgs> handler) { }

            public IEvvazaNotification SubscribeObjectNotification(Siemens.Automation.ObjectFrame.Notification.NotificationType notificationType, Siemens.Automation.ObjectFrame.Notification.ModelChangeTypes modelChangeTypes, Action<Siemens.Automation.ObjectFrame.Notification.NotificationType, IObjectChangesEvvaza> handler) => new Subscription();

        /// <summary>The object answers the method calls made through its ACF manager itself.</summary>
        public dynamic AcfManager => this;

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;

        public IConfigBase GetLinkedObject(int relation) => default;

        public string Name { get; set; }
        }

        /// <summary>The configuration object of the given project object, or null when it lies in no controller.</summary>
        public dynamic GetConfigObject(params object[] args)
        {
            CoreObject current = args != null && args.Length > 0 ? args[0] as CoreObject : null;
            while (current != null && !current.IsTypeOf("Plc"))
            {
                current = current.Parent;
            }
            return current == null ? null : new ControllerConfigObject(current);
        }

        /// <summary>The configuration view of a core object.</summary>
        public class ConfigView : IConfigBase, ILeanConfigObject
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

        ITypeAttributes IConfigObject.ConfigObjectType { get { return ConfigObjectType; } }

        ILinkAccess IConfigObject.LinkAccess { get { return LinkAccess; } }

        IBaseActions IConfigObject.BaseActions { get { return BaseActions; } }

        public IEvvazaEvents Events { get; set; }

        IConfigBase IConfigObject.ConfigObject { get { return this; } }

        public IPropertyContainer GetMddPropertyAdapters(IDictionary<string, string> nameAssociation) => default;

        OperationalMode IConfigObject.OperationalMode { get { return OperationalMode; } }

        IConfigBase ILeanConfigObject.ConfigObject { get { return this; } }

        OperationalMode ILeanConfigObject.OperationalMode { get { return OperationalMode; } }

        ITypeAttributes IConfigBase.ConfigObjectType { get { return ConfigObjectType; } }

        ILinkAccess IConfigBase.LinkAccess { get { return LinkAccess; } }

        IBaseActions IConfigBase.BaseActions { get { return BaseActions; } }

        OperationalMode IConfigBase.OperationalMode { get { return OperationalMode; } }
        }

        private readonly Dictionary<uint, System.Security.Cryptography.X509Certificates.X509Certificate2> m_Certificates = new Dictionary<uint, System.Security.Cryptography.X509Certificates.X509Certificate2>();

        /// <summary>A self-signed certificate of the subject with its private key, made at run time (Mono's class library has no CertificateRequest).</summary>
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 MakeCertificate(string subject)
        {
            var random = new Org.BouncyCastle.Security.SecureRandom();
            var keys = new Org.BouncyCastle.Crypto.Generators.RsaKeyPairGenerator();
            keys.Init(new Org.BouncyCastle.Crypto.KeyGenerationParameters(random, 2048));
            Org.BouncyCastle.Crypto.AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
            var name = new Org.BouncyCastle.Asn1.X509.X509Name(subject);
            var generator = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
            generator.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(DateTime.UtcNow.AddMinutes(-5));
            generator.SetNotAfter(DateTime.UtcNow.AddDays(1));
            generator.SetPublicKey(pair.Public);
            Org.BouncyCastle.X509.X509Certificate certificate = generator.Generate(new Org.BouncyCastle.Crypto.Operators.Asn1SignatureFactory("SHA256WITHRSA", pair.Private, random));
            // the certificate with its key as the host's store hands it out: a PKCS#12 container read back
            var store = new Org.BouncyCastle.Pkcs.Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("certificate", new Org.BouncyCastle.Pkcs.AsymmetricKeyEntry(pair.Private), new[] { new Org.BouncyCastle.Pkcs.X509CertificateEntry(certificate) });
            using (var stream = new System.IO.MemoryStream())
            {
                store.Save(stream, "certificate".ToCharArray(), random);
                return new System.Security.Cryptography.X509Certificates.X509Certificate2(stream.ToArray(), "certificate", System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.Exportable);
            }
        }

        /// <summary>Registers a certificate of the project's certificate store under its id.</summary>
        public void RegisterCertificate(uint certificateId, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate) => m_Certificates[certificateId] = certificate;
    }
}
