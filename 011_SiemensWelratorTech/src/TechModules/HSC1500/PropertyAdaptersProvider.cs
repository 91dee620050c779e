/*
 * Builds a tree of property adapters for one block object and caches it, with configuration,
 * commissioning, diagnostics and compile branches under a root node. Configuration, commissioning
 * and diagnostics each hold offline and online children. Branch factories are registered through
 * AddLazy rather than built up front. A factory that gets its own branch name returns a node with
 * offline and online entries; for any other name it builds the leaf set. A leaf set starts from
 * adapters made by the block in m_TfBlock, then wraps them with descriptors that carry tooltips,
 * visibility rules and dependencies, and adds computed adapters, switches and labels. Order
 * matters: computed adapters look up block adapters by name, so block adapters are added first,
 * and dynamic adapters are initialized against the finished container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.Tech.Base.Model;
using Siemens.Welrator.Tech.TechModules.DataBinding;
using Siemens.Welrator.Tech.TechModules.HardwareInterface;
using Siemens.Welrator.Tech.TechModules.HardwareInterface.ObjectPicker;
using Siemens.Welrator.Tech.TechModules.Model;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.DataBinding;
using Siemens.Welrator.Tech.TmBase.DataBinding.PropertyAdapter;
using Siemens.Welrator.Tech.TmBase.DataBinding.TypeConversion;
using Siemens.Welrator.Tech.TmBase.Model;
using Siemens.Welrator.Tech.TmBase.Spl;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
	internal class PropertyAdaptersProvider : IDisposable
	{
		/// <summary>
		/// These branch names are used twice: as child keys of the root, and inside the shared
		/// factories to tell the branch node apart from its offline and online children.
		/// </summary>
		private const string ConfigurationProperties = "ConfigurationProperties";
		private const string CommissioningProperties = "CommissioningProperties";
		private const string DiagnosticsProperties = "DiagnosticsProperties";

		private readonly List<IDisposable> m_DisposableObjects = new List<IDisposable>();
		/// <summary>
		/// Cached root, built by the first call to GetPropertyAdapters and returned unchanged
		/// afterwards.
		/// </summary>
		private IPropertyContainer m_PropertyContainer;
		/// <summary>
		/// Source of the block-backed adapters and of MajorVersion, which decides which extra
		/// properties and switches are created.
		/// </summary>
		private TfBlock m_TfBlock;

		public PropertyAdaptersProvider(TfBlock tfBlock)
		{
			m_TfBlock = tfBlock;
		}

		/// <summary>
		/// Returns the cached tree. Only the coreObject of the first call is used; later calls
		/// ignore their argument, even if it is a different object.
		/// </summary>
		public IPropertyContainer GetPropertyAdapters(ICoreObject coreObject)
		{
			return m_PropertyContainer ?? (m_PropertyContainer = CreatePropertyAdapters(coreObject));
		}

		private IPropertyContainer CreatePropertyAdapters(ICoreObject coreObject)
		{
			// The root holds only lazy entries. CompileProperties skips the offline/online level:
			// it goes straight to CreateConfigurationProperties2 under its own name, which is
			// neither OnlineProperties nor OfflineProperties, so it is built as an offline,
			// non-readonly leaf.
			var result = new PropertyContainerTreeNode("Root", null, coreObject);
			result.AddLazy(ConfigurationProperties, CreateConfigurationProperties);
			result.AddLazy(CommissioningProperties, CreateCommissioningProperties);
			result.AddLazy(DiagnosticsProperties, CreateDiagnosticsProperties);
			result.AddLazy("CompileProperties", CreateConfigurationProperties2);

			return result;
		}

		/// <summary>
		/// Serves both the DiagnosticsProperties branch and its two children, because each child is
		/// registered with this same method. The branch name gives the container; any other name
		/// gives a leaf.
		/// </summary>
		private IPropertyAdapter CreateDiagnosticsProperties(string propertyName, IPropertyContainer parent, ICoreObject coreObject)
		{
			if (propertyName == DiagnosticsProperties)
			{
				var result = new PropertyContainerTreeNode(propertyName, parent, coreObject);
				result.AddLazy("OfflineProperties", CreateDiagnosticsProperties);
				result.AddLazy("OnlineProperties", CreateDiagnosticsProperties);
				return result;
			}
			else
			{
				var result = new PropertyContainerTreeNode(propertyName, parent, coreObject);

				// Registers a factory for names ending in ?Label, so a label adapter can be
				// requested for any property in this leaf without being added up front.
				result.AddPropertyFactory("?Label", pa => new LabelPropertyAdapter(pa, true));
				
				var onlineProperties = propertyName == "OnlineProperties";
				// Diagnostics values are always requested readonly, offline and online alike. Only
				// the online flag follows the child name.
				CreateAndAddDBProperties(coreObject, result, new DiagnosticPropertyDescriptorProvider(), onlineProperties, true);
				// CountValue, CapturedValue and MeasuredValue must already exist at this point;
				// they come from the descriptor provider in the previous call, and the indexer
				// result is wrapped directly.
				result.Add(new LabelPropertyAdapter(result["CountValue"], false));
                result.Add(new LabelPropertyAdapter(result["CapturedValue"], false));
                result.Add(new LabelPropertyAdapter(result["MeasuredValue"], false));

                // Adds ErrorText, which reads ErrorID from this container, so it must come after
                // the block properties.
                AddErrorDescriptionProperty(coreObject, result);

				var block = m_TfBlock;
				// The HWID adapter is not added to the container itself. It only feeds the module
				// picker below.
				var hwidAdapter = block.CreatePropertyAdapter("Configuration.HWID", onlineProperties);
				result.Add(block.CreatePropertyAdapter("Configuration.ChannelNo", onlineProperties));
				result.Add(new LaddrObjectPicker(
				    "Configuration.Module",
				    new TmObjectPickerContext(coreObject),
				    coreObject,
				    hwidAdapter));

				var hintTextProperty = CreateHintTextProperty();
				result.Add(hintTextProperty);

				// Runs last so every dynamic adapter, including the hint text, is initialized
				// against the complete leaf.
				InitializeDynamicProperties(result);
				return result;
			}
		}

		/// <summary>
		/// Builds the diagnostics hint text from the selected module's text and a channel phrase.
		/// The channel phrase is filled only when ChannelNo is a short and a module is selected,
		/// and only for channels 0 and 1. Any other channel, a non-short value or no module gives
		/// an empty channel phrase.
		/// </summary>
		private static VirtualPropertyAdapter<MultiLanguageString> CreateHintTextProperty()
		{
			var hintTextProperty = new VirtualPropertyAdapter<MultiLanguageString>(
				"HardwareModuleDiagnosticHint",
				container => {
					// The direct cast requires Configuration.Module to be a LaddrObjectPicker,
					// which CreateDiagnosticsProperties adds before this adapter.
					var hwPropertyAdapter = (LaddrObjectPicker) container["Configuration.Module"];
					MultiLanguageString channelString = "";

					var channelValue = container["Configuration.ChannelNo"].PropertyValue;
					if (channelValue is short && hwPropertyAdapter.PropertyValue != null)
					{
						switch ((short) channelValue)
						{
							case 0:
								channelString = new MultiLanguageString("Text_Channel_0", typeof(CommonResource));
								break;
							case 1:
								channelString = new MultiLanguageString("Text_Channel_1", typeof(CommonResource));
								break;
						}
					}

					return new MultiLanguageString("Text_ModuleDiagnosticHint", typeof(CommonResource), hwPropertyAdapter.ValueAsString, channelString);
				},
				null,
				"Configuration.ChannelNo,Configuration.Module")
			{ TypeConverter = new MultiLanguageStringTypeConverter() };
			return hintTextProperty;
		}

		/// <summary>
		/// Serves the CommissioningProperties branch and its offline and online children. For a
		/// leaf it builds the write list and read list, extended when MajorVersion &gt; 2, and
		/// creates block adapters for both. It then adds error tooltips and, for newer versions,
		/// labels and visibility rules that swap between the normal and _M reference values.
		/// </summary>
		private IPropertyAdapter CreateCommissioningProperties(string propertyName, IPropertyContainer parent, ICoreObject coreObject)
		{
			if (propertyName == CommissioningProperties)
			{
				var commissioningProperties = new PropertyContainerTreeNode(propertyName, parent, coreObject);
				commissioningProperties.AddLazy("OfflineProperties", CreateCommissioningProperties);
				commissioningProperties.AddLazy("OnlineProperties", CreateCommissioningProperties);
				return commissioningProperties;
			}

			var writeOnlyPropertiesLatestV4 = new[]
			{
				"NewCountValue",
				"NewReferenceValue0",
				"NewReferenceValue1",
				"NewUpperLimit",
				"NewLowerLimit",
				"NewStartValue",
				"SwGate",
				"SetCountValue",
				"CaptureEnable",
				"SyncEnable",
				"ErrorACK",
				"EventACK",
				"UserCmdFlag.SetUpperLimit",
				"UserCmdFlag.SetReferenceValue1",
				"UserCmdFlag.SetReferenceValue0",
				"UserCmdFlag.SetStartValue",
				"UserCmdFlag.SetLowerLimit"
			};

			var readOnlyPropertiesLatestV4 = new[]
			{
				"CurUpperLimit",
				"CurReferenceValue1",
				"CurReferenceValue0",
				"CurStartValue",
				"CurLowerLimit",
				"StatusHW",
				"StatusGate",
				"StatusUp",
				"StatusDown",
				"CompResult0",
				"CompResult1",
				"SyncStatus",
				"CaptureStatus",
				"ZeroStatus",
				"PosOverflow",
				"NegOverflow",
				"Error",
				"ErrorID",
				"CountValue",
				"CapturedValue",
				"MeasuredValue"
			};

			var block = m_TfBlock;
			var majorVersion = block.MajorVersion;
			// Version 3 and later add the _M reference values and the CompareMeasuredValue flag
			// that chooses between them. The same check is repeated below for the labels and
			// descriptors.
			if (majorVersion > 2)
			{
				writeOnlyPropertiesLatestV4 = writeOnlyPropertiesLatestV4.Append("NewReferenceValue0_M").Append("NewReferenceValue1_M");
				readOnlyPropertiesLatestV4 = readOnlyPropertiesLatestV4.Append("CompareMeasuredValue").Append("CurReferenceValue0_M").Append("CurReferenceValue1_M");
			}

			var result = new PropertyContainerTreeNode(propertyName, parent, coreObject);
			var online = propertyName == "OnlineProperties";

			// Write adapters pass !online as an extra argument that the read list does not get, so
			// offline and online write adapters are created differently.
			var writeOnlyPropertyAdapters = block.CreateProperties(writeOnlyPropertiesLatestV4, online, !online);
			var readOnlyPropertyAdapters = block.CreateProperties(readOnlyPropertiesLatestV4, online);
			result.AddRange(writeOnlyPropertyAdapters.Concat(readOnlyPropertyAdapters));

			AddErrorDescriptionProperty(coreObject, result);

			// Find can return null when no info named Error exists. The result is passed to the
			// tooltip provider unchecked.
			var errorDescriptionInfo = ObjectInfos.PropertyInfos.Find(pi => pi.Name == "Error");
			((AbstractSplProperty) result["Error"]).AddService(typeof(IToolTipServiceProvider), new LazyToolTipServiceProvider<CommonResource>(errorDescriptionInfo));

			var errorIDInfo = ObjectInfos.PropertyInfos.Find(pi => pi.Name == "ErrorID");
			((AbstractSplProperty) result["ErrorID"]).AddService(typeof(IToolTipServiceProvider), new LazyToolTipServiceProvider<CommonResource>(errorIDInfo));

			// Each label shows the _M name while CompareMeasuredValue is exactly true. For
			// example, NewReferenceValue0Label reads NewReferenceValue0_M: when the flag is true,
			// and NewReferenceValue0: when it is false or null.
			if (majorVersion > 2)
			{
				var rodbNames = new[] {"NewReferenceValue0", "NewReferenceValue1", "CurReferenceValue0", "CurReferenceValue1"};
				var labelTypeConverter = new LabelTypeConverter();
				result.AddRange(
					rodbNames.Select(name => new VirtualPropertyAdapter<string>(
						name + "Label",
						pc => true.Equals(pc["CompareMeasuredValue"].PropertyValue) ? name + "_M:" : name + ":",
						null,
						"CompareMeasuredValue")
					{ TypeConverter = labelTypeConverter }));

				// Both descriptor groups carry a UI dependency on CompareMeasuredValue, so their
				// visibility is checked again when that flag changes.
				var dependsUiOn_CompareMeasuredValue = DependencyInfo.UiDependenciesFrom("CompareMeasuredValue").ToList();
				var refValueWriteable = new PropertyDescriptorImpl(
					"NewReferenceValue0",
					null,
					null,
					null,
					breadcrumbAllowed: null,
					contextHelpAllowed: null,
					isConnector: null,
					toolboxCategory: null,
					toolboxCategoryDisplayName: null,
					toolboxCategoryDisplayNameRef: null,
					toolboxSubcategory: null,
					visibilityPrecondition: pc => !true.Equals(pc["CompareMeasuredValue"].PropertyValue),
					conditionalToolboxSubcategory: null,
					redefinitions: null,
					dependencyInfos: dependsUiOn_CompareMeasuredValue,
					dependantProperties: null);
				// This group is visible only when CompareMeasuredValue is true, and the first
				// group only when it is not. So exactly one of each plain/_M pair shows at a time.
				var refValueReadable = refValueWriteable
					.Clone("NewReferenceValue0_M")
					.Redefine(
						visibilityPrecondition: pc => true.Equals(pc["CompareMeasuredValue"].PropertyValue));
				foreach (var data
					in new[]
					{
						refValueWriteable,
						refValueWriteable.Clone("NewReferenceValue1"),
						refValueWriteable.Clone("CurReferenceValue0"),
						refValueWriteable.Clone("CurReferenceValue1"),
						refValueReadable,
						refValueReadable.Clone("NewReferenceValue1_M"),
						refValueReadable.Clone("CurReferenceValue0_M"),
						refValueReadable.Clone("CurReferenceValue1_M")
					})
				{
					// Replaces each named adapter in result with a wrapper carrying its
					// descriptor. Every name here must already have been created by
					// CreateProperties above.
					WrapPropertyAdapter(data, result[data.Name], result, coreObject);
				}
			}


			InitializeDynamicProperties(result);
			
			return result;
		}

		/// <summary>
		/// Adds a computed ErrorText property and its label. ErrorText maps the ushort ErrorID to a
		/// resource key through the table below. It yields an empty string when ErrorID is not a
		/// ushort or is not in the table.
		/// </summary>
		private static void AddErrorDescriptionProperty(ICoreObject coreObject, PropertyContainerTreeNode result)
		{
			var errorDescriptionIds = new Dictionary<ushort, string>
			{
				{0x80A1, "ErrorId_80A1"},
				{0x80A2, "ErrorId_80A2"},
				{0x80A3, "ErrorId_80A3"},
				{0x80B1, "ErrorId_80B1"},
				{0x80B4, "ErrorId_80B4"},
				{0x80B5, "ErrorId_80B5"},
				{0x80B6, "ErrorId_80B6"},
				{0x80B7, "ErrorId_80B7"},
				{0x80B8, "ErrorId_80B8"},
				{0x80B9, "ErrorId_80B9"},
				{0x80C0, "ErrorId_80C0"},
				{0x80C1, "ErrorId_80C1"},
				{0x80C2, "ErrorId_80C2"},
				{0x80C3, "ErrorId_80C3"},
				{0x80C4, "ErrorId_80C4"},
				{0x80C5, "ErrorId_80C5"},
				{0x80C6, "ErrorId_80C6"},
				{0x80C7, "ErrorId_80C7"},
				{0x80C8, "ErrorId_80C8"},
			};

			// The lambda reads ErrorID on each evaluation, not when the adapter is built, so
			// ErrorID only has to be in the container by the time the text is read.
			var errorTextAdapter = new VirtualPropertyAdapter<MultiLanguageString>(
				"ErrorText",
				pc => {
					var id = pc["ErrorID"].PropertyValue;
					if (id is ushort && errorDescriptionIds.TryGetValue((ushort) id, out string idString))
					{
						return new MultiLanguageString(idString, typeof(CommonResource));
					}

					return (MultiLanguageString) string.Empty;
				},
				null,
				null)
				{ TypeConverter = new LabelTypeConverter() };

			// The descriptor gives ErrorText its display name and a value dependency on ErrorID,
			// so the text is refreshed when ErrorID changes.
			var errorTextPropertyData = new PropertyDescriptorImpl(
				"ErrorText",
				new MultiLanguageString("Text_Error_Description", typeof(CommonResource)),
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				new []{ DependencyInfo.ValueDependencyFrom("ErrorID") },
				null);
			// Both the descriptor and the virtual adapter are bound to the container before
			// wrapping. The label added next wraps result["ErrorText"], the wrapped adapter.
			errorTextPropertyData.InitializePropertyContainer(result);
			errorTextAdapter.InitializePropertyContainer(result);
			WrapPropertyAdapter(errorTextPropertyData, errorTextAdapter, result, coreObject);
			result.Add(new LabelPropertyAdapter(result["ErrorText"], false));
		}

		/// <summary>
		/// Builds only the ConfigurationProperties branch node. Both of its children go to
		/// CreateConfigurationProperties2, which builds the leaves.
		/// </summary>
		private IPropertyAdapter CreateConfigurationProperties(string propertyName, IPropertyContainer parent, ICoreObject coreObject)
		{
			var result = new PropertyContainerTreeNode(propertyName, parent, coreObject);
			result.AddLazy("OfflineProperties", CreateConfigurationProperties2);
			result.AddLazy("OnlineProperties", CreateConfigurationProperties2);
			return result;
		}

		/// <summary>
		/// Builds one configuration leaf for offline, online or compile use. It starts with Subtype
		/// and Block, registers the ?ReadOnly factory, adds block adapters from the
		/// version-specific descriptor provider, and then all computed and helper properties.
		/// Online leaves request block adapters as readonly; offline and compile leaves do not.
		/// </summary>
		private PropertyContainerTreeNode CreateConfigurationProperties2(string propertyName, IPropertyContainer parent, ICoreObject coreObject)
		{
			var block = m_TfBlock;
			var subtype = ((ICoreAttributes) coreObject.GetAttributeSet(typeof(ICoreAttributes))).Subtype;
			IPropertyAdapter subtypeAdapter = new PropertyAdapter<string>("Subtype", subtype);
			IPropertyAdapter blockAdapter = new PropertyAdapter<ICoreObject>("Block", coreObject);
			var result = new PropertyContainerTreeNode(propertyName, parent, coreObject) { subtypeAdapter, blockAdapter };
			// Names ending in ?ReadOnly get a read-only view of the base adapter.
			// GetPrivateProperties relies on this for Configuration.FiltertimeDI?ReadOnly.
			result.AddPropertyFactory("?ReadOnly", pa => new ReadOnlyPropertyAdapter(pa));

			var propertyDescriptorProvider = new ConfigurationPropertyDescriptorProvider(result, block.MajorVersion);
			var online = propertyName == "OnlineProperties";
			CreateAndAddDBProperties(coreObject, result, propertyDescriptorProvider, online, online);
			CreateAllOtherPropertiesAndInitialize(result, coreObject, propertyDescriptorProvider, online);
			// Offline and compile leaves register the hardware connection for changes; online
			// leaves never do. The cast requires the adapter stored as HardwareConnection to be a
			// HardwareConnection.
			if (!online)
			{
				((HardwareConnection) result["HardwareConnection"]).RegisterForChanges();
			}

			return result;
		}

		/// <summary>
		/// Fills the rest of a configuration leaf in a fixed order: helper adapters, the
		/// AllPublicProperties self reference, descriptor wrapping, labels, dynamic initialization,
		/// and finally converters. The converters look up wrapped adapters, so they must come after
		/// the wrapping steps.
		/// </summary>
		private void CreateAllOtherPropertiesAndInitialize(PropertyContainerTreeNode propertyContainer, ICoreObject coreObject, IPropertyDescriptorProvider propertyDescriptorProvider, bool online)
		{
			var forCompile = propertyContainer.PropertyName == "CompileProperties";
			// GetPrivateProperties is a lazy iterator, and each item is added before the next is
			// produced. That is why its later lookups, such as Configuration.OperatingMode, can
			// find adapters yielded earlier in the same loop.
			foreach (var adapter in GetPrivateProperties(coreObject, propertyContainer, online, forCompile))
			{
				if (adapter is IDynamic)
				{
					adapter.As<IDynamic>().InitializePropertyContainer(propertyContainer);
				}

				propertyContainer.Add(adapter);
			}

			// Exposes the container itself as a property value, so bindings can reach the whole
			// leaf through one name.
			propertyContainer.Add(new PropertyAdapter<IPropertyContainer>("AllPublicProperties", propertyContainer));

			CreateTemporaryProperties(propertyContainer, coreObject, propertyDescriptorProvider, forCompile);
			CreateAndAddLabelPropertyAdapters(propertyContainer);
			InitializeDynamicProperties(propertyContainer);
			// Both converter steps cast to PropertyAdapterWrapperBase, so the properties they
			// touch must have been wrapped by a descriptor earlier; otherwise the cast throws.
			SetSpecialTypeConverterForPulseDuration(propertyContainer);
			SetSpecialTypeConverterForUpdateTime(propertyContainer);
		}

		private void SetTypeConverterWithFactorForScaledProperties(IEnumerable<IPropertyAdapter> propertyContainer)
		{
			IPropertyValidateInput sharedInputValidation = new NumericInputValidation();
			foreach (var propertyAdapter in propertyContainer.Where(pa => pa.GetService(typeof(IScaledDisplayValue)) != null).Cast<PropertyAdapterWrapperBase>())
			{
				var typeConverter = new TypeConverterWithFactor<int>(((IScaledDisplayValue) propertyAdapter.GetService(typeof(IScaledDisplayValue))).ScaleFactor);
				propertyAdapter.TypeConverter = typeConverter;
				propertyAdapter.AddService(sharedInputValidation);
			}
		}

		/// <summary>
		/// Both DQ pulse durations share one ushort converter with factor 0.1 and format 0.0, and
		/// one NumericInputValidation instance.
		/// </summary>
		private static void SetSpecialTypeConverterForPulseDuration(IPropertyContainer propertyContainer)
		{
			var pulseDurationDQ0 = (PropertyAdapterWrapperBase) propertyContainer["Configuration.BehaviorDQ0.PulseDuration"];
			var pulseDurationDQ1 = (PropertyAdapterWrapperBase) propertyContainer["Configuration.BehaviorDQ1.PulseDuration"];
			TypeConverter typeConverter = new TypeConverterWithFactor<ushort>(0.1, "0.0");
			pulseDurationDQ0.TypeConverter = typeConverter;
			pulseDurationDQ1.TypeConverter = typeConverter;
			IPropertyValidateInput sharedInputValidation = new NumericInputValidation();
			pulseDurationDQ0.AddService(sharedInputValidation);
			pulseDurationDQ1.AddService(sharedInputValidation);
		}

		/// <summary>
		/// Update time gets an int converter with factor 0.001 and three decimals, plus numeric
		/// input validation.
		/// </summary>
		private static void SetSpecialTypeConverterForUpdateTime(IPropertyContainer propertyContainer)
		{
			var updateTime = (PropertyAdapterWrapperBase) propertyContainer["Configuration.Measuring.UpdateTime"];
			TypeConverter typeConverter = new TypeConverterWithFactor<int>(0.001, "0.000");
			updateTime.TypeConverter = typeConverter;
			IPropertyValidateInput sharedInputValidation = new NumericInputValidation();
			updateTime.AddService(sharedInputValidation);
		}

		/// <summary>
		/// Wraps adapters that already exist under a descriptor's BaseName, or under its Name when
		/// BaseName is null. Descriptors with no matching adapter are skipped silently. Tooltips
		/// are left out for the compile leaf.
		/// </summary>
		private static void CreateTemporaryProperties(PropertyContainerTreeNode propertyContainer, ICoreObject coreObject, IPropertyDescriptorProvider propertyDescriptorProvider, bool forCompile)
		{
			foreach (var propertyDescriptor in propertyDescriptorProvider.GetOtherPropertyDescriptors())
			{
				var propertyName = propertyDescriptor.BaseName ?? propertyDescriptor.Name;
				var propertyAdapter = propertyContainer[propertyName];
				if (propertyAdapter != null)
				{
					if (!forCompile)
					{
						AddToolTipAspect(propertyDescriptor as PropertyDescriptorImpl);
					}
					
					WrapPropertyAdapter(propertyDescriptor, propertyAdapter, propertyContainer, coreObject);
				}
			}
		}

		/// <summary>
		/// For each block-item descriptor: if it has a BaseName, the existing adapter of that name
		/// is wrapped again under the new descriptor; otherwise a fresh adapter is created from the
		/// block. A BaseName target must already be in the container, so the provider's order
		/// matters.
		/// </summary>
		private void CreateAndAddDBProperties(ICoreObject coreObject, PropertyContainerTreeNode propertyContainer, IPropertyDescriptorProvider propertyDescriptorProvider, bool online, bool @readonly)
		{
			var block = m_TfBlock;
			foreach (var propertyDescriptor in propertyDescriptorProvider.GetPropertyDescriptorsForBlockItems())
			{
				// Unlike CreateTemporaryProperties, tooltips are added here for every leaf,
				// compile included.
				AddToolTipAspect(propertyDescriptor as PropertyDescriptorImpl);

				if (propertyDescriptor.BaseName != null)
				{
					WrapPropertyAdapter(propertyDescriptor, propertyContainer[propertyDescriptor.BaseName], propertyContainer, coreObject);
				}
				else
				{
					var propertyAdapter = block.CreatePropertyAdapter(propertyDescriptor.Name, online, @readonly);
					WrapPropertyAdapter(propertyDescriptor, propertyAdapter, propertyContainer, coreObject);
				}
			}
		}

		/// <summary>
		/// Does nothing for null, which is also what the callers' as-cast yields for any descriptor
		/// that is not a PropertyDescriptorImpl. A tooltip service is added only when a display
		/// info with the same name exists and its HelpId is positive.
		/// </summary>
		private static void AddToolTipAspect(PropertyDescriptorImpl data)
		{
			if (data == null)
			{
				return;
			}

			var propertyDisplayInfo = ObjectInfos.PropertyInfos.Find(pi => pi.Name == data.Name);
			if (propertyDisplayInfo != null && propertyDisplayInfo.HelpId > 0)
			{
				var toolTipProvider = new LazyToolTipServiceProvider<CommonResource>(propertyDisplayInfo);
				data.AddService(toolTipProvider);
			}
		}

		/// <summary>
		/// Uses the container's own enumeration when it has one, and otherwise resolves each name
		/// in Properties. An adapter counts as dynamic either itself or through the descriptor
		/// service of its wrapper, and each one found is bound to this container.
		/// </summary>
		private static void InitializeDynamicProperties(IPropertyContainer propertyContainer)
		{
			foreach (var dynamic in (propertyContainer as IEnumerable<IPropertyAdapter> ?? propertyContainer.Properties.Select(name => propertyContainer[name]))
			    .Select(
			        pa =>
			        {
			            if (pa is IDynamic)
			            {
			                return pa as IDynamic;
			            }

			            return pa.GetService(typeof(IPropertyDescriptor)) as IDynamic;
			        })
			    .Where(d => d != null))
			{
				dynamic.InitializePropertyContainer(propertyContainer);
			}
		}

		/// <summary>
		/// Adds an unnamed-style label adapter for each adapter whose descriptor has a display
		/// name. ToList takes a snapshot first, so the Add calls do not change the sequence that is
		/// being enumerated.
		/// </summary>
		private static void CreateAndAddLabelPropertyAdapters(PropertyContainerTreeNode propertyContainer)
		{
			foreach (var adapter in propertyContainer.Select(adapter => new { adapter, propertyDescriptor = adapter.GetService(typeof(IPropertyDescriptor)) as IPropertyDescriptor })
			    .Where(a => a.propertyDescriptor != null && a.propertyDescriptor.DisplayName != null)
			    .Select(a => a.adapter)
			    .ToList())
			{
				propertyContainer.Add(new LabelPropertyAdapter(adapter, false));
			}
		}

		/// <summary>
		/// Loads the command processor from the object's context on each call, and wraps the
		/// adapter with it and the descriptor. If the container already holds a property of the
		/// wrapper's name, that entry is initialized if dynamic and then removed, so the wrapper
		/// replaces it rather than sitting next to it.
		/// </summary>
		private static void WrapPropertyAdapter(IPropertyDescriptor propertyDescriptor, IPropertyAdapter propertyAdapter, PropertyContainerTreeNode propertyContainer, ICoreObject coreObject)
		{
			var commandProcessor = ((IDlc) coreObject.Context).WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
			IPropertyAdapter wrapped = new PropertyAdapterWrapperBase(propertyAdapter, propertyDescriptor, commandProcessor);
			if (propertyContainer.Properties.Contains(wrapped.PropertyName))
			{
				var existingAdapter = propertyContainer[wrapped.PropertyName];
				if (existingAdapter is IDynamic)
				{
					(existingAdapter as IDynamic).InitializePropertyContainer(propertyContainer);
				}

				propertyContainer.Remove(wrapped.PropertyName);
			}

			propertyContainer.Add(wrapped);
		}

		/// <summary>
		/// Yields the helper adapters of a configuration leaf. Several lookups on context depend on
		/// adapters that CreateAndAddDBProperties added earlier, or that this iterator yielded
		/// earlier in the same loop. The hardware connection created here is captured by the later
		/// lambdas, so they all use the same instance.
		/// </summary>
		private IEnumerable<IPropertyAdapter> GetPrivateProperties(ICoreObject coreObject, IPropertyContainer context, bool online, bool forCompile = false)
		{
			// Blocks older than version 3 get a fixed OperatingMode adapter holding int 1. Because
			// it is an int, the byte comparisons with measuringMode below are always false for
			// those blocks.
			if (TfBlock.GetMajorVersion(coreObject) < 3)
			{
				yield return new PropertyAdapter<int>("Configuration.OperatingMode", 1);
			}

			var tfBlock = m_TfBlock;
			// Here the readonly flag follows online, unlike the diagnostics leaf, which always
			// passes readonly.
			var hwidAdapter = tfBlock.CreatePropertyAdapter("Configuration.HWID", online, online);
			yield return new LaddrObjectPicker(
			    "Configuration.Module",
			    new TmObjectPickerContext(coreObject),
			    coreObject,
			    hwidAdapter);

			if (!forCompile)
			{
				foreach (var propertyAdapter in GetUIOnlyRelevantProperties())
				{
					yield return propertyAdapter;
				}
			}

			var hardwareConnection = new HardwareConnection(
				new HardwareConnection.HardwareConnectionConfiguration
				{
					HardwareObjectPropertyName = "Configuration.Module",
					AttributeAssociations = ObjectInfos.PropertyNamesMap
				});
			// Reading SynchronizeConfiguration always gives false; writing any value triggers a
			// hardware synchronization instead.
			yield return new VirtualPropertyAdapter<bool>(
				"SynchronizeConfiguration",
				pc => false,
				(pc, newValue) => hardwareConnection.SynchronizeConfiguration());
			yield return hardwareConnection;
			// DI2 is available only when neither a position input module nor the onboard counter
			// is selected.
			yield return new VirtualPropertyAdapter<bool>("IsDI2Available", pc => !hardwareConnection.IsPosInputModuleSelected() && !hardwareConnection.IsOnboardHSCSelected(), null, "Configuration.ChannelNo");

			// With MajorVersion >= 4 the result is true when no hardware is connected. When
			// hardware is connected, it is true only for a non-onboard module with firmware 1.3 or
			// newer. For example, version 4 with onboard hardware connected gives false, and
			// version 3 always gives false.
			Func<bool> fwVersion13FeaturesAvailable = () => m_TfBlock.MajorVersion >= 4 && (!hardwareConnection.Connected || !hardwareConnection.IsOnboardHSCSelected() && hardwareConnection.SelectedFwVersion >= new Version("1.3"));
			yield return new VirtualPropertyAdapter<bool>("IsFrequencyCaptureSupported", pc => fwVersion13FeaturesAvailable(), null, "Configuration.ChannelNo");
			// When the version features apply, consistency holds only if DQ1.SetOutput is a boxed
			// byte 4. A missing adapter, a null value, or an int 4 all fail, because byte.Equals
			// needs a byte. Without those features the check is always true.
			yield return new VirtualPropertyAdapter<bool>("CheckRefValuesConsistency", pc => {
				if (fwVersion13FeaturesAvailable())
				{
					const byte valueFrequencyChannel = 4;
					return valueFrequencyChannel.Equals(pc["Configuration.BehaviorDQ1.SetOutput"]?.PropertyValue);
				}

				return true;
			}, null, string.Join(",", "Configuration.ChannelNo", "Configuration.BehaviorDQ1.SetOutput"));

			// Blocks before version 4 get a hidden FrequencyCapture property that always reads
			// true.
			if (m_TfBlock.MajorVersion < 4)
			{
				yield return new VirtualPropertyAdapter<bool>("Configuration.CounterInputs.FrequencyCapture", pc => true, null, null)
				{
					Browsable = false
				};
			}

			// The attribute access is fetched through a function each time, so the tooltip follows
			// whichever hardware object is currently connected.
			Func<IAttributeAccess> getCurrentAttributeAccessFunc = () => ((IConfigObject) hardwareConnection.HardwareObject).AttributeAccess;
			var channelNumber = context["Configuration.ChannelNo"];
			var filterTimeDi = context["Configuration.FiltertimeDI"];
			// Switches on the channel number. With the onboard counter selected, the module's own
			// filter time attribute is shown; otherwise the block's FiltertimeDI adapter. The
			// block adapter is also attached as a service in both cases.
			yield return new PropertyAdapterSwitch(
				"FiltertimeSwitchDI0",
				channelNumber,
				trigger => hardwareConnection.IsOnboardHSCSelected() ? EvvazaHelper.GetMddPropertyAdapter(hardwareConnection.HardwareObject, "FilterTimeDI0[0]") : context["Configuration.FiltertimeDI"])
			.AddService(new LazyToolTipServiceProvider<object>(new HwPropertyToolTipRawInfo(getCurrentAttributeAccessFunc, "FilterTimeDI0[0]")))
			.AddService(filterTimeDi);

			// Same as DI0, except the fallback is the read-only view produced by the ?ReadOnly
			// factory, so DI1 cannot be edited through the block value.
			yield return new PropertyAdapterSwitch(
				"FiltertimeSwitchDI1",
				channelNumber,
				trigger => hardwareConnection.IsOnboardHSCSelected() ? EvvazaHelper.GetMddPropertyAdapter(hardwareConnection.HardwareObject, "FilterTimeDI1[0]") : context["Configuration.FiltertimeDI?ReadOnly"])
			.AddService(new LazyToolTipServiceProvider<object>(new HwPropertyToolTipRawInfo(getCurrentAttributeAccessFunc, "FilterTimeDI1[0]")))
			.AddService(filterTimeDi);

			// Is null when no OperatingMode adapter exists, in which case none of the reference
			// switches or the axis label are created.
			var opMode = context["Configuration.OperatingMode"];
			if (opMode != null)
			{
				const byte measuringMode = 2;
				// Each switch shows the _M variant only while OperatingMode holds byte 2; any
				// other value, or a non-byte value, shows the normal reference.
				yield return new PropertyAdapterSwitch(
					"Configuration.Values.Reference0_Switch",
					opMode,
					trigger => measuringMode.Equals(trigger.PropertyValue) ?
						context["Configuration.Values.Reference0_M"] :
						context["Configuration.Values.Reference0"]);
				yield return new PropertyAdapterSwitch(
					"Configuration.Values.Reference1_Switch",
					opMode,
					trigger => measuringMode.Equals(trigger.PropertyValue) ?
						context["Configuration.Values.Reference1_M"] :
						context["Configuration.Values.Reference1"]);

				yield return new PropertyAdapterSwitch(
					"Configuration.Values.Reference0_1_Switch",
					opMode,
					trigger => measuringMode.Equals(trigger.PropertyValue) ?
						context["Configuration.Values.Reference0_M_1"] :
						context["Configuration.Values.Reference0_1"]);
				yield return new PropertyAdapterSwitch(
					"Configuration.Values.Reference1_1_Switch",
					opMode,
					trigger => measuringMode.Equals(trigger.PropertyValue) ?
						context["Configuration.Values.Reference1_M_1"] :
						context["Configuration.Values.Reference1_1"]);

				yield return new VirtualPropertyAdapter<MultiLanguageString>(
					"BehaviorDQ_ValueAxisLabel",
					pc => {
						if (measuringMode.Equals(pc["Configuration.OperatingMode"].PropertyValue))
						{
							return new MultiLanguageString("Text_Measuring_Value", typeof(CommonResource));
						}

						return new MultiLanguageString("Text_Counter_Value", typeof(CommonResource));
					},
					null,
					"Configuration.OperatingMode")
				{ TypeConverter = new LabelTypeConverter() };
			}
		}

		/// <summary>
		/// Yields adapters needed only by the editor UI: signal and output images, pulse symbol and
		/// set/reset labels. CreateAllOtherPropertiesAndInitialize leaves them out of the compile
		/// leaf.
		/// </summary>
		private static IEnumerable<IPropertyAdapter> GetUIOnlyRelevantProperties()
		{
			var iD0Image = "SignalTypeImage";
			// SignalType 3 and 4 fold SignalEvaluation into the upper bits. For example, type 4
			// with evaluation 2 gives (2 << 4) + 4 = 36, which maps to Signal_ABN_Quadruple. Other
			// types map directly. A missing value or a non-byte value makes the unboxing throw,
			// and TryOrDefault turns that into 0.
			Func<IPropertyContainer, int> valueFunc =
				pc => TryOrDefault(
					() => {
						var value = (byte) pc["Configuration.CounterInputs.SignalType"].PropertyValue;
						return (value == 3 || value == 4) ?
							((byte) pc["Configuration.CounterInputs.SignalEvaluation"].PropertyValue << 4) + value :
							value;
					},
					0);
			yield return new ImagePropertyAdapter<int>(
			    iD0Image,
			    valueFunc,
			    new Dictionary<object, string>
			    {
			        {0, "Signal_PulseAOnly"},
			        {1, "Signal_APulse_BDirection"},
			        {2, "Signal_UpA_DownB"},
			        {3, "Signal_AB_Single"},
			        {19, "Signal_AB_Double"},
			        {35, "Signal_AB_Quadruple"},
			        {4, "Signal_ABN_Single"},
			        {20, "Signal_ABN_Double"},
			        {36, "Signal_ABN_Quadruple"}
			    },
			    typeof(CommonResource)
			);

			// Builds one image selector per output index. The "0" in each name template is
			// replaced by the index, so index 1 reads Configuration.BehaviorDQ1.SetOutput; this
			// works because the templates contain no other zero.
			Func<int, Func<IPropertyContainer, int>> getImageValueTemplate = index =>
				pc => {
					var setOutput = pc["Configuration.BehaviorDQ0.SetOutput".Replace("0", index.ToString(CultureInfo.InvariantCulture))].PropertyValue;
					var countDirection = pc["Configuration.BehaviorDQ0.CountingDirection".Replace("0", index.ToString(CultureInfo.InvariantCulture))].PropertyValue;
					var opMode = pc["Configuration.OperatingMode"]?.PropertyValue;

					// Without byte values for both output mode and direction, the key is 0, which
					// maps to SH9_A.
					if (!(setOutput is byte) || !(countDirection is byte))
					{
						return 0;
					}

					var measuring = false;
					if (opMode is byte)
					{
						measuring = (byte) opMode == 2;
					}

					var setOutputValue = (byte) setOutput;
					var cDirectionValue = (byte) countDirection;
					// Direction only takes part for output modes 3 and 5 outside measuring mode;
					// otherwise it is cleared to 0.
					if (measuring ||
					    (setOutputValue != 3 &&
					     setOutputValue != 5))
					{
						cDirectionValue = 0;
					}

					// Packs measuring into bit 8, output mode into bits 4 to 7 and direction into
					// bits 0 to 3. For example, output 3 with direction 2 gives 0x032 (SH8), and
					// measuring with output 2 gives 0x120 (SH21).
					return ((measuring ? 0x100 : 0) | (setOutputValue << 4) | cDirectionValue);
				};

			var valueImageNameMap = new Dictionary<object, string>
			{
				{0x000, "SH9_A"},
				{0x010, "SH1"},
				{0x020, "SH2"},
				{0x040, "SH10"},
				{0x031, "SH7"},
				{0x032, "SH8"},
				{0x033, "SH6"},
				{0x051, "SH4"},
				{0x052, "SH5"},
				{0x053, "SH3"},
				{0x110, "SH20"}, // OperatingMode::Measuring
				{0x120, "SH21"}, // OperatingMode::Measuring
				{0x140, "SH22"}, // OperatingMode::Measuring
				{0x160, "SH23"}, // OperatingMode::Measuring
				{0x100, "SH24"} // OperatingMode::Measuring
			};
			yield return new ImagePropertyAdapter<int>("BehaviorDQ0Image", getImageValueTemplate(0), valueImageNameMap, typeof(CommonResource));
			yield return new ImagePropertyAdapter<int>("BehaviorDQ1Image", getImageValueTemplate(1), valueImageNameMap, typeof(CommonResource));

			yield return new PropertyAdapter<string>("PulseDurationSymbol", "T");

			yield return new MlsAdapter("PlcSetLabel", new MultiLanguageString("Text_Plc_Set", typeof(CommonResource)));
			var setString = new MultiLanguageString("Text_Plc_Set", typeof(CommonResource));
			var resetString = new MultiLanguageString("Text_Plc_Reset", typeof(CommonResource));
			// Returns the set text for byte 5, the reset text for byte 0, and an empty text for
			// anything else, including non-byte values.
			Func<IPropertyContainer, string, MultiLanguageString> valueGet = (pc, name) => {
				var value = pc[name].PropertyValue;
				const byte pulseValue = 5;
				if (pulseValue.Equals(value))
				{
					return setString;
				}

				const byte pulseInverseValue = 0;
				if (pulseInverseValue.Equals(value))
				{
					return resetString;
				}

				return "";
			};
			var labelTypeConverter = new LabelTypeConverter();
			yield return new VirtualPropertyAdapter<MultiLanguageString>("PlcResetLabelDQ0", pc => valueGet(pc, "Configuration.BehaviorDQ0.SetOutput"), null, null) { TypeConverter = labelTypeConverter };
			yield return new VirtualPropertyAdapter<MultiLanguageString>("PlcResetLabelDQ1", pc => valueGet(pc, "Configuration.BehaviorDQ1.SetOutput"), null, null) { TypeConverter = labelTypeConverter };
		}

		/// <summary>
		/// Returns the default only for invalid-cast, null-reference and argument-null exceptions;
		/// any other exception propagates to the caller.
		/// </summary>
		private static T TryOrDefault<T>(Func<T> function, T defaultValue)
		{
			try
			{
				return function.Invoke();
			}
			catch (InvalidCastException)
			{
				return defaultValue;
			}
			catch (NullReferenceException)
			{
				return defaultValue;
			}
			catch (ArgumentNullException)
			{
				return defaultValue;
			}
		}

		public void Dispose()
		{
			foreach (var disposableObject in m_DisposableObjects)
			{
				disposableObject.Dispose();
			}
		}
	}
}
