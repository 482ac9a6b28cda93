// Stand-in for the Welririx web controls (Welririx.UI.Web.Controls): the controls a view's markup
// names, each holding the value the console host shows and posts, and the grid's server-side state.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web;

namespace Welririx.UI.Web.Controls
{
    /// <summary>
    /// Base of the stand-in controls: the markup's attributes, children, caption and binding.
    /// </summary>
    public abstract class WxControl : WebControl
    {
        public readonly Dictionary<string, string> Markup = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly List<WxControl> Children = new List<WxControl>();
        public string ValidationMessage;
        internal string ShownText;

        public string Attribute(string p_sName)
        {
            string value;
            return Markup.TryGetValue(p_sName, out value) ? value : null;
        }

        public string Caption
        {
            get { return Attribute("Text"); }
        }

        public string Bind
        {
            get { return Attribute("Bind"); }
        }

        /// <summary>
        /// The value posted with an event; null for controls that post nothing.
        /// </summary>
        public virtual object Value
        {
            get { return null; }
            set { }
        }

        public IEnumerable<WxControl> Descendants()
        {
            foreach (WxControl child in Children)
            {
                yield return child;
                foreach (WxControl grandChild in child.Descendants())
                {
                    yield return grandChild;
                }
            }
        }
    }

    public class Page : System.Web.UI.Page
    {
        internal View HostView;

        public Result AddCommand(Command p_command)
        {
            return p_command.Execute(HostView);
        }
    }

    public class GroupArea : WxControl { }
    public class NavigationBar : WxControl { }
    public class RadioButtonArray : WxControl { }
    public class Container : WxControl { }
    public class Label : WxControl { }

    public class TabControl : WxControl
    {
        public TabPage ActivePage;
    }

    public class TabPage : WxControl { }

    public class Button : WxControl { }

    public class EditBox : WxControl
    {
        public string Text = "";

        public override object Value
        {
            get { return Text; }
            set { Text = Converter.CastToString(value); }
        }
    }

    public class HTMLComments : EditBox { }

    public class CheckBox : WxControl
    {
        public bool Checked;

        public override object Value
        {
            get { return Checked; }
            set { Checked = value is bool ? (bool)value : Converter.StringToBoolean(Converter.CastToString(value)); }
        }
    }

    public class RadioButton : CheckBox
    {
        public string GroupName
        {
            get { return Attribute("GroupName"); }
        }
    }

    public class DropDownItem
    {
        public string Text;
        public string ItemValue;

        public DropDownItem(string p_sText, string p_sValue, string p_sImage)
        {
            Text = p_sText;
            ItemValue = p_sValue;
        }
    }

    public class DropDownBox : WxControl
    {
        public readonly List<DropDownItem> Items = new List<DropDownItem>();
        private string m_sSelectedValue = "";

        /// <summary>
        /// The picked item's value: as in a browser, the first item until another is picked.
        /// </summary>
        public string SelectedValue
        {
            get { return Items.Count > 0 && Items.All(i => i.ItemValue != m_sSelectedValue) ? Items[0].ItemValue : m_sSelectedValue; }
            set { m_sSelectedValue = value; }
        }

        public override object Value
        {
            get { return SelectedValue; }
            set { SelectedValue = Converter.CastToString(value); }
        }
    }

    public class GridColumn : WxControl
    {
        public bool Shown
        {
            get { return !"false".Equals(Attribute("Visible"), StringComparison.OrdinalIgnoreCase); }
        }
    }

    /// <summary>
    /// A grid: its columns, a copy of the rows bound to it in the order shown, the selected row,
    /// the row being edited (new or existing) and the keys being deleted.
    /// </summary>
    public class Grid : WxControl
    {
        internal DataTable Rows;
        internal int SelectedIndex = -1;
        internal GridState.GridRow Editor;
        internal bool EditorIsNew;
        internal readonly List<object> DeletedKeys = new List<object>();
        private GridState m_state;

        public IEnumerable<GridColumn> Columns
        {
            get { return Children.OfType<GridColumn>(); }
        }

        public string KeyColumn
        {
            get { return Attribute("KeyColumn") ?? (Rows != null && Rows.Columns.Count > 0 ? Rows.Columns[0].ColumnName : null); }
        }

        public override object Value
        {
            get { return m_state ?? (m_state = new GridState(this)); }
            set { }
        }

        /// <summary>
        /// Binds the rows of the table's default view (its filter and sort), ending any edit.
        /// </summary>
        public Result AddData(DataTable p_table)
        {
            Rows = p_table == null ? null : p_table.DefaultView.ToTable();
            SelectedIndex = -1;
            Editor = null;
            DeletedKeys.Clear();
            return Result.Success;
        }

        internal GridState.GridRow RowAt(int p_iIndex)
        {
            GridState.GridRow row = new GridState.GridRow();
            foreach (DataColumn column in Rows.Columns)
            {
                row.Cells[column.ColumnName].Value = Rows.Rows[p_iIndex][column];
            }
            return row;
        }

        internal object KeyAt(int p_iIndex)
        {
            return Rows.Rows[p_iIndex][KeyColumn];
        }

        internal void StartEdit(int p_iIndex)
        {
            EditorIsNew = p_iIndex < 0;
            if (EditorIsNew)
            {
                Editor = new GridState.GridRow();
                if (Rows != null)
                {
                    foreach (DataColumn column in Rows.Columns)
                    {
                        Editor.Cells[column.ColumnName].Value = null;
                    }
                }
            }
            else
            {
                Editor = RowAt(p_iIndex);
            }
        }

        /// <summary>
        /// Moves a row and renumbers the order column 1..n in the new order.
        /// </summary>
        internal void Move(int p_iFrom, int p_iTo)
        {
            List<object[]> items = Rows.Rows.Cast<DataRow>().Select(r => r.ItemArray).ToList();
            object[] moved = items[p_iFrom];
            items.RemoveAt(p_iFrom);
            items.Insert(p_iTo, moved);
            DataTable reordered = Rows.Clone();
            string orderColumn = Attribute("OrderColumn");
            for (int i = 0; i < items.Count; i++)
            {
                DataRow row = reordered.Rows.Add(items[i]);
                if (orderColumn != null)
                {
                    row[orderColumn] = i + 1;
                }
            }
            reordered.AcceptChanges();
            Rows = reordered;
            SelectedIndex = -1;
        }
    }

    /// <summary>
    /// The server-side value of a grid, as an event handler sees it.
    /// </summary>
    public class GridState
    {
        private readonly Grid m_grid;

        internal GridState(Grid p_grid)
        {
            m_grid = p_grid;
        }

        public class GridCell
        {
            public object Value { get; set; }
        }

        public class GridCellCollection
        {
            private readonly Dictionary<string, GridCell> m_cells = new Dictionary<string, GridCell>();

            public GridCell this[string p_sColumnID]
            {
                get
                {
                    GridCell cell;
                    if (!m_cells.TryGetValue(p_sColumnID, out cell))
                    {
                        m_cells[p_sColumnID] = cell = new GridCell();
                    }
                    return cell;
                }
            }

            public GridCell GetByInternalColumnID(string p_sColumnID)
            {
                return this[p_sColumnID];
            }
        }

        public class GridRow
        {
            public readonly GridCellCollection Cells = new GridCellCollection();
        }

        public class GridColumnCollection
        {
            private readonly Grid m_grid;

            internal GridColumnCollection(Grid p_grid)
            {
                m_grid = p_grid;
            }

            public GridColumn this[string p_sColumnID]
            {
                get
                {
                    GridColumn column = m_grid.Columns.FirstOrDefault(c => c.ID == p_sColumnID);
                    if (column == null)
                    {
                        column = new GridColumn { ID = p_sColumnID };
                    }
                    return column;
                }
            }
        }

        public string ID
        {
            get { return m_grid.ID; }
        }

        public DataView Data
        {
            get { return m_grid.Rows == null ? null : m_grid.Rows.DefaultView; }
        }

        public object DataSource
        {
            get { return m_grid.Rows; }
        }

        public List<GridRow> SelectedRows
        {
            get { return m_grid.SelectedIndex < 0 ? new List<GridRow>() : new List<GridRow> { m_grid.RowAt(m_grid.SelectedIndex) }; }
        }

        public object SelectedKey
        {
            get { return m_grid.SelectedIndex < 0 ? null : m_grid.KeyAt(m_grid.SelectedIndex); }
        }

        public List<GridRow> AddedRows
        {
            get { return m_grid.Editor != null && m_grid.EditorIsNew ? new List<GridRow> { m_grid.Editor } : new List<GridRow>(); }
        }

        public List<GridRow> UpdatedRows
        {
            get { return m_grid.Editor != null && !m_grid.EditorIsNew ? new List<GridRow> { m_grid.Editor } : new List<GridRow>(); }
        }

        public List<object> DeletedKeys
        {
            get { return m_grid.DeletedKeys; }
        }

        public GridColumnCollection Columns
        {
            get { return new GridColumnCollection(m_grid); }
        }

        /// <summary>
        /// Sets a cell of the row being edited (row key "_EDITOR_RECORD_").
        /// </summary>
        public Result SetCellValue(object p_rowKey, GridColumn p_column, object p_value)
        {
            if (m_grid.Editor == null)
            {
                return new Result(this, 0, ResultSeverity.Error, "No row of " + ID + " is being edited.");
            }
            m_grid.Editor.Cells[p_column.ID].Value = p_value;
            return Result.Success;
        }

        public Result AddData(DataTable p_table)
        {
            return m_grid.AddData(p_table);
        }
    }
}
