// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.Basics
{
    public class ImageResource
    {
        public ImageResource(object image)
        {
            Image = image;
        }

        public object Image { get; }
    }
}
