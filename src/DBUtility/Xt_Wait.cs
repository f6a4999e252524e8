/*
 * Defines a fixed-size, topmost wait dialog that is centred on screen and has no control box.
 */
using System.Windows.Forms;

namespace DBUtility
{
    /// <summary>
    /// 查询时显示的等待窗口
    /// </summary>
    public partial class Xt_Wait : Form
    {
        public Xt_Wait()
        {
            InitializeComponent();
        }
    }
}
