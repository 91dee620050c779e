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

namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
	/// <summary>
	/// Panel model for the redundant server block: four connections, each switched between
	/// parameter and configuration mode, the process-image windows of the General page and eight
	/// data areas with type, start, length and data block number.
	/// </summary>
	partial class ModbusDomainClass
	{
		/// <summary>
		/// The view suffix of each connection, Connection[1] to Connection[4], as the connection
		/// pages name their octet boxes.
		/// </summary>
		private static readonly string[] connection_panels = { "0A", "1A", "0B", "1B" };

		/// <summary>
		/// Builds the whole property panel, as the client block does; a server waits passively, so
		/// the parameter side of a connection is ActiveEstablished = false.
		/// </summary>
		public ModbusDomainClass(ICoreObject coreObject) : base("ModbusDomainClass", ((IDlc)coreObject.Context).WorkingContext, new SplModelPropertyProvider(coreObject), false)
		{
			this.CoreObject = coreObject;

			// check whether the plc is a 1200 or 1500
			bool is_plc = Siemens.Welrator.PlcLanguages.BlockLogic.IecplUtilities.Is1500PLC(coreObject);

			base.AddPropertyProvider(new LabelPropertyFactory(this));
			base.AddPropertyProvider(new ModePropertyFactory(this));

			Type resourceType = typeof(Resource);

			#region connections

			var connection_para = new ToConfigurationProperty<bool>[4];
			var para_conn_id = new ToConfigurationProperty<ushort>[4];
			var conf_conn_id = new ToConfigurationProperty<ushort>[4];
			for (int c = 0; c < 4; c++)
			{
				AddConnection(c + 1, connection_panels[c], is_plc, resourceType, out connection_para[c], out para_conn_id[c], out conf_conn_id[c]);
			}

			// Each ID is checked against the IDs of the same kind of the three other connections.
			for (int c = 0; c < 4; c++)
			{
				var radio = connection_para[c];
				var para_id = para_conn_id[c];
				var conf_id = conf_conn_id[c];
				var para_others = new ToConfigurationProperty<ushort>[3];
				var conf_others = new ToConfigurationProperty<ushort>[3];
				for (int o = 0, k = 0; o < 4; o++)
				{
					if (o == c)
						continue;
					para_others[k] = para_conn_id[o];
					conf_others[k] = conf_conn_id[o];
					k++;
				}
				para_id.ErrorInfoCalculator = () => id_check_para(para_id, para_others, radio);
				conf_id.ErrorInfoCalculator = () => id_check_conf(conf_id, conf_others, radio);
				foreach (var other in para_others)
					para_id.CreateCalcDepTo(other).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
				foreach (var other in conf_others)
					conf_id.CreateCalcDepTo(other).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			}

			#endregion

			#region general

			// The holding-register offset and the windows of the process image the server maps.
			var hr_offset = AddAddress("HR_START_OFFSET", "TTC_HR_off", resourceType);
			var qb_start = AddAddress("QB_Start", "TTC_QB_start", resourceType);
			var qb_count = AddAddress("QB_Count", "TTC_QB_count", resourceType);
			var qb_read_start = AddAddress("QB_Read_Start", "TTC_QBR_start", resourceType);
			var qb_read_count = AddAddress("QB_Read_Count", "TTC_QBR_count", resourceType);
			var ib_read_start = AddAddress("IB_Read_Start", "TTC_IBR_start", resourceType);
			var ib_read_count = AddAddress("IB_Read_Count", "TTC_IBR_count", resourceType);

			// A window is start plus count bytes; its last byte must stay within the 16-bit
			// address range.
			qb_count.CreateCalcDepTo(qb_start).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			qb_count.ErrorInfoCalculator = () => last_address_error(qb_start, qb_count, "last_address_QB_error");
			qb_read_count.CreateCalcDepTo(qb_read_start).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			qb_read_count.ErrorInfoCalculator = () => last_address_error(qb_read_start, qb_read_count, "last_address_QB_error");
			ib_read_count.CreateCalcDepTo(ib_read_start).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			ib_read_count.ErrorInfoCalculator = () => last_address_error(ib_read_start, ib_read_count, "last_address_IB_error");

			// The timeouts and the retry count are stored as entered, as on the client block.
			var blocked_proc_timeout = new ToConfigurationProperty<float>("Blocked_Proc_Timeout", this)
			{
				DisplayName = new MultiLanguageString("Blocked_Proc_Timeout", resourceType)
			};
			base.AddPublicProperty(blocked_proc_timeout);

			var rcv_timeout = new ToConfigurationProperty<float>("RCV_TIMEOUT", this)
			{
				DisplayName = new MultiLanguageString("recv_timeout", resourceType)
			};
			base.AddPublicProperty(rcv_timeout);

			var retries = new ToConfigurationProperty<byte>("Retries", this);
			retries.DisplayName = new MultiLanguageString("retries", resourceType);
			base.AddPublicProperty(retries);

			#endregion

			#region data areas

			dt_arr = new ToConfigurationProperty<ushort>[8];
			start_arr = new ToConfigurationProperty<int>[8];
			end_arr = new ToConfigurationProperty<int>[8];
			var int_db_number = new ToConfigurationProperty<int>[8];
			for (int i = 0; i < 8; i++)
			{
				AddDataArea(i, resourceType, out dt_arr[i], out start_arr[i], out end_arr[i], out int_db_number[i]);
			}

			for (int i = 0; i < 8; i++)
			{
				int area = i;
				var operatingMode = dt_arr[i];
				var int_start = start_arr[i];
				var int_end = end_arr[i];
				var int_db = int_db_number[i];

				operatingMode.ErrorInfoCalculator = () => data_type_error(operatingMode);
				int_start.ErrorInfoCalculator = () => start_below_zero(int_start);
				// The length is checked first; the overlap with the other areas comes last.
				int_end.ErrorInfoCalculator = () => length_error(int_end) ?? area_check(dt_arr, start_arr, end_arr, area);
				int_db.ErrorInfoCalculator = () => db_number_error(operatingMode, int_db, int_db_number);

				// Any change of another area may add or remove an overlap or a shared data block.
				for (int j = 0; j < 8; j++)
				{
					int_end.CreateCalcDepTo(dt_arr[j]).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
					int_end.CreateCalcDepTo(start_arr[j]).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
					if (j != i)
					{
						int_end.CreateCalcDepTo(end_arr[j]).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
						int_db.CreateCalcDepTo(int_db_number[j]).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
					}
				}
				int_db.CreateCalcDepTo(operatingMode).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			}

			#endregion

			// Start runs last so that every property, dependency and calculator is registered
			// before the framework begins evaluating them.
			base.Start();
		}

		/// <summary>
		/// Adds the properties of Connection[n]: the mode radio button, interface ID and ID of both
		/// modes, the remote address with its four volatile octet mirrors, and both ports.
		/// </summary>
		private void AddConnection(int n, string panel, bool is_plc, Type resourceType, out ToConfigurationProperty<bool> connection_para, out ToConfigurationProperty<ushort> para_conn_id, out ToConfigurationProperty<ushort> conf_conn_id)
		{
			string ip_v4 = "Connection[" + n + "].CONNECT_IP_v4.";
			string configured = "Connection[" + n + "].CONNECT_Configured.";

			// false selects "rb_para" (own address, ports and ID), true selects "rb_config".
			var radio = new ToConfigurationProperty<bool>(ip_v4 + "ActiveEstablished", this)
			{
				DisplayName = new MultiLanguageString("rb_para", resourceType),
				EnumerationData = new EnumPropertyData(
					new Dictionary<IConvertible, string>
					{
						{ false, "rb_para" },
						{ true, "rb_config" }
					}, typeof(Resource))
			};
			// When no value is stored yet, the parameter side is selected by default.
			radio.ValueCalculator = () => ((MultiValueProperty)radio).HasValue ? radio.Value : false;
			radio.EnableCalculator = () => is_plc;
			base.AddPublicProperty(radio);
			connection_para = radio;
			Func<bool> para = () => radio.HasValue && !radio.Value;
			Func<bool> conf = () => radio.HasValue && radio.Value;

			// Interface IDs: 0x40 on the selected side, 0 on the other.
			var para_iid = new ToConfigurationProperty<ushort>(ip_v4 + "InterfaceId", this)
			{
				DisplayName = new MultiLanguageString("label_InterfaceId_para", resourceType),
				ToolTip = new ToolTip(new MultiLanguageString("TTC_interface_id", resourceType), null)
			};
			para_iid.CreateCalcDepTo(radio).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
			para_iid.EnableCalculator = para;
			para_iid.ValueCalculator = () => para() ? (ushort)0x40 : (ushort)0x0;
			base.CompileProperties.Add(ip_v4 + "InterfaceId");
			base.AddPublicProperty(para_iid);

			var conf_iid = new ToConfigurationProperty<ushort>(configured + "InterfaceId", this)
			{
				DisplayName = new MultiLanguageString("label_InterfaceId_config", resourceType),
				ToolTip = new ToolTip(new MultiLanguageString("TTC_interface_id", resourceType), null)
			};
			conf_iid.CreateCalcDepTo(radio).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
			conf_iid.EnableCalculator = () => conf() && is_plc;
			conf_iid.ValueCalculator = () => conf() ? (ushort)0x40 : (ushort)0x0;
			base.CompileProperties.Add(configured + "InterfaceId");
			base.AddPublicProperty(conf_iid);

			// IDs: the parameterised ID defaults to n, the configured one to 256 + n - 1.
			para_conn_id = new ToConfigurationProperty<ushort>(ip_v4 + "ID", this)
			{
				DisplayName = new MultiLanguageString("label_ID_para", resourceType),
				ToolTip = new ToolTip(new MultiLanguageString("TTC_id", resourceType), null)
			};
			para_conn_id.CreateCalcDepTo(radio).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
			para_conn_id.EnableCalculator = para;
			para_conn_id.ValueCalculator = () => para() ? (ushort)n : (ushort)0x0;
			base.CompileProperties.Add(ip_v4 + "ID");
			base.AddPublicProperty(para_conn_id);

			conf_conn_id = new ToConfigurationProperty<ushort>(configured + "ID", this)
			{
				DisplayName = new MultiLanguageString("label_ID_config", resourceType),
				ToolTip = new ToolTip(new MultiLanguageString("TTC_id", resourceType), null)
			};
			conf_conn_id.CreateCalcDepTo(radio).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
			conf_conn_id.EnableCalculator = () => conf() && is_plc;
			conf_conn_id.ValueCalculator = () => conf() ? (ushort)(0x100 + n - 1) : (ushort)0x0;
			base.CompileProperties.Add(configured + "ID");
			base.AddPublicProperty(conf_conn_id);

			// Remote address: stored byte octets and volatile short mirrors that the view shows,
			// so that an out-of-range entry can be held and reported.
			for (int octet = 1; octet <= 4; octet++)
			{
				int index = octet;
				var ip = new ToConfigurationProperty<byte>(ip_v4 + "RemoteAddress.ADDR[" + octet + "]", this);
				if (octet == 1)
					ip.DisplayName = new MultiLanguageString("label_ip", resourceType);
				base.AddPublicProperty(ip);

				string mirror = "short_ip_" + octet + "_" + panel;
				var short_ip = ToConfigurationProperty<short>.CreateVolatile(mirror, this);
				short_ip.DisplayName = ip_v4 + "RemoteAddress.ADDR[" + octet + "]";
				short_ip.ToolTip = new ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
				base.AddPublicProperty(short_ip);
				base.CompileProperties.Add(mirror);

				short_ip.CreateCalcDepTo(ip).AddReason(TFPPs.Value, TFPPs.Value);
				short_ip.ValueCalculator = () => ip.HasValue ? (short)ip.Value : (short)0x0;
				// A short outside 0..255 is not truncated into a byte; it stores 0 instead.
				ip.CreateCalcDepTo(short_ip).AddReason(TFPPs.Value, TFPPs.Value);
				ip.ValueCalculator = () => short_ip.HasValue && short_ip.Value >= 0 && short_ip.Value <= 255 ? (byte)short_ip.Value : (byte)0x0;

				short_ip.CreateCalcDepTo(radio).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
				short_ip.EnableCalculator = para;
				// Each octet must be 0..255; 0.0.0.0 accepts any client, otherwise the first octet
				// must be 1..255.
				short_ip.ErrorInfoCalculator = () =>
				{
					if (!short_ip.HasValue || !para())
						return null;
					if (index == 1 && short_ip.Value == 0 && AnyOctetSet(ip_v4))
						return new RolloutInfo(new MultiLanguageString("ip_1_error", typeof(Resource)), ErrorState.ERROR);
					if (short_ip.Value < 0 || short_ip.Value > 255)
						return new RolloutInfo(new MultiLanguageString("ip_0_error", typeof(Resource)), ErrorState.ERROR);
					return null;
				};
			}

			// Ports: the server listens on its local port, 502 by default; the remote port 0
			// accepts any partner port.
			var rem_port = new ToConfigurationProperty<ushort>(ip_v4 + "RemotePort", this)
			{
				DisplayName = new MultiLanguageString("label_rem_port", resourceType),
				ToolTip = new ToolTip(new MultiLanguageString("TTC_rem_port", resourceType), null)
			};
			rem_port.CreateCalcDepTo(radio).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
			rem_port.EnableCalculator = para;
			rem_port.ErrorInfoCalculator = () =>
			{
				if (rem_port.HasValue && para() && rem_port.Value > 49151)
					return new RolloutInfo(new MultiLanguageString("port_0_error", resourceType), ErrorState.ERROR);
				return null;
			};
			rem_port.ValueCalculator = () => (ushort)0x0;
			base.AddPublicProperty(rem_port);

			var loc_port = new ToConfigurationProperty<ushort>(ip_v4 + "LocalPort", this)
			{
				DisplayName = new MultiLanguageString("label_loc_port", resourceType),
				ToolTip = new ToolTip(new MultiLanguageString("TTC_loc_port", resourceType), null)
			};
			loc_port.CreateCalcDepTo(radio).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
			loc_port.EnableCalculator = para;
			loc_port.ErrorInfoCalculator = () =>
			{
				if (loc_port.HasValue && para() && (loc_port.Value > 49151 || loc_port.Value < 1))
					return new RolloutInfo(new MultiLanguageString("port_1_error", resourceType), ErrorState.ERROR);
				return null;
			};
			loc_port.ValueCalculator = () => para() ? (ushort)0x1F6 : (ushort)0x0; //502
			base.AddPublicProperty(loc_port);
			base.CompileProperties.Add(ip_v4 + "RemotePort");
			base.CompileProperties.Add(ip_v4 + "LocalPort");
		}

		/// <summary>
		/// True when an octet of the remote address under the path is not 0.
		/// </summary>
		private bool AnyOctetSet(string ip_v4)
		{
			for (int octet = 1; octet <= 4; octet++)
			{
				var ip = GetPublicProperty(ip_v4 + "RemoteAddress.ADDR[" + octet + "]") as ToConfigurationProperty<byte>;
				if (ip != null && ip.HasValue && ip.Value != 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Adds one stored address or count of the General page, labelled by its own key.
		/// </summary>
		private ToConfigurationProperty<ushort> AddAddress(string name, string toolTip, Type resourceType)
		{
			var property = new ToConfigurationProperty<ushort>(name, this)
			{
				DisplayName = new MultiLanguageString(name, resourceType),
				ToolTip = new ToolTip(new MultiLanguageString(toolTip, resourceType), null)
			};
			base.AddPublicProperty(property);
			base.CompileProperties.Add(name);
			return property;
		}

		/// <summary>
		/// Adds data area i (0-based): the stored type, start, length and data block number, each
		/// with the volatile mirror the DataAreas page binds to (OperatingMode_n, int_start_n,
		/// int_end_n holding the length, int_db_number_n).
		/// </summary>
		private void AddDataArea(int i, Type resourceType, out ToConfigurationProperty<ushort> operatingMode, out ToConfigurationProperty<int> int_start, out ToConfigurationProperty<int> int_end, out ToConfigurationProperty<int> int_db)
		{
			string n = (i + 1).ToString();

			var data_type = new ToConfigurationProperty<ushort>("data_type_" + n, this);
			AddPublicProperty(data_type);
			var mode = ToConfigurationProperty<ushort>.CreateVolatile("OperatingMode_" + n, this);
			AddPublicProperty(mode);
			mode.DisplayName = new MultiLanguageString("data_type", resourceType) + " " + n;
			mode.ToolTip = new ToolTip(new MultiLanguageString("TTC_data_type", resourceType));
			mode.EnumerationData = new EnumPropertyData(
				new Dictionary<IConvertible, string>() { { (ushort)0, "OperatingModeUnused" }, { (ushort)1, "OperatingModeCoils" }, { (ushort)2, "OperatingModeInputs" }, { (ushort)3, "OperatingModeHoldingRegister" }, { (ushort)4, "OperatingModeInputRegister" } },
				resourceType);
			mode.CreateCalcDepTo(data_type).AddReason(TFPPs.Value, TFPPs.Value).AddPathExclude(mode);
			mode.ValueCalculator = () => data_type.HasValue ? data_type.Value : (ushort)0;
			mode.CreateCalcDepTo(mode).AddReason(TFPPs.Value, TFPPs.Text);
			data_type.CreateCalcDepTo(mode).AddReason(TFPPs.Value, TFPPs.Value);
			data_type.ValueCalculator = () => mode.HasValue ? mode.Value : (ushort)0;
			this.CompileProperties.Add("OperatingMode_" + n);
			operatingMode = mode;

			var start = new ToConfigurationProperty<ushort>("start_" + n, this);
			AddPublicProperty(start);
			var mirror_start = ToConfigurationProperty<int>.CreateVolatile("int_start_" + n, this);
			AddPublicProperty(mirror_start);
			mirror_start.DisplayName = "start_" + n;
			mirror_start.ToolTip = new ToolTip(new MultiLanguageString("TTC_start", resourceType));
			LinkMirror(start, mirror_start);
			this.CompileProperties.Add("int_start_" + n);
			int_start = mirror_start;

			var length = new ToConfigurationProperty<ushort>("length_" + n, this);
			AddPublicProperty(length);
			var mirror_length = ToConfigurationProperty<int>.CreateVolatile("int_end_" + n, this);
			AddPublicProperty(mirror_length);
			mirror_length.DisplayName = "length_" + n;
			mirror_length.ToolTip = new ToolTip(new MultiLanguageString("TTC_length", resourceType));
			LinkMirror(length, mirror_length);
			this.CompileProperties.Add("int_end_" + n);
			int_end = mirror_length;

			var db = new ToConfigurationProperty<ushort>("db_" + n, this);
			AddPublicProperty(db);
			var mirror_db = ToConfigurationProperty<int>.CreateVolatile("int_db_number_" + n, this);
			AddPublicProperty(mirror_db);
			mirror_db.DisplayName = "db_" + n;
			mirror_db.ToolTip = new ToolTip(new MultiLanguageString("TTC_db", resourceType));
			LinkMirror(db, mirror_db);
			this.CompileProperties.Add("int_db_number_" + n);
			int_db = mirror_db;
		}

		/// <summary>
		/// Keeps a stored ushort and its volatile int mirror in step in both directions; a mirror
		/// value outside 0..65535 stores 0, and an unset value reads as 0.
		/// </summary>
		private static void LinkMirror(ToConfigurationProperty<ushort> stored, ToConfigurationProperty<int> mirror)
		{
			stored.CreateCalcDepTo(mirror).AddReason(TFPPs.Value, TFPPs.Value);
			stored.ValueCalculator = () => mirror.HasValue && mirror.Value >= 0 && mirror.Value <= 65535 ? (ushort)mirror.Value : (ushort)0;
			mirror.CreateCalcDepTo(stored).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Text);
			mirror.ValueCalculator = () => stored.HasValue ? (int)stored.Value : 0;
		}

		/// <summary>
		/// The last byte of a window, start + count - 1, must not pass the last 16-bit address.
		/// </summary>
		private static RolloutInfo last_address_error(ToConfigurationProperty<ushort> start, ToConfigurationProperty<ushort> count, string key)
		{
			if (start.HasValue && count.HasValue && count.Value > 0 && start.Value + count.Value - 1 > 0xFFFF)
				return new RolloutInfo(new MultiLanguageString(key, typeof(Resource)), ErrorState.ERROR);
			return null;
		}

		/// <summary>
		/// Parameterised IDs: 1..4095 while the parameter side is chosen, and no two connections
		/// may use the same nonzero ID.
		/// </summary>
		private static RolloutInfo id_check_para(ToConfigurationProperty<ushort> id, ToConfigurationProperty<ushort>[] others, ToConfigurationProperty<bool> radio)
		{
			if (!id.HasValue || !radio.HasValue)
				return null;
			if (!radio.Value && (id.Value > 4095 || id.Value < 1))
				return new RolloutInfo(new MultiLanguageString("id_1_error", typeof(Resource)), ErrorState.ERROR);
			return id_in_use(id, others);
		}

		/// <summary>
		/// Configured IDs: 0 or 256..4095 while the configuration side is chosen, and no two
		/// connections may use the same nonzero ID.
		/// </summary>
		private static RolloutInfo id_check_conf(ToConfigurationProperty<ushort> id, ToConfigurationProperty<ushort>[] others, ToConfigurationProperty<bool> radio)
		{
			if (!id.HasValue || !radio.HasValue)
				return null;
			if (radio.Value && (id.Value > 4095 || (id.Value < 256 && id.Value != 0)))
				return new RolloutInfo(new MultiLanguageString("id_256_error", typeof(Resource)), ErrorState.ERROR);
			return id_in_use(id, others);
		}

		private static RolloutInfo id_in_use(ToConfigurationProperty<ushort> id, ToConfigurationProperty<ushort>[] others)
		{
			if (id.Value == 0)
				return null;
			foreach (var other in others)
			{
				if (other.HasValue && other.Value == id.Value)
					return new RolloutInfo(new MultiLanguageString("id_inuse_error", typeof(Resource)), ErrorState.ERROR);
			}
			return null;
		}

		/// <summary>
		/// Accepts the types 0..4 (unused, coils, inputs, holding register, input register).
		/// </summary>
		private static RolloutInfo data_type_error(ToConfigurationProperty<ushort> data_type)
		{
			if (data_type.HasValue && data_type.Value > 4)
				return new RolloutInfo(new MultiLanguageString("data_type_error", typeof(Resource)), ErrorState.ERROR);
			return null;
		}

		private static RolloutInfo start_below_zero(ToConfigurationProperty<int> start)
		{
			if (start.HasValue && (start.Value < 0 || start.Value > 65535))
				return new RolloutInfo(new MultiLanguageString("start_error", typeof(Resource)), ErrorState.ERROR);
			return null;
		}

		private static RolloutInfo length_error(ToConfigurationProperty<int> length)
		{
			if (length.HasValue && (length.Value < 0 || length.Value > 65535))
				return new RolloutInfo(new MultiLanguageString("length_error", typeof(Resource)), ErrorState.ERROR);
			return null;
		}

		/// <summary>
		/// A used area needs a data block number of at least 1, and no other area may name the same
		/// nonzero data block.
		/// </summary>
		private static RolloutInfo db_number_error(ToConfigurationProperty<ushort> data_type, ToConfigurationProperty<int> db, ToConfigurationProperty<int>[] all)
		{
			if (!db.HasValue || !data_type.HasValue || data_type.Value == 0)
				return null;
			if (db.Value < 1 || db.Value > 65535)
				return new RolloutInfo(new MultiLanguageString("db_error", typeof(Resource)), ErrorState.ERROR);
			foreach (var other in all)
			{
				if (other != db && other.HasValue && other.Value == db.Value)
					return new RolloutInfo(new MultiLanguageString("same_db_error", typeof(Resource)), ErrorState.ERROR);
			}
			return null;
		}
	}
}
