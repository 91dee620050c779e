/*
 * Reuses all of BehaviorDQ0's behavior unchanged, overriding only the index it reports, to 1.
 */
namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration
{
    internal class BehaviorDQ1 : BehaviorDQ0
    {
        public BehaviorDQ1() { }

        protected override int Index
        {
            get
            {
                return 1;
            }
        }
    }
}
