using System;
using System.Drawing;
using System.Windows.Forms;

namespace ListViewEx
{
    /// <summary>Handler for ListViewEx.SubItemClicked.</summary>
    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

    /// <summary>The clicked row and the SubItems index of the clicked cell.</summary>
    public class SubItemEventArgs : EventArgs
    {
        private ListViewItem m_pItem;
        private int m_iSubItem;

        public SubItemEventArgs(ListViewItem pItem, int iSubItem)
        {
            m_pItem = pItem;
            m_iSubItem = iSubItem;
        }

        public ListViewItem Item
        {
            get { return m_pItem; }
        }

        public int SubItem
        {
            get { return m_iSubItem; }
        }
    }

    /// <summary>
    /// A details ListView that tells which cell was clicked and edits one cell at a time in place
    /// with an editor control the caller owns (kept hidden on the form and reused).
    /// </summary>
    public class ListViewEx : ListView
    {
        private Control m_pEditor;
        private ListViewItem m_pEditItem;
        private int m_iEditSubItem;

        /// <summary>A cell was clicked (a double click when DoubleClickActivation is true).</summary>
        public event SubItemEventHandler SubItemClicked;

        /// <summary>False: a single click raises SubItemClicked; true: a double click does.</summary>
        public bool DoubleClickActivation { get; set; }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!DoubleClickActivation && e.Button == MouseButtons.Left)
                RaiseSubItemClicked(e.Location);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (DoubleClickActivation && e.Button == MouseButtons.Left)
                RaiseSubItemClicked(e.Location);
        }

        /// <summary>
        /// Puts the editor over the cell with the cell's text, shows and focuses it. Editing ends
        /// when the editor loses focus (text taken), on Enter (taken) or on Escape (dropped).
        /// </summary>
        public void StartEditing(Control editor, ListViewItem item, int subItem)
        {
            EndEditing(true);
            Rectangle rCell = GetSubItemBounds(item, subItem);
            // The cell is in this control's client coordinates; the editor sits on its own parent.
            if (editor.Parent != null && editor.Parent != this)
                rCell.Location = editor.Parent.PointToClient(PointToScreen(rCell.Location));
            editor.Bounds = rCell;
            editor.Text = item.SubItems[subItem].Text;
            editor.Visible = true;
            editor.BringToFront();
            editor.Focus();

            m_pEditor = editor;
            m_pEditItem = item;
            m_iEditSubItem = subItem;
            m_pEditor.Leave += new EventHandler(OnEditorLeave);
            m_pEditor.KeyPress += new KeyPressEventHandler(OnEditorKeyPress);
        }

        /// <summary>
        /// Hides the editor; with acceptChanges its text goes into the cell. Does nothing when no
        /// cell is being edited.
        /// </summary>
        public void EndEditing(bool acceptChanges)
        {
            if (m_pEditor == null)
                return;
            Control pEditor = m_pEditor;
            // Unhooked first: hiding the focused editor raises its Leave.
            pEditor.Leave -= new EventHandler(OnEditorLeave);
            pEditor.KeyPress -= new KeyPressEventHandler(OnEditorKeyPress);
            m_pEditor = null;
            if (acceptChanges && m_iEditSubItem < m_pEditItem.SubItems.Count)
                m_pEditItem.SubItems[m_iEditSubItem].Text = pEditor.Text;
            m_pEditItem = null;
            pEditor.Visible = false;
        }

        private void OnEditorLeave(object sender, EventArgs e)
        {
            EndEditing(true);
        }

        // KeyPress, not KeyDown: the caller's own KeyPress handler (hooked earlier, so run first)
        // still reads the editor before it is closed here.
        private void OnEditorKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13 || e.KeyChar == (char)27)
            {
                e.Handled = true;
                EndEditing(e.KeyChar == (char)13);
            }
        }

        private void RaiseSubItemClicked(Point pt)
        {
            foreach (ListViewItem pItem in Items)
            {
                Rectangle rRow = pItem.Bounds;
                if (pt.Y < rRow.Top || pt.Y >= rRow.Bottom)
                    continue;
                int iSubItem = GetSubItemAt(rRow.Left, pt.X);
                if (iSubItem >= 0 && SubItemClicked != null)
                    SubItemClicked(this, new SubItemEventArgs(pItem, iSubItem));
                return;
            }
        }

        /// <summary>Columns in display order (they may have been dragged into another order).</summary>
        private ColumnHeader[] GetColumnsInDisplayOrder()
        {
            ColumnHeader[] pColumns = new ColumnHeader[Columns.Count];
            foreach (ColumnHeader pColumn in Columns)
                pColumns[pColumn.DisplayIndex] = pColumn;
            return pColumns;
        }

        /// <summary>The column (= SubItems index) under x, the row starting at iRowLeft; -1 if none.</summary>
        private int GetSubItemAt(int iRowLeft, int iX)
        {
            int iLeft = iRowLeft;
            foreach (ColumnHeader pColumn in GetColumnsInDisplayOrder())
            {
                if (iX >= iLeft && iX < iLeft + pColumn.Width)
                    return pColumn.Index;
                iLeft += pColumn.Width;
            }
            return -1;
        }

        /// <summary>The cell's rectangle in client coordinates (row height, column width).</summary>
        private Rectangle GetSubItemBounds(ListViewItem pItem, int iSubItem)
        {
            Rectangle rRow = pItem.Bounds;
            int iLeft = rRow.Left;
            foreach (ColumnHeader pColumn in GetColumnsInDisplayOrder())
            {
                if (pColumn.Index == iSubItem)
                    return new Rectangle(iLeft, rRow.Top, pColumn.Width, rRow.Height);
                iLeft += pColumn.Width;
            }
            return Rectangle.Empty;
        }
    }
}
