/*
 * Wraps another IWizardPropertyAdapterHandler and forwards each wizard property call to it, adding
 * a shared reentrancy guard and change notification. Getters pass straight through and yield null
 * when no inner handler is set. Setters do not call the inner handler themselves: they pack the
 * bound setter delegate, the value and the adapter into a command, created by id from the command
 * processor that the working context loads, and execute it. Event callbacks and the adapter-less
 * address setters call the inner handler directly. Every guarded path checks the static
 * UpdateMode, switches to business-logic mode while working, then restores user mode and raises
 * PropertyChanged with "All".
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.NotificationService;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using static System.ComponentModel.TypeConverter;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    /// <summary>
    /// Implements the same handler interface it wraps, so it can stand wherever the inner handler
    /// is expected; PropertyAdapterHandler must be assigned after construction before any call has
    /// an effect.
    /// </summary>
    internal class WizardPropertyAdapterDecorator : IWizardPropertyAdapterHandler, INotifyPropertyChanged
    {
        /// <summary>
        /// The only property name this class ever raises; listeners get this single name instead of
        /// the specific property that changed, so they must refresh everything bound to the
        /// adapter.
        /// </summary>
        private const string stPropertyChangeAll = "All";

        /// <summary>
        /// Only used to reach the DlcManager that loads the command processor in
        /// RunPropertyAdapterCommand.
        /// </summary>
        private readonly IWorkingContext m_WorkingContext;

        /// <summary>
        /// Static, so the mode is shared by every instance: while one decorator runs business
        /// logic, guarded calls on any other decorator return without doing anything. Only UserMode
        /// lets a guarded call proceed.
        /// </summary>
        internal static EventUpdateMode UpdateMode { get; set; }

        /// <summary>
        /// Inner handler that receives the forwarded calls. It may be null; each member checks it,
        /// and then getters return null while setters and callbacks do nothing, creating no command
        /// and raising no PropertyChanged.
        /// </summary>
        internal IWizardPropertyAdapterHandler PropertyAdapterHandler { get; set; }


        internal WizardPropertyAdapterDecorator(IWorkingContext workingContext)
        {
            // Because UpdateMode is static, constructing any decorator puts the shared mode back
            // to UserMode for all instances, including one currently inside a guarded call.
            UpdateMode = EventUpdateMode.UserMode;
            m_WorkingContext = workingContext;
        }


        #region Implementation of IWizardPropertyAdapterHandler

        public string GetLocalTarget(IWizardPropertyAdapterBase adapter)
        {
            // Getters are not guarded by UpdateMode, so reads still work while a command or
            // callback is running; the null-conditional call yields null when no inner handler is
            // set.
            return PropertyAdapterHandler?.GetLocalTarget(adapter);
        }

        public object GetLocalTargetImage(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetLocalTargetImage(adapter);
        }

        public WizardListElementInterface GetLocalInterface(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetLocalInterface(adapter);
        }

        public void SetLocalInterface(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            // The delegate is bound to the handler instance present now, so if
            // PropertyAdapterHandler is replaced before the command runs, the old instance still
            // receives the call. The command id picks which registered command is created.
            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetLocalInterface), adapter,
                propertyValue, "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalInterface");
        }

        public string GetConnectionIdLocal(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetConnectionIdLocal(adapter);
        }

        public void SetConnectionIdLocal(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetConnectionIdLocal), adapter,
                propertyValue, "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalConnectionId");
        }

        public string GetConnectionIdRemote(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetConnectionIdRemote(adapter);
        }

        public void SetConnectionIdRemote(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetConnectionIdRemote), adapter,
                propertyValue, "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteConnectionId");
        }

        /// <summary>
        /// List providers take the type descriptor context rather than an adapter, matching a
        /// TypeConverter standard-values lookup; the result is the inner handler's collection, or
        /// null without a handler.
        /// </summary>
        public StandardValuesCollection GetLocalUdtList(ITypeDescriptorContext context)
        {
            return PropertyAdapterHandler?.GetLocalUdtList(context);
        }

        public WizardListElementStorage GetLocalStorage(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetLocalStorage(adapter);
        }

        public void SetLocalStorage(IWizardPropertyAdapterBase adapter, WizardListElementStorage propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            // Here T is WizardListElementStorage rather than object, so the Action argument given
            // to the command has a different delegate type than in the other setters, although the
            // value itself is still passed as object.
            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, WizardListElementStorage>(PropertyAdapterHandler.SetLocalStorage),
                adapter, propertyValue, "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalStorage");
        }

        public string GetLocalPort(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetLocalPort(adapter);
        }

        public void SetLocalPort(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetLocalPort), adapter, propertyValue,
                "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalPort");
        }

        public string GetLocalTsapAsc(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetLocalTsapAsc(adapter);
        }

        public void SetLocalTsapAsc(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetLocalTsapAsc), adapter,
                propertyValue, "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalTsapAscii");
        }

        public object GetLocalTsapId(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetLocalTsapId(adapter);
        }

        public void SetLocalTsapId(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetLocalTsapId), adapter, propertyValue,
                "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalTsapId");
        }

        /// <summary>
        /// Returns a typed list element; with no inner handler the caller gets null, so code
        /// reading the partner must cope with a missing value.
        /// </summary>
        public WizardListElementTarget GetRemotePartner(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetRemotePartner(adapter);
        }

        public void SetRemotePartner(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetRemotePartner), adapter,
                propertyValue, "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemotePartner");
        }

        public object GetRemoteTargetImage(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetRemoteTargetImage(adapter);
        }

        public WizardListElementInterface GetRemoteInterface(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetRemoteInterface(adapter);
        }

        public void SetRemoteInterface(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetRemoteInterface), adapter,
                propertyValue, "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteInterface");
        }

        /// <summary>
        /// This overload takes only the context; the overload further down also takes an explicit
        /// target object.
        /// </summary>
        public StandardValuesCollection GetLocalInterfaceList(ITypeDescriptorContext context)
        {
            return PropertyAdapterHandler?.GetLocalInterfaceList(context);
        }

        public StandardValuesCollection GetRemoteInterfaceList(ITypeDescriptorContext context)
        {
            return PropertyAdapterHandler?.GetRemoteInterfaceList(context);
        }

        public string GetRemoteSubnet(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetRemoteSubnet(adapter);
        }

        public string GetRemoteAddress(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetRemoteAddress(adapter);
        }

        public StandardValuesCollection GetRemoteUdtList(ITypeDescriptorContext context)
        {
            return PropertyAdapterHandler?.GetRemoteUdtList(context);
        }

        public string GetRemoteStorage(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetRemoteStorage(adapter);
        }

        public void SetRemoteStorage(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            // As with every setter, the value reaches the command unconverted; this class does no
            // conversion to the stored type.
            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetRemoteStorage), adapter,
                propertyValue, "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteStorge");
        }

        public string GetRemotePort(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetRemotePort(adapter);
        }

        public void SetRemotePort(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetRemotePort), adapter, propertyValue,
                "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemotePort");
        }

        public object GetRemoteTsapAsc(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetRemoteTsapAsc(adapter);
        }

        public void SetRemoteTsapAsc(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetRemoteTsapAsc), adapter,
                propertyValue, "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteTsapAscii");
        }

        public object GetRemoteTsapId(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetRemoteTsapId(adapter);
        }

        public void SetRemoteTsapId(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetRemoteTsapId), adapter,
                propertyValue, "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteTsapId");
        }

        /// <summary>
        /// Forwarded unchanged like the other list providers; nothing here caches the collection,
        /// so each call asks the inner handler again.
        /// </summary>
        public StandardValuesCollection GetProtocolTypeList(ITypeDescriptorContext context)
        {
            return PropertyAdapterHandler?.GetProtocolTypeList(context);
        }

        public object GetLocalLSAP(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetLocalLSAP(adapter);
        }

        public void SetLocalLSAP(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetLocalLSAP), adapter, propertyValue,
                "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalLsap");
        }

        public object GetRemoteLSAP(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetRemoteLSAP(adapter);
        }

        public void SetRemoteLSAP(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetRemoteLSAP), adapter, propertyValue,
                "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteLsap");
        }

        public object GetActiveEstablishment(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetActiveEstablishment(adapter);
        }

        public void SetActiveEstablishment(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetActiveEstablishment), adapter,
                propertyValue, "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetActiveEstablishment");
        }

        public object GetUseClusterIp(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetUseClusterIp(adapter);
        }

        public void SetUseClusterIp(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetUseClusterIp), adapter, propertyValue,
                "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetUseClusterIp");
        }

        public object GetUseClusterIpRemote(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetUseClusterIpRemote(adapter);
        }

        public void SetUseClusterIpRemote(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetUseClusterIpRemote), adapter,
                propertyValue, "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetUseClusterIpRemote");
        }

        /// <summary>
        /// Takes no adapter or value and goes through RunMethod, so it calls the inner handler
        /// directly without a command, yet still under the mode guard and followed by the "All"
        /// notification.
        /// </summary>
        public void SetLocalAddress()
        {
            if (PropertyAdapterHandler == null) return;

            RunMethod(new Action(PropertyAdapterHandler.SetLocalAddress));
        }

        public void SetRemoteAddress(IWizardDataObject dataObject)
        {
            if (PropertyAdapterHandler == null) return;

            // This overload takes a data object and calls the inner handler directly; the overload
            // below with an adapter and value goes through the command processor instead.
            RunMethod(new Action<IWizardDataObject>(PropertyAdapterHandler.SetRemoteAddress), dataObject);
        }

        public void SetRemoteAddress(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            // Same method name as the overload above, but routed as a command with its own id, so
            // the two paths differ in whether the command processor is involved.
            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetRemoteAddress), adapter,
                propertyValue, "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetRemoteAddress");
        }

        public void SetProtocolType(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunPropertyAdapterCommand(new Action<IWizardPropertyAdapterBase, object>(PropertyAdapterHandler.SetProtocolType), adapter, propertyValue,
                "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetProtocolType");
        }

        public StandardValuesCollection GetRemotePartnerList(ITypeDescriptorContext context)
        {
            return PropertyAdapterHandler?.GetRemotePartnerList(context);
        }

        /// <summary>
        /// Overloads with an explicit core object forward both the target and the context unchanged
        /// to the inner handler.
        /// </summary>
        public StandardValuesCollection GetLocalInterfaceList(ICoreObject target, ITypeDescriptorContext context)
        {
            return PropertyAdapterHandler?.GetLocalInterfaceList(target, context);
        }

        public StandardValuesCollection GetRemoteInterfaceList(ICoreObject target, ITypeDescriptorContext context)
        {
            return PropertyAdapterHandler?.GetRemoteInterfaceList(target, context);
        }

        public object GetLocalSubnetImage(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetLocalSubnetImage(adapter);
        }

        /// <summary>
        /// Takes a list element instead of an adapter and forwards it as is, so callers can ask for
        /// the image of any interface entry they hold.
        /// </summary>
        public object GetSubnetImage(WizardListElementInterface interfaceListElement)
        {
            return PropertyAdapterHandler?.GetSubnetImage(interfaceListElement);
        }

        public object GetRemoteSubnetImage(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetRemoteSubnetImage(adapter);
        }

        public object GetConnLineImage(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetConnLineImage(adapter);
        }

        public object GetMuNoteWarningIcon(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetMuNoteWarningIcon(adapter);
        }

        public string GetLocalSubnet(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetLocalSubnet(adapter);
        }

        public string GetLocalAddress(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetLocalAddress(adapter);
        }

        public object GetProtocolType(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetProtocolType(adapter);
        }

        public object GetConnTableStatus(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetConnTableStatus(adapter);
        }

        public object GetConnectionStorageLabel(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetConnectionStorageLabel(adapter);
        }

        public StandardValuesCollection GetConfigurationModeList(ITypeDescriptorContext context)
        {
            return PropertyAdapterHandler?.GetConfigurationModeList(context);
        }

        /// <summary>
        /// Returns the typed configuration-mode element that SetConfigurationMode below expects
        /// back as its value.
        /// </summary>
        public WizardListElementConfigurationMode GetConfigurationMode(IWizardPropertyAdapterBase adapter)
        {
            return PropertyAdapterHandler?.GetConfigurationMode(adapter);
        }

        public void SetConfigurationMode(IWizardPropertyAdapterBase adapter, WizardListElementConfigurationMode propertyValue)
        {
            if (PropertyAdapterHandler == null) return;

            // Unlike the other setters, a lambda wraps the call so T stays object: the command
            // receives an Action<IWizardPropertyAdapterBase, object> and the lambda casts the
            // value back. The lambda reads PropertyAdapterHandler when it runs, not when it is
            // created, so it uses whatever handler is set at that moment and throws if it was
            // cleared; a value of another type throws InvalidCastException at the cast.
            RunPropertyAdapterCommand(
                new Action<IWizardPropertyAdapterBase, object>(
                    (@base, o) => PropertyAdapterHandler.SetConfigurationMode(@base, (WizardListElementConfigurationMode) o)), adapter, propertyValue,
                "Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetConfigurationMode");
        }

        /// <summary>
        /// Change callbacks skip the command processor and run the inner handler directly. Being
        /// guarded by UpdateMode, a notification raised as a side effect of a command or another
        /// callback arrives in business-logic mode and is dropped, which keeps it from re-entering
        /// the handler.
        /// </summary>
        public void OnDbMemberChanged(string csParent, IMember member, string propertyName, string newValue)
        {
            if (PropertyAdapterHandler == null) return;

            RunMethod(new Action<string, IMember, string, string>(PropertyAdapterHandler.OnDbMemberChanged), csParent, member, propertyName,
                newValue);
        }

        public void OnPropertyPageSupportPropertyChanged(string propertyName, IIdent newIdent)
        {
            if (PropertyAdapterHandler == null) return;

            RunMethod(new Action<string, IIdent>(PropertyAdapterHandler.OnPropertyPageSupportPropertyChanged), propertyName, newIdent);
        }

        /// <summary>
        /// Sender, event arguments and the object id are passed unchanged to the inner handler
        /// under the same guard.
        /// </summary>
        public void OnLocalBlockConnectionPointDataChanged(object sender, NotificationEventArgs eventArgs, ObjectId idOfInterest)
        {
            if (PropertyAdapterHandler == null) return;

            RunMethod(new Action<object, NotificationEventArgs, ObjectId>(PropertyAdapterHandler.OnLocalBlockConnectionPointDataChanged), sender,
                eventArgs, idOfInterest);
        }

        public void OnRemoteBlockConnectionPointDataChanged(object sender, NotificationEventArgs eventArgs, ObjectId idOfInterest)
        {
            if (PropertyAdapterHandler == null) return;

            RunMethod(new Action<object, NotificationEventArgs, ObjectId>(PropertyAdapterHandler.OnRemoteBlockConnectionPointDataChanged), sender,
                eventArgs, idOfInterest);
        }

        #endregion

        #region // private methods
        /// <summary>
        /// Each RunMethod overload applies one pattern to a different delegate shape: refuse unless
        /// in UserMode, switch to business-logic mode, run, then restore and notify.
        /// </summary>
        private void RunMethod(Action<string, IIdent> action, string propertyName, IIdent ident)
        {
            // Calls arriving during business logic end here silently, with no action and no
            // notification.
            if (UpdateMode != EventUpdateMode.UserMode)
                return;

            try
            {
                // Set before the action so that anything it triggers, such as change callbacks,
                // sees business-logic mode and is stopped by the guard.
                UpdateMode = EventUpdateMode.BuisnessLogicMode;
                action(propertyName, ident);
            }
            finally
            {
                // Runs even if the action throws, so the shared mode cannot stay in business-logic
                // mode; the exception still propagates after listeners are notified. Restoring
                // UserMode matches the entry state, since the guard only admits calls made in
                // UserMode.
                UpdateMode = EventUpdateMode.UserMode;
                FirePropertyChangedEvent(stPropertyChangeAll);
            }
        }

        private void RunMethod(Action<object, NotificationEventArgs, ObjectId> action, object sender, NotificationEventArgs args, ObjectId idOfInterest)
        {
            if (UpdateMode != EventUpdateMode.UserMode)
                return;

            try
            {
                UpdateMode = EventUpdateMode.BuisnessLogicMode;
                action(sender, args, idOfInterest);
            }
            finally
            {
                UpdateMode = EventUpdateMode.UserMode;
                FirePropertyChangedEvent(stPropertyChangeAll);
            }
        }

        /// <summary>
        /// Parameterless form, used by SetLocalAddress.
        /// </summary>
        private void RunMethod(Action action)
        {
            if (UpdateMode != EventUpdateMode.UserMode)
                return;

            try
            {
                UpdateMode = EventUpdateMode.BuisnessLogicMode;
                action();
            }
            finally
            {
                UpdateMode = EventUpdateMode.UserMode;
                FirePropertyChangedEvent(stPropertyChangeAll);
            }
        }

        /// <summary>
        /// Form for SetRemoteAddress with a data object.
        /// </summary>
        private void RunMethod(Action<IWizardDataObject> action, IWizardDataObject dataObject)
        {
            if (UpdateMode != EventUpdateMode.UserMode)
                return;

            try
            {
                UpdateMode = EventUpdateMode.BuisnessLogicMode;
                action(dataObject);
            }
            finally
            {
                UpdateMode = EventUpdateMode.UserMode;
                FirePropertyChangedEvent(stPropertyChangeAll);
            }
        }

        /// <summary>
        /// Generic over the setter's value type so the delegate keeps its declared signature.
        /// Example: SetLocalPort passes T = object with its own command id, and the command
        /// receives three arguments named Action, Value and PropertyAdapter. This method never
        /// invokes action itself; whether the inner setter runs depends on the command the id
        /// resolves to.
        /// </summary>
        private void RunPropertyAdapterCommand<T>(Action<IWizardPropertyAdapterBase, T> action, IWizardPropertyAdapterBase adapter,
                                                  object propertyValue, string commandId)
        {
            if (UpdateMode != EventUpdateMode.UserMode)
                return;

            try
            {
                UpdateMode = EventUpdateMode.BuisnessLogicMode;

                // The processor is loaded by service name through the working context's DlcManager
                // on every call; if the result is not an ICommandProcessor the cast gives null.
                ICommandProcessor cmdProc = m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
                // Returning here still passes through the finally block, so the mode is restored
                // and "All" is raised although nothing ran.
                if (cmdProc == null) 
                    return;

                // The id comes from the calling setter, each of which passes its own.
                ICommand command = cmdProc.CreateCommand(commandId);
                command.Arguments.Add("Action", action);
                command.Arguments.Add("Value", propertyValue);
                command.Arguments.Add("PropertyAdapter", adapter);

                // The finally block runs once Execute returns or throws.
                CommandReturnCodes commandResult = cmdProc.Execute(command).CommandResult.ReturnCode;
            }
            finally
            {
                UpdateMode = EventUpdateMode.UserMode;
                // Listeners are notified after every admitted setter call, whether or not the
                // command succeeded or ran at all.
                FirePropertyChangedEvent(stPropertyChangeAll);
            }
        }

        /// <summary>
        /// Form for database member changes: the four values go unchanged to the inner handler
        /// under the same guard.
        /// </summary>
        private void RunMethod(Action<string, IMember, string, string> action, string csParent, IMember member, string propertyName, string newValue)
        {
            if (UpdateMode != EventUpdateMode.UserMode)
                return;

            try
            {
                UpdateMode = EventUpdateMode.BuisnessLogicMode;
                action(csParent, member, propertyName, newValue);
            }
            finally
            {
                UpdateMode = EventUpdateMode.UserMode;
                FirePropertyChangedEvent(stPropertyChangeAll);
            }
        }
        #endregion

        #region // INotifyPropertyChanged

        /// <summary>
        /// Raised only from the finally blocks of the guarded helpers, always with the name "All";
        /// getters never raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when nobody is subscribed; the sender is this decorator, not the inner
        /// handler or the adapter.
        /// </summary>
        private void FirePropertyChangedEvent(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this,new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
