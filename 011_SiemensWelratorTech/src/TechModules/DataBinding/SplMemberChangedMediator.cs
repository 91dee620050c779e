/*
 * Routes change events from one IEventManagement source to at most one IRefreshSupport observer
 * per MemberID. The source's Changed event is hooked when the first observer registers and
 * unhooked when the last one leaves. Only DisplayValue changes are passed on, as Invalidate with
 * ChangedInspectableProperty.
 */
namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    using Siemens.Automation.Basics.DataBinding;
    using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
    using Siemens.Welrator.Tech.TmBase.DataBinding;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed class SplMemberChangedMediator
    {
        private readonly IEventManagement m_MemberDataView;
        /// <summary>
        /// One observer per member. Its count decides when the source event is hooked or unhooked.
        /// </summary>
        private readonly Dictionary<MemberID, IRefreshSupport> m_ChangeObservers = new Dictionary<MemberID, IRefreshSupport>();

        public SplMemberChangedMediator(IEventManagement memberDataView)
        {
            if (memberDataView == null)
            {
                throw new ArgumentNullException("memberDataView");
            }

            m_MemberDataView = memberDataView;
        }

        public void RegisterObserver(MemberID memberID, IRefreshSupport observer)
        {
            // The check happens before adding, so the source is hooked only for the first
            // registration. Later or duplicate registrations leave the count above zero.
            if (m_ChangeObservers.Count == 0)
            {
                m_MemberDataView.Changed += MemberChanged;
            }

            // A second registration for the same member is ignored, and the first observer is
            // kept.
            if (!m_ChangeObservers.ContainsKey(memberID))
            {
                m_ChangeObservers.Add(memberID, observer);
            }
        }

        public void UnregisterObserver(MemberID memberID)
        {
            // Removing an unknown member changes nothing, but the count is still checked
            // afterwards.
            m_ChangeObservers.Remove(memberID);
            if (m_ChangeObservers.Count == 0)
            {
                m_MemberDataView.Changed -= MemberChanged;
            }
        }

        private void MemberChanged(object sender, ChangedEventArgs e)
        {
            if (MemberProperty.DisplayValue != e.ChangedProperty)
            {
                return;
            }

            // Finds the observer for the changed member, or null if none is registered.
            var listener = (from entry in m_ChangeObservers where entry.Key == e.MemberID select entry.Value).FirstOrDefault();
            if (listener != null)
            {
                listener.Invalidate(PropertyChangedReason.ChangedInspectableProperty);
            }
        }
    }
}
