using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer
{
    /// <summary>
    /// This class implements the framework editor view.
    /// </summary>
    internal class RefactoringView : TfpAbstractViewDlc<RefactoringControl>
    {
        /// <summary>
        /// Default constructor, has to be parameterless.
        /// </summary>
        public RefactoringView()
        {
        }
    }
}
