/*
 * A protocol choice in the wizard list, turned into localized display text. For fixed protocols
 * the text depends on the connection type alone. For a configured connection, it looks up the
 * block service's current connection point and derives the protocol from the type name of its
 * configuration object. Equality and hashing use only the connection type.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes
{
    public sealed class WizardListElementProtocol
    {
        internal WizardConnectionType WizardConnectionType { get; }

        private readonly ITService m_Service;

        /// <summary>
        /// Only this constructor stores the service; entries made without it show empty text for a
        /// configured connection.
        /// </summary>
        internal WizardListElementProtocol(WizardConnectionType wizardConnectionType, ITService service)
            : this(wizardConnectionType)
        {
            m_Service = service;
        }

        internal WizardListElementProtocol(WizardConnectionType wizardConnectionType)
        {
            WizardConnectionType = wizardConnectionType;
        }

        public override string ToString()
        {
            switch (WizardConnectionType)
            {
                case WizardConnectionType.TCP:
                    return new MultiLanguageString("PROTOCOLTYPE_TCP", typeof(Resources.Communications)).ToString();
                case WizardConnectionType.ISOonTCP:
                    return new MultiLanguageString("PROTOCOLTYPE_ISOONTCP", typeof(Resources.Communications)).ToString();
                case WizardConnectionType.ISO:
                    return new MultiLanguageString("PROTOCOLTYPE_ISO", typeof(Resources.Communications)).ToString();
                case WizardConnectionType.FDL:
                    return new MultiLanguageString("PROTOCOLTYPE_FDL", typeof(Resources.Communications)).ToString();
                case WizardConnectionType.UDP:
                    return new MultiLanguageString("PROTOCOLTYPE_UDP", typeof(Resources.Communications)).ToString();
                case WizardConnectionType.CONFIGURED_CONNECTION:
                    // Empty text is returned when no service, block service or current connection
                    // point is available.
                    ICoreObject linkedConnection = m_Service?.BlockService?.GetCurrentConnectionPoint();

                    if (linkedConnection == null)
                    {
                        return string.Empty;
                    }

                    IConfigObject configuredConnectionObject =
                        m_Service.EvvazaBasicsFacade.GetConfigObject(linkedConnection);

                    if (configuredConnectionObject == null)
                    {
                        return string.Empty;
                    }

                    // The configuration object's ToString text is matched by substring, so the
                    // checks below rely on that text containing the connection point's type name.
                    string configuredConnectionObjectType = configuredConnectionObject.ToString();

                    // The order of these checks matters. "IsoOnTcpConnectionPoint" contains
                    // "TcpConnectionPoint", so it is checked before the TCP check.
                    if (configuredConnectionObjectType.Contains("IsoOnTcpConnectionPoint"))
                    {
                        return new MultiLanguageString("PROTOCOLTYPE_ISOONTCP", typeof(Resources.Communications)).ToString();
                    }
                    if (configuredConnectionObjectType.Contains("TcpConnectionPoint"))
                    {
                        return new MultiLanguageString("PROTOCOLTYPE_TCP", typeof(Resources.Communications)).ToString();
                    }
                    if (configuredConnectionObjectType.Contains("FdlConnectionPoint"))
                    {
                        return new MultiLanguageString("PROTOCOLTYPE_FDL", typeof(Resources.Communications)).ToString();
                    }
                    // "IsoOnTcpConnectionPoint" does not contain this substring, so this check
                    // cannot catch ISO-on-TCP objects.
                    if (configuredConnectionObjectType.Contains("IsoConnectionPoint"))
                    {
                        return new MultiLanguageString("PROTOCOLTYPE_ISO", typeof(Resources.Communications)).ToString();
                    }
                    if (configuredConnectionObjectType.Contains("UdpConnectionPoint"))
                    {
                        return new MultiLanguageString("PROTOCOLTYPE_UDP", typeof(Resources.Communications)).ToString();
                    }
                    // Text with no known connection point type gives empty display text.
                    return string.Empty;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// An object that is not a protocol entry gives null on the left, which never equals an
        /// enum value, so the result is false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj as WizardListElementProtocol)?.WizardConnectionType == WizardConnectionType);
        }

        public override int GetHashCode()
        {
            return WizardConnectionType.GetHashCode();
        }
    }
}
