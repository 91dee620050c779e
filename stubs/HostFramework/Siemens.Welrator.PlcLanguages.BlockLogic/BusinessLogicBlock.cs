// Part of the stand-in for the host framework.
using System.Linq;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>The block-logic view of a block object of the project.</summary>
    public class BusinessLogicBlock : IBlock, System.IServiceProvider, IDataBlock
    {
        public BusinessLogicBlock(ICoreObject coreObject)
        {
            CoreObject = coreObject;
            ControllerTarget = new ControllerTargetInfo(coreObject?.GetTarget() as CoreObject);
        }

        dynamic IDataBlock.CoreObject { get { return CoreObject; } set { } }

        /// <summary>The feedback context compile messages of the block go to.</summary>
        public IFeedbackContext FeedbackContext { get; } = new FeedbackService().CreateFeedbackContext();

        /// <summary>The code kind of the block's controller: "ClassicCode" on an S7-300/400, else "PlusCode".</summary>
        public object TargetContext => IecplUtilities.IsClassicPLC(CoreObject) ? "ClassicCode" : "PlusCode";

        /// <summary>The first service the host attached to the block's object that is of the type asked for.</summary>
        public object GetService(System.Type serviceType)
        {
            return (CoreObject as CoreObject)?.CoreServices.Values.FirstOrDefault(serviceType.IsInstanceOfType);
        }

        public dynamic GetExpandoBlockAttribute(object p0) => (CoreObject as CoreObject)?.GetAttribute(System.Convert.ToString(p0));

        public dynamic SetExpandoBlockAttribute(object p0, object p1)
        {
            (CoreObject as CoreObject)?.SetAttribute(System.Convert.ToString(p0), p1);
            return null;
        }

        public dynamic ControllerTarget { get; set; }

        public bool GetBlockAttribute(Siemens.Welrator.PLInterface.BlockAttribute attribute) => GetBlockAttribute((object)attribute);

        private dynamic m_DatablockType;

        /// <summary>The type of a data block: global unless its DatablockType attribute says otherwise; of the type its Subtype names last.</summary>
        public dynamic DatablockType
        {
            get
            {
                if (m_DatablockType == null)
                {
                    var coreObject = CoreObject as CoreObject;
                    Siemens.Welrator.Lang.Model.Blocks.DatablockType type;
                    if (!System.Enum.TryParse(coreObject?.GetAttribute("DatablockType") as string, out type))
                    {
                        type = Siemens.Welrator.Lang.Model.Blocks.DatablockType.Global;
                    }
                    string subtype = coreObject?.GetAttribute("Subtype") as string ?? string.Empty;
                    m_DatablockType = new Siemens.Welrator.HwConfiguration.Connections.Block.Base.DatablockTypeStructure { Type = type, OfType = new Siemens.Welrator.HwConfiguration.Connections.Block.Base.DatablockOfType(subtype.Substring(subtype.LastIndexOf('.') + 1)) };
                }
                return m_DatablockType;
            }
            set { m_DatablockType = value; }
        }

        /// <summary>A Boolean block attribute (e.g. an optimized access flag) given as "true" on the object.</summary>
        public bool GetBlockAttribute(object name)
        {
            return string.Equals((CoreObject as CoreObject)?.GetAttribute(System.Convert.ToString(name)) as string, "true", System.StringComparison.OrdinalIgnoreCase);
        }

        public dynamic SetExpandoBlockAttribute(params object[] args) => SetExpandoBlockAttribute(args[0], args[1]);

        public ICoreObject CoreObject { get; set; }
    }
}
