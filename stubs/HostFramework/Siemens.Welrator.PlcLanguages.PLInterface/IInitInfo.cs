// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.PLInterface
{
    public interface IInitInfo
    {
        string ValueString { get; }
        bool BoolValue { get; }
        byte ByteValue { get; }
        char CharValue { get; }
        sbyte SIntValue { get; }
        byte USIntValue { get; }
        int DintVal { get; }
        uint UDintVal { get; }
        ushort UIntVal { get; }
        ushort WordVal { get; }
        uint DwordVal { get; }
        long LIntVal { get; }
        ulong ULIntVal { get; }
        ulong LWordVal { get; }
        float RealVal { get; }
        double LRealVal { get; }
        object PointerVal { get; }
    }
}
