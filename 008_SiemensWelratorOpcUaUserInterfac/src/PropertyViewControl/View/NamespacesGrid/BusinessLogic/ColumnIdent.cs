/*
 * Supplies the fixed string keys that name the namespaces grid columns. Each getter returns its
 * own property name as a literal, and the same strings serve as column names, resource ids, view
 * data factory keys and row property adapter names, so every use of a key must match exactly.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.BusinessLogic
{
    public static class ColumnIdent
    {
        public static string NamespaceUriColumn
        {
            get
            {
                return "NamespaceUriColumn";
            }
        }
        public static string AvailableVersionColumn
        {
            get
            {
                return "AvailableVersionColumn";
            }
        }
        public static string RequiredVersionColumn
        {
            get
            {
                return "RequiredVersionColumn";
            }
        }
        public static string SourceColumn
        {
            get
            {
                return "SourceColumn";
            }
        }
        public static string ExtraColumn
        {
            get
            {
                return "ExtraColumn";
            }
        }
    }
}
