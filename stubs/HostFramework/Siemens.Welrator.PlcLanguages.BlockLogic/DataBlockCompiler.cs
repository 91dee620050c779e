// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// A block of the in-memory project as the compilers see it: its core object and its controller.
    /// </summary>
    public class Block : IBlock
    {
        public Block(CoreObject coreObject)
        {
            CoreObject = coreObject;
            ControllerTarget = new ControllerTargetInfo(coreObject?.GetTarget() as CoreObject);
        }

        public dynamic CoreObject { get; set; }

        public dynamic ControllerTarget { get; set; }

        public dynamic SetExpandoBlockAttribute(object name, object value)
        {
            ((CoreObject)CoreObject).SetAttribute(Convert.ToString(name), value);
            return null;
        }

        public dynamic GetExpandoBlockAttribute(object name) => ((CoreObject)CoreObject).GetAttribute(Convert.ToString(name));

        public IFeedbackContext FeedbackContext { get; set; }

        public bool GetBlockAttribute(Siemens.Welrator.PLInterface.BlockAttribute attribute) => default;

        public object TargetContext { get; set; }

        ICoreObject IBlock.CoreObject { get { return CoreObject; } }
    }

    /// <summary>The controller of a block: classic unless its Subtype names an S7-1200 or S7-1500.</summary>
    public class ControllerTargetInfo
    {
        public ControllerTargetInfo(CoreObject target)
        {
            Target = target;
        }

        public CoreObject Target { get; }

        public bool IsSystemClassic()
        {
            string subtype = Target?.GetAttribute("Subtype") as string ?? string.Empty;
            return !(subtype.StartsWith("S71200", StringComparison.Ordinal) || subtype.StartsWith("S71500", StringComparison.Ordinal));
        }
    }

    /// <summary>
    /// The standard data-block compiler: it compiles nothing and records the steps it was asked for.
    /// The host registers it under IECPL.Classic.DataBlockCompiler and IECPL.Plus.DataBlockCompiler.
    /// </summary>
    public class DataBlockCompiler : ServiceDlc, IIECPLBlockCompiler
    {
        /// <summary>The steps of all data-block compilers of the process, e.g. "Compile PLC_1_Connection_DB".</summary>
        public static List<string> Steps { get; } = new List<string>();

        private IBlock m_Block;

        private string Name => (m_Block?.CoreObject as CoreObject)?.Name;

        public bool Attach(IBlock block)
        {
            m_Block = block;
            Steps.Add("Attach " + Name);
            return block != null;
        }

        public bool PreCompile()
        {
            Steps.Add("PreCompile " + Name);
            return true;
        }

        public bool Compile()
        {
            Steps.Add("Compile " + Name);
            return true;
        }

        public bool PostCompile()
        {
            Steps.Add("PostCompile " + Name);
            return true;
        }

        public bool UpdateDependencies(bool updateCalls)
        {
            Steps.Add("UpdateDependencies " + Name);
            return true;
        }

        public bool CheckTarget(IBlock block) => block != null;

        public bool UpdateCompilerSettings(IBlock block) => true;

        public void Detach()
        {
            Steps.Add("Detach " + Name);
            m_Block = null;
        }
    }
}
