// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.Model.Blocks
{
    public interface IGeneralBlockSourceData
    {
        dynamic BlockType { get; set; }
        dynamic Number { get; set; }
    }
}
