// Part of the stand-in for the host framework.
using System;
using System.Windows.Forms;

namespace Siemens.Automation.UI.Controls
{
    /// <summary>The host's file-open dialog: the platform dialog of WinForms.</summary>
    public class PlatformOpenFileDialog : IDisposable
    {
        private readonly OpenFileDialog m_Dialog = new OpenFileDialog();

        public string Filter { get => m_Dialog.Filter; set => m_Dialog.Filter = value; }
        public int FilterIndex { get => m_Dialog.FilterIndex; set => m_Dialog.FilterIndex = value; }
        public bool CheckFileExists { get => m_Dialog.CheckFileExists; set => m_Dialog.CheckFileExists = value; }
        public bool CheckPathExists { get => m_Dialog.CheckPathExists; set => m_Dialog.CheckPathExists = value; }
        public string InitialDirectory { get => m_Dialog.InitialDirectory; set => m_Dialog.InitialDirectory = value; }
        public string FileName { get => m_Dialog.FileName; set => m_Dialog.FileName = value; }
        public string Title { get => m_Dialog.Title; set => m_Dialog.Title = value; }

        public DialogResult ShowDialog(IWin32Window owner = null)
        {
            return owner == null ? m_Dialog.ShowDialog() : m_Dialog.ShowDialog(owner);
        }

        public void Dispose()
        {
            m_Dialog.Dispose();
        }
    }
}
