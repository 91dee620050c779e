using System;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// Where a property's state comes from: plain (Normal), user input (Input), or one of the
  /// online and protection states that make a monitored property read-only.
  /// </summary>
  [Flags]
  public enum Derivation
  {
    Normal = 0,
    Input = 1,
    OperateMode = 2,
    CanDoOnline = 4,
    CpuState = 8,
    MotorState = 16,
    AuxiliaryDriveActivation = 32,
    VplWarning = 64,
    DisabledFamilyConstraint = 128,
    DisabledModuleConstraint = 256,
    ProtectionStateHmi = 512,
    ProtectionStateCmd = 1024,
    Walkthrough = 2048
  }
}
