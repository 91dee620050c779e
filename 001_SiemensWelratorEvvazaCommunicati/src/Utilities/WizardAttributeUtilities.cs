using JetBrains.Annotations;
using Siemens.Welrator.Lang.Common.Interfaces;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Model;
using System;
using System.Diagnostics.CodeAnalysis;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.Evvaza.Communications.Utilities
{
    internal static class WizardAttributeUtilities
    {
        /// <summary>
        /// Retrieves the value of an attribute based on the passed Core Object reference and name.
        /// The Core Object must belong to a Controller
        /// If the attribute is not found this returns null instead of throwing an exception.
        /// </summary>
        /// <param name="coreObject">Generally this will be a controller or subordinate object belonging to controller. If null this returns null</param>
        /// <param name="attributeName">attribute Name (local definition), must not be null</param>
        internal static Object GetPersistentExpandoAttributeValue(ICoreObject coreObject, [NotNull] string attributeName)
        {
            // Checked first because GetGenericAttributeSet requires a non-null object.
            if (coreObject == null)
                return null;

            // Get the PersistentExpando attribute set
            return GetGenericAttributeSet<IPersistentExpandoData>
                (coreObject)
                .GetAttribute(attributeName);
        }

        /// <summary>
        /// Helper method to reduce code redundancy. Tries to find an object's attribute
        /// set base on a given type (T). It will could return null if the object does not
        /// have any attribute that matches
        /// </summary>
        /// <typeparam name="T">This describes the type for the attribute set</typeparam>
        /// <param name="coreObject">Describes the object, which includes the attribute</param>
        /// <param name="throwOnError">Determines if an exception should be thrown, if the attribute set does not exist</param>
        /// <returns>Tries to return the attribute set, else returns null as a reference</returns>
        internal static IGenericAttributeSet GetGenericAttributeSet<T>([NotNull] ICoreObject coreObject, bool throwOnError = true)
        {
            IAttributeSet attributeSet;
            try
            {
                // throwOnError is passed through unchanged to GetAttributeSet.
                attributeSet = coreObject.GetAttributeSet(typeof(T), throwOnError);
            }
            catch (NotSupportedException)
            {
                // The NotSupportedException is replaced by an InvalidOperationException naming T,
                // so callers must catch the latter, and the original is not kept as inner
                // exception.
                throw new InvalidOperationException(typeof(T) + " not supported.");
            }

            // A set that is not an IGenericAttributeSet yields null here rather than an exception.
            return attributeSet as IGenericAttributeSet;
        }
    }
}
