using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
    internal static class NewServerInterfaceDialogConstants
    {
        /// <summary>
        /// These are constants so they can be used as case labels in
        /// ServerInterfaceIconButton.GetResource.
        /// </summary>
        public const string s_TypeCompanionSpecification = "TypeCompanionSpecification";
        public const string s_TypeWelratorInterface = "TypeWelratorInterface";

        /// <summary>
        ///     Names of the IconButtons
        /// </summary>
        private const string s_IconicButtonCS = "iconicButtonCS";

        private const string s_IconicButtonSI = "iconicButtonSI";

        /// <summary>
        ///     Texts for the IconButtons in the order as denoted by the name list
        /// </summary>
        private const string s_NewServerInterfaceDialogCompanionSpec = "NewServerInterfaceDialog_CompanionSpec";

        private const string s_NewServerInterfaceDialogWelratorInterface = "NewServerInterfaceDialog_WelratorInterface";

        /// <summary>
        /// The names of the icon buttons
        /// </summary>
        public static string[] IconButtonsNames { get; } = { s_IconicButtonCS, s_IconicButtonSI };

        /// <summary>
        ///     Array interface types
        /// </summary>
        public static string[] InterfaceTypes { get; } =
        {
            s_TypeCompanionSpecification,
            s_TypeWelratorInterface
        };

        /// <summary>
        /// Derived from InterfaceTypes, so these equal the constant strings above as long as the
        /// array order is kept.
        /// </summary>
        public static string TypeCompanionSpecification { get; } = InterfaceTypes[0];
        public static string TypeWelratorInterface { get; } = InterfaceTypes[1];

        /// <summary>
        /// The names of the panles that belongs to the icon buttons
        /// </summary>
        public static Dictionary<string, string> PanelName { get; } = new Dictionary<string, string>
        {
            { IconButtonsNames[0], InterfaceTypes[0] },
            { IconButtonsNames[1], InterfaceTypes[1] }
        };

        /// <summary>
        /// Maps a panel name to its interface type; companion specification is Standard, the vendor
        /// interface is Advanced.
        /// </summary>
        public static Dictionary<string, ServerInterfaceTypes> ServerInterfaceTypesDict { get; } =
            new Dictionary<string, ServerInterfaceTypes>
            {
                { InterfaceTypes[0], ServerInterfaceTypes.Standard },
                { InterfaceTypes[1], ServerInterfaceTypes.Advanced }
            };

        /// <summary>
        /// Dictionary of the IconButtons with a MultiLanguageString
        /// </summary>
        public static Dictionary<string, MultiLanguageString> IconButtonTexts { get; } =
            new Dictionary<string, MultiLanguageString>
            {
                { IconButtonsNames[0], new MultiLanguageString(s_NewServerInterfaceDialogCompanionSpec, typeof(Resources.BusinessLogic)) },
                { IconButtonsNames[1], new MultiLanguageString(s_NewServerInterfaceDialogWelratorInterface, typeof(Resources.BusinessLogic)) }
            };
    }
}
