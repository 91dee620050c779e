using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.TmBase.Common
{
  /// <summary>
  /// Provides an abstract implementation of interface <see cref="IDlc" /> as base for subclasses.
  /// </summary>
  [SuppressMessage(Constants.MicrosoftMaintainability, Constants.Ca1506AvoidExcessiveClassCoupling, Justification = Constants.ExcMsgIgnored), UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
  [SuppressMessage(Constants.MicrosoftGeneral, Constants.Ca1063ImplementIDisposableCorrectly, Justification = Constants.ExcMsgIgnored)]
  public abstract class AbstractDlc : IDlc
  {
    /// <summary>
    /// Only valid between Attach and Detach; it is null before the first Attach and after Detach.
    /// </summary>
    private IWorkingContext m_WorkingContext;

    /// <summary>
    /// Wrapping working context.
    /// </summary>
    protected IWorkingContext WorkingContext => m_WorkingContext;

    /// <summary>
    /// DLC attach to a working context.
    /// </summary>
    bool IDlc.Attach(IWorkingContext workingContext)
    {
      // Attach always succeeds and replaces any context already held.
      m_WorkingContext = workingContext;
      return true;
    }

    /// <summary>
    ///  DLC logic t follow a successful attaching.
    /// </summary>
    void IDlc.PostAttach()
    {
      // Subclasses can rely on WorkingContext being set when OnPostAttach runs.
      OnPostAttach();
    }

    /// <summary>
    /// DLC logic before detaching.
    /// </summary>
    void IDlc.PreDetach()
    {
      // The context is still available when OnPreDetach runs.
      OnPreDetach();
    }

    /// <summary>
    /// Check if unloading of the DLC is possible.
    /// </summary>
    PreDetachResults IDlc.CanUnload
    {
      get
      {
        // Subclasses can refuse unloading by overriding OnCanUnload.
        return OnCanUnload();
      }
    }

    /// <summary>
    /// Detaches the DLC from the core object.
    /// </summary>
    void IDlc.Detach()
    {
      // OnDetach runs before the context is cleared, so overrides can still use WorkingContext.
      OnDetach();
      // Clearing the context drops the reference so later calls see null.
      m_WorkingContext = null;
    }


    /// <summary>
    /// Creates a copy of the current DLC which could be attached to the specified working context.
    /// </summary>
    /// <param name="workingContext">The working context the cloned DLC to be attached.</param>
    /// <returns>The cloned DLC.</returns>
    IDlc IDlc.Clone(IWorkingContext workingContext)
    {
      // The default returns null, so a subclass that does not override OnClone is not copied.
      return OnClone(workingContext);
    }

    /// <summary>
    /// Gets the name of the class which is used for serializing / deserializing a DLC.
    /// </summary>
    string IDlc.ClassName => OnGetClassName();


    /// <summary>
    /// Gets the working context when the current DLC is attached to.
    /// </summary>
    IWorkingContext IDlc.WorkingContext => m_WorkingContext;


    /// <summary>
    /// DLC logic to follow a successful attaching.
    /// </summary>
    protected virtual void OnPostAttach()
    { }

    /// <summary>
    /// DLC logic after detaching.
    /// </summary>
    protected virtual void OnDetach()
    { }

    /// <summary>
    /// DLC logic before detaching.
    /// </summary>
    protected virtual void OnPreDetach()
    { }

    /// <summary>
    /// Returns a PreDetachResults instance indicating the DLC's unloading capabilities.
    /// </summary>
    /// <returns>The PreDetach result.</returns>
    protected virtual PreDetachResults OnCanUnload()
    {
      // By default unloading is always allowed.
      return PreDetachResults.DlcAllowsDetach;
    }

    /// <summary>
    /// Creates a copy of the current DLC which could be attached to the specified working context.
    /// </summary>
    /// <param name="workingContext">The working context the cloned DLC to be attached.</param>
    /// <returns>The cloned DLC.</returns>
    protected virtual IDlc OnClone(IWorkingContext workingContext)
    {
      return null;
    }


    /// <summary>
    /// Gets the name of the class which is used for serializing / deserializing a DLC.
    /// </summary>
    /// <returns>The class name or value passed to the constructor defining the class name.</returns>
    protected virtual string OnGetClassName()
    {
      // The default is the full type name, so renaming or moving the class changes the serialized
      // name.
      return GetType().FullName;
    }
  }
}
