// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.DomainModel
{
    public class NameValidator
    {
        public NameValidator()
        {
        }

        public NameValidator(params object[] args)
        {
        }

        public dynamic GetUniqueServerInterfaceName(params object[] args) { return null; }
        public dynamic IsValidServerInterfaceName(params object[] args) { return null; }
    }
}
