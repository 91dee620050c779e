using Siemens.Welrator.Evvaza.Communications._Constants;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// Names the language-editor supports use for the property page: the layout folder, the attributes
    /// of the validation managers, the wizard callbacks and the CONNECT parameter.
    /// </summary>
    internal static class WizardNames
    {
        /// <summary>The folder below Meta that holds the property-page layouts (as the other supports spell it).</summary>
        internal const string FRAMEAPPLICATIONPROPERTYEDITOR = "FrameApplicationPropertyEditor";

        internal const string ATTRIBUTECONNTIONSTATUS = "ATTRIBUTECONNTIONSTATUS";

        internal const string ATTRIBUTEVALIDATION = "ATTRIBUTEVALIDATION";

        internal const string CALLBACKSHOWMINICONNTABLE = "CALLBACKSHOWMINICONNTABLE";

        internal const string CALLBACKCOMMOVERVIEW = "CALLBACKCOMMOVERVIEW";

        internal const string CALLBACKCHANGELABEL = "CALLBACKCHANGELABEL";

        /// <summary>The CONNECT parameter of the instruction.</summary>
        internal const string PARAMETERCONNECT = WizardStringConstants.TCON_CONNECT;
    }
}
