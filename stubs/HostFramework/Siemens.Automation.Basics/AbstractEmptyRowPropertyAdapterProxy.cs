// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using System;

namespace Siemens.Automation.Basics
{
    public abstract class AbstractEmptyRowPropertyAdapterProxy
    {
        public AbstractEmptyRowPropertyAdapterProxy()
        {
        }

        public AbstractEmptyRowPropertyAdapterProxy(params object[] args)
        {
        }

    
        protected virtual MultiLanguageString GetEmptyRowText() { return default; }
    }
}
