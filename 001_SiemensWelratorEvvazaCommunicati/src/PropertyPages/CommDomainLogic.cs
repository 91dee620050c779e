/*
 * Domain logic for property pages that attaches to a working context, lazily supplies a local
 * selection provider, and releases both on detach. Attach stores the context, and Detach calls
 * Dispose, which disposes the provider if it implements IDisposable and clears the context
 * reference. The payload, view, PostAttach and PreDetach members are empty.
 */
using System;




using System.ComponentModel.Design;





using Siemens.Automation.Basics;

using Siemens.Automation.CommonServices;



using Siemens.Automation.DomainServices.DomainGrid;

using Siemens.Automation.FrameApplication;

using Siemens.Automation.ObjectFrame.Meta;

using Siemens.Automation.UI.Controls.Grid;


namespace Siemens.Welrator.Evvaza.Communications.PropertyPages
{
  public class CommDomainLogic : IDlc, IViewDomainLogic, IDisposable
  {
    IWorkingContext m_WorkingConext;

    ILocalSelectionProvider m_LocalSelectionProvider;
    internal ILocalSelectionProvider LocalSelectionProvider
    {
      get
      {
        // The provider is created on first access. After Dispose nulls the field, the next access
        // builds a fresh provider.
        return m_LocalSelectionProvider ?? (m_LocalSelectionProvider = new LocalSelectionProvider());
      }
    }

    public CommDomainLogic()
    {

    }

    #region IDlc 成员

    // IDlc
    bool IDlc.Attach(IWorkingContext workingContext)
    {
      // A null context is refused, so any previously stored context stays in place.
      if (workingContext is null) return false;

      m_WorkingConext = workingContext;

      return true;
    }

    // IDlc
    PreDetachResults IDlc.CanUnload
    {
      get
      {
        // The object always reports that it can be unloaded.
        return PreDetachResults.Unloadable;
      }
    }

    // IDlc
    string IDlc.ClassName
    {
      get { return this.GetType().FullName; }
    }

    // IDlc
    IDlc IDlc.Clone(IWorkingContext workingContext)
    {
      // Cloning is not offered, so callers get null.
      return null;
    }

    // IDlc
    void IDlc.Detach()
    {
      Dispose();
    }

    // IDlc
    void IDlc.PostAttach()
    {
    }

    // IDlc
    void IDlc.PreDetach()
    {
    }

    IWorkingContext IDlc.WorkingContext { get { return m_WorkingConext; } }
    #endregion

    #region IViewDomainLogic 成员

    void IViewDomainLogic.SetPayload(object payload)
    {
    }

    void IViewDomainLogic.SetView(IView view)
    {
    }

    #endregion//IViewDomainLogic 成员

    #region IDisposable 成员

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      // Only managed references are released, and a call with disposing false does nothing.
      if (disposing)
      {
        if (m_LocalSelectionProvider != null)
        {
          (m_LocalSelectionProvider as IDisposable)?.Dispose();
          m_LocalSelectionProvider = null;
        }
        m_WorkingConext = null;
      }
    }
    #endregion

    /// <summary>
    /// The body is empty, so calling this has no effect on the controls passed in.
    /// </summary>
    internal void PropertyPageClear(string Name, System.Windows.Forms.Control[] col)
    {
    }

  }
}
