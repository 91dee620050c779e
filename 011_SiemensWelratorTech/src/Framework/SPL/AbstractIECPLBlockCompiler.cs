using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.Framework.BusinessLogic;
using Siemens.Welrator.Tech.Framework.Common;
using Siemens.Automation.ObjectFrame;
using System.Collections.Generic;

namespace Siemens.Welrator.Tech.Framework.SPL
{
  /// <summary>
  /// Compiles a technology object's block: the block compiler of its target does the work, and
  /// before it the compile properties of the object's domain class are checked; every property in
  /// error is written to the block's feedback under the part's error message id.
  /// </summary>
  public abstract class AbstractIECPLBlockCompiler : IDlc, IIECPLBlockCompiler
  {
    private IBlock m_Block;
    private IIECPLBlockCompiler m_StandardCompiler;

    protected virtual string FeedbackServiceId => "TechModulesFeedbackService";

    protected virtual string ErrorMessageId => "FEEDBACK_ID_TFP_COMPILE_ERROR";

    protected virtual string WarningMessageId => "FEEDBACK_ID_TFP_COMPILE_WARNING";

    protected IBlock Block => m_Block;

    /// <summary>
    /// Resets what must not be compiled as it stands; nothing by default.
    /// </summary>
    protected virtual void ResetPropertyValuesBeforeCompile(DomainClass dc)
    {
    }

    private IIECPLBlockCompiler StandardCompiler
    {
      get
      {
        return m_StandardCompiler ?? (m_StandardCompiler = WorkingContext?.DlcManager.Load(m_Block?.TargetContext is "PlusCode" ? "IECPL.Plus.DataBlockCompiler" : "IECPL.Classic.DataBlockCompiler") as IIECPLBlockCompiler);
      }
    }

    public virtual bool CheckTarget(IBlock block) => true;

    public virtual bool UpdateCompilerSettings(IBlock block) => true;

    public virtual bool Attach(IBlock block)
    {
      m_Block = block;
      return StandardCompiler?.Attach(block) ?? true;
    }

    public virtual void Detach()
    {
      StandardCompiler?.Detach();
      m_StandardCompiler = null;
      m_Block = null;
    }

    public virtual bool PreCompile() => StandardCompiler?.PreCompile() ?? true;

    public virtual bool Compile()
    {
      bool success = true;
      var domainClass = (m_Block as System.IServiceProvider)?.GetService(typeof(DomainClass)) as DomainClass ?? m_Block as DomainClass
        ?? Util.GetDomainClass(WorkingContext, (m_Block as IIECPLObject)?.CoreObject);
      if (domainClass != null)
      {
        ResetPropertyValuesBeforeCompile(domainClass);
        success = Check(domainClass);
      }
      return (StandardCompiler?.Compile() ?? true) && success;
    }

    /// <summary>The properties that failed the last check.</summary>
    public IList<ITfpProperty> LastErrors { get; private set; } = new List<ITfpProperty>();

    /// <summary>Compiles the parameter model of the object; true when it holds no error.</summary>
    public bool Compile(ICoreObject coreObject)
    {
      DomainClass domainClass = Util.GetDomainClass(WorkingContext, coreObject);
      return domainClass != null && Compile(domainClass);
    }

    /// <summary>Compiles a parameter model: prepares its start values and checks it; true when it holds no error.</summary>
    public bool Compile(DomainClass domainClass)
    {
      ResetPropertyValuesBeforeCompile(domainClass);
      return Check(domainClass);
    }

    public virtual bool PostCompile() => StandardCompiler?.PostCompile() ?? true;

    public virtual bool UpdateDependencies(bool updateCalls) => StandardCompiler?.UpdateDependencies(updateCalls) ?? true;

    /// <summary>
    /// Checks the compile properties; false when one is in error.
    /// </summary>
    protected bool Check(DomainClass domainClass)
    {
      bool success = true;
      var errors = new List<ITfpProperty>();
      LastErrors = errors;
      foreach (string name in domainClass.CompileProperties.ToList())
      {
        var property = (domainClass.GetPublicProperty(name + ToConfigurationProperty<object>.AspectSuffix) ?? domainClass.GetPublicProperty(name)) as TfpProperty;
        if (property == null || !property.IsErroneous)
        {
          continue;
        }
        success = false;
        errors.Add(property);
        IErrorInfo errorInfo = property.ErrorInfoCalculator?.Invoke() ?? property.StdLimitErrorInfoCalculator() ?? property.StdNoCalculationPossibleErrorInfoCalculator();
        Log(ErrorMessageId, property, errorInfo?.ErrorDescription);
      }
      return success;
    }

    private void Log(string messageId, ITfpProperty property, string errorDescription)
    {
      IFeedbackContext context = m_Block?.FeedbackContext ?? (WorkingContext?.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService") as IFeedbackService)?.DefaultContext;
      context?.Log(FeedbackServiceId, messageId, DisplayStrategy.Output,
        new MessageCellParameters(property, property.BaseName));
    }

    #region IDlc

    public bool Attach(IWorkingContext workingContext)
    {
      WorkingContext = workingContext;
      return true;
    }

    public void PostAttach() { }

    public void PreDetach() { }

    void IDlc.Detach() { }

    public PreDetachResults CanUnload => PreDetachResults.CanUnload;

    public IDlc Clone(IWorkingContext workingContext) => null;

    public string ClassName => GetType().FullName;

    public IWorkingContext WorkingContext { get; private set; }

    #endregion
  }
}
