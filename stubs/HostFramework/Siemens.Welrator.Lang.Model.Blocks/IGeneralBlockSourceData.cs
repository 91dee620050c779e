// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.Model.Blocks
{
    public interface IGeneralBlockSourceData
    {

        dynamic BlockLanguage { get; set; }

        dynamic Number { get; set; }

        dynamic BlockType { get; set; }
    }
}
