namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools
{
    using System;
    using System.Globalization;
    using Siemens.Automation.Basics;
    using Siemens.Automation.CommonServices;
    using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;

    /// <summary>
    /// FeedbackService class
    /// </summary>
    internal static class FeedbackService
    {
        /// <summary>
        /// Identifiers of the feedback messages.
        /// </summary>
        internal static class Messages
        {
            /// <summary>
            /// String ModuleForcedToBeEqualToOutputModuleID
            /// </summary>
            public const string InputModuleForcedToBeEqualToOutputModule = "FEEDBACK_ID_InputModuleTypeChangedMessage2";

            /// <summary>
            /// String ModuleForcedToBeEqualToInputModuleID
            /// </summary>
            public const string OutputModuleForcedToBeEqualToInputModule = "FEEDBACK_ID_OutputModuleTypeChangedMessage2";

            /// <summary>
            /// String ModuleForcedToBeDefaultDifferentID
            /// </summary>
            public const string ModuleForcedToBeDefaultDifferent = "FEEDBACK_ID_ModuleTypeChangedMessage";

            /// <summary>
            /// String ChangeToManualControlID
            /// </summary>
            public const string ChangeToManualControl = "FEEDBACK_ID_QUESTION_CONTROLPANEL_TAKEMANUALCONTROL";

            /// <summary>
            /// String NoChangeOnEncoderValuesID
            /// </summary>
            public const string NoChangeOnEncoderValues = "FEEDBACK_ID_NoEncoderChanges";

            /// <summary>
            /// String NoChangeOnEncoderValuesVelocityTestID
            /// </summary>
            public const string NoChangeOnEncoderValuesVelocityTest = "FEEDBACK_ID_NoEncoderChangesVelocityTest";

            /// <summary>
            /// String WiringTestSuccesfulID
            /// </summary>
            public const string WiringTestSuccesful = "FEEDBACK_ID_WiringTestResultYESMessage";

            /// <summary>
            /// String VelocityTestSuccesfulID
            /// </summary>
            public const string VelocityTestSuccesful = "FEEDBACK_ID_VelocityTestResultYESMessage";

            /// <summary>
            /// String DistanceTestSuccesfulID
            /// </summary>
            public const string DistanceTestSuccesful = "FEEDBACK_ID_DistanceTestResultMessage";

            /// <summary>
            /// String WiringTestNonSuccesfulID
            /// </summary>
            public const string WiringTestNonSuccesful = "FEEDBACK_ID_WiringTestResultNOMessage";

            /// <summary>
            /// String HomingTestSuccesfulID
            /// </summary>
            public const string HomingTestSuccesful = "FEEDBACK_ID_ReferenceAxisMessage";

            /// <summary>
            /// String HomingTestAdditionalID
            /// </summary>
            public const string HomingTestAdditional = "FEEDBACK_ID_ReferenceAxisAdditionalMessage";

            /// <summary>
            /// String CommissioningNotSupportedID
            /// </summary>
            public const string CommissioningNotSupported = "FEEDBACK_ID_ComissioningNotSupportedForOutputModuleType";
        }

        /// <summary>
        /// Shows a feedback message through the feedback service.
        /// </summary>
        /// <param name="messageId">Type of parameter is string, the identifier of the message</param>
        /// <param name="title">Type of parameter is string</param>
        /// <param name="displayStrategy">Type of parameter is DisplayStrategy</param>
        /// <param name="messageCellParameters">Type of parameter is MessageCellParameters</param>
        /// <returns>ConfirmationResult</returns>
        internal static Siemens.Automation.CommonServices.ConfirmationResult ShowFeedbackMessage(string messageId, string title, DisplayStrategy displayStrategy, MessageCellParameters messageCellParameters = null)
        {
            // Stays null when the feedback service cannot be loaded, so the caller then gets
            // ConfirmationResult.Nothing instead of an exception.
            IMessageCell messageCell = null;
            // The service is loaded by name through the DLC manager on every call; the cast throws
            // if the loaded object is not an IFeedbackService.
            var feedbackService = (IFeedbackService)WorkingContext.ApplicationWorkingContextInBusinessLogic.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService");
            if (feedbackService != null)
            {
                // The title is set on the shared default context before logging, so it applies to
                // this message and stays until the next call overwrites it.
                feedbackService.DefaultContext.TitleMultiLanguageString = MlsEnclose.ToMls(title, typeof(FeedbacRessources));
                // All messages are logged under the same category, and only the message identifier
                // tells them apart.
                messageCell = feedbackService.DefaultContext.Log("TechFuncEMCFeedback", messageId, displayStrategy, messageCellParameters);
            }

            // Covers both a missing service and a Log call that returned no cell.
            if (messageCell == null)
            {
                return Siemens.Automation.CommonServices.ConfirmationResult.Nothing;
            }

            return messageCell.ConfirmationResult;
        }
    }

    /// <summary>
    /// Holds attributes of module.
    /// </summary>
    /// <remarks>Object of this class are used as keys in the module attribute dictionary.</remarks>
    public struct ModuleAttributes
    {
        /// <summary>
        /// S7-analog-value indicating minimal and maximal value for module.
        /// </summary>
        internal uint s7analogVal;

        /// <summary>
        /// DataAddres to be displayed in the electronic Technological Object plate.
        /// </summary>
        internal string dataAddress;

        /// <summary>
        /// Get hashcode of the ModuleAttributes object.
        /// </summary>
        /// <returns>Int containing hashcode of the ModuleAttributes object.</returns>
        public override int GetHashCode()
        {
            // Combines the two fields with the usual 17/23 scheme, so values that are equal under
            // Equals get equal hash codes, as the dictionary key use requires.
            int hash = 17;
            hash = (hash * 23) + s7analogVal.GetHashCode();
            // A null address adds 0, which keeps the hash defined for a default-constructed
            // struct.
            hash = (hash * 23) + (dataAddress == null ? 0 : dataAddress.GetHashCode());
            return hash;
        }

        /// <summary>
        /// Check if is this and other object the same.
        /// </summary>
        /// <param name="obj">The other ModuleAttributes object</param>
        /// <returns>True in case both are same, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Rejects null, boxed values of other types and anything that is not a
            // ModuleAttributes, so the cast below cannot fail.
            if ((obj == null) || (this.GetType() != obj.GetType()) || !(obj is ModuleAttributes))
            {
                return false;
            }

            var other = (ModuleAttributes)obj;
            // Compares the address with ordinal, case-sensitive string equality; two null
            // addresses count as equal.
            return this.s7analogVal == other.s7analogVal && string.Equals(this.dataAddress, other.dataAddress);
        }

        /// <summary>
        /// Check if the both Module Attributes are equal.
        /// </summary>
        /// <param name="ma1">The first ModuleAttributes.</param>
        /// <param name="ma2">The second ModuleAttributes.</param>
        /// <returns>True in case they are equal, false otherwise.</returns>
        public static bool operator ==(ModuleAttributes ma1, ModuleAttributes ma2)
        {
            return ma1.Equals(ma2);
        }

        /// <summary>
        /// Check if the both Module Attributes are not equal.
        /// </summary>
        /// <param name="ma1">The first ModuleAttributes.</param>
        /// <param name="ma2">The second ModuleAttributes.</param>
        /// <returns>True in case they are not equal, false otherwise.</returns>
        public static bool operator !=(ModuleAttributes ma1, ModuleAttributes ma2)
        {
            return !ma1.Equals(ma2);
        }
    }

    /// <summary>
    /// Class holds technology names and module information required for main instance DB.
    /// </summary>
    internal static class ModuleInfo
    {
        /// <summary>
        /// Returns module ID string (%ID...).
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <returns>Module ID string with value.</returns> 
        private static string GetInputDataAddress(uint value)
        {
            // Uses the invariant culture so the number never picks up locale-specific formatting.
            return "%ID" + value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns module QW string (%QW...).
        /// </summary>
        /// <param name="value">Output value.</param>
        /// <returns>Module QW string with value.</returns> 
        private static string GetOutputDataAddress(uint value)
        {
            return "%QW" + value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns input module attributes.
        /// </summary>
        /// <param name="moduleName">InputAddressModuleName from DB number 3/4.</param>
        /// <param name="inputAddress">InputAddress from technological object.</param>
        /// <param name="channelNr">ChannelNr from technological object.</param>
        /// <returns>Input module attributes.</returns>
        internal static ModuleAttributes GetInputModulAttributes(string moduleName, short inputAddress, short channelNr)
        {
            // Unknown module names fall through the switch and return this default, with
            // s7analogVal 0 and a null dataAddress.
            ModuleAttributes moduleAttributes = new ModuleAttributes();

            // The names include their single quotes, so the cases only match names passed in
            // quoted form.
            switch (moduleName)
            {
                case "'FM350-1'":
                case "'FM450-1'":
                    moduleAttributes.s7analogVal = uint.MaxValue;
                    // Channels are 32 bytes apart after a 4-byte offset; for example, address 256
                    // and channel 1 give 256 + 4 + 32 = 292, so %ID292.
                    moduleAttributes.dataAddress = GetInputDataAddress((uint)(inputAddress + 4) + ((uint)channelNr * 32));
                    break;
                case "'ET200S 1SSI'":
                    moduleAttributes.s7analogVal = 33554431;
                    moduleAttributes.dataAddress = GetInputDataAddress((uint)(inputAddress));
                    break;
                case "'Encoder with DP'":
                    moduleAttributes.s7analogVal = 16777215;
                    moduleAttributes.dataAddress = GetInputDataAddress((uint)(inputAddress));
                    break;
                case "'SM338'":
                    moduleAttributes.s7analogVal = 33554431;
                    // Channels are 4 bytes apart with no offset; for example, address 300 and
                    // channel 2 give %ID308.
                    moduleAttributes.dataAddress = GetInputDataAddress((uint)(inputAddress + (uint)channelNr * 4));
                    break;
                case "'ET200S 1Count'":
                    moduleAttributes.s7analogVal = uint.MaxValue;
                    moduleAttributes.dataAddress = GetInputDataAddress((uint)(inputAddress));
                    break;
                case "'CPU 314C'":
                    moduleAttributes.s7analogVal = uint.MaxValue;
                    moduleAttributes.dataAddress = GetInputDataAddress((uint)(inputAddress + (uint)channelNr * 4));
                    break;
                case "'IM 178-4'":
                    moduleAttributes.s7analogVal = uint.MaxValue;
                    // Channels are 12 bytes apart after a 4-byte offset; for example, address 100
                    // and channel 1 give %ID116.
                    moduleAttributes.dataAddress = GetInputDataAddress((uint)(inputAddress + 4) + ((uint)channelNr * 12));
                    break;
            }

            return moduleAttributes;
        }

        /// <summary>
        /// Returns output module attributes.
        /// </summary>
        /// <param name="moduleName">OutputAddressModuleName from DB number 3/4.</param>
        /// <param name="outputAddress">OutputAddress from technological object.</param>
        /// <param name="ChannelNr">ChannelNr from technological object.</param>
        /// <returns>Output module attributes.</returns>
        internal static ModuleAttributes GetOutputModuleAttributes(string moduleName, short outputAddress, short ChannelNr)
        {
            // Unknown module names return this default, with s7analogVal 0 and a null dataAddress.
            ModuleAttributes moduleAttributes = new ModuleAttributes();

            switch (moduleName)
            {
                case "'SM332'":
                case "'SM432'":
                case "'ET200S 2AO U'":
                case "'CPU 314C'":
                    moduleAttributes.s7analogVal = 27648;
                    // Channels are 2 bytes (one word) apart; for example, address 256 and channel
                    // 3 give %QW262.
                    moduleAttributes.dataAddress = GetOutputDataAddress((uint)(outputAddress + (uint)ChannelNr * 2));
                    break;
                case "'Micromaster DP'":
                    moduleAttributes.s7analogVal = 16384;
                    // The channel number is ignored here; the word always sits 2 bytes past the
                    // base, so 256 gives %QW258.
                    moduleAttributes.dataAddress = GetOutputDataAddress((uint)(outputAddress + 2));
                    break;
                case "'IM 178-4'":
                    moduleAttributes.s7analogVal = 30440;
                    // Channels are 4 bytes apart after a 2-byte offset; for example, address 100
                    // and channel 1 give %QW106.
                    moduleAttributes.dataAddress = GetOutputDataAddress((uint)(outputAddress + 2) + ((uint)ChannelNr * 4));
                    break;
            }

            return moduleAttributes;
        }
    }

    /// <summary>
    /// MlsEnclose class for commom methods.
    /// </summary>
    internal static class MlsEnclose
    {
        /// <summary>
        /// Create tooltip, set Tooltiptext and HelpID
        /// </summary>
        /// <param name="tooltip">Type of parameter is string</param>
        /// <param name="helpID">Type of parameter is string</param>
        /// <param name="type">Type of parameter is Type</param>
        /// <returns>New tooltip, witch all parameters</returns>
		public static Siemens.Welrator.Tech.Framework.UI.ToolTip CreateTooltip(string tooltip, string helpID, Type type)
        {
            return new Siemens.Welrator.Tech.Framework.UI.ToolTip(ToMls(tooltip, type), ToMls(helpID, type));
        }
		
        /// <summary>
        /// Create multilanguage string, using the resource type when one is given
        /// </summary>
        /// <param name="resourceName">Type of parameter is string</param>
        /// <param name="type">Type of parameter is Type, default null</param>
        /// <returns>Multilanguage string of the resource</returns>
		public static MultiLanguageString ToMls(this string resourceName, Type type = null)
        {
            // A null type creates the string without a resource type; any non-null type is passed
            // on as the resource type.
            if (type != null)
            {
                return new MultiLanguageString(resourceName, type);
            }
            else
            {
                return new MultiLanguageString(resourceName);
            }
        }
    }
}
