// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics
{
    public class ImageResource
    {
        public ImageResource()
        {
        }

        public ImageResource(params object[] args)
        {
        }
    }
}
