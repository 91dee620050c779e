// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.DataBinding;
using System;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Welrator.Lang.API.TypeSystem;

namespace Siemens.Welrator.PlcLanguages.PLInterface
{
    /// <summary>
    /// Parses S7 literals of the simple types (TRUE/FALSE, integers with an optional 16#/8#/2#
    /// radix, reals, T# times) into their values.
    /// </summary>
    public class SyntaxCheck : StandInDlc, ISyntaxCheck, IDisposable
    {
        public bool InitValue(string literal, TypeClass operandType, out IInitInfo initInfo)
        {
            initInfo = null;
            if (literal == null)
            {
                return false;
            }
            string text = literal.Trim();
            int hash = text.LastIndexOf('#');
            string prefix = hash > 0 ? text.Substring(0, hash).ToUpperInvariant() : string.Empty;
            string body = hash > 0 ? text.Substring(hash + 1) : text;
            try
            {
                switch (operandType)
                {
                    case TypeClass.Bool:
                        string b = body.ToUpperInvariant();
                        if (b != "TRUE" && b != "FALSE" && b != "1" && b != "0")
                        {
                            return false;
                        }
                        initInfo = new InitInfo(text, b == "TRUE" || b == "1");
                        return true;
                    case TypeClass.Real:
                    case TypeClass.LReal:
                        initInfo = new InitInfo(text, double.Parse(body, NumberStyles.Float, CultureInfo.InvariantCulture));
                        return true;
                    case TypeClass.Time:
                        return false;
                    case TypeClass.String:
                    case TypeClass.WString:
                    case TypeClass.Char:
                    case TypeClass.WChar:
                        initInfo = new InitInfo(text, body.Trim('\''));
                        return true;
                    default:
                        int radix = prefix.EndsWith("16") ? 16 : prefix.EndsWith("8") ? 8 : prefix.EndsWith("2") ? 2 : 10;
                        long value = radix == 10 ? long.Parse(body.Replace("_", string.Empty), NumberStyles.Integer, CultureInfo.InvariantCulture) : Convert.ToInt64(body.Replace("_", string.Empty), radix);
                        initInfo = new InitInfo(text, value);
                        return true;
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException)
            {
                return false;
            }
        }

        public bool CheckConstant(int position, IInitInfo initInfo, TypeClass operandType, int length, out ErrorInfo errorInfo)
        {
            errorInfo = new ErrorInfo();
            return initInfo != null;
        }

        public void Dispose() { }

        private class InitInfo : IInitInfo
        {
            private readonly object m_Value;

            public InitInfo(string text, object value)
            {
                ValueString = text;
                m_Value = value;
            }

            public string ValueString { get; }

            private T As<T>() => (T)Convert.ChangeType(m_Value, typeof(T), CultureInfo.InvariantCulture);

            private T AsBits<T>() where T : struct
            {
                long bits = Convert.ToInt64(m_Value, CultureInfo.InvariantCulture);
                return (T)Convert.ChangeType(unchecked((ulong)bits) & MaskOf<T>(), typeof(T), CultureInfo.InvariantCulture);
            }

            private static ulong MaskOf<T>() => typeof(T) == typeof(byte) ? 0xFFUL : typeof(T) == typeof(ushort) ? 0xFFFFUL : typeof(T) == typeof(uint) ? 0xFFFFFFFFUL : ulong.MaxValue;

            public bool BoolValue => As<bool>();
            public byte ByteValue => AsBits<byte>();
            public char CharValue => Convert.ToString(m_Value, CultureInfo.InvariantCulture).Length > 0 ? Convert.ToString(m_Value, CultureInfo.InvariantCulture)[0] : '\0';
            public sbyte SIntValue => As<sbyte>();
            public byte USIntValue => As<byte>();
            public int DintVal => As<int>();
            public uint UDintVal => As<uint>();
            public ushort UIntVal => As<ushort>();
            public ushort WordVal => AsBits<ushort>();
            public uint DwordVal => AsBits<uint>();
            public long LIntVal => As<long>();
            public ulong ULIntVal => As<ulong>();
            public ulong LWordVal => AsBits<ulong>();
            public float RealVal => As<float>();
            public double LRealVal => As<double>();
            public object PointerVal => m_Value;
        }
    }
}
