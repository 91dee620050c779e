using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.Property
{
  /// <summary>
  /// Implements the IEnumPropertyData interface.
  /// Implements a data structure of <see cref="IEnumPropertyData"/> to provide the adapting data for adapting view of <see cref="BasicEnumPropertyView"/>.
  /// </summary>
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class EnumPropertyData : IEnumPropertyData
  {
    /// <summary>
	/// Get or set if the input value should belong to the items.
	/// </summary>
    public bool Exclusive { get; private set; }

    /// <summary>
    /// Gets the item collection which used for the driving values.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
    public IEnumerable<IEnumItem> Items => m_Items;

    /// <summary>
    /// The sequence is stored as given and never copied, so a lazy query is evaluated again on each
    /// read and the items seen can change between reads.
    /// </summary>
    private readonly IEnumerable<IEnumItem> m_Items;

    /// <summary> 
    /// Creates a new instance of the <see cref="EnumPropertyData"/> class.
    /// </summary>
    /// <param name="items">The collection which used for the driving values. Only valid items are shown in combo box.</param>
    public EnumPropertyData(IEnumerable<IEnumItem> items)
    {
      // A null list is rejected here; an empty list is accepted and gives a choice list with no
      // entries.
      if (items == null)
      {
        throw new ArgumentNullException(nameof(items));
      }

      // Every instance built by these constructors is exclusive; nothing in this class sets it
      // back to false.
      Exclusive = true;
      m_Items = items;
    }

    /// <inheritdoc />
    /// <summary> 
    /// Creates a new instance of the <see cref="EnumPropertyData"/> class.
    /// </summary>
    /// <param name="itemInfos">The item infos which used to create <see cref="EnumItem"/>. The key is the item's value.</param>
    /// <param name="resourceType">The resource type which provide the text resources.</param>
    [SuppressMessage(Constants.MicrosoftDesignRules, Constants.Ca1062ValidateArgumentsOfPublicMethods, Justification = Constants.PreConditionAssertMsg)]
    // ReSharper disable once UnusedMember.Global
    // is used by client code
    public EnumPropertyData(Dictionary<IConvertible, string> itemInfos, Type resourceType)
      : this(itemInfos.Select(pair => new EnumItem(pair.Key, new MultiLanguageString(pair.Value, resourceType))).Cast<IEnumItem>())
    {
    }

    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Helper for the debugger display.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string DebuggerDisplay
    {
      get
      {
        // Counts only the items whose IsValid is true at this moment, so the display can differ
        // between two looks at the same object.
        var altItems = m_Items.Where(i => i.IsValid).Count();
        var allItems = m_Items.Count();
        // Shows "3/5" when 3 of 5 items are valid, and only "5" when all 5 are valid.
        var count = allItems == altItems ? allItems.ToString() : $"{altItems}/{allItems}";
        return $"{ToString()}: {count} items";
      }
    }
  }

  /// <summary>
  /// Describes a enum item which can be converted to an <see cref="IConvertible"/>.
  /// </summary>
  [DebuggerDisplay("{Value} : {Description} : {IsValid ? \"Valid\" : \"Invalid\",nq}")]
  public class EnumItem : IEnumItem
  {
    /// <summary>
    /// Create an new instance.
    /// </summary>
    /// <param name="value">The item's value</param>
    /// <param name="description">The item's description</param>
    public EnumItem(IConvertible value, MultiLanguageString description)
    {
      // Value and description are stored unchecked; later code calls Value.GetType() and
      // Description.ToString(), so a null in either fails there and not here.
      Value = value;
      Description = description;
    }

    /// <summary>
    /// Gets the item's value.
    /// </summary>
    public IConvertible Value { get; private set; }

    /// <summary>
    /// Gets the item's description.
    /// </summary>
    public MultiLanguageString Description { get; private set; }

    /// <inheritdoc />
    public virtual bool IsValid => true;
  }

  /// <summary>
  /// Describes a dynamic enum item which can be converted to an <see cref="IConvertible"/> and it can be valid or invalid.
  /// </summary>
  public class DynamicEnumItem : EnumItem
  {
    /// <summary>
    /// May be null, in which case the item falls back to the base rule and is always valid.
    /// </summary>
    private readonly Func<bool> m_IsValidCalculator;

    // ReSharper disable once InconsistentNaming
    //! @brief Constructor.
    public DynamicEnumItem(IConvertible value, MultiLanguageString description, Func<bool> isValidCalculator)
        : base(value, description)
    {
      // Kept as given, so validity is worked out again on every read of IsValid rather than fixed
      // at construction.
      m_IsValidCalculator = isValidCalculator;
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="value">The item's value</param>
    /// <param name="description">The item's description</param>
    /// <param name="isValidCalculator">The function that will be used to determinate if <see cref="EnumItem"/> is valid.</param>
    /// <param name="propertyContainer">The property container passed to the function.</param>
    public DynamicEnumItem(IConvertible value, MultiLanguageString description, Func<IPropertyContainer, bool> isValidCalculator, IPropertyContainer propertyContainer)
      : this(value, description, () => isValidCalculator(propertyContainer))
    {
    }

    /// <inheritdoc />
    public override bool IsValid
    {
      get
      {
        // A null calculator means always valid; otherwise the answer can differ from one read to
        // the next.
        return m_IsValidCalculator == null ? base.IsValid : m_IsValidCalculator();
      }

    }
  }

}
