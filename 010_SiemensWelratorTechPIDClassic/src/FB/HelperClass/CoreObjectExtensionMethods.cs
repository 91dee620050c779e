using Siemens.Automation.ObjectFrame;
using System;
using Siemens.Welrator.Tech.Framework;

namespace Siemens.Welrator.Tech.PIDClassic.FB.HelperClass
{
    public static class CoreObjectExtensionMethods
    {
        /// <summary>
        /// checks if ICoreObject is not equal to null, is valid and has a PID basic subtype
        /// </summary>
        /// <param name="coreObject"></param>
        /// <returns></returns>
        public static bool IsObjectForPIDClassic(this ICoreObject coreObject)
        {
            // Deleted or invalid objects are rejected before their subtype is read.
            if (coreObject != null && coreObject.IsDeleted == false && coreObject.IsValid == true)
            {
                // get the core object's subtype; a DB without one is no PID object
                string sub = (string)Util.GetSubtype(coreObject);
                if (sub != null)
                {
                    // Both sides are lowercased, so "DB.TO.PID.Basic.X" and "db.to.pid.basic.x"
                    // both match.
                    return sub.ToLowerInvariant().StartsWith("DB.TO.PID.Basic.".ToLowerInvariant()) == true;
                }
            }
            // Null, deleted, invalid and non-matching objects all yield false.
            return false;
        }
    }
}
