using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.EasyMotionControl.Tfp.LanguageEditorSupport
{
   /// <summary>
   /// This class holds a collection of <see cref="IPropertyAdapter"/>s.
   /// The editor accesses their containing <see cref="IPropertyConnection"/>s.
   /// </summary>
   class PropertyContainer : IPropertyContainer, IEnumerable<IPropertyAdapter>
   {
      #region Fields

      /// <summary>
      /// Adapters are keyed by name. Add rejects duplicate names.
      /// </summary>
      private readonly NameObjectCollection m_PropertyAdapters;

      #endregion

      #region Constructors

      /// <summary>
      /// Initializes a new property container that uses the specified dictionary of property adapters. It can be marked read only.
      /// </summary>
      /// <param name="propertyAdapters">Specifies the dictionary of property adapters.</param>
      /// <param name="isReadOnly">Specifies if it is readonly. This parameter is true (readonly) if a new item cannot be insert.</param>
      public PropertyContainer(Dictionary<string, IPropertyAdapter> propertyAdapters, bool isReadOnly)
      {
         // Adapters passed here bypass Add, so its null and duplicate checks are skipped and no
         // ObjectChanged event is raised.
         m_PropertyAdapters = new NameObjectCollection(propertyAdapters, isReadOnly);
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="PropertyContainer"/> class.
      /// </summary>
      public PropertyContainer() : this(null)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="PropertyContainer"/> class.
      /// </summary>
      /// <param name="propertyAdapters">The property adapters.</param>
      public PropertyContainer(IEnumerable<IPropertyAdapter> propertyAdapters)
      {
         m_PropertyAdapters = new NameObjectCollection();
         // A null sequence leaves the container empty. The parameterless constructor takes this
         // path.
         AddRange(propertyAdapters);
      }

      #endregion

      #region Properties

      /// <summary>
      /// Gets an IPropertyAdapter.
      /// </summary>
      /// <param name="name">Specifies the name of the adapter.</param>
      public IPropertyAdapter this[string name]
      {
         // An entry that is not an IPropertyAdapter yields null.
         get { return m_PropertyAdapters[name] as IPropertyAdapter; }
      }

      /// <summary>
      /// Gets the property names.
      /// </summary>
      /// <value>The property names.</value>
      public IList<string> Properties
      {
         get { return m_PropertyAdapters.AllKeys; }
      }
      #endregion

      #region IPropertyContainer implementation

      #region Events

      /// <summary>
      /// Event tiggered when an element is modified in the collection.
      /// </summary>
      public event EventHandler ObjectChanged;

      #endregion
      #endregion

      #region IEnumerable implementation

      /// <summary>
      /// Returns an enumerator that iterates through the collection.
      /// </summary>
      /// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.</returns>
      public IEnumerator<IPropertyAdapter> GetEnumerator()
      {
         // Cast throws InvalidCastException if any stored value is not an IPropertyAdapter.
         return m_PropertyAdapters.AllValues.Cast<IPropertyAdapter>().GetEnumerator();
      }

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }
      #endregion

      #region Private members

      private void Add(IPropertyAdapter propertyAdapter)
      {
         // The adapter must not be null, because its PropertyName is read before the checks in
         // Add.
         Add(propertyAdapter.PropertyName, propertyAdapter);
      }

      private void Add(string name, IPropertyAdapter propertyAdapter)
      {
         if (name == null)
            throw new ArgumentNullException("name");
         if (propertyAdapter == null)
            throw new ArgumentNullException("propertyAdapter", string.Format("Name: '{0}'", name));
         // On a duplicate name nothing is added and no event is raised.
         if (m_PropertyAdapters.AllKeys.Contains(name))
            throw new ArgumentException(string.Format("PropertyAdapter '{0}' already exists!", name), "name");

         m_PropertyAdapters.Add(name, propertyAdapter);
         var keyValuePair = new KeyValuePair<string, IPropertyAdapter>(name, propertyAdapter);
         // Raised after the insert, with the name and adapter as item. During construction no
         // handler can be attached yet.
         FireListChanged(ListChangedReason.Inserted, keyValuePair);
      }

      private void AddRange(IEnumerable<IPropertyAdapter> propertyAdapters)
      {
         if (propertyAdapters == null)
            return;

         foreach (var elem in propertyAdapters)
         {
            Add(elem);         
         }
      }

      private void FireListChanged(ListChangedReason listChangedReason, object item)
      {
         // The local copy keeps an unsubscribe between the null check and the call from causing a
         // NullReferenceException.
         var handler = ObjectChanged;
         if (handler != null)
         {
            handler(this, new ListChangedEventArgs(listChangedReason, item));
         }
      }
      #endregion

      #region Implementation of IDisposable
      public void Dispose()
      {
         // The container owns its adapters. Clearing afterwards makes a second Dispose find
         // nothing to dispose.
         foreach (var value in m_PropertyAdapters.AllValues)
         {
            var disp = value as IDisposable;
            if (disp != null)
               disp.Dispose();
         }
         m_PropertyAdapters.Clear();
         GC.SuppressFinalize(this);
      }
      #endregion
   }
}
