// Part of the stand-in for the host framework.
namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    /// <summary>The interface of a block: views of its members.</summary>
    public interface IBlockInterface
    {
        IMemberStructuralView CreateStructuralView(ViewElements elements);
    }
}
