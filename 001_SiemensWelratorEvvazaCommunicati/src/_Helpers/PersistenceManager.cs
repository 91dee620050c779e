/*
 * Loads and stores the wizard connection list kept in a target's OUCWizardConnections attribute.
 * GetConnectionDataList reads the attribute from the target's persistent expando data and uses
 * NeedResubstitutedString to decide whether the text must be resolved. Outside an undo context it
 * then runs a full or partial unsubstitute command, parses the result and keeps only the target's
 * own entries. SaveConnectionDataList drops entries whose local SDT DB no longer resolves,
 * serializes the rest and writes them through a command.
 * RemoveReplacementDbsFromConnectionDataLists applies that filter to one or two targets by reading
 * and saving each list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Model;



namespace Siemens.Welrator.Evvaza.Communications._Helpers
{
    /// <summary>
    ///  Loads and saves the communication wizard connection data of a target.
    /// </summary>
    internal static class PersistenceManager
    {
        #region Fields

        /// <summary>
        /// Name of the attribute that holds the serialized list; also used as the name of the
        /// command argument that carries the input text.
        /// </summary>
        private const string AttOucWizardConnections = "OUCWizardConnections";

        #endregion
        #region Methods

       

        /// <summary>
        /// No entry is removed here directly. Each list is read and saved again, and the save step
        /// drops entries whose LocalSdtDBId no longer resolves to an object. The remote target is
        /// optional.
        /// </summary>
        internal static void RemoveReplacementDbsFromConnectionDataLists(object service, ICoreObject localTarget,
            ICoreObject remoteTarget)
        {
            ConnectionDataList cdlLocal = GetConnectionDataList(localTarget);
            SaveConnectionDataList(cdlLocal, service, localTarget);
            if (remoteTarget == null)
            {
                return;
            }
            ConnectionDataList cdlRemote = GetConnectionDataList(remoteTarget);
            SaveConnectionDataList(cdlRemote, service, remoteTarget);
        }

        /// <summary>
        /// Classifies the stored text. Flag 0 with false means the text is empty, or every entry
        /// names a remote target that is empty, Unspecific, Broadcast, Multicast, Nullable or
        /// matches the brace pattern. Flag 1 with true means there is text but no ConnectionData
        /// entries, as with upload-layout text. Flag 2 with true means at least one entry names
        /// some other remote target.
        /// </summary>
        internal static bool NeedResubstitutedString(string oucWizardConnections, out int substituteFlag)
        {
            if (string.IsNullOrEmpty(oucWizardConnections))
            {
                substituteFlag = 0;
                return false;
            }

            // A null target skips the compatibility lookup; this list is used only for parsing.
            ConnectionDataList cdl = new ConnectionDataList(null, oucWizardConnections);
            if (cdl.Count == 0)
            {
                substituteFlag = 1;
                return true;
            }


            // Matches a brace-enclosed id such as {1234567-0001}: one or more runs of seven
            // digits, hyphens, then at least four digits. IsMatch searches, so the pattern may
            // appear anywhere in the id.
            Regex regEx = new Regex("(\\{){1}([0-9]{7})+\\-+([0-9]{4,})(\\}){1}");
            foreach (ConnectionData connectionData in cdl)
            {
                if (connectionData.RemoteTargetId.Length == 0 ||
                    connectionData.RemoteTargetId == WizardControllerTargetType.Unspecific.ToString() ||
                    connectionData.RemoteTargetId == WizardControllerTargetType.Broadcast.ToString() ||
                    connectionData.RemoteTargetId == WizardControllerTargetType.Multicast.ToString() ||
                    connectionData.RemoteTargetId == "Nullable" || regEx.IsMatch(connectionData.RemoteTargetId))
                {
                    continue;
                }
                // The first entry outside the allowed set decides the result; later entries are
                // not checked.
                substituteFlag = 2;
                return true;
            }

            //  Need not resubstitute
            substituteFlag = 0;
            return false;
        }

        /// <summary>
        /// Resubstitute conneciton data list info, after paste or compare,  replace redundent CPU id to null id which is 
        /// replace substitute configuration info with actual object id. So that configuration info of current CPU can be ported correctly.
        /// </summary>
        /// <param name="localTarget">Current Target to which oucWizardConnections belongs.</param>
        /// <param name="workingContext">Current working context .</param>
        /// <param name="oucWizardConnections">Original setting string.</param>
        /// <param name="reSubstString">After resubstitute setting string</param>
        /// <returns>Is resubstitute process successful.</returns>
        internal static bool ResubstituteString(ICoreObject localTarget, IWorkingContext workingContext, string oucWizardConnections, out string reSubstString)
        {
            // Set before any return, so callers get an empty string on every failure path.
            reSubstString = string.Empty;

            if (string.IsNullOrEmpty(oucWizardConnections))
            {
                return false;
            }
            if (workingContext == null)
            {
                return false;
            }
            ICommandProcessor cmdProc = null;
            // The connector service is loaded by name as the command target. The command processor
            // is loaded only when that succeeds, and if either is missing the method returns
            // false.
            ICommandTarget unSubstitudeLoadListCmdTarget = workingContext.DlcManager.Load("Siemens.Welrator.Evvaza.Communications.OUCWizard.OUCConnectorServiceTCON") as ICommandTarget;
            if (unSubstitudeLoadListCmdTarget != null)
            {
                cmdProc = workingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
            }
            if (cmdProc == null)
            {
                return false;
            }
            // The command gets the target, the stored text and SaveAttribute true. After a
            // successful run, the result is read back from the OUCWizardSubstituteConnections
            // argument of the same command object.
            ICommand unSubstitudeLoadListCmd = cmdProc.CreateCommand("OUCWiz.UnSubstituteLoadList");
            IList cmdObjects = new ArrayList();
            unSubstitudeLoadListCmd.Arguments.Add("Plc", localTarget);  
            unSubstitudeLoadListCmd.Arguments.Add(AttOucWizardConnections, oucWizardConnections);
            unSubstitudeLoadListCmd.Arguments.Add("SaveAttribute", true);
            unSubstitudeLoadListCmd.CommandObjects = cmdObjects;
            unSubstitudeLoadListCmd.CommandTarget = unSubstitudeLoadListCmdTarget;

            // Execute command synchronously
            ICommandResult cmdResult = cmdProc.Execute(unSubstitudeLoadListCmd);

            // Set the return value
            if (cmdResult.CommandResult.ReturnCode != CommandReturnCodes.Successful)
            {
                return false;
            }

            // A successful run that leaves this argument unset still returns false.
            object resubstituteString = unSubstitudeLoadListCmd.Arguments["OUCWizardSubstituteConnections"];

            if (resubstituteString == null)
            {
                return false;
            }

            reSubstString = resubstituteString.ToString();
            return true;
        }

        /// <summary>
        /// Same flow as ResubstituteString, but it issues OUCWiz.PartlyUnSubstituteLoadList and
        /// sets no command objects; GetConnectionDataList uses it for flag 2.
        /// </summary>
        private static bool PartiallyResubstituteString(ICoreObject localTarget, IWorkingContext workingContext, string oucWizardConnections, out string reSubstString)
        {
            reSubstString = string.Empty;

            if (string.IsNullOrEmpty(oucWizardConnections) || workingContext == null)
            {
                return false;
            }
            ICommandProcessor cmdProc = null;
            ICommandTarget partlyUnSubstitudeLoadListCmdTarget = workingContext.DlcManager.Load("Siemens.Welrator.Evvaza.Communications.OUCWizard.OUCConnectorServiceTCON") as ICommandTarget;
            if (partlyUnSubstitudeLoadListCmdTarget != null)
            {
                cmdProc = workingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
            }
            if (cmdProc == null)
            {
                return false;
            }
            ICommand partlyUnSubstitudeLoadListCmd = cmdProc.CreateCommand("OUCWiz.PartlyUnSubstituteLoadList");
            partlyUnSubstitudeLoadListCmd.Arguments.Add("Plc", localTarget);
            partlyUnSubstitudeLoadListCmd.Arguments.Add(AttOucWizardConnections, oucWizardConnections);
            partlyUnSubstitudeLoadListCmd.Arguments.Add("SaveAttribute", true);
            partlyUnSubstitudeLoadListCmd.CommandTarget = partlyUnSubstitudeLoadListCmdTarget;

            // Execute command synchronously
            ICommandResult cmdResult = cmdProc.Execute(partlyUnSubstitudeLoadListCmd);

            // Set the return value
            if (cmdResult.CommandResult.ReturnCode != CommandReturnCodes.Successful)
            {
                return false;
            }

            object resubstituteString = partlyUnSubstitudeLoadListCmd.Arguments["OUCWizardSubstituteConnections"];
            if (resubstituteString == null)
            {
                return false;
            }

            reSubstString = resubstituteString.ToString();
            return true;
        }

        /// <summary>
        /// localTarget must be non-null and its Context must be an IDlc, because both are used
        /// without checks. A missing or empty attribute gives an empty list bound to the target.
        /// </summary>
        internal static ConnectionDataList GetConnectionDataList(ICoreObject localTarget)
        {
            string oucWizardConnections = string.Empty;
            IGenericAttributeSet expandoData = localTarget.GetAttributeSet(typeof(IPersistentExpandoData), false) as IGenericAttributeSet;
            object oucWizardConnectionsRaw = expandoData != null ? expandoData.GetAttribute(AttOucWizardConnections) : null;
            if (oucWizardConnectionsRaw != null)
            {
                oucWizardConnections = oucWizardConnectionsRaw.ToString();
            }

            if (oucWizardConnections.Length == 0)
            {
                return new ConnectionDataList(localTarget);
            }

            int unSubstFlag;
            bool needResubstitutedString = NeedResubstitutedString(oucWizardConnections, out unSubstFlag);
            IWorkingContext workingContext = ((IDlc)localTarget.Context).WorkingContext;
            // In an undo context the stored text is parsed as it is, without running either
            // command.
            if (needResubstitutedString && WizardUtilities.IsUndoContextStatic(workingContext))
            {
                needResubstitutedString = false;
            }

            if (needResubstitutedString)
            {
                string reSubstString;

                //  Compatibility for the case where patterns are known by value, 
                //  in this case no substituteExpressions are present.
                if (unSubstFlag == 1)
                {
                    // If the command fails, the original text is parsed instead.
                    if (ResubstituteString(localTarget, workingContext, oucWizardConnections, out reSubstString))
                    {
                        oucWizardConnections = reSubstString;

                    }
                }
                else if (unSubstFlag == 2)  // Couple resubstitute options
                {
                    // Get the partly resubstituted string;
                    if (PartiallyResubstituteString(localTarget, workingContext, oucWizardConnections, out reSubstString))
                    {
                        oucWizardConnections = reSubstString;
                    }
                }
            }

            // Parsing follows the ConnectionDataList rules, so text in the upload layout still
            // gives an empty list here.
            ConnectionDataList connectionDataListTotal = new ConnectionDataList(localTarget, oucWizardConnections);
            if (connectionDataListTotal.Count == 0)
            {
                return connectionDataListTotal;
            }
            ConnectionDataList connectionDataList = new ConnectionDataList(localTarget);
            // Keeps only entries whose LocalTargetId equals the target's id text. Entries without
            // a local target id, such as XML entries lacking that attribute, are dropped.
            string localTargetName = localTarget.Id.ToString();
            foreach (ConnectionData cd in connectionDataListTotal)
            {
                if (cd.LocalTargetId == localTargetName)
                {
                    connectionDataList.Add(cd);
                }
            }
            return connectionDataList;
        }
        
        /// <summary>
        /// Writes nothing unless service is an ITService with a basics facade and a command
        /// processor can be loaded.
        /// </summary>
        internal static void SaveConnectionDataList(ConnectionDataList list, object service,ICoreObject localTarget)
        {
            if (list == null || service == null)
            {
                return;
            }
            ITService svc = service as ITService  ;
            if (svc == null)
            {
                return;
            }
            IEvvazaBasicsFacade basicsFacade = svc.EvvazaBasicsFacade;
            IWorkingContext workingContext = svc.WorkingContext;
            
            
            if (basicsFacade == null)
            {
                return;
            }

            // Keeps only entries whose LocalSdtDBId parses to an ObjectId that the target's
            // context can find. It then serializes them in the format set by the target's
            // compatibility version.
            string valueToSet = new ConnectionDataList(localTarget, list.Where((cd) =>
            {
                return localTarget.Context.LookupInstance(ObjectId.Parse(cd.LocalSdtDBId)) != null;
            })).ToString();

            // When the given list is empty, nothing is written and the stored attribute keeps
            // its previous value.
            if (string.IsNullOrEmpty(valueToSet) && list.Count == 0)
            {
                return;
            }

            // If the given list has entries but none pass the filter, valueToSet is empty and the
            // attribute is overwritten with an empty string.
            IConfigBase targetCfgObj = basicsFacade.GetConfigObject(localTarget);
            ICommandProcessor cmdProc = workingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor")
                as ICommandProcessor;

            if (cmdProc == null)
            {
                return;
            }

            ICommand setOuCWizardConnectionsCmd = cmdProc.CreateCommand("OUCWiz.SetAttributeWithCommand");
            setOuCWizardConnectionsCmd.Arguments.Add("Plc", targetCfgObj);
            setOuCWizardConnectionsCmd.Arguments.Add("Attribute", AttOucWizardConnections);
            setOuCWizardConnectionsCmd.Arguments.Add("Value", valueToSet);
            setOuCWizardConnectionsCmd.Arguments.Add("RequiresInputValidation", false);
            // The set-attribute command runs synchronously through the command processor, with the
            // service's connector service as its target.
            setOuCWizardConnectionsCmd.CommandTarget = (ICommandTarget)svc.ConnectorService;

            cmdProc.Execute(setOuCWizardConnectionsCmd);
        }

  

        #endregion
    }
}
