// Part of the stand-in for the host framework.
using System;

namespace OmServices
{
    public class Section
    {
    }
}
