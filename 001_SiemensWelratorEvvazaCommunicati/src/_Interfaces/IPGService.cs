/*
 * Describes the PG wizard service. On top of IService, it exposes the local target, a string-keyed
 * container of property adapters, the connection service with its info utilities, and one adapter
 * property per "TechFunc." key. Its methods set and read the connection ID, replace the connection
 * service, create a connection to a remote target, and report whether a target is online. Every
 * member in the member region is read-only except BasePropertyContainer.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.DomainServices;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider;
using Siemens.Welrator.HwConfiguration.Basics;
using Siemens.Welrator.Evvaza.Communications.PGWizard;
using Siemens.Welrator.Evvaza.Communications._Constants;
using Siemens.Welrator.Evvaza.Communications._Delegates;
using Siemens.Welrator.Evvaza.Communications._Enums;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    /// <summary>
    /// IDisposable is already inherited through IService, so naming it again adds no member.
    /// </summary>
    public interface IPGService : IService, IDisposable
    {
        #region member

        ICoreObject LocalTarget { get; }

        /// <summary>
        /// This has the same name and type as ITService.BasePropertyContainer, so a class
        /// implementing both interfaces can satisfy both with one property.
        /// </summary>
        Dictionary<string, IPropertyAdapter> BasePropertyContainer { get; set; }

        IConnService ConnectionService
        {
            get;
        }

        PGConnInfoUtilities ConnInfoUtilites
        {
            get;
        }
        /// <summary>
        /// Each property name is Adapter_ plus a key name from PGStringConstants; the
        /// ConnectionShowMiniTable key has no adapter here.
        /// </summary>
        IWizardPropertyAdapterBase Adapter_EndPointNameLocal { get; }
        IWizardPropertyAdapterBase Adapter_EndPointNamePartner { get; }
        IWizardPropertyAdapterBase Adapter_EndPointImageLocal { get; }
        IWizardPropertyAdapterBase Adapter_EndPointImagePartner { get; }
        IWizardPropertyAdapterBase Adapter_ConnLineImage { get; }
        IWizardPropertyAdapterBase Adapter_InterfaceListLocal { get; }
        IWizardPropertyAdapterBase Adapter_InterfaceListPartner { get; }
        IWizardPropertyAdapterBase Adapter_ConnSubnetLocal { get; }
        IWizardPropertyAdapterBase Adapter_ConnSubnetImageLocal { get; }
        IWizardPropertyAdapterBase Adapter_ConnSubnetPartner { get; }
        IWizardPropertyAdapterBase Adapter_ConnSubnetImagePartner { get; }
        IWizardPropertyAdapterBase Adapter_ConnSubnetNameLocal { get; }
        IWizardPropertyAdapterBase Adapter_ConnSubnetNamePartner { get; }
        IWizardPropertyAdapterBase Adapter_ConnAddressLocal { get; }
        IWizardPropertyAdapterBase Adapter_ConnAddressPartner { get; }
        IWizardPropertyAdapterBase Adapter_ConnectionNameLocal { get; }
        IWizardPropertyAdapterBase Adapter_ConnectionIdLocal { get; }
        IWizardPropertyAdapterBase Adapter_ConnectionActiveConnection { get; }
        IWizardPropertyAdapterBase Adapter_ConnectionOneWay { get; }
        

        #endregion member

        #region Methods

        void SetParam_ID(int id);

        void SetParam_ID(string id);

        /// <summary>
        /// The out value is a ushort (0 to 65535), which is narrower than the int taken by
        /// SetParam_ID(int).
        /// </summary>
        PGGetParamIdResult GetParam_ID(out ushort value);

        /// <summary>
        /// ConnectionService has only a getter, so this method is the interface's only way to
        /// change it.
        /// </summary>
        void SetConnectionService(IConnService service);

        IConnInfo CreateConnection(ICoreObject remoteTargetAsCore);

        /// <summary>
        /// Due to a bug in the DeviceInfo implementation the online state
        /// has to be taken from the hcp in certain cases. 
        /// </summary>
        bool IsTargetOnline(ICoreObject target);

        #endregion Methods
    }
}
