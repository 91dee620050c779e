// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Automation.UI.Controls.Grid
{
    /// <summary>The columns of a grid as its selection checks them: the identifiers of the body's columns.</summary>
    public class GridColumnAccess : IColumnAccess
    {
        private readonly GridBody m_Body;

        public GridColumnAccess(GridBody body)
        {
            m_Body = body;
        }

        public IEnumerable<object> Identifiers => m_Body?.Columns.Select(c => (object)c.Identifier) ?? Enumerable.Empty<object>();
    }
}
