using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Siemens.Welrator.Lang.Model;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Conversion;
using Siemens.Automation.ObjectFrame.Conversion;
using Siemens.Automation.ObjectFrame.Filter;
using Siemens.Automation.ObjectFrame.Meta;


namespace Siemens.Welrator.Evvaza.Communications.Conversion
{
    /// <summary>
    /// The attribute converter for the wzAttrWizardIds attribut.
    /// </summary>
    internal class OucWizardConnectionsAttributeConverter : OucWizardConnectionsConverterBase
    {
        #region Methods

        /// <summary>
        /// Converts the (value of the) specified attribute.
        /// </summary>
        /// <param name="objectToConvert">The containing core object.</param>
        /// <param name="info">The provided core info.</param>
        /// <param name="support">The provided converter support.</param>
        /// <param name="context">The provided converter context.</param>
        /// <returns>Indicates a successful conversion.</returns>

        #region IAttributeConverter Members
        public override bool Convert(ICoreObject objectToConvert, IConvertInfo info, IConverterSupport support, IConverterContext context)
        {
            if (objectToConvert == null)
                throw new ArgumentNullException("objectToConvert");
            if (info == null)
                throw new ArgumentNullException("info");
            if (support == null)
                throw new ArgumentNullException("support");
            if (context == null)
                throw new ArgumentNullException("context");

            //
            //  This converter does the following:
            //  
            //  1) get the value of the attribute
            //  2) find ObjectIds in the string
            //  3) replace Ids by names
            //  4) set the new attribute value
            //

            // the ids are only replaced before the post hook
            if (info.GetAlreadyPassedHookCycle(objectToConvert) > 0)
                return true;

            // The attribute set and attribute name come from the converter context, not from this
            // class, so one converter can serve any configured attribute.
            string attributeSetName = context["attributeSet"];
            string attributeName = context["attributeName"];

            IAttributeSetInfo attributeSetInfo = objectToConvert.GetObjectType().AttributeSets[attributeSetName];
            // Only expando attribute sets are converted. A set that is missing or belongs to the
            // base type is left as it is and still counts as success.
            if (attributeSetInfo == null || attributeSetInfo.ExpandoType == ExpandoType.None)
            {
                // attribute set is part of base type -> ignore
                return true;
            }

            object oObject = support.GetAttribute(objectToConvert, attributeName, attributeSetInfo.FullName);
            // A missing value is not an error. The object is simply left unchanged.
            if (oObject == null)
            {
                // if value is null, nothing to do
                return true;
            }

            // Replace Ids by Names
            string convertedXmlOucWizardConnections = OucWizardConnectionsAttributeConverter.SubstituteIdsWithNames(objectToConvert, oObject.ToString());

            // set the new value
            support.SetAttribute(objectToConvert, attributeName, attributeSetInfo.FullName, convertedXmlOucWizardConnections);

            return true;
        }
        #endregion // IAttributeConverter Members

        /// <summary>
        /// SubstituteIdsWithNames
        /// </summary>
        /// <param name="objectToConvert"></param>
        /// <param name="oucWizardConnections"></param>
        /// <returns></returns>
        private static string SubstituteIdsWithNames(ICoreObject objectToConvert, string oucWizardConnections)
        {
            // get acccessor to core context (which holds all core objecs loaded so far)
            ICoreContext coreContext = objectToConvert.Context;

            // Every entry is a quoted group of six "|"-separated fields. Text outside such groups
            // is dropped from the result.
            Regex pdaDataExpression = new Regex(SplitterRegexProjectSet);

            // This skips the first 7 characters, the length of the "project" prefix written below.
            // A stored value shorter than 7 characters makes Substring throw
            // ArgumentOutOfRangeException.
            var sourceMatches = from connectionDataMatch in pdaDataExpression.Matches(oucWizardConnections.Substring(7)).Cast<Match>() where connectionDataMatch != null select connectionDataMatch;

            StringBuilder stringBuilder = new StringBuilder();

            // The "project" prefix is written again so that the second pass can skip the same 7
            // characters.
            stringBuilder.Append("project");

            foreach (Match connectionDataMatch in sourceMatches)
            {
                // Group names must match those in SplitterRegexProjectSet. A group that is absent
                // or empty gives "", and the lookup turns that into "".
                string localTargetId = connectionDataMatch.Groups["LocalTargetId"].Value;
                string localTargetName = GetObjectNameById(coreContext, localTargetId);

                string localSdtDbNumber = connectionDataMatch.Groups["LocalSdtDbNumber"].Value;
                string localSdtDbId = connectionDataMatch.Groups["LocalSdtDbId"].Value;

                string localDbName = GetObjectNameById(coreContext, localSdtDbId);

                // An entry is written back only when its local DB name is not null. Entries that
                // are left out are lost once the new value is set.
                if (localDbName != null)
                {
                    string remoteTargetId = connectionDataMatch.Groups["RemoteTargetId"].Value;

                    string remoteTargeName = GetObjectNameById(coreContext, remoteTargetId);

                    string remoteSdtDbNumber = connectionDataMatch.Groups["RemoteSdtDbNumber"].Value;
                    string remoteSdtDbId = connectionDataMatch.Groups["RemoteSdtDbId"].Value;

                    string remoteDbName = GetObjectNameById(coreContext, remoteSdtDbId);

                    // The field order matches the regex, with ids replaced by names. For example,
                    // "PLC_1|3|DB_A|PLC_2|4|DB_B" comes out quoted, and the entries follow one
                    // another with no separator.
                    stringBuilder.AppendFormat("\"{0}|{1}|{2}|{3}|{4}|{5}\"",
                            localTargetName, localSdtDbNumber, localDbName,
                            remoteTargeName, remoteSdtDbNumber, remoteDbName);
                }
            }

            // When nothing matches, the result is just "project". The second pass then finds no
            // entries and only removes the attribute.
            return stringBuilder.ToString();
        }

        /// <summary>
        /// get the name of a core object by its id
        /// </summary>
        /// <param name="coreContext"></param>
        /// <param name="objectId"></param>
        /// <returns></returns>
        private static string GetObjectNameById(ICoreContext coreContext, string objectId)
        {
            // Without a context nothing can be resolved, so every field becomes "".
            if (coreContext == null)
            {
                // an empty string identifies this as "target not found"
                // therefore no conversion is done and the Ids remains
                // this is a fallback if Ids and names can't be resolved
                return string.Empty;
            }

            // Empty fields stay empty, which keeps the six-field shape of the entry.
            if (String.IsNullOrEmpty(objectId))
            {
                return string.Empty;
            }

            ObjectId localTargetIdObject;
            // A value that is not an ObjectId, for example "Broadcast", is returned unchanged. The
            // second pass compares such keywords as text.
            if (!ObjectId.TryParse(objectId, out localTargetIdObject))
            {
                return objectId;
            }

            // find target
            ICoreObject target = FindCoreObjectById(coreContext, localTargetIdObject.ToString());
            // An id that is not loaded in the core context is kept as it is.
            if (target == null)
            {
                // the id itself identifies this as "target not found"
                // therefore no conversion is done and the Ids remains
                // this is a fallback if Ids and names can't be resolved
                return objectId;
            }

            // A target without ICoreAttributes has no name and also gives "".
            ICoreAttributes workstationAttributes = target.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            if (workstationAttributes != null)
            {
                return workstationAttributes.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// finds a core object by its object id
        /// </summary>
        /// <param name="coreContext"></param>
        /// <param name="objectId"></param>
        /// <returns></returns>
        private static ICoreObject FindCoreObjectById(ICoreContext coreContext, string objectId)
        {
            // ObjectId.Parse throws on text it cannot parse. The only caller passes a string
            // produced by an ObjectId that was already parsed.
            return coreContext.LookupInstance(ObjectId.Parse(objectId));
        }
        #endregion // Methods
    } // OucWizardConnectionsAttributeConverter
}
