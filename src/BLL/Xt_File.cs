/*
 * Lists, adds and deletes a bill's attachments, kept as plain files in a folder under the
 * application path built from HBillType and HBillNo. After every add or delete the folder is
 * reread through Sub_List, so the list box shows the folder's current file names.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    //单据附件：AppPath/Attach/<HBillType>/<HBillNo>/
    public partial class Xt_File : Form
    {
        /// <summary>
        /// Both must be set before the form loads, because Fun_Dir reads them to build the folder
        /// path.
        /// </summary>
        public string HBillType = "";
        public string HBillNo = "";

        public Xt_File()
        {
            InitializeComponent();
        }

        private string Fun_Dir()
        {
            return Path.Combine(Path.Combine(Path.Combine(ClsPub.AppPath, "Attach"), HBillType), HBillNo);
        }

        private void Sub_List()
        {
            lstFile.Items.Clear();
            // A bill that has no folder yet simply shows an empty list.
            if (Directory.Exists(Fun_Dir()))
                foreach (string sFile in Directory.GetFiles(Fun_Dir()))
                    lstFile.Items.Add(Path.GetFileName(sFile));
        }

        private void Sub_AddFile(string sFile)
        {
            // The folder is created on the first add. An existing folder is left as it is.
            Directory.CreateDirectory(Fun_Dir());
            // A file with the same name that is already attached is overwritten without asking.
            File.Copy(sFile, Path.Combine(Fun_Dir(), Path.GetFileName(sFile)), true);
            Sub_List();
        }

        private void Xt_File_Load(object sender, EventArgs e)
        {
            Text = "附件-" + HBillNo;
            Sub_List();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog oDlg = new OpenFileDialog())
            {
                if (oDlg.ShowDialog() == DialogResult.OK)
                    Sub_AddFile(oDlg.FileName);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstFile.SelectedItem == null)
                return;
            if (MessageBox.Show("确定要删除附件 " + lstFile.SelectedItem + " 吗？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // The list holds bare file names, so the full path is rebuilt from the folder.
            File.Delete(Path.Combine(Fun_Dir(), lstFile.SelectedItem.ToString()));
            Sub_List();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
