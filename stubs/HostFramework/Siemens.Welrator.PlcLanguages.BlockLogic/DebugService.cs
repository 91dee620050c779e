// Part of the stand-in for the host framework: a plain stand-in of the controller's online access (no device is reached).
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.PLInterface.PLDebug;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// Modifies values on a controller (DLC id "PlcLanguages.BlockLogic.DebugService"): an installed modify job writes
    /// each value into the block's online value of the member (its "Online.&lt;path&gt;" attribute), which monitoring reads.
    /// </summary>
    public class DebugService : StandInDlc, IDebugService
    {
        public IDebugDevice GetDevice(ICoreObject target) => new Device();

        public IDebugSyntaxCheck GetSyntaxCheck(ICoreObject block, IFeedbackContext feedbackContext) => new SyntaxCheck();

        private class Device : IDebugDevice
        {
            public bool CanJob(JobType jobType) => jobType == JobType.Modify;

            public IDebugJob CreateJob(JobType jobType) => new ModifyJob();

            public IDebugDataAddress CreateDataAddress(IMember member) => new DataAddress(member);
        }

        private class SyntaxCheck : IDebugSyntaxCheck
        {
            public bool ParseValue(string value, out IDebugValue debugValue, out IMessageCell errorCell)
            {
                debugValue = new DebugValue(value);
                errorCell = null;
                return true;
            }

            public void Dispose() { }
        }

        private class DataAddress : IDebugDataAddress
        {
            public DataAddress(IMember member)
            {
                Member = member;
            }

            public IMember Member { get; }

            public void Dispose() { }
        }

        private class DebugValue : IDebugValue
        {
            public DebugValue(string text)
            {
                Text = text;
            }

            public string Text { get; }

            public void Dispose() { }
        }

        private class ModifyJob : IDebugModifyJob, IDebugTrigger
        {
            private readonly List<Tuple<DataAddress, DebugValue>> m_Items = new List<Tuple<DataAddress, DebugValue>>();

            public event EventHandler<JobResultArgs> JobResultAsync;

            public IDebugTrigger Trigger => this;

            public TriggerEvent Event { get; set; }

            public void SetMode(TriggerMode mode, int cycleTime) { }

            public AppendJobResult Append(IDebugDataAddress address, IDebugValue value, out IList<IDebugDataAddress> collisions)
            {
                collisions = new List<IDebugDataAddress>();
                m_Items.Add(Tuple.Create((DataAddress)address, (DebugValue)value));
                return AppendJobResult.ItemAppended;
            }

            public void Install()
            {
                foreach (var item in m_Items)
                {
                    ((CoreObject)item.Item1.Member.Block).SetAttribute("Online." + item.Item1.Member.GetFullName(), item.Item2.Text);
                }
                JobResultAsync?.Invoke(this, new JobResultArgs { Result = JobResult.Success });
            }

            public void Dispose() { }
        }
    }
}
