/*
 * A Windows Forms editor for purchase order bills, with a header of supplier, department, currency
 * and other lookups above a line grid. Toolbar and menu actions add, edit, save, delete, check,
 * close, cancel, copy, navigate, print and pull lines from purchase requests. BillOld holds the
 * bill last loaded from the DAL, and navigation and every status action work on it; BillNew is
 * rebuilt from the screen on each save and handed to AddBill or ModifyBill. BillStatus (browse,
 * add or edit) is the shared state that Sub_OperStatus turns into enabled buttons, an editable
 * header and grdStatus, which in turn gates grid key handling. Display goes through Sub_ShowBill,
 * which reloads BillOld by id and refills the header and grid. Line amounts are recomputed per row
 * by Sub_RowCount when a cell edit ends, a material is picked or the rate changes, while oSumGrid
 * keeps the sum grid under the lines in step with grdMain.
 */
namespace DravaVel
{
    using BLL;
    using DAL;
    using DBUtility;
    using gregn6Lib;
    using Pub_Class;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class Cg_POOrderBill : Form
    {
        /// <summary>
        /// Column indexes of grdMain, running 0 to 38; initGrid sets ColumnCount to 39 to match. A
        /// new column needs a constant here, a higher count there, and matching changes in
        /// Sub_ShowBill, Sub_SaveBill and the cleared range in Sub_CopyBill. HMaterIDCol is the
        /// column that every "is this row used" test reads.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HMaterNumberCol = 2;
        public const short HMaterNameCol = 3;
        public const short HMaterModelCol = 4;
        public const short HSubjoinCol = 5;
        public const short HColorCol = 6;
        public const short HUnitNumberCol = 7;
        public const short HUnitNameCol = 8;
        public const short HQtyCol = 9;
        public const short HPriceCol = 10;
        public const short HMoneyCol = 11;
        public const short HTaxRateCol = 12;
        public const short HTaxPriceCol = 13;
        public const short HDiscountRateCol = 14;
        public const short HRelTaxPriceCol = 15;
        public const short HTaxMoneyCol = 16;
        public const short HlineTotalCol = 17;
        public const short HlineTotalBBCol = 18;
        public const short HDateCol = 19;
        public const short HRemarkCol = 20;
        public const short HInStockQtyCol = 21;
        public const short HInvoiceQtyCol = 22;
        public const short HSourceInterIDCol = 23;
        public const short HSourceEntryIDCol = 24;
        public const short HSourceBillNoCol = 25;
        public const short HSourceBillTypeCol = 26;
        public const short HSeOrderInterIDCol = 27;
        public const short HSeOrderEntryIDCol = 28;
        public const short HSeOrderBillNoCol = 29;
        public const short HRelationQtyCol = 30;
        public const short HRelationMoneyCol = 31;
        public const short HCloseManCol = 32;
        public const short HEntryCloseDateCol = 33;
        public const short HCloseTypeCol = 34;
        public const short HEntryIDCol = 35;
        public const short HSourceQtyCol = 36;
        public const short HUnitIDCol = 37;
        public const short HMaterIDCol = 38;
        /// <summary>
        /// Bill type code passed to the attachment dialog, the print template chooser and the
        /// source bill type list; FillSelectData looks for selections of type "1101" instead.
        /// </summary>
        public const string ModName = "1102";
        public const string ModCaption = "采购订单";
        /// <summary>
        /// Right names passed to ClsPub.Security_Log. Edit guards saving, Check guards checking and
        /// unchecking, Close guards closing and reopening, and Delete guards deleting, cancelling
        /// and restoring. Qty and Money decide in initGrid whether the quantity and the price and
        /// amount columns are shown.
        /// </summary>
        public const string ModRightName = "Cg_POOrderBill";
        public const string ModRightNameEdit = "Cg_POOrderBill_Edit";
        public const string ModRightNameCheck = "Cg_POOrderBill_Check";
        public const string ModRightNameClose = "Cg_POOrderBill_Close";
        public const string ModRightNameDelete = "Cg_POOrderBill_Delete";
        public const string ModRightNameMoney = "Cg_POOrderBill_Money";
        public const string ModRightNameQty = "Cg_POOrderBill_Qty";
        /// <summary>
        /// Set true after a delete attempt, whether or not it succeeded, and after each successful
        /// check, uncheck, close, reopen, cancel, restore or save.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// Current mode of the form. Sub_OperStatus turns it into toolbar and editing state,
        /// timer1_Tick uses it to choose between showing BillOld and starting a new bill, and
        /// Sub_SaveBill uses it to choose between AddBill and ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID = 0L;
        /// <summary>
        /// True only in add and edit modes, as set by Sub_OperStatus. Sub_GridKey ignores keys
        /// while it is false, and grdMain_CellBeginEdit hands it to Xt_BaseBillFun.AllowEdit.
        /// </summary>
        public bool grdStatus = false;
        /// <summary>
        /// The text box the grid is editing with right now. grdMain_EditingControlShowing stores it
        /// and hooks its KeyDown, grdMain_CellEndEdit unhooks it and sets it back to null, and
        /// ProcessCmdKey reads its Text when Enter is pressed in the material column.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Replaced by Sub_SetReport on every preview or print. Its callbacks read the header boxes
        /// and grdMain at print time, so the output shows what is on screen rather than what is
        /// stored.
        /// </summary>
        private GridppReport Report;
        /// <summary>
        /// Reset to false on every command key and set true only when Enter arrives while a grid
        /// cell is in edit mode.
        /// </summary>
        private bool enterkey;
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
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator10;
        private PictureBox pic1;
        private Label label5;
        private TextBox txtHSSID;
        private Button cmdHSSID;
        private Button cmdHDeptID;
        private Button cmdHPSStyleID;
        private Panel panel1;
        private Panel panel3;
        private DataGridView grdMain;
        private DataGridView grdPrint;
        private ToolStripButton set;
        private ToolStripButton dy;
        private TextBox txtHAddress;
        private Label label12;
        private TextBox txtHExRate;
        private Label label7;
        private Button cmdHCurID;
        private Button cmdHEmpID;
        private Label label1;
        private TextBox txtHEmpID;
        private TextBox txtHDeptID;
        private Label label3;
        private Button cmdHMangerID;
        private TextBox txtHManagerID;
        private Label label6;
        private TextBox txtHInnerBillNo;
        private ComboBox cmbSourceBillType;
        private Label label22;
        private Button cmdSourceBillNo;
        private TextBox textBox2;
        private Label label24;
        private ToolStripButton redblue;
        private ToolStripSeparator toolStripSeparator13;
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
        private DateTimePicker dateTimePicker1;
        private Label label26;
        private TextBox txtHExplanation;
        private Label label18;
        private DataGridView grdSum;
        private Panel panel6;
        private Label lblHStockQty;
        /// <summary>
        /// BillNew is rebuilt from the screen on each save. BillOld is the bill last loaded, and
        /// its omodel.HInterID drives showing, navigation, deletion and every status change;
        /// Sub_DeleteBill treats an id of 0 as no bill loaded.
        /// </summary>
        public DAL.ClsCg_POOrderBill BillNew = new DAL.ClsCg_POOrderBill();
        public DAL.ClsCg_POOrderBill BillOld = new DAL.ClsCg_POOrderBill();
        /// <summary>
        /// Links grdMain to the sum grid grdSum (wired in the Load handler). Its Changelock flag is
        /// set around bulk fills of the grid and cleared before Xt_BaseBillFun.SetSumGrid refreshes
        /// the totals.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        private IContainer components = null;

        public Cg_POOrderBill()
        {
            // timer1 starts enabled in InitializeComponent, so the first bill, or a blank one, is
            // loaded on its first tick, after Load has linked the sum grid.
            this.InitializeComponent();
        }

        private void 附件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the attachment dialog keyed by this form's bill type code and the bill number
            // on screen; the menu item is created hidden.
            BLL.Xt_File file1 = new BLL.Xt_File();
            file1.HBillType = ModName;
            file1.HBillNo = txtHBillNo.Text;
            file1.ShowDialog();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCheck();
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_CloseBill();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_CheckBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_Cancel();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCancelltion();
        }

        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide oFrm = new BLL.Gy_GridView_Hide();
            oFrm.KeyItem = this.Name;
            oFrm.oGrd = this.grdMain;
            oFrm.ShowDialog();
            // Re-applies the saved hidden-column settings once the dialog closes. initGrid applies
            // the same settings but then forces its own fixed hidden columns, so those stay hidden
            // whenever the grid is rebuilt.
            ClsPub.HideGridView(this.grdMain, this.Name, ClsPub.AppPath);
        }

        private void fj_Click(object sender, EventArgs e)
        {
        }

        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_CopyBill();
        }

        public void Sub_ClearBill()
        {
            // The shared helper clears the header group box. The audit labels live in panel2,
            // outside that group, so they are reset one by one, with only the maker filled in as
            // the current user.
            Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            // Rebuilding the grid drops all lines and re-applies column headers, rights-based
            // visibility and the source type list; both adding and showing a bill go through here.
            this.initGrid();
        }

        private void Sub_EditBill()
        {
            string sErr = "";
            // Reloads the bill from storage before checking, so the guards see its stored state
            // and not what is on screen. Editing is refused for a checked bill, for an HBillStatus
            // above 1 and whenever the shared Fun_AllowEditBill rule says no.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show("此单据有错误！", "提示");
            }
            else if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
            }
            else if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
            }
            else if (!Xt_BaseBillFun.Fun_AllowEditBill(this.BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许修改", "提示");
            }
            else
            {
                // Edit mode opens the header and grid. The bill number box is then disabled so the
                // number cannot change, and the updater label shows the current user. The edit
                // right itself is only checked when saving.
                this.BillStatus = ClsPub.Enum_BillStatus.bsEdit;
                this.Sub_OperStatus();
                this.txtHUpDater.Text = ClsPub.CurUserName;
                this.txtHBillNo.Enabled = false;
            }
        }

        private void Sub_DeleteBill()
        {
            // Delete needs the delete right before anything is loaded. The guards that follow
            // mirror Sub_EditBill: stored state, not checked, HBillStatus at most 1, then the
            // shared delete rule, and last a confirmation.
            if (!ClsPub.Security_Log(ModRightNameDelete, ClsPub.SecurityLevel.最低级, true, ClsPub.CurUserName))
                return;
            string sErr = "";
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show("此单据有错误！", "提示");
            }
            else if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
            }
            else if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
            }
            else if (!this.BillOld.Fun_AllowDeleteBill(this.BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许删除", "提示");
            }
            else if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!this.BillOld.DeleteBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    // BillChange is set on this failure path as well as on success.
                    this.BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    this.BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After deleting, a fresh BillOld is used while txtHBillNo still holds the
                    // deleted number, so Sub_Next looks for the bill after it. If none exists the
                    // id stays 0 and Sub_Prev tries the one before; if that also fails the form is
                    // cleared. For example, deleting the last of three bills lands on the second.
                    this.BillOld = new DAL.ClsCg_POOrderBill();
                    this.Sub_Next();
                    if (this.BillOld.omodel.HInterID == 0L)
                    {
                        this.Sub_Prev();
                    }
                    if (this.BillOld.omodel.HInterID == 0L)
                    {
                        this.Sub_ClearBill();
                    }
                    // Also covers the cleared case and refreshes the toolbar, which Sub_Next and
                    // Sub_Prev leave alone when they find nothing.
                    this.BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
                    this.Sub_OperStatus();
                }
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current column layout of grdMain under this form's name; the same call
            // runs on every form close.
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Rows are added and removed through the sum-grid wrapper so the totals row stays in
            // step. Both row buttons are enabled only in add and edit modes.
            Xt_BaseBillFun.AddRow(this.oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(this.oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores the default column widths stored for this form's grid.
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        private void Sub_AbandonBill()
        {
            // Acts only while adding or editing. After confirmation the form jumps to the first
            // bill, or to a new blank bill if none exist, not back to the bill that was being
            // edited.
            if ((this.BillStatus == ClsPub.Enum_BillStatus.bsAdd) || (this.BillStatus == ClsPub.Enum_BillStatus.bsEdit))
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    this.Sub_First();
                }
            }
        }

        private void Cg_POOrderBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1-pixel gray underline under each of the ten audit labels in panel2, in
            // panel2's own coordinates. For txtHMaker at (71, 13) with size 98×15 the line runs
            // from (71, 28) to (169, 28). The drawing runs on the form's Paint event, not
            // panel2's.
            Graphics graphics = this.panel2.CreateGraphics();
            Pen pen = new Pen(Color.Gray);
            pen.Width = 1f;
            graphics.DrawLine(pen, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            graphics.DrawLine(pen, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            graphics.DrawLine(pen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            graphics.DrawLine(pen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            graphics.DrawLine(pen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            graphics.DrawLine(pen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            graphics.DrawLine(pen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            graphics.DrawLine(pen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            graphics.DrawLine(pen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            graphics.DrawLine(pen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
        }

        private void Sub_ControlLocation()
        {
        }

        private void Cg_POOrderBill_Load(object sender, EventArgs e)
        {
            // NoCol points the sum grid at the row number column. The grid and sum grid must be
            // linked here, before timer1 first builds the grid.
            this.oSumGrid.NoCol = HSnoCol;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            // Replaces the designer's generic caption with the bill name, the same text as
            // ModCaption.
            this.Text = "采购订单";
            this.lblCaption.Text = "采购订单";
        }

        private void Sub_First()
        {
            // Starts from a fresh BillOld. If storage holds no purchase order at all, the form
            // switches to a new blank bill instead.
            this.BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            this.BillOld = new DAL.ClsCg_POOrderBill();
            if (this.BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
            }
        }

        private void Sub_Prev()
        {
            // Steps back from the number shown in txtHBillNo. If there is no earlier bill nothing
            // is redrawn, although BillStatus is already browse.
            this.BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            if (this.BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            // Steps forward from the number in txtHBillNo; Sub_DeleteBill depends on this after it
            // has replaced BillOld.
            this.BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            if (this.BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        private void Sub_Last()
        {
            // Unlike Sub_First, finding no bill leaves the screen as it was rather than starting a
            // new one.
            this.BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            this.BillOld = new DAL.ClsCg_POOrderBill();
            if (this.BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
        }

        private void Sub_CheckBill()
        {
            // Checking and unchecking share the check right. Fun_AllowCheckBill decides from
            // BillOld. A successful check reloads the bill, so the checker label fills in and
            // Sub_OperStatus shows the checked image and disables editing.
            if (ClsPub.Security_Log(ModRightNameCheck, ClsPub.SecurityLevel.最低级, true, ClsPub.CurUserName))
            {
                string sErr = "";
                if (!Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld, ref sErr))
                {
                    MessageBox.Show(sErr + "，不允许审核", "提示");
                }
                else if (this.BillOld.CheckBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    this.BillChange = true;
                    this.Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        private void Sub_AbandonCheck()
        {
            // Reverses a check under the same right. On success the reload shows the stored
            // checker, and an empty checker re-enables edit, delete and check in browse mode.
            if (ClsPub.Security_Log(ModRightNameCheck, ClsPub.SecurityLevel.最低级, true, ClsPub.CurUserName))
            {
                string sErr = "";
                if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(this.BillOld, ref sErr))
                {
                    MessageBox.Show(sErr + "，不允许反审核", "提示");
                }
                else if (this.BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    this.BillChange = true;
                    this.Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        private void Sub_CloseBill()
        {
            // Closing and reopening share the close right. After a close, the reloaded close man
            // makes Sub_OperStatus show the closed image, but only when the bill is also checked.
            if (ClsPub.Security_Log(ModRightNameClose, ClsPub.SecurityLevel.最低级, true, ClsPub.CurUserName))
            {
                string sErr = "";
                if (!Xt_BaseBillFun.Fun_AllowCloseBill(this.BillOld, ref sErr))
                {
                    MessageBox.Show(sErr + "，不允许关闭", "提示");
                }
                else if (this.BillOld.CloseBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    this.BillChange = true;
                    this.Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        private void Sub_Cancel()
        {
            // Reopens a closed bill; its messages call this a restore.
            if (ClsPub.Security_Log(ModRightNameClose, ClsPub.SecurityLevel.最低级, true, ClsPub.CurUserName))
            {
                string sErr = "";
                if (!Xt_BaseBillFun.Fun_AllowCancelBill(this.BillOld, ref sErr))
                {
                    MessageBox.Show(sErr + "，不允许恢复", "提示");
                }
                else if (this.BillOld.CancelClose(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    this.BillChange = true;
                    this.Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        private void Sub_Cancelltion()
        {
            // Cancelling a bill, and restoring a cancelled one, are both guarded by the delete
            // right. After reload, a non-empty delete man marks a cancelled bill, and in browse
            // mode every edit and status button is then disabled.
            if (ClsPub.Security_Log(ModRightNameDelete, ClsPub.SecurityLevel.最低级, true, ClsPub.CurUserName))
            {
                string sErr = "";
                if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(this.BillOld, ref sErr))
                {
                    MessageBox.Show(sErr + "，不允许作废", "提示");
                }
                else if (this.BillOld.Cancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    this.BillChange = true;
                    this.Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        private void Sub_AbandonCancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, ClsPub.SecurityLevel.最低级, true, ClsPub.CurUserName))
            {
                string sErr = "";
                if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(this.BillOld, ref sErr))
                {
                    MessageBox.Show(sErr + "，不允许恢复正常", "提示");
                }
                else if (this.BillOld.AbandonCancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    this.BillChange = true;
                    this.Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        private void xz_Click(object sender, EventArgs e)
        {
            this.Sub_AddBill();
        }

        private void xg_Click(object sender, EventArgs e)
        {
            this.Sub_EditBill();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            this.Sub_DeleteBill();
        }

        private void bc_Click(object sender, EventArgs e)
        {
            this.Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonBill();
        }

        private void sh_Click(object sender, EventArgs e)
        {
            this.Sub_CheckBill();
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCheck();
        }

        private void gb_Click(object sender, EventArgs e)
        {
            this.Sub_CloseBill();
        }

        private void hf_Click(object sender, EventArgs e)
        {
            this.Sub_Cancel();
        }

        private void zf_Click(object sender, EventArgs e)
        {
            this.Sub_Cancelltion();
        }

        private void zc_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, EventArgs e)
        {
            this.Sub_First();
        }

        private void syz_Click(object sender, EventArgs e)
        {
            this.Sub_Prev();
        }

        private void xyz_Click(object sender, EventArgs e)
        {
            this.Sub_Next();
        }

        private void mz_Click(object sender, EventArgs e)
        {
            this.Sub_Last();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            // Closing runs Cg_POOrderBill_FormClosing, which saves the grid column layout.
            base.Close();
        }

        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Only the header group box is enabled or disabled here. The grid stays enabled, its
            // editing is controlled through grdStatus and grdMain_CellBeginEdit, and its back
            // colour shows the mode.
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// Copying keeps the header and lines on screen but switches to add mode with a new bill
        /// number and a fresh audit trail. Columns HInStockQtyCol to HCloseTypeCol are cleared in every row (stock-in,
        /// invoiced, source, sales order, relation and line-close fields), so the copy carries no
        /// follow-up quantities or links.
        /// </summary>
        private void Sub_CopyBill()
        {
            // Switches to add mode without clearing the header or lines. Because the status is
            // bsAdd and not bsCopy, saving calls AddBill and creates a separate bill; BillOld
            // keeps the source bill until then.
            this.BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            this.Sub_OperStatus();
            // A new number is generated from the bill type, and the box is enabled so it can be
            // overwritten; Sub_AllowSave rejects duplicates.
            this.txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, false);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = ClsPub.GetServerDate(-1L);
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            // HEntryIDCol and HSourceQtyCol lie above HCloseTypeCol, so they keep their values in
            // the copy.
            Xt_BaseBillFun.SetDataGrid(this.grdMain, 0, HInStockQtyCol, this.grdMain.Rows.Count - 1, HCloseTypeCol, "");
        }

        private void fz_Click(object sender, EventArgs e)
        {
            this.Sub_CopyBill();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs once, because the timer disables itself first. To open on an existing bill,
            // BillStatus must be bsBrowse and BillOld.omodel.HInterID must be set before this
            // first tick; any other status starts a new bill.
            this.timer1.Enabled = false;
            this.Sub_ControlLocation();
            if (this.BillStatus == ClsPub.Enum_BillStatus.bsBrowse)
            {
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
                // Sub_AddBill rebuilds the grid, so the sum grid is refreshed afterwards to match
                // it.
                Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            }
        }

        private void Cg_POOrderBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            // The layout is saved on every close, however the form was closed.
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so a later save starts from a fresh BillNew and
            // BillOld no longer points at the bill shown before.
            this.BillNew = new DAL.ClsCg_POOrderBill();
            this.BillOld = new DAL.ClsCg_POOrderBill();
            this.BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            this.Sub_OperStatus();
            this.Sub_ClearBill();
            // The suggested number stays editable until the bill is saved; Sub_ShowBill disables
            // the box again.
            this.txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, false);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }

        /// <summary>
        /// Reloads BillOld by its id and shows it. Names come from the order view. Each lookup box
        /// gets its text before its Tag (the TextChanged handlers reset the Tag), the currency
        /// before the rate and the rate before the lines (a rate change recounts every line).
        /// </summary>
        public void Sub_ShowBill()
        {
            string sErr = "";
            // Reloading by id refreshes BillOld's header model and DetailColl from storage. On
            // failure a message is shown and the screen is left unchanged.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show("单据未找到！" + sErr, "提示");
                return;
            }
            Model.ClsCg_POOrderBillMain oMain = this.BillOld.omodel;
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // Display names come from the list view, found by the bill's main id passed as a
            // parameter; only the first returned row is read.
            DataSet oDs = oCn.RunProcReturn("select * from h_v_IF_POOrderBillList where hmainid=@id", "h_v_IF_POOrderBillList", ref sErr, oCn.Par("@id", oMain.HInterID));
            DataRow oRow = oDs.Tables[0].Rows[0];
            // Clearing happens after the view row is read and before any field is filled. It
            // rebuilds the grid and resets the audit labels, so nothing from the previous bill
            // remains.
            this.Sub_ClearBill();
            this.txtHSupID.Text = ClsPub.isStrNull(oRow["供应商"]);
            this.txtHDeptID.Text = ClsPub.isStrNull(oRow["部门"]);
            this.txtHEmpID.Text = ClsPub.isStrNull(oRow["业务员"]);
            this.txtHManagerID.Text = ClsPub.isStrNull(oRow["主管"]);
            this.txtHSSID.Text = ClsPub.isStrNull(oRow["结算方式"]);
            this.txtHPSStyleID.Text = ClsPub.isStrNull(oRow["采购方式"]);
            this.txtHCurID.Text = ClsPub.isStrNull(oRow["币别"]);
            this.txtHSupID.Tag = oMain.HSupID.ToString();
            this.txtHDeptID.Tag = oMain.HDeptID.ToString();
            this.txtHEmpID.Tag = oMain.HEmpID.ToString();
            this.txtHManagerID.Tag = oMain.HManagerID.ToString();
            this.txtHSSID.Tag = oMain.HSSID.ToString();
            this.txtHPSStyleID.Tag = oMain.HPSStyleID.ToString();
            this.txtHCurID.Tag = oMain.HCurID.ToString();
            this.txtHExRate.Text = oMain.HExRate.ToString();
            // The rate is read-only when the currency name is 人民币 (RMB) and editable for any other
            // currency; both picker buttons apply the same rule.
            this.txtHExRate.ReadOnly = this.txtHCurID.Text.Trim() == "人民币";
            this.txtHBillNo.Text = oMain.HBillNo;
            // Shown bills keep their number; only adding and copying enable the box.
            this.txtHBillNo.Enabled = false;
            this.dtpHDate.Value = oMain.HDate;
            this.dtpHSSDate.Value = oMain.HSSDate;
            this.txtHRemark.Text = oMain.HRemark;
            this.txtHAddress.Text = oMain.HAddress;
            this.txtHExplanation.Text = oMain.HExplanation;
            this.txtHInnerBillNo.Text = oMain.HInnerBillNo;
            this.txtHMaker.Text = oMain.HMaker;
            this.txtHMakeDate.Text = oMain.HMakeDate;
            this.txtHChecker.Text = oMain.HChecker;
            this.txtHCheckDate.Text = oMain.HCheckDate;
            this.txtHCloseMan.Text = oMain.HCloseMan;
            this.txtHCloseDate.Text = oMain.HCloseDate;
            this.txtHDeleteMan.Text = oMain.HDeleteMan;
            this.txtHDeleteDate.Text = oMain.HDeleteDate;
            this.txtHUpDater.Text = oMain.HUpDater;
            this.txtHUpDateDate.Text = oMain.HUpDateDate;
            // Held while the lines are written cell by cell, then released before SetSumGrid
            // refreshes the totals once.
            this.oSumGrid.Changelock = true;
            DAL.ClsIF_Material_View oMater = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Unit_View oUnit = new DAL.ClsIF_Unit_View();
            for (int i = 0; i < this.BillOld.DetailColl.Count; i++)
            {
                Model.ClsCg_POOrderBillSub oSub = this.BillOld.DetailColl[i];
                // The grid is extended only when the bill has more lines than there are rows after
                // the rebuild.
                if (i >= this.grdMain.Rows.Count)
                {
                    this.grdMain.Rows.Add();
                }
                DataGridViewCellCollection oCells = this.grdMain.Rows[i].Cells;
                // If a material or unit id no longer resolves, its code and name cells keep what
                // the rebuild left, while the ids are still written below.
                if (oMater.GetInfoByID(oSub.HMaterID))
                {
                    oCells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                    oCells[HMaterNameCol].Value = oMater.omodel.HName;
                    oCells[HMaterModelCol].Value = oMater.omodel.HModel;
                    oCells[HSubjoinCol].Value = oMater.omodel.HSubjoin;
                    oCells[HColorCol].Value = oMater.omodel.HColor;
                }
                if (oUnit.GetInfoByID(oSub.HUnitID))
                {
                    oCells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                    oCells[HUnitNameCol].Value = oUnit.omodel.HName;
                }
                oCells[HQtyCol].Value = oSub.HQty;
                oCells[HPriceCol].Value = oSub.HPrice;
                oCells[HMoneyCol].Value = oSub.HMoney;
                oCells[HTaxRateCol].Value = oSub.HTaxRate;
                oCells[HTaxPriceCol].Value = oSub.HTaxPrice;
                oCells[HDiscountRateCol].Value = oSub.HDiscountRate;
                oCells[HRelTaxPriceCol].Value = oSub.HRelTaxPrice;
                oCells[HTaxMoneyCol].Value = oSub.HTaxMoney;
                oCells[HlineTotalCol].Value = oSub.HlineTotal;
                oCells[HlineTotalBBCol].Value = oSub.HlineTotalBB;
                // Dates are kept in cells as short date strings; Sub_SaveBill parses them back
                // with ClsPub.isDate.
                oCells[HDateCol].Value = oSub.HDate.ToShortDateString();
                oCells[HRemarkCol].Value = oSub.HRemark;
                oCells[HInStockQtyCol].Value = oSub.HInStockQty;
                oCells[HInvoiceQtyCol].Value = oSub.HInvoiceQty;
                oCells[HSourceInterIDCol].Value = oSub.HSourceInterID;
                oCells[HSourceEntryIDCol].Value = oSub.HSourceEntryID;
                oCells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                oCells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                oCells[HSeOrderInterIDCol].Value = oSub.HSeOrderInterID;
                oCells[HSeOrderEntryIDCol].Value = oSub.HSeOrderEntryID;
                oCells[HSeOrderBillNoCol].Value = oSub.HSeOrderBillNo;
                oCells[HRelationQtyCol].Value = oSub.HRelationQty;
                oCells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                oCells[HCloseManCol].Value = oSub.HCloseMan;
                oCells[HEntryCloseDateCol].Value = oSub.HEntryCloseDate.ToShortDateString();
                oCells[HCloseTypeCol].Value = oSub.HCloseType;
                oCells[HEntryIDCol].Value = oSub.HEntryID;
                oCells[HSourceQtyCol].Value = oSub.HSourceQty;
                oCells[HUnitIDCol].Value = oSub.HUnitID;
                oCells[HMaterIDCol].Value = oSub.HMaterID;
            }
            this.oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            // Runs last so that the button state reflects the audit labels just filled in.
            this.Sub_OperStatus();
        }

        /// <summary>
        /// Must run after each change of BillStatus and after the audit labels are filled.
        /// Sub_ShowBill, Sub_AddBill, Sub_EditBill, Sub_CopyBill, Sub_DeleteBill and Sub_SaveBill
        /// all call it.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (this.BillStatus)
            {
                // Browse turns on navigation, add, edit, delete and preview, and turns off the row
                // and save buttons. Which of check, uncheck, edit and delete then stay on depends
                // on the audit labels, taken in this order: not checked, checked but open, checked
                // and closed. A non-empty delete man overrides all of them.
                case ClsPub.Enum_BillStatus.bsBrowse:
                    this.yl.Enabled = true;
                    this.xz.Enabled = true;
                    this.xg.Enabled = true;
                    this.sc.Enabled = true;
                    this.AddRow.Enabled = false;
                    this.DelRow.Enabled = false;
                    this.bc.Enabled = false;
                    this.fq.Enabled = false;
                    this.sz.Enabled = true;
                    this.syz.Enabled = true;
                    this.xyz.Enabled = true;
                    this.mz.Enabled = true;
                    this.tc.Enabled = true;
                    this.pic1.Image = null;
                    this.pic1.Visible = false;
                    // Tests the screen labels, not BillOld, so the labels must be filled before
                    // this runs. An unchecked bill that has a close man still takes this first
                    // branch.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "")
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = true;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        // Status images are loaded from the Pic folder under ClsPub.AppPath each
                        // time; Image.FromFile throws if the file is missing.
                        this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                    }
                    // A cancelled bill (delete man set) is locked against everything, whatever its
                    // check or close state, and shows the deleted image.
                    if (this.txtHDeleteMan.Text.Trim() != "")
                    {
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.AddRow.Enabled = false;
                        this.DelRow.Enabled = false;
                        this.bc.Enabled = false;
                        this.fq.Enabled = false;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.pic1.Visible = true;
                        this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    this.Sub_LrtextStatus(false);
                    this.grdStatus = false;
                    break;

                // Add and edit set exactly the same state: navigation, add, edit, delete, check
                // and preview are off; row editing, save and abandon are on; the header is
                // editable and grdStatus is true. No mode touches the print and template buttons.
                case ClsPub.Enum_BillStatus.bsAdd:
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    this.Sub_LrtextStatus(true);
                    this.grdStatus = true;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;

                case ClsPub.Enum_BillStatus.bsEdit:
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    this.Sub_LrtextStatus(true);
                    this.grdStatus = true;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
            }
        }

        private bool Sub_AllowSave()
        {
            // Checks run in this order and stop at the first failure, focusing the box at fault.
            // Supplier, department and currency need a non-zero id in Tag, the rate must be above
            // 0, and the number must be non-empty and unique. At least one line must have a
            // material. Employee, manager, settlement and purchase style are optional.
            if (ClsPub.isLong(this.txtHSupID.Tag) == 0L)
            {
                MessageBox.Show("供应商没有选择！", "提示");
                this.txtHSupID.Focus();
                return false;
            }
            if (ClsPub.isLong(this.txtHDeptID.Tag) == 0L)
            {
                MessageBox.Show("部门没有选择！", "提示");
                this.txtHDeptID.Focus();
                return false;
            }
            if (ClsPub.isLong(this.txtHCurID.Tag) == 0L)
            {
                MessageBox.Show("币别没有选择！", "提示");
                this.txtHCurID.Focus();
                return false;
            }
            if (ClsPub.isSingle(this.txtHExRate.Text) <= 0f)
            {
                MessageBox.Show("汇率必须大于0！", "提示");
                this.txtHExRate.Focus();
                return false;
            }
            if (ClsPub.isStrNull(this.txtHBillNo.Text) == "")
            {
                MessageBox.Show("单据号不能为空！", "提示");
                this.txtHBillNo.Focus();
                return false;
            }
            // The uniqueness check gets the mode and BillOld's id along with the trimmed number.
            if (this.BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus, this.BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                this.txtHBillNo.Focus();
                return false;
            }
            bool bExistRow = false;
            for (int index = 0; index < this.grdMain.RowCount; index++)
            {
                if (!this.IsNullRow(index))
                {
                    bExistRow = true;
                    break;
                }
            }
            if (!bExistRow)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the bill was stored. Any failed check returns false before
        /// anything is written.
        /// </summary>
        private bool Sub_SaveBill()
        {
            // The edit right is checked here for both new and edited bills.
            if (!ClsPub.Security_Log(ModRightNameEdit, ClsPub.SecurityLevel.最低级, true, ClsPub.CurUserName))
            {
                return false;
            }
            this.BillNew = new DAL.ClsCg_POOrderBill();
            this.lblCaption.Focus();
            if (!this.Sub_AllowSave())
            {
                return false;
            }
            // Edit and copy carry over BillOld's id. A new bill leaves the id as the fresh BillNew
            // has it, for AddBill.
            if (this.BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            }
            else if (this.BillStatus == ClsPub.Enum_BillStatus.bsCopy)
            {
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            }
            string sErr = "";
            int HYear = 0;
            int HPeriod = 0;
            // Fun_AllowYearPeriod maps the bill date to a year and period; if it refuses the date,
            // its message is shown and nothing is saved.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(this.dtpHDate.Value, ref HYear, ref HPeriod, ref sErr))
            {
                MessageBox.Show(sErr, "提示");
                return false;
            }
            this.BillNew.omodel.HYear = HYear;
            this.BillNew.omodel.HPeriod = HPeriod;
            this.BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            this.BillNew.omodel.HDate = this.dtpHDate.Value;
            this.BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            this.BillNew.omodel.HAddress = ClsPub.isStrNull(this.txtHAddress.Text);
            this.BillNew.omodel.HSSID = ClsPub.isLong(this.txtHSSID.Tag);
            this.BillNew.omodel.HSSDate = this.dtpHSSDate.Value;
            this.BillNew.omodel.HPSStyleID = ClsPub.isLong(this.txtHPSStyleID.Tag);
            this.BillNew.omodel.HSupID = ClsPub.isLong(this.txtHSupID.Tag);
            this.BillNew.omodel.HCurID = ClsPub.isLong(this.txtHCurID.Tag);
            this.BillNew.omodel.HExRate = ClsPub.isSingle(this.txtHExRate.Text);
            this.BillNew.omodel.HEmpID = ClsPub.isLong(this.txtHEmpID.Tag);
            this.BillNew.omodel.HManagerID = ClsPub.isLong(this.txtHManagerID.Tag);
            this.BillNew.omodel.HDeptID = ClsPub.isLong(this.txtHDeptID.Tag);
            this.BillNew.omodel.HExplanation = ClsPub.isStrNull(this.txtHExplanation.Text);
            this.BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(this.txtHInnerBillNo.Text);
            this.BillNew.DetailColl = new List<Model.ClsCg_POOrderBillSub>();
            this.BillNew.DetailColl_Source = new List<Model.ClsCg_POOrderBillSub>();
            // Only rows with a material id become lines. Each line's HEntryID is its grid row
            // index plus one, so blank rows leave gaps: materials on rows 0 and 2 get entry ids 1
            // and 3. A missing unit, or a quantity of 0 or less, stops the save and names the
            // 1-based row, before anything is stored.
            for (int item = 0; item <= (this.grdMain.RowCount - 1); item++)
            {
                if (ClsPub.isLong(this.grdMain.Rows[item].Cells[HMaterIDCol].Value) != 0L)
                {
                    Model.ClsCg_POOrderBillSub model = new Model.ClsCg_POOrderBillSub();
                    model.HEntryID = item + 1;
                    model.HRemark = ClsPub.isStrNull(this.grdMain.Rows[item].Cells[HRemarkCol].Value);
                    model.HSourceInterID = ClsPub.isStrNull(this.grdMain.Rows[item].Cells[HSourceInterIDCol].Value);
                    model.HSourceEntryID = ClsPub.isStrNull(this.grdMain.Rows[item].Cells[HSourceEntryIDCol].Value);
                    model.HSourceBillType = ClsPub.isStrNull(this.grdMain.Rows[item].Cells[HSourceBillTypeCol].Value);
                    model.HSourceBillNo = ClsPub.isStrNull(this.grdMain.Rows[item].Cells[HSourceBillNoCol].Value);
                    model.HRelationQty = ClsPub.isDoule(this.grdMain.Rows[item].Cells[HRelationQtyCol].Value);
                    model.HRelationMoney = ClsPub.isDoule(this.grdMain.Rows[item].Cells[HRelationMoneyCol].Value);
                    model.HCloseMan = ClsPub.isStrNull(this.grdMain.Rows[item].Cells[HCloseManCol].Value);
                    model.HEntryCloseDate = ClsPub.isDate(this.grdMain.Rows[item].Cells[HEntryCloseDateCol].Value);
                    model.HCloseType = ClsPub.isBool(this.grdMain.Rows[item].Cells[HCloseTypeCol].Value);
                    model.HMaterID = ClsPub.isLong(this.grdMain.Rows[item].Cells[HMaterIDCol].Value);
                    model.HUnitID = ClsPub.isLong(this.grdMain.Rows[item].Cells[HUnitIDCol].Value);
                    if (model.HUnitID == 0L)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(item + 1) + "行，计量单位没有选择");
                        return false;
                    }
                    model.HQty = ClsPub.isDoule(this.grdMain.Rows[item].Cells[HQtyCol].Value);
                    if (model.HQty <= 0.0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(item + 1) + "行，数量不能为0或者小于0");
                        return false;
                    }
                    model.HPrice = ClsPub.isDoule(this.grdMain.Rows[item].Cells[HPriceCol].Value);
                    model.HMoney = ClsPub.isDoule(this.grdMain.Rows[item].Cells[HMoneyCol].Value);
                    model.HTaxRate = ClsPub.isSingle(this.grdMain.Rows[item].Cells[HTaxRateCol].Value);
                    model.HTaxMoney = ClsPub.isDoule(this.grdMain.Rows[item].Cells[HTaxMoneyCol].Value);
                    model.HTaxPrice = ClsPub.isDoule(this.grdMain.Rows[item].Cells[HTaxPriceCol].Value);
                    model.HlineTotal = ClsPub.isDoule(this.grdMain.Rows[item].Cells[HlineTotalCol].Value);
                    model.HlineTotalBB = ClsPub.isDoule(this.grdMain.Rows[item].Cells[HlineTotalBBCol].Value);
                    model.HDate = ClsPub.isDate(this.grdMain.Rows[item].Cells[HDateCol].Value);
                    model.HSourceQty = ClsPub.isStrNull(this.grdMain.Rows[item].Cells[HSourceQtyCol].Value);
                    model.HDiscountRate = ClsPub.isDoule(this.grdMain.Rows[item].Cells[HDiscountRateCol].Value);
                    model.HRelTaxPrice = ClsPub.isDoule(this.grdMain.Rows[item].Cells[HRelTaxPriceCol].Value);
                    model.HInStockQty = ClsPub.isDoule(this.grdMain.Rows[item].Cells[HInStockQtyCol].Value);
                    model.HInvoiceQty = ClsPub.isDoule(this.grdMain.Rows[item].Cells[HInvoiceQtyCol].Value);
                    model.HSeOrderInterID = ClsPub.isLong(this.grdMain.Rows[item].Cells[HSeOrderInterIDCol].Value);
                    model.HSeOrderEntryID = ClsPub.isLong(this.grdMain.Rows[item].Cells[HSeOrderEntryIDCol].Value);
                    model.HSeOrderBillNo = ClsPub.isStrNull(this.grdMain.Rows[item].Cells[HSeOrderBillNoCol].Value);
                    this.BillNew.DetailColl.Add(model);
                    // Each line also yields one source record per element of its comma-separated
                    // source lists, and every record carries the line's HEntryID. For
                    // HSourceInterID "101,102", HSourceEntryID "1,3" and HSourceQty "6,5", two
                    // records are made. A line with empty source text still yields one record,
                    // because Split returns one empty element. The three lists are indexed
                    // together, as Sub_WriteInForm builds them in step.
                    string sSourceInterID = ClsPub.isStrNull(this.grdMain.Rows[item].Cells[HSourceInterIDCol].Value);
                    string sSourceEntryID = ClsPub.isStrNull(this.grdMain.Rows[item].Cells[HSourceEntryIDCol].Value);
                    string sSourceQty = ClsPub.isStrNull(this.grdMain.Rows[item].Cells[HSourceQtyCol].Value);
                    char separator = ',';
                    string[] interIDs = sSourceInterID.Split(new char[] { separator });
                    string[] entryIDs = sSourceEntryID.Split(new char[] { separator });
                    string[] sourceQtys = sSourceQty.Split(new char[] { separator });
                    for (int i = 0; i <= (interIDs.Length - 1); i++)
                    {
                        Model.ClsCg_POOrderBillSub oSourceSub = new Model.ClsCg_POOrderBillSub();
                        oSourceSub.HEntryID = model.HEntryID;
                        oSourceSub.HSourceInterID = ClsPub.isLong(interIDs[i]).ToString();
                        oSourceSub.HSourceEntryID = ClsPub.isLong(entryIDs[i]).ToString();
                        oSourceSub.HSourceQty = ClsPub.isDoule(sourceQtys[i]).ToString();
                        this.BillNew.DetailColl_Source.Add(oSourceSub);
                    }
                }
            }
            bool bFlag = false;
            // Any mode other than add, edit included, is saved through ModifyBill with the
            // carried-over id.
            if (this.BillStatus == ClsPub.Enum_BillStatus.bsAdd)
            {
                bFlag = this.BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bFlag = this.BillNew.ModifyBill(this.BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (bFlag)
            {
                this.BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                if (this.BillStatus == ClsPub.Enum_BillStatus.bsAdd)
                {
                    this.BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
                    // The new id is read from BillNew after AddBill, so Sub_ShowBill reloads the
                    // bill that was just inserted.
                    this.BillOld.omodel.HInterID = this.BillNew.omodel.HInterID;
                    this.Sub_ShowBill();
                }
                else if (this.BillStatus == ClsPub.Enum_BillStatus.bsEdit)
                {
                    this.BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
                    this.Sub_ShowBill();
                }
                this.Sub_OperStatus();
                return true;
            }
            MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            return false;
        }

        private void initGrid()
        {
            // One column per constant above, 0 to 38.
            this.grdMain.ColumnCount = 39;
            Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);
            this.grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            this.grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            this.grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            this.grdMain.Columns[HSubjoinCol].HeaderText = "附加属性";
            this.grdMain.Columns[HColorCol].HeaderText = "颜色";
            this.grdMain.Columns[HUnitNumberCol].HeaderText = "单位代码";
            this.grdMain.Columns[HUnitNameCol].HeaderText = "单位名称";
            this.grdMain.Columns[HQtyCol].HeaderText = "数量";
            this.grdMain.Columns[HPriceCol].HeaderText = "原币单价";
            this.grdMain.Columns[HMoneyCol].HeaderText = "原币金额";
            this.grdMain.Columns[HTaxRateCol].HeaderText = "税率";
            this.grdMain.Columns[HTaxMoneyCol].HeaderText = "税额";
            this.grdMain.Columns[HlineTotalCol].HeaderText = "价税合计";
            this.grdMain.Columns[HDiscountRateCol].HeaderText = "折扣率";
            this.grdMain.Columns[HRelTaxPriceCol].HeaderText = "实际含税单价";
            this.grdMain.Columns[HTaxPriceCol].HeaderText = "含税单价";
            this.grdMain.Columns[HlineTotalBBCol].HeaderText = "";
            this.grdMain.Columns[HDateCol].HeaderText = "交货日期";
            this.grdMain.Columns[HInStockQtyCol].HeaderText = "入库数量";
            this.grdMain.Columns[HInvoiceQtyCol].HeaderText = "开票数量";
            this.grdMain.Columns[HSnoCol].HeaderText = "序号";
            this.grdMain.Columns[HRemarkCol].HeaderText = "备注";
            this.grdMain.Columns[HSourceInterIDCol].HeaderText = "";
            this.grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            this.grdMain.Columns[HSourceEntryIDCol].HeaderText = "";
            this.grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            this.grdMain.Columns[HSeOrderBillNoCol].HeaderText = "销售订单号";
            this.grdMain.Columns[HSeOrderInterIDCol].HeaderText = "";
            this.grdMain.Columns[HSeOrderEntryIDCol].HeaderText = "";
            this.grdMain.Columns[HSourceQtyCol].HeaderText = "源单数量";
            this.grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            this.grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            this.grdMain.Columns[HCloseManCol].HeaderText = "行关闭人";
            this.grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            this.grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭";
            // User hidden-column settings are applied first; the fixed hidden columns below, and
            // the rights checks after them, override them.
            ClsPub.HideGridView(this.grdMain, this.Name, ClsPub.AppPath);
            this.grdMain.Columns[HTagCol].Visible = false;
            this.grdMain.Columns[HEntryIDCol].Visible = false;
            this.grdMain.Columns[HMaterIDCol].Visible = false;
            this.grdMain.Columns[HUnitIDCol].Visible = false;
            this.grdMain.Columns[HDiscountRateCol].Visible = false;
            this.grdMain.Columns[HRelTaxPriceCol].Visible = false;
            this.grdMain.Columns[HlineTotalBBCol].Visible = false;
            this.grdMain.Columns[HSeOrderInterIDCol].Visible = false;
            this.grdMain.Columns[HSeOrderEntryIDCol].Visible = false;
            this.grdMain.Columns[HSourceInterIDCol].Visible = false;
            this.grdMain.Columns[HSourceEntryIDCol].Visible = false;
            this.grdMain.Columns[HSubjoinCol].Visible = false;
            this.grdMain.Columns[HColorCol].Visible = false;
            this.grdMain.Columns[HInStockQtyCol].Visible = false;
            this.grdMain.Columns[HInvoiceQtyCol].Visible = false;
            this.grdMain.Columns[HSourceBillNoCol].Visible = false;
            this.grdMain.Columns[HSourceBillTypeCol].Visible = false;
            this.grdMain.Columns[HSeOrderBillNoCol].Visible = false;
            this.grdMain.Columns[HSourceQtyCol].Visible = false;
            this.grdMain.Columns[HRelationMoneyCol].Visible = false;
            this.grdMain.Columns[HRelationQtyCol].Visible = false;
            this.grdMain.Columns[HEntryCloseDateCol].Visible = false;
            this.grdMain.Columns[HCloseManCol].Visible = false;
            this.grdMain.Columns[HCloseTypeCol].Visible = false;
            // Without the quantity right, the quantity column is hidden. Without the money right,
            // all price, amount, tax and discount columns are hidden, including HDiscountRateCol and
            // HRelTaxPriceCol, which were hidden just above.
            if (ClsPub.Security_Log(ModRightNameQty, ClsPub.SecurityLevel.最低级, false, ClsPub.CurUserName))
            {
                this.grdMain.Columns[HQtyCol].Visible = true;
            }
            else
            {
                this.grdMain.Columns[HQtyCol].Visible = false;
            }
            if (ClsPub.Security_Log(ModRightNameMoney, ClsPub.SecurityLevel.最低级, false, ClsPub.CurUserName))
            {
                this.grdMain.Columns[HMoneyCol].Visible = true;
                this.grdMain.Columns[HPriceCol].Visible = true;
                this.grdMain.Columns[HTaxMoneyCol].Visible = true;
                this.grdMain.Columns[HTaxPriceCol].Visible = true;
                this.grdMain.Columns[HTaxRateCol].Visible = true;
                this.grdMain.Columns[HlineTotalCol].Visible = true;
                this.grdMain.Columns[HDiscountRateCol].Visible = true;
                this.grdMain.Columns[HRelTaxPriceCol].Visible = true;
            }
            else
            {
                this.grdMain.Columns[HMoneyCol].Visible = false;
                this.grdMain.Columns[HPriceCol].Visible = false;
                this.grdMain.Columns[HTaxMoneyCol].Visible = false;
                this.grdMain.Columns[HTaxPriceCol].Visible = false;
                this.grdMain.Columns[HTaxRateCol].Visible = false;
                this.grdMain.Columns[HlineTotalCol].Visible = false;
                this.grdMain.Columns[HDiscountRateCol].Visible = false;
                this.grdMain.Columns[HRelTaxPriceCol].Visible = false;
            }
            // Both lists are column indexes joined with commas: sKeyGrid becomes
            // "9,2,7,10,11,12,14,13,17,18,19,20" and sFooterGrid becomes "9,11,16,21,22,17,18".
            // String concatenation converts each short to text.
            string sKeyGrid = Cg_POOrderBill.HQtyCol + "," + Cg_POOrderBill.HMaterNumberCol + "," + Cg_POOrderBill.HUnitNumberCol + "," + Cg_POOrderBill.HPriceCol + "," + Cg_POOrderBill.HMoneyCol + "," + Cg_POOrderBill.HTaxRateCol + "," + Cg_POOrderBill.HDiscountRateCol + "," + Cg_POOrderBill.HTaxPriceCol + "," + Cg_POOrderBill.HlineTotalCol + "," + Cg_POOrderBill.HlineTotalBBCol + "," + Cg_POOrderBill.HDateCol + "," + Cg_POOrderBill.HRemarkCol;
            string sFooterGrid = Cg_POOrderBill.HQtyCol + "," + Cg_POOrderBill.HMoneyCol + "," + Cg_POOrderBill.HTaxMoneyCol + "," + Cg_POOrderBill.HInStockQtyCol + "," + Cg_POOrderBill.HInvoiceQtyCol + "," + Cg_POOrderBill.HlineTotalCol + "," + Cg_POOrderBill.HlineTotalBBCol;
            Xt_BaseBillFun.initGridLast(sKeyGrid, sFooterGrid, this.oSumGrid);
            // Fills the source bill type list for this bill type and selects its first entry;
            // cmdSourceBillNo_Click acts only when the selected text is 采购申请单.
            ClsPub_BLL.GetBillSource(ModName, false, this.cmbSourceBillType);
            this.cmbSourceBillType.SelectedIndex = 0;
        }

        public void Sub_RowCount(int sRow, int sCol)
        {
            // Rows without a material are not recounted. sCol, the edited column, goes to the
            // shared routine together with the ten price, amount and tax column indexes.
            // grdMain_CellEndEdit passes the edited column; every other caller here passes
            // HQtyCol.
            if (this.IsNullRow(sRow))
            {
                return;
            }
            ClsPub_BLL.Sub_RowCount(this.grdMain, sRow, sCol, HQtyCol, HPriceCol, HMoneyCol, HTaxRateCol, HTaxPriceCol, HDiscountRateCol, HRelTaxPriceCol, HTaxMoneyCol, HlineTotalCol, HlineTotalBBCol);
        }

        public void ReCountAllRow()
        {
            // Recounts every used row as if its quantity had been edited. It runs on each change
            // of the rate text, including when Sub_ShowBill or a currency pick sets it.
            for (int index = 0; index < this.grdMain.Rows.Count; index++)
            {
                if (!this.IsNullRow(index))
                {
                    this.Sub_RowCount(index, HQtyCol);
                }
            }
        }

        /// <summary>
        /// HMaterNumberCol and HUnitNameCol are reported as not editable through this check. Every other column
        /// marks the sum grid as not being in edit status.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            switch (oCell.Col)
            {
                case HMaterNumberCol:
                case HUnitNameCol:
                    return false;
            }
            this.oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            return true;
        }

        /// <summary>
        /// Key handling only applies while the grid is editable. The F7 key opens a
        /// picker for the material column (2), the unit column (7) or the delivery date column
        /// (19). After picking, the editor text is reset to the chosen code, so that
        /// ending the edit does not overwrite it.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            if (this.grdStatus)
            {
                // Any key in the editor marks the sum grid as being edited; CheckGridCell clears
                // that mark again.
                this.oSumGrid.EditStatus = true;
                switch (sKeyCode)
                {
                    case (int)Keys.F7:
                        switch (sCol)
                        {
                            case HMaterNumberCol:
                                ClsBaseSelect_InterFace.SetGridByMater(this.grdMain, sRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterModelCol, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                                // A picked material gets quantity 1 and today's delivery date,
                                // then the price and tax rate for this supplier and bill date, and
                                // the row is then recounted from the quantity.
                                this.grdMain.Rows[sRow].Cells[HQtyCol].Value = 1;
                                this.grdMain.Rows[sRow].Cells[HDateCol].Value = DateTime.Today.ToShortDateString();
                                ClsPub_BLL.SetGridMaterProPrice(ClsPub.isLong(this.txtHSupID.Tag), this.dtpHDate.Value, HQtyCol, this.grdMain, sRow, HMaterIDCol, HPriceCol, HTaxRateCol);
                                this.Sub_RowCount(sRow, HQtyCol);
                                oEdit.Text = ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                                break;

                            case HUnitNumberCol:
                                ClsBaseSelect_InterFace.SetGridByUnit(this.grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                                oEdit.Text = ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);
                                break;

                            case HDateCol:
                                ClsPub_BLL.Sub_SelectDate(this.grdMain, sRow, HDateCol);
                                oEdit.Text = ClsPub.isStrNull(this.grdMain.Rows[sRow].Cells[HDateCol].Value);
                                break;
                        }
                        break;
                }
            }
        }

        private void cmdHSSID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextBySettleStyle(this.txtHSSID);
        }

        private void txtHSSID_TextChanged(object sender, EventArgs e)
        {
            // Typed text goes through ClsPub_BLL.Sub_ClearText. Sub_AllowSave and Sub_SaveBill
            // read the id from Tag, not the text.
            ClsPub_BLL.Sub_ClearText(this.txtHSSID);
        }

        private void cmdHPSStyleID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByPoStockStyle(this.txtHPSStyleID);
        }

        private void txtHPSStyleID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(this.txtHPSStyleID);
        }

        private void cmdHSupID_Click(object sender, EventArgs e)
        {
            // After the supplier pick, the supplier's currency, if it has one, fills the currency
            // Tag, name and rate, and the rate box is locked for 人民币. Setting the rate text
            // recounts all lines. If the supplier has no currency, the current one is kept.
            ClsBaseSelect_InterFace.SetTextBySupplier(this.txtHSupID);
            DAL.ClsIF_Currency_View view = new DAL.ClsIF_Currency_View();
            if (view.GetInfoBySupplier(ClsPub.isLong(this.txtHSupID.Tag)))
            {
                this.txtHCurID.Tag = view.omodel.HItemID.ToString();
                this.txtHCurID.Text = view.omodel.HName;
                this.txtHExRate.Text = view.omodel.HExchangeRate.ToString();
                if (this.txtHCurID.Text.Trim() == "人民币")
                {
                    this.txtHExRate.ReadOnly = true;
                }
                else
                {
                    this.txtHExRate.ReadOnly = false;
                }
            }
        }

        private void txtHSupID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(this.txtHSupID);
        }

        private void cmdHCurID_Click(object sender, EventArgs e)
        {
            // The picker sets both currency and rate; the rate lock then follows the chosen name.
            ClsBaseSelect_InterFace.SetTextByCur(this.txtHCurID, this.txtHExRate);
            if (this.txtHCurID.Text.Trim() == "人民币")
            {
                this.txtHExRate.ReadOnly = true;
            }
            else
            {
                this.txtHExRate.ReadOnly = false;
            }
        }

        private void txtHCurID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(this.txtHCurID);
            // When the currency has no id after a text change, the rate is set to "0". That
            // recounts all lines and makes Sub_AllowSave refuse to save until a currency is
            // picked.
            if (ClsPub.isLong(this.txtHCurID.Tag) == 0L)
            {
                this.txtHExRate.Text = "0";
            }
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByEmp(this.txtHEmpID);
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(this.txtHEmpID);
        }

        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByEmp(this.txtHManagerID);
        }

        private void txtHMangerID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(this.txtHManagerID);
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByDept(this.txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(this.txtHDeptID);
        }

        private void txtHExRate_TextChanged(object sender, EventArgs e)
        {
            // Every change of the rate text, each keystroke included, recounts all lines.
            this.ReCountAllRow();
        }

        private void Cg_POOrderBill_KeyDown(object sender, KeyEventArgs e)
        {
            DataSet oResultDS;
            SQLHelper.ClsCN cn = new SQLHelper.ClsCN();
            // KeyPreview is on, so F6 reaches the form from any control and in any mode. It
            // rebuilds the grid, which drops the current lines, then loads the supplier's price
            // list: one row per material with its unit, quantity 1, the list price and today's
            // date, each row recounted. Without a supplier only a message is shown, after the
            // lines have already been cleared.
            if (e.KeyCode == Keys.F6)
            {
                this.oSumGrid.Changelock = true;
                this.initGrid();
                if (ClsPub.isLong(this.txtHSupID.Tag) != 0L)
                {
                    // The supplier id is formatted from a long into the procedure call text.
                    oResultDS = cn.RunProcReturn("exec h_p_IF_GetMatePriceSup " + ClsPub.isLong(this.txtHSupID.Tag).ToString(), "h_p_IF_GetMatePriceSup");
                    if ((oResultDS == null) || (oResultDS.Tables[0].Rows.Count == 0))
                    {
                        // An empty result still releases the lock and refreshes the totals, as on
                        // the normal path.
                        this.oSumGrid.Changelock = false;
                        Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
                        return;
                    }
                    for (int i = 0; i <= (oResultDS.Tables[0].Rows.Count - 1); i++)
                    {
                        this.grdMain.Rows[i].Cells[HMaterIDCol].Value = ClsPub.isLong(oResultDS.Tables[0].Rows[i]["HMaterID"]);
                        this.grdMain.Rows[i].Cells[HMaterNumberCol].Value = ClsPub.isStrNull(oResultDS.Tables[0].Rows[i]["物料代码"]);
                        this.grdMain.Rows[i].Cells[HMaterNameCol].Value = ClsPub.isStrNull(oResultDS.Tables[0].Rows[i]["物料名称"]);
                        this.grdMain.Rows[i].Cells[HMaterModelCol].Value = ClsPub.isStrNull(oResultDS.Tables[0].Rows[i]["规格型号"]);
                        this.grdMain.Rows[i].Cells[HUnitIDCol].Value = ClsPub.isLong(oResultDS.Tables[0].Rows[i]["HUnitID"]);
                        this.grdMain.Rows[i].Cells[HUnitNumberCol].Value = ClsPub.isStrNull(oResultDS.Tables[0].Rows[i]["计量单位代码"]);
                        this.grdMain.Rows[i].Cells[HUnitNameCol].Value = ClsPub.isStrNull(oResultDS.Tables[0].Rows[i]["计量单位"]);
                        this.grdMain.Rows[i].Cells[HQtyCol].Value = "1";
                        this.grdMain.Rows[i].Cells[HPriceCol].Value = ClsPub.isDoule(oResultDS.Tables[0].Rows[i]["单价"]);
                        this.grdMain.Rows[i].Cells[HDateCol].Value = DateTime.Today.ToShortDateString();
                        Sub_RowCount(i, HQtyCol);
                    }
                }
                else
                {
                    MessageBox.Show("请选择供应商！", "提示");
                }
                this.oSumGrid.Changelock = false;
                Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            }
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // Copies the hidden picker's date into the delivery date of every row that has a
            // material.
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                if (ClsPub.isLong(this.grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0L)
                {
                    this.grdMain.Rows[i].Cells[HDateCol].Value = this.dateTimePicker1.Value.ToShortDateString();
                }
            }
        }

        private bool IsNullRow(int Row)
        {
            // A row counts as empty according to its HMaterIDCol value.
            return Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, this.grdMain);
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int columnIndex = this.grdMain.CurrentCell.ColumnIndex;
            // The edit is cancelled when AllowEdit returns true; it is given grdStatus, the sum
            // grid and the current cell's column rather than the event's.
            if (Xt_BaseBillFun.AllowEdit(this.grdStatus, this.oSumGrid, columnIndex))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps the sum grid aligned with grdMain after scrolling and shows the current row.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After each cell edit the totals are refreshed and the row is recounted with the
            // edited column.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.Sub_RowCount(e.RowIndex, e.ColumnIndex);
            if (this.EditingControl != null)
            {
                // The grid reuses its editing control, so the KeyDown handler is removed here.
                // Without this, each edit would add another handler and Sub_GridKey would run
                // several times per key.
                this.EditingControl.KeyDown -= new KeyEventHandler(this.EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.grdMain.CurrentCell != null)
            {
                // Only text editors are hooked; other cell editors get no F7 handling.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    this.EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    this.EditingControl.KeyDown += new KeyEventHandler(this.EditingControl_KeyDown);
                }
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys typed in the editor are passed on with the current row and column.
            this.Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                // Preview and print each pick a template first and do nothing if the chooser is
                // not confirmed; set_Click only opens the chooser.
                this.Sub_SetReport(oFrm.sOpenTmp);
                this.Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {
            // Header fields are matched by name in the template. The date uses DateTime's default
            // text, time included.
            this.Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            this.Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            this.Report.FieldByName("部门").AsString = this.txtHDeptID.Text;
            this.Report.FieldByName("业务员").AsString = this.txtHEmpID.Text;
            this.Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
            this.Report.FieldByName("供应商").AsString = this.txtHSupID.Text;
            this.Report.FieldByName("制单人").AsString = this.txtHMaker.Text;
            this.Report.FieldByName("币别").AsString = this.txtHCurID.Text;
            this.Report.FieldByName("汇率").AsString = this.txtHExRate.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
            DataTable dt = new DataTable();
            // Lines are read from grdMain each time records are fetched, and the material id
            // column is handed to the helper along with the grid.
            BLL.Utility.FillRecordToReport(this.Report, this.grdMain, dt, HMaterIDCol);
        }

        /// <summary>
        /// A fresh report per call, loaded from the chosen template, with the header and line
        /// callbacks hooked.
        /// </summary>
        private void Sub_SetReport(string sPath)
        {
            this.Report = new GridppReport();
            this.Report.LoadFromFile(sPath);
            // Because a new report is created on every call, these handlers are never hooked twice
            // onto the same report.
            this.Report.BeforePostRecord += this.ReportBeforePostRecord;
            this.Report.FetchRecord += this.ReportFetchRecordByDataTable;
        }

        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                this.Sub_SetReport(oFrm.sOpenTmp);
                this.Report.Print(true);
            }
        }

        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            // Only purchase requests (采购申请单) are handled as a source; for any other selected type
            // the button does nothing. When Refresh("") returns true, its selected lines are
            // loaded into the grid.
            if (this.cmbSourceBillType.Text.Trim() == "采购申请单")
            {
                DAL.Cls_S_IF_PORequestBill oBill = new DAL.Cls_S_IF_PORequestBill();
                if (oBill.Refresh(""))
                {
                    this.FillSelectData(oBill.oBillSelectColl);
                }
            }
        }

        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet oResultDS;
            SQLHelper.ClsCN cn = new SQLHelper.ClsCN();
            this.oSumGrid.Changelock = true;
            // Pulling from requests replaces the current lines. The grid is rebuilt first, and the
            // sum grid stays locked until every selection is in.
            this.initGrid();
            int iRow = -1;
            bool bExist = false;
            foreach (BillSelect oSelect in oList)
            {
                // Only selections of type "1101" are read, and each one fetches its request line
                // by main id and sub id.
                if (oSelect.BillType == "1101")
                {
                    // DoEvents lets the form repaint between database calls.
                    Application.DoEvents();
                    oResultDS = cn.RunProcReturn("select * from h_v_IF_PORequestBillList where hmainid=" + oSelect.BillMainID.ToString() + " and hsubid=" + oSelect.BillSubID.ToString(), "h_v_IF_PORequestBillList");
                    // A line whose material is already in the grid is merged into that row;
                    // otherwise a new row is added. Two request lines for one material, one with
                    // 10 ordered and 4 already linked and one with 5 and none linked, give a
                    // single row of quantity 11 with source quantities "6,5".
                    for (int i = 0; i <= (this.grdMain.RowCount - 1); i++)
                    {
                        if (oResultDS.Tables[0].Rows[0]["HMaterID"].ToString() == ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HMaterIDCol].Value))
                        {
                            bExist = true;
                            this.Sub_WriteInForm(oResultDS.Tables[0], i, true);
                            break;
                        }
                        // bExist is reset on each row that does not match, so after the loop it is
                        // true only if the loop stopped on a match.
                        bExist = false;
                    }
                    if (!bExist)
                    {
                        iRow++;
                        this.grdMain.Rows.Add();
                        this.Sub_WriteInForm(oResultDS.Tables[0], iRow, false);
                    }
                    Application.DoEvents();
                }
            }
            this.oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        /// <summary>
        /// bAppend chooses between merging into an existing row and filling a new one; only the
        /// first row of oTable is used.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int iRow, bool bAppend)
        {
            if (bAppend)
            {
                // Append mode adds the remaining request quantity (数量 minus 关联数量) to the row. It
                // also appends that quantity and the request's main id, line id and number to the
                // comma lists that Sub_SaveBill later splits. The source type is overwritten with
                // the latest.
                double dQty = ClsPub.isDoule(oTable.Rows[0]["数量"]) - ClsPub.isDoule(oTable.Rows[0]["关联数量"]);
                this.grdMain.Rows[iRow].Cells[HQtyCol].Value = ClsPub.isDoule(ClsPub.isDoule(this.grdMain.Rows[iRow].Cells[HQtyCol].Value) + dQty, 2);
                this.grdMain.Rows[iRow].Cells[HSourceQtyCol].Value = this.grdMain.Rows[iRow].Cells[HSourceQtyCol].Value.ToString() + "," + dQty.ToString();
                this.grdMain.Rows[iRow].Cells[HSourceInterIDCol].Value = this.grdMain.Rows[iRow].Cells[HSourceInterIDCol].Value.ToString() + "," + oTable.Rows[0]["HMainID"].ToString();
                this.grdMain.Rows[iRow].Cells[HSourceEntryIDCol].Value = this.grdMain.Rows[iRow].Cells[HSourceEntryIDCol].Value.ToString() + "," + oTable.Rows[0]["HSubID"].ToString();
                this.grdMain.Rows[iRow].Cells[HSourceBillNoCol].Value = this.grdMain.Rows[iRow].Cells[HSourceBillNoCol].Value.ToString() + "," + oTable.Rows[0]["单据号"].ToString();
                this.grdMain.Rows[iRow].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["HBillType"].ToString();
            }
            else
            {
                // For a new row, HTagCol gets "*", the material and unit come from the request
                // line, the delivery date comes from its 建议到货日期, and the source lists start with
                // this one request.
                this.grdMain.Rows[iRow].Cells[HTagCol].Value = "*";
                this.grdMain.Rows[iRow].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
                this.grdMain.Rows[iRow].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
                this.grdMain.Rows[iRow].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
                this.grdMain.Rows[iRow].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();
                this.grdMain.Rows[iRow].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
                this.grdMain.Rows[iRow].Cells[HUnitNumberCol].Value = oTable.Rows[0]["计量单位代码"].ToString();
                this.grdMain.Rows[iRow].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();
                this.grdMain.Rows[iRow].Cells[HQtyCol].Value = ClsPub.isDoule(ClsPub.isDoule(oTable.Rows[0]["数量"]) - ClsPub.isDoule(oTable.Rows[0]["关联数量"]), 2);
                this.grdMain.Rows[iRow].Cells[HDateCol].Value = ClsPub.isDate(oTable.Rows[0]["建议到货日期"]).ToShortDateString();
                this.grdMain.Rows[iRow].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["HMainID"].ToString();
                this.grdMain.Rows[iRow].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["HSubID"].ToString();
                this.grdMain.Rows[iRow].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
                this.grdMain.Rows[iRow].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["HBillType"].ToString();
                this.grdMain.Rows[iRow].Cells[HSourceQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]) - ClsPub.isDoule(oTable.Rows[0]["关联数量"]);
            }
        }

        private void Tool_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void grdMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.grdMain.CurrentRow != null)
            {
                // Shows the stock quantity text for the clicked row's material in the label below
                // the sum grid.
                this.ShowStockQty(this.grdMain.CurrentRow.Index);
            }
        }

        private void ShowStockQty(int sRow)
        {
            DAL.ClsIF_Material_View view = new DAL.ClsIF_Material_View();
            // The label is emptied when the row has no material or GetStockQty fails.
            if (ClsPub.isLong(this.grdMain.Rows[sRow].Cells[HMaterIDCol].Value) != 0L)
            {
                string sQty = "";
                if (view.GetStockQty(ClsPub.isLong(this.grdMain.Rows[sRow].Cells[HMaterIDCol].Value), ref sQty))
                {
                    this.lblHStockQty.Text = sQty;
                }
                else
                {
                    this.lblHStockQty.Text = "";
                }
            }
            else
            {
                this.lblHStockQty.Text = "";
            }
        }

        private void grdMain_KeyDown(object sender, KeyEventArgs e)
        {
            string sSQL = "";
            string sDlgWhere = "";
            // Lookups need a current row with a material. F1 and F2 list the last 50 purchase
            // stock-in and sales stock-out records of that material, newest main id first. F3 runs
            // a stock movement procedure with the material id as its argument, and F12 lists
            // current inventory. These keys work in any mode.
            if ((this.grdMain.CurrentRow == null) || (ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value) == 0L))
            {
                return;
            }
            if (e.KeyCode == Keys.F1)
            {
                sSQL = "select top 50 * from  h_v_IF_POStockInBillList where hmaterid=" + ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString() + " order by hmainid desc";
                sDlgWhere = "";
                new Gy_ReportQuery()
                {
                    sSQL = sSQL,
                    sDlgWhere = sDlgWhere,
                    ModCaption = "采购入库记录"
                }.ShowDialog();
            }
            if (e.KeyCode == Keys.F2)
            {
                sSQL = "select top 50 * from  h_v_IF_SellOutBillList where hmaterid=" + ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString() + " order by hmainid desc";
                sDlgWhere = "";
                new Gy_ReportQuery()
                {
                    sSQL = sSQL,
                    sDlgWhere = sDlgWhere,
                    ModCaption = "销售出库记录"
                }.ShowDialog();
            }
            if (e.KeyCode == Keys.F3)
            {
                sSQL = "exec h_p_IF_ICStockBillList ";
                sDlgWhere = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString();
                new Gy_ReportQuery()
                {
                    sSQL = sSQL,
                    sDlgWhere = sDlgWhere,
                    ModCaption = "出入库记录"
                }.ShowDialog();
            }
            if (e.KeyCode == Keys.F12)
            {
                sSQL = "select * from  h_v_IF_ICInventoryList where hmaterid=" + ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString();
                sDlgWhere = "";
                new Gy_ReportQuery()
                {
                    sSQL = sSQL,
                    sDlgWhere = sDlgWhere,
                    ModCaption = "及时库存"
                }.ShowDialog();
            }
        }

        private void txtHSupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter opens the drop-down supplier list at a screen position worked out from the
                // form, P1, the header group and the box. The other header boxes below do the same
                // for their own lists, and the currency list also fills the rate.
                int X = 0;
                int Y = 0;
                ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHSupID, ref X, ref Y);
                ClsBaseDownSelect_InterFace.SetTextBySupplier(this.txtHSupID, X, Y);
            }
        }

        private void txtHEmpID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int X = 0;
                int Y = 0;
                ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHEmpID, ref X, ref Y);
                ClsBaseDownSelect_InterFace.SetTextByEmployee(this.txtHEmpID, X, Y);
            }
        }

        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int X = 0;
                int Y = 0;
                ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHDeptID, ref X, ref Y);
                ClsBaseDownSelect_InterFace.SetTextByDept(this.txtHDeptID, X, Y);
            }
        }

        private void txtHCurID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int X = 0;
                int Y = 0;
                ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHCurID, ref X, ref Y);
                ClsBaseDownSelect_InterFace.SetTextByCurrency(this.txtHCurID, this.txtHExRate, X, Y);
            }
        }

        private void txtHSSID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int X = 0;
                int Y = 0;
                ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHSSID, ref X, ref Y);
                ClsBaseDownSelect_InterFace.SetTextBySettleStyle(this.txtHSSID, X, Y);
            }
        }

        private void txtHPSStyleID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int X = 0;
                int Y = 0;
                ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHPSStyleID, ref X, ref Y);
                ClsBaseDownSelect_InterFace.SetTextByPoStockStyle(this.txtHPSStyleID, X, Y);
            }
        }

        private void txtHManagerID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int X = 0;
                int Y = 0;
                ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHManagerID, ref X, ref Y);
                ClsBaseDownSelect_InterFace.SetTextByEmployee(this.txtHManagerID, X, Y);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter while a grid cell is being edited is consumed here, so it never moves the grid
            // to the next row. In the material column it also runs the drop-down search.
            this.enterkey = false;
            if (keyData == Keys.Return)
            {
                if (this.grdMain.IsCurrentCellInEditMode)
                {
                    this.enterkey = true;
                    if (this.grdMain.CurrentCell.ColumnIndex != HMaterNumberCol)
                    {
                        return true;
                    }
                    // The drop-down position starts 40 pixels in, then adds the heights of the
                    // displayed rows from row 1 up to and including the current row, and the widths
                    // of the displayed columns from column 1 up to and including the current column.
                    // Row 0 and column 0 are not counted. The 0x23 (35) extra pixels on y place
                    // the list below the cell.
                    int dheight = 40;
                    int dwidth = 40;
                    int iRow = this.grdMain.CurrentCell.RowIndex;
                    while (iRow > 0)
                    {
                        if (this.grdMain.Rows[iRow].Displayed)
                        {
                            dheight += this.grdMain.Rows[iRow].Height;
                        }
                        iRow--;
                    }
                    int iCol = this.grdMain.CurrentCell.ColumnIndex;
                    while (iCol > 0)
                    {
                        if (this.grdMain.Columns[iCol].Displayed)
                        {
                            dwidth += this.grdMain.Columns[iCol].Width;
                        }
                        iCol--;
                    }
                    // Worked example: the form is at (0, 0) and the grid at (41, 312), and the
                    // current cell is in row 2 and column 3. With rows 1–2 of height 23 and
                    // columns 1–3 of width 100 all displayed, dheight = 40 + 46 = 86 and dwidth =
                    // 40 + 300 = 340, so x = 381 and y = 312 + 86 + 35 = 433.
                    int x = (base.Location.X + this.grdMain.Location.X) + dwidth;
                    int y = ((base.Location.Y + this.grdMain.Location.Y) + dheight) + 0x23;
                    // The typed text is first committed to the cell; the search reads it from
                    // there and is given HMaterIDCol, which is checked right after.
                    this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value = this.EditingControl.Text;
                    string sText = ClsPub.isStrNull(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.grdMain.CurrentCell.ColumnIndex].Value);
                    ClsBaseDownSelect_InterFace.SetGridByMater(this.grdMain, sText, this.grdMain.CurrentRow.Index, HMaterIDCol, x, y);
                    int row = this.grdMain.CurrentRow.Index;
                    if (ClsPub.isLong(this.grdMain.Rows[row].Cells[HMaterIDCol].Value) != 0L)
                    {
                        DAL.ClsIF_Material_View oMaterial = new DAL.ClsIF_Material_View();
                        DAL.ClsIF_Unit_View oUnit = new DAL.ClsIF_Unit_View();
                        // When a material was chosen, its details replace the typed text. The unit
                        // id is taken first from the material and then from the unit record when
                        // that resolves. The row then gets the same defaults as the F7 path:
                        // quantity 1, today's date, the supplier price and a recount. The editor
                        // text is reset to the material code.
                        if (oMaterial.GetInfoByID(ClsPub.isLong(this.grdMain.Rows[row].Cells[HMaterIDCol].Value)))
                        {
                            this.grdMain.Rows[row].Cells[HMaterNumberCol].Value = oMaterial.omodel.HNumber;
                            this.grdMain.Rows[row].Cells[HMaterModelCol].Value = oMaterial.omodel.HModel;
                            this.grdMain.Rows[row].Cells[HMaterNameCol].Value = oMaterial.omodel.HName;
                            this.grdMain.Rows[row].Cells[HUnitIDCol].Value = oMaterial.omodel.HUnitID.ToString();
                            if (oUnit.GetInfoByID(oMaterial.omodel.HUnitID))
                            {
                                this.grdMain.Rows[row].Cells[HUnitIDCol].Value = oUnit.omodel.HItemID;
                                this.grdMain.Rows[row].Cells[HUnitNameCol].Value = oUnit.omodel.HName;
                                this.grdMain.Rows[row].Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                            }
                            this.grdMain.Rows[row].Cells[HQtyCol].Value = 1;
                            this.grdMain.Rows[row].Cells[HDateCol].Value = DateTime.Today.ToShortDateString();
                            ClsPub_BLL.SetGridMaterProPrice(ClsPub.isLong(this.txtHSupID.Tag), this.dtpHDate.Value, HQtyCol, this.grdMain, row, HMaterIDCol, HPriceCol, HTaxRateCol);
                            this.Sub_RowCount(row, HQtyCol);
                            this.EditingControl.Text = this.grdMain.Rows[row].Cells[this.grdMain.CurrentCell.ColumnIndex].Value.ToString();
                        }
                    }
                    // Returned on this whole path, so Enter is handled here even when no material
                    // was found.
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Parts of it that the code above depends on: timer1 starts enabled, and
        /// KeyPreview is on so the form's KeyDown sees F6 first. grdMain is created read-only with
        /// user row adding and deleting off. dateTimePicker1, txtHExplanation and the attachment
        /// menu item start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Cg_POOrderBill));
            this.Tool = new ToolStrip();
            this.set = new ToolStripButton();
            this.dy = new ToolStripButton();
            this.yl = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.xz = new ToolStripButton();
            this.xg = new ToolStripButton();
            this.sc = new ToolStripButton();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.AddRow = new ToolStripButton();
            this.DelRow = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.bc = new ToolStripButton();
            this.fq = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.sh = new ToolStripButton();
            this.qsh = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.sz = new ToolStripButton();
            this.syz = new ToolStripButton();
            this.xyz = new ToolStripButton();
            this.mz = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.qt = new ToolStripDropDownButton();
            this.关闭ToolStripMenuItem = new ToolStripMenuItem();
            this.反关闭ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator15 = new ToolStripSeparator();
            this.审核ToolStripMenuItem = new ToolStripMenuItem();
            this.反审核ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator14 = new ToolStripSeparator();
            this.作废ToolStripMenuItem = new ToolStripMenuItem();
            this.撤销作废ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.隐藏列设置ToolStripMenuItem = new ToolStripMenuItem();
            this.复制单据ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.附件ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tc = new ToolStripButton();
            this.toolStripSeparator13 = new ToolStripSeparator();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.mrlk = new ToolStripButton();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.bclk = new ToolStripButton();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.lblCaption = new Label();
            this.label2 = new Label();
            this.txtHBillNo = new TextBox();
            this.txtHCurID = new TextBox();
            this.label4 = new Label();
            this.P1 = new Panel();
            this.pic1 = new PictureBox();
            this.dateTimePicker1 = new DateTimePicker();
            this.label26 = new Label();
            this.gbUp = new GroupBox();
            this.dtpHSSDate = new DateTimePicker();
            this.label28 = new Label();
            this.cmdSourceBillNo = new Button();
            this.textBox2 = new TextBox();
            this.label24 = new Label();
            this.cmbSourceBillType = new ComboBox();
            this.label22 = new Label();
            this.txtHAddress = new TextBox();
            this.label12 = new Label();
            this.txtHExRate = new TextBox();
            this.label7 = new Label();
            this.cmdHCurID = new Button();
            this.cmdHEmpID = new Button();
            this.label1 = new Label();
            this.txtHEmpID = new TextBox();
            this.txtHDeptID = new TextBox();
            this.label3 = new Label();
            this.cmdHMangerID = new Button();
            this.txtHManagerID = new TextBox();
            this.label6 = new Label();
            this.txtHInnerBillNo = new TextBox();
            this.cmdHPSStyleID = new Button();
            this.cmdHSSID = new Button();
            this.cmdHDeptID = new Button();
            this.label5 = new Label();
            this.txtHSSID = new TextBox();
            this.txtHRemark = new TextBox();
            this.label20 = new Label();
            this.txtHPSStyleID = new TextBox();
            this.label16 = new Label();
            this.cmdHSupID = new Button();
            this.txtHSupID = new TextBox();
            this.label14 = new Label();
            this.label10 = new Label();
            this.dtpHDate = new DateTimePicker();
            this.label9 = new Label();
            this.txtHExplanation = new TextBox();
            this.label18 = new Label();
            this.panel2 = new Panel();
            this.txtHDeleteDate = new Label();
            this.label25 = new Label();
            this.txtHDeleteMan = new Label();
            this.label27 = new Label();
            this.txtHUpDateDate = new Label();
            this.label23 = new Label();
            this.txtHUpDater = new Label();
            this.label21 = new Label();
            this.txtHCloseDate = new Label();
            this.label19 = new Label();
            this.txtHCloseMan = new Label();
            this.label17 = new Label();
            this.txtHCheckDate = new Label();
            this.label15 = new Label();
            this.txtHChecker = new Label();
            this.label13 = new Label();
            this.txtHMakeDate = new Label();
            this.label11 = new Label();
            this.txtHMaker = new Label();
            this.label8 = new Label();
            this.timer1 = new Timer(this.components);
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.grdMain = new DataGridView();
            this.grdPrint = new DataGridView();
            this.grdSum = new DataGridView();
            this.panel6 = new Panel();
            this.lblHStockQty = new Label();
            this.Tool.SuspendLayout();
            this.P1.SuspendLayout();
            ((ISupportInitialize)(this.pic1)).BeginInit();
            this.gbUp.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.grdMain)).BeginInit();
            ((ISupportInitialize)(this.grdPrint)).BeginInit();
            ((ISupportInitialize)(this.grdSum)).BeginInit();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new Size(22, 22);
            this.Tool.Items.AddRange(new ToolStripItem[] {
                this.set, this.dy, this.yl, this.toolStripSeparator2, this.xz, this.xg, this.sc, this.toolStripSeparator8,
                this.AddRow, this.DelRow, this.toolStripSeparator4, this.bc, this.fq, this.toolStripSeparator5, this.sh, this.qsh,
                this.toolStripSeparator1, this.sz, this.syz, this.xyz, this.mz, this.toolStripSeparator6, this.qt, this.toolStripSeparator3,
                this.tc, this.toolStripSeparator13, this.toolStripSeparator12, this.mrlk, this.toolStripSeparator11, this.bclk, this.toolStripSeparator10 });
            this.Tool.Location = new Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new Padding(0);
            this.Tool.Size = new Size(1017, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
            this.Tool.ItemClicked += new ToolStripItemClickedEventHandler(this.Tool_ItemClicked);
            // 
            // set
            // 
            this.set.AutoSize = false;
            this.set.Image = ((Image)(resources.GetObject("set.Image")));
            this.set.ImageAlign = ContentAlignment.BottomCenter;
            this.set.ImageScaling = ToolStripItemImageScaling.None;
            this.set.ImageTransparentColor = Color.White;
            this.set.Name = "set";
            this.set.Size = new Size(35, 47);
            this.set.Text = "设置";
            this.set.TextAlign = ContentAlignment.BottomCenter;
            this.set.TextImageRelation = TextImageRelation.ImageAboveText;
            this.set.Click += new EventHandler(this.set_Click);
            // 
            // dy
            // 
            this.dy.AutoSize = false;
            this.dy.Image = ((Image)(resources.GetObject("dy.Image")));
            this.dy.ImageAlign = ContentAlignment.BottomCenter;
            this.dy.ImageScaling = ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = Color.White;
            this.dy.Name = "dy";
            this.dy.Size = new Size(35, 47);
            this.dy.Text = "打印";
            this.dy.TextAlign = ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = TextImageRelation.ImageAboveText;
            this.dy.Click += new EventHandler(this.dy_Click);
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = ContentAlignment.BottomCenter;
            this.yl.ImageScaling = ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new Size(35, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = TextImageRelation.ImageAboveText;
            this.yl.Click += new EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 50);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = ContentAlignment.BottomCenter;
            this.xz.ImageScaling = ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = Color.White;
            this.xz.Name = "xz";
            this.xz.Size = new Size(35, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.xz.Click += new EventHandler(this.xz_Click);
            // 
            // xg
            // 
            this.xg.AutoSize = false;
            this.xg.Image = ((Image)(resources.GetObject("xg.Image")));
            this.xg.ImageAlign = ContentAlignment.BottomCenter;
            this.xg.ImageScaling = ToolStripItemImageScaling.None;
            this.xg.ImageTransparentColor = Color.Magenta;
            this.xg.Name = "xg";
            this.xg.Size = new Size(35, 47);
            this.xg.Text = "修改";
            this.xg.TextAlign = ContentAlignment.BottomCenter;
            this.xg.TextImageRelation = TextImageRelation.ImageAboveText;
            this.xg.Click += new EventHandler(this.xg_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = ContentAlignment.BottomCenter;
            this.sc.ImageScaling = ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new Size(35, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = TextImageRelation.ImageAboveText;
            this.sc.Click += new EventHandler(this.sc_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(6, 50);
            // 
            // AddRow
            // 
            this.AddRow.AutoSize = false;
            this.AddRow.Image = ((Image)(resources.GetObject("AddRow.Image")));
            this.AddRow.ImageAlign = ContentAlignment.BottomCenter;
            this.AddRow.ImageScaling = ToolStripItemImageScaling.None;
            this.AddRow.ImageTransparentColor = Color.Magenta;
            this.AddRow.Name = "AddRow";
            this.AddRow.Size = new Size(35, 47);
            this.AddRow.Text = "增行";
            this.AddRow.TextAlign = ContentAlignment.BottomCenter;
            this.AddRow.TextImageRelation = TextImageRelation.ImageAboveText;
            this.AddRow.Click += new EventHandler(this.AddRow_Click);
            // 
            // DelRow
            // 
            this.DelRow.AutoSize = false;
            this.DelRow.Image = ((Image)(resources.GetObject("DelRow.Image")));
            this.DelRow.ImageAlign = ContentAlignment.BottomCenter;
            this.DelRow.ImageScaling = ToolStripItemImageScaling.None;
            this.DelRow.ImageTransparentColor = Color.Magenta;
            this.DelRow.Name = "DelRow";
            this.DelRow.Size = new Size(35, 47);
            this.DelRow.Text = "删行";
            this.DelRow.TextAlign = ContentAlignment.BottomCenter;
            this.DelRow.TextImageRelation = TextImageRelation.ImageAboveText;
            this.DelRow.Click += new EventHandler(this.DelRow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 50);
            // 
            // bc
            // 
            this.bc.AutoSize = false;
            this.bc.Image = ((Image)(resources.GetObject("bc.Image")));
            this.bc.ImageAlign = ContentAlignment.BottomCenter;
            this.bc.ImageScaling = ToolStripItemImageScaling.None;
            this.bc.ImageTransparentColor = Color.Magenta;
            this.bc.Name = "bc";
            this.bc.Size = new Size(35, 47);
            this.bc.Text = "保存";
            this.bc.TextAlign = ContentAlignment.BottomCenter;
            this.bc.TextImageRelation = TextImageRelation.ImageAboveText;
            this.bc.Click += new EventHandler(this.bc_Click);
            // 
            // fq
            // 
            this.fq.AutoSize = false;
            this.fq.Image = ((Image)(resources.GetObject("fq.Image")));
            this.fq.ImageAlign = ContentAlignment.BottomCenter;
            this.fq.ImageScaling = ToolStripItemImageScaling.None;
            this.fq.ImageTransparentColor = Color.Magenta;
            this.fq.Name = "fq";
            this.fq.Size = new Size(35, 47);
            this.fq.Text = "放弃";
            this.fq.TextAlign = ContentAlignment.BottomCenter;
            this.fq.TextImageRelation = TextImageRelation.ImageAboveText;
            this.fq.Click += new EventHandler(this.fq_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 50);
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = ContentAlignment.BottomCenter;
            this.sh.ImageScaling = ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new Size(35, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = TextImageRelation.ImageAboveText;
            this.sh.Click += new EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new Size(35, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = TextImageRelation.ImageAboveText;
            this.qsh.Click += new EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 50);
            // 
            // sz
            // 
            this.sz.AutoSize = false;
            this.sz.Image = ((Image)(resources.GetObject("sz.Image")));
            this.sz.ImageAlign = ContentAlignment.BottomCenter;
            this.sz.ImageScaling = ToolStripItemImageScaling.None;
            this.sz.ImageTransparentColor = Color.White;
            this.sz.Name = "sz";
            this.sz.Size = new Size(35, 47);
            this.sz.Text = "首张";
            this.sz.TextAlign = ContentAlignment.BottomCenter;
            this.sz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.sz.Click += new EventHandler(this.sz_Click);
            // 
            // syz
            // 
            this.syz.AutoSize = false;
            this.syz.Image = ((Image)(resources.GetObject("syz.Image")));
            this.syz.ImageAlign = ContentAlignment.BottomCenter;
            this.syz.ImageScaling = ToolStripItemImageScaling.None;
            this.syz.ImageTransparentColor = Color.White;
            this.syz.Name = "syz";
            this.syz.Size = new Size(35, 47);
            this.syz.Text = "上张";
            this.syz.TextAlign = ContentAlignment.BottomCenter;
            this.syz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.syz.Click += new EventHandler(this.syz_Click);
            // 
            // xyz
            // 
            this.xyz.AutoSize = false;
            this.xyz.Image = ((Image)(resources.GetObject("xyz.Image")));
            this.xyz.ImageAlign = ContentAlignment.BottomCenter;
            this.xyz.ImageScaling = ToolStripItemImageScaling.None;
            this.xyz.ImageTransparentColor = Color.White;
            this.xyz.Name = "xyz";
            this.xyz.Size = new Size(35, 47);
            this.xyz.Text = "下张";
            this.xyz.TextAlign = ContentAlignment.BottomCenter;
            this.xyz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.xyz.Click += new EventHandler(this.xyz_Click);
            // 
            // mz
            // 
            this.mz.AutoSize = false;
            this.mz.Image = ((Image)(resources.GetObject("mz.Image")));
            this.mz.ImageAlign = ContentAlignment.BottomCenter;
            this.mz.ImageScaling = ToolStripItemImageScaling.None;
            this.mz.ImageTransparentColor = Color.White;
            this.mz.Name = "mz";
            this.mz.Size = new Size(35, 47);
            this.mz.Text = "末张";
            this.mz.TextAlign = ContentAlignment.BottomCenter;
            this.mz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.mz.Click += new EventHandler(this.mz_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 50);
            // 
            // qt
            // 
            this.qt.DropDownItems.AddRange(new ToolStripItem[] {
                this.关闭ToolStripMenuItem, this.反关闭ToolStripMenuItem, this.toolStripSeparator15, this.审核ToolStripMenuItem,
                this.反审核ToolStripMenuItem, this.toolStripSeparator14, this.作废ToolStripMenuItem, this.撤销作废ToolStripMenuItem,
                this.toolStripSeparator7, this.隐藏列设置ToolStripMenuItem, this.复制单据ToolStripMenuItem, this.toolStripMenuItem1,
                this.附件ToolStripMenuItem });
            this.qt.Image = ((Image)(resources.GetObject("qt.Image")));
            this.qt.ImageAlign = ContentAlignment.BottomCenter;
            this.qt.ImageScaling = ToolStripItemImageScaling.None;
            this.qt.ImageTransparentColor = Color.White;
            this.qt.Name = "qt";
            this.qt.Size = new Size(45, 47);
            this.qt.Text = "其他";
            this.qt.TextAlign = ContentAlignment.BottomCenter;
            this.qt.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new Size(136, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 反关闭ToolStripMenuItem
            // 
            this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            this.反关闭ToolStripMenuItem.Size = new Size(136, 22);
            this.反关闭ToolStripMenuItem.Text = "反关闭";
            this.反关闭ToolStripMenuItem.Click += new EventHandler(this.反关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new Size(133, 6);
            // 
            // 审核ToolStripMenuItem
            // 
            this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            this.审核ToolStripMenuItem.Size = new Size(136, 22);
            this.审核ToolStripMenuItem.Text = "审核";
            this.审核ToolStripMenuItem.Click += new EventHandler(this.审核ToolStripMenuItem_Click);
            // 
            // 反审核ToolStripMenuItem
            // 
            this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            this.反审核ToolStripMenuItem.Size = new Size(136, 22);
            this.反审核ToolStripMenuItem.Text = "反审核";
            this.反审核ToolStripMenuItem.Click += new EventHandler(this.反审核ToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new Size(133, 6);
            // 
            // 作废ToolStripMenuItem
            // 
            this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            this.作废ToolStripMenuItem.Size = new Size(136, 22);
            this.作废ToolStripMenuItem.Text = "作废";
            this.作废ToolStripMenuItem.Click += new EventHandler(this.作废ToolStripMenuItem_Click);
            // 
            // 撤销作废ToolStripMenuItem
            // 
            this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            this.撤销作废ToolStripMenuItem.Size = new Size(136, 22);
            this.撤销作废ToolStripMenuItem.Text = "撤销作废";
            this.撤销作废ToolStripMenuItem.Click += new EventHandler(this.撤销作废ToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(133, 6);
            // 
            // 隐藏列设置ToolStripMenuItem
            // 
            this.隐藏列设置ToolStripMenuItem.Name = "隐藏列设置ToolStripMenuItem";
            this.隐藏列设置ToolStripMenuItem.Size = new Size(136, 22);
            this.隐藏列设置ToolStripMenuItem.Text = "隐藏列设置";
            this.隐藏列设置ToolStripMenuItem.Click += new EventHandler(this.隐藏列设置ToolStripMenuItem_Click);
            // 
            // 复制单据ToolStripMenuItem
            // 
            this.复制单据ToolStripMenuItem.Name = "复制单据ToolStripMenuItem";
            this.复制单据ToolStripMenuItem.Size = new Size(136, 22);
            this.复制单据ToolStripMenuItem.Text = "复制单据";
            this.复制单据ToolStripMenuItem.Click += new EventHandler(this.复制单据ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(133, 6);
            // 
            // 附件ToolStripMenuItem
            // 
            this.附件ToolStripMenuItem.Name = "附件ToolStripMenuItem";
            this.附件ToolStripMenuItem.Size = new Size(136, 22);
            this.附件ToolStripMenuItem.Text = "附件";
            this.附件ToolStripMenuItem.Visible = false;
            this.附件ToolStripMenuItem.Click += new EventHandler(this.附件ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = ContentAlignment.BottomCenter;
            this.tc.ImageScaling = ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tc.Click += new EventHandler(this.tc_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new Size(6, 50);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = ToolStripItemAlignment.Right;
            this.mrlk.Image = ((Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = TextImageRelation.ImageAboveText;
            this.mrlk.Click += new EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = ToolStripItemAlignment.Right;
            this.bclk.Image = ((Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = TextImageRelation.ImageAboveText;
            this.bclk.Click += new EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new Size(6, 50);
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = DockStyle.Top;
            this.lblCaption.Font = new Font("宋体", 14.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new Point(0, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(933, 24);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            this.lblCaption.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(31, 24);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = Color.Beige;
            this.txtHBillNo.ImeMode = ImeMode.NoControl;
            this.txtHBillNo.Location = new Point(90, 20);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // txtHCurID
            // 
            this.txtHCurID.BackColor = Color.Beige;
            this.txtHCurID.ImeMode = ImeMode.NoControl;
            this.txtHCurID.Location = new Point(90, 72);
            this.txtHCurID.Name = "txtHCurID";
            this.txtHCurID.Size = new Size(166, 21);
            this.txtHCurID.TabIndex = 24;
            this.txtHCurID.Tag = "0";
            this.txtHCurID.TextChanged += new EventHandler(this.txtHCurID_TextChanged);
            this.txtHCurID.KeyDown += new KeyEventHandler(this.txtHCurID_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(31, 76);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "币    别";
            // 
            // P1
            // 
            this.P1.BackColor = Color.Lavender;
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.dateTimePicker1);
            this.P1.Controls.Add(this.label26);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Controls.Add(this.txtHExplanation);
            this.P1.Controls.Add(this.label18);
            this.P1.Dock = DockStyle.Top;
            this.P1.Location = new Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new Size(933, 262);
            this.P1.TabIndex = 31;
            // 
            // pic1
            // 
            this.pic1.Location = new Point(313, 1);
            this.pic1.Name = "pic1";
            this.pic1.Size = new Size(63, 32);
            this.pic1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = DateTimePickerFormat.Short;
            this.dateTimePicker1.ImeMode = ImeMode.NoControl;
            this.dateTimePicker1.Location = new Point(718, 12);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new Size(188, 21);
            this.dateTimePicker1.TabIndex = 105;
            this.dateTimePicker1.Visible = false;
            this.dateTimePicker1.ValueChanged += new EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = Color.Black;
            this.label26.Location = new Point(658, 16);
            this.label26.Name = "label26";
            this.label26.Size = new Size(53, 12);
            this.label26.TabIndex = 104;
            this.label26.Text = "到货日期";
            this.label26.Visible = false;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = Color.Transparent;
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
            this.gbUp.Location = new Point(14, 27);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new Size(892, 224);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // dtpHSSDate
            // 
            this.dtpHSSDate.Format = DateTimePickerFormat.Short;
            this.dtpHSSDate.ImeMode = ImeMode.NoControl;
            this.dtpHSSDate.Location = new Point(665, 150);
            this.dtpHSSDate.Name = "dtpHSSDate";
            this.dtpHSSDate.Size = new Size(188, 21);
            this.dtpHSSDate.TabIndex = 107;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = Color.Black;
            this.label28.Location = new Point(606, 154);
            this.label28.Name = "label28";
            this.label28.Size = new Size(53, 12);
            this.label28.TabIndex = 106;
            this.label28.Text = "结算日期";
            // 
            // cmdSourceBillNo
            // 
            this.cmdSourceBillNo.Image = ((Image)(resources.GetObject("cmdSourceBillNo.Image")));
            this.cmdSourceBillNo.ImageAlign = ContentAlignment.TopRight;
            this.cmdSourceBillNo.Location = new Point(541, 149);
            this.cmdSourceBillNo.Name = "cmdSourceBillNo";
            this.cmdSourceBillNo.Size = new Size(22, 22);
            this.cmdSourceBillNo.TabIndex = 103;
            this.cmdSourceBillNo.UseVisualStyleBackColor = true;
            this.cmdSourceBillNo.Click += new EventHandler(this.cmdSourceBillNo_Click);
            // 
            // textBox2
            // 
            this.textBox2.ImeMode = ImeMode.NoControl;
            this.textBox2.Location = new Point(375, 150);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(166, 21);
            this.textBox2.TabIndex = 102;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = Color.Black;
            this.label24.Location = new Point(314, 154);
            this.label24.Name = "label24";
            this.label24.Size = new Size(53, 12);
            this.label24.TabIndex = 101;
            this.label24.Text = "选 单 号";
            // 
            // cmbSourceBillType
            // 
            this.cmbSourceBillType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSourceBillType.FormattingEnabled = true;
            this.cmbSourceBillType.ImeMode = ImeMode.NoControl;
            this.cmbSourceBillType.Items.AddRange(new object[] { "手工录入" });
            this.cmbSourceBillType.Location = new Point(90, 150);
            this.cmbSourceBillType.Name = "cmbSourceBillType";
            this.cmbSourceBillType.Size = new Size(188, 20);
            this.cmbSourceBillType.TabIndex = 99;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = Color.Black;
            this.label22.Location = new Point(31, 154);
            this.label22.Name = "label22";
            this.label22.Size = new Size(53, 12);
            this.label22.TabIndex = 98;
            this.label22.Text = "源单类型";
            // 
            // txtHAddress
            // 
            this.txtHAddress.ImeMode = ImeMode.NoControl;
            this.txtHAddress.Location = new Point(90, 124);
            this.txtHAddress.Name = "txtHAddress";
            this.txtHAddress.Size = new Size(763, 21);
            this.txtHAddress.TabIndex = 93;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = Color.Black;
            this.label12.Location = new Point(31, 128);
            this.label12.Name = "label12";
            this.label12.Size = new Size(53, 12);
            this.label12.TabIndex = 92;
            this.label12.Text = "交货地点";
            // 
            // txtHExRate
            // 
            this.txtHExRate.BackColor = Color.Beige;
            this.txtHExRate.ImeMode = ImeMode.NoControl;
            this.txtHExRate.Location = new Point(375, 72);
            this.txtHExRate.Name = "txtHExRate";
            this.txtHExRate.Size = new Size(188, 21);
            this.txtHExRate.TabIndex = 91;
            this.txtHExRate.TextChanged += new EventHandler(this.txtHExRate_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(314, 76);
            this.label7.Name = "label7";
            this.label7.Size = new Size(53, 12);
            this.label7.TabIndex = 90;
            this.label7.Text = "汇    率";
            // 
            // cmdHCurID
            // 
            this.cmdHCurID.BackColor = Color.Transparent;
            this.cmdHCurID.Image = ((Image)(resources.GetObject("cmdHCurID.Image")));
            this.cmdHCurID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHCurID.Location = new Point(256, 71);
            this.cmdHCurID.Name = "cmdHCurID";
            this.cmdHCurID.Size = new Size(22, 22);
            this.cmdHCurID.TabIndex = 89;
            this.cmdHCurID.UseVisualStyleBackColor = false;
            this.cmdHCurID.Click += new EventHandler(this.cmdHCurID_Click);
            // 
            // cmdHEmpID
            // 
            this.cmdHEmpID.BackColor = Color.Transparent;
            this.cmdHEmpID.Image = ((Image)(resources.GetObject("cmdHEmpID.Image")));
            this.cmdHEmpID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHEmpID.Location = new Point(831, 45);
            this.cmdHEmpID.Name = "cmdHEmpID";
            this.cmdHEmpID.Size = new Size(22, 22);
            this.cmdHEmpID.TabIndex = 88;
            this.cmdHEmpID.UseVisualStyleBackColor = false;
            this.cmdHEmpID.Click += new EventHandler(this.cmdHEmpID_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(606, 50);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 86;
            this.label1.Text = "业 务 员";
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.ImeMode = ImeMode.NoControl;
            this.txtHEmpID.Location = new Point(665, 46);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new Size(166, 21);
            this.txtHEmpID.TabIndex = 87;
            this.txtHEmpID.Tag = "0";
            this.txtHEmpID.TextChanged += new EventHandler(this.txtHEmpID_TextChanged);
            this.txtHEmpID.KeyDown += new KeyEventHandler(this.txtHEmpID_KeyDown);
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.BackColor = Color.Beige;
            this.txtHDeptID.ImeMode = ImeMode.NoControl;
            this.txtHDeptID.Location = new Point(665, 72);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new Size(166, 21);
            this.txtHDeptID.TabIndex = 85;
            this.txtHDeptID.Tag = "0";
            this.txtHDeptID.TextChanged += new EventHandler(this.txtHDeptID_TextChanged);
            this.txtHDeptID.KeyDown += new KeyEventHandler(this.txtHDeptID_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(606, 76);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 84;
            this.label3.Text = "部    门";
            // 
            // cmdHMangerID
            // 
            this.cmdHMangerID.Image = ((Image)(resources.GetObject("cmdHMangerID.Image")));
            this.cmdHMangerID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHMangerID.Location = new Point(831, 97);
            this.cmdHMangerID.Name = "cmdHMangerID";
            this.cmdHMangerID.Size = new Size(22, 22);
            this.cmdHMangerID.TabIndex = 83;
            this.cmdHMangerID.UseVisualStyleBackColor = true;
            this.cmdHMangerID.Click += new EventHandler(this.cmdHMangerID_Click);
            // 
            // txtHManagerID
            // 
            this.txtHManagerID.ImeMode = ImeMode.NoControl;
            this.txtHManagerID.Location = new Point(665, 98);
            this.txtHManagerID.Name = "txtHManagerID";
            this.txtHManagerID.Size = new Size(166, 21);
            this.txtHManagerID.TabIndex = 82;
            this.txtHManagerID.TextChanged += new EventHandler(this.txtHMangerID_TextChanged);
            this.txtHManagerID.KeyDown += new KeyEventHandler(this.txtHManagerID_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(606, 102);
            this.label6.Name = "label6";
            this.label6.Size = new Size(53, 12);
            this.label6.TabIndex = 81;
            this.label6.Text = "主    管";
            // 
            // txtHInnerBillNo
            // 
            this.txtHInnerBillNo.ImeMode = ImeMode.NoControl;
            this.txtHInnerBillNo.Location = new Point(665, 20);
            this.txtHInnerBillNo.Name = "txtHInnerBillNo";
            this.txtHInnerBillNo.Size = new Size(188, 21);
            this.txtHInnerBillNo.TabIndex = 80;
            // 
            // cmdHPSStyleID
            // 
            this.cmdHPSStyleID.BackColor = Color.Transparent;
            this.cmdHPSStyleID.Image = ((Image)(resources.GetObject("cmdHPSStyleID.Image")));
            this.cmdHPSStyleID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHPSStyleID.Location = new Point(541, 97);
            this.cmdHPSStyleID.Name = "cmdHPSStyleID";
            this.cmdHPSStyleID.Size = new Size(22, 22);
            this.cmdHPSStyleID.TabIndex = 79;
            this.cmdHPSStyleID.UseVisualStyleBackColor = false;
            this.cmdHPSStyleID.Click += new EventHandler(this.cmdHPSStyleID_Click);
            // 
            // cmdHSSID
            // 
            this.cmdHSSID.BackColor = Color.Transparent;
            this.cmdHSSID.Image = ((Image)(resources.GetObject("cmdHSSID.Image")));
            this.cmdHSSID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHSSID.Location = new Point(256, 97);
            this.cmdHSSID.Name = "cmdHSSID";
            this.cmdHSSID.Size = new Size(22, 22);
            this.cmdHSSID.TabIndex = 78;
            this.cmdHSSID.UseVisualStyleBackColor = false;
            this.cmdHSSID.Click += new EventHandler(this.cmdHSSID_Click);
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = Color.Transparent;
            this.cmdHDeptID.Image = ((Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new Point(831, 71);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new Size(22, 22);
            this.cmdHDeptID.TabIndex = 77;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new EventHandler(this.cmdHDeptID_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(31, 102);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "结算方式";
            // 
            // txtHSSID
            // 
            this.txtHSSID.ImeMode = ImeMode.NoControl;
            this.txtHSSID.Location = new Point(90, 98);
            this.txtHSSID.Name = "txtHSSID";
            this.txtHSSID.Size = new Size(166, 21);
            this.txtHSSID.TabIndex = 63;
            this.txtHSSID.Tag = "0";
            this.txtHSSID.TextChanged += new EventHandler(this.txtHSSID_TextChanged);
            this.txtHSSID.KeyDown += new KeyEventHandler(this.txtHSSID_KeyDown);
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = ImeMode.NoControl;
            this.txtHRemark.Location = new Point(90, 175);
            this.txtHRemark.Multiline = true;
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new Size(763, 42);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = Color.Black;
            this.label20.Location = new Point(31, 180);
            this.label20.Name = "label20";
            this.label20.Size = new Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // txtHPSStyleID
            // 
            this.txtHPSStyleID.ImeMode = ImeMode.NoControl;
            this.txtHPSStyleID.Location = new Point(375, 98);
            this.txtHPSStyleID.Name = "txtHPSStyleID";
            this.txtHPSStyleID.Size = new Size(166, 21);
            this.txtHPSStyleID.TabIndex = 44;
            this.txtHPSStyleID.Tag = "0";
            this.txtHPSStyleID.TextChanged += new EventHandler(this.txtHPSStyleID_TextChanged);
            this.txtHPSStyleID.KeyDown += new KeyEventHandler(this.txtHPSStyleID_KeyDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = Color.Black;
            this.label16.Location = new Point(314, 102);
            this.label16.Name = "label16";
            this.label16.Size = new Size(53, 12);
            this.label16.TabIndex = 43;
            this.label16.Text = "采购方式";
            // 
            // cmdHSupID
            // 
            this.cmdHSupID.Image = ((Image)(resources.GetObject("cmdHSupID.Image")));
            this.cmdHSupID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHSupID.Location = new Point(541, 45);
            this.cmdHSupID.Name = "cmdHSupID";
            this.cmdHSupID.Size = new Size(22, 22);
            this.cmdHSupID.TabIndex = 42;
            this.cmdHSupID.UseVisualStyleBackColor = true;
            this.cmdHSupID.Click += new EventHandler(this.cmdHSupID_Click);
            // 
            // txtHSupID
            // 
            this.txtHSupID.BackColor = Color.Beige;
            this.txtHSupID.ImeMode = ImeMode.NoControl;
            this.txtHSupID.Location = new Point(90, 46);
            this.txtHSupID.Name = "txtHSupID";
            this.txtHSupID.Size = new Size(452, 21);
            this.txtHSupID.TabIndex = 41;
            this.txtHSupID.TextChanged += new EventHandler(this.txtHSupID_TextChanged);
            this.txtHSupID.KeyDown += new KeyEventHandler(this.txtHSupID_KeyDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = Color.Black;
            this.label14.Location = new Point(31, 50);
            this.label14.Name = "label14";
            this.label14.Size = new Size(53, 12);
            this.label14.TabIndex = 40;
            this.label14.Text = "供 应 商";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(606, 24);
            this.label10.Name = "label10";
            this.label10.Size = new Size(53, 12);
            this.label10.TabIndex = 35;
            this.label10.Text = "辅助字段";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = ImeMode.NoControl;
            this.dtpHDate.Location = new Point(375, 20);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(314, 24);
            this.label9.Name = "label9";
            this.label9.Size = new Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            // 
            // txtHExplanation
            // 
            this.txtHExplanation.ImeMode = ImeMode.NoControl;
            this.txtHExplanation.Location = new Point(711, 16);
            this.txtHExplanation.Name = "txtHExplanation";
            this.txtHExplanation.Size = new Size(112, 21);
            this.txtHExplanation.TabIndex = 95;
            this.txtHExplanation.Visible = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = Color.Black;
            this.label18.Location = new Point(651, 19);
            this.label18.Name = "label18";
            this.label18.Size = new Size(53, 12);
            this.label18.TabIndex = 94;
            this.label18.Text = "摘    要";
            this.label18.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Lavender;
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
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(41, 670);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(933, 72);
            this.panel2.TabIndex = 32;
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = Color.Transparent;
            this.txtHDeleteDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new Point(725, 47);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new Size(98, 15);
            this.txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = Color.Transparent;
            this.label25.ForeColor = SystemColors.ControlDarkDark;
            this.label25.Location = new Point(666, 50);
            this.label25.Name = "label25";
            this.label25.Size = new Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = Color.Transparent;
            this.txtHDeleteMan.ForeColor = SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new Point(725, 12);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = Color.Transparent;
            this.label27.ForeColor = SystemColors.ControlDarkDark;
            this.label27.Location = new Point(666, 12);
            this.label27.Name = "label27";
            this.label27.Size = new Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = Color.Transparent;
            this.txtHUpDateDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new Point(562, 47);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = Color.Transparent;
            this.label23.ForeColor = SystemColors.ControlDarkDark;
            this.label23.Location = new Point(503, 47);
            this.label23.Name = "label23";
            this.label23.Size = new Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = Color.Transparent;
            this.txtHUpDater.ForeColor = SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new Point(562, 12);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = Color.Transparent;
            this.label21.ForeColor = SystemColors.ControlDarkDark;
            this.label21.Location = new Point(503, 12);
            this.label21.Name = "label21";
            this.label21.Size = new Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = Color.Transparent;
            this.txtHCloseDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new Point(397, 47);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = Color.Transparent;
            this.label19.ForeColor = SystemColors.ControlDarkDark;
            this.label19.Location = new Point(338, 50);
            this.label19.Name = "label19";
            this.label19.Size = new Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = Color.Transparent;
            this.txtHCloseMan.ForeColor = SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new Point(396, 13);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = Color.Transparent;
            this.label17.ForeColor = SystemColors.ControlDarkDark;
            this.label17.Location = new Point(338, 16);
            this.label17.Name = "label17";
            this.label17.Size = new Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = Color.Transparent;
            this.txtHCheckDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new Point(234, 47);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = Color.Transparent;
            this.label15.ForeColor = SystemColors.ControlDarkDark;
            this.label15.Location = new Point(175, 50);
            this.label15.Name = "label15";
            this.label15.Size = new Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = Color.Transparent;
            this.txtHChecker.ForeColor = SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new Point(234, 13);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = Color.Transparent;
            this.label13.ForeColor = SystemColors.ControlDarkDark;
            this.label13.Location = new Point(175, 16);
            this.label13.Name = "label13";
            this.label13.Size = new Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            // 
            // txtHMakeDate
            // 
            this.txtHMakeDate.BackColor = Color.Transparent;
            this.txtHMakeDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new Point(71, 47);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = Color.Transparent;
            this.label11.ForeColor = SystemColors.ControlDarkDark;
            this.label11.Location = new Point(12, 50);
            this.label11.Name = "label11";
            this.label11.Size = new Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            // 
            // txtHMaker
            // 
            this.txtHMaker.BackColor = Color.Transparent;
            this.txtHMaker.ForeColor = SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new Point(71, 13);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.ForeColor = SystemColors.ControlDarkDark;
            this.label8.Location = new Point(12, 16);
            this.label8.Name = "label8";
            this.label8.Size = new Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "制单人";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(41, 692);
            this.panel1.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(974, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(43, 692);
            this.panel3.TabIndex = 34;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = Color.WhiteSmoke;
            this.grdMain.BorderStyle = BorderStyle.Fixed3D;
            this.grdMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = DockStyle.Fill;
            this.grdMain.ImeMode = ImeMode.NoControl;
            this.grdMain.Location = new Point(41, 312);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new Size(933, 314);
            this.grdMain.TabIndex = 44;
            this.grdMain.Scroll += new ScrollEventHandler(this.grdMain_Scroll);
            this.grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new DataGridViewCellEventHandler(this.grdMain_CellLeave);
            this.grdMain.MouseUp += new MouseEventHandler(this.grdMain_MouseUp);
            this.grdMain.CellEndEdit += new DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowHeadersWidthChanged += new EventHandler(this.grdMain_RowHeadersWidthChanged);
            this.grdMain.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.grdMain_EditingControlShowing);
            this.grdMain.KeyDown += new KeyEventHandler(this.grdMain_KeyDown);
            this.grdMain.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new Point(809, 543);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new Size(25, 24);
            this.grdPrint.TabIndex = 46;
            this.grdPrint.Visible = false;
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = DockStyle.Bottom;
            this.grdSum.Location = new Point(41, 626);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = ScrollBars.None;
            this.grdSum.Size = new Size(933, 19);
            this.grdSum.TabIndex = 55;
            // 
            // panel6
            // 
            this.panel6.BackColor = SystemColors.GradientInactiveCaption;
            this.panel6.BorderStyle = BorderStyle.Fixed3D;
            this.panel6.Controls.Add(this.lblHStockQty);
            this.panel6.Dock = DockStyle.Bottom;
            this.panel6.Location = new Point(41, 645);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(933, 25);
            this.panel6.TabIndex = 54;
            // 
            // lblHStockQty
            // 
            this.lblHStockQty.AutoSize = true;
            this.lblHStockQty.Location = new Point(8, 6);
            this.lblHStockQty.Name = "lblHStockQty";
            this.lblHStockQty.Size = new Size(0, 12);
            this.lblHStockQty.TabIndex = 0;
            // 
            // Cg_POOrderBill
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Lavender;
            this.ClientSize = new Size(1017, 742);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.ForeColor = Color.Black;
            this.KeyPreview = true;
            this.Name = "Cg_POOrderBill";
            this.Text = "单据编辑";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.Cg_POOrderBill_Load);
            this.Paint += new PaintEventHandler(this.Cg_POOrderBill_Paint);
            this.FormClosing += new FormClosingEventHandler(this.Cg_POOrderBill_FormClosing);
            this.KeyDown += new KeyEventHandler(this.Cg_POOrderBill_KeyDown);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            ((ISupportInitialize)(this.pic1)).EndInit();
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.grdMain)).EndInit();
            ((ISupportInitialize)(this.grdPrint)).EndInit();
            ((ISupportInitialize)(this.grdSum)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
