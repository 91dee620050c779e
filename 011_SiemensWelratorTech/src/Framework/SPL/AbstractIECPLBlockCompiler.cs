using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.Framework.BusinessLogic;
using Siemens.Welrator.Tech.Framework.Common;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;

namespace Siemens.Welrator.Tech.Framework.SPL
{
  /// <summary>
  /// Compiles the parameters of a technology object: prepares the start values of its data
  /// (ResetPropertyValuesBeforeCompile) and reports each compile property whose value is
  /// invalid as a compile error.
  /// </summary>
  public abstract class AbstractIECPLBlockCompiler : IIECPLBlockCompiler, IDlc, IServiceProvider
  {
    /// <summary>The properties that failed the last compile.</summary>
    public IList<ITfpProperty> LastErrors { get; private set; } = new List<ITfpProperty>();

    protected virtual string FeedbackServiceId => "TfpFrameworkFeedbackService";

    protected virtual string ErrorMessageId => "FEEDBACK_ID_TFP_COMPILE_ERROR";

    protected virtual string WarningMessageId => "FEEDBACK_ID_TFP_COMPILE_WARNING";

    /// <summary>Sets the start values the compiled data begins with.</summary>
    protected virtual void ResetPropertyValuesBeforeCompile(DomainClass dc)
    {
    }

    private IBlock m_Block;

    #region IIECPLBlockCompiler

    public virtual bool CheckTarget(IBlock block)
    {
      return true;
    }

    public virtual bool UpdateCompilerSettings(IBlock block)
    {
      return true;
    }

    /// <summary>Takes the block the next Compile works on.</summary>
    public virtual bool Attach(IBlock block)
    {
      m_Block = block;
      return block != null;
    }

    public virtual bool PreCompile()
    {
      return true;
    }

    /// <summary>Compiles the attached block's object; false when there is none or it holds errors.</summary>
    public virtual bool Compile()
    {
      ICoreObject coreObject = (m_Block as IIECPLObject)?.CoreObject;
      return coreObject != null && Compile(coreObject);
    }

    public virtual bool PostCompile()
    {
      return true;
    }

    public virtual bool UpdateDependencies(bool updateCalls)
    {
      return true;
    }

    #endregion

    /// <summary>Compiles the parameter model of the object; true when it holds no error.</summary>
    public bool Compile(ICoreObject coreObject)
    {
      var manager = WorkingContext?.DlcManager.Load(ConstantStrings.Tech.TOBusinessLogicManagerId) as TOBusinessLogicManager;
      var domainClass = manager?.GetTOBusinessLogic(coreObject, true) as DomainClass;
      if (domainClass == null)
      {
        return false;
      }
      return Compile(domainClass);
    }

    /// <summary>Compiles a parameter model; true when it holds no error.</summary>
    public bool Compile(DomainClass domainClass)
    {
      ResetPropertyValuesBeforeCompile(domainClass);
      var errors = new List<ITfpProperty>();
      foreach (string name in domainClass.CompileProperties.ToList())
      {
        ITfpProperty property = domainClass.GetPublicProperty(name) ?? domainClass.GetPublicProperty(name + ToConfigurationProperty<object>.AspectSuffix);
        if (property == null)
        {
          continue;
        }
        // Configuration values are written to the data as they are set, so only their validity
        // is left to check here.
        if (property.HasError)
        {
          errors.Add(property);
        }
      }
      LastErrors = errors;
      var feedback = WorkingContext?.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService") as IFeedbackService;
      foreach (ITfpProperty error in errors)
      {
        feedback?.DefaultContext.Log(FeedbackServiceId, ErrorMessageId, DisplayStrategy.LogAndShowNow, new MessageCellParameters(null, new object[] { error.BaseName }));
      }
      return errors.Count == 0;
    }

    public virtual object GetService(Type serviceType)
    {
      return serviceType.IsInstanceOfType(this) ? this : null;
    }

    #region IDlc

    public bool Attach(IWorkingContext workingContext)
    {
      WorkingContext = workingContext;
      return true;
    }

    public void PostAttach()
    {
    }

    public void PreDetach()
    {
    }

    public void Detach()
    {
      m_Block = null;
      WorkingContext = null;
    }

    public PreDetachResults CanUnload => PreDetachResults.CanUnload;

    public IDlc Clone(IWorkingContext workingContext)
    {
      return null;
    }

    public string ClassName => GetType().FullName;

    public IWorkingContext WorkingContext { get; private set; }

    #endregion

    /// <summary>The block attached for the next compile.</summary>
    protected IBlock Block => m_Block;

    /// <summary>True when no compile property of the domain class holds an invalid value.</summary>
    protected bool Check(DomainClass domainClass)
    {
      return domainClass.CompileProperties.Select(domainClass.GetPublicProperty).All(p => p == null || !p.HasError);
    }
  }
}
