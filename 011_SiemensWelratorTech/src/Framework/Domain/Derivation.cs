namespace Siemens.Welrator.Tech.Framework.Domain
{
  /// <summary>
  /// What a derived property value of a technology object is derived from.
  /// </summary>
  public enum Derivation
  {
    Normal,
    Input,
    CanDoOnline,
    CpuState,
    OperateMode,
    MotorState,
    AuxiliaryDriveActivation,
    ProtectionStateCmd,
    DisabledFamilyConstraint,
    DisabledModuleConstraint
  }
}
