/*
 * Tests ListViewEx's cell click detection and in-place editing on a real shown form. Two nested
 * subclasses expose the protected OnMouseUp, OnMouseDoubleClick and OnKeyPress so that input can
 * be raised directly. Each test builds the same form with ShowForm, acts on it and disposes the
 * form before asserting, so a failed assert does not leave a window open. The WinForms collection
 * keeps these tests from running in parallel with the other UI tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ListViewEx;
using Xunit;

namespace MPControl.Tests
{
    [Collection("WinForms")]
    public class ListViewExTests
    {
        private class ClickListView : ListViewEx.ListViewEx
        {
            /// <summary>
            /// Two clicks go to the double-click handler and any other count goes to mouse-up,
            /// matching how the list is expected to tell single from double activation.
            /// </summary>
            public void ClickAt(Point pt, int iClicks)
            {
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, iClicks, pt.X, pt.Y, 0);
                if (iClicks == 2)
                    OnMouseDoubleClick(e);
                else
                    OnMouseUp(e);
            }
        }

        private class KeyTextBox : TextBox
        {
            public void Press(char c)
            {
                OnKeyPress(new KeyPressEventArgs(c));
            }
        }

        /// <summary>
        /// xUnit makes a new instance for every test case, so each case starts with new controls.
        /// </summary>
        private Form m_pForm = new Form();
        private ClickListView m_pList = new ClickListView();
        private KeyTextBox m_pEditor = new KeyTextBox();
        private Button m_pOther = new Button();

        // As on MpPwrDistibutionBxFrm: the hidden editor and the list on the form, details view.
        // Column "C" is dragged to the front, so the display order is C, A, B.
        private void ShowForm()
        {
            m_pList.View = View.Details;
            m_pList.FullRowSelect = true;
            m_pList.AllowColumnReorder = true;
            m_pList.SetBounds(10, 30, 400, 150);
            m_pList.Columns.Add("A", 100);
            m_pList.Columns.Add("B", 80);
            m_pList.Columns.Add("C", 120);
            for (int i = 0; i < 2; i++)
                m_pList.Items.Add(new ListViewItem(new string[] { "a" + i, "b" + i, "c" + i }));
            // Column C, index 2, is moved to display position 0; sub-item index 2 must still be
            // reported even though C is drawn first.
            m_pList.Columns[2].DisplayIndex = 0;
            // The editor starts hidden, and StartEditing is expected to show it over the cell.
            m_pEditor.Visible = false;
            m_pOther.Location = new Point(420, 30);
            m_pForm.ClientSize = new Size(520, 200);
            m_pForm.Controls.AddRange(new Control[] { m_pEditor, m_pList, m_pOther });
            m_pForm.Show();
            Application.DoEvents();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ClickOnACellRaisesSubItemClickedWithItsRowAndIndex(bool bDouble)
        {
            ShowForm();
            List<string> pRaised = new List<string>();
            m_pList.DoubleClickActivation = bDouble;
            m_pList.SubItemClicked += (s, e) => pRaised.Add(e.Item.Text + "/" + e.SubItem);
            // The centre of row 1 in column C is the point that both modes click.
            Rectangle rCell = m_pList.Items[1].SubItems[2].Bounds;
            Point pt = new Point(rCell.X + rCell.Width / 2, rCell.Y + rCell.Height / 2);

            // Double mode: a single click, which must raise nothing, then a double click. Single
            // mode: the reverse. The third click sits at the right edge, past the columns'
            // 100+80+120 = 300 pixels in a list about 400 wide, so it hits no cell.
            m_pList.ClickAt(pt, bDouble ? 1 : 2);
            m_pList.ClickAt(pt, bDouble ? 2 : 1);
            m_pList.ClickAt(new Point(m_pList.ClientSize.Width - 2, pt.Y), bDouble ? 2 : 1);
            m_pForm.Dispose();

            // Only the click in the active mode counts; Item.Text is the row's first column, "a1",
            // and the sub-item index is 2.
            Assert.Equal(new[] { "a1/2" }, pRaised);
        }

        [Theory]
        [InlineData("accept", "typed")]
        [InlineData("drop", "b1")]
        [InlineData("enter", "typed")]
        [InlineData("escape", "b1")]
        [InlineData("leave", "typed")]
        public void EditorSitsOnTheCellAndEndingEditingTakesOrDropsItsText(string sEnd, string sCell)
        {
            ShowForm();
            ListViewItem.ListViewSubItem pCell = m_pList.Items[1].SubItems[1];
            // Edits sub-item 1 of row 1, which holds "b1", so the editor must show that text.
            m_pList.StartEditing(m_pEditor, m_pList.Items[1], 1);
            bool bShown = m_pEditor.Visible;
            string sShownText = m_pEditor.Text;
            // The editor sits on the form and the cell bounds are relative to the list, so both
            // are turned into screen points before being compared.
            Point ptEditor = m_pForm.PointToScreen(m_pEditor.Location);
            Point ptCell = m_pList.PointToScreen(pCell.Bounds.Location);
            m_pEditor.Text = "typed";
            // The five ways to end an edit: EndEditing with true or false, focus moving to another
            // control, or the Enter (13) or Escape (27) key.
            if (sEnd == "accept" || sEnd == "drop")
                m_pList.EndEditing(sEnd == "accept");
            else if (sEnd == "leave")
                m_pOther.Focus();
            else
                m_pEditor.Press(sEnd == "enter" ? (char)13 : (char)27);
            // Visibility is read before the extra EndEditing call below, so it reflects the first
            // ending.
            bool bHidden = !m_pEditor.Visible;
            // Nothing is being edited any more: this must not write the editor's text again.
            m_pList.EndEditing(true);
            m_pForm.Dispose();

            Assert.True(bShown);
            Assert.Equal("b1", sShownText);
            Assert.Equal(ptCell, ptEditor);
            Assert.True(bHidden);
            // Accept, Enter and leaving keep the typed text; drop and Escape leave the original
            // "b1".
            Assert.Equal(sCell, pCell.Text);
        }
    }
}
