/*
 * Maps Step7 type names to an operand TypeClass and a .NET system type through one fixed table,
 * and answers lookups by name or by TypeClass. Name lookups fold every name that starts with
 * String or WString to the String row, then match exactly and case-sensitively, throwing
 * TypeConversionException for unknown names. Lookups by TypeClass return the first matching row
 * and throw ArgumentException when no row has it. Step7TypeConverter uses both lookups to fix its
 * operand and system types.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Lang.API.TypeSystem;

namespace Siemens.Welrator.Tech.TmBase.Step7
{
    /// <summary>
    /// This class provides methods for conversion between S7 types.
    /// </summary>
    static public class Step7TypeDescriptor
    {
        /// <summary>
        /// One row of the table: name, operand class and system type, set only in the constructor.
        /// </summary>
        sealed class Step7TypeInfo
        {
            public Step7TypeInfo(string typeName, TypeClass operandType, System.Type systemType)
            {
                TypeName = typeName;
                OperandType = operandType;
                SystemType = systemType;
            }

            public string TypeName { get; private set; }
            public TypeClass OperandType { get; private set; }
            public System.Type SystemType { get; private set; }
        }

        /// <summary>
        /// Several names share a system type, for example Byte and USInt both map to Byte, so a
        /// system type does not identify a Step7 type; Bool and BBool also share TypeClass.Bool.
        /// Time maps to double, which Step7TypeConverter writes as T# seconds and milliseconds.
        /// </summary>
        static private readonly List<Step7TypeInfo> s_S7Types = new List<Step7TypeInfo>
            {
                new Step7TypeInfo("Bool", TypeClass.Bool, typeof(bool)),
                new Step7TypeInfo("BBool", TypeClass.Bool, typeof(bool)),
                new Step7TypeInfo("Byte", TypeClass.Byte, typeof(Byte)),
                new Step7TypeInfo("Char", TypeClass.Char, typeof(Char)),
                new Step7TypeInfo("WChar", TypeClass.WChar, typeof(Char)),
                new Step7TypeInfo("Word", TypeClass.Word, typeof(UInt16)),
                new Step7TypeInfo("DWord", TypeClass.DWord, typeof(UInt32)),
                new Step7TypeInfo("LWord", TypeClass.LWord, typeof(UInt64)),
                new Step7TypeInfo("USInt", TypeClass.USInt, typeof(Byte)),
                new Step7TypeInfo("UInt", TypeClass.UInt, typeof(UInt16)),
                new Step7TypeInfo("UDInt", TypeClass.UDInt, typeof(UInt32)),
                new Step7TypeInfo("ULInt", TypeClass.ULInt, typeof(UInt64)),
                new Step7TypeInfo("SInt", TypeClass.SInt, typeof(SByte)),
                new Step7TypeInfo("Int", TypeClass.Int, typeof(Int16)),
                new Step7TypeInfo("DInt", TypeClass.DInt, typeof(Int32)),
                new Step7TypeInfo("LInt", TypeClass.LInt, typeof(Int64)),
                new Step7TypeInfo("Real", TypeClass.Real, typeof(float)),
                new Step7TypeInfo("LReal", TypeClass.LReal, typeof(double)),
                new Step7TypeInfo("String", TypeClass.String, typeof(string)),
                new Step7TypeInfo("Time", TypeClass.Time, typeof(double)),
                new Step7TypeInfo("Block_DB", TypeClass.Block_DB, typeof(UInt16)),
                new Step7TypeInfo("Block_FC", TypeClass.Block_FC, typeof(UInt16)),
                new Step7TypeInfo("HW_SUBMODULE", TypeClass.HwSubmodule, typeof(UInt16))          
            };

        private static Step7TypeInfo GetStep7TypeInfo(string step7TypeName)
        {
            // Empty names throw ArgumentNullException just as null names do.
            if (String.IsNullOrEmpty(step7TypeName))
            {
                throw new ArgumentNullException(nameof(step7TypeName));
            }

            // Sized forms such as String[20], and every WString name, resolve to the String row
            // and so get TypeClass.String.
            if (step7TypeName.StartsWith("String") || step7TypeName.StartsWith("WString"))
            {
                step7TypeName = "String";
            }

            // Exact, case-sensitive match, so "bool" would not find the Bool row.
            Step7TypeInfo result = s_S7Types.Find(td => td.TypeName == step7TypeName);

            if (result == null)
                throw new TypeConversionException("unknown Step7 type '" + step7TypeName + "'.");
            return result;
        }

        /// <summary>
        /// returns the SystemType for the S7-type in this metadata
        /// </summary>
        /// <param name="step7TypeName">step7 type name</param>
        /// <returns></returns>
        static public System.Type GetSystemType(string step7TypeName)
        {
            return GetStep7TypeInfo(step7TypeName).SystemType;
        }

        /// <summary>
        /// returns the SystemType for the S7-type
        /// </summary>
        /// <param name="operandType">step7 typeClass</param>
        /// <returns></returns>
        static public System.Type GetSystemType(TypeClass operandType)
        {
            // The first row wins; for TypeClass.Bool that is the Bool row, with the same system
            // type as BBool. Classes absent from the table, such as WString or TimeSpan, throw.
            Step7TypeInfo desc = s_S7Types.Find(t => t.OperandType == operandType);
            if (desc == null)
            {
                throw new ArgumentException($"Unknown or not supported TypeClass '{operandType}'", nameof(operandType));
            }
            return desc.SystemType;
        }

        /// <summary>
        /// returns the TypeClass for the S7-type
        /// </summary>
        /// <param name="step7TypeName">name of step7 type</param>
        /// <returns></returns>
        static public TypeClass GetOperandType(string step7TypeName)
        {
            return GetStep7TypeInfo(step7TypeName).OperandType;
        }
    }
}
