/*
 * Byte enum: None is 0, then Profibus 1, Mpi 2 and Ethernet 3.
 */
namespace Siemens.Welrator.Evvaza.Communications._Enums
{
    internal enum NetType : byte { None = 0, Profibus, Mpi, Ethernet }
}
