/*
 * Maps technology object type names to WelratorInterfaceNodeTypes values through a static
 * dictionary built from a private name array, and returns NotSpecified for any name it does not
 * know. The array property is declared before the dictionary, and static initializers run in
 * textual order, so the nineteen names exist when the dictionary reads them by index; reordering
 * the declarations would make type initialization fail. Each index pairs with one enum value, so
 * inserting a name into the array without updating the indexes shifts every later mapping.
 */
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    /// <summary>
    /// Provides a mapping of technology object type names and CoreXml welrator names.
    /// </summary>
    internal class TechnologyObjects
    {
        /// <summary>
        /// An array containing names of all technology objects
        /// </summary>
        private static string[] TechnologyObjectNames { get; } = new string[]
        {
            "TO_IDENT",

            "TO_SpeedAxis",

            "TO_PositioningAxis",

            "TO_SynchronousAxis",

            "TO_ExternalEncoder",

            "TO_OutputCam",

            "TO_CamTrack",

            "TO_MeasuringInput",

            "TO_Cam",

            "TO_Kinematics",

            "PID_Compact",

            "PID_3Step",

            "PID_Temp",

            "CONT_C",

            "CONT_S",

            "TCONT_CP",

            "TCONT_S",

            "High_Speed_Counter",

            "SSI_Absolute_Encoder"
        };
    
        /// <summary>
        /// A dictionary of technology object names and Core type Ids.  
        /// </summary>
        private static readonly Dictionary<string, WelratorInterfaceNodeTypes>
            TechnologyObjectNodes = new Dictionary<string, WelratorInterfaceNodeTypes>()
        {
                { TechnologyObjectNames[0], WelratorInterfaceNodeTypes.TECH_TO_IDENT },
                { TechnologyObjectNames[1], WelratorInterfaceNodeTypes.TECH_TO_SpeedAxis },
                { TechnologyObjectNames[2], WelratorInterfaceNodeTypes.TECH_TO_PositioningAxis },
                { TechnologyObjectNames[3], WelratorInterfaceNodeTypes.TECH_TO_SynchronousAxis },
                { TechnologyObjectNames[4], WelratorInterfaceNodeTypes.TECH_TO_ExternalEncoder },
                { TechnologyObjectNames[5], WelratorInterfaceNodeTypes.TECH_TO_OutputCam},
                { TechnologyObjectNames[6], WelratorInterfaceNodeTypes.TECH_TO_CamTrack},
                { TechnologyObjectNames[7], WelratorInterfaceNodeTypes.TECH_TO_MeasuringInput},
                { TechnologyObjectNames[8], WelratorInterfaceNodeTypes.TECH_TO_Cam},
                { TechnologyObjectNames[9], WelratorInterfaceNodeTypes.TECH_TO_Kinematics},
                { TechnologyObjectNames[10], WelratorInterfaceNodeTypes.TECH_PID_Compact},
                { TechnologyObjectNames[11], WelratorInterfaceNodeTypes.TECH_PID_3Step},
                { TechnologyObjectNames[12], WelratorInterfaceNodeTypes.TECH_PID_Temp},
                { TechnologyObjectNames[13], WelratorInterfaceNodeTypes.TECH_CONT_C},
                { TechnologyObjectNames[14], WelratorInterfaceNodeTypes.TECH_CONT_S},
                { TechnologyObjectNames[15], WelratorInterfaceNodeTypes.TECH_TCONT_CP},
                { TechnologyObjectNames[16], WelratorInterfaceNodeTypes.TECH_TCONT_S},
                { TechnologyObjectNames[17], WelratorInterfaceNodeTypes.TECH_High_Speed_Counter},
                { TechnologyObjectNames[18], WelratorInterfaceNodeTypes.TECH_SSI_Absolute_Encoder}
        };

        public static bool HasObject(string name)
        {
            // Exact, case-sensitive key test with the default string comparer: "TO_Cam" is found,
            // "to_cam" is not; a null name makes ContainsKey throw ArgumentNullException.
            return TechnologyObjectNodes.ContainsKey(name);
        }

        public static WelratorInterfaceNodeTypes GetNodeType(string name)
        {
            // Tests with HasObject before indexing, so a lookup never throws KeyNotFoundException:
            // "PID_Temp" gives TECH_PID_Temp, and an unknown name gives NotSpecified.
            return HasObject(name)
                ? TechnologyObjectNodes[name]
                : WelratorInterfaceNodeTypes.NotSpecified;
        }
    }
}
