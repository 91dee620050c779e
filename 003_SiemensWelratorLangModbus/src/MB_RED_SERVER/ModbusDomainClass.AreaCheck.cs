/*
 * Gives ModbusDomainClass its business-logic hooks and an overlap check for data areas. GetService
 * serves the class's PublicProperties as the property container. area_check compares one entry, by
 * index, with the other seven of eight parallel arrays. It reports the first entry whose range
 * shares the same nonzero dt value and overlaps its own. Each range starts at start and spans end
 * elements, so its last element is start + end - 1.
 */
using RolloutInfo = Siemens.Welrator.Tech.Framework.Property.RolloutInfo;
using System;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;
using Resource = Siemens.Welrator.Lang.Modbus.MB_RED_SERVER.Resource;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
    partial class ModbusDomainClass : IBusinessLogicObject
    {
        public ICoreObject CoreObject { get; set; }

        /// <summary>
        /// Only an IPropertyContainer request is answered; any other service type yields null.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(IPropertyContainer))
                return PublicProperties;

            return null;
        }
        /// <summary>
        /// Every array needs at least eight elements, and i must lie in 0..7.
        /// </summary>
        static RolloutInfo area_check(ToConfigurationProperty<ushort>[] dt, ToConfigurationProperty<int>[] start, ToConfigurationProperty<int>[] end, int i)
        {
            for (int j = 0; j < 8; j++)
            {
                // Entries that compare to themselves, have an unset value or have a dt of 0 are
                // skipped.
                if (i != j && dt[i].HasValue && dt[j].HasValue && start[i].HasValue && start[j].HasValue && end[i].HasValue && end[j].HasValue && dt[i].Value == dt[j].Value && dt[i].Value != 0)
                {
                    // Entry i contains j: start 10, end 5 covers 10..14, which holds 12..14.
                    if (start[i].Value <= start[j].Value && (start[i].Value + end[i].Value - 1) >= (start[j].Value + end[j].Value - 1))
                    {
                        // Entries are reported by 1-based number, so i = 0 and j = 2 show as 1 and
                        // 3.
                        return new RolloutInfo(new MultiLanguageString("db_overlap_error", typeof(Resource)) + (i + 1).ToString() + new MultiLanguageString("db_overlap_error_and", typeof(Resource)) + (j + 1).ToString(), ErrorState.Error);
                    }
                    else if (start[i].Value <= start[j].Value && (start[i].Value + end[i].Value - 1) >= start[j].Value)
                    {
                        // Entry i begins at or before j and runs into it.
                        return new RolloutInfo(new MultiLanguageString("db_overlap_error", typeof(Resource)) + (i + 1).ToString() + new MultiLanguageString("db_overlap_error_and", typeof(Resource)) + (j + 1).ToString(), ErrorState.Error);
                    }
                    else if (start[i].Value >= start[j].Value && start[i].Value <= (start[j].Value + end[j].Value - 1))
                    {
                        // Entry i starts inside j's range.
                        return new RolloutInfo(new MultiLanguageString("db_overlap_error", typeof(Resource)) + (i + 1).ToString() + new MultiLanguageString("db_overlap_error_and", typeof(Resource)) + (j + 1).ToString(), ErrorState.Error);
                    }
                }
            }
            // Null means no overlap was found.
            return null;
        }
    }
}
