/*
 * Plain data holder pairing an editor frame id and name with the Type to instantiate for it.
 */
using System;

namespace Siemens.Welrator.Tech.PIDClassic.FB
{
    internal class SupportedEditorFrame 
    {  
        public string Id
        {
            get; set;
        }        
        public string Name 
        {
            get; 
            set;
        }
        public Type TypeOfInstance 
        {
            get;
            set;
        }                    
    }
}
