// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class AccessPath
    {
        private AccessPath(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public static AccessPath FromString(string path) => new AccessPath(path);

        public override string ToString() => Path;
    }
}
