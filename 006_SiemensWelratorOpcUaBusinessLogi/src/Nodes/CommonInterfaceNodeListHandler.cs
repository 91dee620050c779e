/*
 * Keeps an ordered list of node objects for an interface tree handler, plus a small registry that
 * holds one service per type and helpers that fill the list with child rows. The list methods all
 * read or change the protected m_InternalList directly, and SetListNodes can swap in a caller's
 * list, after which both share the same instance. CreateChildRows picks a helper from the runtime
 * type of a data node, and each helper appends its rows through AddNode. Derived classes answer
 * DropAllowed to decide whether nodes may be dropped onto the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
   /// <summary>
   /// Abstract base class for all node list handlers in the OPC UA interface component
   /// </summary>
   internal abstract class CommonInterfaceNodeListHandler : IInterfaceListHandler
   {
      #region Properties

      /// <summary>
      /// Gets the unique ID of the handler object
      /// </summary>
      public string Id { get; }

      /// <summary>
      /// Gets or sets the ObjectId of the coure object
      /// </summary>
      public string CoreObjectId
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the name of the handler
      /// </summary>
      public string Name { get; set; }

      #endregion

      #region Ctor/Dtor

      /// <summary>
      /// Ctor for a new object
      /// </summary>
      protected CommonInterfaceNodeListHandler(string coreObjectId = "")
      {
         // Id has no initializer and derived constructors run after this one, so at this point it
         // is still unset and a new GUID string becomes the handler's Id.
         CoreObjectId = coreObjectId;
         if (!string.IsNullOrEmpty(Id))
         {
            return;
         }

         var newGuid = Guid.NewGuid();
         Id = newGuid.ToString();
      }

      #endregion

      #region Methods

      public bool HasElements()
      {
         return NumberOfElements() > 0;
      }

      public int NumberOfElements()
      {
         return m_InternalList.Count;
      }

      public void AddNode(object anyNode)
      {
         m_InternalList.Add(anyNode);
      }

      /// <summary>
      /// Negative positions are ignored without any effect, and positions past the end append
      /// instead of throwing. For example, with three nodes, position 5 appends at index 3, and
      /// position 3 is inserted at index 3, which is also the end.
      /// </summary>
      public void AddNode(object anyNode, int position)
      {
         if (position < 0)
         {
            return;
         }

         int count = m_InternalList.Count;
         if (position > count)
         {
            AddNode(anyNode);
            return;
         }

         m_InternalList.Insert(position, anyNode);
      }

      public void ReplaceNode(object nodeToReplace, object newNode)
      {
         // The lambda compares with ==, which for object operands is reference identity, so only
         // the same instance is found, not an equal copy.
         int index = m_InternalList.FindIndex(o => o == nodeToReplace);
         if (index < 0)
         {
            return;
         }

         // The index is taken before removal so the new node lands in the old slot. For example,
         // replacing b in [a, b, c] finds index 1, removal gives [a, c], and the insert gives [a,
         // x, c].
         m_InternalList.Remove(nodeToReplace);
         m_InternalList.Insert(index, newNode);
      }

      /// <summary>
      /// Returns the live list as a read-only view, so later AddNode or Clear calls are visible to
      /// callers that keep the reference.
      /// </summary>
      public IReadOnlyCollection<object> GetListNodes()
      {
         return m_InternalList;
      }

      public void SetListNodes(List<object> listNodes)
      {
         // Stores the reference without copying, so later changes made through this handler or by
         // the caller show up on both sides.
         m_InternalList = listNodes;
      }

      /// <summary>
      /// Public entry point that delegates to the derived class's DropAllowed answer.
      /// </summary>
      public bool IsDropAllowed()
      {
         return DropAllowed();
      }

      /// <summary>
      /// Determines wherever the function AddNewNode() is allowed.
      /// </summary>
      protected abstract bool DropAllowed();


      public void RemoveNode(object anyNode)
      {
         m_InternalList.Remove(anyNode);
      }

      public void Clear()
      {
        m_InternalList.Clear();
      }

      public bool Contains(object value)
      {
         return m_InternalList.Contains(value);
      }

      #endregion

      #region Service helper

      /// <summary>
      /// Created lazily on the first AddService call, so FindService must cope with null before
      /// then.
      /// </summary>
      private List<Tuple<Type, object>> m_ServiceProviderList;
      /// <summary>
      /// Keeps at most one entry per exact Type: an existing entry for serviceType is removed
      /// first, and a null service leaves the type unregistered, which makes AddService(type, null)
      /// a way to unregister.
      /// </summary>
      public void AddService(Type serviceType, object service)
      {
         if (m_ServiceProviderList == null)
         {
            m_ServiceProviderList = new List<Tuple<Type, object>>();
         }

         var listObject = FindService(serviceType);
         if (listObject != null)
         {
            m_ServiceProviderList.Remove(listObject);
         }

         if (service != null)
         {
            m_ServiceProviderList.Add(new Tuple<Type, object>(serviceType, service));
         }
      }

      private Tuple<Type, object> FindService(Type serviceType)
      {
         if (m_ServiceProviderList == null)
         {
            return null;
         }

         foreach (var listEntry in m_ServiceProviderList)
         {
            // Exact Type equality, not assignability, so a service registered under a derived type
            // is not found when a base type is asked for.
            if (listEntry.Item1 == serviceType)
            {
               return listEntry;
            }
         }
         return null;
      }

      public object GetService(Type serviceType)
      {
         var servicesModel = FindService(serviceType);
         // Returns null both when nothing is registered for the type and when the registry has not
         // been created yet.
         return servicesModel?.Item2;
      }

      #endregion
      #region Others

      #region Create child rows helper

      /// <summary>
      /// Dispatch order matters. UaDataWelratorNode is checked first, and anything that is not an
      /// IUaDataNode falls back to ListDataNode children.
      /// </summary>
      protected void CreateChildRows(IDataNode node)
      {
         // Order matters: the UaDataSimaticNode check runs first, so these nodes get their own
         // Children even though later checks might also match them.
         if (IsUaDataWelratorNode(node))
         {
            CreateChildForUaDataWelratorNode(node);
            return;
         }

         var uaDataNode = node as IUaDataNode;
         if (uaDataNode == null)
         {
            // Nodes that are not IUaDataNode are only expanded when they are ListDataNode. Any
            // other type adds no rows.
            CreateChildForListDataNode(node);
            return;
         }

         // Direct casts: the node's UaNodeSet and UaInstance must really be UaNodeSet and
         // UaInstance, or InvalidCastException is thrown.
         var uaModel = (UaNodeSet)uaDataNode.UaNodeSet;
         var uaNode = (UaInstance)uaDataNode.UaInstance;

         if (!IsMethod(uaDataNode))
         {
            // A non-method instance that is a variable with a non-empty Arguments collection is
            // expanded into one row per method argument. Other instances get one UaDataNode row
            // per child.
            if (IsVariableWithArguments(uaNode))
            {
               CreateVirtualMethodParameterRows(uaModel, uaNode);
            }
            else
            {
               CreateCommonChildRows(uaModel, uaNode);
            }
         }
         else
         {
            // A method instance gets at most two virtual rows, one for its input arguments and one
            // for its output arguments.
            CreateVirtualChildRows(uaModel, uaNode);
         }
      }

      private bool IsUaDataWelratorNode(IDataNode node)
      {
         return node is UaDataSimaticNode;
      }

      private void CreateChildForUaDataWelratorNode(IDataNode node)
      {
         var uaDataWelratorNode = node as UaDataSimaticNode;
         if (uaDataWelratorNode == null)
         {
            return;
         }

         foreach (var child in uaDataWelratorNode.Children)
         {
            AddNode(child);
         }
      }

      private void CreateChildForListDataNode(IDataNode node)
      {
         var listDataNode = node as ListDataNode;
         if (listDataNode == null)
         {
            return;
         }

         foreach (var child in listDataNode.Children)
         {
            AddNode(child);
         }
      }

      private bool IsMethod(IUaDataNode uaNode)
      {
         if ((UaInstance)uaNode.UaInstance is UaMethod)
         {
            return true;
         }

         return false;
      }

      private void CreateCommonChildRows(UaNodeSet uaModel, UaInstance uaNode)
      {
         foreach (var child in uaNode.Children)
         {
            AddNode(new UaDataNode(uaModel, child));
         }
      }

      private void CreateMethodsInputParameter(UaVariable variable, UaNodeSet uaModel, UaMethod method)
      {
         var uaVariableInputArguments = method.GetInputArguments();
         if (uaVariableInputArguments == null)
         {
            return;
         }

         foreach (var argument in uaVariableInputArguments.Arguments)
         {
           AddNode(new UaDataArgumentNode(variable, argument, isInputArgument: true, isOutputArgument: false));
         }
      }

      private void CreateMethodsOutputParameter(UaVariable variable, UaNodeSet uaModel, UaMethod method)
      {
         var uaVariableOutputArguments = method.GetOutputArguments();
         if (uaVariableOutputArguments == null)
         {
            return;
         }

         foreach (var argument in uaVariableOutputArguments.Arguments)
         {
           AddNode(new UaDataArgumentNode(variable, argument, isInputArgument: false, isOutputArgument: true));
         }
      }

      private void CreateVirtualMethodParameterRows(UaNodeSet uaModel, UaInstance uaNode)
      {
         if (uaModel == null)
         {
            return;
         }

         if (uaNode == null)
         {
            return;
         }

         // The variable's parent must resolve to a UaMethod in the node set, because the argument
         // definitions come from that method, not from the variable.
         var method = uaModel.Lookup(uaNode.UaParentId) as UaMethod;
         if (method == null)
         {
            return;
         }

         var variable = uaNode as UaVariable;
         if (variable == null)
         {
            return;
         }

         // The browse name is uppercased with the invariant culture, so matching ignores case
         // regardless of the user's locale. Input wins if a name contains both markers, and a name
         // with neither adds nothing.
         if (variable.BrowseName.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture).Contains("INPUTARGUMENTS"))
         {
            CreateMethodsInputParameter(variable, uaModel, method);
         }
         else if (variable.BrowseName.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture).Contains("OUTPUTARGUMENTS"))
         {
            CreateMethodsOutputParameter(variable, uaModel, method);
         }
      }

      private void CreateVirtualChildRows(UaNodeSet uaModel, UaInstance uaNode)
      {
         var method = uaNode as UaMethod;
         if (method == null)
         {
            return;
         }

         var virtualInputArguments = method.GetInputArguments();
         if (virtualInputArguments != null)
         {
           // Each virtual row wraps the arguments instance and is flagged as input or output so
           // later code can tell them apart. A missing input set still lets the output row be
           // added.
           AddNode(new UaDataNode(uaModel, virtualInputArguments)
            { IsInputArgument = true });
         }

         var virtualOutputArguments = method.GetOutputArguments();
         if (virtualOutputArguments == null)
         {
            return;
         }

         AddNode(new UaDataNode(uaModel, virtualOutputArguments)
          { IsOutputArgument = true });
      }

      private bool IsVariableWithArguments(object uaInstance)
      {
        // Three conditions must all hold: the IsVariable flag is set, the runtime type is
        // UaVariable, and Arguments holds at least one entry.
        if (uaInstance is UaInstance uaVariableInstance && uaVariableInstance.IsVariable)
        {
           if (uaVariableInstance is UaVariable uaVariable)
           {
             return uaVariable.Arguments != null && uaVariable.Arguments.Count > 0;
           }
        }
        return false;
      }

      #endregion
      #endregion

      #region Fields

      /// <summary>
      /// List of all nodes
      /// </summary>
      protected List<object> m_InternalList = new List<object>();

      #endregion
   }
}
