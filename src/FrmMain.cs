using System;
using System.Windows.Forms;

namespace DravaVel
{
    /// <summary>
    /// 主窗口: its menu opens each module form.
    /// </summary>
    public partial class FrmMain : Form
    {
        public FrmMain()
        {
            InitializeComponent();
        }
    }
}
