/*
 * Wraps InputDialogView as a framework view. SetPayload takes the outer view from the payload
 * array, builds an InputDialogDomainLogic from it, and asks that logic for the data node.
 * OnRestoreSessionState keeps the saved state, and CreateViewControl then builds the view once
 * from these fields, so both must come before the first call. GetService routes service requests
 * to the domain logic or to the built view.
 */
using System;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.StatesHandling;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.Controller;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.View;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.View
{
  /// <summary>
  /// This class is a technical view around the dialog. In this class additional stuff is available.
  /// E.g. the DataNode
  /// </summary>
  internal class InputDialogViewDlc : AbstractViewDlc<UserControl>
  {
    private IDataNode m_DataNode;
    private IView m_OuterView;
    private InputDialogView m_InputDialogView;
    private InputDialogDomainLogic m_DialogDomainLogic;
    private object m_SessionState;

    protected override UserControl CreateViewControl()
    {
      // The view is cached after the first call. Session state restored after that point never
      // reaches it.
      return m_InputDialogView ?? (m_InputDialogView = new InputDialogView(m_DataNode, this, m_OuterView, WorkingContext, m_DialogDomainLogic, m_SessionState));
    }

    public override void SetPayload(object payload)
    {
      // The expected shape is [ICommand, IView]. A payload that is not an array leaves the fields
      // unset, and base.SetPayload runs in every case.
      var payloads = payload as object[];
      if (payloads is { Length: > 0 })
      {
        m_OuterView = payloads[1] as IView;
        m_DialogDomainLogic = new InputDialogDomainLogic(payloads[0] as ICommand, payloads[1] as IView);
        m_DataNode = m_DialogDomainLogic.GetService(typeof(IDataNode)) as IDataNode;
      }

      base.SetPayload(payload);
    }

    protected override object GetService(Type serviceType)
    {
      if (serviceType == typeof(string))
      {
        // Returns null until the view has been created.
        return m_InputDialogView?.GetService<string>();
      }

      if (serviceType == typeof(IInputDomainLogic))
      {
        return m_DialogDomainLogic;
      }

      if (serviceType == typeof(ICommandTarget))
      {
        return m_InputDialogView.GetService<ICommandTarget>();
      }

      return base.GetService(serviceType);
    }

    protected override void OnRestoreSessionState(object session, SessionReason sessionReason)
    {
      m_SessionState = session;
    }

    protected override object OnGetSessionState(SessionReason sessionReason)
    {
      // Grid layout state is captured only for this reason; every other reason yields null.
      if (sessionReason == SessionReason.BeginRestoreFromEndSession)
      {
        return m_InputDialogView.AccessService<IBrowsableGridStateHandler>().CreateLayoutState();
      }

      return null;
    }
  }
}
