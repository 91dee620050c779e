/*
 * Compiles the PLC block by first compiling the SSI encoder's compile properties and then running
 * the base compilation, which runs only if the first step succeeds.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.Lang;
using Siemens.Welrator.Tech.TechModules.DataBinding;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.SPL;
using PropertyContainer = Siemens.Welrator.Tech.TechModules.DataBinding.PropertyContainer;

namespace Siemens.Welrator.Tech.TechModules.SSIENC
{
	/// <summary>
	/// Class for PLC block generation.
	/// </summary>
	internal class IECPLBlockCompiler : AbstractIECPLBlockCompiler
	{
		/// <summary>
		/// Compile the PLC block.
		/// </summary>
		/// <returns></returns>
		public override bool Compile()
		{
			// The encoder is built from the block's core object and disposed before base.Compile
			// runs.
			using (SSIAbsoluteEncoder to = new SSIAbsoluteEncoder(((IBusinessLogicObject)Block).CoreObject))
			{
				if (!Compile(new PropertyContainer(to.CompileProperties)))
				{
					// A failed property compile stops here, so base.Compile is skipped.
					return false;
				}
			}
			return base.Compile();
		}
	 }
}
