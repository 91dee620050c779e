namespace Siemens.Welrator.Tech.EasyMotionControl
{
    /// <summary>
    /// Every constant here is a fixed item name in the axis data block, so changing a string breaks
    /// reads and writes of that item even though the code still compiles.
    /// </summary>
    internal static class BlockItemNames
    {
        /// <summary>
        /// Item names of the axis block start with "Ax.", and names in the nested classes extend
        /// that prefix with the nested class name.
        /// </summary>
        internal static class Ax
        {
            /// <summary>
            /// This is the only name in the class without the "Ax." prefix, so it cannot be built
            /// by joining the prefix to a member name.
            /// </summary>
            internal const string Name = "DBName";

            /// <summary>
            /// Sample time
            /// </summary>
            internal const string Sample_T = "Ax.Sample_T";
            /// <summary>
            /// Axis type 
            /// 1..rotary axis 
            /// 2..linear axis 
            /// 
            /// </summary>
            internal const string AxisType = "Ax.AxisType";

            /// <summary>
            /// Encoder type
            /// 1..Incremental encoder
            /// 2..Absolute encoder
            /// </summary>
            internal const string EncoderType = "Ax.EncoderType";

            /// <summary>
            /// Simulation of axis
            /// 0..Axis deactivated
            /// 1..Axis activated
            /// </summary>
            internal const string Sim = "Ax.Sim";

            /// <summary>
            /// Max. axis limit Value
            /// </summary>
            internal const string AxisLimitMax = "Ax.AxisLimitMax";

            /// <summary>
            /// Min. axis limit Value
            /// </summary>
            internal const string AxisLimitMin = "Ax.AxisLimitMin";
            /// <summary>
            /// Maximum velocity of axis
            /// </summary>
            internal const string MaxVelocity = "Ax.MaxVelocity";
            /// <summary>
            /// Max. acceleration of axis
            /// </summary>
            internal const string MaxAcceleration = "Ax.MaxAcceleration";
            /// <summary>
            /// Max. deceleration of axis
            /// </summary>
            internal const string MaxDeceleration = "Ax.MaxDeceleration";
            /// <summary>
            /// Time for target approach monitoring
            /// </summary>
            internal const string MonTimeTargetAppr = "Ax.MonTimeTargetAppr";
            /// <summary>
            /// Position range for target display
            /// </summary>
            internal const string TargetRange = "Ax.TargetRange";
            /// <summary>
            /// Position range for stand-still display
            /// </summary>
            internal const string StandstillRange = "Ax.StandstillRange";

            /// <summary>
            /// Maximum permissible following error
            /// </summary>
            internal const string MaxFollowingDist = "Ax.MaxFollowingDist";
            /// <summary>
            /// 0..Target approach monitoring deactivated
            /// 1..Target approach monitoring shutdown
            /// 2..Target approach monitoring Alarm
            /// </summary>
            internal const string MonitorTargetAppr = "Ax.MonitorTargetAppr";
            /// <summary>
            /// Activation of software limit switch
            /// </summary>
            internal const string SWLimitEnable = "Ax.SWLimitEnable";

            /// <summary>
            /// Control loop gain
            /// </summary>
            internal const string FactorP = "Ax.FactorP";
            /// <summary>
            /// Velocity JOG mode
            /// </summary>
            internal const string ManVelocity = "Ax.ManVelocity";
            /// <summary>
            /// JOG mode activation
            /// If JOG is activated position Nominal will receive the actual value.
            /// If JOG is deactivated an applicable emergency braking will happen.
            /// </summary>
            internal const string ManEnable = "Ax.ManEnable";

            /// <summary>
            /// Emergency deceleration of the axis; a matching configuration error flag is listed as
            /// Err_EmergencyDec.
            /// </summary>
            internal const string EmergencyDec = "Ax.EmergencyDec";
            /// <summary>
            /// Input module address (In): start address
            /// </summary>
            internal const string InputModuleInAddr = "Ax.InputModuleInAddr";
            /// <summary>
            /// Input module address (Out): start address
            /// </summary>
            internal const string InputModuleOutAddr = "Ax.InputModuleOutAddr";

            /// <summary>
            /// Input channel number
            /// </summary>
            internal const string InputChannelNo = "Ax.InputChannelNo";
            /// <summary>
            /// Steps per encoder revolution
            /// </summary>
            internal const string StepsPerRev = "Ax.StepsPerRev";

            /// <summary>
            /// Displacement per encoder revolution
            /// </summary>
            internal const string DisplacementPerRev = "Ax.DisplacementPerRev";

            /// <summary>
            /// Number of encoder revolutions
            /// </summary>
            internal const string NumberRevs = "Ax.NumberRevs";

            /// <summary>
            /// 0..No signflip in display value encoder
            /// 1..Signflip in display value encoder
            /// </summary>
            internal const string PolarityEncoder = "Ax.PolarityEncoder";
            /// <summary>
            /// 1..rotary axis: wraparound the axis is equivalent to a full revolution 
            /// 2..linear axis : maximum absolute position resulting from the number of steps per resolution and the number of resolutions > Range of display encoders
            /// </summary>
            internal const string PositionOffset = "Ax.PositionOffset";

            /// <summary>
            /// Output module address: start address
            /// </summary>
            internal const string OutputModuleOutAddr = "Ax.OutputModuleOutAddr";

            /// <summary>
            /// Output module address: start address
            /// </summary>
            internal const string OutputModuleInAddr = "Ax.OutputModuleInAddr";

            /// <summary>
            /// Output channel number
            /// </summary>
            internal const string OutputChannelNo = "Ax.OutputChannelNo";
            /// <summary>
            /// Drive polarity; its configuration error flag is Err_PolarityDrive.
            /// </summary>
            internal const string PolarityDrive = "Ax.PolarityDrive";
            /// <summary>
            /// Drive input value at maximum velocity; checked through Err_DriveInputAtMaxVel.
            /// </summary>
            internal const string DriveInputAtMaxVel = "Ax.DriveInputAtMaxVel";
            /// <summary>
            /// Offset compensation for the drive output; this item has no configuration error flag
            /// of its own.
            /// </summary>
            internal const string OffsetCompensation = "Ax.OffsetCompensation";
            /// <summary>
            /// Drive input at 100; checked through Err_DriveInputAt100.
            /// </summary>
            internal const string DriveInputAt100 = "Ax.DriveInputAt100";
            /// <summary>
            /// Override
            /// </summary>
            internal const string Override = "Ax.Override";
            /// <summary>
            /// Actual position
            /// </summary>
            internal const string ActPosition = "Ax.ActPosition";
            /// <summary>
            /// Follow-up error
            /// </summary>
            internal const string FollowingDistance = "Ax.FollowingDistance";
            /// <summary>
            /// Remaining distance
            /// </summary>
            internal const string RemainingDistance = "Ax.RemainingDistance";
            /// <summary>
            /// Nominal velocity
            /// </summary>
            internal const string NomVelocity = "Ax.NomVelocity";
            /// <summary>
            /// Actual velocity
            /// </summary>
            internal const string ActVelocity = "Ax.ActVelocity";
            /// <summary>
            /// Axis has been synchronized
            /// </summary>
            internal const string Sync = "Ax.Sync";
            /// <summary>
            /// Axis error
            /// </summary>
            internal const string Error = "Ax.Error";
            /// <summary>
            /// Error acknowledgment
            /// </summary>
            internal const string ErrorAck = "Ax.ErrorAck";
            /// <summary>
            /// Axis status
            /// </summary>

            internal const string AxisState = "Ax.AxisState";
            /// <summary>
            /// encoder incremental value
            /// </summary>
            internal const string EncoderValue = "Ax.EncoderValue";
            /// <summary>
            /// Starting point at the axis
            /// Value of internal ActPosition
            /// </summary>
            internal const string RefPoint = "Ax.RefPoint";
            /// <summary>
            /// calculated velocity is the actual velocity
            /// Value of internal ActVelocity
            /// </summary>
            internal const string OutVelocity = "Ax.OutVelocity";

            /// <summary>
            /// Last nominal values from the previous cycle, kept apart from the live NomVelocity
            /// and from the V-prefixed items below.
            /// </summary>
            internal const string LastNomPosition = "Ax.LastNomPosition";
            internal const string LastNomVelocity = "Ax.LastNomVelocity";
            internal const string LastNomDeceleration = "Ax.LastNomDeceleration";
            /// <summary>
            /// engineering unit
            /// </summary>
            internal const string InternalNomPosition = "Ax.InternalNomPosition";
            /// <summary>
            /// engineering unit
            /// </summary>
            internal const string InternalActPos = "Ax.InternalActPos";
            /// <summary>
            /// Internal position offset; LastInternalPosOffset keeps its value from the previous
            /// cycle.
            /// </summary>
            internal const string InternalPosOffset = "Ax.InternalPosOffset";
            /// <summary>
            /// Abarbeitungsfaktor
            /// Abarbeitungsfaktor = Inkrementelle Schritte / Umdrehung
            /// </summary>
            internal const string aufl = "Ax.aufl";
            /// <summary>
            /// Achslänge
            /// </summary>
            internal const string AchsLaenge = "Ax.AchsLaenge";
            /// <summary>
            /// Achslänge (DInt)
            /// </summary>
            internal const string AchsLaenge_DI = "Ax.AchsLaenge_DI";
            /// <summary>
            /// Absoluter Gebertechnischer Messbereich DInt
            /// Absolute Geber Laenge_DI [Inkremente]
            /// </summary>
            internal const string AbsGeberLaenge_DI = "Ax.AbsGeberLaenge_DI";
            /// <summary>
            /// Actual position value as DInt, the integer counterpart in the same style as
            /// AchsLaenge_DI.
            /// </summary>
            internal const string LageIstwert_DI = "Ax.LageIstwert_DI";
            /// <summary>
            /// The name is used as it stands; only its item path follows from the code.
            /// </summary>
            internal const string Coord = "Ax.Coord";
            /// <summary>
            /// Interne Variable (Zusatzluftig, Initialisiert in Axis)
            /// </summary>
            internal const string DoneRef = "Ax.DoneRef";
            /// <summary>
            /// Flags for running power-on, power-off and acknowledgement sequences, kept as
            /// separate items so each can be read by name.
            /// </summary>
            internal const string EinInitLaeuft = "Ax.EinInitLaeuft";
            internal const string AusInitLaeuft = "Ax.AusInitLaeuft";
            internal const string EinQuittungLaeuft = "Ax.EinQuittungLaeuft";
            internal const string AusQuittungLaeuft = "Ax.AusQuittungLaeuft";
            internal const string EintreiberFahrbereit = "Ax.EintreiberFahrbereit";
            /// <summary>
            /// Companion of DoneRef under the "Ax." prefix.
            /// </summary>
            internal const string ExecRef = "Ax.ExecRef";
            /// <summary>
            /// Variable for ActPosition in vorherigen Programmzyklus
            /// </summary>
            internal const string VLastNomPosition = "Ax.VLastNomPosition";
            /// <summary>
            /// Variable for ActVelocity in vorherigen Programmzyklus
            /// </summary>
            internal const string VLastNomVelocity = "Ax.VLastNomVelocity";
            /// <summary>
            /// Value of InternalPosOffset kept from the previous cycle.
            /// </summary>
            internal const string LastInternalPosOffset = "Ax.LastInternalPosOffset";
            /// <summary>
            /// Runder Abarbeitungsfaktor
            /// </summary>
            internal const string RundKorrektur = "Ax.RundKorrektur";
            /// <summary>
            /// Alter runder Abarbeitungsfaktor (Intern)
            /// </summary>
            internal const string LastRundKorrektur = "Ax.LastRundKorrektur";
            /// <summary>
            /// Längeneinheit im AxisDB
            /// 1 Millimeter
            /// 2 Inch
            /// </summary>
            internal const string LengthUnit = "Ax.LengthUnit";

            /// <summary>
            /// Module type items sit next to the address and channel items of the same input and
            /// output modules.
            /// </summary>
            internal const string InputModuleType = "Ax.InputModuleType";

            /// <summary>
            /// Counterpart of InputModuleType for the output module.
            /// </summary>
            internal const string OutputModuleType = "Ax.OutputModuleType";

            /// <summary>
            /// Configuration error flags, named under "Ax.Config."; most match one setup item of
            /// the axis, such as MaxAcceleration and Err_MaxAcceleration.
            /// </summary>
            internal static class Config
            {
                /// <summary>
                /// Max.Achsbegrenzung - Min.Achsbegrenzung <= 0
                /// </summary>
                internal const string Err_AxisLimit = "Ax.Config.Err_AxisLimit";
                /// <summary>
                /// Fehler im Achsdaten-DB
                /// Max. Geschwindigkeit <= 0!! [mm/s]
                /// Ausgabe in LengthUnit
                /// </summary>
                internal const string Err_MaxVelocity = "Ax.Config.Err_MaxVelocity";
                /// <summary>
                /// Set for an invalid MaxAcceleration value.
                /// </summary>
                internal const string Err_MaxAcceleration = "Ax.Config.Err_MaxAcceleration";
                /// <summary>
                /// Set for an invalid MaxDeceleration value.
                /// </summary>
                internal const string Err_MaxDeceleration = "Ax.Config.Err_MaxDeceleration";
                /// <summary>
                /// Set for an invalid MonTimeTargetAppr value.
                /// </summary>
                internal const string Err_MonTimeTargetAppr = "Ax.Config.Err_MonTimeTargetAppr";
                /// <summary>
                /// Set for an invalid TargetRange value.
                /// </summary>
                internal const string Err_TargetRange = "Ax.Config.Err_TargetRange";
                /// <summary>
                /// Set for an invalid StandstillRange value.
                /// </summary>
                internal const string Err_StandstillRange = "Ax.Config.Err_StandstillRange";
                /// <summary>
                /// Set for an invalid MaxFollowingDist value.
                /// </summary>
                internal const string Err_MaxFollowingDist = "Ax.Config.Err_MaxFollowingDist";
                /// <summary>
                /// Set for an invalid EmergencyDec value.
                /// </summary>
                internal const string Err_EmergencyDec = "Ax.Config.Err_EmergencyDec";
                /// <summary>
                /// Fehler im Achsdaten-DB
                /// Steps/Umdr (steps/rev) <=0
                /// </summary>
                internal const string Err_StepsPerRev = "Ax.Config.Err_StepsPerRev";
                /// <summary>
                /// Err_DisplacementPerRev < 0
                /// </summary>
                internal const string Err_DisplacementPerRev = "Ax.Config.Err_DisplacementPerRev";
                /// <summary>
                /// Number of revolutions <=0
                /// </summary>
                internal const string Err_NumberRevs = "Ax.Config.Err_NumberRevs";
                /// <summary>
                /// Set for an invalid PolarityEncoder value.
                /// </summary>
                internal const string Err_PolarityEncoder = "Ax.Config.Err_PolarityEncoder";
                /// <summary>
                /// Set for an invalid PolarityDrive value.
                /// </summary>
                internal const string Err_PolarityDrive = "Ax.Config.Err_PolarityDrive";
                /// <summary>
                /// Set for an invalid DriveInputAtMaxVel value.
                /// </summary>
                internal const string Err_DriveInputAtMaxVel = "Ax.Config.Err_DriveInputAtMaxVel";
                /// <summary>
                /// Error on the axis length, which has no setup item of the same name; the block
                /// holds it as AchsLaenge and AchsLaenge_DI.
                /// </summary>
                internal const string Err_AxisLength = "Ax.Config.Err_AxisLength";
                /// <summary>
                /// Error on the encoder range, which relates to AbsGeberLaenge_DI.
                /// </summary>
                internal const string Err_EncoderRange = "Ax.Config.Err_EncoderRange";
                /// <summary>
                /// Velocity error for the rotary axis type only.
                /// </summary>
                internal const string Err_MaxVelRotaryAxis = "Ax.Config.Err_MaxVelRotaryAxis";
                /// <summary>
                /// Set for an invalid DriveInputAt100 value.
                /// </summary>
                internal const string Err_DriveInputAt100 = "Ax.Config.Err_DriveInputAt100";
            }

            /// <summary>
            /// Runtime error flags named after bit positions; the bitNN names fix where each flag
            /// sits, so adding, removing or reordering a member must keep the named positions
            /// intact.
            /// </summary>
            internal static class Err
            {
                /// <summary>
                /// Lower software limit switch was violated, the counterpart of SWLimitMaxExceeded.
                /// </summary>
                internal const string SWLimitMinExceeded = "Ax.Err.SWLimitMinExceeded";
                /// <summary>
                /// Software limit switch was violated 
                /// </summary>
                internal const string SWLimitMaxExceeded = "Ax.Err.SWLimitMaxExceeded";
                /// <summary>
                /// target approach wasn't accurate 
                /// </summary>
                internal const string TargetErr = "Ax.Err.TargetErr";
                /// <summary>
                /// Set while the axis is not synchronized, in contrast to the Sync item.
                /// </summary>
                internal const string NoSync = "Ax.Err.NoSync";
                /// <summary>
                /// Error flags for direction, data, start, distance and master faults, each its own
                /// item.
                /// </summary>
                internal const string DirectionErr = "Ax.Err.DirectionErr";
                internal const string DataErr = "Ax.Err.DataErr";
                internal const string StartErr = "Ax.Err.StartErr";
                internal const string DistanceErr = "Ax.Err.DistanceErr";
                internal const string MasterErr = "Ax.Err.MasterErr";
                /// <summary>
                /// Bits 09 to 15 have no meaning of their own; they stay listed so every position
                /// keeps a name.
                /// </summary>
                internal const string bit09 = "Ax.Err.bit09";
                internal const string bit10 = "Ax.Err.bit10";
                internal const string bit11 = "Ax.Err.bit11";
                internal const string bit12 = "Ax.Err.bit12";
                internal const string bit13 = "Ax.Err.bit13";
                internal const string bit14 = "Ax.Err.bit14";
                internal const string bit15 = "Ax.Err.bit15";
                /// <summary>
                /// The first named flag after the unnamed bits 09 to 15, so the flags from here on
                /// belong to the upper part of the error word.
                /// </summary>
                internal const string StoppedMotion = "Ax.Err.StoppedMotion";
                /// <summary>
                /// during power on procedure the drive wasn't able to become R2+
                /// </summary>
                internal const string EnableDriveErr = "Ax.Err.EnableDriveErr";
                /// <summary>
                /// Set when the following distance goes beyond MaxFollowingDist.
                /// </summary>
                internal const string FollowingDistErr = "Ax.Err.FollowingDistErr";
                /// <summary>
                /// Standstill, target approach, encoder, output, configuration and drive errors
                /// each have their own flag.
                /// </summary>
                internal const string StandstillErr = "Ax.Err.StandstillErr";
                internal const string TargetApproachErr = "Ax.Err.TargetApproachErr";
                internal const string EncoderErr = "Ax.Err.EncoderErr";
                internal const string OutputErr = "Ax.Err.OutputErr";
                /// <summary>
                /// Summary flag for the detailed Ax.Config error items above.
                /// </summary>
                internal const string ConfigErr = "Ax.Err.ConfigErr";
                internal const string DriveErr = "Ax.Err.DriveErr";
                /// <summary>
                /// Bits 25 to 31 have no meaning of their own; like bits 09 to 15, they keep the
                /// bit layout complete.
                /// </summary>
                internal const string bit25 = "Ax.Err.bit25";
                internal const string bit26 = "Ax.Err.bit26";
                internal const string bit27 = "Ax.Err.bit27";
                internal const string bit28 = "Ax.Err.bit28";
                internal const string bit29 = "Ax.Err.bit29";
                internal const string bit30 = "Ax.Err.bit30";
                internal const string bit31 = "Ax.Err.bit31";
            }
        }
    }
}
