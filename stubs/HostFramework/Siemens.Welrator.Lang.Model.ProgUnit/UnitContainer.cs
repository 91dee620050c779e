// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Lang.Model.ProgUnit
{
    /// <summary>The unit container of a controller: those of its objects that are software units (a project file makes none).</summary>
    public class UnitContainer : IUnitContainer
    {
        private readonly CoreObject m_Controller;

        public UnitContainer(CoreObject controller)
        {
            m_Controller = controller;
        }

        private IEnumerable<IUnit> Units => m_Controller.Children.OfType<IUnit>();

        public dynamic GetUnits(params object[] args) => Units.ToList();

        public dynamic FindUnit(params object[] args) => Units.FirstOrDefault(u => ((CoreObject)u).Name == args[0] as string);
    }
}
