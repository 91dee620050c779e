/*
 * Lets the domain object act as a service provider that hands out its public properties. It also
 * checks the data areas, eight entries held in parallel arrays of type, start and end, for
 * overlaps between same-typed areas.
 */
using RolloutInfo = Siemens.Welrator.Tech.Framework.Property.RolloutInfo;
using System;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.Lang.Modbus.MB_PN_PARAM
{
    internal partial class ModbusDomainClass: DomainClass, IBusinessLogicObject, IServiceProvider
    {
        
        

        #region IBusinessLogicObject Members

        public ICoreObject CoreObject { get; set; }




        #endregion

        /// <summary>
        /// Only IPropertyContainer is served, answered with PublicProperties; any other type gives
        /// null.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(IPropertyContainer))
                return this.PublicProperties;
            return null;
        }
        /// <summary>
        /// Checks area i against every other index from 0 to 7, so each array needs at least eight
        /// entries and i must be in that range. It returns an error for the first overlapping j and
        /// null when there is none.
        /// </summary>
        private static RolloutInfo area_check(ToConfigurationProperty<byte>[] dt, ToConfigurationProperty<int>[] start, ToConfigurationProperty<int>[] end, int i)
        {
            for (int j = 0; j < 8; j++)
            {
                if (i != j)
                {
                    // A pair is compared only when all six values are set and both areas have the
                    // same nonzero type; type 0 is never checked.
                    if (dt[i].HasValue && dt[j].HasValue && start[i].HasValue && start[j].HasValue && end[i].HasValue && end[j].HasValue && dt[i].Value == dt[j].Value && dt[i].Value != (byte)0)
                    {
                        // Bounds are inclusive. Area i contains j here, so start 5–30 against
                        // 10–20 is an error.
                        if (start[i].Value <= start[j].Value && end[i].Value >= end[j].Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("db_overlap_error", typeof(Resource)) + (MultiLanguageString)(i + 1).ToString() + new MultiLanguageString("db_overlap_error_and", typeof(Resource)) + (MultiLanguageString)(j + 1).ToString(), ErrorState.Error);
                        }
                        else if (start[i].Value <= start[j].Value && end[i].Value >= start[j].Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("db_overlap_error", typeof(Resource)) + (MultiLanguageString)(i + 1).ToString() + new MultiLanguageString("db_overlap_error_and", typeof(Resource)) + (MultiLanguageString)(j + 1).ToString(), ErrorState.Error);
                        }
                        //second level comparison
                        else if (start[i].Value >= start[j].Value && start[i].Value <= end[j].Value)
                        {
                            // The message uses one-based area numbers, so i = 0 and j = 2 read as
                            // areas 1 and 3.
                            return new RolloutInfo(new MultiLanguageString("db_overlap_error", typeof(Resource)) + (MultiLanguageString)(i + 1).ToString() + new MultiLanguageString("db_overlap_error_and", typeof(Resource)) + (MultiLanguageString)(j + 1).ToString(), ErrorState.Error);

                        }
                    }
                }
            }
            return null;
        }
    }
}
