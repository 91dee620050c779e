/*
 * Holds the allowed minimum and maximum for a property value, each either fixed or computed from
 * the property container, plus whether each bound is exclusive. A dynamic bound delegate is used
 * instead of the fixed bound. It is called on every read with the container held at that moment.
 * The exclusivity flags cannot change after construction.
 */
using System;
using Siemens.Welrator.Tech.TmBase.Property;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.TechModules.Model
{
    internal class ValueRange : IValueRangeData, IDynamic
    {
        /// <summary>
        /// Either bound may be null to leave that side open. A container passed here is used until
        /// InitializePropertyContainer replaces it.
        /// </summary>
        public ValueRange(
            Boolean minExclusive,
            Boolean maxExclusive,
            IComparable minValue = null,
            IComparable maxValue = null,
            Func<IPropertyContainer, IComparable> dynamicMinValue = null,
            Func<IPropertyContainer, IComparable> dynamicMaxValue = null,
            IPropertyContainer propertyContainer = null)
        {
            this.m_MinValue = minValue;
            this.m_MaxValue = maxValue;
            this.m_DynamicMinValue = dynamicMinValue;
            this.m_DynamicMaxValue = dynamicMaxValue;
            this.m_PropertyContainer = propertyContainer;
            this.m_MinExclusive = minExclusive;
            this.m_MaxExclusive = maxExclusive;
        }

        #region implementation of IValueRangeData

        public IComparable MinValue
        {
            get
            {
                // When a dynamic minimum is set, the fixed minValue is ignored even if it was
                // given.
                if (this.m_DynamicMinValue == null)
                {
                    return this.m_MinValue;
                }
                else
                {
                    // If no container has been set, the delegate receives null.
                    return this.m_DynamicMinValue(this.m_PropertyContainer);
                }
            }
        }

        public IComparable MaxValue
        {
            get
            {
                if (this.m_DynamicMaxValue == null)
                {
                    return this.m_MaxValue;
                }
                else
                {
                    return this.m_DynamicMaxValue(this.m_PropertyContainer);
                }
            }
        }

        /// <summary>
        /// True marks the bound itself as outside the range; for example, minimum 0 exclusive
        /// describes values above 0.
        /// </summary>
        public Boolean MinExclusive
        {
            get { return this.m_MinExclusive; }
        }

        public Boolean MaxExclusive
        {
            get { return this.m_MaxExclusive; }
        }
        #endregion

        #region implementation of IDynamic

        public void InitializePropertyContainer(IPropertyContainer propertyContainer)
        {
            // A purely fixed range never reads a container, so it keeps whichever one it was
            // constructed with.
            if (this.m_DynamicMinValue == null && this.m_DynamicMaxValue == null)
            {
                return;
            }
            
            this.m_PropertyContainer = propertyContainer;
        }

        #endregion

        private readonly IComparable m_MinValue;
        private readonly IComparable m_MaxValue;
        private readonly Func<IPropertyContainer, IComparable> m_DynamicMinValue;
        private readonly Func<IPropertyContainer, IComparable> m_DynamicMaxValue;
        /// <summary>
        /// This field is not readonly because InitializePropertyContainer may set it after
        /// construction.
        /// </summary>
        private IPropertyContainer m_PropertyContainer;
        private readonly Boolean m_MinExclusive;
        private readonly Boolean m_MaxExclusive;
    }
}
