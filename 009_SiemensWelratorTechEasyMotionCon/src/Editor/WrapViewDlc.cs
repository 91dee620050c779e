using System.Windows.Forms;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.EasyMotionControl.Editor
{
    /// <summary>
    /// A wrapper class for <see cref="TfpAbstractViewDlc{T}"/>s.
    /// </summary>
    /// <typeparam name="T">The generic type that must be a view.</typeparam>
    public class WrapViewDlc<T> : TfpAbstractViewDlc<T> where T : Control, new()
    {
        /// <summary>
        /// Always true, so every view hosted through this wrapper is wrapped in a group box by the
        /// base class.
        /// </summary>
        public override bool WrapGroupBox()
        {
            return true;
        }
    }
}
