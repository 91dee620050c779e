using System;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// What a derived property value of a technology object is derived from. The flags combine, so
  /// that a property can name every state that makes it read-only (EmcDomainClass.ReadOnlyDerivation).
  /// </summary>
  [Flags]
  public enum Derivation
  {
    Normal = 0,
    Input = 1 << 0,
    CanDoOnline = 1 << 1,
    CpuState = 1 << 2,
    OperateMode = 1 << 3,
    MotorState = 1 << 4,
    AuxiliaryDriveActivation = 1 << 5,
    ProtectionStateCmd = 1 << 6,
    DisabledFamilyConstraint = 1 << 7,
    DisabledModuleConstraint = 1 << 8,
    VplWarning = 1 << 9,
    ProtectionStateHmi = 1 << 10,
    Walkthrough = 1 << 11
  }
}
