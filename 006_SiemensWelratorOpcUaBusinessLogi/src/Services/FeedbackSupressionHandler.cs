/*
 * Reports, for each of five error categories, how many messages went beyond a fixed cap of fifty.
 * Each category pairs a public counter with a message cell, both set from outside.
 * LogSupressionMessages reads them when it is called, so counts and cells must be filled in before
 * the call. For each category whose cell is set and whose count exceeds the cap, it logs one
 * QuickInfo entry against that cell with the excess count, using the navigator built in the
 * constructor.
 */
using Siemens.Automation.Basics.Goto;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
	internal class FeedbackSupressionHandler
	{
		private readonly IFeedbackContext m_FeedbackContext;
		private readonly ILocationNavigator m_NavData;

		private const string s_WelratorFeedback = "Welrator.OpcUa.Feedback";
		private const string s_SuppressedAdditionalMessages = "ServerInterface_SuppressedAdditionalMessages";

		/// <summary>
		/// All five categories share this threshold. Only counts strictly above it produce a log
		/// entry, and the entry carries the count minus this value.
		/// </summary>
		public const uint MessageCap = 50;

		public uint AccessibleErrors { get; set; }
		public uint WritableErrors { get; set; }
		public uint LocalDataErrors { get; set; }
		public uint DataTypeErrors { get; set; }
		public uint MappingNotSupportedErrors { get; set; }

		public IMessageCell AccessibleErrorCell { get; set; }
		public IMessageCell WritableErrorCell { get; set; }
		public IMessageCell LocalDataErrorCell { get; set; }
		public IMessageCell DataTypeErrorCell { get; set; }
		public IMessageCell MappingNotSupportedCell { get; set; }

		public FeedbackSupressionHandler(IFeedbackContext context, StandardLocationNavigatorData navData)
		{
			m_FeedbackContext = context;
			// The navigator is created once here and reused as the location for every message this
			// instance logs.
			m_NavData = StandardLocationNavigator.Create(navData);
		}

		public void LogSupressionMessages()
		{
			// Both a set cell and an over-cap count are required: 73 accessible errors log 23,
			// while exactly 50 logs nothing. The strict greater-than test also keeps the unsigned
			// subtraction from wrapping around.
			if (AccessibleErrorCell != null && AccessibleErrors > MessageCap)
			{
				m_FeedbackContext.Log(s_WelratorFeedback,
					s_SuppressedAdditionalMessages,
					DisplayStrategy.QuickInfo,
					new MessageCellParameters(m_NavData, AccessibleErrors - MessageCap),
					null,
					AccessibleErrorCell);
			}
			if (WritableErrorCell != null && WritableErrors > MessageCap)
			{
				m_FeedbackContext.Log(s_WelratorFeedback,
					s_SuppressedAdditionalMessages,
					DisplayStrategy.QuickInfo,
					new MessageCellParameters(m_NavData, WritableErrors - MessageCap),
					null,
					WritableErrorCell);
			}
			if (LocalDataErrorCell != null && LocalDataErrors > MessageCap)
			{
				m_FeedbackContext.Log(s_WelratorFeedback,
					s_SuppressedAdditionalMessages,
					DisplayStrategy.QuickInfo,
					new MessageCellParameters(m_NavData, LocalDataErrors - MessageCap),
					null,
					LocalDataErrorCell);
			}
			if (DataTypeErrorCell != null && DataTypeErrors > MessageCap)
			{
				m_FeedbackContext.Log(s_WelratorFeedback,
					s_SuppressedAdditionalMessages,
					DisplayStrategy.QuickInfo,
					new MessageCellParameters(m_NavData, DataTypeErrors - MessageCap),
					null,
					DataTypeErrorCell);
			}
			if (MappingNotSupportedCell != null && MappingNotSupportedErrors > MessageCap)
			{
				m_FeedbackContext.Log(s_WelratorFeedback,
					s_SuppressedAdditionalMessages,
					DisplayStrategy.QuickInfo,
					new MessageCellParameters(m_NavData, MappingNotSupportedErrors - MessageCap),
					null,
					MappingNotSupportedCell);
			}
		}
	}
}
