// Part of the stand-in for the host framework.
using System.Drawing.Design;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>A type editor of a grid cell: the value it paints and a clean-up hook.</summary>
    public abstract class UITypeEditorBase : UITypeEditor
    {
        protected virtual object Value => null;

        protected virtual void PerformCleanUp()
        {
        }
    }
}
