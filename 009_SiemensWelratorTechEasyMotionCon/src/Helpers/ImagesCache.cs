using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Resources;

namespace Siemens.Welrator.Tech.EasyMotionControl.Helpers
{
    /// <summary>
    /// A class for cache the images.
    /// </summary>
    internal class ImagesCache : IDisposable
    {
        #region Fields

        /// <summary>
        /// Keyed by reference alone, so the same name from two resource paths returns whichever was
        /// cached first. Missing resources are cached as null and not looked up again.
        /// </summary>
        private Dictionary<string,Object> m_Cache = new Dictionary<string, object>();

        private bool _mDisposed = false;

        #endregion

        #region Methods

        /// <summary>
        /// Gets a object out of a resource.
        /// </summary>
        /// <typeparam name="T">The type of returned object.</typeparam>
        /// <param name="reference">The name of the object.</param>
        /// <param name="resourcePath">The used resource.</param>
        /// <returns>An object of type T.</returns>
        public T GetImageObjectOutOfReference<T>(string reference, string resourcePath)
        {
            Object result = null;

            if (!m_Cache.TryGetValue(reference, out result))
            {
                ResourceManager resourceManager = new ResourceManager(resourcePath, Assembly.GetExecutingAssembly());

                if (resourceManager != null)
                {
                    result = resourceManager.GetObject(reference);
                }

                m_Cache[reference] = result;
            }
            
            // Throws when the cached object does not match T, or when it is null and T is a value
            // type.
            return (T)result;
        }

        /// <summary>
        /// Disposes all cached Images.
        /// </summary>
        public void Dispose()
        {
            if (_mDisposed)
            { return; }

            foreach (object cached in m_Cache.Values)
            {
                // Only Bitmap and Icon entries are disposed. Other cached objects are left as they
                // are.
                if (cached is Bitmap)
                {
                    (cached as Bitmap).Dispose();
                }
                else if (cached is Icon)
                {
                    (cached as Icon).Dispose();
                }
            }

            _mDisposed = true;           
        }
        #endregion
    }
}
