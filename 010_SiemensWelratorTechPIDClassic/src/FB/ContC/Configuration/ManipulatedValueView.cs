/*
 * Adds no members of its own; all behaviour comes from the generic base, given ManipulatedValue as
 * its type argument.
 */
namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC.Configuration
{
    internal class ManipulatedValueView : ConfigurationAbstractViewDlc<ManipulatedValue>
    {
    }
}
