/*
 * Member-access property whose ReadOnly always returns true, while reading, change registration
 * and validation are inherited unchanged.
 */
namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
    using Siemens.Welrator.Tech.TmBase.Step7;

    internal class SplMemberAccessPropertyReadOnly : SplMemberAccessProperty
    {
        public SplMemberAccessPropertyReadOnly(string name, IMember member, SplMemberChangedMediator changedMediator, Step7TypeConverter typeConverter)
            : base(name, member, changedMediator, typeConverter)
        {            
        }

        public override bool ReadOnly
        {
            get 
            {
                return true;
            }
        }
    }
}
