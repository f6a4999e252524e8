/*
 * Print-template picker. On load it lists the .grf files in AppPath/Template whose names start
 * with sBillName and preselects the first. The caller sets sBillName and sBillModel before showing
 * the form, then reads OKTag and sOpenTmp after it closes. Closing any way other than OK leaves
 * OKTag at Cancel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    //选择打印模板：AppPath/Template/<sBillName>*.grf
    public partial class Gy_OpenTmp : Form
    {
        public string sBillName = "";
        public string sBillModel = "";
        public string sOpenTmp = "";
        public ClsPub.Enum_OKTag OKTag = ClsPub.Enum_OKTag.Cancel;

        public Gy_OpenTmp()
        {
            InitializeComponent();
        }

        private void Gy_OpenTmp_Load(object sender, EventArgs e)
        {
            Text = "选择打印模板-" + sBillModel;
            lstTmp.Items.Clear();
            string sDir = Path.Combine(ClsPub.AppPath, "Template");
            // A missing folder leaves the list empty, and OK then only shows a prompt.
            if (Directory.Exists(sDir))
                foreach (string sFile in Directory.GetFiles(sDir, sBillName + "*.grf"))
                    lstTmp.Items.Add(Path.GetFileName(sFile));
            if (lstTmp.Items.Count > 0)
                lstTmp.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstTmp.SelectedItem == null)
            {
                MessageBox.Show("请选择打印模板！", "提示");
                return;
            }
            sOpenTmp = Path.Combine(Path.Combine(ClsPub.AppPath, "Template"), lstTmp.SelectedItem.ToString());
            OKTag = ClsPub.Enum_OKTag.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            OKTag = ClsPub.Enum_OKTag.Cancel;
            Close();
        }

        private void lstTmp_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking goes through the same check and close as the OK button.
            btnOK_Click(sender, e);
        }
    }
}
