using System;
using System.Collections.Generic;

using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
   /// <summary>
   /// Base Node class
   /// </summary>
   internal abstract class AbstractDataNode : IDataNode
   {
      /// <summary>
      /// The s_ debug id
      /// </summary>
      private static uint s_DebugId;

      /// <summary>
      /// Initializes a new instance of the <see cref="AbstractDataNode"/> class.
      /// </summary>
      protected AbstractDataNode()
      {
         // Counter shared by all nodes with no locking; the first node gets 1.
         this.DebugId = AbstractDataNode.s_DebugId += 1;
      }

      /// <summary>
      /// Gets or sets the name.
      /// </summary>
      /// <value>The name.</value>
      public string Name
      {
         get;
         set;
      }

      /// <summary>
      /// Gets debug id, this is used to identify
      /// a node (only for debug purpose)
      /// </summary>
      public uint DebugId
      {
         get;
      }

      /// <summary>
      /// Gets the service provided by the node.
      /// </summary>
      /// <param name="serviceType">Type of the service.</param>
      /// <returns>
      /// The implementation of the service or null.
      /// </returns>
      public virtual object GetService(Type serviceType)
      {
         if (serviceType == typeof(AbstractDataNode))
         {
            return this;
         }

         return null;
      }

      /// <summary>
      /// Defaults to true; derived classes can turn it off.
      /// </summary>
      public virtual bool AllowsSettingLocalData
      {
         get;
         protected set;
      } = true;

      /// <summary>
      /// Gets the names of supported attributes.
      /// </summary>
      /// <returns>The enumerator for the attribute names.</returns>
      public virtual string[] AttributeStrings()
      {
         // no properties
         return null;
      }

      /// <summary>
      /// Gets the value of the attributes.
      /// </summary>
      /// <returns>The enumerator for the attribute strings.</returns>
      public virtual IEnumerable<string> GetPropertyValues()
      {
         // no properties
         return null;
      }

      /// <summary>
      /// Gets the value of the attribute.
      /// </summary>
      /// <param name="name">The name of the attribute.</param>
      /// <returns>
      /// The value of the property or <see cref="String.Empty" />.
      /// </returns>
      public virtual string GetPropertyValue(string name)
      {
         // no properties
         return string.Empty;
      }

      /// <summary>
      /// Creates the list handler.
      /// </summary>
      /// <returns>
      /// The created list handler or null.
      /// </returns>
      public virtual IInterfaceListHandler CreateListHandler()
      {
         // no handler
         return null;
      }

      /// <summary>
      /// Sets the value of the attribute.
      /// </summary>
      /// <param name="name">The name of the attribute.</param>
      /// <param name="value">The new value of the attribute.</param>
      public virtual void SetPropertyValue(string name, object value)
      {
         // no properties
      }

      /// <summary>
      /// Sets the propteryvalues without command needed todo things maybe undoable.
      /// </summary>
      /// <param name="name">The name.</param>
      /// <param name="value">The value.</param>
      public virtual void SetPropteryValueWithoutCommand(string name, object value)
      {
         // no properties
      }

      /// <summary>
      /// Gets a value indicating whether node has child elements.
      /// </summary>
      /// <returns>
      /// True if has child elements.
      /// </returns>
      public virtual bool HasChildren
      {
         // Base nodes are leaves.
         get
         {
            // no children
            return false;
         }
      }

      #region IServiceProvider members

      /// <summary>
      /// Gets the service of the given IService type parameter.
      /// </summary>
      /// <typeparam name="T">The type of the interface which should be provided by the service.</typeparam>
      /// <returns>
      /// The instance of the service or <see langword="null"/> if the service isn't registered.
      /// </returns>
      public virtual T GetService<T>() where T : class
      {
         // Goes through the virtual GetService(Type), so an override decides what T resolves to.
         return this.GetService(typeof(T)) as T;
      }

      #endregion
      #region IBrowsable members

      /// <summary>
      /// Gets or sets the parent.
      /// </summary>
      /// <value> The parent node. </value>
      public virtual object Parent
      {
         get;
         set;
      }

      #endregion

      /// <summary>
      /// Gets or sets the configuration object id.
      /// </summary>
      /// <value>
      /// The corresponding configuration object id.
      /// </value>
      public virtual string CorrespondingConfigurationObjectId
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is a folder.
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance is a folder; otherwise, <c>false</c>.
      /// </value>
      public virtual bool IsFolder
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is a variable.
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance is a variable; otherwise, <c>false</c>.
      /// </value>
      public virtual bool IsVariable
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is a property.
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance is a property; otherwise, <c>false</c>.
      /// </value>
      public virtual bool IsProperty
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is a object.
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance is an object; otherwise, <c>false</c>.
      /// </value>
      public virtual bool IsObject
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is a method.
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance is a method; otherwise, <c>false</c>.
      /// </value>
      public virtual bool IsMethod
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is an argument.
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance is an argument; otherwise, <c>false</c>.
      /// </value>
      public virtual bool IsArgument
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is an input argument.
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance is an input argument; otherwise, <c>false</c>.
      /// </value>
      public virtual bool IsInputArgument
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is an output .
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance is an output argument; otherwise, <c>false</c>.
      /// </value>
      public virtual bool IsOutputArgument
      {
         get;
         set;
      }

      public virtual string NodeId
      {
         get;
         set;
      }

      /// <summary>
      /// Gets the browsable host.
      /// </summary>
      /// <value>
      /// The browsable host.
      /// </value>
      public virtual IBrowsable Host { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is expanded.
      /// </summary>
      /// <value>
      ///   <c>true</c> if this instance is expanded; otherwise, <c>false</c>.
      /// </value>
      public bool IsExpanded { get; set; }

      /// <summary>
      /// Indicates if the drop operation is allowed.
      /// </summary>
      /// <returns>
      /// true if allowed
      /// </returns>
      protected virtual bool DropAllowed()
      {
         // always as not allowed
         return false;
      }

      /// <summary>
      /// Created the node children.
      /// </summary>
      /// <returns>
      /// An enumerator of child IWelratorInterfaceNodes
      /// </returns>
      public abstract IEnumerable<IDataNode> EvaluateChildren();

      /// <summary>
      /// Reads the node name.
      /// </summary>
      protected abstract string ReadNodeName();

      /// <summary>
      /// Reads the node description.
      /// </summary>
      protected abstract string ReadDescription();

      /// <summary>
      /// Reads the node access level.
      /// </summary>
      /// <returns>The access level as text.</returns>
      protected abstract string ReadAccessLevel();

      /// <summary>
      /// Checks if the data type is valid.
      /// </summary>
      /// <returns>True if the data type is valid</returns>
      protected abstract bool CheckIfDataTypeIsValid();
   }
}
