/*
 * Builds the editable parameter model of the PN parameter block. Stored properties hold the
 * block's values, while volatile mirrors of a wider type carry what the editor shows and checks.
 * Calculation dependencies keep each pair in step both ways: an edit outside the stored range
 * stores 0, and a stored change refreshes its mirror. Error calculators check each field's range
 * and, across the eight data areas, overlaps and shared data blocks. Dependencies re-run a check
 * whenever a value it reads changes. The constructor adds every property and dependency before it
 * calls Start.
 */
using RolloutInfo = Siemens.Welrator.Tech.Framework.Property.RolloutInfo;
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.Framework.Property.Factories;
using Siemens.Welrator.Tech.Framework.SPL;
using Siemens.Welrator.Tech.Framework.UI;

namespace Siemens.Welrator.Lang.Modbus.MB_PN_PARAM
{
    /// <summary>
    /// Parameter model of the PN parameter block: the three Modbus settings, the connection
    /// settings (ID, active or passive establishment, partner address, local device, ports) and
    /// eight data areas with type, start, end and data block number.
    /// </summary>
    partial class ModbusDomainClass
    {
        /// <summary>
        /// Builds the parameter model. Values shown and checked by the editor that need a wider
        /// range than their stored type (IP octets, ports, area values) are volatile mirrors kept
        /// in step with the stored properties in both directions.
        /// </summary>
        public ModbusDomainClass(ICoreObject coreObject)
            : base("ModbusDomainClass", ((IDlc)coreObject.Context).WorkingContext, new SplModelPropertyProvider(coreObject), false)
        {
            this.CoreObject = coreObject;

            this.AddPropertyProvider(new LabelPropertyFactory(this));
            this.AddPropertyProvider(new ModePropertyFactory(this));

            // This is the resource type in which every MultiLanguageString key below is looked up.
            Type resourceType = typeof(Resource);

            #region Modbus settings

            // Each of the three Modbus settings is a stored bool with a label only, with no
            // calculator or error check.
            var server_client = new ToConfigurationProperty<bool>("Modbus settings.server_client", this);
            server_client.DisplayName = new MultiLanguageString("label_server_client", resourceType);
            AddPublicProperty(server_client);

            var single_write = new ToConfigurationProperty<bool>("Modbus settings.single_write", this);
            single_write.DisplayName = new MultiLanguageString("label_single_write", resourceType);
            AddPublicProperty(single_write);

            var connect_at_startup = new ToConfigurationProperty<bool>("Modbus settings.connect_at_startup", this);
            connect_at_startup.DisplayName = new MultiLanguageString("label_connect_at_startup", resourceType);
            AddPublicProperty(connect_at_startup);

            #endregion

            #region Connection settings

            // The connection ID must be 1..4095.
            var conn_id = new ToConfigurationProperty<ushort>("Connection settings.id", this);
            conn_id.DisplayName = new MultiLanguageString("conn_id", resourceType);
            conn_id.ToolTip = new ToolTip(new MultiLanguageString("TTC_id", resourceType));
            // Returns null while the ID is unset, so an empty field shows no error. Otherwise 0
            // reports id_0_error and 4096 or more reports id_1_error.
            conn_id.ErrorInfoCalculator = () =>
            {
                if (conn_id.HasValue)
                {
                    if (conn_id.Value < 1)
                        return new RolloutInfo(new MultiLanguageString("id_0_error", resourceType), ErrorState.Error);
                    if (conn_id.Value > 0xfff)
                        return new RolloutInfo(new MultiLanguageString("id_1_error", resourceType), ErrorState.Error);
                }
                return null;
            };
            AddPublicProperty(conn_id);
            // For the IP octets and data areas, the mirror names go into CompileProperties rather
            // than the stored names.
            this.CompileProperties.Add("Connection settings.id");

            // true: this block establishes the connection (active), false: it waits (passive).
            var active_est = new ToConfigurationProperty<bool>("Connection settings.active_est", this);
            active_est.DisplayName = new MultiLanguageString("conn_est", resourceType);
            // true and false take the resource keys "active" and "passiv" as the labels of the two
            // choices.
            active_est.EnumerationData = new EnumPropertyData(
                new Dictionary<IConvertible, string>() { { true, "active" }, { false, "passiv" } },
                resourceType);
            AddPublicProperty(active_est);

            // Page-level switch: the partner is given by its IP address. Checked while an address
            // is stored; unchecking it clears the address.
            var enable_cb = ToConfigurationProperty<bool>.CreateVolatile("enable_cb", this);
            enable_cb.DisplayName = new MultiLanguageString("conn_specified_cb", resourceType);
            AddPublicProperty(enable_cb);

            // Stored byte octets and their short mirrors share an index, so rem_staddr[i] and
            // short_ip[i] are the same octet.
            var rem_staddr = new ToConfigurationProperty<byte>[4];
            var short_ip = new ToConfigurationProperty<short>[4];
            for (int i = 0; i < 4; i++)
            {
                // Octets are numbered 1..4 in the property paths, so i = 0 gives rem_staddr[1] and
                // short_ip_1.
                string octet = (i + 1).ToString();
                var ip = new ToConfigurationProperty<byte>("Connection settings.rem_staddr.rem_staddr[" + octet + "]", this);
                // Only the first octet gets the label_ip display name.
                if (i == 0)
                    ip.DisplayName = new MultiLanguageString("label_ip", resourceType);
                AddPublicProperty(ip);

                // A short mirror can hold an entry that a byte cannot, such as 300 or -1, so
                // ip_error can report it.
                var mirror = ToConfigurationProperty<short>.CreateVolatile("short_ip_" + octet, this);
                // The mirror uses the stored octet's path as its display name.
                mirror.DisplayName = "Connection settings.rem_staddr.rem_staddr[" + octet + "]";
                mirror.ToolTip = new ToolTip(new MultiLanguageString("TTC_ip", resourceType));
                AddPublicProperty(mirror);
                this.CompileProperties.Add("short_ip_" + octet);

                // The pair depends on itself both ways: a stored change recalculates the mirror,
                // and a mirror change recalculates the stored octet.
                mirror.CreateCalcDepTo(ip).AddReason(TFPPs.Value, TFPPs.Value);
                // An unset stored octet shows as 0.
                mirror.ValueCalculator = () => ip.HasValue ? (short)ip.Value : (short)0;
                // An octet outside 0..255 or a cleared switch stores 0.
                ip.CreateCalcDepTo(mirror).AddReason(TFPPs.Value, TFPPs.Value);
                // The stored octet also recalculates when the switch toggles, which is how
                // unchecking the switch writes 0 into all four octets.
                ip.CreateCalcDepTo(enable_cb).AddReason(TFPPs.Value, TFPPs.Value);
                // Example: with the switch on, a mirror of 192 stores 192, while 300 or -1 stores
                // 0 and the mirror keeps its entry for ip_error to report.
                ip.ValueCalculator = () => enable_cb.HasValue && enable_cb.Value && mirror.HasValue && mirror.Value >= 0 && mirror.Value <= 255 ? (byte)mirror.Value : (byte)0;

                // Toggling the switch enables or disables the field and re-runs its check, because
                // ip_error reports nothing while the switch is off.
                mirror.CreateCalcDepTo(enable_cb).AddReason(TFPPs.Value, TFPPs.Enable | TFPPs.ErrorInfo);
                mirror.CreateCalcDepTo(active_est).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
                // The octet fields are editable only while the switch is checked.
                mirror.EnableCalculator = () => enable_cb.HasValue && enable_cb.Value;

                rem_staddr[i] = ip;
                short_ip[i] = mirror;
            }
            enable_cb.ValueCalculator = () => rem_staddr[0].HasValue && (rem_staddr[0].Value != 0 || rem_staddr[1].Value != 0 || rem_staddr[2].Value != 0 || rem_staddr[3].Value != 0);
            // The switch and the octets depend on each other, so this edge closes a loop with the
            // octet-on-switch dependencies above. AddPathExclude(enable_cb) is set on this edge.
            foreach (var ip in rem_staddr)
                enable_cb.CreateCalcDepTo(ip).AddReason(TFPPs.Value, TFPPs.Value).AddPathExclude(enable_cb);
            // Every octet's check reads all four mirrors for the all-zero and all-255 tests, so
            // each mirror depends on the other three for its error info.
            foreach (var mirror in short_ip)
            {
                // Each closure captures its own mirror through this local.
                var octet = mirror;
                // Each octet runs the shared ip_error with the whole address, so the all-zero
                // error appears on every octet, not on one.
                octet.ErrorInfoCalculator = () => ip_error(octet, short_ip, active_est, enable_cb);
                foreach (var other in short_ip)
                {
                    if (other != octet)
                        octet.CreateCalcDepTo(other).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
                }
            }

            // Stored as a byte with no range check of its own, yet listed in CompileProperties
            // like the checked values.
            var local_device_id = new ToConfigurationProperty<byte>("Connection settings.local_device_id", this);
            local_device_id.DisplayName = new MultiLanguageString("label_local_device_id", resourceType);
            AddPublicProperty(local_device_id);
            this.CompileProperties.Add("Connection settings.local_device_id");

            // Ports: each is given only while its "specify port" box is checked; otherwise 0 is
            // stored and the system chooses the port.
            AddPort("Connection settings.local_port", "tb_loc_port", "cb_loc_port", "label_loc_port", "TTC_loc_port", "port_0_error", resourceType);
            // The remote port differs from the local port only in its names and its error key.
            // Both get AddPort's 1..49151 check.
            AddPort("Connection settings.rem_port", "tb_rem_port", "cb_rem_port", "label_rem_port", "TTC_rem_port", "port_1_error", resourceType);

            #endregion

            #region Data areas

            // These three arrays hold each area's editor-facing property (OperatingMode, start
            // mirror, end mirror). Index 0..7 stands for areas 1..8.
            dt_arr = new ToConfigurationProperty<byte>[8];
            start_arr = new ToConfigurationProperty<int>[8];
            end_arr = new ToConfigurationProperty<int>[8];
            var int_db_number = new ToConfigurationProperty<int>[8];
            for (int i = 0; i < 8; i++)
            {
                string n = (i + 1).ToString();

                // data_type_n is the stored byte. OperatingMode_n is a volatile byte copy that
                // carries the enumeration labels, display name and tool tip.
                var data_type = new ToConfigurationProperty<byte>("data_type_" + n, this);
                AddPublicProperty(data_type);
                var operatingMode = ToConfigurationProperty<byte>.CreateVolatile("OperatingMode_" + n, this);
                AddPublicProperty(operatingMode);
                operatingMode.DisplayName = new MultiLanguageString("data_type", resourceType) + " " + n;
                operatingMode.ToolTip = new ToolTip(new MultiLanguageString("TTC_data_type", resourceType));
                // Codes 0..4 have labels. 0 marks an unused area, which db_number_error skips.
                operatingMode.EnumerationData = new EnumPropertyData(
                    new Dictionary<IConvertible, string>() { { (byte)0, "OperatingModeUnused" }, { (byte)1, "OperatingModeCoils" }, { (byte)2, "OperatingModeInputs" }, { (byte)3, "OperatingModeHoldingRegister" }, { (byte)4, "OperatingModeInputRegister" } },
                    resourceType);
                // Stored type and mode copy each other unchanged, and an unset side reads as 0.
                // AddPathExclude(operatingMode) is set on this edge of the two-way link.
                operatingMode.CreateCalcDepTo(data_type).AddReason(TFPPs.Value, TFPPs.Value).AddPathExclude(operatingMode);
                operatingMode.ValueCalculator = () => data_type.HasValue ? data_type.Value : (byte)0;
                // The mode's own value change refreshes its text, so the shown label follows the
                // selected code.
                operatingMode.CreateCalcDepTo(operatingMode).AddReason(TFPPs.Value, TFPPs.Text);
                // The stored type follows the mode, so a choice in the editor reaches the block's
                // data.
                data_type.CreateCalcDepTo(operatingMode).AddReason(TFPPs.Value, TFPPs.Value);
                data_type.ValueCalculator = () => operatingMode.HasValue ? operatingMode.Value : (byte)0;
                this.CompileProperties.Add("OperatingMode_" + n);

                dt_arr[i] = operatingMode;
                // AddMirrored returns the int mirror, so the area arrays and checks work on editor
                // values. Example: start_1 is stored as a ushort and int_start_1 is its mirror.
                start_arr[i] = AddMirrored("start_" + n, "int_start_" + n, "TTC_start", resourceType);
                end_arr[i] = AddMirrored("end_" + n, "int_end_" + n, "TTC_length", resourceType);
                // The data block number gets the same ushort/int pair, and only the mirror is kept
                // in int_db_number.
                int_db_number[i] = AddMirrored("db_" + n, "int_db_number_" + n, "TTC_db", resourceType);
            }

            // This is a second pass because each area's checks and dependencies refer to all eight
            // areas, which exist only after the first loop.
            for (int i = 0; i < 8; i++)
            {
                // i is copied so the end check's closure keeps this area's index instead of the
                // loop variable's final value of 8.
                int area = i;
                var operatingMode = dt_arr[i];
                var int_start = start_arr[i];
                var int_end = end_arr[i];
                var int_db = int_db_number[i];

                // The type check, start check and data block check each read only this area, apart
                // from the duplicate search over int_db_number.
                operatingMode.ErrorInfoCalculator = () => data_type_error(operatingMode);
                int_start.ErrorInfoCalculator = () => start_error(int_start);
                // area_check runs only when end_error returns null. It receives the three area
                // arrays and this area's index.
                int_end.ErrorInfoCalculator = () => end_error(int_end, int_start) ?? area_check(dt_arr, start_arr, end_arr, area);
                int_db.ErrorInfoCalculator = () => db_number_error(operatingMode, int_db, int_db_number);

                // Any change of another area may add or remove an overlap or a shared data block.
                for (int j = 0; j < 8; j++)
                {
                    // The end check depends on every area's type and start, including its own.
                    int_end.CreateCalcDepTo(dt_arr[j]).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
                    int_end.CreateCalcDepTo(start_arr[j]).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
                    if (j != i)
                    {
                        // The end check depends on the other areas' ends only. The data block
                        // check depends on every other area's number, because same_db_error
                        // compares all eight.
                        int_end.CreateCalcDepTo(end_arr[j]).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
                        int_db.CreateCalcDepTo(int_db_number[j]).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
                    }
                }
                // Changing the type to or from 0 (unused) turns the data block check off or on.
                int_db.CreateCalcDepTo(operatingMode).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
            }

            #endregion

            // Called only after every property and dependency is in place.
            base.Start();
        }

        /// <summary>
        /// Adds a stored ushort and the volatile int mirror the editor binds to; a mirror value
        /// outside 0..65535 stores 0, and an unset value reads as 0.
        /// </summary>
        private ToConfigurationProperty<int> AddMirrored(string stored_name, string mirror_name, string toolTip, Type resourceType)
        {
            // The stored property is discarded when a caller needs only the mirror.
            ToConfigurationProperty<ushort> stored;
            return AddMirrored(stored_name, mirror_name, toolTip, resourceType, out stored);
        }

        /// <summary>
        /// The out parameter gives the caller the stored ushort so that it can add its own
        /// dependencies and calculators on it, as AddPort does.
        /// </summary>
        private ToConfigurationProperty<int> AddMirrored(string stored_name, string mirror_name, string toolTip, Type resourceType, out ToConfigurationProperty<ushort> stored_property)
        {
            var stored = new ToConfigurationProperty<ushort>(stored_name, this);
            stored_property = stored;
            AddPublicProperty(stored);
            var mirror = ToConfigurationProperty<int>.CreateVolatile(mirror_name, this);
            AddPublicProperty(mirror);
            mirror.DisplayName = stored_name;
            mirror.ToolTip = new ToolTip(new MultiLanguageString(toolTip, resourceType));

            // The stored value follows the mirror. Example: a mirror of 1200 stores 1200, while
            // 70000 or -5 stores 0.
            stored.CreateCalcDepTo(mirror).AddReason(TFPPs.Value, TFPPs.Value);
            stored.ValueCalculator = () => mirror.HasValue && mirror.Value >= 0 && mirror.Value <= 65535 ? (ushort)mirror.Value : (ushort)0;
            // The mirror follows the stored value and refreshes its text, so a stored value set
            // elsewhere appears in the field.
            mirror.CreateCalcDepTo(stored).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Text);
            // An unset stored value shows as 0.
            mirror.ValueCalculator = () => stored.HasValue ? (int)stored.Value : 0;
            // The int mirror, not the stored ushort, goes into CompileProperties.
            this.CompileProperties.Add(mirror_name);
            return mirror;
        }

        /// <summary>
        /// Adds a stored port, its volatile text-box mirror and its "specify port" check box. A
        /// given port must be 1..49151.
        /// </summary>
        private void AddPort(string stored_name, string mirror_name, string check_name, string label, string toolTip, string error, Type resourceType)
        {
            // The check box has no stored counterpart; its value is derived from the stored port
            // below.
            var check = ToConfigurationProperty<bool>.CreateVolatile(check_name, this);
            check.DisplayName = new MultiLanguageString("specify_port", resourceType);
            AddPublicProperty(check);

            ToConfigurationProperty<ushort> stored;
            // The stored ushort is taken out here so that the check box and the stored calculator
            // below can refer to it.
            var port = AddMirrored(stored_name, mirror_name, toolTip, resourceType, out stored);
            port.DisplayName = new MultiLanguageString(label, resourceType);

            // Checked exactly when a nonzero port is stored. Example: a stored 502 checks it, and
            // a stored 0 clears it.
            check.CreateCalcDepTo(stored).AddReason(TFPPs.Value, TFPPs.Value).AddPathExclude(check);
            check.ValueCalculator = () => stored.HasValue && stored.Value != 0;
            // Toggling the box enables or disables the port field and re-runs its check.
            port.CreateCalcDepTo(check).AddReason(TFPPs.Value, TFPPs.Enable | TFPPs.ErrorInfo);
            port.EnableCalculator = () => check.HasValue && check.Value;
            // This calculator replaces the one AddMirrored set, so the stored port now also
            // depends on the box.
            stored.CreateCalcDepTo(check).AddReason(TFPPs.Value, TFPPs.Value);
            // Example: with the box checked, a text of 502 stores 502 and 70000 stores 0. With the
            // box cleared, 0 is stored whatever the text holds.
            stored.ValueCalculator = () => check.HasValue && check.Value && port.HasValue && port.Value >= 0 && port.Value <= 65535 ? (ushort)port.Value : (ushort)0;
            port.ErrorInfoCalculator = () =>
            {
                // Only a port given with the box checked is checked. Example: 0 or 50000 reports
                // the error key, and 502 passes.
                if (check.HasValue && check.Value && port.HasValue && (port.Value < 1 || port.Value > 49151))
                    return new RolloutInfo(new MultiLanguageString(error, resourceType), ErrorState.Error);
                return null;
            };
        }

        /// <summary>
        /// While the partner is given by its address, each octet must be 0..255, and for an
        /// active connection the address may be neither 0.0.0.0 nor 255.255.255.255.
        /// </summary>
        private static RolloutInfo ip_error(ToConfigurationProperty<short> octet, ToConfigurationProperty<short>[] address, ToConfigurationProperty<bool> active_est, ToConfigurationProperty<bool> enable_cb)
        {
            // Reports nothing for an unset octet or while the switch is off, when the octet fields
            // are disabled.
            if (!octet.HasValue || !enable_cb.HasValue || !enable_cb.Value)
                return null;
            // This range test catches values like -1 or 256 and reports them under the same
            // ip_0_error key as 0.0.0.0.
            if (octet.Value < 0 || octet.Value > 255)
                return new RolloutInfo(new MultiLanguageString("ip_0_error", typeof(Resource)), ErrorState.Error);
            if (active_est.HasValue && active_est.Value)
            {
                // Both flags start true and each octet can only clear them, so they stay true only
                // if all four octets agree.
                bool all_zero = true, all_ones = true;
                foreach (var part in address)
                {
                    // An unset octet counts as 0, so an active connection with this octet at 0 and
                    // the other three unset reports ip_0_error.
                    short value = part.HasValue ? part.Value : (short)0;
                    all_zero &= value == 0;
                    all_ones &= value == 255;
                }
                if (all_zero)
                    return new RolloutInfo(new MultiLanguageString("ip_0_error", typeof(Resource)), ErrorState.Error);
                if (all_ones)
                    return new RolloutInfo(new MultiLanguageString("ip_1_error", typeof(Resource)), ErrorState.Error);
            }
            return null;
        }

        /// <summary>
        /// Accepts 0..4; anything larger has no label.
        /// </summary>
        private static RolloutInfo data_type_error(ToConfigurationProperty<byte> data_type)
        {
            // A byte cannot be negative, so this one upper-bound test covers the whole check.
            if (data_type.HasValue && data_type.Value > 4)
                return new RolloutInfo(new MultiLanguageString("data_type_error", typeof(Resource)), ErrorState.Error);
            return null;
        }

        private static RolloutInfo start_error(ToConfigurationProperty<int> start)
        {
            // Example: -1 or 65536 reports start_error. Through AddMirrored, such a value stores 0
            // in the ushort.
            if (start.HasValue && (start.Value < 0 || start.Value > 65535))
                return new RolloutInfo(new MultiLanguageString("start_error", typeof(Resource)), ErrorState.Error);
            return null;
        }

        /// <summary>
        /// A negative end, then an end before its start; the overlap check follows in the caller.
        /// </summary>
        private static RolloutInfo end_error(ToConfigurationProperty<int> end, ToConfigurationProperty<int> start)
        {
            if (end.HasValue)
            {
                // The range test runs before the start comparison, so 70000 reports end_error even
                // when a start is set.
                if (end.Value < 0 || end.Value > 65535)
                    return new RolloutInfo(new MultiLanguageString("end_error", typeof(Resource)), ErrorState.Error);
                // An end equal to its start passes. Example: start 10 with end 9 reports
                // start_end_error.
                if (start.HasValue && end.Value < start.Value)
                    return new RolloutInfo(new MultiLanguageString("start_end_error", typeof(Resource)), ErrorState.Error);
            }
            return null;
        }

        /// <summary>
        /// A used area needs a data block number of 2..65535 (0 reports db_error), and no other
        /// area may name the same nonzero data block.
        /// </summary>
        private static RolloutInfo db_number_error(ToConfigurationProperty<byte> data_type, ToConfigurationProperty<int> db, ToConfigurationProperty<int>[] all)
        {
            // An unset number, an unset type or an unused area (type 0) is not checked.
            if (!db.HasValue || !data_type.HasValue || data_type.Value == 0)
                return null;
            // Because this test runs first, a value below 1 reports db_error, while exactly 1
            // fails the next test and reports db_error_over.
            if (db.Value < 1)
                return new RolloutInfo(new MultiLanguageString("db_error", typeof(Resource)), ErrorState.Error);
            if (db.Value < 2 || db.Value > 65535)
                return new RolloutInfo(new MultiLanguageString("db_error_over", typeof(Resource)), ErrorState.Error);
            // The reference comparison skips this area itself. The other side's type is not read,
            // so areas 1 and 3 both naming data block 5 report same_db_error on each used one.
            foreach (var other in all)
            {
                if (other != db && other.HasValue && other.Value == db.Value)
                    return new RolloutInfo(new MultiLanguageString("same_db_error", typeof(Resource)), ErrorState.Error);
            }
            return null;
        }
    }
}
