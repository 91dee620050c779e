using System;

using Siemens.Automation.Basics;
using Siemens.Automation.DomainServices;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Common.Online.LoadCondition
{
	/// <summary>
	/// Wraps the load condition so the framework can attach, clone and detach it; after Detach
	/// every checked call throws ObjectDisposedException.
	/// </summary>
	internal class RestartOpcUaServerLoadConditionBusinessLogicDlc: IDlc,
	    ILoadCondition
	{
		
		#region Member variables

		readonly ILoadCondition m_RestartOpcUaServerLoadConditionBusinessLogic =
          new RestartOpcUaServerLoadConditionBusinessLogic();
		
		private IWorkingContext m_WorkingContext;
	
		// For the DLC which built on the Domaincontroller basic implementation
		private bool m_DetachCalled;
		
		#endregion	

		#region Constructor

		/// <summary>
		/// Protected, so instances come from the framework or from Clone via reflection, which
		/// still reaches non-public constructors here only if the type allows it.
		/// </summary>
		protected RestartOpcUaServerLoadConditionBusinessLogicDlc()
		{
		}

		#endregion

		#region Properties
		
		protected IWorkingContext WorkingContext
		{
			get { return m_WorkingContext; }
		}
		#endregion
		
		#region Protected functions
		
		protected virtual void PostAttach() { }
	
		protected virtual void PreDetach() { }
	
		#endregion
	
		#region Private functions

		/// <summary>
		/// Called first in Attach, PostAttach, Clone and the WorkingContext getter so a detached
		/// object is rejected before it changes state.
		/// </summary>
		private void CheckForDetach()
		{
			if (!m_DetachCalled)
			{
				return;
			}
	
			// else this object was detached but a method was called on it
			throw new ObjectDisposedException("Class RestartOpcUaServerLoadConditionBusinessLogic", "Detach already called");
		}

		#endregion

		#region IDlcObject Members
		bool IDlc.Attach(IWorkingContext workingContext)
		{
			// if the DLC was detached, the DLC shouldn't be used anymore
			CheckForDetach();
	
			if (workingContext == null)
			{
                throw new ArgumentNullException("workingContext");
			}
			m_WorkingContext = workingContext;
	
			return true;
		}
	
		void IDlc.PostAttach()
		{
			// if the DLC was detached, the DLC shouldn't be used anymore
			CheckForDetach();
			PostAttach();
		}
	
		/// <summary>
		/// Not guarded, so PreDetach still runs and can release resources before Detach sets the
		/// flag.
		/// </summary>
		void IDlc.PreDetach()
		{
			PreDetach();
		}
	
		PreDetachResults IDlc.CanUnload
		{
			get { return PreDetachResults.CanUnload;  }
		}
	
		void IDlc.Detach()
		{
			m_DetachCalled = true;
	
			//
			// Don't place code after this comment. Mark that the object
			// got detached and any additional calls on the object should
			// get rejected. Release of resources should be placed into
			// the function PreDetach() which get called automatically by
			// the framework.
			//
	
	
		}
	
		/// <summary>
		/// Clone never copies state; the new object is attached fresh to the given context.
		/// </summary>
		IDlc IDlc.Clone(IWorkingContext workingContext)
		{
			// if the DLC was detached, the DLC shouldn't be cloned
			CheckForDetach();
	
			// if the DLC wasn't detached, cloning should still work
			if (workingContext == null)
			{
				throw new ArgumentNullException("workingContext");
			}
	
			// Use the reflection to get a new instance of this object directly.
		  // This prevents an exception being thrown when cloning a derived class
		  // instance
			IDlc returnObject = (IDlc)Activator.CreateInstance(this.GetType(), true);
	
			// attach the new object to the working context
			if (returnObject.Attach(workingContext))
			{
				returnObject.PostAttach();
			}
            
			return returnObject;
		}
	
		string IDlc.ClassName
	    {
	      get { return this.GetType().FullName; }
	    }
	    
	    IWorkingContext IDlc.WorkingContext
	    {
	      get { CheckForDetach(); return m_WorkingContext; }
	    }
	
		#endregion
		
		#region ILoadCondition Members
	
		/// <summary>
		/// Only Attach, Clone and the WorkingContext getter check for detach, so these forwarding
		/// calls still work after Detach.
		/// </summary>
		SetConditionStatus ILoadCondition.SetCondition(
			string conditionName,
			ILoadConnection loadConnection,
            ILoadConditionHelper loadConditionHelper,
			NameObjectCollection args)
		{
          return m_RestartOpcUaServerLoadConditionBusinessLogic.SetCondition(
            conditionName, 
            loadConnection, 
            loadConditionHelper, 
            args);
		}

		DoActionStatus ILoadCondition.DoAction(
			string conditionName,
			ILoadConnection loadConnection,
			NameObjectCollection args)
		{
          return m_RestartOpcUaServerLoadConditionBusinessLogic.DoAction(conditionName, 
                                                     loadConnection, args);
		}
	
		void ILoadCondition.Dispose()
		{
          m_RestartOpcUaServerLoadConditionBusinessLogic.Dispose();
		}

		#endregion
	}
}
