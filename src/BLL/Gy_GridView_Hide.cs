/*
 * Dialog for ticking which columns of a grid stay visible. On load it lists the columns and
 * records each one's grid index in oColList, in the same order as the checklist items. OK walks
 * both together to set Visible and writes the unticked indexes to the layout file. KeyItem and
 * oGrd must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    //隐藏列设置：勾选=显示；未勾选的列号存 GridLayout/<KeyItem>.hide，由 ClsPub.HideGridView 应用
    public partial class Gy_GridView_Hide : Form
    {
        public string KeyItem = "";
        public DataGridView oGrd;
        /// <summary>
        /// Item i of the checklist stands for grid column oColList[i].
        /// </summary>
        private List<int> oColList = new List<int>();

        public Gy_GridView_Hide()
        {
            InitializeComponent();
        }

        //列出显示中的列和已设为隐藏的列（程序隐藏的列不列出）
        private void Gy_GridView_Hide_Load(object sender, EventArgs e)
        {
            List<int> oHide = ClsPub.Fun_HideCols(KeyItem, ClsPub.AppPath);
            foreach (DataGridViewColumn oCol in oGrd.Columns)
            {
                if (!oCol.Visible && !oHide.Contains(oCol.Index))
                    continue;
                oColList.Add(oCol.Index);
                clbCol.Items.Add(oCol.HeaderText.Trim() == "" ? oCol.Name : oCol.HeaderText, !oHide.Contains(oCol.Index) && oCol.Visible);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<string> oHide = new List<string>();
            for (int i = 0; i < oColList.Count; i++)
            {
                bool bShow = clbCol.GetItemChecked(i);
                oGrd.Columns[oColList[i]].Visible = bShow;
                if (!bShow)
                    oHide.Add(oColList[i].ToString());
            }
            string sFile = ClsPub.Fun_HideFile(KeyItem, ClsPub.AppPath);
            // The layout folder is created if missing. With every column ticked, an empty file is
            // written.
            Directory.CreateDirectory(Path.GetDirectoryName(sFile));
            File.WriteAllLines(sFile, oHide.ToArray());
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
