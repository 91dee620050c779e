using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The validation state of a property with its message.
  /// </summary>
  public class RolloutInfo : TfRolloutInfo
  {
    public RolloutInfo()
    {
    }

    public RolloutInfo(MultiLanguageString errorMessage, Siemens.Automation.Basics.DataBinding.ErrorState errorState)
      : base(errorMessage, errorState)
    {
    }
  }

  /// <summary>
  /// One choice of an enumerated property.
  /// </summary>
  public interface IEnumItem
  {
    IConvertible Value { get; }

    MultiLanguageString Description { get; }

    bool IsValid { get; }
  }

  /// <summary>
  /// The choices of an enumerated property.
  /// </summary>
  public interface IEnumPropertyData
  {
    IEnumerable<IEnumItem> Items { get; }
  }

  public class EnumItem : IEnumItem
  {
    public EnumItem(IConvertible value, MultiLanguageString description)
    {
      Value = value;
      Description = description;
    }

    public IConvertible Value { get; }

    public MultiLanguageString Description { get; }

    public virtual bool IsValid => true;
  }

  public class EnumPropertyData : IEnumPropertyData
  {
    public EnumPropertyData(IEnumerable<IEnumItem> items)
    {
      Items = items ?? throw new ArgumentNullException(nameof(items));
    }

    /// <summary>
    /// Choices whose validity may change while the editor is open (<paramref name="isDynamic"/>),
    /// so that a list shows them anew each time.
    /// </summary>
    public EnumPropertyData(IEnumerable<IEnumItem> items, bool isDynamic)
      : this(items)
    {
      IsDynamic = isDynamic;
    }

    public bool IsDynamic { get; }

    public EnumPropertyData(Dictionary<IConvertible, string> itemInfos, Type resourceType)
      : this(itemInfos.Select(pair => (IEnumItem)new EnumItem(pair.Key, new MultiLanguageString(pair.Value, resourceType))).ToList())
    {
    }

    public IEnumerable<IEnumItem> Items { get; }
  }

  /// <summary>
  /// Validates an enumerated property that has no default: a value that is none of the valid
  /// choices is an error.
  /// </summary>
  public class EnumNoDefaultErrorInfoCalculator
  {
    public RolloutInfo Calculate(IEnumPropertyData enumerationData, object value, MultiLanguageString errorMessage)
    {
      bool valid = enumerationData != null && enumerationData.Items.Any(i => i.IsValid && Equals(Convert.ChangeType(i.Value, value?.GetType() ?? typeof(object)), value));
      return valid ? new RolloutInfo() : new RolloutInfo(errorMessage, Siemens.Automation.Basics.DataBinding.ErrorState.Error);
    }
  }
}
