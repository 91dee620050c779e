/*
 * Wraps an underlying property as a typed value of T: reads go through to the underlying property
 * and writes go through the base class. A read yields default(T) whenever the stored value is null
 * or not an instance of the property's declared type. Clones are shallow copies that then take a
 * new underlying property or a new name.
 */
using System;

namespace Siemens.Welrator.Tech.TmBase.Model
{
    internal class MyProp<T> : MyPropBase
    {
        public MyProp(ITfProperty tfProperty, ITfPropertyContainer context) : base(tfProperty, context) { }
        /// <summary>
        /// Goes through Value, so an invalid property converts to default(T) instead of throwing.
        /// </summary>
        public static implicit operator T(MyProp<T> val)
        {
            return val.Value;
        }
        private bool IsValid
        {
            get
            {
                return TfProperty.Type.IsInstanceOfType(TfProperty.Value);
            }
        }
        public T Value
        {
            get
            {
                if (!IsValid)
                {
                    return default(T);
                }
                return (T)TfProperty.Value;
            }
            set
            {
                base.Value = value;
            }
        }
        protected TProp Clone<TProp>()
        {
            // MemberwiseClone is shallow, so the clone shares every reference field with the
            // original until one is reassigned.
            return (TProp)this.MemberwiseClone();
        }
        public TProp Clone<TProp>(ITfProperty newBase) where TProp : MyProp<T>
        {
            TProp clone = this.Clone<TProp>();
            clone.TfProperty = newBase;
            return clone;

        }
        public TProp Clone<TProp>(string newName) where TProp : MyProp<T>
        {
            TProp clone = this.Clone<TProp>();
            clone.PseudoName = newName;
            return clone;

        }
        /// <summary>
        /// Reports the generic T, not the underlying property's own Type.
        /// </summary>
        public override System.Type Type
        {
            get { return typeof(T); }
        }
    }
}
