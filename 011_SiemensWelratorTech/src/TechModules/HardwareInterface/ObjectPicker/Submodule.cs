namespace Siemens.Welrator.Tech.TechModules.HardwareInterface.ObjectPicker
{
	using System;
	using System.Collections.Generic;
	using Siemens.Automation.Basics;
	using Siemens.Automation.Basics.Browsing;
	using Siemens.Automation.Basics.DataBinding;
	using Siemens.Welrator.HwConfiguration.Basics.Basics;
	using Siemens.Welrator.Tech.TechModules.DataBinding;
	using Siemens.Welrator.Tech.TmBase.Utilities;

	/// <summary>
	/// Serves as container for a submodule, which should be bound to
	/// an <see cref="System.Windows.Forms.PropertyGrid"/>.
	/// </summary>
	internal class Submodule : IBrowsable, IPropertyContainer, IComparable<Submodule>
	{
		/// <summary>
		/// Defines how a <see cref="Submodule"/> looks in HW-configuration.
		/// </summary>
		private class BrowsableTypeInfo : IBrowsableTypeInfo
		{
			/// <summary>
			/// The browsable type information.
			/// </summary>
			private readonly IBrowsableTypeInfo m_BrowsableTypeInfo = null;

			/// <summary>
			/// Initializes a new instance of the <see cref="BrowsableTypeInfo"/> class.
			/// </summary>
			/// <param name="browsableTypeInfo">
			/// The browsable type information which is encapsulated.
			/// </param>
			public BrowsableTypeInfo(IBrowsableTypeInfo browsableTypeInfo)
			{
				m_BrowsableTypeInfo = browsableTypeInfo;
			}

			/// <summary>
			/// This class has no base class:
			/// </summary>
			public IBrowsableTypeInfo[] GetBaseTypes()
			{
				return null;
			}

			/// <summary>
			/// Gets the name of name attribute.
			/// </summary>
			public string GetNameOfNameAttribute()
			{
				return m_BrowsableTypeInfo.GetNameOfNameAttribute();
			}

			/// <summary>
			/// Gets the localized type name.
			/// </summary>
			/// <param name="plural">if set to <c>true</c> then returns plural form.</param>
			/// <returns>The localized type name.</returns>
			public MultiLanguageString GetLocalizedTypeName(bool plural)
			{
				return m_BrowsableTypeInfo.GetLocalizedTypeName(plural);
			}

			/// <summary>
			/// Gets the name of attribute.
			/// </summary>
			/// <param name="attributeName">Name of the attribute.</param>
			/// <returns>
			/// The associated attribute's name.
			/// </returns>
			public MultiLanguageString GetLocalizedAttributeName(string attributeName)
			{
				return m_BrowsableTypeInfo.GetLocalizedAttributeName(attributeName);
			}

			/// <summary>
			/// Gets the icon.
			/// </summary>
			/// <returns>
			/// The object's icon.
			/// </returns>
			public ImageResource GetIcon()
			{
				return m_BrowsableTypeInfo.GetIcon();
			}

			/// <summary>
			/// Gets the name of the type.
			/// </summary>
			public string TypeName
			{
				get
				{
					// Reports the Submodule type name, so type-name filters see this wrapper
					// rather than the wrapped type.
					return typeof(Submodule).FullName;
				}
			}
		}

		/// <summary>
		/// Position number for sorting.
		/// </summary>
		private readonly int m_PositionNumber;

		/// <summary>
		/// Serves as wrapped submodule.
		/// </summary>
		private readonly IBrowsable m_Submodule = null;

		/// <summary>
		/// Corresponding config object.
		/// </summary>
		private readonly IConfigBase m_ConfigObject = null;

		/// <summary>
		/// Brings the wrapped submodule a <see cref="IPropertyContainer"/>.
		/// </summary>
		private readonly IPropertyContainer m_NativePropertyContainer = null;

		/// <summary>
		/// Property adapter holding the type name of the submodule as IO channel type.
		/// </summary>
		private readonly IPropertyAdapter m_IoChannelType = null;

		/// <summary>
		/// Submodule alias for IO-channel.
		/// </summary>
		private readonly IBrowsableTypeInfo m_BrowsableTypeInfo = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="Submodule"/> class.
		/// </summary>
		/// <param name="submodule">The submodule.</param>
		internal Submodule(IBrowsable submodule)
		{
			if (submodule == null)
			{
				throw new ArgumentNullException("submodule");
			}

			m_Submodule = submodule;

			// Icon, names and localisation come from the wrapped browsable. Only the type name and
			// the base types differ.
			m_BrowsableTypeInfo = new BrowsableTypeInfo(m_Submodule.GetBrowsableType());

			// The result of the lookup is ignored. If it fails, m_ConfigObject stays null and the
			// attribute reads below depend on how the helper handles a null config object.
			EvvazaHelper.TryGetConfigBase(submodule, out m_ConfigObject);

			m_NativePropertyContainer = m_Submodule.AccessService<IPropertyContainer>();

			string ioChannelType;
			// If the attribute read fails, IoChannelType ends up as whatever value the helper
			// assigns.
			EvvazaHelper.TryGetAttributeValue(m_ConfigObject, "TypeName", out ioChannelType);
			m_IoChannelType = new PropertyAdapter<string>("IoChannelType")
			{
				PropertyValue = ioChannelType
			};
			// If the position number cannot be read, it keeps whatever value the helper assigns,
			// and sorting depends on that.
			EvvazaHelper.TryGetAttributeValue(m_ConfigObject, "PositionNumber", out m_PositionNumber);
		}

		/// <summary>
		/// Defines how this browsable appears in the UI.
		/// </summary>
		/// <returns>
		/// The browsable type info from <see cref="m_BrowsableTypeInfo"/>
		/// </returns>
		public IBrowsableTypeInfo GetBrowsableType()
		{
			return m_BrowsableTypeInfo;
		}

		/// <summary>
		/// Technology does not allow relations to other browsables.
		/// </summary>
		/// <returns>
		/// Always null, not used by technology.
		/// </returns>
		public IBrowsableCollection GetRelatedObjects(string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, string[] preloadAttributes, BrowsableCollectionBehavior collectionBehavior)
		{
			return null;
		}

		/// <summary>
		/// Technology does not need links, it uses native relations
		/// </summary>
		public bool IsLink
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Checks whether this object is deleted.
		/// </summary>
		public bool IsDeleted
		{
			get
			{
				return m_Submodule.IsDeleted;
			}
		}

		/// <summary>
		/// Is <c>false</c> in any case.
		/// </summary>
		public bool SupportsMultiRelationQuery
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Decorates the native property container to add 'IoChannelType'.
		/// </summary>
		/// <param name="name">Either NameExtension or 'IoChannelType'.</param>
		/// <returns>
		/// IoChannelType from <see cref="m_IoChannelType"/>
		/// </returns>
		public IPropertyAdapter this[string name]
		{
			get
			{
				// Both the project navigator's name extension and IoChannelType map to the channel
				// type, so the type appears next to the name in the tree.
				if (name == "ProjectNavigator.NameExtension"
					|| name == "IoChannelType")
				{
					return m_IoChannelType;
				}
				return m_NativePropertyContainer[name];
			}
		}

		/// <summary>
		/// Property list was only inofficial needed for subscription. Does not make impact to logic.
		/// </summary>
		public IList<string> Properties
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Serves as complex property adapter for a submodule
		/// </summary>
		public IConfigBase ConfigObject
		{
			get
			{
				return m_ConfigObject;
			}
		}

		/// <summary>
		/// returns the browsable representation of this property container
		/// </summary>
		public IBrowsable Browsable
		{
			get
			{
				return m_Submodule;
			}
		}

		/// <summary>
		/// Needed to reload and refresh property grid.
		/// </summary>
		public event EventHandler ObjectChanged;

		/// <summary>
		/// Compares myself with the other instance by its position number.
		/// </summary>
		public int CompareTo(Submodule other)
		{
			// A null other is compared as -1, so it sorts before any submodule whose position is
			// -1 or higher.
			return m_PositionNumber.CompareTo(other?.m_PositionNumber ?? -1);
		}
	}
}
