// Part of the stand-in for the host framework.
using System;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.API.TypeSystem;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// The blocks of a controller of the in-memory project: a data block has the block class DB and
    /// its number in the Number attribute.
    /// </summary>
    public class BlockService : IDlc, IBlockService
    {
        public ICoreObject[] FindBlockByAddress(ICoreObject target, BlockClass blockClass, int number)
        {
            var owner = target as CoreObject;
            if (owner == null || blockClass != BlockClass.DB)
            {
                return new ICoreObject[0];
            }
            string text = number.ToString(CultureInfo.InvariantCulture);
            return owner.Descendants().Where(o => o.IsTypeOf("DataBlock") && string.Equals(o.GetAttribute("Number") as string, text, StringComparison.Ordinal)).ToArray<ICoreObject>();
        }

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
        }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }
    }
}
