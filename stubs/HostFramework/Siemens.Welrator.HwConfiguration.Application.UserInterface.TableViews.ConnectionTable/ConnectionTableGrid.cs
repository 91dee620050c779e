// Part of the stand-in for the host framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices.DomainGrid;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Model;

namespace Siemens.Welrator.HwConfiguration.Application.UserInterface.TableViews.ConnectionTable
{
    /// <summary>
    /// The connection table of a controller as a domain grid: one row per connection point of the context
    /// object (name, partner, partner controller). It serves its grid (IGrid), its selection
    /// (ILocalSelectionProvider) and its command target, which deletes the given connection points as one
    /// undo step (undo puts them back).
    /// </summary>
    public class ConnectionTableGrid : IDomainGrid, IServiceProvider, ILocalSelectionProvider, ICommandTarget
    {
        private readonly IWorkingContext m_WorkingContext;
        private readonly Grid m_Grid = new Grid { Name = "ConnectionTable", Dock = DockStyle.Fill };
        private readonly ConnectionTableBody m_Body = new ConnectionTableBody();
        private readonly List<CoreObject> m_Rows = new List<CoreObject>();
        private List<CoreObject> m_Context = new List<CoreObject>();

        public ConnectionTableGrid(IWorkingContext workingContext)
        {
            m_WorkingContext = workingContext;
            m_Body.DeleteRequested += (sender, e) => m_Grid.Body.RaiseDeleteRequested(e);
            m_Grid.Controls.Add(m_Body);
            m_Body.SelectionChanged += (sender, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The connection points shown, one per row.</summary>
        public IList<CoreObject> Rows => m_Rows;

        public event EventHandler SelectionChanged;

        public void SetContextObject(object contextObjects)
        {
            m_Context = ((contextObjects as IEnumerable) ?? new object[0]).OfType<CoreObject>().ToList();
        }

        /// <summary>Reads the rows anew from the context objects: their connection points that are not deleted.</summary>
        public void RefreshData(object viewServiceId)
        {
            m_Rows.Clear();
            m_Rows.AddRange(m_Context.SelectMany(Descendants).Where(o => o.IsTypeOf(BlockConnectionPointData.FullName)));
            m_Body.Rows.Clear();
            foreach (CoreObject connPoint in m_Rows)
            {
                ICoreObject partner = connPoint.GetLinkedObject(BlockConnectionPointData.Conn2Conn);
                m_Body.Rows.Add(connPoint.Name, partner?.Name ?? string.Empty, partner?.GetTarget()?.Name ?? string.Empty);
            }
        }

        public void DisposeGrid()
        {
            m_Grid.Dispose();
        }

        public Control GetBaseControl() => m_Grid;

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IGrid))
            {
                return m_Grid;
            }
            return serviceType == typeof(ILocalSelectionProvider) || serviceType == typeof(ICommandTarget) ? this : null;
        }

        public ICollection GetSelectedComponents()
        {
            return m_Body.SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index < m_Rows.Count)
                .Select(r => new CoreObjectSelection { SelectedObject = m_Rows[r.Index] }).ToList();
        }

        public object PrimarySelection { get => GetSelectedComponents().Cast<object>().FirstOrDefault(); set { } }

        public void SetSelection(object anchor, object primary, object[] selection)
        {
            SetSelection(anchor, primary, (ICollection)selection);
        }

        /// <summary>Selects the rows of the given connection points (or selections of them).</summary>
        public void SetSelection(object source, object primarySelection, ICollection selectedComponents)
        {
            var selected = (selectedComponents ?? new object[0]).Cast<object>().Select(s => (s as CoreObjectSelection)?.SelectedObject ?? s).ToList();
            m_Body.ClearSelection();
            for (int i = 0; i < m_Rows.Count; i++)
            {
                m_Body.Rows[i].Selected = selected.Contains(m_Rows[i]);
            }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool IsResponsible(ICommand command) => command?.CommandID == "Common.Delete";

        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi) => true;

        /// <summary>Deletes the command's objects as one undo step named by the command's target, then shows the rows anew.</summary>
        public CommandResult Execute(ICommand command)
        {
            var objects = (command.CommandObjects ?? new ArrayList()).OfType<CoreObject>().Where(o => !o.IsDeleted).ToList();
            var undoManager = m_WorkingContext?.DlcManager.Load(typeof(UndoManager).FullName) as UndoManager;
            MultiLanguageString description = null;
            MultiLanguageString detailed;
            MultiLanguageString tooltip;
            command.CommandTarget?.GetDescription(command, out description, out detailed, out tooltip);
            undoManager?.BeginStep(description?.ToString() ?? command.CommandID);
            foreach (CoreObject deleted in objects)
            {
                CoreObject parent = deleted.Parent;
                int index = parent?.Children.IndexOf(deleted) ?? -1;
                deleted.Delete();
                UndoManager.Record(() => Restore(parent, index, deleted), () => Remove(deleted));
            }
            undoManager?.EndStep();
            RefreshData(null);
            return new CommandResult(objects.Count > 0 ? CommandReturnCodes.Successful : CommandReturnCodes.NotHandled);
        }

        public TargetUndoBehavior GetUndoBehavior(ICommand command) => TargetUndoBehavior.HandleManually;

        public string CreateMacro(ICommand command) => string.Empty;

        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            simpleDescription = detailedDescription = tooltipText = null;
        }

        private void Restore(CoreObject parent, int index, CoreObject deleted)
        {
            if (parent != null)
            {
                parent.AddChild(deleted);
                parent.Children.Remove(deleted);
                parent.Children.Insert(Math.Min(index, parent.Children.Count), deleted);
            }
            deleted.IsDeleted = false;
            RefreshData(null);
        }

        private void Remove(CoreObject deleted)
        {
            deleted.Delete();
            RefreshData(null);
        }

        private static IEnumerable<CoreObject> Descendants(CoreObject root)
        {
            return root.Children.Where(c => !c.IsDeleted).SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        public void SetSelectedComponents(ICollection components) { }

        public bool GetComponentSelected(object component) => default;

        public event EventHandler SelectionChanging;

        public object WorkedOnObject { get; set; }

        public void SetSelectedComponents(ICollection components, System.ComponentModel.Design.SelectionTypes selectionType) { }

        public bool IsTypeSelected(Type type) => default;

        public Siemens.Automation.CommonServices.IDomainSelectionProvider DomainSelection { get; set; }

        public void SetSelection(object primarySelection, object workedOnObject, ICollection selectedComponents, bool isPrimaryBasedMultiSelection) { }

        public bool IsPrimaryBasedMultiSelection { get; set; }

        public event EventHandler DelayedSelectionChanged;

        public int SelectionCount { get; set; }
    }
}
