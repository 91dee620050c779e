namespace Siemens.Welrator.Tech.TechModules.Common
{
  /// <summary>
  /// String ids shared across the modules; changing a value breaks whatever matches on it.
  /// </summary>
  internal static class Constants
  {
    /// <summary>
    /// Id of the services which provides documents of type .dbx.
    /// This service must be loaded and cannot be loaded lazy.
    /// </summary>
    internal const string TechnologicalServiceId = "Siemens.Welrator.PlcLanguages.TechnologicalService.TechnologicalService";

    /// <summary>
    /// Argument for command <c>Application.GotoNavigation</c> which expects a node id
    /// as string. The navigation claim of that node gets used to find the proper navigator
    /// and the navigation is performed.
    /// </summary>
    internal const string GotoCmdArgumentName = "GotoPropertyName";

    /// <summary>
    /// Key to get the ID of the current GUI language for the texts
    /// </summary>
    public const string GUILanguageSettingId = "_PREDEFINED/LANGUAGE/CURRENT_GUI_LANGUAGE";

    /// <summary>
    /// Commands that will be called remote.
    /// </summary>
    internal static class Commands
    {
      /// <summary>
      /// Command for goto navigation.
      /// Related to <see cref="GotoCmdArgumentName"/>.
      /// </summary>
      internal const string ApplicationGotoNavigation = "Application.GotoNavigation";
      
      /// <summary>
      /// Command to change to the online project.
      /// </summary>
			internal const string ApplicationGoOnline = "Application.GoOnline";

      /// <summary>
      /// Command to change a property of property container using undo.
      /// </summary>
      internal const string CommonSetProperty = "Common.SetProperty";

			/// <summary>
			/// Used by AddNewTOSupport.OpenEditor to open the configuration editor.
			/// </summary>
			internal const string OpenConfiguration = "Tech.Editor.Configuration.Open";
			internal const string OpenCommissioning = "Tech.Editor.Commissioning.Open";
			internal const string OpenDiagnostics = "Tech.Editor.Diagnostics.Open";
    }

		internal static class GenericBrowser
		{
			public const string ProjectNavigator = "ProjectNavigator";
			public const string ProjectNavigatorFullMode = "ProjectNavigatorFullMode";
		}

		/// <summary>
		/// Constants for all property-like xml entries in a file
		/// </summary>
		internal static class Keys
    {
			/// <summary>
			/// PropertyContainer
			/// </summary>
			private const string PropertiesName = "Properties"; 

			internal const string Configuration = "Configuration";
			internal const string Commissioning = "Commissioning";
			internal const string Diagnostics = "Diagnostics";

			internal const string Compile = "Compile";

			/// <summary>
			/// Composed names, for example "Configuration" + "Properties" gives
			/// "ConfigurationProperties".
			/// </summary>
			internal const string ConfigurationPropertiesName = Configuration + PropertiesName;
			internal const string CommissioningPropertiesName = Commissioning + PropertiesName;
			internal const string DiagnosticsPropertiesName = Diagnostics + PropertiesName;

			internal const string CompileProperties = Compile + PropertiesName;

			/// <summary>
			/// ConfigurationProperties
			/// </summary>
			internal const string OfflineConfigurationPropertiesPath = ConfigurationPropertiesName + "\\Offline" + PropertiesName; 
			/// <summary>
			/// The offline path joins names with a backslash:
			/// "ConfigurationProperties\OfflineProperties".
			/// </summary>
			internal const string OfflinePropertiesName = "OfflineProperties";
			internal const string OnlinePropertiesName = "OnlineProperties";

			internal const string TechnologicalObject = "TechnologicalObject";
		}

    internal static class PropertyTypes
    {
    	/// <summary>
    	/// The leading '?' is part of the id, so these names are kept distinct from plain property
    	/// names.
    	/// </summary>
    	internal const string Label = "?Label";
			internal const string ReadOnly = "?ReadOnly";
		}
  }
}
