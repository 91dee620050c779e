/*
 * Builds the configurable properties of a domain object: a connection id, a logical address, two
 * boolean switches, and eight data-area slots, each with an enumerated mode byte (0 to 4), a
 * start, an end and a DB number. Every slot field exists twice, once as a stored property and once
 * as a mirror created with CreateVolatile, and paired value calculators copy values between the
 * two. On the way into a ushort field, ints outside 0 to 65535 become 0. Error calculators on the
 * mirrors check ranges, reject an end smaller than its start, require DB numbers from 1 to 60999
 * that differ between slots, and pass the remaining end checks to area_check. Calculation
 * dependencies tie each error display to the properties it reads, and base.Start runs only once
 * all of this is registered.
 */
using RolloutInfo = Siemens.Welrator.Tech.Framework.Property.RolloutInfo;
using System;
using System.Collections.Generic;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Property.Factories;
using Siemens.Welrator.Tech.Framework.SPL;
using Siemens.Welrator.Tech.Framework.UI;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Lang.Modbus.MB_CP_PARAM
{
    internal partial class ModbusDomainClass : DomainClass
    {
        /// <summary>
        /// The constructor passes DomainClass the name "ModbusDomainClass", the WorkingContext
        /// reached by casting coreObject.Context to IDlc, and an SplModelPropertyProvider over the
        /// same core object. The cast throws InvalidCastException when Context is some other type,
        /// and a null Context makes the WorkingContext access throw NullReferenceException. The
        /// body then builds every property and ends with base.Start.
        /// </summary>
        public ModbusDomainClass(ICoreObject coreObject)
            : base("ModbusDomainClass", ((IDlc)coreObject.Context).WorkingContext, new SplModelPropertyProvider(coreObject), false)
        {
            // The core object is stored on the instance first, so it is already set when the label
            // and mode factories below are handed this object.
            this.CoreObject = coreObject;
            
            // LabelPropertyFactory and ModePropertyFactory are added as property providers ahead
            // of every hand-built property in this constructor.
            this.AddPropertyProvider(new LabelPropertyFactory(this));
            this.AddPropertyProvider(new ModePropertyFactory(this));
            
        // Every display name, tooltip, error text and enumeration label in the constructor is a
        // key looked up through this one resource type.
        Type resourceType = typeof(Resource);
			// The connection identifier is stored as a ushort under the name "id". The same string
			// is added to CompileProperties near the end, so renaming it here means renaming it
			// there too.
			var conn_id = new ToConfigurationProperty<ushort>("id", this);
			conn_id.DisplayName = new MultiLanguageString("conn_id", resourceType);
			conn_id.ToolTip = new ToolTip(new MultiLanguageString("TTC_id", resourceType));
			// Returns an id_1_error rollout only for a present value outside 1 to 0xfff (4095).
			// For example, 0 and 4096 are flagged, while 1 and 4095 pass.
			conn_id.ErrorInfoCalculator = () =>
			{
				// A property without a value produces no error, so an empty id is not reported by
				// this calculator.
				if(conn_id.HasValue)
				{
					if(conn_id.Value > 0xfff || conn_id.Value < 1)
						return new RolloutInfo(new MultiLanguageString("id_1_error", resourceType), ErrorState.Error);
				}
				
				// Null is the no-error result for every ErrorInfoCalculator in this class.
				return null;
			};
			AddPublicProperty(conn_id);
			
			
			// The logical address is stored as a ushort under "laddr", shown with the laddr
			// resource text and the TTC_laddr tooltip, and added to CompileProperties before
			// base.Start.
			var laddr = new ToConfigurationProperty<ushort>("laddr", this);
			laddr.DisplayName = new MultiLanguageString("laddr", resourceType);
			laddr.ToolTip = new ToolTip(new MultiLanguageString("TTC_laddr", resourceType));
			// Flags a present laddr below 1 or above 0xffff with laddr_error. For example, 0 gives
			// the error, while 1 or 256 pass.
			laddr.ErrorInfoCalculator = () =>
			{
				// As with id, an absent laddr is not treated as an error.
				if(laddr.HasValue)
				{
					if(laddr.Value > 0xffff || laddr.Value < 1)
						return new RolloutInfo(new MultiLanguageString("laddr_error", resourceType), ErrorState.Error);
				}
			
				return null;
			};
            AddPublicProperty(laddr);
			
			
			// server_client and single_write are plain boolean switches. They get labels only,
			// with no tooltip, error calculator or dependency, and neither is added to
			// CompileProperties.
			var server_client = new ToConfigurationProperty<bool>("server_client", this);
			server_client.DisplayName = new MultiLanguageString("label_server_client", resourceType);
			AddPublicProperty(server_client);

			var single_write = new ToConfigurationProperty<bool>("single_write", this);
			single_write.DisplayName = new MultiLanguageString("label_single_write", resourceType);
			AddPublicProperty(single_write);

			// This is the stored data type of slot 1. It has no label or tooltip of its own,
			// because operatingMode_1 below mirrors it and carries the label, enumeration, tooltip
			// and error check.
			var data_type_1 = new ToConfigurationProperty<byte>("data_type_1", this);
			AddPublicProperty(data_type_1);
			
			// This is the mirror of data_type_1, made with CreateVolatile instead of the
			// constructor. It becomes dt_arr[0] and is the property that data_type_error checks.
			var operatingMode_1 = ToConfigurationProperty<byte>.CreateVolatile("OperatingMode_1", this);
			AddPublicProperty(operatingMode_1);

			// The label is the data_type resource text with " 1" appended, which gives each of the
			// eight slots its own label from a single resource key.
			operatingMode_1.DisplayName = new MultiLanguageString("data_type", resourceType) + " 1";
			// DefaultValue is copied from data_type_1.Value once, at construction. Later changes
			// to data_type_1 reach the mirror through the ValueCalculator and dependency, not
			// through this default.
			operatingMode_1.DefaultValue = data_type_1.Value;

			// Ties operatingMode_1's Value to data_type_1's Value. AddPathExclude is passed
			// operatingMode_1 itself. Because data_type_1 is tied back to operatingMode_1 further
			// down, the pair forms a two-way link, and this exclusion is the only one placed on
			// it.
			operatingMode_1.CreateCalcDepTo(data_type_1)
			.AddReason(TFPPs.Value, TFPPs.Value)
			.AddPathExclude(operatingMode_1);
			// Copies the stored byte, or returns 0 when data_type_1 has no value. Since 0 is the
			// first enumeration entry, an unset slot reads as mode 0, which also switches off the
			// DB number check for that slot.
			operatingMode_1.ValueCalculator = () => data_type_1.HasValue ? data_type_1.Value : (byte)0;
			// Maps the values 0 to 4 to resource keys for the five modes. data_type_error flags
			// any present value above 4, so this dictionary and that range check have to change
			// together if a mode is added.
			operatingMode_1.EnumerationData = new EnumPropertyData(
				new Dictionary<IConvertible, string>() { { 0, "OperatingModeUnused" }, { 1, "OperatingModeCoils" }, { 2, "OperatingModeInputs" }, { 3, "OperatingModeHoldingRegister" }, { 4, "OperatingModeInputRegister" } },
				resourceType);
			// This is a dependency of operatingMode_1 on itself, with reason Value to Text, which
			// ties its own Text to changes of its Value.
			operatingMode_1.CreateCalcDepTo(operatingMode_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			operatingMode_1.ToolTip = new ToolTip(new MultiLanguageString("TTC_data_type", resourceType));
			
			// This is the reverse link: data_type_1's Value depends on operatingMode_1's Value, so
			// an edit on either side is carried to the other. With only one direction, an edit
			// made on the other side would not be copied back.
			data_type_1.CreateCalcDepTo(operatingMode_1)
				.AddReason(TFPPs.Value, TFPPs.Value);
			// Copies the mirror back into the stored byte, falling back to 0 when the mirror has
			// no value. For example, choosing mode 3 on operatingMode_1 stores 3 in data_type_1.
			data_type_1.ValueCalculator = () => operatingMode_1.HasValue ? operatingMode_1.Value : (byte)0;


			// Slot 2 repeats the slot 1 pattern exactly, with the label suffix " 2". Any change to
			// one slot's wiring has to be made to all eight, because the error checks below
			// address the slots purely by position.
			var data_type_2 = new ToConfigurationProperty<byte>("data_type_2", this);
			AddPublicProperty(data_type_2);
			
			var operatingMode_2 = ToConfigurationProperty<byte>.CreateVolatile("OperatingMode_2", this);
			AddPublicProperty(operatingMode_2);

			operatingMode_2.DisplayName = new MultiLanguageString("data_type", resourceType) + " 2";
			operatingMode_2.DefaultValue = data_type_2.Value;

			operatingMode_2.CreateCalcDepTo(data_type_2)
			.AddReason(TFPPs.Value, TFPPs.Value)
			.AddPathExclude(operatingMode_2);
			operatingMode_2.ValueCalculator = () => data_type_2.HasValue ? data_type_2.Value : (byte)0;
			operatingMode_2.EnumerationData = new EnumPropertyData(
				new Dictionary<IConvertible, string>() { { 0, "OperatingModeUnused" }, { 1, "OperatingModeCoils" }, { 2, "OperatingModeInputs" }, { 3, "OperatingModeHoldingRegister" }, { 4, "OperatingModeInputRegister" } },
				resourceType);
			operatingMode_2.CreateCalcDepTo(operatingMode_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			operatingMode_2.ToolTip = new ToolTip(new MultiLanguageString("TTC_data_type", resourceType));
			
			data_type_2.CreateCalcDepTo(operatingMode_2)
				.AddReason(TFPPs.Value, TFPPs.Value);
			data_type_2.ValueCalculator = () => operatingMode_2.HasValue ? operatingMode_2.Value : (byte)0;
			
			// Slot 3 uses the same pairing, here between the stored data_type_3 and the volatile
			// operatingMode_3.
			var data_type_3 = new ToConfigurationProperty<byte>("data_type_3", this);
			AddPublicProperty(data_type_3);
			
			var operatingMode_3 = ToConfigurationProperty<byte>.CreateVolatile("OperatingMode_3", this);
			AddPublicProperty(operatingMode_3);

			operatingMode_3.DisplayName = new MultiLanguageString("data_type", resourceType) + " 3";
			operatingMode_3.DefaultValue = data_type_3.Value;

			operatingMode_3.CreateCalcDepTo(data_type_3)
			.AddReason(TFPPs.Value, TFPPs.Value)
			.AddPathExclude(operatingMode_3);
			operatingMode_3.ValueCalculator = () => data_type_3.HasValue ? data_type_3.Value : (byte)0;
			operatingMode_3.EnumerationData = new EnumPropertyData(
				new Dictionary<IConvertible, string>() { { 0, "OperatingModeUnused" }, { 1, "OperatingModeCoils" }, { 2, "OperatingModeInputs" }, { 3, "OperatingModeHoldingRegister" }, { 4, "OperatingModeInputRegister" } },
				resourceType);
			operatingMode_3.CreateCalcDepTo(operatingMode_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			operatingMode_3.ToolTip = new ToolTip(new MultiLanguageString("TTC_data_type", resourceType));
			
			data_type_3.CreateCalcDepTo(operatingMode_3)
				.AddReason(TFPPs.Value, TFPPs.Value);
			data_type_3.ValueCalculator = () => operatingMode_3.HasValue ? operatingMode_3.Value : (byte)0;

			// Slot 4 uses the same pairing; its mirror becomes dt_arr[3].
			var data_type_4 = new ToConfigurationProperty<byte>("data_type_4", this);
			AddPublicProperty(data_type_4);
			
			var operatingMode_4 = ToConfigurationProperty<byte>.CreateVolatile("OperatingMode_4", this);
			AddPublicProperty(operatingMode_4);

			operatingMode_4.DisplayName = new MultiLanguageString("data_type", resourceType) + " 4";
			operatingMode_4.DefaultValue = data_type_4.Value;

			operatingMode_4.CreateCalcDepTo(data_type_4)
			.AddReason(TFPPs.Value, TFPPs.Value)
			.AddPathExclude(operatingMode_4);
			operatingMode_4.ValueCalculator = () => data_type_4.HasValue ? data_type_4.Value : (byte)0;
			operatingMode_4.EnumerationData = new EnumPropertyData(
				new Dictionary<IConvertible, string>() { { 0, "OperatingModeUnused" }, { 1, "OperatingModeCoils" }, { 2, "OperatingModeInputs" }, { 3, "OperatingModeHoldingRegister" }, { 4, "OperatingModeInputRegister" } },
				resourceType);
			operatingMode_4.CreateCalcDepTo(operatingMode_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			operatingMode_4.ToolTip = new ToolTip(new MultiLanguageString("TTC_data_type", resourceType));
			
			data_type_4.CreateCalcDepTo(operatingMode_4)
				.AddReason(TFPPs.Value, TFPPs.Value);
			data_type_4.ValueCalculator = () => operatingMode_4.HasValue ? operatingMode_4.Value : (byte)0;

			// Slot 5 uses the same pairing; its mirror becomes dt_arr[4].
			var data_type_5 = new ToConfigurationProperty<byte>("data_type_5", this);
			AddPublicProperty(data_type_5);
			
			var operatingMode_5 = ToConfigurationProperty<byte>.CreateVolatile("OperatingMode_5", this);
			AddPublicProperty(operatingMode_5);

			operatingMode_5.DisplayName = new MultiLanguageString("data_type", resourceType) + " 5";
			operatingMode_5.DefaultValue = data_type_5.Value;

			operatingMode_5.CreateCalcDepTo(data_type_5)
			.AddReason(TFPPs.Value, TFPPs.Value)
			.AddPathExclude(operatingMode_5);
			operatingMode_5.ValueCalculator = () => data_type_5.HasValue ? data_type_5.Value : (byte)0;
			operatingMode_5.EnumerationData = new EnumPropertyData(
				new Dictionary<IConvertible, string>() { { 0, "OperatingModeUnused" }, { 1, "OperatingModeCoils" }, { 2, "OperatingModeInputs" }, { 3, "OperatingModeHoldingRegister" }, { 4, "OperatingModeInputRegister" } },
				resourceType);
			operatingMode_5.CreateCalcDepTo(operatingMode_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			operatingMode_5.ToolTip = new ToolTip(new MultiLanguageString("TTC_data_type", resourceType));
			
			data_type_5.CreateCalcDepTo(operatingMode_5)
				.AddReason(TFPPs.Value, TFPPs.Value);
			data_type_5.ValueCalculator = () => operatingMode_5.HasValue ? operatingMode_5.Value : (byte)0;
			
			// Slot 6 uses the same pairing; its mirror becomes dt_arr[5].
			var data_type_6 = new ToConfigurationProperty<byte>("data_type_6", this);
			AddPublicProperty(data_type_6);
			
			var operatingMode_6 = ToConfigurationProperty<byte>.CreateVolatile("OperatingMode_6", this);
			AddPublicProperty(operatingMode_6);

			operatingMode_6.DisplayName = new MultiLanguageString("data_type", resourceType) + " 6";
			operatingMode_6.DefaultValue = data_type_6.Value;

			operatingMode_6.CreateCalcDepTo(data_type_6)
			.AddReason(TFPPs.Value, TFPPs.Value)
			.AddPathExclude(operatingMode_6);
			operatingMode_6.ValueCalculator = () => data_type_6.HasValue ? data_type_6.Value : (byte)0;
			operatingMode_6.EnumerationData = new EnumPropertyData(
				new Dictionary<IConvertible, string>() { { 0, "OperatingModeUnused" }, { 1, "OperatingModeCoils" }, { 2, "OperatingModeInputs" }, { 3, "OperatingModeHoldingRegister" }, { 4, "OperatingModeInputRegister" } },
				resourceType);
			operatingMode_6.CreateCalcDepTo(operatingMode_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			operatingMode_6.ToolTip = new ToolTip(new MultiLanguageString("TTC_data_type", resourceType));
			
			data_type_6.CreateCalcDepTo(operatingMode_6)
				.AddReason(TFPPs.Value, TFPPs.Value);
			data_type_6.ValueCalculator = () => operatingMode_6.HasValue ? operatingMode_6.Value : (byte)0;
			
			// Slot 7 uses the same pairing; its mirror becomes dt_arr[6].
			var data_type_7 = new ToConfigurationProperty<byte>("data_type_7", this);
			AddPublicProperty(data_type_7);
			
			var operatingMode_7 = ToConfigurationProperty<byte>.CreateVolatile("OperatingMode_7", this);
			AddPublicProperty(operatingMode_7);

			operatingMode_7.DisplayName = new MultiLanguageString("data_type", resourceType) + " 7";
			operatingMode_7.DefaultValue = data_type_7.Value;

			operatingMode_7.CreateCalcDepTo(data_type_7)
			.AddReason(TFPPs.Value, TFPPs.Value)
			.AddPathExclude(operatingMode_7);
			operatingMode_7.ValueCalculator = () => data_type_7.HasValue ? data_type_7.Value : (byte)0;
			operatingMode_7.EnumerationData = new EnumPropertyData(
				new Dictionary<IConvertible, string>() { { 0, "OperatingModeUnused" }, { 1, "OperatingModeCoils" }, { 2, "OperatingModeInputs" }, { 3, "OperatingModeHoldingRegister" }, { 4, "OperatingModeInputRegister" } },
				resourceType);
			operatingMode_7.CreateCalcDepTo(operatingMode_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			operatingMode_7.ToolTip = new ToolTip(new MultiLanguageString("TTC_data_type", resourceType));
			
			data_type_7.CreateCalcDepTo(operatingMode_7)
				.AddReason(TFPPs.Value, TFPPs.Value);
			data_type_7.ValueCalculator = () => operatingMode_7.HasValue ? operatingMode_7.Value : (byte)0;
			
			// Slot 8 is the last slot, and its mirror becomes dt_arr[7]. A ninth slot would need a
			// new array entry, new dependencies in every int_end web, and a new argument list for
			// db_number_below_zero.
			var data_type_8 = new ToConfigurationProperty<byte>("data_type_8", this);
			AddPublicProperty(data_type_8);
			
			var operatingMode_8 = ToConfigurationProperty<byte>.CreateVolatile("OperatingMode_8", this);
			AddPublicProperty(operatingMode_8);

			operatingMode_8.DisplayName = new MultiLanguageString("data_type", resourceType) + " 8";
			operatingMode_8.DefaultValue = data_type_8.Value;

			operatingMode_8.CreateCalcDepTo(data_type_8)
			.AddReason(TFPPs.Value, TFPPs.Value)
			.AddPathExclude(operatingMode_8);
			operatingMode_8.ValueCalculator = () => data_type_8.HasValue ? data_type_8.Value : (byte)0;
			operatingMode_8.EnumerationData = new EnumPropertyData(
				new Dictionary<IConvertible, string>() { { 0, "OperatingModeUnused" }, { 1, "OperatingModeCoils" }, { 2, "OperatingModeInputs" }, { 3, "OperatingModeHoldingRegister" }, { 4, "OperatingModeInputRegister" } },
				resourceType);
			operatingMode_8.CreateCalcDepTo(operatingMode_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			operatingMode_8.ToolTip = new ToolTip(new MultiLanguageString("TTC_data_type", resourceType));
			
			data_type_8.CreateCalcDepTo(operatingMode_8)
				.AddReason(TFPPs.Value, TFPPs.Value);
			data_type_8.ValueCalculator = () => operatingMode_8.HasValue ? operatingMode_8.Value : (byte)0;
			
			// Registers the eight mode mirrors as compile properties. Only the name string links
			// each entry to its property, so these strings must match the names given to
			// CreateVolatile.
			this.CompileProperties.Add("OperatingMode_1");
			this.CompileProperties.Add("OperatingMode_2");
			this.CompileProperties.Add("OperatingMode_3");
			this.CompileProperties.Add("OperatingMode_4");
			this.CompileProperties.Add("OperatingMode_5");
			this.CompileProperties.Add("OperatingMode_6");
			this.CompileProperties.Add("OperatingMode_7");
			this.CompileProperties.Add("OperatingMode_8");

			// These are the stored start addresses for the eight slots, as ushorts with no label
			// or validation. Their values come from int_start_* through the calculators further
			// down.
			var start_1 = new ToConfigurationProperty<ushort>("start_1", this);
			AddPublicProperty(start_1);
			
			var start_2 = new ToConfigurationProperty<ushort>("start_2", this);
			AddPublicProperty(start_2);
			
			var start_3 = new ToConfigurationProperty<ushort>("start_3", this);
			AddPublicProperty(start_3);
			
			var start_4 = new ToConfigurationProperty<ushort>("start_4", this);
			AddPublicProperty(start_4);
			
			var start_5 = new ToConfigurationProperty<ushort>("start_5", this);
			AddPublicProperty(start_5);
			
			var start_6 = new ToConfigurationProperty<ushort>("start_6", this);
			AddPublicProperty(start_6);
			
			var start_7 = new ToConfigurationProperty<ushort>("start_7", this);
			AddPublicProperty(start_7);
			
			var start_8 = new ToConfigurationProperty<ushort>("start_8", this);
			AddPublicProperty(start_8);

			// The stored end values follow the same arrangement as the starts and are fed from
			// int_end_*.
			var end_1 = new ToConfigurationProperty<ushort>("end_1", this);
			AddPublicProperty(end_1);
			
			var end_2 = new ToConfigurationProperty<ushort>("end_2", this);
			AddPublicProperty(end_2);
			
			var end_3 = new ToConfigurationProperty<ushort>("end_3", this);
			AddPublicProperty(end_3);
			
			var end_4 = new ToConfigurationProperty<ushort>("end_4", this);
			AddPublicProperty(end_4);
			
			var end_5 = new ToConfigurationProperty<ushort>("end_5", this);
			AddPublicProperty(end_5);
			
			var end_6 = new ToConfigurationProperty<ushort>("end_6", this);
			AddPublicProperty(end_6);
			
			var end_7 = new ToConfigurationProperty<ushort>("end_7", this);
			AddPublicProperty(end_7);
			
			var end_8 = new ToConfigurationProperty<ushort>("end_8", this);
			AddPublicProperty(end_8);
			
			// These are int-typed mirrors of the starts. Being int, they can hold negative values
			// and values above 65535, which start_below_zero and the start calculators then report
			// or map to 0.
			var int_start_1 = ToConfigurationProperty<int>.CreateVolatile("int_start_1", this);
			AddPublicProperty(int_start_1);
			// The label is the bare string "start_1" rather than a resource key, unlike the data
			// type labels above.
			int_start_1.DisplayName = "start_1";
			
			var int_start_2 = ToConfigurationProperty<int>.CreateVolatile("int_start_2", this);
			AddPublicProperty(int_start_2);
			int_start_2.DisplayName = "start_2";
			
			var int_start_3 = ToConfigurationProperty<int>.CreateVolatile("int_start_3", this);
			AddPublicProperty(int_start_3);
			int_start_3.DisplayName = "start_3";
			
			var int_start_4 = ToConfigurationProperty<int>.CreateVolatile("int_start_4", this);
			AddPublicProperty(int_start_4);
			int_start_4.DisplayName = "start_4";
			
			var int_start_5 = ToConfigurationProperty<int>.CreateVolatile("int_start_5", this);
			AddPublicProperty(int_start_5);
			int_start_5.DisplayName = "start_5";
			
			var int_start_6 = ToConfigurationProperty<int>.CreateVolatile("int_start_6", this);
			AddPublicProperty(int_start_6);
			int_start_6.DisplayName = "start_6";
			
			var int_start_7 = ToConfigurationProperty<int>.CreateVolatile("int_start_7", this);
			AddPublicProperty(int_start_7);
			int_start_7.DisplayName = "start_7";
			
			var int_start_8 = ToConfigurationProperty<int>.CreateVolatile("int_start_8", this);
			AddPublicProperty(int_start_8);
			int_start_8.DisplayName = "start_8";

			// All eight start mirrors share the TTC_start tooltip.
			int_start_1.ToolTip = new ToolTip(new MultiLanguageString("TTC_start", resourceType));
			int_start_2.ToolTip = new ToolTip(new MultiLanguageString("TTC_start", resourceType));
			int_start_3.ToolTip = new ToolTip(new MultiLanguageString("TTC_start", resourceType));
			int_start_4.ToolTip = new ToolTip(new MultiLanguageString("TTC_start", resourceType));
			int_start_5.ToolTip = new ToolTip(new MultiLanguageString("TTC_start", resourceType));
			int_start_6.ToolTip = new ToolTip(new MultiLanguageString("TTC_start", resourceType));
			int_start_7.ToolTip = new ToolTip(new MultiLanguageString("TTC_start", resourceType));
			int_start_8.ToolTip = new ToolTip(new MultiLanguageString("TTC_start", resourceType));
			
			// These are the int mirrors of the ends. end_below_zero validates them, and area_check
			// receives them through end_arr.
			var int_end_1 = ToConfigurationProperty<int>.CreateVolatile("int_end_1", this);
			AddPublicProperty(int_end_1);
			int_end_1.DisplayName = "end_1";
			
			var int_end_2 = ToConfigurationProperty<int>.CreateVolatile("int_end_2", this);
			AddPublicProperty(int_end_2);
			int_end_2.DisplayName = "end_2";
			
			var int_end_3 = ToConfigurationProperty<int>.CreateVolatile("int_end_3", this);
			AddPublicProperty(int_end_3);
			int_end_3.DisplayName = "end_3";
			
			var int_end_4 = ToConfigurationProperty<int>.CreateVolatile("int_end_4", this);
			AddPublicProperty(int_end_4);
			int_end_4.DisplayName = "end_4";
			
			var int_end_5 = ToConfigurationProperty<int>.CreateVolatile("int_end_5", this);
			AddPublicProperty(int_end_5);
			int_end_5.DisplayName = "end_5";
			
			var int_end_6 = ToConfigurationProperty<int>.CreateVolatile("int_end_6", this);
			AddPublicProperty(int_end_6);
			int_end_6.DisplayName = "end_6";
			
			var int_end_7 = ToConfigurationProperty<int>.CreateVolatile("int_end_7", this);
			AddPublicProperty(int_end_7);
			int_end_7.DisplayName = "end_7";
			
			var int_end_8 = ToConfigurationProperty<int>.CreateVolatile("int_end_8", this);
			AddPublicProperty(int_end_8);
			int_end_8.DisplayName = "end_8";

			// The end mirrors use the TTC_length tooltip key, while their labels read end_1 to
			// end_8.
			int_end_1.ToolTip = new ToolTip(new MultiLanguageString("TTC_length", resourceType));
			int_end_2.ToolTip = new ToolTip(new MultiLanguageString("TTC_length", resourceType));
			int_end_3.ToolTip = new ToolTip(new MultiLanguageString("TTC_length", resourceType));
			int_end_4.ToolTip = new ToolTip(new MultiLanguageString("TTC_length", resourceType));
			int_end_5.ToolTip = new ToolTip(new MultiLanguageString("TTC_length", resourceType));
			int_end_6.ToolTip = new ToolTip(new MultiLanguageString("TTC_length", resourceType));
			int_end_7.ToolTip = new ToolTip(new MultiLanguageString("TTC_length", resourceType));
			int_end_8.ToolTip = new ToolTip(new MultiLanguageString("TTC_length", resourceType));
			
			// start_1's Value depends on int_start_1's Value. Together with the reverse link
			// further down, this keeps the stored ushort and its int mirror paired.
			start_1.CreateCalcDepTo(int_start_1)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			// Converts the int to a ushort and sends anything outside 0 to 65535 to 0. For
			// example, 1200 stores 1200, while -5, 70000 and an absent value all store 0. The bad
			// int itself stays on int_start_1, where start_below_zero reports negatives.
			start_1.ValueCalculator = () => int_start_1.HasValue ?
				(int_start_1.Value >= 0 ?
					(int_start_1.Value <= 65535 ? (ushort)int_start_1.Value : (ushort)0) :
				(ushort)0) :
			(ushort)0;
			
			// Slots 2 to 8 repeat the same start conversion. The nested conditional form gives the
			// same results as the single combined test used for the ends.
			start_2.CreateCalcDepTo(int_start_2)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			start_2.ValueCalculator = () => int_start_2.HasValue ?
				(int_start_2.Value >= 0 ?
					(int_start_2.Value <= 65535 ? (ushort)int_start_2.Value : (ushort)0) :
				(ushort)0) :
			(ushort)0;
			
			start_3.CreateCalcDepTo(int_start_3)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			start_3.ValueCalculator = () => int_start_3.HasValue ?
				(int_start_3.Value >= 0 ?
					(int_start_3.Value <= 65535 ? (ushort)int_start_3.Value : (ushort)0) :
				(ushort)0) :
			(ushort)0;
			
			start_4.CreateCalcDepTo(int_start_4)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			start_4.ValueCalculator = () => int_start_4.HasValue ?
				(int_start_4.Value >= 0 ? 
					(int_start_4.Value <= 65535 ? (ushort)int_start_4.Value : (ushort)0) :
				(ushort)0) :
			(ushort)0;
			
			start_5.CreateCalcDepTo(int_start_5)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			start_5.ValueCalculator = () => int_start_5.HasValue ?
				(int_start_5.Value >= 0 ?
					(int_start_5.Value <= 65535 ? (ushort)int_start_5.Value : (ushort)0) :
				(ushort)0) :
			(ushort)0;
			
			start_6.CreateCalcDepTo(int_start_6)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			start_6.ValueCalculator = () => int_start_6.HasValue ?
				(int_start_6.Value >= 0 ?
					(int_start_6.Value <= 65535 ? (ushort)int_start_6.Value : (ushort)0) :
				(ushort)0) :
			(ushort)0;
			
			start_7.CreateCalcDepTo(int_start_7)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			start_7.ValueCalculator = () => int_start_7.HasValue ?
				(int_start_7.Value >= 0 ?
					(int_start_7.Value <= 65535 ? (ushort)int_start_7.Value : (ushort)0) :
				(ushort)0) :
			(ushort)0;
			
			start_8.CreateCalcDepTo(int_start_8)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			start_8.ValueCalculator = () => int_start_8.HasValue ?
				(int_start_8.Value >= 0 ?
					(int_start_8.Value <= 65535 ? (ushort)int_start_8.Value : (ushort)0) :
				(ushort)0) :
			(ushort)0;
			
			// end_1 takes its value from int_end_1 in the same way the starts do.
			end_1.CreateCalcDepTo(int_end_1)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			// This is the same mapping as for the starts, written as one combined test. For
			// example, int_end_1 = 99 stores 99, while -1, 65536 and an absent value all store 0.
			end_1.ValueCalculator = () => int_end_1.HasValue ?
				(int_end_1.Value >= 0 && int_end_1.Value <= 65535 ? (ushort)int_end_1.Value : (ushort)0) :
			(ushort)0;
			
			end_2.CreateCalcDepTo(int_end_2)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			end_2.ValueCalculator = () => int_end_2.HasValue ?
				(int_end_2.Value >= 0 && int_end_2.Value <= 65535 ? (ushort)int_end_2.Value : (ushort)0) :
			(ushort)0;
			
			end_3.CreateCalcDepTo(int_end_3)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			end_3.ValueCalculator = () => int_end_3.HasValue ?
				(int_end_3.Value >= 0 && int_end_3.Value <= 65535 ? (ushort)int_end_3.Value : (ushort)0) :
			(ushort)0;
			
			end_4.CreateCalcDepTo(int_end_4)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			end_4.ValueCalculator = () => int_end_4.HasValue ?
				(int_end_4.Value >= 0 && int_end_4.Value <= 65535 ? (ushort)int_end_4.Value : (ushort)0) :
			(ushort)0;
			
			end_5.CreateCalcDepTo(int_end_5)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			end_5.ValueCalculator = () => int_end_5.HasValue ?
				(int_end_5.Value >= 0 && int_end_5.Value <= 65535 ? (ushort)int_end_5.Value : (ushort)0) :
			(ushort)0;
			
			end_6.CreateCalcDepTo(int_end_6)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			end_6.ValueCalculator = () => int_end_6.HasValue ?
				(int_end_6.Value >= 0 && int_end_6.Value <= 65535 ? (ushort)int_end_6.Value : (ushort)0) :
			(ushort)0;
			
			end_7.CreateCalcDepTo(int_end_7)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			end_7.ValueCalculator = () => int_end_7.HasValue ?
				(int_end_7.Value >= 0 && int_end_7.Value <= 65535 ? (ushort)int_end_7.Value : (ushort)0) :
			(ushort)0;
			
			end_8.CreateCalcDepTo(int_end_8)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			end_8.ValueCalculator = () => int_end_8.HasValue ?
				(int_end_8.Value >= 0 && int_end_8.Value <= 65535 ? (ushort)int_end_8.Value : (ushort)0) :
			(ushort)0;
			
			// This is the reverse direction for the starts: int_start_1 follows start_1, so a
			// value held in the stored ushort appears on the int mirror.
			int_start_1.CreateCalcDepTo(start_1)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			// Widens the ushort to int. An absent start_1 yields 0, so the mirror shows an unset
			// start and a start of 0 the same way.
			int_start_1.ValueCalculator = () => start_1.HasValue ?
				(start_1.Value >= 0 && start_1.Value <= 65535 ? (int)start_1.Value : 0) :
			0;
			
			int_start_2.CreateCalcDepTo(start_2)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			int_start_2.ValueCalculator = () => start_2.HasValue ?
				(start_2.Value >= 0 && start_2.Value <= 65535 ? (int)start_2.Value : 0) :
			0;
			
			int_start_3.CreateCalcDepTo(start_3)
				.AddReason(TFPPs.Value, TFPPs.Value);
			int_start_3.ValueCalculator = () => start_3.HasValue ?
				(start_3.Value >= 0 && start_3.Value <= 65535 ? (int)start_3.Value : 0) :
			0;
			
			int_start_4.CreateCalcDepTo(start_4)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			int_start_4.ValueCalculator = () => start_4.HasValue ?
				(start_4.Value >= 0 && start_4.Value <= 65535 ? (int)start_4.Value : 0) :
			0;
			
			int_start_5.CreateCalcDepTo(start_5)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			int_start_5.ValueCalculator = () => start_5.HasValue ?
				(start_5.Value >= 0 && start_5.Value <= 65535 ? (int)start_5.Value : 0) :
			0;
			
			int_start_6.CreateCalcDepTo(start_6)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			int_start_6.ValueCalculator = () => start_6.HasValue ?
				(start_6.Value >= 0 && start_6.Value <= 65535 ? (int)start_6.Value : 0) :
			0;
			
			int_start_7.CreateCalcDepTo(start_7)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			int_start_7.ValueCalculator = () => start_7.HasValue ?
				(start_7.Value >= 0 && start_7.Value <= 65535 ? (int)start_7.Value : 0) :
			0;
			
			int_start_8.CreateCalcDepTo(start_8)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			int_start_8.ValueCalculator = () => start_8.HasValue ?
				(start_8.Value >= 0 && start_8.Value <= 65535 ? (int)start_8.Value : 0) :
			0;
			
			// int_end_1 follows end_1 through a Value-to-Value link, the same pairing the starts
			// use.
			int_end_1.CreateCalcDepTo(end_1)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			// From here on, int_end_1 is tied with reason Value to Text to every slot's start and
			// mode and to the seven other ends. Its error check calls area_check over dt_arr,
			// start_arr and end_arr, which hold exactly these properties.
			int_end_1.CreateCalcDepTo(int_start_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(operatingMode_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(int_start_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(operatingMode_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(int_start_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(operatingMode_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(int_start_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(operatingMode_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(int_start_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(operatingMode_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(int_start_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(operatingMode_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(int_start_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(operatingMode_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(int_start_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(operatingMode_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			// The other ends are listed here in order 2 to 8. Each later int_end block lists its
			// peers in order, with int_end_1 placed at its own position, so every block covers the
			// same seven.
			int_end_1.CreateCalcDepTo(int_end_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(int_end_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(int_end_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(int_end_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(int_end_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(int_end_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_1.CreateCalcDepTo(int_end_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			// int_end_1's Value is assigned only after its dependencies. An absent end_1 yields 0,
			// and every ushort fits in an int, so a stored 500 reads back as 500.
			int_end_1.ValueCalculator = () => end_1.HasValue ? 
				(end_1.Value >= 0 && end_1.Value <= 65535 ? (int)end_1.Value : 0) :
			0;
			
			// The slot 2 end wiring builds the same web as int_end_1: end_2 by value, and every
			// start, mode and other end by text.
			int_end_2.CreateCalcDepTo(end_2)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			int_end_2.CreateCalcDepTo(int_start_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(operatingMode_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_start_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(operatingMode_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_start_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(operatingMode_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_start_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(operatingMode_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_start_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(operatingMode_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_start_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(operatingMode_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_start_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(operatingMode_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_start_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(operatingMode_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_end_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_end_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_end_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_end_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_end_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_end_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.CreateCalcDepTo(int_end_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_2.ValueCalculator = () => end_2.HasValue ? 
				(end_2.Value >= 0 && end_2.Value <= 65535 ? (int)end_2.Value : 0) :
			0;
			
			// The slot 3 end has the same web, with its own end_3 linked by value.
			int_end_3.CreateCalcDepTo(end_3)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			int_end_3.CreateCalcDepTo(int_start_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(operatingMode_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_start_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(operatingMode_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_start_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(operatingMode_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_start_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(operatingMode_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_start_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(operatingMode_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_start_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(operatingMode_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_start_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(operatingMode_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_start_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(operatingMode_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_end_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_end_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_end_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_end_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_end_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_end_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.CreateCalcDepTo(int_end_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_3.ValueCalculator = () => end_3.HasValue ? 
				(end_3.Value >= 0 && end_3.Value <= 65535 ? (int)end_3.Value : 0) :
			0;
			
			// The slot 4 end has the same web, with its own end_4 linked by value.
			int_end_4.CreateCalcDepTo(end_4)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			int_end_4.CreateCalcDepTo(int_start_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(operatingMode_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_start_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(operatingMode_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_start_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(operatingMode_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_start_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(operatingMode_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_start_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(operatingMode_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_start_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(operatingMode_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_start_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(operatingMode_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_start_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(operatingMode_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_end_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_end_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_end_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_end_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_end_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_end_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.CreateCalcDepTo(int_end_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_4.ValueCalculator = () => end_4.HasValue ? 
				(end_4.Value >= 0 && end_4.Value <= 65535 ? (int)end_4.Value : 0) :
			0;
			
			// The slot 5 end has the same web, with its own end_5 linked by value.
			int_end_5.CreateCalcDepTo(end_5)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			int_end_5.CreateCalcDepTo(int_start_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(operatingMode_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_start_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(operatingMode_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_start_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(operatingMode_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_start_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(operatingMode_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_start_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(operatingMode_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_start_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(operatingMode_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_start_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(operatingMode_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_start_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(operatingMode_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_end_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_end_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_end_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_end_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_end_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_end_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.CreateCalcDepTo(int_end_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_5.ValueCalculator = () => end_5.HasValue ? 
				(end_5.Value >= 0 && end_5.Value <= 65535 ? (int)end_5.Value : 0) :
			0;
				
			// The slot 6 end has the same web, with its own end_6 linked by value.
			int_end_6.CreateCalcDepTo(end_6)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			int_end_6.CreateCalcDepTo(int_start_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(operatingMode_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_start_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(operatingMode_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_start_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(operatingMode_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_start_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(operatingMode_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_start_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(operatingMode_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_start_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(operatingMode_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_start_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(operatingMode_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_start_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(operatingMode_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_end_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_end_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_end_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_end_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_end_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_end_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.CreateCalcDepTo(int_end_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_6.ValueCalculator = () => end_6.HasValue ? 
				(end_6.Value >= 0 && end_6.Value <= 65535 ? (int)end_6.Value : 0) :
			0;
			
			// The slot 7 end has the same web, with its own end_7 linked by value.
			int_end_7.CreateCalcDepTo(end_7)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			int_end_7.CreateCalcDepTo(int_start_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(operatingMode_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_start_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(operatingMode_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_start_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(operatingMode_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_start_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(operatingMode_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_start_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(operatingMode_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_start_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(operatingMode_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_start_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(operatingMode_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_start_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(operatingMode_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_end_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_end_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_end_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_end_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_end_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_end_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.CreateCalcDepTo(int_end_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_7.ValueCalculator = () => end_7.HasValue ? 
				(end_7.Value >= 0 && end_7.Value <= 65535 ? (int)end_7.Value : 0) :
			0;
			
			// Slot 8 closes the set. A further slot would have to be added to each of the eight
			// existing webs as well as receive a web of its own.
			int_end_8.CreateCalcDepTo(end_8)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			int_end_8.CreateCalcDepTo(int_start_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(operatingMode_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_start_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(operatingMode_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_start_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(operatingMode_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_start_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(operatingMode_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_start_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(operatingMode_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_start_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(operatingMode_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_start_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(operatingMode_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_start_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(operatingMode_8)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_end_2)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_end_3)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_end_4)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_end_5)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_end_6)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_end_7)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.CreateCalcDepTo(int_end_1)
				.AddReason(TFPPs.Value, TFPPs.Text);
			
			int_end_8.ValueCalculator = () => end_8.HasValue ? 
				(end_8.Value >= 0 && end_8.Value <= 65535 ? (int)end_8.Value : 0) :
			0;
			
			// Registers the eight int start mirrors as compile properties.
			this.CompileProperties.Add("int_start_1");
			this.CompileProperties.Add("int_start_2");
			this.CompileProperties.Add("int_start_3");
			this.CompileProperties.Add("int_start_4");
			this.CompileProperties.Add("int_start_5");
			this.CompileProperties.Add("int_start_6");
			this.CompileProperties.Add("int_start_7");
			this.CompileProperties.Add("int_start_8");

			// These are the int mirrors of the DB numbers, labelled db_1 to db_8. They carry the
			// DB error check, and db_number_below_zero compares them across slots.
			var int_db_number_1 = ToConfigurationProperty<int>.CreateVolatile("int_db_number_1", this);
			AddPublicProperty(int_db_number_1);
			int_db_number_1.DisplayName = "db_1";
			
			var int_db_number_2 = ToConfigurationProperty<int>.CreateVolatile("int_db_number_2", this);
			AddPublicProperty(int_db_number_2);
			int_db_number_2.DisplayName = "db_2";
			
			var int_db_number_3 = ToConfigurationProperty<int>.CreateVolatile("int_db_number_3", this);
			AddPublicProperty(int_db_number_3);
			int_db_number_3.DisplayName = "db_3";
			
			var int_db_number_4 = ToConfigurationProperty<int>.CreateVolatile("int_db_number_4", this);
			AddPublicProperty(int_db_number_4);
			int_db_number_4.DisplayName = "db_4";
			
			var int_db_number_5 = ToConfigurationProperty<int>.CreateVolatile("int_db_number_5", this);
			AddPublicProperty(int_db_number_5);
			int_db_number_5.DisplayName = "db_5";
			
			var int_db_number_6 = ToConfigurationProperty<int>.CreateVolatile("int_db_number_6", this);
			AddPublicProperty(int_db_number_6);
			int_db_number_6.DisplayName = "db_6";
			
			var int_db_number_7 = ToConfigurationProperty<int>.CreateVolatile("int_db_number_7", this);
			AddPublicProperty(int_db_number_7);
			int_db_number_7.DisplayName = "db_7";
			
			var int_db_number_8 = ToConfigurationProperty<int>.CreateVolatile("int_db_number_8", this);
			AddPublicProperty(int_db_number_8);
			int_db_number_8.DisplayName = "db_8";

			// All eight DB entries share the TTC_db tooltip.
			int_db_number_1.ToolTip = new ToolTip(new MultiLanguageString("TTC_db", resourceType));
			int_db_number_2.ToolTip = new ToolTip(new MultiLanguageString("TTC_db", resourceType));
			int_db_number_3.ToolTip = new ToolTip(new MultiLanguageString("TTC_db", resourceType));
			int_db_number_4.ToolTip = new ToolTip(new MultiLanguageString("TTC_db", resourceType));
			int_db_number_5.ToolTip = new ToolTip(new MultiLanguageString("TTC_db", resourceType));
			int_db_number_6.ToolTip = new ToolTip(new MultiLanguageString("TTC_db", resourceType));
			int_db_number_7.ToolTip = new ToolTip(new MultiLanguageString("TTC_db", resourceType));
			int_db_number_8.ToolTip = new ToolTip(new MultiLanguageString("TTC_db", resourceType));
			
			// The DB numbers are stored as ushorts under the names db_1 to db_8, the same strings
			// used as display names of the int mirrors above.
			var db_number_1 = new ToConfigurationProperty<ushort>("db_1", this);
			AddPublicProperty(db_number_1);
			
			var db_number_2 = new ToConfigurationProperty<ushort>("db_2", this);
			AddPublicProperty(db_number_2);
			
			var db_number_3 = new ToConfigurationProperty<ushort>("db_3", this);
			AddPublicProperty(db_number_3);
			
			var db_number_4 = new ToConfigurationProperty<ushort>("db_4", this);
			AddPublicProperty(db_number_4);
			
			var db_number_5 = new ToConfigurationProperty<ushort>("db_5", this);
			AddPublicProperty(db_number_5);
			
			var db_number_6 = new ToConfigurationProperty<ushort>("db_6", this);
			AddPublicProperty(db_number_6);
			
			var db_number_7 = new ToConfigurationProperty<ushort>("db_7", this);
			AddPublicProperty(db_number_7);
			
			var db_number_8 = new ToConfigurationProperty<ushort>("db_8", this);
			AddPublicProperty(db_number_8);
			
			// Unlike the start and end pairs, the int DB mirror depends on the stored DB number
			// with reason Value to Value|Text, a flag combination that names both.
			int_db_number_1.CreateCalcDepTo(db_number_1)
				.AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Text);
			
			// Widens db_number_1 to int, or returns 0 if it is unset. That 0 then fails the
			// below-1 test in db_number_below_zero whenever slot 1's mode is not 0.
			int_db_number_1.ValueCalculator = () => db_number_1.HasValue ? 
				(db_number_1.Value >= 0 && db_number_1.Value <= 65535 ? (int)db_number_1.Value : 0) :
			0;
			
			int_db_number_2.CreateCalcDepTo(db_number_2)
				.AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Text);
			
			int_db_number_2.ValueCalculator = () => db_number_2.HasValue ? 
				(db_number_2.Value >= 0 && db_number_2.Value <= 65535 ? (int)db_number_2.Value : 0) :
			0;
			
			int_db_number_3.CreateCalcDepTo(db_number_3)
				.AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Text);
			
			int_db_number_3.ValueCalculator = () => db_number_3.HasValue ? 
				(db_number_3.Value >= 0 && db_number_3.Value <= 65535 ? (int)db_number_3.Value : 0) :
			0;
			
			int_db_number_4.CreateCalcDepTo(db_number_4)
				.AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Text);
			
			int_db_number_4.ValueCalculator = () => db_number_4.HasValue ? 
				(db_number_4.Value >= 0 && db_number_4.Value <= 65535 ? (int)db_number_4.Value : 0) :
			0;
			
			int_db_number_5.CreateCalcDepTo(db_number_5)
				.AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Text);
			
			int_db_number_5.ValueCalculator = () => db_number_5.HasValue ? 
				(db_number_5.Value >= 0 && db_number_5.Value <= 65535 ? (int)db_number_5.Value : 0) :
			0;
			
			int_db_number_6.CreateCalcDepTo(db_number_6)
				.AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Text);
			
			int_db_number_6.ValueCalculator = () => db_number_6.HasValue ? 
				(db_number_6.Value >= 0 && db_number_6.Value <= 65535 ? (int)db_number_6.Value : 0) :
			0;
			
			int_db_number_7.CreateCalcDepTo(db_number_7)
				.AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Text);
			
			int_db_number_7.ValueCalculator = () => db_number_7.HasValue ? 
				(db_number_7.Value >= 0 && db_number_7.Value <= 65535 ? (int)db_number_7.Value : 0) :
			0;
			
			int_db_number_8.CreateCalcDepTo(db_number_8)
				.AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Text);
			
			int_db_number_8.ValueCalculator = () => db_number_8.HasValue ? 
				(db_number_8.Value >= 0 && db_number_8.Value <= 65535 ? (int)db_number_8.Value : 0) :
			0;
			
			// This reverse link carries an entry made on int_db_number_1 into the stored ushort.
			db_number_1.CreateCalcDepTo(int_db_number_1)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			// Maps the int to a ushort, with 0 for anything outside 0 to 65535. For example, 61000
			// stores 61000 even though the int mirror reports db_error_over for it, while 70000 or
			// -3 store 0.
			db_number_1.ValueCalculator = () => int_db_number_1.HasValue ? 
				(int_db_number_1.Value >= 0 && int_db_number_1.Value <= 65535 ? (ushort)int_db_number_1.Value : (ushort)0) :
			(ushort)0;
			
			db_number_2.CreateCalcDepTo(int_db_number_2)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			db_number_2.ValueCalculator = () => int_db_number_2.HasValue ? 
				(int_db_number_2.Value >= 0 && int_db_number_2.Value <= 65535 ? (ushort)int_db_number_2.Value : (ushort)0) :
			(ushort)0;
			
			db_number_3.CreateCalcDepTo(int_db_number_3)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			db_number_3.ValueCalculator = () => int_db_number_3.HasValue ? 
				(int_db_number_3.Value >= 0 && int_db_number_3.Value <= 65535 ? (ushort)int_db_number_3.Value : (ushort)0) :
			(ushort)0;
			
			db_number_4.CreateCalcDepTo(int_db_number_4)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			db_number_4.ValueCalculator = () => int_db_number_4.HasValue ? 
				(int_db_number_4.Value >= 0 && int_db_number_4.Value <= 65535 ? (ushort)int_db_number_4.Value : (ushort)0) :
			(ushort)0;
			
			db_number_5.CreateCalcDepTo(int_db_number_5)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			db_number_5.ValueCalculator = () => int_db_number_5.HasValue ? 
				(int_db_number_5.Value >= 0 && int_db_number_5.Value <= 65535 ? (ushort)int_db_number_5.Value : (ushort)0) :
			(ushort)0;
			
			db_number_6.CreateCalcDepTo(int_db_number_6)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			db_number_6.ValueCalculator = () => int_db_number_6.HasValue ? 
				(int_db_number_6.Value >= 0 && int_db_number_6.Value <= 65535 ? (ushort)int_db_number_6.Value : (ushort)0) :
			(ushort)0;
			
			db_number_7.CreateCalcDepTo(int_db_number_7)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			db_number_7.ValueCalculator = () => int_db_number_7.HasValue ? 
				(int_db_number_7.Value >= 0 && int_db_number_7.Value <= 65535 ? (ushort)int_db_number_7.Value : (ushort)0) :
			(ushort)0;
			
			db_number_8.CreateCalcDepTo(int_db_number_8)
				.AddReason(TFPPs.Value, TFPPs.Value);
			
			db_number_8.ValueCalculator = () => int_db_number_8.HasValue ? 
				(int_db_number_8.Value >= 0 && int_db_number_8.Value <= 65535 ? (ushort)int_db_number_8.Value : (ushort)0) :
			(ushort)0;
			
			// Registers the eight int DB mirrors as compile properties.
			this.CompileProperties.Add("int_db_number_1");
			this.CompileProperties.Add("int_db_number_2");
			this.CompileProperties.Add("int_db_number_3");
			this.CompileProperties.Add("int_db_number_4");
			this.CompileProperties.Add("int_db_number_5");
			this.CompileProperties.Add("int_db_number_6");
			this.CompileProperties.Add("int_db_number_7");
			this.CompileProperties.Add("int_db_number_8");
			
			
			// Gathers the mode, start and end mirrors into three parallel arrays indexed 0 to 7,
			// with slot n at index n-1, before any error calculator is assigned. end_below_zero
			// passes these arrays and an index to area_check, so this order must match the index
			// given to each int_end check.
			dt_arr = new ToConfigurationProperty<byte>[] { operatingMode_1, operatingMode_2, operatingMode_3, operatingMode_4, operatingMode_5, operatingMode_6, operatingMode_7, operatingMode_8};
			start_arr = new ToConfigurationProperty<int>[] { int_start_1, int_start_2, int_start_3, int_start_4, int_start_5, int_start_6, int_start_7, int_start_8};
			end_arr = new ToConfigurationProperty<int>[] { int_end_1, int_end_2, int_end_3, int_end_4, int_end_5, int_end_6, int_end_7, int_end_8};
			
			// Each mode mirror gets the shared data_type_error check, with itself as the argument.
			operatingMode_1.ErrorInfoCalculator = () => data_type_error(operatingMode_1);
			operatingMode_2.ErrorInfoCalculator = () => data_type_error(operatingMode_2);
			operatingMode_3.ErrorInfoCalculator = () => data_type_error(operatingMode_3);
			operatingMode_4.ErrorInfoCalculator = () => data_type_error(operatingMode_4);
			operatingMode_5.ErrorInfoCalculator = () => data_type_error(operatingMode_5);
			operatingMode_6.ErrorInfoCalculator = () => data_type_error(operatingMode_6);
			operatingMode_7.ErrorInfoCalculator = () => data_type_error(operatingMode_7);
			operatingMode_8.ErrorInfoCalculator = () => data_type_error(operatingMode_8);
			
			// Each int start gets start_below_zero, which reads only that one property.
			int_start_1.ErrorInfoCalculator = () => start_below_zero(int_start_1);
			int_start_2.ErrorInfoCalculator = () => start_below_zero(int_start_2);
			int_start_3.ErrorInfoCalculator = () => start_below_zero(int_start_3);
			int_start_4.ErrorInfoCalculator = () => start_below_zero(int_start_4);
			int_start_5.ErrorInfoCalculator = () => start_below_zero(int_start_5);
			int_start_6.ErrorInfoCalculator = () => start_below_zero(int_start_6);
			int_start_7.ErrorInfoCalculator = () => start_below_zero(int_start_7);
			int_start_8.ErrorInfoCalculator = () => start_below_zero(int_start_8);
			
			// Each int end is checked together with its own start and its zero-based slot index.
			// Slot 1 passes 0 and slot 8 passes 7, matching the positions in dt_arr, start_arr and
			// end_arr.
			int_end_1.ErrorInfoCalculator = () => end_below_zero(int_end_1, int_start_1, 0);
			int_end_2.ErrorInfoCalculator = () => end_below_zero(int_end_2, int_start_2, 1);
			int_end_3.ErrorInfoCalculator = () => end_below_zero(int_end_3, int_start_3, 2);
			int_end_4.ErrorInfoCalculator = () => end_below_zero(int_end_4, int_start_4, 3);
			int_end_5.ErrorInfoCalculator = () => end_below_zero(int_end_5, int_start_5, 4);
			int_end_6.ErrorInfoCalculator = () => end_below_zero(int_end_6, int_start_6, 5);
			int_end_7.ErrorInfoCalculator = () => end_below_zero(int_end_7, int_start_7, 6);
			int_end_8.ErrorInfoCalculator = () => end_below_zero(int_end_8, int_start_8, 7);
			
			// The first argument is the slot's mode and the second is its own DB mirror. The
			// remaining seven are the other slots in cyclic order, starting after it; slot 3, for
			// example, passes 3, then 4 to 8, then 1 and 2. db_number_below_zero checks its second
			// parameter, so that position must always hold the slot's own mirror.
			int_db_number_1.ErrorInfoCalculator = () => db_number_below_zero(operatingMode_1, int_db_number_1, int_db_number_2, int_db_number_3, int_db_number_4, int_db_number_5, int_db_number_6, int_db_number_7, int_db_number_8);
			int_db_number_2.ErrorInfoCalculator = () => db_number_below_zero(operatingMode_2, int_db_number_2, int_db_number_3, int_db_number_4, int_db_number_5, int_db_number_6, int_db_number_7, int_db_number_8, int_db_number_1);
			int_db_number_3.ErrorInfoCalculator = () => db_number_below_zero(operatingMode_3, int_db_number_3, int_db_number_4, int_db_number_5, int_db_number_6, int_db_number_7, int_db_number_8, int_db_number_1, int_db_number_2);
			int_db_number_4.ErrorInfoCalculator = () => db_number_below_zero(operatingMode_4, int_db_number_4, int_db_number_5, int_db_number_6, int_db_number_7, int_db_number_8, int_db_number_1, int_db_number_2, int_db_number_3);
			int_db_number_5.ErrorInfoCalculator = () => db_number_below_zero(operatingMode_5, int_db_number_5, int_db_number_6, int_db_number_7, int_db_number_8, int_db_number_1, int_db_number_2, int_db_number_3, int_db_number_4);
			int_db_number_6.ErrorInfoCalculator = () => db_number_below_zero(operatingMode_6, int_db_number_6, int_db_number_7, int_db_number_8, int_db_number_1, int_db_number_2, int_db_number_3, int_db_number_4, int_db_number_5);
			int_db_number_7.ErrorInfoCalculator = () => db_number_below_zero(operatingMode_7, int_db_number_7, int_db_number_8, int_db_number_1, int_db_number_2, int_db_number_3, int_db_number_4, int_db_number_5, int_db_number_6);
			int_db_number_8.ErrorInfoCalculator = () => db_number_below_zero(operatingMode_8, int_db_number_8, int_db_number_1, int_db_number_2, int_db_number_3, int_db_number_4, int_db_number_5, int_db_number_6, int_db_number_7);
			
			// Each DB mirror is tied, Value to Text, to its own slot's mode, which its error check
			// reads to decide whether to test at all.
			int_db_number_1.CreateCalcDepTo(operatingMode_1)
					.AddReason(TFPPs.Value, TFPPs.Text);
			int_db_number_2.CreateCalcDepTo(operatingMode_2)
					.AddReason(TFPPs.Value, TFPPs.Text);
			int_db_number_3.CreateCalcDepTo(operatingMode_3)
					.AddReason(TFPPs.Value, TFPPs.Text);
			int_db_number_4.CreateCalcDepTo(operatingMode_4)
					.AddReason(TFPPs.Value, TFPPs.Text);
			int_db_number_5.CreateCalcDepTo(operatingMode_5)
					.AddReason(TFPPs.Value, TFPPs.Text);
			int_db_number_6.CreateCalcDepTo(operatingMode_6)
					.AddReason(TFPPs.Value, TFPPs.Text);
			int_db_number_7.CreateCalcDepTo(operatingMode_7)
					.AddReason(TFPPs.Value, TFPPs.Text);
			int_db_number_8.CreateCalcDepTo(operatingMode_8)
					.AddReason(TFPPs.Value, TFPPs.Text);

			// The final compile list covers id, laddr and the int DB, start and end mirrors.
			// Entries are matched by name string, so each must equal the name the property was
			// created with.
			this.CompileProperties.Add("id");
			this.CompileProperties.Add("laddr");
			this.CompileProperties.Add("int_db_number_1");
			this.CompileProperties.Add("int_db_number_2");
			this.CompileProperties.Add("int_db_number_3");
			this.CompileProperties.Add("int_db_number_4");
			this.CompileProperties.Add("int_db_number_5");
			this.CompileProperties.Add("int_db_number_6");
			this.CompileProperties.Add("int_db_number_7");
			this.CompileProperties.Add("int_db_number_8");
			this.CompileProperties.Add("int_start_1");
			this.CompileProperties.Add("int_start_2");
			this.CompileProperties.Add("int_start_3");
			this.CompileProperties.Add("int_start_4");
			this.CompileProperties.Add("int_start_5");
			this.CompileProperties.Add("int_start_6");
			this.CompileProperties.Add("int_start_7");
			this.CompileProperties.Add("int_start_8");
			this.CompileProperties.Add("int_end_1");
			this.CompileProperties.Add("int_end_2");
			this.CompileProperties.Add("int_end_3");
			this.CompileProperties.Add("int_end_4");
			this.CompileProperties.Add("int_end_5");
			this.CompileProperties.Add("int_end_6");
			this.CompileProperties.Add("int_end_7");
			this.CompileProperties.Add("int_end_8");
			// Start is called last, after every property, calculator, dependency and compile name
			// has been registered.
			base.Start();
        }
        
        /// <summary>
        /// This is the shared mode check. A present value above 4 gets data_type_error, while an
        /// absent value or any value from 0 to 4 returns null; for example, 4 passes and 5 is
        /// flagged. The message is resolved through Resource directly, the same type the
        /// constructor uses.
        /// </summary>
        private Func<ToConfigurationProperty<byte>, RolloutInfo> data_type_error = data_type => {
			if(data_type.HasValue)
			{
				if(data_type.Value > 4 || data_type.Value < 0)
				{
					return new RolloutInfo(new MultiLanguageString("data_type_error", typeof(Resource)), ErrorState.Error);
				}
			}
			return null;
		};
		
		/// <summary>
		/// Flags a present int start below 0 with start_error. Zero and positive values pass, and
		/// an absent value is not an error.
		/// </summary>
		private Func<ToConfigurationProperty<int>, RolloutInfo> start_below_zero = delegate(ToConfigurationProperty<int> int_test)
		{
			if(int_test.HasValue)
			{
				// Values above 65535 are not reported here, although the start calculators store
				// them as 0 in the ushort.
				if(int_test.Value < 0)
				{
					return new RolloutInfo(new MultiLanguageString("start_error", typeof(Resource)), ErrorState.Error);
				}
			}
			return null;
		};
		
		/// <summary>
		/// Checks one slot's int end in a fixed order. A present negative end gives end_error.
		/// Otherwise, when both values are present, an end smaller than its start gives
		/// start_end_error. In every other case, including an absent end, the result of area_check
		/// for slot index i is returned. For example, start 20 with end 10 gives start_end_error.
		/// </summary>
		private Func<ToConfigurationProperty<int>, ToConfigurationProperty<int>, int, RolloutInfo> end_below_zero = delegate(ToConfigurationProperty<int> int_test_end, ToConfigurationProperty<int> int_test_start, int i)
		{		
			if(int_test_end.HasValue)
			{
				if(int_test_end.Value < 0)
				{
					// A negative end is reported before the comparison with the start is made.
					return new RolloutInfo(new MultiLanguageString("end_error", typeof(Resource)), ErrorState.Error);
				}
				else if(int_test_start.HasValue && int_test_end.Value < int_test_start.Value)
				{
					// Equal start and end are allowed, so start 10 with end 10 passes on to
					// area_check; only a strictly smaller end is rejected here.
					return new RolloutInfo(new MultiLanguageString("start_end_error", typeof(Resource)), ErrorState.Error);
				}
			}			
			// The two errors above take precedence, so area_check is reached only for ends that
			// passed them or are unset.
			return area_check(dt_arr, start_arr, end_arr, i);
		};
		
		/// <summary>
		/// Checks one slot's DB number against its mode and against the seven other slots. Every
		/// test is skipped when the DB value is absent, the mode is absent, or the mode is 0, so a
		/// slot in mode 0 never reports a DB error.
		/// </summary>
		private Func<ToConfigurationProperty<byte>, ToConfigurationProperty<int>, ToConfigurationProperty<int>, ToConfigurationProperty<int>, ToConfigurationProperty<int>, ToConfigurationProperty<int>, ToConfigurationProperty<int>, ToConfigurationProperty<int>, ToConfigurationProperty<int>, RolloutInfo> db_number_below_zero =
		delegate(ToConfigurationProperty<byte> data_type, ToConfigurationProperty<int> db_1, ToConfigurationProperty<int> db_2, ToConfigurationProperty<int> db_3, ToConfigurationProperty<int> db_4, ToConfigurationProperty<int> db_5, ToConfigurationProperty<int> db_6, ToConfigurationProperty<int> db_7, ToConfigurationProperty<int> db_8)
		{
			if(db_1.HasValue && data_type.HasValue && data_type.Value != 0)
			{
				// The range tests come first. A value below 1, including the 0 produced for an
				// unset stored DB, gives db_error, and a value above 60999 gives db_error_over.
				// For example, 0 and 61000 are flagged, while 1 and 60999 pass.
				if(db_1.Value < 1)
				{
					return new RolloutInfo(new MultiLanguageString("db_error", typeof(Resource)), ErrorState.Error);
				}
				else if(db_1.Value > 60999)
				{
					return new RolloutInfo(new MultiLanguageString("db_error_over", typeof(Resource)), ErrorState.Error);
				}
				
				// The uniqueness test returns same_db_error for the first other slot holding the
				// same present, non-zero DB number, so a 0 on another slot never counts as a
				// clash. Other slots are compared whatever their mode. For example, slot 1 with DB
				// 5 and mode 3 is flagged against slot 4 with DB 5 and mode 0, while slot 4
				// reports nothing itself.
				if(db_2.HasValue && db_1.Value == db_2.Value && db_2.Value != 0)
					return new RolloutInfo(new MultiLanguageString("same_db_error", typeof(Resource)), ErrorState.Error);
				if(db_3.HasValue && db_1.Value == db_3.Value && db_3.Value != 0)
					return new RolloutInfo(new MultiLanguageString("same_db_error", typeof(Resource)), ErrorState.Error);
				if(db_4.HasValue && db_1.Value == db_4.Value && db_4.Value != 0)
					return new RolloutInfo(new MultiLanguageString("same_db_error", typeof(Resource)), ErrorState.Error);
				if(db_5.HasValue && db_1.Value == db_5.Value && db_5.Value != 0)
					return new RolloutInfo(new MultiLanguageString("same_db_error", typeof(Resource)), ErrorState.Error);
				if(db_6.HasValue && db_1.Value == db_6.Value && db_6.Value != 0)
					return new RolloutInfo(new MultiLanguageString("same_db_error", typeof(Resource)), ErrorState.Error);
				if(db_7.HasValue && db_1.Value == db_7.Value && db_7.Value != 0)
					return new RolloutInfo(new MultiLanguageString("same_db_error", typeof(Resource)), ErrorState.Error);
				if(db_8.HasValue && db_1.Value == db_8.Value && db_8.Value != 0)
					return new RolloutInfo(new MultiLanguageString("same_db_error", typeof(Resource)), ErrorState.Error);
			}
				
			// Returns null when the slot is in mode 0, or when its DB number passes both the range
			// and uniqueness tests.
			return null;
		};
    }
}
