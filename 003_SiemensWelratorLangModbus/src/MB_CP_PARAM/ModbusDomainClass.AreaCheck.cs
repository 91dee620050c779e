/*
 * Checks whether one of eight configured address ranges overlaps another range with the same
 * nonzero type byte, and answers service requests for the class's public property container.
 * area_check compares entry i with every other index and skips pairs where any value is unset. It
 * returns an error rollout naming both entries on the first overlap found, or null when there is
 * none.
 */
using RolloutInfo = Siemens.Welrator.Tech.Framework.Property.RolloutInfo;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;
using System;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.Framework;

namespace Siemens.Welrator.Lang.Modbus.MB_CP_PARAM
{
    internal partial class ModbusDomainClass : DomainClass, IBusinessLogicObject, IServiceProvider
    {
        /// <summary>
        /// Indexes 0 to 7 are read from all three arrays, so each array needs at least eight
        /// entries and i must lie in that range.
        /// </summary>
        private static RolloutInfo area_check(ToConfigurationProperty<byte>[] dt, ToConfigurationProperty<int>[] start, ToConfigurationProperty<int>[] end, int i)
        {
            for (int j = 0; j < 8; j++)
            {
                if (i != j)
                {
                    // A type of 0 never counts as a clash, and every one of the six values must be
                    // set before the ranges are compared.
                    if (dt[i].HasValue && dt[j].HasValue && start[i].HasValue && start[j].HasValue && end[i].HasValue && end[j].HasValue && dt[i].Value == dt[j].Value && dt[i].Value != 0)
                    {
                        if (start[i].Value <= start[j].Value && end[i].Value >= end[j].Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("db_overlap_error", typeof(Resource)) + (MultiLanguageString)(i + 1).ToString() + new MultiLanguageString("db_overlap_error_and", typeof(Resource)) + (MultiLanguageString)(j + 1).ToString(), ErrorState.Error);
                        }
                        // Entry i starts at or before j and reaches into it: i = 10..20 and j =
                        // 15..30 match because 20 >= 15.
                        if (start[i].Value <= start[j].Value && end[i].Value >= start[j].Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("db_overlap_error", typeof(Resource)) + (MultiLanguageString)(i + 1).ToString() + new MultiLanguageString("db_overlap_error_and", typeof(Resource)) + (MultiLanguageString)(j + 1).ToString(), ErrorState.Error);
                        }
                        // Entry i starts inside j's inclusive bounds.
                        if (start[i].Value >= start[j].Value && start[i].Value <= end[j].Value)
                        {
                            // Entry numbers are one-based in the message, so i = 0 and j = 2
                            // appear as 1 and 3.
                            return new RolloutInfo(new MultiLanguageString("db_overlap_error", typeof(Resource)) + (MultiLanguageString)(i + 1).ToString() + new MultiLanguageString("db_overlap_error_and", typeof(Resource)) + (MultiLanguageString)(j + 1).ToString(), ErrorState.Error);
                        }
                    }
                }
            }
            return null;
        }

        public ICoreObject CoreObject { get; set; }

        /// <summary>
        /// Only IPropertyContainer is served; any other service type gets null.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(IPropertyContainer))
            {
                return base.PublicProperties;
            }
            return null;
        }
    }
}
