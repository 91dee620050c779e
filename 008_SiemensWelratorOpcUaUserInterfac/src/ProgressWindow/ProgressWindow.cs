/*
 * Wraps the platform progress service to show a progress dialog. Init resolves the service from
 * the working context and prepares both the begin and the update parameters. Begin opens the
 * progress, Update pushes new text and advances finite progress, and Dispose closes it. Init must
 * run before Begin, and Begin before any Update or cancel check, because m_Progress is only
 * assigned in Begin. When cancelable is requested, callers poll Cancelable, and each poll also
 * refreshes the dialog.
 */
using System;
using Siemens.Automation.Basics;
using static Siemens.Automation.CommonServices.ProgressService;
using Siemens.Welrator.OpcUa.Base.Parser;

namespace Siemens.Welrator.OpcUa.UserInterface.ProgressWindow
{
	class ProgressWindow : IDisposable
	{
		#region Members

		private IProgressService m_ProgServAccess;
		private BeginProgressParameters m_BeginParams;
		private IProgress m_Progress;
		private UpdateParameters m_UpdParams;
		private AllowCancel m_AllowCancel;

		/// <summary>
		/// Stays null unless Init was called with cancelable set to true.
		/// </summary>
		public ICancelable Cancelable => m_AllowCancel;

		#endregion Members

		#region Functions

		public void Init(IWorkingContext wc, MultilingualText caption, MultilingualText text = null, MultilingualText detailedText = null, ProgressType type = ProgressType.Infinite, int steps = 1, bool cancelable = false)
		{
			m_ProgServAccess = ProgressServiceAccess.GetFromWorkingContext(wc);
			if (cancelable) m_AllowCancel = new AllowCancel(this);

			m_BeginParams = new BeginProgressParameters
			{
				Caption = caption,
				Text = text,
				DetailedText = detailedText,
				Cancelable = cancelable,
				Steps = steps,
				ProgressType = type
			};

			InitUpdateParams();
		}

		private void InitUpdateParams()
		{
			m_UpdParams = new UpdateParameters
			{
				Text = m_BeginParams.Text,
				DetailedText = m_BeginParams.DetailedText
			};
		}
		public void Begin()
		{
			m_Progress = m_ProgServAccess.BeginProgress(m_BeginParams);
		}

		public void Update(MultilingualText detailedText = null, params object[] formatParams)
		{
			// The step rises by one per call only for finite progress; infinite progress leaves it
			// unchanged.
			if (IsFinite()) m_UpdParams.Step++;
			// A null argument keeps the previously shown detail text instead of clearing it.
			if (detailedText is not null) m_UpdParams.DetailedText = detailedText;
			m_Progress.Update(m_UpdParams);
		}

		private bool IsFinite()
		{
			return m_BeginParams.ProgressType == ProgressType.Finite;
		}

		public void Dispose()
		{
			m_Progress?.Dispose();
		}

#endregion Functions

		#region NestedTypes

		private sealed class AllowCancel(ProgressWindow progressWindow) : ICancelable
		{
            private ProgressWindow m_Parent = progressWindow;

            /// <summary>
            /// Reading this also calls Update on the parent, so each cancel check on finite
            /// progress advances the step by one.
            /// </summary>
            public bool IsCanceled
			{
				get
				{
					if (m_Parent is null) return false;
					m_Parent.Update();
					return m_Parent.m_Progress.IsCancelRequested;
				}
			}
		}

		#endregion //NestedTypes
	}
}
