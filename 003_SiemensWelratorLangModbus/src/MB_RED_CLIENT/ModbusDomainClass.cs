using RolloutInfo = Siemens.Welrator.Tech.Framework.Property.RolloutInfo;
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.Framework.Property.Factories;
using Siemens.Welrator.Tech.Framework.SPL;
using Siemens.Welrator.Tech.Framework.UI;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame;



namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
	/// <summary>
	/// Domain object with one real job: its constructor defines every property, dependency and
	/// calculator. Afterwards the only behaviour is answering GetService and holding the core
	/// object it was built from.
	/// </summary>
	class ModbusDomainClass : DomainClass, IBusinessLogicObject, IServiceProvider
	{

		/// <summary>
		/// The base class receives a fixed name, the working context from the core object's
		/// context, and an SplModelPropertyProvider over the same core object. The cast to IDlc
		/// throws InvalidCastException if the context is any other type. The body stores the core
		/// object, records whether Is1500PLC is true, and adds the label and mode property
		/// factories. It then builds the radio buttons, interface IDs, connection IDs, IP octets,
		/// ports, unit ID, timeouts and retries in that order, and calls Start last. The order
		/// matters because later sections capture variables created in earlier ones, for example
		/// the mode flags.
		/// </summary>
		public ModbusDomainClass(ICoreObject coreObject) : base("ModbusDomainClass", ((IDlc)coreObject.Context).WorkingContext, new SplModelPropertyProvider(coreObject), false)
		{
			// Core Object
			this.CoreObject = coreObject; 

			// check whether the plc is a 1200 or 1500
            bool is_plc = Siemens.Welrator.PlcLanguages.BlockLogic.IecplUtilities.Is1500PLC(coreObject);

			//add label provider
			base.AddPropertyProvider(new LabelPropertyFactory(this));

			//add mode prpperty provider
			base.AddPropertyProvider(new ModePropertyFactory(this));

			// Every MultiLanguageString in the constructor resolves its key against this resource
			// type. The delegate fields further down use typeof(Resource) directly, which is the
			// same type.
			Type resourceType = typeof(Resource);

            #region Radio button
            // Mode selector for connection 1, stored at the ActiveEstablished path. The
            // enumeration data shows false as rb_config and true as rb_para. Throughout this
            // class, true enables the CONNECT_IP_v4 (parameter) fields and false enables the
            // CONNECT_Configured fields of the same connection.
            var connection_para1 = new ToConfigurationProperty<bool>(
                "Connection[1].CONNECT_IP_v4.ActiveEstablished", this)
            {
                DisplayName = new MultiLanguageString("rb_para", resourceType),
                EnumerationData = new EnumPropertyData(
                    new Dictionary<IConvertible, string>
                    {
                         { false, "rb_config" },
                         { true, "rb_para" }
                    }, typeof(Resource))
            };
            // Returns the stored flag when one is set and otherwise true, so a connection with no
            // stored choice starts in parameter mode. For a fresh block the chain runs like this:
            // flag true, parameter interface ID 0x40, parameter ID 1, remote port 502, and the IP
            // and port fields enabled.
            connection_para1.ValueCalculator = () => ((MultiValueProperty)connection_para1).HasValue ? connection_para1.Value : true;
            // is_plc was captured once when the constructor ran and is never re-read, so the
            // selector is editable only if Is1500PLC was true at construction. On any other PLC
            // the selector cannot be changed. Every configured-mode ID field also requires is_plc
            // to be enabled, so none of them can be edited there.
            connection_para1.EnableCalculator = () => is_plc;

			// The selector is registered only after its calculators are assigned. Connections 2, 3
			// and 4 repeat the same block below with their own path index and variable, so a
			// change here should be mirrored in all four.
			base.AddPublicProperty(connection_para1);

            // Connection 2 mode selector, identical to connection 1 apart from the path index and
            // the variable captured by its calculators.
            var connection_para2 = new ToConfigurationProperty<bool>(
                "Connection[2].CONNECT_IP_v4.ActiveEstablished", this)
            {
                DisplayName = new MultiLanguageString("rb_para", resourceType),
                EnumerationData = new EnumPropertyData(
                    new Dictionary<IConvertible, string>
                    {
                         { false, "rb_config" },
                         { true, "rb_para" }
                    }, typeof(Resource))
            };
            connection_para2.ValueCalculator = () => ((MultiValueProperty)connection_para2).HasValue ? connection_para2.Value : true;
            connection_para2.EnableCalculator = () => is_plc;

			base.AddPublicProperty(connection_para2);

            // Connection 3 mode selector, same pattern as connection 1.
            var connection_para3 = new ToConfigurationProperty<bool>(
                "Connection[3].CONNECT_IP_v4.ActiveEstablished", this)
            {
                DisplayName = new MultiLanguageString("rb_para", resourceType),
                EnumerationData = new EnumPropertyData(
                    new Dictionary<IConvertible, string>
                    {
                         { false, "rb_config" },
                         { true, "rb_para" }
                    }, typeof(Resource))
            };
            connection_para3.ValueCalculator = () => ((MultiValueProperty)connection_para3).HasValue ? connection_para3.Value : true;
            connection_para3.EnableCalculator = () => is_plc;

			base.AddPublicProperty(connection_para3);

            // Connection 4 mode selector, same pattern as connection 1.
            var connection_para4 = new ToConfigurationProperty<bool>(
                "Connection[4].CONNECT_IP_v4.ActiveEstablished", this)
            {
                DisplayName = new MultiLanguageString("rb_para", resourceType),
                EnumerationData = new EnumPropertyData(
                    new Dictionary<IConvertible, string>
                    {
                         { false, "rb_config" },
                         { true, "rb_para" }
                    }, typeof(Resource))
            };
            connection_para4.ValueCalculator = () => ((MultiValueProperty)connection_para4).HasValue ? connection_para4.Value : true;
            connection_para4.EnableCalculator = () => is_plc;

			base.AddPublicProperty(connection_para4);

			#endregion

			#region interfaceid

			// Parameter-mode interface ID for connection 1. The dependency maps a change in the
			// value of connection_para1 to recalculation of this field's value, error info and
			// enable state. Switching modes therefore updates the default, the enablement and the
			// error marker together.
			var para_conn_iid_1 = new ToConfigurationProperty<ushort>(
                "Connection[1].CONNECT_IP_v4.InterfaceId", this)
            {
                DisplayName = new MultiLanguageString("label_InterfaceId_para", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_interface_id", resourceType), null)

            };
            para_conn_iid_1.CreateCalcDepTo(connection_para1).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
            para_conn_iid_1.ErrorInfoCalculator = () =>
            {
                if (para_conn_iid_1.HasValue && connection_para1.HasValue)
                {
                    if (para_conn_iid_1.Value > 65535 || para_conn_iid_1.Value < 0)
                    {
                        if (connection_para1.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("iid_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };

			// Editable only when the mode flag is set and true. An unset flag counts as not
			// parameter mode here, even though the selector's own calculator falls back to true.
			para_conn_iid_1.EnableCalculator = () => connection_para1.HasValue && connection_para1.Value;
            // Yields 0x40 in parameter mode and 0 otherwise. Together with the configured-mode
            // twin below, at most one of the pair yields 0x40 for a given flag. Example: with the
            // flag true, the parameter field yields 0x40 and the configured field 0. With the flag
            // unset, both yield 0, because both conditions require HasValue.
            para_conn_iid_1.ValueCalculator = () => { if (!(connection_para1.HasValue && connection_para1.Value)) { return (ushort)(0x0); } return (ushort)(0x40); };
			// The string added to CompileProperties is the same path given to the property's
			// constructor. If either is renamed, the other must change with it, because the two
			// are linked only by this text.
			base.CompileProperties.Add("Connection[1].CONNECT_IP_v4.InterfaceId");
			base.AddPublicProperty(para_conn_iid_1);
            // Configured-mode interface ID for connection 1, at the CONNECT_Configured path. It
            // shares the TTC_interface_id tooltip key with the parameter field but uses the config
            // display label.
            var conf_conn_iid_1 = new ToConfigurationProperty<ushort>(
                "Connection[1].CONNECT_Configured.InterfaceId", this)
            {
                DisplayName = new MultiLanguageString("label_InterfaceId_config", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_interface_id", resourceType), null)

            };
            // Same dependency shape as the parameter-mode field. Value, error info and enable
            // state all follow the mode flag of connection 1.
            conf_conn_iid_1.CreateCalcDepTo(connection_para1).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
            conf_conn_iid_1.ErrorInfoCalculator = () =>
            {
                if (conf_conn_iid_1.HasValue && connection_para1.HasValue)
                {
                    if (conf_conn_iid_1.Value > 65535 || conf_conn_iid_1.Value < 0)
                    {
                        if (!connection_para1.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("iid_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };

			// Requires three things: a stored flag, configured mode, and is_plc. When Is1500PLC
			// was false this field is never enabled.
			conf_conn_iid_1.EnableCalculator = () => connection_para1.HasValue && !connection_para1.Value && is_plc;
            // Yields 0x40 when the flag is set and false, and 0 otherwise. This calculator does
            // not test is_plc. On a PLC where Is1500PLC was false and the flag is false, it still
            // yields 0x40 while the field stays disabled.
            conf_conn_iid_1.ValueCalculator = () => { if (!(connection_para1.HasValue && !connection_para1.Value)) { return (ushort)(0x0); } return (ushort)(0x40); };
			base.CompileProperties.Add("Connection[1].CONNECT_Configured.InterfaceId");
			base.AddPublicProperty(conf_conn_iid_1);

            // Connection 2 parameter-mode interface ID, built like connection 1's.
            var para_conn_iid_2 = new ToConfigurationProperty<ushort>(
                "Connection[2].CONNECT_IP_v4.InterfaceId", this)
            {
                DisplayName = new MultiLanguageString("label_InterfaceId_para", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_interface_id", resourceType), null)

            };
            para_conn_iid_2.CreateCalcDepTo(connection_para2).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
            para_conn_iid_2.ErrorInfoCalculator = () =>
            {
                if (para_conn_iid_2.HasValue && connection_para2.HasValue)
                {
                    if (para_conn_iid_2.Value > 65535 || para_conn_iid_2.Value < 0)
                    {
                        if (connection_para2.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("iid_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };

			// Enabled only in parameter mode of connection 2.
			para_conn_iid_2.EnableCalculator = () => connection_para2.HasValue && connection_para2.Value;
            para_conn_iid_2.ValueCalculator = () => { if (!(connection_para2.HasValue && connection_para2.Value)) { return (ushort)(0x0); } return (ushort)(0x40); };
			base.CompileProperties.Add("Connection[2].CONNECT_IP_v4.InterfaceId");
			base.AddPublicProperty(para_conn_iid_2);
            // Connection 2 configured-mode interface ID.
            var conf_conn_iid_2 = new ToConfigurationProperty<ushort>(
                "Connection[2].CONNECT_Configured.InterfaceId", this)
            {
                DisplayName = new MultiLanguageString("label_InterfaceId_config", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_interface_id", resourceType), null)

            };
            conf_conn_iid_2.CreateCalcDepTo(connection_para2).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
            conf_conn_iid_2.ErrorInfoCalculator = () =>
            {
                if (conf_conn_iid_2.HasValue && connection_para2.HasValue)
                {
                    if (conf_conn_iid_2.Value > 65535 || conf_conn_iid_2.Value < 0)
                    {
                        if (!connection_para2.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("iid_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };

			// Enabled only in configured mode and only when is_plc is true.
			conf_conn_iid_2.EnableCalculator = () => connection_para2.HasValue && !connection_para2.Value && is_plc;
            // Unlike the configured interface IDs of connections 1, 3 and 4, this calculator also
            // requires is_plc. So on a PLC where Is1500PLC was false it yields 0 even when
            // connection 2 is in configured mode.
            conf_conn_iid_2.ValueCalculator = () => { if (connection_para2.HasValue && !connection_para2.Value && is_plc) { return (ushort)(0x40); } return (ushort)(0x0); };
			base.CompileProperties.Add("Connection[2].CONNECT_Configured.InterfaceId");
			base.AddPublicProperty(conf_conn_iid_2);

            // Connection 3 parameter-mode interface ID, same pattern as connection 1.
            var para_conn_iid_3 = new ToConfigurationProperty<ushort>(
                "Connection[3].CONNECT_IP_v4.InterfaceId", this)
            {
                DisplayName = new MultiLanguageString("label_InterfaceId_para", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_interface_id", resourceType), null)

            };
            para_conn_iid_3.CreateCalcDepTo(connection_para3).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
            para_conn_iid_3.ErrorInfoCalculator = () =>
            {
                if (para_conn_iid_3.HasValue && connection_para3.HasValue)
                {
                    if (para_conn_iid_3.Value > 65535 || para_conn_iid_3.Value < 0)
                    {
                        if (connection_para3.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("iid_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };

			para_conn_iid_3.EnableCalculator = () => connection_para3.HasValue && connection_para3.Value;
            para_conn_iid_3.ValueCalculator = () => { if (!(connection_para3.HasValue && connection_para3.Value)) { return (ushort)(0x0); } return (ushort)(0x40); };
			base.CompileProperties.Add("Connection[3].CONNECT_IP_v4.InterfaceId");
			base.AddPublicProperty(para_conn_iid_3);
            // Connection 3 configured-mode interface ID, same pattern as connection 1.
            var conf_conn_iid_3 = new ToConfigurationProperty<ushort>(
                "Connection[3].CONNECT_Configured.InterfaceId", this)
            {
                DisplayName = new MultiLanguageString("label_InterfaceId_config", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_interface_id", resourceType), null)

            };
            conf_conn_iid_3.CreateCalcDepTo(connection_para3).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
            conf_conn_iid_3.ErrorInfoCalculator = () =>
            {
                if (conf_conn_iid_3.HasValue && connection_para3.HasValue)
                {
                    if (conf_conn_iid_3.Value > 65535 || conf_conn_iid_3.Value < 0)
                    {
                        if (!connection_para3.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("iid_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };

			conf_conn_iid_3.EnableCalculator = () => connection_para3.HasValue && !connection_para3.Value && is_plc;
            // Yields 0x40 only in configured mode and ignores is_plc, matching connection 1 rather
            // than connection 2.
            conf_conn_iid_3.ValueCalculator = () => { if (!(connection_para3.HasValue && !connection_para3.Value)) { return (ushort)(0x0); } return (ushort)(0x40); };
			base.CompileProperties.Add("Connection[3].CONNECT_Configured.InterfaceId");
			base.AddPublicProperty(conf_conn_iid_3);

            // Connection 4 parameter-mode interface ID, same pattern as connection 1.
            var para_conn_iid_4 = new ToConfigurationProperty<ushort>(
                "Connection[4].CONNECT_IP_v4.InterfaceId", this)
            {
                DisplayName = new MultiLanguageString("label_InterfaceId_para", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_interface_id", resourceType), null)

            };
            para_conn_iid_4.CreateCalcDepTo(connection_para4).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
            para_conn_iid_4.ErrorInfoCalculator = () =>
            {
                if (para_conn_iid_4.HasValue && connection_para4.HasValue)
                {
                    if (para_conn_iid_4.Value > 65535 || para_conn_iid_4.Value < 0)
                    {
                        if (connection_para4.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("iid_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };

			para_conn_iid_4.EnableCalculator = () => connection_para4.HasValue && connection_para4.Value;
            para_conn_iid_4.ValueCalculator = () => { if (!(connection_para4.HasValue && connection_para4.Value)) { return (ushort)(0x0); } return (ushort)(0x40); };
			base.CompileProperties.Add("Connection[4].CONNECT_IP_v4.InterfaceId");
			base.AddPublicProperty(para_conn_iid_4);
            // Connection 4 configured-mode interface ID.
            var conf_conn_iid_4 = new ToConfigurationProperty<ushort>(
                "Connection[4].CONNECT_Configured.InterfaceId", this)
            {
                DisplayName = new MultiLanguageString("label_InterfaceId_config", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_interface_id", resourceType), null)

            };
            conf_conn_iid_4.CreateCalcDepTo(connection_para4).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);
            conf_conn_iid_4.ErrorInfoCalculator = () =>
            {
                if (conf_conn_iid_4.HasValue && connection_para4.HasValue)
                {
                    if (conf_conn_iid_4.Value > 65535 || conf_conn_iid_4.Value < 0)
                    {
                        if (connection_para4.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("iid_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };

			// Enablement follows the same rule as the other configured interface IDs: configured
			// mode plus is_plc.
			conf_conn_iid_4.EnableCalculator = () => connection_para4.HasValue && !connection_para4.Value && is_plc;
            conf_conn_iid_4.ValueCalculator = () => { if (!(connection_para4.HasValue && !connection_para4.Value)) { return (ushort)(0x0); } return (ushort)(0x40); };
			base.CompileProperties.Add("Connection[4].CONNECT_Configured.InterfaceId");
			base.AddPublicProperty(conf_conn_iid_4);

			#endregion

			#region ID

			// Parameter-mode connection ID for connection 1. Its dependency on the mode flag
			// refreshes only value and enable state, not error info. The error calculator is not
			// attached here: it compares against the other three connections' IDs, so it is
			// assigned only after all eight ID properties exist.
			var para_conn_id_1 = new ToConfigurationProperty<ushort>(
                "Connection[1].CONNECT_IP_v4.ID", this)
            {
                DisplayName = new MultiLanguageString("label_ID_para", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_id", resourceType), null)

            };
            para_conn_id_1.CreateCalcDepTo(connection_para1).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Enable);

			// Editable only when connection 1 is in parameter mode.
			para_conn_id_1.EnableCalculator = () => connection_para1.HasValue && connection_para1.Value;
            // Yields 1 in parameter mode and 0 otherwise. Every connection's parameter ID uses the
            // same default. If two connections in parameter mode both keep the computed 1, each
            // duplicate check finds the other's 1 and reports id_inuse_error until one of them is
            // changed.
            para_conn_id_1.ValueCalculator = () => { if (!(connection_para1.HasValue && connection_para1.Value)) { return (ushort)(0x0); } return (ushort)(0x1); }; //1
			base.CompileProperties.Add("Connection[1].CONNECT_IP_v4.ID");
			base.AddPublicProperty(para_conn_id_1);
            // Configured-mode connection ID for connection 1. It uses the same label and tooltip
            // keys as the parameter-mode ID.
            var conf_conn_id_1 = new ToConfigurationProperty<ushort>(
                "Connection[1].CONNECT_Configured.ID", this)
            {
                DisplayName = new MultiLanguageString("label_ID_para", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_id", resourceType), null)

            };
            conf_conn_id_1.CreateCalcDepTo(connection_para1).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Enable);

			// Requires configured mode and is_plc, like the configured interface IDs.
			conf_conn_id_1.EnableCalculator = () => connection_para1.HasValue && !connection_para1.Value && is_plc;
            // Yields 256 in configured mode and 0 otherwise. Apart from 0, 256 is the smallest
            // value id_check_256 accepts without raising id_256_error.
            conf_conn_id_1.ValueCalculator = () => { if (!(connection_para1.HasValue && !connection_para1.Value)) { return (ushort)(0x0); } return (ushort)(0x100); }; //256
			base.CompileProperties.Add("Connection[1].CONNECT_Configured.ID");
			base.AddPublicProperty(conf_conn_id_1);

            // Connection 2 parameter-mode ID, defaulting to 1 in parameter mode like connection 1.
            var para_conn_id_2 = new ToConfigurationProperty<ushort>(
                "Connection[2].CONNECT_IP_v4.ID", this)
            {
                DisplayName = new MultiLanguageString("label_ID_para", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_id", resourceType), null)

            };
            para_conn_id_2.CreateCalcDepTo(connection_para2).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Enable);

			para_conn_id_2.EnableCalculator = () => connection_para2.HasValue && connection_para2.Value;
            para_conn_id_2.ValueCalculator = () => { if (!(connection_para2.HasValue && connection_para2.Value)) { return (ushort)(0x0); } return (ushort)(0x1); }; //1
			base.CompileProperties.Add("Connection[2].CONNECT_IP_v4.ID");
			base.AddPublicProperty(para_conn_id_2);
            // Connection 2 configured-mode ID, defaulting to 256 in configured mode.
            var conf_conn_id_2 = new ToConfigurationProperty<ushort>(
                "Connection[2].CONNECT_Configured.ID", this)
            {
                DisplayName = new MultiLanguageString("label_ID_para", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_id", resourceType), null)

            };
            conf_conn_id_2.CreateCalcDepTo(connection_para2).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Enable);

			conf_conn_id_2.EnableCalculator = () => connection_para2.HasValue && !connection_para2.Value && is_plc;
            conf_conn_id_2.ValueCalculator = () => { if (!(connection_para2.HasValue && !connection_para2.Value)) { return (ushort)(0x0); } return (ushort)(0x100); }; //256
			base.CompileProperties.Add("Connection[2].CONNECT_Configured.ID");
			base.AddPublicProperty(conf_conn_id_2);

            // Connection 3 parameter-mode ID.
            var para_conn_id_3 = new ToConfigurationProperty<ushort>(
                "Connection[3].CONNECT_IP_v4.ID", this)
            {
                DisplayName = new MultiLanguageString("label_ID_para", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_id", resourceType), null)

            };
            para_conn_id_3.CreateCalcDepTo(connection_para3).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Enable);

			para_conn_id_3.EnableCalculator = () => connection_para3.HasValue && connection_para3.Value;
            para_conn_id_3.ValueCalculator = () => { if (!(connection_para3.HasValue && connection_para3.Value)) { return (ushort)(0x0); } return (ushort)(0x1); }; //1
			base.CompileProperties.Add("Connection[3].CONNECT_IP_v4.ID");
			base.AddPublicProperty(para_conn_id_3);
            // Connection 3 configured-mode ID.
            var conf_conn_id_3 = new ToConfigurationProperty<ushort>(
                "Connection[3].CONNECT_Configured.ID", this)
            {
                DisplayName = new MultiLanguageString("label_ID_para", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_id", resourceType), null)

            };
            conf_conn_id_3.CreateCalcDepTo(connection_para3).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Enable);

			conf_conn_id_3.EnableCalculator = () => connection_para3.HasValue && !connection_para3.Value && is_plc;
            conf_conn_id_3.ValueCalculator = () => { if (!(connection_para3.HasValue && !connection_para3.Value)) { return (ushort)(0x0); } return (ushort)(0x100); }; //256
			base.CompileProperties.Add("Connection[3].CONNECT_Configured.ID");
			base.AddPublicProperty(conf_conn_id_3);

            // Connection 4 parameter-mode ID.
            var para_conn_id_4 = new ToConfigurationProperty<ushort>(
                "Connection[4].CONNECT_IP_v4.ID", this)
            {
                DisplayName = new MultiLanguageString("label_ID_para", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_id", resourceType), null)

            };
            para_conn_id_4.CreateCalcDepTo(connection_para4).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Enable);

			para_conn_id_4.EnableCalculator = () => connection_para4.HasValue && connection_para4.Value;
            para_conn_id_4.ValueCalculator = () => { if (!(connection_para4.HasValue && connection_para4.Value)) { return (ushort)(0x0); } return (ushort)(0x1); }; //1
			base.CompileProperties.Add("Connection[4].CONNECT_IP_v4.ID");
			base.AddPublicProperty(para_conn_id_4);
            // Connection 4 configured-mode ID.
            var conf_conn_id_4 = new ToConfigurationProperty<ushort>(
                "Connection[4].CONNECT_Configured.ID", this)
            {
                DisplayName = new MultiLanguageString("label_ID_para", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_id", resourceType), null)

            };
            conf_conn_id_4.CreateCalcDepTo(connection_para4).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.Enable);

			conf_conn_id_4.EnableCalculator = () => connection_para4.HasValue && !connection_para4.Value && is_plc;
            conf_conn_id_4.ValueCalculator = () => { if (!(connection_para4.HasValue && !connection_para4.Value)) { return (ushort)(0x0); } return (ushort)(0x100); }; //256
			base.CompileProperties.Add("Connection[4].CONNECT_Configured.ID");
			base.AddPublicProperty(conf_conn_id_4);

			// Each ID's error calculator receives four things: the ID being checked, the other
			// three IDs of the same mode in any order, and its own connection's mode flag. All
			// configured-mode IDs use id_check_256. Only IDs of the same mode are compared, so a
			// parameter ID of 300 never collides with a configured ID of 300.
			conf_conn_id_1.ErrorInfoCalculator = () => { return id_check_256(conf_conn_id_1, conf_conn_id_3, conf_conn_id_2, conf_conn_id_4, connection_para1); };
			// Connection 1's parameter ID is validated with id_check_1, which rejects 0 in
			// parameter mode with id_1_error. Connections 2 to 4 use id_check_0, which lets 0
			// pass.
			para_conn_id_1.ErrorInfoCalculator = () => { return id_check_1(para_conn_id_1, para_conn_id_3, para_conn_id_2, para_conn_id_4, connection_para1); };


			// Connection 2 configured ID, compared against the configured IDs of connections 1, 3
			// and 4.
			conf_conn_id_2.ErrorInfoCalculator = () => { return id_check_256(conf_conn_id_2, conf_conn_id_3, conf_conn_id_1, conf_conn_id_4, connection_para2); };
			// With id_check_0, only a value above 4095 raises the range error in parameter mode. A
			// 0 passes both the range check and the duplicate check.
			para_conn_id_2.ErrorInfoCalculator = () => { return id_check_0(para_conn_id_2, para_conn_id_3, para_conn_id_1, para_conn_id_4, connection_para2); };


			// Connection 3 configured ID; the comparison set is the other three configured IDs,
			// passed in a different order.
			conf_conn_id_3.ErrorInfoCalculator = () => { return id_check_256(conf_conn_id_3, conf_conn_id_1, conf_conn_id_2, conf_conn_id_4, connection_para3); };
			// Connection 3 parameter ID, validated with id_check_0.
			para_conn_id_3.ErrorInfoCalculator = () => { return id_check_0(para_conn_id_3, para_conn_id_1, para_conn_id_2, para_conn_id_4, connection_para3); };


			// Connection 4 configured ID, validated with id_check_256.
			conf_conn_id_4.ErrorInfoCalculator = () => { return id_check_256(conf_conn_id_4, conf_conn_id_1, conf_conn_id_2, conf_conn_id_3, connection_para4); };
			// Connection 4 parameter ID, validated with id_check_0.
			para_conn_id_4.ErrorInfoCalculator = () => { return id_check_0(para_conn_id_4, para_conn_id_1, para_conn_id_2, para_conn_id_3, connection_para4); };


			#endregion

            #region IP

            // Stored remote address of connection 1 as four byte properties, ADDR[1] to ADDR[4].
            // Only the first carries the label_ip display name. None of the four byte paths is
            // added to CompileProperties; the short mirrors below are added instead.
            var ip_1_1 = new ToConfigurationProperty<byte>("Connection[1].CONNECT_IP_v4.RemoteAddress.ADDR[1]", this)
            {
                DisplayName = new MultiLanguageString("label_ip", resourceType)
            };
			base.AddPublicProperty(ip_1_1);
            // Second octet as stored in the configuration; users edit it through short_ip_1_2.
            var ip_1_2 = new ToConfigurationProperty<byte>("Connection[1].CONNECT_IP_v4.RemoteAddress.ADDR[2]", this);
			base.AddPublicProperty(ip_1_2);
            var ip_1_3 = new ToConfigurationProperty<byte>("Connection[1].CONNECT_IP_v4.RemoteAddress.ADDR[3]", this);
			base.AddPublicProperty(ip_1_3);
            var ip_1_4 = new ToConfigurationProperty<byte>("Connection[1].CONNECT_IP_v4.RemoteAddress.ADDR[4]", this);
			base.AddPublicProperty(ip_1_4);

            // Volatile short-typed mirror of octet 1, named by the key short_ip_1_0A, with the
            // byte's configuration path as its display name. A short can hold values such as -1 or
            // 300, which lets out-of-range entries reach the range checks in ip_below_zero_1_4 and
            // ip_below_zero_2_3.
            var short_ip_1_1 = ToConfigurationProperty<short>.CreateVolatile("short_ip_1_0A", this);
			short_ip_1_1.DisplayName = "Connection[1].CONNECT_IP_v4.RemoteAddress.ADDR[1]";
			short_ip_1_1.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_1_1);

            // Mirror of octet 2, with the key short_ip_2_0A. Its display name repeats the
            // configuration path of the matching byte.
            var short_ip_1_2 = ToConfigurationProperty<short>.CreateVolatile("short_ip_2_0A", this);
			short_ip_1_2.DisplayName = "Connection[1].CONNECT_IP_v4.RemoteAddress.ADDR[2]";
			short_ip_1_2.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_1_2);

            // Mirror of octet 3, with the key short_ip_3_0A.
            var short_ip_1_3 = ToConfigurationProperty<short>.CreateVolatile("short_ip_3_0A", this);
			short_ip_1_3.DisplayName = "Connection[1].CONNECT_IP_v4.RemoteAddress.ADDR[3]";
			short_ip_1_3.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_1_3);

            // Mirror of octet 4, with the key short_ip_4_0A.
            var short_ip_1_4 = ToConfigurationProperty<short>.CreateVolatile("short_ip_4_0A", this);
			short_ip_1_4.DisplayName = "Connection[1].CONNECT_IP_v4.RemoteAddress.ADDR[4]";
			short_ip_1_4.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_1_4);

			// These keys must match the strings given to CreateVolatile exactly. The suffixes 0A,
			// 1A, 0B and 1B are what keep the mirrors of the four connections distinct.
			base.CompileProperties.Add("short_ip_1_0A");
			base.CompileProperties.Add("short_ip_2_0A");
			base.CompileProperties.Add("short_ip_3_0A");
			base.CompileProperties.Add("short_ip_4_0A");

			//ConnectionParameters
			short_ip_1_1.CreateCalcDepTo(para_conn_id_1).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			// All four octet mirrors recompute their error info when the parameter ID of
			// connection 1 changes. The ip_below_zero delegates read that ID to decide whether to
			// validate at all.
			short_ip_1_2.CreateCalcDepTo(para_conn_id_1).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			short_ip_1_3.CreateCalcDepTo(para_conn_id_1).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			short_ip_1_4.CreateCalcDepTo(para_conn_id_1).AddReason(TFPPs.Value, TFPPs.ErrorInfo);

			//byte checks
			short_ip_1_1.ErrorInfoCalculator = () => { return ip_below_zero_1_4(short_ip_1_1, connection_para1, para_conn_id_1); };
			short_ip_1_4.ErrorInfoCalculator = () => { return ip_below_zero_2_3(short_ip_1_4, connection_para1, para_conn_id_1); };
			short_ip_1_2.ErrorInfoCalculator = () => { return ip_below_zero_2_3(short_ip_1_2, connection_para1, para_conn_id_1); };
			short_ip_1_3.ErrorInfoCalculator = () => { return ip_below_zero_2_3(short_ip_1_3, connection_para1, para_conn_id_1); };

			//values
			short_ip_1_1.CreateCalcDepTo(ip_1_1).AddReason(TFPPs.Value, TFPPs.Value);
			// Derives the short mirror from the stored byte: 0 when the byte is unset, otherwise
			// the byte's value. A byte can never fall outside 0 to 255, so in practice the value
			// is copied as is.
			short_ip_1_1.ValueCalculator = () =>
			{
				if (!ip_1_1.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_1_1.Value >= 0 && ip_1_1.Value <= 255)
				{
					return (short)ip_1_1.Value;
				}

				return (short)(0x0);
			};

			// Same byte-to-short copy for octet 2.
			short_ip_1_2.CreateCalcDepTo(ip_1_2).AddReason(TFPPs.Value, TFPPs.Value);
			short_ip_1_2.ValueCalculator = () =>
			{
				if (!ip_1_2.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_1_2.Value >= 0 && ip_1_2.Value <= 255)
				{
					return (short)ip_1_2.Value;
				}

				return (short)(0x0);
			};

			// Same byte-to-short copy for octet 3.
			short_ip_1_3.CreateCalcDepTo(ip_1_3).AddReason(TFPPs.Value, TFPPs.Value);
			short_ip_1_3.ValueCalculator = () =>
			{
				if (!ip_1_3.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_1_3.Value >= 0 && ip_1_3.Value <= 255)
				{
					return (short)ip_1_3.Value;
				}

				return (short)(0x0);
			};

			// Same byte-to-short copy for octet 4.
			short_ip_1_4.CreateCalcDepTo(ip_1_4).AddReason(TFPPs.Value, TFPPs.Value);
			short_ip_1_4.ValueCalculator = () =>
			{
				if (!ip_1_4.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_1_4.Value >= 0 && ip_1_4.Value <= 255)
				{
					return (short)ip_1_4.Value;
				}

				return (short)(0x0);
			};

			// Reverse direction: the stored byte depends on its short mirror. Together with the
			// dependency declared before the short's calculator, each side is recalculated from
			// the other.
			ip_1_1.CreateCalcDepTo(short_ip_1_1).AddReason(TFPPs.Value, TFPPs.Value);
			// Converts the short to a byte only when it lies in 0 to 255, and yields 0 otherwise
			// or when the short is unset. Example: 300 becomes 0 rather than the 44 a plain byte
			// cast would give, and -1 also becomes 0. The short keeps the entered value, so its
			// range error still shows.
			ip_1_1.ValueCalculator = () =>
			{
				if (!short_ip_1_1.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_1_1.Value >= 0 && short_ip_1_1.Value <= 255)
				{
					return (byte)short_ip_1_1.Value;
				}

				return (byte)(0x0);
			};

			ip_1_2.CreateCalcDepTo(short_ip_1_2).AddReason(TFPPs.Value, TFPPs.Value);
			// Same guarded short-to-byte conversion for octet 2.
			ip_1_2.ValueCalculator = () =>
			{
				if (!short_ip_1_2.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_1_2.Value >= 0 && short_ip_1_2.Value <= 255)
				{
					return (byte)short_ip_1_2.Value;
				}

				return (byte)(0x0);
			};

			ip_1_3.CreateCalcDepTo(short_ip_1_3).AddReason(TFPPs.Value, TFPPs.Value);
			// Same guarded short-to-byte conversion for octet 3.
			ip_1_3.ValueCalculator = () =>
			{
				if (!short_ip_1_3.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_1_3.Value >= 0 && short_ip_1_3.Value <= 255)
				{
					return (byte)short_ip_1_3.Value;
				}

				return (byte)(0x0);
			};

			ip_1_4.CreateCalcDepTo(short_ip_1_4).AddReason(TFPPs.Value, TFPPs.Value);
			// Same guarded short-to-byte conversion for octet 4.
			ip_1_4.ValueCalculator = () =>
			{
				if (!short_ip_1_4.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_1_4.Value >= 0 && short_ip_1_4.Value <= 255)
				{
					return (byte)short_ip_1_4.Value;
				}

				return (byte)(0x0);
			};

			//enable ip field
			ip_1_1.CreateCalcDepTo(connection_para1).AddReason(TFPPs.Value, TFPPs.Enable);
			// Only the first stored byte of each connection has an enable calculator and a
			// dependency on the mode flag. The other three byte properties have neither.
			ip_1_1.EnableCalculator = () => { return connection_para1.HasValue && connection_para1.Value; };

			short_ip_1_1.CreateCalcDepTo(connection_para1).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			// The short mirrors are editable only in parameter mode. Their dependency maps a mode
			// change to both error info and enable, because the error delegates also return null
			// when the mode flag is false.
			short_ip_1_1.EnableCalculator = () => { return connection_para1.HasValue && connection_para1.Value; };

			short_ip_1_2.CreateCalcDepTo(connection_para1).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			// Reads HasValue through the MultiValueProperty cast; the octet 1 version reads it on
			// the property directly. Both combine it with the mode value in the same way.
			short_ip_1_2.EnableCalculator = () => { return (((MultiValueProperty)connection_para1).HasValue && connection_para1.Value); };

			short_ip_1_3.CreateCalcDepTo(connection_para1).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			short_ip_1_3.EnableCalculator = () => { return (((MultiValueProperty)connection_para1).HasValue && connection_para1.Value); };

			short_ip_1_4.CreateCalcDepTo(connection_para1).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			short_ip_1_4.EnableCalculator = () => { return (((MultiValueProperty)connection_para1).HasValue && connection_para1.Value); };

            // Connection 2 remote address as four stored bytes. As for connection 1, only the
            // first has a display name.
            var ip_2_1 = new ToConfigurationProperty<byte>("Connection[2].CONNECT_IP_v4.RemoteAddress.ADDR[1]", this)
            {
                DisplayName = new MultiLanguageString("label_ip", resourceType)
            };
			base.AddPublicProperty(ip_2_1);
            var ip_2_2 = new ToConfigurationProperty<byte>("Connection[2].CONNECT_IP_v4.RemoteAddress.ADDR[2]", this);
			base.AddPublicProperty(ip_2_2);
            var ip_2_3 = new ToConfigurationProperty<byte>("Connection[2].CONNECT_IP_v4.RemoteAddress.ADDR[3]", this);
			base.AddPublicProperty(ip_2_3);
            var ip_2_4 = new ToConfigurationProperty<byte>("Connection[2].CONNECT_IP_v4.RemoteAddress.ADDR[4]", this);
			base.AddPublicProperty(ip_2_4);
            // Connection 2 mirrors use the keys short_ip_1_1A to short_ip_4_1A. These must stay
            // distinct from the 0A, 0B and 1B keys of the other connections.
            var short_ip_2_1 = ToConfigurationProperty<short>.CreateVolatile("short_ip_1_1A", this);
			short_ip_2_1.DisplayName = "Connection[2].CONNECT_IP_v4.RemoteAddress.ADDR[1]";
			short_ip_2_1.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_2_1);

            var short_ip_2_2 = ToConfigurationProperty<short>.CreateVolatile("short_ip_2_1A", this);
			short_ip_2_2.DisplayName = "Connection[2].CONNECT_IP_v4.RemoteAddress.ADDR[2]";
			short_ip_2_2.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_2_2);

            var short_ip_2_3 = ToConfigurationProperty<short>.CreateVolatile("short_ip_3_1A", this);
			short_ip_2_3.DisplayName = "Connection[2].CONNECT_IP_v4.RemoteAddress.ADDR[3]";
			short_ip_2_3.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_2_3);

            var short_ip_2_4 = ToConfigurationProperty<short>.CreateVolatile("short_ip_4_1A", this);
			short_ip_2_4.DisplayName = "Connection[2].CONNECT_IP_v4.RemoteAddress.ADDR[4]";
			short_ip_2_4.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_2_4);

			// Same CompileProperties registration of the volatile keys as for connection 1.
			base.CompileProperties.Add("short_ip_1_1A");
			base.CompileProperties.Add("short_ip_2_1A");
			base.CompileProperties.Add("short_ip_3_1A");
			base.CompileProperties.Add("short_ip_4_1A");

			//ConnectionParameters
			short_ip_2_1.CreateCalcDepTo(para_conn_id_2).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			// Octet error info of connection 2 follows the parameter ID of connection 2.
			short_ip_2_2.CreateCalcDepTo(para_conn_id_2).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			short_ip_2_3.CreateCalcDepTo(para_conn_id_2).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			short_ip_2_4.CreateCalcDepTo(para_conn_id_2).AddReason(TFPPs.Value, TFPPs.ErrorInfo);

			//byte checks
			short_ip_2_1.ErrorInfoCalculator = () => { return ip_below_zero_1_4(short_ip_2_1, connection_para2, para_conn_id_2); };
			// Octet 4 of connection 2 uses the 0 to 255 check, like octets 2 and 3; octet 1 uses
			// the 1 to 255 check.
			short_ip_2_4.ErrorInfoCalculator = () => { return ip_below_zero_2_3(short_ip_2_4, connection_para2, para_conn_id_2); };
			short_ip_2_2.ErrorInfoCalculator = () => { return ip_below_zero_2_3(short_ip_2_2, connection_para2, para_conn_id_2); };
			short_ip_2_3.ErrorInfoCalculator = () => { return ip_below_zero_2_3(short_ip_2_3, connection_para2, para_conn_id_2); };

			//values
			short_ip_2_1.CreateCalcDepTo(ip_2_1).AddReason(TFPPs.Value, TFPPs.Value);
			// Byte-to-short copies for connection 2, with 0 when the byte is unset.
			short_ip_2_1.ValueCalculator = () =>
			{
				if (!ip_2_1.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_2_1.Value >= 0 && ip_2_1.Value <= 255)
				{
					return (short)ip_2_1.Value;
				}

				return (short)(0x0);
			};

			short_ip_2_2.CreateCalcDepTo(ip_2_2).AddReason(TFPPs.Value, TFPPs.Value);
			short_ip_2_2.ValueCalculator = () =>
			{
				if (!ip_2_2.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_2_2.Value >= 0 && ip_2_2.Value <= 255)
				{
					return (short)ip_2_2.Value;
				}

				return (short)(0x0);
			};

			short_ip_2_3.CreateCalcDepTo(ip_2_3).AddReason(TFPPs.Value, TFPPs.Value);
			short_ip_2_3.ValueCalculator = () =>
			{
				if (!ip_2_3.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_2_3.Value >= 0 && ip_2_3.Value <= 255)
				{
					return (short)ip_2_3.Value;
				}

				return (short)(0x0);
			};

			short_ip_2_4.CreateCalcDepTo(ip_2_4).AddReason(TFPPs.Value, TFPPs.Value);
			short_ip_2_4.ValueCalculator = () =>
			{
				if (!ip_2_4.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_2_4.Value >= 0 && ip_2_4.Value <= 255)
				{
					return (short)ip_2_4.Value;
				}

				return (short)(0x0);
			};

			ip_2_1.CreateCalcDepTo(short_ip_2_1).AddReason(TFPPs.Value, TFPPs.Value);
			// Short-to-byte conversions for connection 2. Values outside 0 to 255 are stored as 0.
			ip_2_1.ValueCalculator = () =>
			{
				if (!short_ip_2_1.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_2_1.Value >= 0 && short_ip_2_1.Value <= 255)
				{
					return (byte)short_ip_2_1.Value;
				}

				return (byte)(0x0);
			};

			ip_2_2.CreateCalcDepTo(short_ip_2_2).AddReason(TFPPs.Value, TFPPs.Value);
			ip_2_2.ValueCalculator = () =>
			{
				if (!short_ip_2_2.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_2_2.Value >= 0 && short_ip_2_2.Value <= 255)
				{
					return (byte)short_ip_2_2.Value;
				}

				return (byte)(0x0);
			};

			ip_2_3.CreateCalcDepTo(short_ip_2_3).AddReason(TFPPs.Value, TFPPs.Value);
			ip_2_3.ValueCalculator = () =>
			{
				if (!short_ip_2_3.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_2_3.Value >= 0 && short_ip_2_3.Value <= 255)
				{
					return (byte)short_ip_2_3.Value;
				}

				return (byte)(0x0);
			};

			ip_2_4.CreateCalcDepTo(short_ip_2_4).AddReason(TFPPs.Value, TFPPs.Value);
			ip_2_4.ValueCalculator = () =>
			{
				if (!short_ip_2_4.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_2_4.Value >= 0 && short_ip_2_4.Value <= 255)
				{
					return (byte)short_ip_2_4.Value;
				}

				return (byte)(0x0);
			};

			//enable ip field
			ip_2_1.CreateCalcDepTo(connection_para2).AddReason(TFPPs.Value, TFPPs.Enable);
			// As for connection 1, only the first stored byte gets an enable calculator.
			ip_2_1.EnableCalculator = () => { return connection_para2.HasValue && connection_para2.Value; };

			short_ip_2_1.CreateCalcDepTo(connection_para2).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			// Mirrors of connection 2 are editable only in parameter mode.
			short_ip_2_1.EnableCalculator = () => { return connection_para2.HasValue && connection_para2.Value; };

			short_ip_2_2.CreateCalcDepTo(connection_para2).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			short_ip_2_2.EnableCalculator = () => { return (((MultiValueProperty)connection_para2).HasValue && connection_para2.Value); };

			short_ip_2_3.CreateCalcDepTo(connection_para2).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			short_ip_2_3.EnableCalculator = () => { return (((MultiValueProperty)connection_para2).HasValue && connection_para2.Value); };

			short_ip_2_4.CreateCalcDepTo(connection_para2).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			short_ip_2_4.EnableCalculator = () => { return (((MultiValueProperty)connection_para2).HasValue && connection_para2.Value); };

            // Connection 3 remote address bytes.
            var ip_3_1 = new ToConfigurationProperty<byte>("Connection[3].CONNECT_IP_v4.RemoteAddress.ADDR[1]", this)
            {
                DisplayName = new MultiLanguageString("label_ip", resourceType)
            };
			base.AddPublicProperty(ip_3_1);
            var ip_3_2 = new ToConfigurationProperty<byte>("Connection[3].CONNECT_IP_v4.RemoteAddress.ADDR[2]", this);
			base.AddPublicProperty(ip_3_2);
            var ip_3_3 = new ToConfigurationProperty<byte>("Connection[3].CONNECT_IP_v4.RemoteAddress.ADDR[3]", this);
			base.AddPublicProperty(ip_3_3);
            var ip_3_4 = new ToConfigurationProperty<byte>("Connection[3].CONNECT_IP_v4.RemoteAddress.ADDR[4]", this);
			base.AddPublicProperty(ip_3_4);

            // Connection 3 mirrors use the keys short_ip_1_0B to short_ip_4_0B.
            var short_ip_3_1 = ToConfigurationProperty<short>.CreateVolatile("short_ip_1_0B", this);
			short_ip_3_1.DisplayName = "Connection[3].CONNECT_IP_v4.RemoteAddress.ADDR[1]";
			short_ip_3_1.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_3_1);
            var short_ip_3_2 = ToConfigurationProperty<short>.CreateVolatile("short_ip_2_0B", this);
			short_ip_3_2.DisplayName = "Connection[3].CONNECT_IP_v4.RemoteAddress.ADDR[2]";
			short_ip_3_2.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_3_2);
            var short_ip_3_3 = ToConfigurationProperty<short>.CreateVolatile("short_ip_3_0B", this);
			short_ip_3_3.DisplayName = "Connection[3].CONNECT_IP_v4.RemoteAddress.ADDR[3]";
			short_ip_3_3.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_3_3);
            var short_ip_3_4 = ToConfigurationProperty<short>.CreateVolatile("short_ip_4_0B", this);
			short_ip_3_4.DisplayName = "Connection[3].CONNECT_IP_v4.RemoteAddress.ADDR[4]";
			short_ip_3_4.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_3_4);

			// Volatile keys of connection 3 registered for compilation.
			base.CompileProperties.Add("short_ip_1_0B");
			base.CompileProperties.Add("short_ip_2_0B");
			base.CompileProperties.Add("short_ip_3_0B");
			base.CompileProperties.Add("short_ip_4_0B");

			//ConnectionParameters
			short_ip_3_1.CreateCalcDepTo(para_conn_id_3).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			// Octet error info of connection 3 follows the parameter ID of connection 3.
			short_ip_3_2.CreateCalcDepTo(para_conn_id_3).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			short_ip_3_3.CreateCalcDepTo(para_conn_id_3).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			short_ip_3_4.CreateCalcDepTo(para_conn_id_3).AddReason(TFPPs.Value, TFPPs.ErrorInfo);

			//byte checks
			short_ip_3_1.ErrorInfoCalculator = () => { return ip_below_zero_1_4(short_ip_3_1, connection_para3, para_conn_id_3); };
			// Octet 4 uses the 0 to 255 check, the same as octets 2 and 3.
			short_ip_3_4.ErrorInfoCalculator = () => { return ip_below_zero_2_3(short_ip_3_4, connection_para3, para_conn_id_3); };
			short_ip_3_2.ErrorInfoCalculator = () => { return ip_below_zero_2_3(short_ip_3_2, connection_para3, para_conn_id_3); };
			short_ip_3_3.ErrorInfoCalculator = () => { return ip_below_zero_2_3(short_ip_3_3, connection_para3, para_conn_id_3); };

			//values
			short_ip_3_1.CreateCalcDepTo(ip_3_1).AddReason(TFPPs.Value, TFPPs.Value);
			// Byte-to-short copies for connection 3.
			short_ip_3_1.ValueCalculator = () =>
			{
				if (!ip_3_1.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_3_1.Value >= 0 && ip_3_1.Value <= 255)
				{
					return (short)ip_3_1.Value;
				}

				return (short)(0x0);
			};

			short_ip_3_2.CreateCalcDepTo(ip_3_2).AddReason(TFPPs.Value, TFPPs.Value);
			short_ip_3_2.ValueCalculator = () =>
			{
				if (!ip_3_2.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_3_2.Value >= 0 && ip_3_2.Value <= 255)
				{
					return (short)ip_3_2.Value;
				}

				return (short)(0x0);
			};

			short_ip_3_3.CreateCalcDepTo(ip_3_3).AddReason(TFPPs.Value, TFPPs.Value);
			short_ip_3_3.ValueCalculator = () =>
			{
				if (!ip_3_3.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_3_3.Value >= 0 && ip_3_3.Value <= 255)
				{
					return (short)ip_3_3.Value;
				}

				return (short)(0x0);
			};

			short_ip_3_4.CreateCalcDepTo(ip_3_4).AddReason(TFPPs.Value, TFPPs.Value);
			short_ip_3_4.ValueCalculator = () =>
			{
				if (!ip_3_4.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_3_4.Value >= 0 && ip_3_4.Value <= 255)
				{
					return (short)ip_3_4.Value;
				}

				return (short)(0x0);
			};

			ip_3_1.CreateCalcDepTo(short_ip_3_1).AddReason(TFPPs.Value, TFPPs.Value);
			// Guarded short-to-byte conversions for connection 3.
			ip_3_1.ValueCalculator = () =>
			{
				if (!short_ip_3_1.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_3_1.Value >= 0 && short_ip_3_1.Value <= 255)
				{
					return (byte)short_ip_3_1.Value;
				}

				return (byte)(0x0);
			};

			ip_3_2.CreateCalcDepTo(short_ip_3_2).AddReason(TFPPs.Value, TFPPs.Value);
			ip_3_2.ValueCalculator = () =>
			{
				if (!short_ip_3_2.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_3_2.Value >= 0 && short_ip_3_2.Value <= 255)
				{
					return (byte)short_ip_3_2.Value;
				}

				return (byte)(0x0);
			};

			ip_3_3.CreateCalcDepTo(short_ip_3_3).AddReason(TFPPs.Value, TFPPs.Value);
			ip_3_3.ValueCalculator = () =>
			{
				if (!short_ip_3_3.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_3_3.Value >= 0 && short_ip_3_3.Value <= 255)
				{
					return (byte)short_ip_3_3.Value;
				}

				return (byte)(0x0);
			};

			ip_3_4.CreateCalcDepTo(short_ip_3_4).AddReason(TFPPs.Value, TFPPs.Value);
			ip_3_4.ValueCalculator = () =>
			{
				if (!short_ip_3_4.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_3_4.Value >= 0 && short_ip_3_4.Value <= 255)
				{
					return (byte)short_ip_3_4.Value;
				}

				return (byte)(0x0);
			};

			//enable ip field
			ip_3_1.CreateCalcDepTo(connection_para3).AddReason(TFPPs.Value, TFPPs.Enable);
			// Enable only on the first byte, gated by the mode flag of connection 3.
			ip_3_1.EnableCalculator = () => { return connection_para3.HasValue && connection_para3.Value; };

			short_ip_3_1.CreateCalcDepTo(connection_para3).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			// Mirrors of connection 3 follow parameter mode.
			short_ip_3_1.EnableCalculator = () => { return connection_para3.HasValue && connection_para3.Value; };

			short_ip_3_2.CreateCalcDepTo(connection_para3).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			short_ip_3_2.EnableCalculator = () => { return (((MultiValueProperty)connection_para3).HasValue && connection_para3.Value); };

			short_ip_3_3.CreateCalcDepTo(connection_para3).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			short_ip_3_3.EnableCalculator = () => { return (((MultiValueProperty)connection_para3).HasValue && connection_para3.Value); };

			short_ip_3_4.CreateCalcDepTo(connection_para3).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			short_ip_3_4.EnableCalculator = () => { return (((MultiValueProperty)connection_para3).HasValue && connection_para3.Value); };

            // Connection 4 remote address bytes.
            var ip_4_1 = new ToConfigurationProperty<byte>("Connection[4].CONNECT_IP_v4.RemoteAddress.ADDR[1]", this)
            {
                DisplayName = new MultiLanguageString("label_ip", resourceType)
            };
			base.AddPublicProperty(ip_4_1);
            var ip_4_2 = new ToConfigurationProperty<byte>("Connection[4].CONNECT_IP_v4.RemoteAddress.ADDR[2]", this);
			base.AddPublicProperty(ip_4_2);
            var ip_4_3 = new ToConfigurationProperty<byte>("Connection[4].CONNECT_IP_v4.RemoteAddress.ADDR[3]", this);
			base.AddPublicProperty(ip_4_3);
            var ip_4_4 = new ToConfigurationProperty<byte>("Connection[4].CONNECT_IP_v4.RemoteAddress.ADDR[4]", this);
			base.AddPublicProperty(ip_4_4);
            // Connection 4 mirrors use the keys short_ip_1_1B to short_ip_4_1B.
            var short_ip_4_1 = ToConfigurationProperty<short>.CreateVolatile("short_ip_1_1B", this);
			short_ip_4_1.DisplayName = "Connection[4].CONNECT_IP_v4.RemoteAddress.ADDR[1]";
			short_ip_4_1.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_4_1);

            var short_ip_4_2 = ToConfigurationProperty<short>.CreateVolatile("short_ip_2_1B", this);
			short_ip_4_2.DisplayName = "Connection[4].CONNECT_IP_v4.RemoteAddress.ADDR[2]";
			short_ip_4_2.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_4_2);

            var short_ip_4_3 = ToConfigurationProperty<short>.CreateVolatile("short_ip_3_1B", this);
			short_ip_4_3.DisplayName = "Connection[4].CONNECT_IP_v4.RemoteAddress.ADDR[3]";
			short_ip_4_3.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_4_3);

            var short_ip_4_4 = ToConfigurationProperty<short>.CreateVolatile("short_ip_4_1B", this);
			short_ip_4_4.DisplayName = "Connection[4].CONNECT_IP_v4.RemoteAddress.ADDR[4]";
			short_ip_4_4.ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_ip", resourceType), null);
			base.AddPublicProperty(short_ip_4_4);

			// Volatile keys of connection 4 registered for compilation.
			base.CompileProperties.Add("short_ip_1_1B");
			base.CompileProperties.Add("short_ip_2_1B");
			base.CompileProperties.Add("short_ip_3_1B");
			base.CompileProperties.Add("short_ip_4_1B");

			//ConnectionParameters
			short_ip_4_1.CreateCalcDepTo(para_conn_id_4).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			// Octet error info of connection 4 follows the parameter ID of connection 4.
			short_ip_4_2.CreateCalcDepTo(para_conn_id_4).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			short_ip_4_3.CreateCalcDepTo(para_conn_id_4).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
			short_ip_4_4.CreateCalcDepTo(para_conn_id_4).AddReason(TFPPs.Value, TFPPs.ErrorInfo);

			//byte checks
			short_ip_4_1.ErrorInfoCalculator = () => { return ip_below_zero_1_4(short_ip_4_1, connection_para4, para_conn_id_4); };
			// Octet 4 uses the 0 to 255 check.
			short_ip_4_4.ErrorInfoCalculator = () => { return ip_below_zero_2_3(short_ip_4_4, connection_para4, para_conn_id_4); };
			short_ip_4_2.ErrorInfoCalculator = () => { return ip_below_zero_2_3(short_ip_4_2, connection_para4, para_conn_id_4); };
			short_ip_4_3.ErrorInfoCalculator = () => { return ip_below_zero_2_3(short_ip_4_3, connection_para4, para_conn_id_4); };

			//values
			short_ip_4_1.CreateCalcDepTo(ip_4_1).AddReason(TFPPs.Value, TFPPs.Value);
			// Byte-to-short copies for connection 4.
			short_ip_4_1.ValueCalculator = () =>
			{
				if (!ip_4_1.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_4_1.Value >= 0 && ip_4_1.Value <= 255)
				{
					return (short)ip_4_1.Value;
				}

				return (short)(0x0);
			};

			short_ip_4_2.CreateCalcDepTo(ip_4_2).AddReason(TFPPs.Value, TFPPs.Value);
			short_ip_4_2.ValueCalculator = () =>
			{
				if (!ip_4_2.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_4_2.Value >= 0 && ip_4_2.Value <= 255)
				{
					return (short)ip_4_2.Value;
				}

				return (short)(0x0);
			};

			short_ip_4_3.CreateCalcDepTo(ip_4_3).AddReason(TFPPs.Value, TFPPs.Value);
			short_ip_4_3.ValueCalculator = () =>
			{
				if (!ip_4_3.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_4_3.Value >= 0 && ip_4_3.Value <= 255)
				{
					return (short)ip_4_3.Value;
				}

				return (short)(0x0);
			};

			short_ip_4_4.CreateCalcDepTo(ip_4_4).AddReason(TFPPs.Value, TFPPs.Value);
			short_ip_4_4.ValueCalculator = () =>
			{
				if (!ip_4_4.HasValue)
				{
					return (short)(0x0);
				}

				if (ip_4_4.Value >= 0 && ip_4_4.Value <= 255)
				{
					return (short)ip_4_4.Value;
				}

				return (short)(0x0);
			};

			ip_4_1.CreateCalcDepTo(short_ip_4_1).AddReason(TFPPs.Value, TFPPs.Value);
			// Guarded short-to-byte conversions for connection 4.
			ip_4_1.ValueCalculator = () =>
			{
				if (!short_ip_4_1.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_4_1.Value >= 0 && short_ip_4_1.Value <= 255)
				{
					return (byte)short_ip_4_1.Value;
				}

				return (byte)(0x0);
			};

			ip_4_2.CreateCalcDepTo(short_ip_4_2).AddReason(TFPPs.Value, TFPPs.Value);
			ip_4_2.ValueCalculator = () =>
			{
				if (!short_ip_4_2.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_4_2.Value >= 0 && short_ip_4_2.Value <= 255)
				{
					return (byte)short_ip_4_2.Value;
				}

				return (byte)(0x0);
			};

			ip_4_3.CreateCalcDepTo(short_ip_4_3).AddReason(TFPPs.Value, TFPPs.Value);
			ip_4_3.ValueCalculator = () =>
			{
				if (!short_ip_4_3.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_4_3.Value >= 0 && short_ip_4_3.Value <= 255)
				{
					return (byte)short_ip_4_3.Value;
				}

				return (byte)(0x0);
			};

			ip_4_4.CreateCalcDepTo(short_ip_4_4).AddReason(TFPPs.Value, TFPPs.Value);
			ip_4_4.ValueCalculator = () =>
			{
				if (!short_ip_4_4.HasValue)
				{
					return (byte)(0x0);
				}

				if (short_ip_4_4.Value >= 0 && short_ip_4_4.Value <= 255)
				{
					return (byte)short_ip_4_4.Value;
				}

				return (byte)(0x0);
			};

			//enable ip field
			ip_4_1.CreateCalcDepTo(connection_para4).AddReason(TFPPs.Value, TFPPs.Enable);
			// Enable only on the first byte, gated by the mode flag of connection 4.
			ip_4_1.EnableCalculator = () => { return connection_para4.HasValue && connection_para4.Value; };

			short_ip_4_1.CreateCalcDepTo(connection_para4).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			// Mirrors of connection 4 follow parameter mode.
			short_ip_4_1.EnableCalculator = () => { return connection_para4.HasValue && connection_para4.Value; };


			short_ip_4_2.CreateCalcDepTo(connection_para4).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			short_ip_4_2.EnableCalculator = () => { return (((MultiValueProperty)connection_para4).HasValue && connection_para4.Value); };


			short_ip_4_3.CreateCalcDepTo(connection_para4).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			short_ip_4_3.EnableCalculator = () => { return (((MultiValueProperty)connection_para4).HasValue && connection_para4.Value); };


			short_ip_4_4.CreateCalcDepTo(connection_para4).AddReason(TFPPs.Value, TFPPs.ErrorInfo | TFPPs.Enable);
			short_ip_4_4.EnableCalculator = () => { return (((MultiValueProperty)connection_para4).HasValue && connection_para4.Value); };



			#endregion

			#region Ports

            // Remote port of connection 1. Value, error info and enable state all follow the mode
            // flag.
            var rem_port_1 = new ToConfigurationProperty<ushort>("Connection[1].CONNECT_IP_v4.RemotePort", this)
            {
                DisplayName = new MultiLanguageString("label_rem_port", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_rem_port", resourceType), null)

            };
            rem_port_1.CreateCalcDepTo(connection_para1).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);

			// Editable only in parameter mode.
			rem_port_1.EnableCalculator = () => { return ((MultiValueProperty)connection_para1).HasValue && connection_para1.Value; };
            // Returns null unless both the port and the mode flag are set. It raises port_1_error
            // only in parameter mode when the port is 0 or above 49151. Example: 0 raises the
            // error, 502 passes, 50000 raises the error.
            rem_port_1.ErrorInfoCalculator = () =>
            {
                if (rem_port_1.HasValue && connection_para1.HasValue)
                {
                    if (rem_port_1.Value > 49151 || rem_port_1.Value < 1)
                    {
                        if (connection_para1.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("port_1_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };
            // Yields 502, the registered Modbus/TCP port, in parameter mode and 0 otherwise.
            rem_port_1.ValueCalculator = () => { if (!(connection_para1.HasValue && connection_para1.Value)) { return (ushort)(0x0); } return (ushort)(0x1F6); }; //502

			base.AddPublicProperty(rem_port_1);

            // Local port of connection 1, with the same dependency and enable rule as the remote
            // port.
            var loc_port_1 = new ToConfigurationProperty<ushort>("Connection[1].CONNECT_IP_v4.LocalPort", this)
            {
                DisplayName = new MultiLanguageString("label_loc_port", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_loc_port", resourceType), null)

            };
            loc_port_1.CreateCalcDepTo(connection_para1).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);

			loc_port_1.EnableCalculator = () => { return ((MultiValueProperty)connection_para1).HasValue && connection_para1.Value; };
            // The lower bound here admits 0, so only a value above 49151 raises port_0_error, and
            // only in parameter mode. Example: 0 passes, 49152 raises the error.
            loc_port_1.ErrorInfoCalculator = () =>
            {
                if (loc_port_1.HasValue && connection_para1.HasValue)
                {
                    if (loc_port_1.Value > 49151 || loc_port_1.Value < 0)
                    {
                        if (connection_para1.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("port_0_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };
            loc_port_1.ValueCalculator = () =>
            {
                if (connection_para1.HasValue)
                {
                    if (connection_para1.Value)
                    {
                        return (ushort)(0x0);
                    }

                    return (ushort)(0x0);
                }

                return (ushort)(0x0);
            };

			base.AddPublicProperty(loc_port_1);
			// Both port paths are added to CompileProperties after the properties are registered.
			// As elsewhere, the strings must match the constructor paths.
			base.CompileProperties.Add("Connection[1].CONNECT_IP_v4.RemotePort");
			base.CompileProperties.Add("Connection[1].CONNECT_IP_v4.LocalPort");

            // Connection 2 remote port, with the same 1 to 49151 rule and 502 default as
            // connection 1.
            var rem_port_2 = new ToConfigurationProperty<ushort>("Connection[2].CONNECT_IP_v4.RemotePort", this)
            {
                DisplayName = new MultiLanguageString("label_rem_port", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_rem_port", resourceType), null)

            };
            rem_port_2.CreateCalcDepTo(connection_para2).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);

			rem_port_2.EnableCalculator = () => { return ((MultiValueProperty)connection_para2).HasValue && connection_para2.Value; };
            rem_port_2.ErrorInfoCalculator = () =>
            {
                if (rem_port_2.HasValue && connection_para2.HasValue)
                {
                    if (rem_port_2.Value > 49151 || rem_port_2.Value < 1)
                    {
                        if (connection_para2.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("port_1_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };
            rem_port_2.ValueCalculator = () => { if (!(connection_para2.HasValue && connection_para2.Value)) { return (ushort)(0x0); } return (ushort)(0x1F6); }; //502

			base.AddPublicProperty(rem_port_2);

            // Connection 2 local port, where 0 is accepted.
            var loc_port_2 = new ToConfigurationProperty<ushort>("Connection[2].CONNECT_IP_v4.LocalPort", this)
            {
                DisplayName = new MultiLanguageString("label_loc_port", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_loc_port", resourceType), null)

            };
            loc_port_2.CreateCalcDepTo(connection_para2).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);

			loc_port_2.EnableCalculator = () => { return ((MultiValueProperty)connection_para2).HasValue && connection_para2.Value; };
            loc_port_2.ErrorInfoCalculator = () =>
            {
                if (loc_port_2.HasValue && connection_para2.HasValue)
                {
                    if (loc_port_2.Value > 49151 || loc_port_2.Value < 0)
                    {
                        if (connection_para2.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("port_0_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };
            loc_port_2.ValueCalculator = () =>
            {
                if (connection_para2.HasValue)
                {
                    if (connection_para2.Value)
                    {
                        return (ushort)(0x0);
                    }

                    return (ushort)(0x0);
                }

                return (ushort)(0x0);
            };

			base.AddPublicProperty(loc_port_2);
			base.CompileProperties.Add("Connection[2].CONNECT_IP_v4.RemotePort");
			base.CompileProperties.Add("Connection[2].CONNECT_IP_v4.LocalPort");

            // Connection 3 remote port.
            var rem_port_3 = new ToConfigurationProperty<ushort>("Connection[3].CONNECT_IP_v4.RemotePort", this)
            {
                DisplayName = new MultiLanguageString("label_rem_port", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_rem_port", resourceType), null)

            };
            rem_port_3.CreateCalcDepTo(connection_para3).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);

			rem_port_3.EnableCalculator = () => { return ((MultiValueProperty)connection_para3).HasValue && connection_para3.Value; };
            rem_port_3.ErrorInfoCalculator = () =>
            {
                if (rem_port_3.HasValue && connection_para3.HasValue)
                {
                    if (rem_port_3.Value > 49151 || rem_port_3.Value < 1)
                    {
                        if (connection_para3.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("port_1_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };
            rem_port_3.ValueCalculator = () => { if (!(connection_para3.HasValue && connection_para3.Value)) { return (ushort)(0x0); } return (ushort)(0x1F6); }; //502

			base.AddPublicProperty(rem_port_3);

            // Connection 3 local port.
            var loc_port_3 = new ToConfigurationProperty<ushort>("Connection[3].CONNECT_IP_v4.LocalPort", this)
            {
                DisplayName = new MultiLanguageString("label_loc_port", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_loc_port", resourceType), null)

            };
            loc_port_3.CreateCalcDepTo(connection_para3).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);

			loc_port_3.EnableCalculator = () => { return ((MultiValueProperty)connection_para3).HasValue && connection_para3.Value; };
            loc_port_3.ErrorInfoCalculator = () =>
            {
                if (loc_port_3.HasValue && connection_para3.HasValue)
                {
                    if (loc_port_3.Value > 49151 || loc_port_3.Value < 0)
                    {
                        if (connection_para3.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("port_0_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };
            loc_port_3.ValueCalculator = () =>
            {
                if (connection_para3.HasValue)
                {
                    if (connection_para3.Value)
                    {
                        return (ushort)(0x0);
                    }

                    return (ushort)(0x0);
                }

                return (ushort)(0x0);
            };

			base.AddPublicProperty(loc_port_3);
			base.CompileProperties.Add("Connection[3].CONNECT_IP_v4.RemotePort");
			base.CompileProperties.Add("Connection[3].CONNECT_IP_v4.LocalPort");

            // Connection 4 remote port.
            var rem_port_4 = new ToConfigurationProperty<ushort>("Connection[4].CONNECT_IP_v4.RemotePort", this)
            {
                DisplayName = new MultiLanguageString("label_rem_port", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_rem_port", resourceType), null)

            };
            rem_port_4.CreateCalcDepTo(connection_para4).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);

			rem_port_4.EnableCalculator = () => { return ((MultiValueProperty)connection_para4).HasValue && connection_para4.Value; };
            rem_port_4.ErrorInfoCalculator = () =>
            {
                if (rem_port_4.HasValue && connection_para4.HasValue)
                {
                    if (rem_port_4.Value > 49151 || rem_port_4.Value < 1)
                    {
                        if (connection_para4.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("port_1_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };
            rem_port_4.ValueCalculator = () => { if (!(connection_para4.HasValue && connection_para4.Value)) { return (ushort)(0x0); } return (ushort)(0x1F6); }; //502

			base.AddPublicProperty(rem_port_4);

            // Connection 4 local port.
            var loc_port_4 = new ToConfigurationProperty<ushort>("Connection[4].CONNECT_IP_v4.LocalPort", this)
            {
                DisplayName = new MultiLanguageString("label_loc_port", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_loc_port", resourceType), null)

            };
            loc_port_4.CreateCalcDepTo(connection_para4).AddReason(TFPPs.Value, TFPPs.Value | TFPPs.ErrorInfo | TFPPs.Enable);

			loc_port_4.EnableCalculator = () => { return ((MultiValueProperty)connection_para4).HasValue && connection_para4.Value; };
            loc_port_4.ErrorInfoCalculator = () =>
            {
                if (loc_port_4.HasValue && connection_para4.HasValue)
                {
                    if (loc_port_4.Value > 49151 || loc_port_4.Value < 0)
                    {
                        if (connection_para4.Value)
                        {
                            return new RolloutInfo(new MultiLanguageString("port_0_error", resourceType), ErrorState.ERROR);
                        }
                    }

                    return null;
                }
                return null;
            };
            loc_port_4.ValueCalculator = () =>
            {
                if (connection_para4.HasValue)
                {
                    if (connection_para4.Value)
                    {
                        return (ushort)(0x0);
                    }

                    return (ushort)(0x0);
                }

                return (ushort)(0x0);
            };

			base.AddPublicProperty(loc_port_4);
			base.CompileProperties.Add("Connection[4].CONNECT_IP_v4.RemotePort");
			base.CompileProperties.Add("Connection[4].CONNECT_IP_v4.LocalPort");

			#endregion

			#region unit ID

			// Unit ID at the path MB_Unit_ID, shared by all four connections. It has no enable
			// calculator and no dependency on any mode flag.
			var unit = new ToConfigurationProperty<byte>("MB_Unit_ID", this)
            {
                DisplayName = new MultiLanguageString("MB_Unit_ID", resourceType),
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_Unit", resourceType), null)

            };
            unit.ErrorInfoCalculator = () =>
            {
                if (unit.HasValue)
                {
                    if (unit.Value > 255 || unit.Value < 0)
                    {
                        return new RolloutInfo(new MultiLanguageString("unit_error", resourceType), ErrorState.ERROR);
                    }
                }

                return null;
            };

			base.AddPublicProperty(unit);

			#endregion

			#region time

			// Blocked-process timeout, stored as a float. No calculators are attached and it is
			// not added to CompileProperties.
			var blocked_proc_timeout = new ToConfigurationProperty<float>("Blocked_Proc_Timeout", this)
			{
				DisplayName = new MultiLanguageString("Blocked_Proc_Timeout", resourceType),
				ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_blocked_proc", resourceType), null)
			};

			base.AddPublicProperty(blocked_proc_timeout);

			// Receive timeout at RCV_TIMEOUT, also a float with no calculators attached.
			var rcv_timeout = new ToConfigurationProperty<float>("RCV_TIMEOUT", this)
			{
				DisplayName = new MultiLanguageString("recv_timeout", resourceType),
				ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_recv_timeout", resourceType), null)
			};

			base.AddPublicProperty(rcv_timeout);

			#endregion

			#region retries

			// Retry count as a byte. The display name is set after the initializer, which has the
			// same effect as setting it inside it.
			var retries = new ToConfigurationProperty<byte>("Retries", this)
            {
                ToolTip = new Siemens.Welrator.Tech.Framework.UI.ToolTip(new MultiLanguageString("TTC_retries", resourceType), null)

            };
			retries.DisplayName = new MultiLanguageString("retries", resourceType);
			base.AddPublicProperty(retries);

			#endregion

			// Called once, after every property, dependency and calculator above has been
			// registered.
			base.Start();
		}

        /// <summary>
        /// First-octet check. Instance field initializers run before the constructor body, so this
        /// delegate is already assigned when the closures created in the constructor call it. It
        /// returns null unless the octet, the ID and the mode flag all have values, the mode is
        /// parameter, and the ID is at least 1. Only then does it flag an octet outside 1 to 255
        /// with ip_1_error. Example: ID 0 skips the check; ID 5 with octet 0 raises the error;
        /// octet 192 passes.
        /// </summary>
        Func<ToConfigurationProperty<short>, ToConfigurationProperty<bool>, ToConfigurationProperty<ushort>, RolloutInfo> ip_below_zero_1_4 = (short_test, radio_button, id) =>
        {
            if (short_test.HasValue && id.HasValue && radio_button.HasValue)
            {
                if (!radio_button.Value || id.Value < 1)
                {
                    return null;
                }

                if (short_test.Value < 1 || short_test.Value > 255)
                {
                    return new RolloutInfo(new MultiLanguageString("ip_1_error", typeof(Resource)), ErrorState.ERROR);
                }
            }
            return null;
        };

        /// <summary>
        /// Check for octets 2 to 4. It has the same gate as the first-octet check, but a ushort ID
        /// cannot be below 0, so in practice only the mode flag and unset values skip it. An ID of
        /// 0 does not suppress this check. Within the gate, an octet outside 0 to 255 raises
        /// ip_0_error. Example: 256 or -1 raises the error; 0 passes.
        /// </summary>
        Func<ToConfigurationProperty<short>, ToConfigurationProperty<bool>, ToConfigurationProperty<ushort>, RolloutInfo> ip_below_zero_2_3 = (short_test, radio_button, id) =>
        {
            if (short_test.HasValue && id.HasValue && radio_button.HasValue)
            {
                if (!radio_button.Value || id.Value < 0)
                {
                    return null;
                }

                if (short_test.Value < 0 || short_test.Value > 255)
                {
                    return new RolloutInfo(new MultiLanguageString("ip_0_error", typeof(Resource)), ErrorState.ERROR);
                }
            }
            return null;

        };

        /// <summary>
        /// Parameter-ID check that rejects 0, used only for connection 1. It does nothing unless
        /// both the ID and the mode flag are set. In parameter mode a value outside 1 to 4095
        /// raises id_1_error. Then, whatever the mode, a nonzero ID is compared with each of the
        /// other three that has a value. The first match raises id_inuse_error. Example: ID1 3 and
        /// ID3 3 raise id_inuse_error; ID1 5000 in parameter mode raises id_1_error before any
        /// comparison.
        /// </summary>
        Func<ToConfigurationProperty<ushort>, ToConfigurationProperty<ushort>, ToConfigurationProperty<ushort>, ToConfigurationProperty<ushort>, ToConfigurationProperty<bool>, RolloutInfo> id_check_1 = (ID1, ID2, ID3, ID4, radio_button) =>
        {
            if (ID1.HasValue && radio_button.HasValue)
            {
                if ((ID1.Value > 4095 || ID1.Value < 1))
                {
                    if (radio_button.Value)
                    {
                        return new RolloutInfo(new MultiLanguageString("id_1_error", typeof(Resource)), ErrorState.ERROR);
                    }
                }

                // Zero is what the value calculators give an ID whose mode is inactive. Skipping
                // zero here keeps two inactive connections from being reported as duplicates of
                // each other.
                if (ID1.Value != 0)
                {
                    if (ID2.HasValue && ID1.Value == ID2.Value)
                    {
                        return new RolloutInfo(new MultiLanguageString("id_inuse_error", typeof(Resource)), ErrorState.ERROR);
                    }

                    if (ID3.HasValue && ID1.Value == ID3.Value)
                    {
                        return new RolloutInfo(new MultiLanguageString("id_inuse_error", typeof(Resource)), ErrorState.ERROR);
                    }

                    if (ID4.HasValue && ID1.Value == ID4.Value)
                    {
                        return new RolloutInfo(new MultiLanguageString("id_inuse_error", typeof(Resource)), ErrorState.ERROR);
                    }
                }
            }
            return null;
        };

        /// <summary>
        /// Parameter-ID check for connections 2 to 4. A ushort is never below 0, so in parameter
        /// mode only a value above 4095 raises id_0_error. The duplicate scan is the same as in
        /// id_check_1, including the exemption for zero.
        /// </summary>
        Func<ToConfigurationProperty<ushort>, ToConfigurationProperty<ushort>, ToConfigurationProperty<ushort>, ToConfigurationProperty<ushort>, ToConfigurationProperty<bool>, RolloutInfo> id_check_0 = (ID1, ID2, ID3, ID4, radio_button) =>
        {
            if (ID1.HasValue && radio_button.HasValue)
            {
                if ((ID1.Value > 4095 || ID1.Value < 0))
                {
                    if (radio_button.Value)
                    {
                        return new RolloutInfo(new MultiLanguageString("id_0_error", typeof(Resource)), ErrorState.ERROR);
                    }
                }

                if (ID1.Value != 0)
                {
                    if (ID2.HasValue && ID1.Value == ID2.Value)
                    {
                        return new RolloutInfo(new MultiLanguageString("id_inuse_error", typeof(Resource)), ErrorState.ERROR);
                    }

                    if (ID3.HasValue && ID1.Value == ID3.Value)
                    {
                        return new RolloutInfo(new MultiLanguageString("id_inuse_error", typeof(Resource)), ErrorState.ERROR);
                    }

                    if (ID4.HasValue && ID1.Value == ID4.Value)
                    {
                        return new RolloutInfo(new MultiLanguageString("id_inuse_error", typeof(Resource)), ErrorState.ERROR);
                    }
                }
            }
            return null;
        };

        /// <summary>
        /// Configured-ID check. An ID above 4095, or between 1 and 255, raises id_256_error, but
        /// only when the mode flag is false (configured mode). Zero is exempt from both the range
        /// test and the duplicate scan. Example: 100 raises the error, 256 and 4095 pass, 0 passes,
        /// and 4096 raises the error.
        /// </summary>
        Func<ToConfigurationProperty<ushort>, ToConfigurationProperty<ushort>, ToConfigurationProperty<ushort>, ToConfigurationProperty<ushort>, ToConfigurationProperty<bool>, RolloutInfo> id_check_256 = (ID1, ID2, ID3, ID4, radio_button) =>
        {
            if (ID1.HasValue && radio_button.HasValue)
            {
                if ((ID1.Value > 4095 || (ID1.Value < 256 && ID1.Value != 0)))
                {
                    if (!radio_button.Value)
                    {
                        return new RolloutInfo(new MultiLanguageString("id_256_error", typeof(Resource)), ErrorState.ERROR);
                    }
                }

                if (ID1.Value != 0)
                {
                    if (ID2.HasValue && ID1.Value == ID2.Value)
                    {
                        return new RolloutInfo(new MultiLanguageString("id_inuse_error", typeof(Resource)), ErrorState.ERROR);
                    }

                    if (ID3.HasValue && ID1.Value == ID3.Value)
                    {
                        return new RolloutInfo(new MultiLanguageString("id_inuse_error", typeof(Resource)), ErrorState.ERROR);
                    }

                    if (ID4.HasValue && ID1.Value == ID4.Value)
                    {
                        return new RolloutInfo(new MultiLanguageString("id_inuse_error", typeof(Resource)), ErrorState.ERROR);
                    }
                }
            }
            return null;

        };

		/// <summary>
		/// The core object passed to the constructor; it is assigned there and nothing else in this
		/// class reads it.
		/// </summary>
		public ICoreObject CoreObject { get; set; }

		/// <summary>
		/// Answers only IPropertyContainer requests, returning PublicProperties. Every other
		/// service type, including a null type, yields null.
		/// </summary>
		public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(IPropertyContainer))
            {
                return this.PublicProperties;
            }
            return null;
        }
    }
}
