using System;

namespace Siemens.Welrator.Tech.Framework.Editor
{
  /// <summary>
  /// Marks an editor starter as the one for the object types it names.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
  public sealed class CustomEditorStarterAttribute : Attribute
  {
    public CustomEditorStarterAttribute(string[] objectTypes)
    {
      ObjectTypes = objectTypes;
    }

    public string[] ObjectTypes { get; }
  }
}
