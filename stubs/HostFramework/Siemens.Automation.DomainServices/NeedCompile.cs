// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices
{
    public class NeedCompile
    {
        public NeedCompile(ICoreObject objectToCompile, string compileType)
        {
            ObjectToCompile = objectToCompile;
            CompileType = compileType;
        }

        public ICoreObject ObjectToCompile { get; }

        public string CompileType { get; }

        public NeedCompile()
        {
        }

        public NeedCompile(params object[] args)
        {
        }

        public string CompileId { get; set; }
    }
}
