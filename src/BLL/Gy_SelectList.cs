/*
 * Shows a DataTable in a modal grid for the user to pick one or more rows, and hands the chosen
 * DataRows back to the caller. Pick and PickAt create the form, call Sub_Init to bind a DataView
 * and apply the starting filter text, then show it. The handlers fill oResult through Sub_OK or
 * clear it on cancel, and the static method reads oResult once ShowDialog returns. Sub_Filter
 * narrows oView across the string columns whenever the filter box changes, and id columns are
 * hidden again after each binding.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BLL
{
    //通用选择列表：基础资料、源单选择都用它
    public partial class Gy_SelectList : Form
    {
        /// <summary>
        /// Wraps the caller's table. Its RowFilter does all the narrowing, so no row is ever
        /// removed from the table itself.
        /// </summary>
        private DataView oView;
        /// <summary>
        /// Stays null until Sub_OK runs, so closing the window any other way also yields null.
        /// Sub_OK can set an empty list.
        /// </summary>
        private List<DataRow> oResult;

        public Gy_SelectList()
        {
            InitializeComponent();
        }

        //弹出选择列表，取消返回 null
        public static List<DataRow> Pick(string sCaption, DataTable dt, bool bMulti)
        {
            using (Gy_SelectList oFrm = new Gy_SelectList())
            {
                oFrm.Sub_Init(sCaption, dt, bMulti, "");
                oFrm.ShowDialog();
                return oFrm.oResult;
            }
        }

        //下拉选择：无边框列表显示在屏幕 (x,y)，按文本过滤，只有一行符合时直接返回
        public static List<DataRow> PickAt(string sCaption, DataTable dt, string sFilter, int x, int y)
        {
            using (Gy_SelectList oFrm = new Gy_SelectList())
            {
                // When exactly one row matches, for example a filter "A01" that hits one row, that
                // row is returned without showing the form. Zero or several matches open the
                // borderless list at (x, y).
                oFrm.Sub_Init(sCaption, dt, false, sFilter.Trim());
                if (oFrm.oView.Count == 1)
                    return new List<DataRow> { oFrm.oView[0].Row };
                oFrm.FormBorderStyle = FormBorderStyle.None;
                oFrm.StartPosition = FormStartPosition.Manual;
                oFrm.Location = new Point(x, y);
                oFrm.ShowDialog();
                return oFrm.oResult;
            }
        }

        private void Sub_Init(string sCaption, DataTable dt, bool bMulti, string sFilter)
        {
            Text = sCaption;
            grdMain.MultiSelect = bMulti;
            // oView must exist before the filter box text is set, because Sub_Filter reads it.
            oView = new DataView(dt);
            grdMain.DataSource = oView;
            txtFilter.Text = sFilter;
            Sub_Filter();
        }

        //过滤：任一文本列包含过滤框内容
        private void Sub_Filter()
        {
            string s = txtFilter.Text.Trim();
            if (s == "")
            {
                oView.RowFilter = "";
                return;
            }
            StringBuilder sLike = new StringBuilder();
            // Single quotes are doubled, and each of [ ] * % is wrapped in brackets so that it
            // matches literally in LIKE. For example, the input 50% becomes 50[%] and yields like
            // '%50[%]%'.
            foreach (char c in s.Replace("'", "''"))
                sLike.Append("[]*%".IndexOf(c) >= 0 ? "[" + c + "]" : c.ToString());
            List<string> oConds = new List<string>();
            // Only string columns take part. If the table has none, the filter is cleared and
            // every row shows.
            foreach (DataColumn oCol in oView.Table.Columns)
                if (oCol.DataType == typeof(string))
                    oConds.Add("[" + oCol.ColumnName.Replace("]", "\\]") + "] like '%" + sLike + "%'");
            oView.RowFilter = oConds.Count == 0 ? "" : string.Join(" or ", oConds.ToArray());
        }

        //内码列(列名以 id 结尾)不显示
        internal static void Sub_HideIDCol(DataGridView grd)
        {
            // The match on the end of the name ignores case, so columns such as HInterID or
            // HItemID are hidden.
            foreach (DataGridViewColumn oCol in grd.Columns)
                if (oCol.Name.ToLower().EndsWith("id"))
                    oCol.Visible = false;
        }

        private void Sub_OK()
        {
            oResult = new List<DataRow>();
            // Selected rows are collected in grid order. With none selected, the current row is
            // used instead. With no current row either, the result is an empty list, yet the
            // dialog still closes with OK.
            foreach (DataGridViewRow oRow in grdMain.Rows)
                if (oRow.Selected)
                    oResult.Add(((DataRowView)oRow.DataBoundItem).Row);
            if (oResult.Count == 0 && grdMain.CurrentRow != null)
                oResult.Add(((DataRowView)grdMain.CurrentRow.DataBoundItem).Row);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Gy_SelectList_Load(object sender, EventArgs e)
        {
            Sub_HideIDCol(grdMain);
            grdMain.Focus();
        }

        private void grdMain_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            Sub_HideIDCol(grdMain);
        }

        private void Gy_SelectList_Shown(object sender, EventArgs e)
        {
            // In multi-select mode, the selection made during binding is cleared. Only rows the
            // user marks are returned, or the current row as Sub_OK's fallback.
            if (grdMain.MultiSelect)
                grdMain.ClearSelection();
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            Sub_Filter();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_OK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            oResult = null;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                Sub_OK();
        }

        private void grdMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key stops the grid from moving to the next row before the
                // current one is taken.
                e.SuppressKeyPress = true;
                Sub_OK();
            }
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Down arrow moves from the filter box into the grid, so the user can type a filter
            // and then pick with the keyboard.
            if (e.KeyCode == Keys.Down)
                grdMain.Focus();
        }
    }
}
