/*
 * Serializable pair of a column's name and display title, both defaulting to empty.
 */
using System;

namespace JTemplateTest.Classes
{
    [Serializable]
    public class GridColumn
    {
        public string ColumnName = "";
        public string ColumnTitle = "";
    }
}
