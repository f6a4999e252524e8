/*
 * Drives a single bill editor window captioned 委外订单. Header fields sit in gbUp, detail lines in
 * grdMain (addressed by the H…Col index constants), a totals row in grdSum kept in step through
 * oSumGrid, and audit labels in panel2. BillOld holds the bill on screen, and BillStatus (browse,
 * add or modify) decides through Sub_OperStatus which buttons work and whether the header and grid
 * accept input. Loading waits for the first timer1 tick. Navigation and workflow actions reload
 * BillOld by its HInterID and redraw it with Sub_ShowBill. Saving validates in Sub_AllowSave,
 * copies the controls and the non-empty rows into a fresh BillNew, then adds or modifies it and
 * reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace DravaVel 
{
	/// <summary>
	/// 委外订单单据编辑。
	/// </summary>
	public partial class WW_EntrustOrderBill : System.Windows.Forms.Form
	{

        /// <summary>
        /// Holds the bill being written. Sub_SaveBill replaces it with a fresh object, fills its
        /// omodel and DetailColl from the controls, and calls AddBill or ModifyBill on it. Between
        /// saves it still supplies BillType for new bill numbers and runs the IsExistBillNo
        /// duplicate check.
        /// </summary>
        public DAL.ClsWW_EntrustOrderBill BillNew = new DAL.ClsWW_EntrustOrderBill();
        /// <summary>
        /// Holds the bill on screen. Its omodel.HInterID is the key that every reload, edit, delete
        /// and workflow call uses. Sub_AddBill, Sub_First, Sub_Last and Sub_DeleteBill replace it
        /// with a fresh object, and the delete path then tests whether that ID is still 0.
        /// </summary>
        public DAL.ClsWW_EntrustOrderBill BillOld = new DAL.ClsWW_EntrustOrderBill();
        /// <summary>
        /// Links grdMain to the totals grid grdSum. Code that writes many cells sets Changelock
        /// true first, sets it false afterwards, and then calls SetSumGrid once. EditStatus is
        /// raised by Sub_GridKey and lowered by CheckGridCell.
        /// </summary>
        Pub_Class.ClsGridViewSum oSumGrid=new Pub_Class.ClsGridViewSum();

        /// <summary>
        /// Becomes true after a save, after any delete attempt (successful or failed), and after a
        /// successful check with its follow-up step, uncheck, close, reopen, cancellation or
        /// restore. Nothing in this form sets it back to false.
        /// </summary>
        public bool BillChange=false;
        /// <summary>
        /// The current editing mode. Sub_OperStatus reads it to enable buttons, Sub_SaveBill reads
        /// it to choose between add and modify, and timer1_Tick reads it once to decide between
        /// showing BillOld and starting a new bill.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public Int64 KeyID=0;
        /// <summary>
        /// True only while Sub_OperStatus is in the add or modify branch. Sub_GridKey ignores keys
        /// while it is false, and grdMain_CellBeginEdit passes it to AllowEdit.
        /// </summary>
        public bool grdStatus=false;
        /// <summary>
        /// The text editor of the cell being edited. It is captured in
        /// grdMain_EditingControlShowing together with a KeyDown subscription, and released in
        /// grdMain_CellEndEdit. ProcessCmdKey reads its Text to pick up what was typed before the
        /// cell value is committed.
        /// </summary>
        private  DataGridViewTextBoxEditingControl EditingControl = null;   // 当前编辑
        /// <summary>
        /// Created anew by Sub_SetReport for every preview or print, so the two record events are
        /// attached to a fresh object each time.
        /// </summary>
        private gregn6Lib.GridppReport Report;

        #region 表头字段定义
        /// <summary>
        /// Column indices into grdMain, running from 0 to 40; initGrid sets 41 columns to match.
        /// Material, unit and BOM are each held twice per row: a hidden ID column that save reads,
        /// and visible number and name columns for the user.
        /// </summary>
        public const Int16 HTagCol=0;                              // 投产标记
        public const Int16 HSnoCol=1;                              // 行序号
        public const Int16 HMaterNumberCol=2;                      // 物料代码
        public const Int16 HMaterNameCol=3;                        // 物料名称
        public const Int16 HMaterModelCol=4;                       // 规格型号
        public const Int16 HSubjoinCol=5;                          // 附加属性
        public const Int16 HColorCol=6;                            // 颜色
        public const Int16 HUnitNumberCol=7;                       // 计量单位代码
        public const Int16 HUnitNameCol=8;                         // 计量单位名称
        public const Int16 HBomIDCol = 9;                          // BOMID
        public const Int16 HBomCol = 10;                          // BOM
        public const Int16 HQtyCol=11;                             // 数量
        public const Int16 HPriceCol=12;                           // 无税单价
        public const Int16 HMoneyCol=13;                           // 金额
        public const Int16 HTaxRateCol=14;                         // 税率
        public const Int16 HTaxPriceCol=15;                        // 含税单价
        public const Int16 HDiscountRateCol=16;                    // 折扣率
        public const Int16 HRelTaxPriceCol=17;                     // 实际含税单价
        public const Int16 HTaxMoneyCol=18;                        // 税额
        public const Int16 HlineTotalCol=19;                       // 价税合计
        public const Int16 HlineTotalBBCol=20;                     // 原币价税合计
        public const Int16 HDateCol=21;                            // 到货日期
        public const Int16 HRemarkCol=22;                          // 备注
        public const Int16 HInStockQtyCol=23;                      // 入库数量
        public const Int16 HInvoiceQtyCol=24;                      // 开票数量
        public const Int16 HSourceInterIDCol = 25;                 // 源单基础资料内码
        public const Int16 HSourceEntryIDCol = 26;                 // 源单基础资料子内码
        public const Int16 HSourceBillNoCol = 27;                  // 源单基础资料单据编号
        public const Int16 HSourceBillTypeCol = 28;                // 源单基础资料单据类型
        public const Int16 HSeOrderInterIDCol=29;                  // 销售订单内码
        public const Int16 HSeOrderEntryIDCol=30;                  // 销售订单子内码
        public const Int16 HSeOrderBillNoCol=31;                   // 销售订单号
        public const Int16 HRelationQtyCol=32;                     // 关联数量
        public const Int16 HRelationMoneyCol=33;                   // 关联金额
        public const Int16 HCloseManCol=34;                        // 行关闭人
        public const Int16 HEntryCloseDateCol=35;                  // 关闭时间
        public const Int16 HCloseTypeCol=36;                       // 手工关闭
        public const Int16 HEntryIDCol = 37;                       // 记录ID
        public const Int16 HUnitIDCol=38;                          // 计量单位ID
        public const Int16 HMaterIDCol = 39;                       // 物料ID
        public const Int16 HSourceQtyCol = 40;                     // 源单数量
        #endregion

        /// <summary>
        /// The bill type key passed to the attachment dialog, the template dialogs and
        /// GetBillSource.
        /// </summary>
        public const string ModName = "1601";
        public const string ModCaption = "委外订单";
        public const string ModRightName = "WW_EntrustOrderBill";  //权限名称
        /// <summary>
        /// Right names checked through Security_Log. Edit is checked before saving, Check for check
        /// and uncheck, Close for close and reopen, and Delete for delete, cancellation and its
        /// reversal.
        /// </summary>
        public const string ModRightNameEdit = "WW_EntrustOrderBill_Edit";  //权限名称
        public const string ModRightNameCheck = "WW_EntrustOrderBill_Check";  //权限名称
        public const string ModRightNameClose = "WW_EntrustOrderBill_Close";  //权限名称
        public const string ModRightNameDelete = "WW_EntrustOrderBill_Delete";  //权限名称
        public const string ModRightNameMoney = "WW_EntrustOrderBill_Money";  //权限名称
        public const string ModRightNameQty = "WW_EntrustOrderBill_Qty";  //权限名称

        private ToolStrip Tool;
        private ToolStripButton yl;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton xz;
        private ToolStripButton xg;
        private ToolStripButton sc;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton bc;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton fq;
        private ToolStripButton sh;
        private ToolStripButton qsh;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton sz;
        private ToolStripButton syz;
        private ToolStripButton xyz;
        private ToolStripButton mz;
        private Label lblCaption;
        private Label label2;
        private TextBox txtHBillNo;
        private TextBox txtHCurID;
        private Label label4;
        private Panel P1;
        private DataGridView grdMain;
        private Panel panel2;
        private Label txtHMaker;
        private Label label8;
        private Label txtHUpDateDate;
        private Label label23;
        private Label txtHUpDater;
        private Label label21;
        private Label txtHCloseDate;
        private Label label19;
        private Label txtHCloseMan;
        private Label label17;
        private Label txtHCheckDate;
        private Label label15;
        private Label txtHChecker;
        private Label label13;
        private Label txtHMakeDate;
        private Label label11;
        private Label txtHDeleteDate;
        private Label label25;
        private Label txtHDeleteMan;
        private Label label27;
        private Timer timer1;
        private ToolStripButton AddRow;
        private ToolStripButton DelRow;
        private ToolStripSeparator toolStripSeparator8;
        private DateTimePicker dtpHDate;
        private Label label9;
        private GroupBox gbUp;
        private Label label10;
        private TextBox txtHPSStyleID;
        private Label label16;
        private Button cmdHSupID;
        private TextBox txtHSupID;
        private Label label14;
        private ToolStripButton tc;
        private TextBox txtHRemark;
        private Label label20;
        private Label label26;
        private Panel panel1;
        private Panel panel3;
        private Label label1;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator10;
        private PictureBox pic1;
        private Label label5;
        private System.ComponentModel.IContainer components = null;
        private TextBox txtHSSID;
        private Button cmdHSSID;
        private Button cmdHDeptID;
        private Button cmdHPSStyleID;
        private ToolStripButton set;
        private ToolStripButton dy;
        private DataGridView grdPrint;
        private TextBox txtHExplanation;
        private Label label18;
        private TextBox txtHAddress;
        private Label label12;
        private TextBox txtHExRate;
        private Label label7;
        private Button cmdHCurID;
        private Button cmdHEmpID;
        private Label label3;
        private TextBox txtHEmpID;
        private TextBox txtHDeptID;
        private Label label6;
        private Button cmdHMangerID;
        private TextBox txtHManagerID;
        private TextBox txtHInnerBillNo;
        private ComboBox cmbSourceBillType;
        private Label label22;
        private Button cmdSourceBillNo;
        private TextBox textBox2;
        private Label label24;
        private ToolStripButton redblue;
        private ToolStripSeparator toolStripSeparator13;
        private DateTimePicker dateTimePicker1;
        private ToolStripDropDownButton qt;
        private ToolStripMenuItem 关闭ToolStripMenuItem;
        private ToolStripMenuItem 反关闭ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem 审核ToolStripMenuItem;
        private ToolStripMenuItem 反审核ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem 作废ToolStripMenuItem;
        private ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem 复制单据ToolStripMenuItem;
        private DateTimePicker dtpHSSDate;
        private Label label28;
        private ToolStripMenuItem 附件ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private DataGridView grdSum;
        private Panel panel6;
        private Label lblHStockQty;

  




        /// <summary>
        /// Only builds the controls. InitializeComponent enables timer1, and its first tick after
        /// Load either loads a bill or starts a new one.
        /// </summary>
        public WW_EntrustOrderBill()
		{

			InitializeComponent();

		}
        #region 附件
        /// <summary>
        /// Opens the attachment dialog for the current bill type and number. The menu item is
        /// created with Visible set to false.
        /// </summary>
        private void 附件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Xt_File obj = new BLL.Xt_File();
            obj.HBillType = ModName;
            obj.HBillNo = txtHBillNo.Text;

            obj.ShowDialog();
        }

        /// <summary>
        /// These menu items call the same routines as the toolbar buttons, so the rights and state
        /// checks apply equally to both paths.
        /// </summary>
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();

        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill(); 
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }
        /// <summary>
        /// The dialog edits which columns of grdMain are hidden, stored under the form name.
        /// HideGridView then reapplies the saved choice straight away.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide frmSet = new BLL.Gy_GridView_Hide();
            frmSet.KeyItem = this.Name;
            frmSet.oGrd = grdMain;
            frmSet.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }

        #endregion
        private void fj_Click(object sender, EventArgs e)
        {
        }

        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }





        /// <summary>
        /// Resets the form for a new or reloaded bill. It clears gbUp through the shared helper and
        /// blanks every audit label except the maker, which shows the current user. It then
        /// rebuilds grdMain through initGrid, so all detail lines are dropped. Sub_AddBill and
        /// Sub_ShowBill call it before filling.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = ""; 
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
           


            initGrid();
        }

        /// <summary>
        /// Switches to modify mode only after reloading BillOld from the database, so the checks
        /// see the stored state rather than what the form shows. A checked bill, an HBillStatus
        /// above 1 (0 and 1 pass), or a refusal from Fun_AllowEditBill stops it with a message, and
        /// the mode stays unchanged.
        /// </summary>
        private void Sub_EditBill()
        {
            string sInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sInfo))
            {
                System.Windows.Forms.MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                System.Windows.Forms.MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                System.Windows.Forms.MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sInfo))
            {
                System.Windows.Forms.MessageBox.Show(sInfo + "，不允许修改", "提示");
                return;
            }
            // The mode must be set before Sub_OperStatus, which enables gbUp and the grid only in
            // the add and modify branches.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.FModify;
            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;

            // The bill number cannot change during modify. Sub_SaveBill checks for duplicates
            // using BillOld's HInterID alongside the number.
            txtHBillNo.Enabled = false;
        }
 
        /// <summary>
        /// Needs the delete right first. Then come the same reload and the same checked and status
        /// guards as editing, then Fun_AllowDeleteBill, and finally a confirmation. Choosing Cancel
        /// leaves everything as it was.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
                return;

            string sInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sInfo))
            {
                System.Windows.Forms.MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                System.Windows.Forms.MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                System.Windows.Forms.MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sInfo))
            {
                System.Windows.Forms.MessageBox.Show(sInfo + "，不允许删除", "提示");
                return;
            }

            if (System.Windows.Forms.MessageBox.Show("确定要删除当前单据？", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Failure text arrives in the shared ClsPub.sExeReturnInfo string, which every DAL
                // call in this form also uses.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    System.Windows.Forms.MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    System.Windows.Forms.MessageBox.Show("删除成功", "提示");
                    // After a delete the form moves to a neighbouring bill. BillOld is replaced so
                    // its HInterID is 0, and Sub_Next searches from the number still in
                    // txtHBillNo. If the ID is still zero, nothing came after that number, so
                    // Sub_Prev tries the bill before it. If both leave 0, as when the only bill
                    // was deleted, the form is cleared.
                    BillOld = new DAL.ClsWW_EntrustOrderBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    // Browse mode is set even when the form was cleared, so add stays available
                    // and save does not.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.FBrowse;
                    Sub_OperStatus();
                }
            }

        }

        /// <summary>
        /// Stores the current column layout under the form name. FormClosing does the same on every
        /// close.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// Acts only in add or modify mode, and only after confirmation. The changes are discarded
        /// by Sub_First, which shows the first bill or, when none is stored, starts a new one.
        /// </summary>
        private void Sub_AbandonBill()
        {

            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.FAdd || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.FModify)
            {
                if (System.Windows.Forms.MessageBox.Show("单据尚未保存,是否放弃？", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }


		/// <summary>
		/// Underlines each audit label on panel2 with a 1-pixel gray line along its bottom edge,
		/// from (Left, Top + Height) to (Left + Width, Top + Height). For txtHMaker at (71, 13)
		/// sized 98 by 15, the line runs from (71, 28) to (169, 28). The lines are redrawn whenever
		/// the form paints.
		/// </summary>
		private void WW_EntrustOrderBill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            System.Drawing.Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;


            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height),
                            new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));

            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height),
                            new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));


            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height),
                            new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));


            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height),
                            new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));

            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height),
                           new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));


            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height),
                            new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));




            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height),
                            new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));

            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height),
                            new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));


            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height),
                            new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));


            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height),
                            new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));






        }

        private void Sub_ControlLocation()
        { 
      
        }

        /// <summary>
        /// Connects oSumGrid to the row-number column and to both grids, and sets the captions. The
        /// bill itself is loaded later by timer1_Tick.
        /// </summary>
        private void WW_EntrustOrderBill_Load(object sender, System.EventArgs e)
		{

            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
           
            this.Text = ModCaption;
          lblCaption.Text = ModCaption;

		}

        /// <summary>
        /// Starts from a new BillOld so the lookup does not depend on the bill shown. With no bill
        /// stored, it drops into add mode.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.FBrowse;

            BillOld = new DAL.ClsWW_EntrustOrderBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();

            }
            else
            {

                Sub_AddBill();

            }

        }

        /// <summary>
        /// Looks up the previous bill relative to the number in txtHBillNo. When there is no
        /// earlier bill, the display stays as it was, with BillStatus set to browse.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.FBrowse;
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Works like Sub_Prev in the other direction. Sub_DeleteBill calls it after a delete and
        /// then tests BillOld's HInterID.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.FBrowse;
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Works like Sub_First but takes the last bill. When none exists, nothing else happens.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.FBrowse;


            BillOld = new DAL.ClsWW_EntrustOrderBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();


            }

        }

        /// <summary>
        /// Checks a bill in three steps: the check right, then Fun_AllowCheckBill, then CheckBill.
        /// After a successful check, GetWWOrderList runs for the same bill, and only when it also
        /// succeeds is BillChange set and the form redrawn. If it fails, a message reports the
        /// second step, and the code does not undo CheckBill.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sInfo))
            {
                System.Windows.Forms.MessageBox.Show(sInfo + "，不允许审核", "提示");
                return;
            }

            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
               


                if (BillOld.GetWWOrderList(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {

                    System.Windows.Forms.MessageBox.Show("生成投料单失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reversing a check uses the same Check right as checking. On success, Sub_ShowBill
        /// reloads and redraws the bill.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
                return;

            string sInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sInfo))
            {
                System.Windows.Forms.MessageBox.Show(sInfo + "，不允许反审核", "提示");
                return;
            }

            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Close and reopen share the Close right. Each success reloads the bill, so the closer
        /// labels and the Closed image follow the stored state.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
                return;

            string sInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sInfo))
            {
                System.Windows.Forms.MessageBox.Show(sInfo + "，不允许关闭", "提示");
                return;
            }

            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        private void Sub_Cancel()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sInfo))
            {
                System.Windows.Forms.MessageBox.Show(sInfo + "，不允许恢复", "提示");
                return;
            }

            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Cancellation and its reversal both need the Delete right. Sub_OperStatus treats a
        /// non-empty txtHDeleteMan as cancelled and locks every editing button.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
                return;

            string sInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sInfo))
            {
                System.Windows.Forms.MessageBox.Show(sInfo + "，不允许作废", "提示");
                return;
            }

            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }

        }
        private void Sub_AbandonCancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
                return;

            string sInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sInfo))
            {
                System.Windows.Forms.MessageBox.Show(sInfo + "，不允许恢复正常", "提示");
                return;
            }

            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Toolbar handlers. Each forwards to a single Sub_ routine, so the guards live in one
        /// place.
        /// </summary>
        private void xz_Click(object sender, System.EventArgs e)
        {
            Sub_AddBill();
        }

        private void xg_Click(object sender, System.EventArgs e)
        {
            Sub_EditBill();
        }

        private void sc_Click(object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void bc_Click(object sender, System.EventArgs e)
        {
            Sub_SaveBill();
        }

        private void fq_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonBill();
        }

        private void sh_Click(object sender, System.EventArgs e)
        {
            Sub_CheckBill();
        }

        private void qsh_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void gb_Click(object sender, System.EventArgs e)
        {
            Sub_CloseBill();
        }

        private void hf_Click(object sender, System.EventArgs e)
        {
            Sub_Cancel();
        }

        private void zf_Click(object sender, System.EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void zc_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, System.EventArgs e)
        {
            Sub_First();
        }

        private void syz_Click(object sender, System.EventArgs e)
        {
            Sub_Prev();
        }

        private void xyz_Click(object sender, System.EventArgs e)
        {
            Sub_Next();
        }

        private void mz_Click(object sender, System.EventArgs e)
        {
            Sub_Last();
        }

        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }



        //flag:true=当编辑中心允许
        private void Sub_LrtextStatus(bool TextEnabled)
        {
                 if (TextEnabled)
                {
                    gbUp.Enabled = true;
                    grdMain.BackColor = Pub_Class.ClsPub.EditColor;
                }
                else
                {
                    gbUp.Enabled = false;
                    grdMain.BackColor = Pub_Class.ClsPub.ViewColor;
                }
        }

        /// <summary>
        /// 复制单据
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.FAdd;
            Sub_OperStatus();
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, false);

            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            txtHMakeDate.Text = Pub_Class.ClsPub.GetServerDate(-1);
            txtHChecker.Text = "";
            txtHCloseDate.Text = "";
            txtHCloseMan.Text = "";

            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = ""; 
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
           



            //---单据体数据复制
            DBUtility.Xt_BaseBillFun.SetDataGrid(grdMain, 0, HInStockQtyCol, grdMain.Rows.Count - 1, HCloseTypeCol, "");




        }

        private void fz_Click(object sender, System.EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// Runs once: it disables itself first, then shows BillOld when BillStatus is browse, or
        /// otherwise starts a new bill and refreshes the totals. The default Timer interval is 100
        /// ms.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {

            timer1.Enabled = false;

            Sub_ControlLocation();
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.FBrowse)
            {

                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }




            
        }

        /// <summary>
        /// Sets the mode to add before storing the column layout under the form name.
        /// </summary>
        private void WW_EntrustOrderBill_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.FAdd;
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
           
        }

        /// <summary>
		/// 新增单据
		/// </summary>
		private void Sub_AddBill()
		{
            BillNew = new DAL.ClsWW_EntrustOrderBill();
            BillOld = new DAL.ClsWW_EntrustOrderBill();
			BillStatus=Pub_Class.ClsPub.Enum_BillStatus.FAdd;

			Sub_OperStatus();
			Sub_ClearBill();



            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, false);



            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

		}


        /// <summary>
        /// 显示单据
        /// </summary>
        public void Sub_ShowBill()
        {
            string sInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sInfo))
            {
                System.Windows.Forms.MessageBox.Show("单据未找到！" + sInfo, "提示");
                return;
            }
            Sub_ClearBill();
            // 名称取自单据列表视图（一行一分录，含各行 BOM 号）；先写 Text 再写 Tag（TextChanged 会把 Tag 清为 "0"）
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // The query is parameterised on @id. The view has one row per detail line, so header
            // names are taken from its first row, and the whole table is kept for the BOM names
            // below.
            DataSet oDs = oCn.RunProcReturn("select * from h_v_IF_EntrustOrderBillList where hmainid=@id", "h_v_IF_EntrustOrderBillList", ref sInfo, oCn.Par("@id", BillOld.omodel.HInterID));
            // A null result becomes an empty table, so header names stay blank and the BOM lookups
            // below return no rows.
            DataTable oView = oDs == null ? new DataTable() : oDs.Tables[0];
            if (oView.Rows.Count > 0)
            {
                txtHSupID.Text = Pub_Class.ClsPub.isStrNull(oView.Rows[0]["供应商"]);
                txtHDeptID.Text = Pub_Class.ClsPub.isStrNull(oView.Rows[0]["部门"]);
                txtHEmpID.Text = Pub_Class.ClsPub.isStrNull(oView.Rows[0]["业务员"]);
                txtHManagerID.Text = Pub_Class.ClsPub.isStrNull(oView.Rows[0]["主管"]);
                txtHSSID.Text = Pub_Class.ClsPub.isStrNull(oView.Rows[0]["结算方式"]);
                txtHPSStyleID.Text = Pub_Class.ClsPub.isStrNull(oView.Rows[0]["采购方式"]);
                txtHCurID.Text = Pub_Class.ClsPub.isStrNull(oView.Rows[0]["币别"]);
            }
            txtHSupID.Tag = BillOld.omodel.HSupID.ToString();
            txtHDeptID.Tag = BillOld.omodel.HDeptID.ToString();
            txtHEmpID.Tag = BillOld.omodel.HEmpID.ToString();
            txtHManagerID.Tag = BillOld.omodel.HManagerID.ToString();
            txtHSSID.Tag = BillOld.omodel.HSSID.ToString();
            txtHPSStyleID.Tag = BillOld.omodel.HPSStyleID.ToString();
            txtHCurID.Tag = BillOld.omodel.HCurID.ToString();
            txtHExRate.Text = BillOld.omodel.HExRate.ToString();
            // The rate is read-only only when the currency text is exactly 人民币 after trimming.
            // cmdHSupID_Click and cmdHCurID_Click apply the same rule.
            txtHExRate.ReadOnly = txtHCurID.Text.Trim() == "人民币";
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            dtpHSSDate.Value = BillOld.omodel.HSSDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            txtHAddress.Text = BillOld.omodel.HAddress;
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;

            txtHMaker.Text = BillOld.omodel.HMaker;
            txtHMakeDate.Text = BillOld.omodel.HMakeDate;
            txtHChecker.Text = BillOld.omodel.HChecker;
            txtHCheckDate.Text = BillOld.omodel.HCheckDate;
            txtHCloseMan.Text = BillOld.omodel.HCloseMan;
            txtHCloseDate.Text = BillOld.omodel.HCloseDate;
            txtHDeleteMan.Text = BillOld.omodel.HDeleteMan;
            txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
            txtHUpDater.Text = BillOld.omodel.HUpDater;
            txtHUpDateDate.Text = BillOld.omodel.HUpDateDate;

            //单据体
            oSumGrid.Changelock = true;
            DAL.ClsIF_Material_View oMater = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Unit_View oUnit = new DAL.ClsIF_Unit_View();
            int i = 0;
            // Changelock is on while rows are written, so totals are not recomputed cell by cell.
            // Material and unit numbers and names come from lookups by ID. When a lookup fails,
            // those cells stay empty, but the ID column is still filled.
            foreach (Model.ClsWW_EntrustOrderBillSub oSub in BillOld.DetailColl)
            {
                if (i > grdMain.Rows.Count - 10) grdMain.Rows.Add();
                DataGridViewRow oRow = grdMain.Rows[i];
                oRow.Cells[HMaterIDCol].Value = oSub.HMaterID.ToString();
                if (oMater.GetInfoByID(oSub.HMaterID))
                {
                    oRow.Cells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                    oRow.Cells[HMaterNameCol].Value = oMater.omodel.HName;
                    oRow.Cells[HMaterModelCol].Value = oMater.omodel.HModel;
                    oRow.Cells[HSubjoinCol].Value = oMater.omodel.HSubjoin;
                    oRow.Cells[HColorCol].Value = oMater.omodel.HColor;
                }
                oRow.Cells[HUnitIDCol].Value = oSub.HUnitID.ToString();
                if (oUnit.GetInfoByID(oSub.HUnitID))
                {
                    oRow.Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                    oRow.Cells[HUnitNameCol].Value = oUnit.omodel.HName;
                }
                oRow.Cells[HBomIDCol].Value = oSub.HBomID;
                // BOM text comes from view rows whose hsubid equals the line's HEntryID. With
                // several matches the last one wins; with none, the cell stays empty.
                foreach (DataRow oLine in oView.Select("hsubid=" + oSub.HEntryID.ToString()))
                {
                    oRow.Cells[HBomCol].Value = Pub_Class.ClsPub.isStrNull(oLine["物料清单"]);
                }
                oRow.Cells[HQtyCol].Value = oSub.HQty;
                oRow.Cells[HPriceCol].Value = oSub.HPrice;
                oRow.Cells[HMoneyCol].Value = oSub.HMoney;
                oRow.Cells[HTaxRateCol].Value = oSub.HTaxRate;
                oRow.Cells[HTaxPriceCol].Value = oSub.HTaxPrice;
                oRow.Cells[HDiscountRateCol].Value = oSub.HDiscountRate;
                oRow.Cells[HRelTaxPriceCol].Value = oSub.HRelTaxPrice;
                oRow.Cells[HTaxMoneyCol].Value = oSub.HTaxMoney;
                oRow.Cells[HlineTotalCol].Value = oSub.HlineTotal;
                oRow.Cells[HlineTotalBBCol].Value = oSub.HlineTotalBB;
                // Dates go in as short-date strings. Sub_SaveBill parses them back with isDate.
                oRow.Cells[HDateCol].Value = oSub.HDate.ToShortDateString();
                oRow.Cells[HRemarkCol].Value = oSub.HRemark;
                oRow.Cells[HInStockQtyCol].Value = oSub.HInStockQty;
                oRow.Cells[HInvoiceQtyCol].Value = oSub.HInvoiceQty;
                oRow.Cells[HSourceInterIDCol].Value = oSub.HSourceInterID;
                oRow.Cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID;
                oRow.Cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                oRow.Cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                oRow.Cells[HSourceQtyCol].Value = oSub.HSourceQty;
                oRow.Cells[HSeOrderInterIDCol].Value = oSub.HSeOrderInterID;
                oRow.Cells[HSeOrderEntryIDCol].Value = oSub.HSeOrderEntryID;
                oRow.Cells[HSeOrderBillNoCol].Value = oSub.HSeOrderBillNo;
                oRow.Cells[HRelationQtyCol].Value = oSub.HRelationQty;
                oRow.Cells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                oRow.Cells[HCloseManCol].Value = oSub.HCloseMan;
                oRow.Cells[HEntryCloseDateCol].Value = oSub.HEntryCloseDate.ToShortDateString();
                oRow.Cells[HCloseTypeCol].Value = oSub.HCloseType;
                oRow.Cells[HEntryIDCol].Value = oSub.HEntryID;
                i++;
            }
            // Lifting the lock and then calling SetSumGrid once recomputes the totals for all
            // lines.
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // The number is locked while browsing and is reopened only by add or copy.
            txtHBillNo.Enabled = false;
            Sub_OperStatus();
        }

        /// <summary>
        /// Sets the buttons, header and grid from BillStatus. In browse mode the check, close and
        /// cancel state is read from the audit label texts, so this must run after those labels are
        /// filled. A mode without a case, such as FReCheck, leaves everything as it was.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.FBrowse:
                    yl.Enabled = true;
                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;
                    // Row buttons and save or discard stay off while browsing. The branches below
                    // then adjust the edit, delete and check buttons.
                    AddRow.Enabled = false;
                    DelRow.Enabled = false;
                    bc.Enabled = false;
                    fq.Enabled = false;

                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    tc.Enabled = true;
                    //审核
                    if (txtHChecker.Text.Trim() == "")
                    {
                        // Not checked: editing, deleting and checking are allowed. Checked but not
                        // closed: only uncheck is allowed, and the Checked image shows. The
                        // remaining case, checked and closed, disables all four and shows the
                        // Closed image.
                        sh.Enabled = true;
                        qsh.Enabled = false;


                        xg.Enabled = true;
                        sc.Enabled = true; 
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;

                        xg.Enabled = false;
                        sc.Enabled = false; 
                        pic1.Visible = true;
                        // Images are read from the Pic folder under AppPath on each call.
                        pic1.Image =Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;

                        xg.Enabled = false;
                        sc.Enabled = false;
                      
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");
                    }

                    //删除
                    if (txtHDeleteMan.Text.Trim() == "")
                    { }
                    else
                    {
                        // A non-empty cancellation label overrides the branch above. Every editing
                        // and checking button goes off, and the Deleted image replaces Checked or
                        // Closed.
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;

                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }


                    // Browse always disables the header and sets the view color, and grdStatus
                    // false makes Sub_GridKey ignore keys.
                    Sub_LrtextStatus(false);

                    grdStatus = false;





                    break;
                case Pub_Class.ClsPub.Enum_BillStatus.FAdd:
                    // Add and modify set the same buttons. Editing, row, save and discard buttons
                    // are on; navigation and checking are off; exit stays on.
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;
                    sh.Enabled = false;
                    qsh.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;


                    Sub_LrtextStatus(true);


                    grdStatus = true;

                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                case Pub_Class.ClsPub.Enum_BillStatus.FModify:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;
                    sh.Enabled = false;
                    qsh.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;


                    Sub_LrtextStatus(true);

                    grdStatus = true;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }

        }

        /// <summary>
        /// Stops at the first failure, with a message and focus on that field. Supplier, department
        /// and currency must be picked, which the code reads as a non-zero Tag. Employee, manager,
        /// settlement and purchase style may stay empty.
        /// </summary>
        private bool Sub_AllowSave()
        {
            if (Pub_Class.ClsPub.isLong(txtHSupID.Tag) == 0)
            {
                System.Windows.Forms.MessageBox.Show("供应商没有选择！", "提示");
                txtHSupID.Focus();
                return false;
            }
          

            if (Pub_Class.ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                System.Windows.Forms.MessageBox.Show("部门没有选择！", "提示");
                txtHDeptID.Focus();
                return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHCurID.Tag) == 0)
            {
                System.Windows.Forms.MessageBox.Show("币别没有选择！", "提示");

                txtHCurID.Focus();
                return false;
            }
            // txtHCurID_TextChanged writes 0 here when the currency Tag is 0, so an unpicked
            // currency also fails this rate check.
            if (Pub_Class.ClsPub.isSingle(txtHExRate.Text) <= 0)
            {
                System.Windows.Forms.MessageBox.Show("汇率必须大于0！", "提示");

                txtHExRate.Focus();
                return false;
            }
            if (Pub_Class.ClsPub.isStrNull(txtHBillNo.Text) == "")
            {
                System.Windows.Forms.MessageBox.Show("单据号不能为空！", "提示");
                txtHBillNo.Focus();
                return false;
            }

            // The number is trimmed before the lookup, and the mode and BillOld's HInterID are
            // passed with it.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                System.Windows.Forms.MessageBox.Show("单据号重复！不允许保存！", "提示");
                txtHBillNo.Focus();
                return false;
            }
            //验证
            bool Bl = false;
            // At least one row must have a material ID. IsNullRow judges rows by HMaterIDCol only.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    Bl = true;
                    break;

                }
            }
            if (!Bl)
            {
                System.Windows.Forms.MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

		/// <summary>
		/// 保存单据
		/// </summary>
        /// 

        private bool Sub_SaveBill()
        {

            Model.ClsWW_EntrustOrderBillSub oSub = new Model.ClsWW_EntrustOrderBillSub();

            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
                return false;

            BillNew = new DAL.ClsWW_EntrustOrderBill();


            this.lblCaption.Focus();
            if (!Sub_AllowSave()) return false;
            
            // Modify and FReCheck reuse BillOld's ID. Add leaves it at the fresh object's value.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.FModify) BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.FReCheck) BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            //表头数据
            #region UI转化成Model

            int i1 = 0;
            bool isTrue;
            int iYear = 0;
            int iPeriod = 0;
            string ReturnInfo = "";

            // The helper fills iYear and iPeriod from the bill date. When it refuses, its text is
            // shown and nothing is saved.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref ReturnInfo))
            {
                System.Windows.Forms.MessageBox.Show(ReturnInfo, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;

            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;



          
            BillNew.omodel.HAddress = Pub_Class.ClsPub.isStrNull(  txtHAddress.Text);
            BillNew.omodel.HSSID = Pub_Class.ClsPub.isLong(txtHSSID.Tag);
            BillNew.omodel.HSSDate =   dtpHSSDate.Value ;
            BillNew.omodel.HPSStyleID = Pub_Class.ClsPub.isLong(txtHPSStyleID.Tag);
            BillNew.omodel.HSupID = Pub_Class.ClsPub.isLong(txtHSupID.Tag);
            BillNew.omodel.HCurID = Pub_Class.ClsPub.isLong(txtHCurID.Tag);
            BillNew.omodel.HExRate = Pub_Class.ClsPub.isSingle(txtHExRate.Text);
            BillNew.omodel.HEmpID = Pub_Class.ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HManagerID = Pub_Class.ClsPub.isLong(txtHManagerID.Tag);
            BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HExplanation = Pub_Class.ClsPub.isStrNull(  txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(  txtHInnerBillNo.Text);

            BillNew.DetailColl = new List<Model.ClsWW_EntrustOrderBillSub>();

            #endregion

            #region 取值

            // Only rows with a non-zero material ID become lines. HEntryID is the grid row index
            // plus one, so with materials in rows 0 and 2 the entry IDs are 1 and 3. Sub_ShowBill
            // later matches view rows on this ID.
            for (i1 = 0; i1 <= grdMain.RowCount - 1; i1++)
            {
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i1].Cells[HMaterIDCol].Value) != 0)// 物料id
                {
                    Model.ClsWW_EntrustOrderBillSub oNewSub = new Model.ClsWW_EntrustOrderBillSub();

                    //---固定赋值
                    oNewSub.HEntryID = i1 + 1;

                    oNewSub.HRemark = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i1].Cells[HRemarkCol].Value);
                    // Source IDs and quantity are read as text because rows merged in
                    // Sub_WriteInForm hold comma-joined lists there.
                    oNewSub.HSourceInterID = Pub_Class.ClsPub.isStrNull( grdMain.Rows[i1].Cells[HSourceInterIDCol].Value);
                    oNewSub.HSourceEntryID = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i1].Cells[HSourceEntryIDCol].Value);
                    oNewSub.HSourceQty = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i1].Cells[HSourceQtyCol].Value);
                    oNewSub.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i1].Cells[HSourceBillTypeCol].Value);
                    oNewSub.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i1].Cells[HSourceBillNoCol].Value);
                    oNewSub.HRelationQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i1].Cells[HRelationQtyCol].Value);
                    oNewSub.HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i1].Cells[HRelationMoneyCol].Value);
                    oNewSub.HCloseMan = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i1].Cells[HCloseManCol].Value);
                    oNewSub.HEntryCloseDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i1].Cells[HEntryCloseDateCol].Value);
                    oNewSub.HCloseType = Pub_Class.ClsPub.isBool(grdMain.Rows[i1].Cells[HCloseTypeCol].Value);
                    oNewSub.HMaterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i1].Cells[HMaterIDCol].Value);
                    oNewSub.HUnitID = Pub_Class.ClsPub.isLong(grdMain.Rows[i1].Cells[HUnitIDCol].Value);

                    // A missing unit, or a quantity at or below zero, aborts the whole save and
                    // reports the 1-based row number; grid row index 4, for example, is reported
                    // as row 5. No line has been stored at that point.
                    if (oNewSub.HUnitID == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull( (i1 + 1)) + "行，计量单位没有选择");
                        return false;
                    }
                    oNewSub.HBomID = Pub_Class.ClsPub.isLong(grdMain.Rows[i1].Cells[HBomIDCol].Value);
                    oNewSub.HQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i1].Cells[HQtyCol].Value);
                    if (oNewSub.HQty <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull( (i1 + 1)) + "行，数量不能为0或者小于0");
                        return false;
                    }

                    oNewSub.HPrice = Pub_Class.ClsPub.isDoule(grdMain.Rows[i1].Cells[HPriceCol].Value);
                    oNewSub.HTaxPrice = Pub_Class.ClsPub.isDoule(grdMain.Rows[i1].Cells[HTaxPriceCol].Value);
                    oNewSub.HMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i1].Cells[HMoneyCol].Value);
                    oNewSub.HTaxRate = Pub_Class.ClsPub.isSingle(grdMain.Rows[i1].Cells[HTaxRateCol].Value);
                    oNewSub.HTaxMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i1].Cells[HTaxMoneyCol].Value);
                    oNewSub.HlineTotal = Pub_Class.ClsPub.isDoule(grdMain.Rows[i1].Cells[HlineTotalCol].Value);
                    oNewSub.HlineTotalBB = Pub_Class.ClsPub.isDoule(grdMain.Rows[i1].Cells[HlineTotalBBCol].Value);
                    oNewSub.HDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i1].Cells[HDateCol].Value);
                    oNewSub.HDiscountRate = Pub_Class.ClsPub.isDoule(grdMain.Rows[i1].Cells[HDiscountRateCol].Value);
                    oNewSub.HRelTaxPrice = Pub_Class.ClsPub.isDoule(grdMain.Rows[i1].Cells[HRelTaxPriceCol].Value);
                    oNewSub.HInStockQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i1].Cells[HInStockQtyCol].Value);
                    oNewSub.HInvoiceQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i1].Cells[HInvoiceQtyCol].Value);
                    oNewSub.HSeOrderInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i1].Cells[HSeOrderInterIDCol].Value);
                    oNewSub.HSeOrderEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i1].Cells[HSeOrderEntryIDCol].Value);
                    oNewSub.HSeOrderBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i1].Cells[HSeOrderBillNoCol].Value);

                    BillNew.DetailColl.Add(oNewSub);
                }
            }
            #endregion

            // Add creates the record. Every other mode modifies the record with BillNew's
            // HInterID.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.FAdd)
            {
                isTrue = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                isTrue = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            if (isTrue)
            {

                BillChange = true;
                System.Windows.Forms.MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.FAdd)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.FBrowse;
                    // BillNew's HInterID is copied into BillOld so Sub_ShowBill reloads the stored
                    // bill by that ID.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                      
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.FModify)
                {  
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.FBrowse;
                 
                    Sub_ShowBill();
                }

                Sub_OperStatus();
                return true;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
 



        /// <summary>
        /// 初始化过程
        /// </summary>
        private void initGrid()
        {

            // The column constants run from 0 to 40, so the grid needs exactly 41 columns. Adding
            // a column constant means raising this count too.
            grdMain.ColumnCount = 41;
            // initGridFst prepares grdMain under the form name, and the header texts follow. Since
            // Sub_ClearBill, FillSelectData and the F6 handler call this method, every call drops
            // the current lines.
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            #region 设定表头标题名
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[HBomCol].HeaderText = "BOM";
            grdMain.Columns[HSubjoinCol].HeaderText = "附加属性";
            grdMain.Columns[HColorCol].HeaderText = "颜色";
            grdMain.Columns[HUnitNumberCol].HeaderText = "单位代码";
            grdMain.Columns[HUnitNameCol].HeaderText = "单位名称";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "不含税单价";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";
            grdMain.Columns[HTaxRateCol].HeaderText = "税率";
            grdMain.Columns[HTaxMoneyCol].HeaderText = "税额";
            grdMain.Columns[HlineTotalCol].HeaderText = "价税合计";
            grdMain.Columns[HDiscountRateCol].HeaderText = "折扣率";
            grdMain.Columns[HRelTaxPriceCol].HeaderText = "实际含税单价";
            grdMain.Columns[HTaxPriceCol].HeaderText = "含税单价";
            grdMain.Columns[HlineTotalBBCol].HeaderText = "原币价税合计";
            grdMain.Columns[HDateCol].HeaderText = "到货日期";
            grdMain.Columns[HInStockQtyCol].HeaderText = "入库数量";
            grdMain.Columns[HInvoiceQtyCol].HeaderText = "开票数量";
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            // ID columns get empty headers and are hidden below.
            grdMain.Columns[HSourceInterIDCol].HeaderText = "";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HSourceQtyCol].HeaderText = "源单数量";
            grdMain.Columns[HSeOrderBillNoCol].HeaderText = "销售订单号";
            grdMain.Columns[HSeOrderInterIDCol].HeaderText = "";
            grdMain.Columns[HSeOrderEntryIDCol].HeaderText = "";
      
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            grdMain.Columns[HCloseManCol].HeaderText = "行关闭人";
            grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭";

            #endregion
            #region 根据注册表设定栏位是否显示
            //表格隐藏
            Pub_Class.ClsPub.HideGridView(grdMain,this.Name,Pub_Class.ClsPub.AppPath);


           
            // These columns are hidden after HideGridView, so the user's saved hide settings
            // cannot show them.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HBomIDCol].Visible = false;
            grdMain.Columns[HPriceCol].Visible = false;
            grdMain.Columns[HlineTotalBBCol].Visible = false;
            grdMain.Columns[HSeOrderInterIDCol].Visible = false;
            grdMain.Columns[HSeOrderEntryIDCol].Visible = false; 
            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceQtyCol].Visible = false;
            grdMain.Columns[HSubjoinCol].Visible = false;
            grdMain.Columns[HColorCol].Visible = false;
           
            grdMain.Columns[HDiscountRateCol].Visible = false;
            grdMain.Columns[HRelTaxPriceCol].Visible = false;
            grdMain.Columns[HInStockQtyCol].Visible = false;
            grdMain.Columns[HInvoiceQtyCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;
            grdMain.Columns[HSeOrderBillNoCol].Visible = false;
    
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HEntryCloseDateCol].Visible = false;
            grdMain.Columns[HCloseManCol].Visible = false;
            grdMain.Columns[HCloseTypeCol].Visible = false;
            #endregion 根据注册表设定栏位是否显示
            string sEditCols;
            string sSumCols;
            // Both lists are comma-joined column indices, since Int16 plus a string yields a
            // string. With the constants here, sEditCols is 11,2,7,10,13,14,16,15,19,21,22 and
            // sSumCols is 11,13,18,19,20.
            sEditCols = HQtyCol + "," + HMaterNumberCol + "," + HUnitNumberCol + "," + HBomCol + "," + HMoneyCol + "," + HTaxRateCol + "," + HDiscountRateCol + "," + HTaxPriceCol 
                + "," + HlineTotalCol + "," + HDateCol + "," + HRemarkCol;
            sSumCols = HQtyCol + "," + HMoneyCol + "," + HTaxMoneyCol + "," + HlineTotalCol + "," + HlineTotalBBCol;
            DBUtility.Xt_BaseBillFun.initGridLast(sEditCols, sSumCols, oSumGrid);
            #region 获取其他源单
            // Fills the source-type list from ModName. cmdSourceBillNo_Click acts only on the
            // 采购申请单 entry.
            BLL.ClsPub_BLL.GetBillSource(ModName, false, cmbSourceBillType);
            // Index 0 requires at least one item. GetBillSource refills the list with "采购申请单" (for 1601),
            // then "手工录入", so index 0 is "采购申请单".
            cmbSourceBillType.SelectedIndex = 0;
            #endregion



        }

        /// <summary>
        /// 重算行
        /// </summary>
        /// <param name="sRow"></param>
        /// <param name="sCol"></param>
        public void Sub_RowCount(int sRow, int sCol)
        {
            if (IsNullRow(sRow))
                return;
            BLL.ClsPub_BLL.Sub_RowCount(grdMain, sRow, sCol, HQtyCol, HPriceCol, HMoneyCol, HTaxRateCol, HTaxPriceCol, HDiscountRateCol, HRelTaxPriceCol, HTaxMoneyCol, HlineTotalCol, HlineTotalBBCol);

        }



        /// <summary>
        /// 重算所有行
        /// </summary>
        public void ReCountAllRow()
        {
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                if (!IsNullRow(i))
                {
                    Sub_RowCount(i, HQtyCol); ;
                }
            }
        }

        /// <summary>
        /// Refuses the material number and unit name columns. Any other column clears
        /// oSumGrid.EditStatus and is accepted.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {

            int Row = oCell.Row, Col = oCell.Col;
            //不可删改的列
            if (Col == HMaterNumberCol)
            {
                return false;
            }

            else if (Col == HUnitNameCol)
            {
                return false;
            }
            oSumGrid.EditStatus = false;

            return true;
        }

        private bool CheckGridRow(int Row)
        {
            //编辑该行是处理
            Pub_Class.Cell point1 = new Pub_Class.Cell();
            int j = 0;
            return true;

        }


        /// <summary>
        /// 按键处理
        /// </summary>
        /// <param name="sKeyCode"></param>
        /// <param name="sRow"></param>
        /// <param name="sCol"></param>
        /// <param name="oEdit"></param>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
           

            DAL.ClsIF_Material_View OView = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Unit_View Unit = new DAL.ClsIF_Unit_View();
            //加载编辑状态
            if (!grdStatus)
                return;

            oSumGrid.EditStatus = true;

            switch (sKeyCode)
            {
     
                case 118:
                    #region F7查询
                    switch (sCol)
                    {
          
                        case HMaterNumberCol:
                            #region 物料
                           
                            // The picker fills the material and unit IDs, numbers, names and
                            // model. The row then gets quantity 1, today's date, and a price
                            // looked up for the supplier Tag and bill date, and is recalculated
                            // from the quantity column.
                            BLL.ClsBaseSelect_InterFace.SetGridByMater(grdMain, sRow, HMaterIDCol,
                                HMaterNumberCol, HMaterNameCol,  HMaterModelCol,  HUnitIDCol,  HUnitNumberCol,  HUnitNameCol);
                            grdMain.Rows[sRow].Cells[HQtyCol].Value = 1;
                            grdMain.Rows[sRow].Cells[HDateCol].Value = System.DateTime.Today.ToShortDateString();

                            BLL.ClsPub_BLL.SetGridMaterProPrice(Pub_Class.ClsPub.isLong(txtHSupID.Tag), dtpHDate.Value, HQtyCol, grdMain, sRow, HMaterIDCol, HPriceCol, HTaxRateCol);

                            Sub_RowCount(sRow, HQtyCol);

                            oEdit.Text = Pub_Class.ClsPub.isStrNull( grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);

                            #endregion

                            break;
                        case HUnitNumberCol:
                            #region 计量单位
                            // The unit picker writes the unit ID, number and name, and the editor
                            // text follows the number cell.
                            BLL.ClsBaseSelect_InterFace.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull( grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);
                            #endregion

                            break;
                        case HDateCol:
                            #region 日期
                            // The date picker writes the arrival date cell, and the editor then
                            // shows the same text.
                            BLL.ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HDateCol);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull( grdMain.Rows[sRow].Cells[HDateCol].Value);
                            #endregion

                            break;
                        case HBomCol:
                            #region BOM
                             // Refresh with an empty filter opens the BOM selection. Only a
                             // successful selection writes the BOM ID and number into this row.
                             DAL.Cls_S_Gy_ICBomBill oBillICBom = new DAL.Cls_S_Gy_ICBomBill();
                            if (oBillICBom.Refresh(""))
                            {
                                FillSelectData_Grid(oBillICBom.oBillSelectColl, sRow);
                            }
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HBomCol].Value);
                            #endregion

                            break;
                        default:
                            break;
                    }
                    break;
                    #endregion
                case 117:
                    #region F6
                    switch (sCol)
                    {
         
                        default:
                            break;
                    }

                    int oCol = sCol;
     
                    #endregion

                    break;
                default:
                    break;
            }
        }



     

        #region 表头其他资料
        /// <summary>
        /// Header pickers: each button fills its text box and Tag through ClsBaseSelect_InterFace,
        /// and each TextChanged handler calls Sub_ClearText for the same box.
        /// </summary>
        private void cmdHSSID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextBySettleStyle(txtHSSID);
        }

        private void txtHSSID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHSSID);
        }

        private void cmdHPSStyleID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByPoStockStyle(txtHPSStyleID);
        }

        private void txtHPSStyleID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHPSStyleID);
        }

        /// <summary>
        /// After a supplier is picked, its currency fills the currency box, its Tag and the
        /// exchange rate, and the rate locks for 人民币. If no currency is found for the supplier,
        /// those fields stay as they were.
        /// </summary>
        private void cmdHSupID_Click(object sender, EventArgs e)
        {

            BLL.ClsBaseSelect_InterFace.SetTextBySupplier(txtHSupID);

            DAL.ClsIF_Currency_View oCur = new DAL.ClsIF_Currency_View();
            if (oCur.GetInfoBySupplier(Pub_Class.ClsPub.isLong(txtHSupID.Tag)))
            {
                txtHCurID.Tag = oCur.omodel.HItemID.ToString();
                txtHCurID.Text = oCur.omodel.HName;
                // Setting the rate text fires txtHExRate_TextChanged, which recalculates all rows.
                txtHExRate.Text = oCur.omodel.HExchangeRate.ToString();

                if (txtHCurID.Text.Trim() == "人民币")
                {
                    txtHExRate.ReadOnly = true;
                }
                else
                {
                    txtHExRate.ReadOnly = false;
                }
            }

        }

        private void txtHSupID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHSupID);
           
            
        }

        /// <summary>
        /// The picker fills both the currency and the rate. The read-only rule matches
        /// Sub_ShowBill.
        /// </summary>
        private void cmdHCurID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByCur(txtHCurID, txtHExRate);

            if (txtHCurID.Text.Trim() == "人民币")
            {
                txtHExRate.ReadOnly = true;
            }
            else
            {
                txtHExRate.ReadOnly = false;
            }
        }

        /// <summary>
        /// With no currency Tag the rate becomes 0, which fails the save check until a currency is
        /// picked.
        /// </summary>
        private void txtHCurID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHCurID);
            if (Pub_Class.ClsPub.isLong(txtHCurID.Tag) == 0)
            {
                txtHExRate.Text = "0";
            }
        }
        /// <summary>
        /// Employee and manager share the same employee picker.
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByEmp(txtHEmpID);
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHEmpID);
        }

        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByEmp(txtHManagerID);
        }

        private void txtHMangerID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHManagerID);
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_InterFace.SetTextByDept(txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHDeptID);
        }


        /// <summary>
        /// Fires on every keystroke and on each programmatic set, including the one in
        /// Sub_ShowBill.
        /// </summary>
        private void txtHExRate_TextChanged(object sender, EventArgs e)
        {
            ReCountAllRow();
        }





        #endregion



        /// <summary>
        /// KeyPreview is on, so the form sees F6 before any control. F6 rebuilds the grid before
        /// checking the supplier, so the lines are emptied even when the supplier message appears.
        /// With a supplier, the procedure's rows are written from grid row 0 downward, each with
        /// quantity 1, its price, today's date and a recalculation.
        /// </summary>
        private void WW_EntrustOrderBill_KeyDown(object sender, KeyEventArgs e)
        {
            SQLHelper.ClsCN CN = new SQLHelper.ClsCN();
            if (e.KeyCode == Keys.F6)
            {
              


                initGrid();
              
                if (Pub_Class.ClsPub.isLong(txtHSupID.Tag) != 0)
                {
                    DataSet oSPDR = CN.RunProcReturn("exec h_p_Gy_GetMatePriceSup " + Pub_Class.ClsPub.isLong(txtHSupID.Tag).ToString(),
                                    "Gy_Czygl");
                    // A null or empty result returns before Changelock is raised.
                    if (oSPDR == null) return;
                    if (oSPDR.Tables[0].Rows.Count == 0) return;
                    oSumGrid.Changelock = true;
                    for (int i = 0; i <= oSPDR.Tables[0].Rows.Count - 1; i++)
                    {


                        // Each row gets its material and unit IDs, numbers and names straight from
                        // the procedure's columns. The price goes into the tax-exclusive price
                        // column, which initGrid hides.
                        grdMain.Rows[i].Cells[HMaterIDCol].Value = Pub_Class.ClsPub.isLong(oSPDR.Tables[0].Rows[i]["HMaterID"]);

                        grdMain.Rows[i].Cells[HMaterNumberCol].Value = Pub_Class.ClsPub.isStrNull( oSPDR.Tables[0].Rows[i]["物料代码"]);
                        grdMain.Rows[i].Cells[HMaterNameCol].Value = Pub_Class.ClsPub.isStrNull( oSPDR.Tables[0].Rows[i]["物料名称"]);
                        grdMain.Rows[i].Cells[HMaterModelCol].Value = Pub_Class.ClsPub.isStrNull( oSPDR.Tables[0].Rows[i]["规格型号"]);
                        grdMain.Rows[i].Cells[HUnitIDCol].Value = Pub_Class.ClsPub.isLong(oSPDR.Tables[0].Rows[i]["HUnitID"]);
                        grdMain.Rows[i].Cells[HUnitNumberCol].Value = Pub_Class.ClsPub.isStrNull(oSPDR.Tables[0].Rows[i]["计量单位代码"]);
                        grdMain.Rows[i].Cells[HUnitNameCol].Value = Pub_Class.ClsPub.isStrNull(oSPDR.Tables[0].Rows[i]["计量单位"]);
                        grdMain.Rows[i].Cells[HQtyCol].Value = "1";
                        grdMain.Rows[i].Cells[HPriceCol].Value = Pub_Class.ClsPub.isDoule(oSPDR.Tables[0].Rows[i]["单价"]);

                        grdMain.Rows[i].Cells[HDateCol].Value = System.DateTime.Today.ToShortDateString();
                        Sub_RowCount(i, HQtyCol);

                    }
                    oSumGrid.Changelock = false;
                    DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("请选择供应商！", "提示");
                }
        
            }

        }

        #region grid控件事件
        /// <summary>
        /// 判断是否为空行
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }

        /// <summary>
        /// The edit is cancelled whenever AllowEdit returns true for the mode, the totals object
        /// and the column.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int s_Col = grdMain.CurrentCell.ColumnIndex;
            

           if(DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus,oSumGrid,s_Col))
            { 
                   e.Cancel=true;
            }

        }

        /// <summary>
        /// Keeps the totals row in step with the scrolled grid and marks the current row again.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// Totals are refreshed and the row is recalculated from the edited column. Unhooking
        /// KeyDown matters because the grid reuses its editing control: without it, each new edit
        /// would add another handler and Sub_GridKey would run more than once per key.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
          
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_RowCount(e.RowIndex, e.ColumnIndex);

            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }

        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
           
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid); 
        }

        /// <summary>
        /// Only text-box editors are hooked, so other cell editors never reach Sub_GridKey.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell == null)
                return;

            if (!(e.Control is DataGridViewTextBoxEditingControl))
                return;
            {
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            }
        }


        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        #endregion


        #region 打印
 
        /// <summary>
        /// Previews after a template is chosen; cancelling the dialog shows nothing. dy_Click
        /// follows the same path but prints.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {



            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.PrintPreview(true);
            }
                 
        }

        //单据报表收集
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("业务员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;

        }
        //单据报表收集
        private void ReportFetchRecordByDataTable()
        {
            DataTable oTable = new DataTable();
            BLL.Utility.FillRecordToReport(Report,grdMain,oTable, HMaterIDCol);
        }

        //设置报表：载入模板，挂接表头、明细取数
        private void Sub_SetReport(string sPath)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sPath);
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }
      

        /// <summary>
        /// Only opens the template dialog; its result is not used here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
     
           BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.Print(true);
            }
        }
        #endregion




        /// <summary>
        /// Only the 采购申请单 source type does anything. On a successful selection, the chosen lines go
        /// to FillSelectData.
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            #region 采购申请单
            if (cmbSourceBillType.Text.Trim() == "采购申请单")
            {
                DAL.Cls_S_IF_PORequestBill oBillPORequest = new DAL.Cls_S_IF_PORequestBill();
                if (oBillPORequest.Refresh(""))
                {
                    FillSelectData(oBillPORequest.oBillSelectColl);
                }

             
            }
            #endregion
        }

        /// <summary>
        /// Rebuilds the grid, then reads the one view row of each selected item of type 1101 by its
        /// main and sub ID. If a row with the same material ID exists, the item is merged into it;
        /// otherwise the next row from the top is filled. Selecting two lines of one material
        /// therefore gives one grid row with both quantities added. Each Rows.Add appends a spare
        /// row at the end, while writes go to row iRow, counting from 0.
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            oSumGrid.Changelock = true;
            DataSet Ds;
            SQLHelper.ClsCN CN = new SQLHelper.ClsCN();
          
            initGrid();
            int iRow = -1;
            bool isTrue = false;
            foreach (DBUtility.BillSelect oItem in oList)
            {
                if (oItem.BillType == "1101")
                {
                    // DoEvents lets the window repaint between queries during long selections.
                    Application.DoEvents();


                    Ds = CN.RunProcReturn("select * from h_v_IF_PORequestBillList where hmainid=" +
                        oItem.BillMainID.ToString() + " and hsubid=" + oItem.BillSubID.ToString(), "h_v_IF_PORequestBillList");

                    for (int i = 0; i <= grdMain.RowCount - 1; i++)
                    {
                        // Only the first row of the view result is used. isTrue ends true only
                        // when the loop breaks on a match.
                        if (Ds.Tables[0].Rows[0]["HMaterID"].ToString() ==
                            Pub_Class.ClsPub.isStrNull( grdMain.Rows[i].Cells[HMaterIDCol].Value))
                        {

                            isTrue = true;
                            Sub_WriteInForm(Ds.Tables[0], i, true);
                            break;
                        }
                        else
                        {
                            isTrue = false;
                        }

                    }
                    if (!isTrue)
                    {
                        iRow++;
                        grdMain.Rows.Add();
                        Sub_WriteInForm(Ds.Tables[0], iRow, false);
                    }


                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Writes the hmainid and 单据号 of each selected item of type 3302 into the BOM ID and BOM
        /// cells of sRow. With several items, the last one stays.
        /// </summary>
        private void FillSelectData_Grid(List<DBUtility.BillSelect> oList, int sRow)
        {
            oSumGrid.Changelock = true;
            DataSet Ds;
            SQLHelper.ClsCN CN = new SQLHelper.ClsCN();
            int iRow = -1;
            bool isTrue = false;
            foreach (DBUtility.BillSelect oItem in oList)
            {
                if (oItem.BillType == "3302")
                {
                    Application.DoEvents();


                    Ds = CN.RunProcReturn("select * from h_v_Gy_ICBomBillList where hmainid=" +
                        oItem.BillMainID.ToString() + " and hsubid=" + oItem.BillSubID.ToString(), "h_v_Gy_ICBomBillList");

                    {
                     
                            grdMain.Rows[sRow].Cells[HBomIDCol].Value = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["hmainid"]);
                            grdMain.Rows[sRow].Cells[HBomCol].Value = Pub_Class.ClsPub.isStrNull(  Ds.Tables[0].Rows[0]["单据号"]);
                    }
                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }





        /// <summary>
        /// b true merges a source line into row i; b false fills row i from it. The quantity taken
        /// is 数量 minus 关联数量: a request of 100 with 30 already related gives 70, and merging that
        /// into a row holding 50 makes 120, passed through isDoule with 2.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, Int32 i, bool b)
        {
            if (b)
            {
                double d1 = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["数量"]) - Pub_Class.ClsPub.isDoule(oTable.Rows[0]["关联数量"]);
                grdMain.Rows[i].Cells[HQtyCol].Value =Pub_Class.ClsPub.isDoule( (Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value)
                    + d1),2);
                
                // On a merged row, source IDs, numbers and quantities accumulate as comma-separated
                // lists. The source type keeps only the last value.
                grdMain.Rows[i].Cells[HSourceQtyCol].Value = grdMain.Rows[i].Cells[HSourceQtyCol].Value.ToString() + "," + d1.ToString();
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = grdMain.Rows[i].Cells[HSourceInterIDCol].Value.ToString() + "," + oTable.Rows[0]["HMainID"].ToString();
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = grdMain.Rows[i].Cells[HSourceEntryIDCol].Value.ToString() + "," + oTable.Rows[0]["HSubID"].ToString();
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = grdMain.Rows[i].Cells[HSourceBillNoCol].Value.ToString() + "," + oTable.Rows[0]["单据号"].ToString();
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["HBillType"].ToString();

            }
            else
            {
                // Rows filled from a source get an asterisk in the hidden HTagCol.
                grdMain.Rows[i].Cells[HTagCol].Value = "*";

                grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
                grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
                grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
                grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();
                grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
                grdMain.Rows[i].Cells[HUnitNumberCol].Value = oTable.Rows[0]["计量单位代码"].ToString();
                grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();
                // A new row's quantity and source quantity both start from 数量 minus 关联数量. The
                // source ID, entry, number and type cells hold single values until a merge appends
                // to them.
                grdMain.Rows[i].Cells[HQtyCol].Value = Pub_Class.ClsPub.isDoule((Pub_Class.ClsPub.isDoule(oTable.Rows[0]["数量"]) - Pub_Class.ClsPub.isDoule(oTable.Rows[0]["关联数量"])),2);
                grdMain.Rows[i].Cells[HSourceQtyCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["数量"]) - Pub_Class.ClsPub.isDoule(oTable.Rows[0]["关联数量"]);

                // The arrival date comes from the source's 建议到货日期.
                grdMain.Rows[i].Cells[HDateCol].Value = Pub_Class.ClsPub.isDate(oTable.Rows[0]["建议到货日期"]).ToShortDateString();

                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["HMainID"].ToString();
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["HSubID"].ToString();
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["HBillType"].ToString();
            }
        }

        private void Tool_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        

       



        /// <summary>
        /// Runs only when the current row has a material. F1, F2 and F12 pass a query filtered on
        /// that material ID to Gy_ReportQuery; F1 and F2 are limited to 50 rows, highest hmainid
        /// first.
        /// </summary>
        private void grdMain_KeyDown(object sender, KeyEventArgs e)
        {
            string sInfo = "";
            string dInfo = "";
            // F1, F2, F3 and F12 queries run only on a current row that has a material.
            if (grdMain.CurrentRow == null || Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value) == 0)
            {
                return;
            }
            if (e.KeyCode == Keys.F1)
            {
                sInfo = "select top 50 * from  h_v_IF_POStockInBillList where hmaterid=" + Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString() + " order by hmainid desc";
                dInfo = "";


                BLL.Gy_ReportQuery frmMaterPO = new BLL.Gy_ReportQuery();
                frmMaterPO.sSQL = sInfo;
                frmMaterPO.sDlgWhere = dInfo;
                frmMaterPO.ModCaption = "采购入库记录";
                frmMaterPO.ShowDialog();
            }
            if (e.KeyCode == Keys.F2)
            {
                sInfo = "select top 50 * from  h_v_IF_SellOutBillList where hmaterid=" + Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString() + " order by hmainid desc";
                dInfo = "";


                BLL.Gy_ReportQuery frmMaterPO = new BLL.Gy_ReportQuery();
                frmMaterPO.sSQL = sInfo;
                frmMaterPO.sDlgWhere = dInfo;
                frmMaterPO.ModCaption = "销售出库记录";
                frmMaterPO.ShowDialog();
            }
            if (e.KeyCode == Keys.F3)
            {
                // F3 sends a procedure call instead of a query, with the material ID passed
                // separately in sDlgWhere.
                sInfo = "exec h_p_IF_ICStockBillList ";
                dInfo = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString();


                BLL.Gy_ReportQuery frmMaterPO = new BLL.Gy_ReportQuery();
                frmMaterPO.sSQL = sInfo;
                frmMaterPO.sDlgWhere = dInfo;
                frmMaterPO.ModCaption = "出入库记录";
                frmMaterPO.ShowDialog();
            }


            if (e.KeyCode == Keys.F12)
            {
                sInfo = "select * from  h_v_IF_ICInventoryList where hmaterid=" + Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString();
                dInfo = "";

                BLL.Gy_ReportQuery frmMaterPO = new BLL.Gy_ReportQuery();
                frmMaterPO.sSQL = sInfo;
                frmMaterPO.sDlgWhere = dInfo;
                frmMaterPO.ModCaption = "及时库存";
                frmMaterPO.ShowDialog();
            }
        }

        /// <summary>
        /// After a click, the stock text for the current row's material appears in lblHStockQty.
        /// </summary>
        private void grdMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (grdMain.CurrentRow == null) return;
            
          

            ShowStockQty(grdMain.CurrentRow.Index);
        }

        /// <summary>
        /// Shows the text that GetStockQty returns in sInfo. A failed lookup, or a row with no
        /// material, blanks the label.
        /// </summary>
        private void ShowStockQty(int sRow)
        {
            DAL.ClsIF_Material_View oMat = new DAL.ClsIF_Material_View();
            if (Pub_Class.ClsPub.isLong(grdMain.Rows[sRow].Cells[HMaterIDCol].Value) != 0)
            {
                string sInfo = "";
                if (oMat.GetStockQty(Pub_Class.ClsPub.isLong(grdMain.Rows[sRow].Cells[HMaterIDCol].Value), ref sInfo))
                {
                    lblHStockQty.Text = sInfo;
                }
                else
                {
                    lblHStockQty.Text = "";
                }
            }
            else
            {
                lblHStockQty.Text = "";
            }

        }

        /// <summary>
        /// Enter in a header box opens a drop-down chooser at the point SetXY computes from the
        /// form, P1, gbUp and the box. The other header boxes below repeat this with their own
        /// chooser.
        /// </summary>
        private void txtHSupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int X=0;
                int Y = 0;

                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHSupID, ref X, ref Y);
                BLL.ClsBaseDownSelect.SetTextBySupplier(txtHSupID, X, Y);
                
            }
           
        }

        private void txtHCurID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int X = 0;
                int Y = 0;

                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHCurID, ref X, ref Y);
                BLL.ClsBaseDownSelect.SetTextByCurrency(txtHCurID, txtHExRate, X, Y);

            }


        }

        private void txtHSSID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int X = 0;
                int Y = 0;

                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHSSID, ref X, ref Y);
                BLL.ClsBaseDownSelect.SetTextBySettleStyle(txtHSSID, X, Y);

            }

        }

        private void txtHPSStyleID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int X = 0;
                int Y = 0;

                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHPSStyleID, ref X, ref Y);
                BLL.ClsBaseDownSelect.SetTextByPoStockStyle(txtHPSStyleID, X, Y);

            }

        }

        private void txtHEmpID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int X = 0;
                int Y = 0;

                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHEmpID, ref X, ref Y);
                BLL.ClsBaseDownSelect.SetTextByEmployee(txtHEmpID, X, Y);

            }

        }

        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int X = 0;
                int Y = 0;

                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHDeptID, ref X, ref Y);
                BLL.ClsBaseDownSelect.SetTextByDepartment(txtHDeptID, X, Y);

            }

        }

        private void txtHManagerID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int X = 0;
                int Y = 0;

                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHManagerID, ref X, ref Y);
                BLL.ClsBaseDownSelect.SetTextByEmployee(txtHManagerID, X, Y);

            }

        }

        bool  enterkey = false;
        /// <summary>
        /// Intercepts Return while a grdMain cell is being edited; returning true swallows the key.
        /// In any column but the material number, nothing else happens. In that column the typed
        /// text is committed to the cell and looked up through a drop-down. If that yields a
        /// material ID, the row gets material and unit data, quantity 1, today's date, a supplier
        /// price and a recalculation.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            enterkey = false;
            if (keyData == Keys.Return)
            {//grdmain 物料代码
                if (grdMain.IsCurrentCellInEditMode)
                {
                    enterkey = true;
                    if (grdMain.CurrentCell.RowIndex == grdMain.Rows.Count - 1)
                    {

                    }
                    else
                    {

                    }
                    if (grdMain.CurrentCell.ColumnIndex != HMaterNumberCol) return true;
                    // Drop-down position: radd starts at 40 and adds the heights of displayed rows
                    // from the current index down to 1, and cadd starts at 40 and adds the widths
                    // of displayed columns the same way. For the cell at row 3, column 2, with
                    // rows 23 high, column 1 width 100 and column 2 width 120, radd is 109 and
                    // cadd is 260. So X is form X + grid X + 260, and Y is form Y + grid Y + 109 +
                    // 35.
                    int radd = 40,
                        cadd = 40, X, Y;
                    for (int i = grdMain.CurrentCell.RowIndex; i > 0; i--)
                    {
                        if (grdMain.Rows[i].Displayed)
                            radd = radd + grdMain.Rows[i].Height;
                    }
                    for (int j = grdMain.CurrentCell.ColumnIndex; j > 0; j--)
                    {
                        if (grdMain.Columns[j].Displayed)
                            cadd = cadd + grdMain.Columns[j].Width;
                    }
                    X = this.Location.X + grdMain.Location.X + cadd;
                    Y = this.Location.Y + grdMain.Location.Y + radd + 35;
                    // The cell still holds its value from before editing, so the editor text is
                    // copied in before the lookup reads it.
                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value = EditingControl.Text;

                    string sValue = Pub_Class.ClsPub.isStrNull( grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value);
                    BLL.ClsBaseDownSelect.SetGridByMater(grdMain, sValue,grdMain.CurrentRow.Index, HMaterIDCol, X, Y);
                    


                    if (Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterIDCol].Value) != 0)
                    {
                        DAL.ClsIF_Material_View oMater = new DAL.ClsIF_Material_View();
                        DAL.ClsIF_Unit_View oUnit = new DAL.ClsIF_Unit_View();
                        DAL.ClsGy_MatePriceSup_Ctl ouni = new DAL.ClsGy_MatePriceSup_Ctl();
                        
                        if (oMater.GetInfoByID(Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterIDCol].Value)))
                        {
                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterModelCol].Value = oMater.omodel.HModel;
                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterNameCol].Value = oMater.omodel.HName;
                            // The unit ID comes from the material first, and is replaced by the
                            // unit record's HItemID when that lookup succeeds.
                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitIDCol].Value = oMater.omodel.HUnitID.ToString();
                            //单位
                            if (oUnit.GetInfoByID(oMater.omodel.HUnitID))
                            {
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitIDCol].Value = oUnit.omodel.HItemID;
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitNameCol].Value = oUnit.omodel.HName;
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                            }
                           
                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HQtyCol].Value = 1;
                            
                            //到货日期
                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HDateCol].Value = System.DateTime.Today.ToShortDateString();

                            BLL.ClsPub_BLL.SetGridMaterProPrice(Pub_Class.ClsPub.isLong(txtHSupID.Tag), dtpHDate.Value, HQtyCol, grdMain, grdMain.CurrentRow.Index, HMaterIDCol, HPriceCol, HTaxRateCol);
                            
                            Sub_RowCount(grdMain.CurrentRow.Index, HQtyCol);
                            // Syncs the editor text with the cell, so ending the edit does not
                            // restore the typed text.
                            EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                        }
                    }

                    return true;
                }
            }
            // All other keys take the normal route.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Applies the picked date as the arrival date to every row with a material. The picker and
        /// its label are created hidden.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < grdMain.RowCount;i++)

            {
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    grdMain.Rows[i].Cells[HDateCol].Value = dateTimePicker1.Value.ToShortDateString();
                }
            }
        }

        #region 自动生成代码
        /// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WW_EntrustOrderBill));
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.set = new System.Windows.Forms.ToolStripButton();
            this.dy = new System.Windows.Forms.ToolStripButton();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.xg = new System.Windows.Forms.ToolStripButton();
            this.sc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.AddRow = new System.Windows.Forms.ToolStripButton();
            this.DelRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.bc = new System.Windows.Forms.ToolStripButton();
            this.fq = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sh = new System.Windows.Forms.ToolStripButton();
            this.qsh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sz = new System.Windows.Forms.ToolStripButton();
            this.syz = new System.Windows.Forms.ToolStripButton();
            this.xyz = new System.Windows.Forms.ToolStripButton();
            this.mz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.qt = new System.Windows.Forms.ToolStripDropDownButton();
            this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.隐藏列设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制单据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.附件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.lblCaption = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.txtHCurID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label26 = new System.Windows.Forms.Label();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.dtpHSSDate = new System.Windows.Forms.DateTimePicker();
            this.label28 = new System.Windows.Forms.Label();
            this.cmdSourceBillNo = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbSourceBillType = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtHAddress = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtHExRate = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmdHCurID = new System.Windows.Forms.Button();
            this.cmdHEmpID = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHEmpID = new System.Windows.Forms.TextBox();
            this.txtHDeptID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdHMangerID = new System.Windows.Forms.Button();
            this.txtHManagerID = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHInnerBillNo = new System.Windows.Forms.TextBox();
            this.cmdHPSStyleID = new System.Windows.Forms.Button();
            this.cmdHSSID = new System.Windows.Forms.Button();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHSSID = new System.Windows.Forms.TextBox();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtHPSStyleID = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmdHSupID = new System.Windows.Forms.Button();
            this.txtHSupID = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpHDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.txtHExplanation = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtHDeleteDate = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtHDeleteMan = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtHUpDateDate = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtHUpDater = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtHCloseDate = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtHCloseMan = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtHCheckDate = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtHChecker = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtHMakeDate = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtHMaker = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lblHStockQty = new System.Windows.Forms.Label();
            this.Tool.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.gbUp.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.set,
            this.dy,
            this.yl,
            this.toolStripSeparator2,
            this.xz,
            this.xg,
            this.sc,
            this.toolStripSeparator8,
            this.AddRow,
            this.DelRow,
            this.toolStripSeparator4,
            this.bc,
            this.fq,
            this.toolStripSeparator5,
            this.sh,
            this.qsh,
            this.toolStripSeparator1,
            this.sz,
            this.syz,
            this.xyz,
            this.mz,
            this.toolStripSeparator6,
            this.qt,
            this.toolStripSeparator3,
            this.tc,
            this.toolStripSeparator13,
            this.toolStripSeparator12,
            this.mrlk,
            this.toolStripSeparator11,
            this.bclk,
            this.toolStripSeparator10});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(1017, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
            this.Tool.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.Tool_ItemClicked);
            // 
            // set
            // 
            this.set.AutoSize = false;
            this.set.Image = ((System.Drawing.Image)(resources.GetObject("set.Image")));
            this.set.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.set.ImageTransparentColor = System.Drawing.Color.White;
            this.set.Name = "set";
            this.set.Size = new System.Drawing.Size(35, 47);
            this.set.Text = "设置";
            this.set.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.set.Click += new System.EventHandler(this.set_Click);
            // 
            // dy
            // 
            this.dy.AutoSize = false;
            this.dy.Image = ((System.Drawing.Image)(resources.GetObject("dy.Image")));
            this.dy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = System.Drawing.Color.White;
            this.dy.Name = "dy";
            this.dy.Size = new System.Drawing.Size(35, 47);
            this.dy.Text = "打印";
            this.dy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dy.Click += new System.EventHandler(this.dy_Click);
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(35, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Click += new System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = System.Drawing.Color.White;
            this.xz.Name = "xz";
            this.xz.Size = new System.Drawing.Size(35, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xz.Click += new System.EventHandler(this.xz_Click);
            // 
            // xg
            // 
            this.xg.AutoSize = false;
            this.xg.Image = ((System.Drawing.Image)(resources.GetObject("xg.Image")));
            this.xg.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xg.Name = "xg";
            this.xg.Size = new System.Drawing.Size(35, 47);
            this.xg.Text = "修改";
            this.xg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xg.Click += new System.EventHandler(this.xg_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(35, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Click += new System.EventHandler(this.sc_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            // 
            // AddRow
            // 
            this.AddRow.AutoSize = false;
            this.AddRow.Image = ((System.Drawing.Image)(resources.GetObject("AddRow.Image")));
            this.AddRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddRow.Name = "AddRow";
            this.AddRow.Size = new System.Drawing.Size(35, 47);
            this.AddRow.Text = "增行";
            this.AddRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddRow.Click += new System.EventHandler(this.AddRow_Click);
            // 
            // DelRow
            // 
            this.DelRow.AutoSize = false;
            this.DelRow.Image = ((System.Drawing.Image)(resources.GetObject("DelRow.Image")));
            this.DelRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DelRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DelRow.Name = "DelRow";
            this.DelRow.Size = new System.Drawing.Size(35, 47);
            this.DelRow.Text = "删行";
            this.DelRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.DelRow.Click += new System.EventHandler(this.DelRow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
            // 
            // bc
            // 
            this.bc.AutoSize = false;
            this.bc.Image = ((System.Drawing.Image)(resources.GetObject("bc.Image")));
            this.bc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bc.Name = "bc";
            this.bc.Size = new System.Drawing.Size(35, 47);
            this.bc.Text = "保存";
            this.bc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bc.Click += new System.EventHandler(this.bc_Click);
            // 
            // fq
            // 
            this.fq.AutoSize = false;
            this.fq.Image = ((System.Drawing.Image)(resources.GetObject("fq.Image")));
            this.fq.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fq.Name = "fq";
            this.fq.Size = new System.Drawing.Size(35, 47);
            this.fq.Text = "放弃";
            this.fq.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fq.Click += new System.EventHandler(this.fq_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new System.Drawing.Size(35, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sh.Click += new System.EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((System.Drawing.Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new System.Drawing.Size(35, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            // 
            // sz
            // 
            this.sz.AutoSize = false;
            this.sz.Image = ((System.Drawing.Image)(resources.GetObject("sz.Image")));
            this.sz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sz.ImageTransparentColor = System.Drawing.Color.White;
            this.sz.Name = "sz";
            this.sz.Size = new System.Drawing.Size(35, 47);
            this.sz.Text = "首张";
            this.sz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sz.Click += new System.EventHandler(this.sz_Click);
            // 
            // syz
            // 
            this.syz.AutoSize = false;
            this.syz.Image = ((System.Drawing.Image)(resources.GetObject("syz.Image")));
            this.syz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.syz.ImageTransparentColor = System.Drawing.Color.White;
            this.syz.Name = "syz";
            this.syz.Size = new System.Drawing.Size(35, 47);
            this.syz.Text = "上张";
            this.syz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.syz.Click += new System.EventHandler(this.syz_Click);
            // 
            // xyz
            // 
            this.xyz.AutoSize = false;
            this.xyz.Image = ((System.Drawing.Image)(resources.GetObject("xyz.Image")));
            this.xyz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xyz.ImageTransparentColor = System.Drawing.Color.White;
            this.xyz.Name = "xyz";
            this.xyz.Size = new System.Drawing.Size(35, 47);
            this.xyz.Text = "下张";
            this.xyz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xyz.Click += new System.EventHandler(this.xyz_Click);
            // 
            // mz
            // 
            this.mz.AutoSize = false;
            this.mz.Image = ((System.Drawing.Image)(resources.GetObject("mz.Image")));
            this.mz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mz.ImageTransparentColor = System.Drawing.Color.White;
            this.mz.Name = "mz";
            this.mz.Size = new System.Drawing.Size(35, 47);
            this.mz.Text = "末张";
            this.mz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mz.Click += new System.EventHandler(this.mz_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            // 
            // qt
            // 
            this.qt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关闭ToolStripMenuItem,
            this.反关闭ToolStripMenuItem,
            this.toolStripSeparator15,
            this.审核ToolStripMenuItem,
            this.反审核ToolStripMenuItem,
            this.toolStripSeparator14,
            this.作废ToolStripMenuItem,
            this.撤销作废ToolStripMenuItem,
            this.toolStripSeparator7,
            this.隐藏列设置ToolStripMenuItem,
            this.复制单据ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.附件ToolStripMenuItem});
            this.qt.Image = ((System.Drawing.Image)(resources.GetObject("qt.Image")));
            this.qt.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qt.ImageTransparentColor = System.Drawing.Color.White;
            this.qt.Name = "qt";
            this.qt.Size = new System.Drawing.Size(45, 47);
            this.qt.Text = "其他";
            this.qt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 反关闭ToolStripMenuItem
            // 
            this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            this.反关闭ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.反关闭ToolStripMenuItem.Text = "反关闭";
            this.反关闭ToolStripMenuItem.Click += new System.EventHandler(this.反关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(133, 6);
            // 
            // 审核ToolStripMenuItem
            // 
            this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            this.审核ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.审核ToolStripMenuItem.Text = "审核";
            this.审核ToolStripMenuItem.Click += new System.EventHandler(this.审核ToolStripMenuItem_Click);
            // 
            // 反审核ToolStripMenuItem
            // 
            this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            this.反审核ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.反审核ToolStripMenuItem.Text = "反审核";
            this.反审核ToolStripMenuItem.Click += new System.EventHandler(this.反审核ToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(133, 6);
            // 
            // 作废ToolStripMenuItem
            // 
            this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            this.作废ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.作废ToolStripMenuItem.Text = "作废";
            this.作废ToolStripMenuItem.Click += new System.EventHandler(this.作废ToolStripMenuItem_Click);
            // 
            // 撤销作废ToolStripMenuItem
            // 
            this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            this.撤销作废ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.撤销作废ToolStripMenuItem.Text = "撤销作废";
            this.撤销作废ToolStripMenuItem.Click += new System.EventHandler(this.撤销作废ToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(133, 6);
            // 
            // 隐藏列设置ToolStripMenuItem
            // 
            this.隐藏列设置ToolStripMenuItem.Name = "隐藏列设置ToolStripMenuItem";
            this.隐藏列设置ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.隐藏列设置ToolStripMenuItem.Text = "隐藏列设置";
            this.隐藏列设置ToolStripMenuItem.Click += new System.EventHandler(this.隐藏列设置ToolStripMenuItem_Click);
            // 
            // 复制单据ToolStripMenuItem
            // 
            this.复制单据ToolStripMenuItem.Name = "复制单据ToolStripMenuItem";
            this.复制单据ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.复制单据ToolStripMenuItem.Text = "复制单据";
            this.复制单据ToolStripMenuItem.Click += new System.EventHandler(this.复制单据ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
            // 
            // 附件ToolStripMenuItem
            // 
            this.附件ToolStripMenuItem.Name = "附件ToolStripMenuItem";
            this.附件ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.附件ToolStripMenuItem.Text = "附件";
            this.附件ToolStripMenuItem.Visible = false;
            this.附件ToolStripMenuItem.Click += new System.EventHandler(this.附件ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 50);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(0, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(937, 24);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(31, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(90, 20);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // txtHCurID
            // 
            this.txtHCurID.BackColor = System.Drawing.Color.Beige;
            this.txtHCurID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHCurID.Location = new System.Drawing.Point(90, 72);
            this.txtHCurID.Name = "txtHCurID";
            this.txtHCurID.Size = new System.Drawing.Size(166, 21);
            this.txtHCurID.TabIndex = 24;
            this.txtHCurID.Tag = "0";
            this.txtHCurID.TextChanged += new System.EventHandler(this.txtHCurID_TextChanged);
            this.txtHCurID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHCurID_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(31, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "币    别";
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.dateTimePicker1);
            this.P1.Controls.Add(this.label26);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Controls.Add(this.txtHExplanation);
            this.P1.Controls.Add(this.label18);
            this.P1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(937, 254);
            this.P1.TabIndex = 31;
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(313, 1);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(63, 32);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dateTimePicker1.Location = new System.Drawing.Point(718, 12);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(188, 21);
            this.dateTimePicker1.TabIndex = 105;
            this.dateTimePicker1.Visible = false;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(658, 16);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 12);
            this.label26.TabIndex = 104;
            this.label26.Text = "到货日期";
            this.label26.Visible = false;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = System.Drawing.Color.Transparent;
            this.gbUp.Controls.Add(this.dtpHSSDate);
            this.gbUp.Controls.Add(this.label28);
            this.gbUp.Controls.Add(this.cmdSourceBillNo);
            this.gbUp.Controls.Add(this.textBox2);
            this.gbUp.Controls.Add(this.label24);
            this.gbUp.Controls.Add(this.cmbSourceBillType);
            this.gbUp.Controls.Add(this.label22);
            this.gbUp.Controls.Add(this.txtHAddress);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.label12);
            this.gbUp.Controls.Add(this.txtHExRate);
            this.gbUp.Controls.Add(this.label7);
            this.gbUp.Controls.Add(this.cmdHCurID);
            this.gbUp.Controls.Add(this.cmdHEmpID);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.txtHEmpID);
            this.gbUp.Controls.Add(this.txtHDeptID);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.cmdHMangerID);
            this.gbUp.Controls.Add(this.txtHManagerID);
            this.gbUp.Controls.Add(this.label6);
            this.gbUp.Controls.Add(this.txtHInnerBillNo);
            this.gbUp.Controls.Add(this.cmdHPSStyleID);
            this.gbUp.Controls.Add(this.cmdHSSID);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHSSID);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.txtHPSStyleID);
            this.gbUp.Controls.Add(this.label16);
            this.gbUp.Controls.Add(this.cmdHSupID);
            this.gbUp.Controls.Add(this.txtHSupID);
            this.gbUp.Controls.Add(this.label14);
            this.gbUp.Controls.Add(this.label10);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHCurID);
            this.gbUp.Location = new System.Drawing.Point(14, 27);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(892, 224);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // dtpHSSDate
            // 
            this.dtpHSSDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHSSDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHSSDate.Location = new System.Drawing.Point(665, 152);
            this.dtpHSSDate.Name = "dtpHSSDate";
            this.dtpHSSDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHSSDate.TabIndex = 107;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(606, 152);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(53, 12);
            this.label28.TabIndex = 106;
            this.label28.Text = "结算日期";
            // 
            // cmdSourceBillNo
            // 
            this.cmdSourceBillNo.Image = ((System.Drawing.Image)(resources.GetObject("cmdSourceBillNo.Image")));
            this.cmdSourceBillNo.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdSourceBillNo.Location = new System.Drawing.Point(542, 152);
            this.cmdSourceBillNo.Name = "cmdSourceBillNo";
            this.cmdSourceBillNo.Size = new System.Drawing.Size(22, 22);
            this.cmdSourceBillNo.TabIndex = 103;
            this.cmdSourceBillNo.UseVisualStyleBackColor = true;
            this.cmdSourceBillNo.Click += new System.EventHandler(this.cmdSourceBillNo_Click);
            // 
            // textBox2
            // 
            this.textBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox2.Location = new System.Drawing.Point(375, 152);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(166, 21);
            this.textBox2.TabIndex = 102;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(314, 152);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 101;
            this.label24.Text = "选 单 号";
            // 
            // cmbSourceBillType
            // 
            this.cmbSourceBillType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceBillType.FormattingEnabled = true;
            this.cmbSourceBillType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmbSourceBillType.Items.AddRange(new object[] {
            "手工录入"});
            this.cmbSourceBillType.Location = new System.Drawing.Point(90, 152);
            this.cmbSourceBillType.Name = "cmbSourceBillType";
            this.cmbSourceBillType.Size = new System.Drawing.Size(187, 20);
            this.cmbSourceBillType.TabIndex = 99;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(31, 152);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 98;
            this.label22.Text = "源单类型";
            // 
            // txtHAddress
            // 
            this.txtHAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHAddress.Location = new System.Drawing.Point(90, 125);
            this.txtHAddress.Name = "txtHAddress";
            this.txtHAddress.Size = new System.Drawing.Size(763, 21);
            this.txtHAddress.TabIndex = 93;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(31, 125);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 92;
            this.label12.Text = "交货地点";
            // 
            // txtHExRate
            // 
            this.txtHExRate.BackColor = System.Drawing.Color.Beige;
            this.txtHExRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExRate.Location = new System.Drawing.Point(375, 72);
            this.txtHExRate.Name = "txtHExRate";
            this.txtHExRate.Size = new System.Drawing.Size(188, 21);
            this.txtHExRate.TabIndex = 91;
            this.txtHExRate.TextChanged += new System.EventHandler(this.txtHExRate_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(314, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 90;
            this.label7.Text = "汇    率";
            // 
            // cmdHCurID
            // 
            this.cmdHCurID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHCurID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHCurID.Image")));
            this.cmdHCurID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHCurID.Location = new System.Drawing.Point(256, 72);
            this.cmdHCurID.Name = "cmdHCurID";
            this.cmdHCurID.Size = new System.Drawing.Size(22, 22);
            this.cmdHCurID.TabIndex = 89;
            this.cmdHCurID.UseVisualStyleBackColor = false;
            this.cmdHCurID.Click += new System.EventHandler(this.cmdHCurID_Click);
            // 
            // cmdHEmpID
            // 
            this.cmdHEmpID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHEmpID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEmpID.Image")));
            this.cmdHEmpID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEmpID.Location = new System.Drawing.Point(831, 46);
            this.cmdHEmpID.Name = "cmdHEmpID";
            this.cmdHEmpID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEmpID.TabIndex = 88;
            this.cmdHEmpID.UseVisualStyleBackColor = false;
            this.cmdHEmpID.Click += new System.EventHandler(this.cmdHEmpID_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(606, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 86;
            this.label1.Text = "业 务 员";
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHEmpID.Location = new System.Drawing.Point(665, 46);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new System.Drawing.Size(166, 21);
            this.txtHEmpID.TabIndex = 87;
            this.txtHEmpID.Tag = "0";
            this.txtHEmpID.TextChanged += new System.EventHandler(this.txtHEmpID_TextChanged);
            this.txtHEmpID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHEmpID_KeyDown);
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.BackColor = System.Drawing.Color.Beige;
            this.txtHDeptID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDeptID.Location = new System.Drawing.Point(665, 72);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new System.Drawing.Size(166, 21);
            this.txtHDeptID.TabIndex = 85;
            this.txtHDeptID.Tag = "0";
            this.txtHDeptID.TextChanged += new System.EventHandler(this.txtHDeptID_TextChanged);
            this.txtHDeptID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHDeptID_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(606, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 84;
            this.label3.Text = "部    门";
            // 
            // cmdHMangerID
            // 
            this.cmdHMangerID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHMangerID.Image")));
            this.cmdHMangerID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHMangerID.Location = new System.Drawing.Point(831, 98);
            this.cmdHMangerID.Name = "cmdHMangerID";
            this.cmdHMangerID.Size = new System.Drawing.Size(22, 22);
            this.cmdHMangerID.TabIndex = 83;
            this.cmdHMangerID.UseVisualStyleBackColor = true;
            this.cmdHMangerID.Click += new System.EventHandler(this.cmdHMangerID_Click);
            // 
            // txtHManagerID
            // 
            this.txtHManagerID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHManagerID.Location = new System.Drawing.Point(665, 98);
            this.txtHManagerID.Name = "txtHManagerID";
            this.txtHManagerID.Size = new System.Drawing.Size(166, 21);
            this.txtHManagerID.TabIndex = 82;
            this.txtHManagerID.TextChanged += new System.EventHandler(this.txtHMangerID_TextChanged);
            this.txtHManagerID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHManagerID_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(606, 98);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 81;
            this.label6.Text = "主    管";
            // 
            // txtHInnerBillNo
            // 
            this.txtHInnerBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHInnerBillNo.Location = new System.Drawing.Point(665, 20);
            this.txtHInnerBillNo.Name = "txtHInnerBillNo";
            this.txtHInnerBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHInnerBillNo.TabIndex = 80;
            // 
            // cmdHPSStyleID
            // 
            this.cmdHPSStyleID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHPSStyleID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHPSStyleID.Image")));
            this.cmdHPSStyleID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHPSStyleID.Location = new System.Drawing.Point(541, 98);
            this.cmdHPSStyleID.Name = "cmdHPSStyleID";
            this.cmdHPSStyleID.Size = new System.Drawing.Size(22, 22);
            this.cmdHPSStyleID.TabIndex = 79;
            this.cmdHPSStyleID.UseVisualStyleBackColor = false;
            this.cmdHPSStyleID.Click += new System.EventHandler(this.cmdHPSStyleID_Click);
            // 
            // cmdHSSID
            // 
            this.cmdHSSID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHSSID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHSSID.Image")));
            this.cmdHSSID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHSSID.Location = new System.Drawing.Point(256, 98);
            this.cmdHSSID.Name = "cmdHSSID";
            this.cmdHSSID.Size = new System.Drawing.Size(22, 22);
            this.cmdHSSID.TabIndex = 78;
            this.cmdHSSID.UseVisualStyleBackColor = false;
            this.cmdHSSID.Click += new System.EventHandler(this.cmdHSSID_Click);
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new System.Drawing.Point(831, 72);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHDeptID.TabIndex = 77;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new System.EventHandler(this.cmdHDeptID_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(31, 98);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "结算方式";
            // 
            // txtHSSID
            // 
            this.txtHSSID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSSID.Location = new System.Drawing.Point(90, 98);
            this.txtHSSID.Name = "txtHSSID";
            this.txtHSSID.Size = new System.Drawing.Size(166, 21);
            this.txtHSSID.TabIndex = 63;
            this.txtHSSID.Tag = "0";
            this.txtHSSID.TextChanged += new System.EventHandler(this.txtHSSID_TextChanged);
            this.txtHSSID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHSSID_KeyDown);
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new System.Drawing.Point(90, 178);
            this.txtHRemark.Multiline = true;
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(763, 42);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(31, 178);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // txtHPSStyleID
            // 
            this.txtHPSStyleID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHPSStyleID.Location = new System.Drawing.Point(375, 98);
            this.txtHPSStyleID.Name = "txtHPSStyleID";
            this.txtHPSStyleID.Size = new System.Drawing.Size(166, 21);
            this.txtHPSStyleID.TabIndex = 44;
            this.txtHPSStyleID.Tag = "0";
            this.txtHPSStyleID.TextChanged += new System.EventHandler(this.txtHPSStyleID_TextChanged);
            this.txtHPSStyleID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHPSStyleID_KeyDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(314, 98);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 43;
            this.label16.Text = "采购方式";
            // 
            // cmdHSupID
            // 
            this.cmdHSupID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHSupID.Image")));
            this.cmdHSupID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHSupID.Location = new System.Drawing.Point(541, 46);
            this.cmdHSupID.Name = "cmdHSupID";
            this.cmdHSupID.Size = new System.Drawing.Size(22, 22);
            this.cmdHSupID.TabIndex = 42;
            this.cmdHSupID.UseVisualStyleBackColor = true;
            this.cmdHSupID.Click += new System.EventHandler(this.cmdHSupID_Click);
            // 
            // txtHSupID
            // 
            this.txtHSupID.BackColor = System.Drawing.Color.Beige;
            this.txtHSupID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSupID.Location = new System.Drawing.Point(90, 46);
            this.txtHSupID.Name = "txtHSupID";
            this.txtHSupID.Size = new System.Drawing.Size(452, 21);
            this.txtHSupID.TabIndex = 41;
            this.txtHSupID.TextChanged += new System.EventHandler(this.txtHSupID_TextChanged);
            this.txtHSupID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHSupID_KeyDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(31, 46);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 40;
            this.label14.Text = "供 应 商";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(606, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 35;
            this.label10.Text = "辅助字段";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(375, 20);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(314, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            // 
            // txtHExplanation
            // 
            this.txtHExplanation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExplanation.Location = new System.Drawing.Point(711, 16);
            this.txtHExplanation.Name = "txtHExplanation";
            this.txtHExplanation.Size = new System.Drawing.Size(112, 21);
            this.txtHExplanation.TabIndex = 95;
            this.txtHExplanation.Visible = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(651, 19);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 94;
            this.label18.Text = "摘    要";
            this.label18.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Lavender;
            this.panel2.Controls.Add(this.txtHDeleteDate);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Controls.Add(this.txtHDeleteMan);
            this.panel2.Controls.Add(this.label27);
            this.panel2.Controls.Add(this.txtHUpDateDate);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.txtHUpDater);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.txtHCloseDate);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.txtHCloseMan);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.txtHCheckDate);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.txtHChecker);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.txtHMakeDate);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.txtHMaker);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(41, 670);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(937, 72);
            this.panel2.TabIndex = 32;
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new System.Drawing.Point(725, 47);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new System.Drawing.Point(666, 50);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new System.Drawing.Point(725, 12);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label27.Location = new System.Drawing.Point(666, 12);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDateDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new System.Drawing.Point(562, 47);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label23.Location = new System.Drawing.Point(503, 47);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDater.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new System.Drawing.Point(562, 12);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label21.Location = new System.Drawing.Point(503, 12);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new System.Drawing.Point(397, 47);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new System.Drawing.Point(338, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new System.Drawing.Point(396, 13);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Location = new System.Drawing.Point(338, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCheckDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new System.Drawing.Point(234, 47);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(175, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = System.Drawing.Color.Transparent;
            this.txtHChecker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new System.Drawing.Point(234, 13);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new System.Drawing.Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Location = new System.Drawing.Point(175, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            // 
            // txtHMakeDate
            // 
            this.txtHMakeDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHMakeDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new System.Drawing.Point(71, 47);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new System.Drawing.Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Location = new System.Drawing.Point(12, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            // 
            // txtHMaker
            // 
            this.txtHMaker.BackColor = System.Drawing.Color.Transparent;
            this.txtHMaker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new System.Drawing.Point(71, 13);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new System.Drawing.Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Location = new System.Drawing.Point(12, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "制单人";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(41, 692);
            this.panel1.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(978, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(39, 692);
            this.panel3.TabIndex = 34;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grdMain.Location = new System.Drawing.Point(41, 304);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(937, 322);
            this.grdMain.TabIndex = 44;
            this.grdMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdMain_Scroll);
            this.grdMain.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellLeave);
            this.grdMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdMain_MouseUp);
            this.grdMain.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowHeadersWidthChanged += new System.EventHandler(this.grdMain_RowHeadersWidthChanged);
            this.grdMain.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdMain_EditingControlShowing);
            this.grdMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdMain_KeyDown);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new System.Drawing.Point(809, 543);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new System.Drawing.Size(25, 24);
            this.grdPrint.TabIndex = 46;
            this.grdPrint.Visible = false;
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(41, 626);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(937, 19);
            this.grdSum.TabIndex = 55;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel6.Controls.Add(this.lblHStockQty);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(41, 645);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(937, 25);
            this.panel6.TabIndex = 54;
            // 
            // lblHStockQty
            // 
            this.lblHStockQty.AutoSize = true;
            this.lblHStockQty.Location = new System.Drawing.Point(8, 6);
            this.lblHStockQty.Name = "lblHStockQty";
            this.lblHStockQty.Size = new System.Drawing.Size(0, 12);
            this.lblHStockQty.TabIndex = 0;
            // 
            // WW_EntrustOrderBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(1017, 742);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = "WW_EntrustOrderBill";
            this.Text = "单据编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.WW_EntrustOrderBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WW_EntrustOrderBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WW_EntrustOrderBill_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WW_EntrustOrderBill_KeyDown);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
        #endregion


    }
}
