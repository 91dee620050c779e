/*
 * Writes a value into a variable on the controller of a core object by installing a cyclic debug
 * modify job. WriteValue loads the debug and feedback services, creates the job through
 * CreateDebugModifyJob and hands it to InstallModifyJob, which parses the text, appends address
 * and value and installs the job. Address and value are then kept in m_JobDisposables, shared with
 * the asynchronous result handler; on a Success or ConnectionBroken result RemoveJob detaches the
 * handler and disposes the job and its entries.
 */
#region Using directives

using System;
using Siemens.Welrator.PlcLanguages.PLInterface.PLDebug;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.TmBase.Utilities;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using System.Collections.Generic;

#endregion

namespace Siemens.Welrator.Tech.TechModules.Common
{
  /// <summary>
  /// Generic class encapsulates common functionality of
  /// PLC language used in TO editor.
  /// </summary>
  internal sealed class TISHandler
  {
    #region Construction and destruction

    public TISHandler(ICoreObject coreObject)
    {
      if (coreObject == null)
        throw new ArgumentNullException("coreObject");

      m_CoreObject = coreObject;
      m_WorkingContext = coreObject.GetWorkingContext();
    }
    #endregion

    #region Methods

    public void WriteValue(IMember member, string value)
    {
      var ds = m_WorkingContext.LoadDlc<IDebugService>("PlcLanguages.BlockLogic.DebugService");
      var debugDevice = ds.GetDevice(m_CoreObject.GetTarget());
      var fbs = m_WorkingContext.LoadDlc<IFeedbackService>("Siemens.Automation.CommonServices.FeedbackService");
      using (var debugSyntaxCheck = ds.GetSyntaxCheck(m_CoreObject, fbs.DefaultContext))
      {
        // Trigger: every program cycle in cyclic mode, with a cycle time of 0.
        var modifyJob = CreateDebugModifyJob(debugDevice, JobType.Modify, TriggerMode.Cyclic, TriggerEvent.ProgramCycle, 0);
        InstallModifyJob(debugDevice, debugSyntaxCheck, modifyJob, member, value);
      }
    }

    #endregion

    #region Fields

    private readonly ICoreObject m_CoreObject;
		private readonly IWorkingContext m_WorkingContext;
		/// <summary>
		/// Maps each installed job to the address and value it owns; locked because results arrive
		/// through JobResultAsync.
		/// </summary>
		private readonly Dictionary<IDebugJob, List<IDisposable>> m_JobDisposables = new Dictionary<IDebugJob, List<IDisposable>>();

		#endregion

		#region Private methods

    private void InstallModifyJob(IDebugDevice debugDevice, IDebugSyntaxCheck debugSyntaxCheck,  IDebugModifyJob modifyJob,  IMember member, string value)
    {
      if (modifyJob == null)
        return;

      IDebugValue writeValue;      
      IMessageCell errorCell;
      var debugAddress = CreateDebugAddress(debugDevice, member);
      if (debugAddress == null)
        return;

			// The text must be in a form the core object's syntax check accepts; on failure the
			// job is never installed.
			if (!debugSyntaxCheck.ParseValue(value, out writeValue, out errorCell))
				return;

			// A job that did not take the item owns nothing, so address and value are disposed
			// right here.
			if (modifyJob.Append(debugAddress, writeValue, out var modifyCollisions) != AppendJobResult.ItemAppended) 
			{
				debugAddress.Dispose();
				writeValue.Dispose();
				return;
			}

			// Kept per job, so RemoveJob disposes only the address and value of the job that finished.
			lock (m_JobDisposables)
			{
				m_JobDisposables[modifyJob] = new List<IDisposable> { debugAddress, writeValue};
			}
        // Install runs after the entry is stored, so a result arriving at once still finds what to
        // dispose.
        modifyJob.Install();
    }

    private static IDebugDataAddress CreateDebugAddress(IDebugDevice debugDevice, IMember member)
    {
      if (member == null)
        return null;

      return debugDevice.CreateDataAddress(member);
    }

		private IDebugModifyJob CreateDebugModifyJob(IDebugDevice debugDevice, JobType jobType, TriggerMode triggerMode,
			TriggerEvent triggerEvent, int cycleTime)
		{
			IDebugModifyJob modifyJob = null;

			// Returns null when the device cannot run this job type or the created job is not a
			// modify job.
			if (debugDevice.CanJob(jobType))
			{
        modifyJob = debugDevice.CreateJob(jobType) as IDebugModifyJob;
				if (modifyJob == null)
					return null;

				// The handler is attached before the trigger is set and before Install, so results
				// of the running job reach OnModifyJobResult.
				modifyJob.JobResultAsync += OnModifyJobResult;
				modifyJob.Trigger.Event = triggerEvent;
				modifyJob.Trigger.SetMode(triggerMode, cycleTime);
			}

			return modifyJob;
		}

		/// <summary>
		/// Disposes the job and then the address and value it held; the job's entry is removed so a second
		/// result does not dispose them twice.
		/// </summary>
		private void RemoveJob(IDebugJob debugJob)
		{
			if (debugJob != null)
			{
				debugJob.JobResultAsync -= OnModifyJobResult;
				debugJob.Dispose();

        List<IDisposable> disposables;
        lock (m_JobDisposables)
        {
          if (m_JobDisposables.TryGetValue(debugJob, out disposables))
            m_JobDisposables.Remove(debugJob);
        }

        if (disposables != null)
        {
          foreach (var item in disposables)
          {
            item.Dispose();
          }
        }
			}
		}

		private void OnModifyJobResult(object resultObject, JobResultArgs debugJobResultArgs)
		{
			if ((resultObject == null) || (debugJobResultArgs == null))
				return;

			var modifyJob = resultObject as IDebugModifyJob;

			// Any other result leaves the job installed and its entry in place.
			switch (debugJobResultArgs.Result)
			{
				case JobResult.Success:
					RemoveJob(modifyJob);
					break;

				case JobResult.ConnectionBroken:
					RemoveJob(modifyJob);
					break;
			}
		}

		#endregion
	}
}
