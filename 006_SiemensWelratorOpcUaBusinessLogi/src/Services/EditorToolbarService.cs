/*
 * Keeps a registry of toolbar view blocks and refreshes them together. RegisterForRefresh adds a
 * block and returns a handle whose disposal removes it again, and Refresh calls UpdateToolbar on
 * every block registered at that moment, in registration order.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper;
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Provides access to UI components
    /// </summary>
    internal class EditorToolbarService
    {
        private readonly List<ViewBlock> Toolbars = new List<ViewBlock>();

        public EditorToolbarService()
        {
        }

        public IDisposable RegisterForRefresh(ViewBlock viewblock)
        {
            // Duplicates are allowed: a block registered twice is refreshed twice, and each
            // handle's Remove drops one entry.
            Toolbars.Add(viewblock);
            return new DisposeWrapper(() => {
                Toolbars.Remove(viewblock);
            });
        }

        public void Refresh()
        {
            foreach (ViewBlock viewblock in Toolbars)
            {
                viewblock.UpdateToolbar();
            }
        }
    }
}
