  /*
   * Provides the purchase invoice (采购发票) screen, which shows, creates, edits, deletes, pages
   * through and moves single bills through check, close and void states. Two DAL objects carry the
   * data: BillOld holds the bill on screen and is reloaded by id in Sub_ShowBill, and BillNew is
   * rebuilt from the header boxes and grid rows in Sub_SaveBill. BillStatus (browse, add or edit)
   * drives Sub_OperStatus, which enables buttons and inputs and reads the audit labels, so those
   * labels must be filled first. The red-letter flag stores quantities and amounts as negatives
   * while the grid and total box show them with the sign reversed. A one-shot timer decides after
   * Load whether to show BillOld or start a new bill.
   */
  using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Pub_Class;
using DBUtility;
using gregn6Lib;

namespace DravaVel
{
    public partial class Cg_InvoiceBill : System.Windows.Forms.Form
    {
        // 采购发票
        public const string ModName = "1106";
        /// <summary>
        /// Caption written to both the window title and the header label when the form loads.
        /// </summary>
        public const string ModCaption = "采购发票";
        public const string ModRightName = "Cg_InvoiceBill";
        public const string ModRightNameEdit = "Cg_InvoiceBill_Edit";
        /// <summary>
        /// Rights keys passed to ClsPub.Security_Log; unchecking shares the check key, reopening a
        /// closed bill uses the close key, and voiding and its reversal use the delete key.
        /// </summary>
        public const string ModRightNameCheck = "Cg_InvoiceBill_Check";
        public const string ModRightNameClose = "Cg_InvoiceBill_Close";
        public const string ModRightNameDelete = "Cg_InvoiceBill_Delete";
        public const string ModRightNameMoney = "Cg_InvoiceBill_Money";
        public const string ModRightNameQty = "Cg_InvoiceBill_Qty";

        /// <summary>
        /// Bill assembled from the screen at save time; Sub_SaveBill replaces it with a fresh
        /// object before filling it, so nothing from an earlier save carries over.
        /// </summary>
        public DAL.ClsCg_InvoiceBill BillNew = new DAL.ClsCg_InvoiceBill();
        /// <summary>
        /// Bill on screen. Navigation, the audit actions and Sub_ShowBill all work from its
        /// omodel.HInterID, so it must hold the id of the displayed bill.
        /// </summary>
        public DAL.ClsCg_InvoiceBill BillOld = new DAL.ClsCg_InvoiceBill();

        /// <summary>
        /// Raised after saves, deletes and audit changes; nothing in this form sets it back to
        /// false.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Read by Sub_OperStatus to enable controls and by the first timer tick to choose between
        /// showing BillOld and starting a new bill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID = 0;
        /// <summary>
        /// True only in add and edit states; Sub_GridKey and grdMain_CellLeave return at once while
        /// it is false, and it is passed to the edit gate in grdMain_CellBeginEdit.
        /// </summary>
        public bool grdStatus = false;

     
        /// <summary>
        /// Links grdMain to the totals grid grdSum; its grid references and sequence column are set
        /// in the Load handler, so it must not be used before Load runs.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();

        #region 表体列号
        /// <summary>
        /// Column indexes of grdMain run from 0 to 37, which is why initGrid sets ColumnCount to
        /// 38; adding a column means raising both.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HMaterIDCol = 2;
        public const short HMaterNumberCol = 3;
        public const short HMaterNameCol = 4;
        public const short HMaterModelCol = 5;
        public const short HUnitIDCol = 6;
        public const short HUnitNumberCol = 7;
        public const short HUnitNameCol = 8;
        public const short HQtyCol = 9;
        public const short HPriceCol = 10;
        public const short HDiscountRateCol = 11;
        public const short HRelTaxPriceCol = 12;
        public const short HMoneyCol = 13;
        public const short HMoneyBBCol = 14;
        public const short HTaxRateCol = 15;
        public const short HTaxPriceCol = 16;
        public const short HTaxMoneyCol = 17;
        public const short HlineTotalCol = 18;
        public const short HlineTotalBBCol = 19;
        public const short HRemarkCol = 20;
        public const short HPOOrderEntryIDCol = 21;
        public const short HPOOrderBillNoCol = 22;
        public const short HPOOrderTaxPriceCol = 23;
        public const short HSeOrderInterIDCol = 24;
        public const short HSeOrderEntryIDCol = 25;
        public const short HSeOrderBillNoCol = 26;
        public const short HPOOrderInterIDCol = 27;
        public const short HSourceInterIDCol = 28;
        public const short HSourceEntryIDCol = 29;
        public const short HSourceBillNoCol = 30;
        public const short HSourceBillTypeCol = 31;
        public const short HRelationQtyCol = 32;
        public const short HRelationMoneyCol = 33;
        public const short HCloseManCol = 34;
        public const short HEntryCloseDateCol = 35;
        public const short HCloseTypeCol = 36;
        public const short HEntryIDCol = 37;

        #endregion


        #region 控件
        /// <summary>
        /// Text editor of the cell being edited; its KeyDown is hooked when editing starts and
        /// unhooked in CellEndEdit, so a reused editor does not pile up handlers.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;

        /// <summary>
        /// Rebuilt from a template file each time a preview or print is requested.
        /// </summary>
        private GridppReport Report;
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
        private System.Windows.Forms.Timer timer1;
        private ToolStripButton AddRow;
        private ToolStripButton DelRow;
        private ToolStripSeparator toolStripSeparator8;
        private DateTimePicker dtpHDate;
        private Label label9;
        private GroupBox gbUp;
        private Label label10;
        private TextBox txtHManagerID;
        private Label label16;
        private Button cmdHSupID;
        private TextBox txtHSupID;
        private Label label14;
        private ToolStripSeparator toolStripSeparator9;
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
        private Button cmdHMangerID;
        private Panel panel1;
        private Panel panel3;
        private DataGridView grdMain;
        private DataGridView grdSum;
        private DataGridView grdPrint;
        private ToolStripButton set;
        private ToolStripButton dy;
        private TextBox txtHExplanation;
        private Label label18;
        private Button cmdHCurID;
        private Button cmdHEmpID;
        private Label label1;
        private TextBox txtHEmpID;
        private TextBox txtHDeptID;
        private Label label3;
        private TextBox txtHInnerBillNo;
        private TextBox txtHExRate;
        private Label label12;
        private DateTimePicker dtpHReceiveDate;
        private Label label7;
        private Button cmdSourceBillNo;
        private TextBox textBox2;
        private Label label6;
        private ComboBox cmbSourceBillType;
        private Label label22;
        private ToolStripButton redblue;
        private ToolStripDropDownButton qt;
        private ToolStripMenuItem 反关闭ToolStripMenuItem;
        private ToolStripMenuItem 反审核ToolStripMenuItem;
        private ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
        private ToolStripMenuItem 关闭ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem 审核ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem 作废ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private TextBox txtHPSStyleID;
        private Label label24;
        private Button cmdHPSStyleID;
        private Label txtHHookDate;
        private Label label26;
        private Label txtHHookMan;
        private Label label29;
        private ToolStripMenuItem 复制单据ToolStripMenuItem;
        private TextBox txtHSumMoney;
        private Label label28;
        #endregion
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls; data is loaded on the timer's first tick.
        /// </summary>
        public Cg_InvoiceBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empties the header inputs, leaves only the current user as maker in the audit labels and
        /// rebuilds the grid through initGrid, which reads redblue.Checked for styling and for the
        /// source-type list.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text= "";
            txtHUpDater.Text="";
            txtHUpDateDate.Text ="";
            // Rebuilding the grid also refills cmbSourceBillType and selects its first entry.
            initGrid();
        }


        /// <summary>
        /// Switches to edit mode only after reloading the bill from the database, so the checks run
        /// against its stored state rather than what the screen shows.
        /// </summary>
        private void Sub_EditBill()
        {
            string sReturnInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A non-empty checker blocks editing, an HBillStatus above 1 blocks it too, and
            // Fun_AllowEditBill then applies its own rules and supplies the message.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示"); return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示"); return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许修改", "提示"); return;
            }
            BillStatus = ClsPub.Enum_BillStatus.EditStatus;
            // Inputs are enabled before the updater label is set; the bill number box stays locked
            // because an edit keeps the original number.
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }


        /// <summary>
        /// Deletes the displayed bill after a rights check, a fresh reload and the same checker and
        /// status rules as editing, then moves to a neighbouring bill.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示"); return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示"); return;
            }
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许删除", "提示"); return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The reason for a failure comes back in the shared ClsPub.sExeReturnInfo buffer.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // The fresh object drops the deleted bill; Sub_Next searches from the bill
                    // number still in txtHBillNo, Sub_Prev is tried when nothing follows, and the
                    // screen is cleared when neither step loads a bill.
                    BillOld = new DAL.ClsCg_InvoiceBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                        Sub_Prev();
                    if (BillOld.omodel.HInterID == 0)
                        Sub_ClearBill();
                    // Browse state is restored even when the screen ended up cleared.
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                    Sub_OperStatus();
                }
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current column widths under the form name; mrlk restores the defaults
            // under the same key.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insertion and removal go through oSumGrid so the totals grid stays in step with
            // grdMain.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// Discards unsaved input only in add or edit state and only after confirmation; Sub_First
        /// then shows the first bill, or starts a new one when the database holds none.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.AddStatus || BillStatus == ClsPub.Enum_BillStatus.EditStatus)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }



        #region 画线
        /// <summary>
        /// Draws a one-pixel grey underline under each audit label. For txtHMaker at (71, 13) with
        /// size 80 by 15, the line runs from (71, 28) to (151, 28).
        /// </summary>
        private void Cg_InvoiceBill_Paint(object sender, PaintEventArgs e)
        {
            // Label positions are relative to panel2, their parent, so drawing on panel2's surface
            // puts each line under its label.
            Graphics myGraphics = this.panel2.CreateGraphics();
            Pen myPen = new Pen(System.Drawing.Color.Gray);
            myPen.Width = 1;
            //制单
            myGraphics.DrawLine(myPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            myGraphics.DrawLine(myPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            //审核
            myGraphics.DrawLine(myPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            myGraphics.DrawLine(myPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            //关闭
            myGraphics.DrawLine(myPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            myGraphics.DrawLine(myPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            //作废

            myGraphics.DrawLine(myPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            myGraphics.DrawLine(myPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            //修改
            myGraphics.DrawLine(myPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            myGraphics.DrawLine(myPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
        }

        #endregion
        private void Sub_ControlLocation()
        {
        }


        /// <summary>
        /// Connects oSumGrid to the main and totals grids before the first timer tick needs them.
        /// </summary>
        private void Cg_InvoiceBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

        }
        
        /// <summary>
        /// First and Last replace BillOld with a fresh object before searching, while Prev and Next
        /// search from the number in txtHBillNo using the existing object.
        /// </summary>
        private void Sub_First() //首张
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            BillOld = new DAL.ClsCg_InvoiceBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                // With no bills stored, the form opens a new blank bill instead of an empty browse
                // screen.
                Sub_AddBill();
            }
        }

        private void Sub_Prev() //上张
        {
            //单据状态设为浏览
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            // When nothing precedes the current bill, BillOld and the screen stay as they were,
            // though BillStatus is already Browse.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next() //下张
        {
            //单据状态设为浏览
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browse;
            BillOld = new DAL.ClsCg_InvoiceBill();
            // Unlike Sub_First, finding no bill here does not start a new one.
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Each audit action follows one pattern: rights check, rule check in Xt_BaseBillFun, a DAL
        /// call by id, then Sub_ShowBill so the labels, stamp and buttons reflect the new state.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许审核", "提示"); return;
            }

            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill( BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许反审核", "提示"); return;
            }
            // A non-zero HCheckStatus marks a bill already settled (核销), which blocks unchecking
            // even when the shared rules allow it.
            if (BillOld.omodel.HCheckStatus != 0)
            {
                MessageBox.Show("单据已经核销，不允许反审核!", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许关闭", "提示"); return;
            }

            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reopens a closed bill; the close right governs both closing and reopening.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复", "提示"); return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }



        /// <summary>
        /// Voiding is guarded by the delete right, as is its reversal below.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许作废", "提示"); return;
            }

            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复正常", "提示"); return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

        /// <summary>
        /// Each new bill starts as normal (blue); the red flag is set afterwards through
        /// redblue_Click.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            this.redblue.Checked = false;
            Sub_AddBill();
        }

        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }
        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }

        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }

        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }

        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Locks or unlocks the header group box as a whole and tints the grid with the edit or
        /// view colour; whether cells accept input is governed separately by grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                gbUp.Enabled = true;
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// Turns the displayed bill into a new one in place: header values and lines stay, a new
        /// bill number is generated, the audit labels are reset and the link columns are blanked.
        /// </summary>
        private void Sub_CopyBill()
        {
            // AddStatus makes Sub_SaveBill call AddBill, while BillOld still holds the id of the
            // bill that was copied.
            BillStatus = ClsPub.Enum_BillStatus.AddStatus;
            Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, false);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

            //制单
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            //审核
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            //关闭
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            //作废
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            //修改
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            //设置表格
            Xt_BaseBillFun.SetDataGrid(grdMain, 0, HPOOrderEntryIDCol, grdMain.Rows.Count - 1, HCloseTypeCol, "");
        }

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        /// <summary>
        /// Runs once, since the timer turns itself off on the first tick, which comes after Load
        /// has wired oSumGrid. A caller that sets BillStatus to Browse and BillOld's id beforehand
        /// gets that bill shown; any other status starts a new bill with the totals grid set up.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.Browse)
            {
                //定位
                Sub_ShowBill();
            }
            else
            {
                //新增状态
                Sub_AddBill();
                //设置网格
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }
        /// <summary>
        /// Saves the grid's column layout under the form name each time the form closes.
        /// </summary>
        private void Cg_InvoiceBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.BillStatus = ClsPub.Enum_BillStatus.AddStatus;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

      

        /// <summary>
        /// Both DAL objects are replaced so no earlier id reaches the next save; controls are
        /// enabled before the screen is cleared and a new number is requested.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new DAL.ClsCg_InvoiceBill();
            BillOld = new DAL.ClsCg_InvoiceBill();
            BillStatus = ClsPub.Enum_BillStatus.AddStatus;
            Sub_OperStatus();
            Sub_ClearBill();
            // The number is generated for BillNew.BillType; the user may overwrite it, and
            // Sub_AllowSave checks it for emptiness and duplicates.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, false);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        /// <summary>
        /// Reloads BillOld by id, fills the header from its model plus display names from the view
        /// h_v_Cg_InvoiceBillHead, writes one grid row per detail line, then refreshes totals and
        /// button states.
        /// </summary>
        private void Sub_ShowBill()
        {
            string sReturnInfo = "";
            // After a save BillOld carries only the id, so the bill is always reloaded.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo))
            {
                MessageBox.Show("单据未找到！" + sReturnInfo, "提示");
                return;
            }
            Model.ClsCg_InvoiceBillMain oMain = BillOld.omodel;
            // The flag goes first: initGrid (through Sub_ClearBill) colours the grid and fills the
            // source types from it.
            redblue.Checked = oMain.HRedBlueFlag;
            Sub_ClearBill();
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // The view is filtered by the bill id and by ModName as bill type; only its first row
            // is read.
            System.Data.DataSet ds = oCn.RunProcReturn("select * from h_v_Cg_InvoiceBillHead where hmainid=@id and HBillType=@type", "h_v_Cg_InvoiceBillHead", ref sReturnInfo, oCn.Par("@id", oMain.HInterID), oCn.Par("@type", ModName));
            System.Data.DataRow oRow = ds.Tables[0].Rows[0];
            //表头：先 Text 后 Tag（TextChanged 会清 Tag）
            txtHBillNo.Text = oMain.HBillNo;
            dtpHDate.Value = oMain.HDate;
            dtpHReceiveDate.Value = oMain.HReceiveDate;
            txtHRemark.Text = oMain.HRemark;
            txtHExplanation.Text = oMain.HExplanation;
            txtHInnerBillNo.Text = oMain.HInnerBillNo;
            txtHSupID.Text = ClsPub.isStrNull(oRow["供应商"]);
            txtHSupID.Tag = oMain.HSupID.ToString();
            txtHDeptID.Text = ClsPub.isStrNull(oRow["部门"]);
            txtHDeptID.Tag = oMain.HDeptID.ToString();
            txtHEmpID.Text = ClsPub.isStrNull(oRow["业务员"]);
            txtHEmpID.Tag = oMain.HEmpID.ToString();
            txtHManagerID.Text = ClsPub.isStrNull(oRow["主管"]);
            txtHManagerID.Tag = oMain.HManagerID.ToString();
            txtHSSID.Text = ClsPub.isStrNull(oRow["结算方式"]);
            txtHSSID.Tag = oMain.HSSID.ToString();
            txtHPSStyleID.Text = ClsPub.isStrNull(oRow["采购方式"]);
            txtHPSStyleID.Tag = oMain.HPSStyleID.ToString();
            // Currency before the rate: a currency without id sets the rate to "0".
            txtHCurID.Text = ClsPub.isStrNull(oRow["币别"]);
            txtHCurID.Tag = oMain.HCurID.ToString();
            txtHExRate.Text = oMain.HExRate.ToString();
            // The rate is read-only when the currency name is 人民币, the same rule the currency
            // pickers apply.
            txtHExRate.ReadOnly = txtHCurID.Text.Trim() == "人民币";
            // Red bills store a negative total, so negating it shows a positive sum; a stored
            // -300.75 appears as 300.75.
            txtHSumMoney.Text = (oMain.HRedBlueFlag ? -oMain.HSumMoney : oMain.HSumMoney).ToString();
            //审核信息
            txtHMaker.Text = oMain.HMaker;
            txtHMakeDate.Text = oMain.HMakeDate;
            txtHChecker.Text = oMain.HChecker;
            txtHCheckDate.Text = oMain.HCheckDate;
            txtHCloseMan.Text = oMain.HCloseMan;
            txtHCloseDate.Text = oMain.HCloseDate;
            txtHDeleteMan.Text = oMain.HDeleteMan;
            txtHDeleteDate.Text = oMain.HDeleteDate;
            txtHUpDater.Text = oMain.HUpDater;
            txtHUpDateDate.Text = oMain.HUpDateDate;
            txtHHookMan.Text = oMain.HHookMan;
            txtHHookDate.Text = oMain.HHookDate;
            //表体：红字发票存负数，网格显示正数
            int iSign = oMain.HRedBlueFlag ? -1 : 1;
            DAL.ClsGy_Material_View oMater = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Unit_View oUnit = new DAL.ClsGy_Unit_View();
            // Changelock stays raised while the loop writes cells and is lowered before SetSumGrid
            // refreshes the totals once.
            oSumGrid.Changelock = true;
            int i = 0;
            foreach (Model.ClsCg_InvoiceBillSub oSub in BillOld.DetailColl)
            {
                // Adds a row whenever the index comes within ten of the row count, keeping blank
                // rows below the last line. With 50 rows, lines on rows 0 to 40 use existing rows
                // and the line on row 41 adds one.
                if (i > grdMain.Rows.Count - 10)
                {
                    grdMain.Rows.Add();
                }
                DataGridViewCellCollection oCells = grdMain.Rows[i].Cells;
                oCells[HMaterIDCol].Value = oSub.HMaterID.ToString();
                // Names are looked up per line; when a lookup fails the id is still written and
                // the name cells are left as the rebuilt grid had them.
                if (oMater.GetInfoByID(oSub.HMaterID))
                {
                    oCells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                    oCells[HMaterNameCol].Value = oMater.omodel.HName;
                    oCells[HMaterModelCol].Value = oMater.omodel.HModel;
                }
                oCells[HUnitIDCol].Value = oSub.HUnitID.ToString();
                if (oUnit.GetInfoByID(oSub.HUnitID))
                {
                    oCells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                    oCells[HUnitNameCol].Value = oUnit.omodel.HName;
                }
                oCells[HQtyCol].Value = iSign * oSub.HQty;
                oCells[HPriceCol].Value = oSub.HPrice;
                oCells[HDiscountRateCol].Value = oSub.HDiscountRate;
                oCells[HRelTaxPriceCol].Value = oSub.HRelTaxPrice;
                oCells[HMoneyCol].Value = iSign * oSub.HMoney;
                oCells[HMoneyBBCol].Value = iSign * oSub.HMoneyBB;
                oCells[HTaxRateCol].Value = oSub.HTaxRate;
                oCells[HTaxPriceCol].Value = oSub.HTaxPrice;
                oCells[HTaxMoneyCol].Value = iSign * oSub.HTaxMoney;
                oCells[HlineTotalCol].Value = iSign * oSub.HlineTotal;
                oCells[HlineTotalBBCol].Value = iSign * oSub.HlineTotalBB;
                oCells[HRemarkCol].Value = oSub.HRemark;
                oCells[HPOOrderEntryIDCol].Value = oSub.HPOOrderEntryID.ToString();
                oCells[HPOOrderBillNoCol].Value = oSub.HPOOrderBillNo;
                oCells[HPOOrderTaxPriceCol].Value = oSub.HPOOrderTaxPrice;
                oCells[HSeOrderInterIDCol].Value = oSub.HSeOrderInterID.ToString();
                oCells[HSeOrderEntryIDCol].Value = oSub.HSeOrderEntryID.ToString();
                oCells[HSeOrderBillNoCol].Value = oSub.HSeOrderBillNo;
                oCells[HPOOrderInterIDCol].Value = oSub.HPOOrderInterID.ToString();
                oCells[HSourceInterIDCol].Value = oSub.HSourceInterID.ToString();
                oCells[HSourceEntryIDCol].Value = oSub.HSourceEntryID.ToString();
                oCells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                oCells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                oCells[HRelationQtyCol].Value = oSub.HRelationQty;
                oCells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                oCells[HCloseManCol].Value = oSub.HCloseMan;
                oCells[HEntryCloseDateCol].Value = oSub.HEntryCloseDate;
                oCells[HCloseTypeCol].Value = oSub.HCloseType;
                oCells[HEntryIDCol].Value = oSub.HEntryID.ToString();
                i++;
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // The number box locks in browse; Sub_OperStatus comes last because it reads the
            // checker, close and void labels filled above.
            txtHBillNo.Enabled = false;
            Sub_OperStatus();
        }

        /// <summary>
        /// Sets buttons, input locks and the status stamp for BillStatus. In browse the checker and
        /// closer labels select one of three cases, and a filled void label then overrides with
        /// every edit and audit button off.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Browse:
                    {
                        yl.Enabled = true;
                        xz.Enabled = true;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sz.Enabled = true;
                        syz.Enabled = true;
                        xyz.Enabled = true;
                        mz.Enabled = true;
                        tc.Enabled = true;
                        redblue.Enabled = false;
                        //审状态
                        if (txtHChecker.Text.Trim() == "")
                        {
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
                            pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");

                        }
                        else
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;

                            pic1.Visible = true;
                            pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");

                        }

                        //作废
                        if (txtHDeleteMan.Text.Trim() == "")
                        {

                        }
                        else
                        {
                            xg.Enabled = false;
                            sc.Enabled = false;
                            AddRow.Enabled = false;
                            DelRow.Enabled = false;
                            bc.Enabled = false;
                            fq.Enabled = false;
                            sh.Enabled = false;
                            qsh.Enabled = false;

                            pic1.Visible = true;
                            pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                        }

                        // Browse locks the header and clears grdStatus, which stops grid key
                        // handling and feeds the edit gate.
                        Sub_LrtextStatus(false);
                        grdStatus = false;
                        break;
                    }
                // Add and edit enable the same set: row and save buttons on, navigation, check,
                // preview and new off until the bill is saved or abandoned.
                case ClsPub.Enum_BillStatus.AddStatus:
                    {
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
                        // The red/blue toggle is live only in add and edit states.
                        this.redblue.Enabled = true;

                        pic1.Visible = false;
                        pic1.Image = null;
                        break;
                    }
                case ClsPub.Enum_BillStatus.EditStatus:
                    {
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
                        redblue.Enabled = true;

                        pic1.Visible = false;
                        pic1.Image = null;
                        break;
                    }

            }
        }


        /// <summary>
        /// Validates in a fixed order and stops at the first failure, showing a message and
        /// focusing the offending box: supplier, currency, a rate above 0, department, a non-empty
        /// number, an unused number, then at least one line with a material.
        /// </summary>
        private bool Sub_AllowSave()
        {
            // Picked ids live in each box's Tag; a Tag reading 0 means nothing was picked.
            if (ClsPub.isLong(txtHSupID.Tag) == 0)
            {
                MessageBox.Show("供应商没有选择！", "提示");
                txtHSupID.Focus();
                return false;
            }

            if (ClsPub.isLong(txtHCurID.Tag) == 0)
            {
                MessageBox.Show("币别没有选择！", "提示");
                txtHCurID.Focus();
                return false;
            }

            // The rate is parsed as a single; the "0" written when a currency loses its id fails
            // here.
            if (ClsPub.isSingle(txtHExRate.Text) <= 0)
            {
                MessageBox.Show("汇率必须大于0！", "提示");
                txtHExRate.Focus();
                return false;
            }

           


            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                txtHDeptID.Focus();
                return false;
            }


            if (ClsPub.isStrNull(this.txtHBillNo.Text) == "")
            {
                MessageBox.Show("单据号不能为空！", "提示");
                this.txtHBillNo.Focus();
                return false;
            }

            // Passes the trimmed number, the current status and BillOld's id to the DAL duplicate
            // check.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            int i;
            bool bRowCount = false;

            // A row counts only when IsNullRow finds a material id, so a grid of blank rows is
            // rejected.
            for (i = 0; i < this.grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    bRowCount = true;
                    break;
                }
            }

            if (bRowCount == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }


            return true;
        }

        /// <summary>
        /// Copies header and lines into a fresh BillNew, calls AddBill in add state or ModifyBill
        /// otherwise, and on success reloads the saved bill in browse state. Returns false on any
        /// validation or save failure, leaving the screen and state unchanged.
        /// </summary>
        private bool Sub_SaveBill()
        {
            BillNew = new DAL.ClsCg_InvoiceBill();
            lblCaption.Focus();
            if (!Sub_AllowSave())
                return false;

            // Edit and copy keep the existing id for ModifyBill; in add state the id is left for
            // AddBill to assign.
            if (BillStatus == ClsPub.Enum_BillStatus.EditStatus)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.Copy)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            int i;

            bool bResult;

            string sReturnInfo = "";
            //判断日期
            int year = 0;
            int period = 0;
            // Derives the accounting year and period from the bill date; a date the helper rejects
            // stops the save with its message.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref year, ref period, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示"); return false;
            }
            BillNew.omodel.HYear = year;
            BillNew.omodel.HPeriod = period;
            BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            //表头
            BillNew.omodel.HPSStyleID = ClsPub.isLong(txtHPSStyleID.Tag);
            BillNew.omodel.HSSID = ClsPub.isLong(this.txtHSSID.Tag);
            BillNew.omodel. HReceiveDate = dtpHReceiveDate.Value;
            BillNew.omodel.HSupID = ClsPub.isLong(this.txtHSupID.Tag);
            BillNew.omodel.HCurID = ClsPub.isLong(this.txtHCurID.Tag);
            BillNew.omodel.HExRate = ClsPub.isSingle(this.txtHExRate.Text);
            BillNew.omodel.HEmpID = ClsPub.isLong( txtHEmpID.Tag);
            BillNew.omodel.HManagerID = ClsPub.isLong(this.txtHManagerID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(this.txtHDeptID.Tag);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(this.txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(this.txtHInnerBillNo.Text);

            // The total box shows a positive amount, so red bills are negated on the way in: with
            // redblue checked and 300.75 in the box, HSumMoney becomes -300.75.
            BillNew.omodel.HSumMoney = redblue.Checked ? -ClsPub.isSingle(this.txtHSumMoney.Text) : ClsPub.isSingle(this.txtHSumMoney.Text);

            BillNew.omodel.HRedBlueFlag = redblue.Checked;

            BillNew.DetailColl = new List<Model.ClsCg_InvoiceBillSub>();

            //表身 
            for (i = 0; i <= this.grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(this.grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    Model.ClsCg_InvoiceBillSub oNewDetail = new Model.ClsCg_InvoiceBillSub();
                    oNewDetail.HEntryID = i + 1;
                    oNewDetail.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oNewDetail.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oNewDetail.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oNewDetail.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oNewDetail.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oNewDetail.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oNewDetail.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oNewDetail.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    oNewDetail.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    oNewDetail.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    oNewDetail.HMaterID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    oNewDetail.HUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    // A line with no unit, or with a quantity of 0 or less as shown in the grid,
                    // stops the save and names its row.
                    if (oNewDetail.HUnitID == 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，计量单位没有选择"); return false;
                    }
                    oNewDetail.HQty = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HQtyCol].Value);
                    if (oNewDetail.HQty <= 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量不能为0或者小于0"); return false;
                    }
                    // Quantity and amount columns are negated for red bills; prices, tax rate and
                    // relation columns are saved as shown.
                    if (redblue.Checked)
                    {
                        oNewDetail.HQty = -oNewDetail.HQty;
                        oNewDetail.HMoney = -ClsPub.isDoule(this.grdMain.Rows[i].Cells[HMoneyCol].Value);
                        oNewDetail.HTaxMoney = -ClsPub.isDoule(this.grdMain.Rows[i].Cells[HTaxMoneyCol].Value);
                        oNewDetail.HlineTotal = -ClsPub.isDoule(this.grdMain.Rows[i].Cells[HlineTotalCol].Value);
                        oNewDetail.HlineTotalBB = -ClsPub.isDoule(this.grdMain.Rows[i].Cells[HlineTotalBBCol].Value);
                        oNewDetail.HMoneyBB = -ClsPub.isDoule(this.grdMain.Rows[i].Cells[HMoneyBBCol].Value);
                    }
                    else
                    {
                        oNewDetail.HMoney = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HMoneyCol].Value);
                        oNewDetail.HTaxMoney = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HTaxMoneyCol].Value);
                        oNewDetail.HlineTotal = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HlineTotalCol].Value);
                        oNewDetail.HlineTotalBB = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HlineTotalBBCol].Value);
                        oNewDetail.HMoneyBB = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HMoneyBBCol].Value);
                    }
                    oNewDetail.HPrice = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HPriceCol].Value);
                    oNewDetail.HTaxRate = ClsPub.isSingle(this.grdMain.Rows[i].Cells[HTaxRateCol].Value);
                    // Checked after any negation, so a zero line total fails for red and blue
                    // bills alike.
                    if (oNewDetail.HlineTotal == 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，价税合计不能为0"); return false;
                    }
                    oNewDetail.HTaxPrice = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HTaxPriceCol].Value);
                    oNewDetail.HDiscountRate = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HDiscountRateCol].Value);
                    oNewDetail.HRelTaxPrice = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HRelTaxPriceCol].Value);
                    oNewDetail.HPOOrderTaxPrice = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HPOOrderTaxPriceCol].Value);
                    oNewDetail.HPOOrderInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HPOOrderInterIDCol].Value);
                    oNewDetail.HPOOrderEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HPOOrderEntryIDCol].Value);
                    oNewDetail.HPOOrderBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HPOOrderBillNoCol].Value);

                    oNewDetail.HSeOrderInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSeOrderInterIDCol].Value);
                    oNewDetail.HSeOrderEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSeOrderEntryIDCol].Value);
                    oNewDetail.HSeOrderBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSeOrderBillNoCol].Value);

                    BillNew.DetailColl.Add(oNewDetail);
                }
            }

            if (BillStatus == ClsPub.Enum_BillStatus.AddStatus)
            {
                bResult = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bResult = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (bResult)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                // A new bill's id is taken from BillNew after AddBill and copied into BillOld so
                // Sub_ShowBill can reload it.
                if (BillStatus == ClsPub.Enum_BillStatus.AddStatus)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.EditStatus)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                    Sub_ShowBill();
                }
                Sub_OperStatus();
                return true;

            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        /// <summary>
        /// Rebuilds grdMain's columns: shared setup keyed by form name, headers, hidden technical
        /// columns, editable and summed columns, red or normal styling, then the source-type list
        /// for the current flag.
        /// </summary>
        private void initGrid()
        {
            grdMain.ColumnCount = 38;//保持一致
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[HUnitNumberCol].HeaderText = "计量单位代码";
            grdMain.Columns[HUnitNameCol].HeaderText = "计量单位名称";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "原币单价";
            grdMain.Columns[HTaxPriceCol].HeaderText = "含税单价";
            grdMain.Columns[HDiscountRateCol].HeaderText = "折扣率";
            grdMain.Columns[HRelTaxPriceCol].HeaderText = "实际含税单价";
            grdMain.Columns[HMoneyCol].HeaderText = "原币金额";
            grdMain.Columns[HMoneyBBCol].HeaderText = "本位币金额";
            grdMain.Columns[HTaxRateCol].HeaderText = "税率";
            grdMain.Columns[HTaxMoneyCol].HeaderText = "税额";
            grdMain.Columns[HlineTotalCol].HeaderText = "价税合计";
            grdMain.Columns[HlineTotalBBCol].HeaderText = "本位币价税合计";
            grdMain.Columns[HPOOrderInterIDCol].HeaderText = "采购订单主内码";
            grdMain.Columns[HPOOrderEntryIDCol].HeaderText = "采购订单子内码";
            grdMain.Columns[HPOOrderBillNoCol].HeaderText = "采购订单号";
            grdMain.Columns[HPOOrderTaxPriceCol].HeaderText = "订单含税单价";
            grdMain.Columns[HSeOrderInterIDCol].HeaderText = "销售订单主内码";
            grdMain.Columns[HSeOrderEntryIDCol].HeaderText = "销售订单子内码";
            grdMain.Columns[HSeOrderBillNoCol].HeaderText = "销售订单号";
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            grdMain.Columns[HCloseManCol].HeaderText = "行关闭人";
            grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭";

            // Id, link, discount and base-currency columns are hidden; the user sees codes, names,
            // quantities, prices, tax and amounts.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;
            grdMain.Columns[HPOOrderInterIDCol].Visible = false;
            grdMain.Columns[HPOOrderEntryIDCol].Visible = false;
            grdMain.Columns[HSeOrderInterIDCol].Visible = false;
            grdMain.Columns[HSeOrderEntryIDCol].Visible = false;
            grdMain.Columns[HSeOrderBillNoCol].Visible = false;
            grdMain.Columns[HDiscountRateCol].Visible = false;
            grdMain.Columns[HRelTaxPriceCol].Visible = false;
            grdMain.Columns[HMoneyBBCol].Visible = false;
            grdMain.Columns[HlineTotalBBCol].Visible = false;
            grdMain.Columns[HPOOrderBillNoCol].Visible = false;
            grdMain.Columns[HPOOrderTaxPriceCol].Visible = false;
            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HCloseManCol].Visible = false;
            grdMain.Columns[HEntryCloseDateCol].Visible = false;
            grdMain.Columns[HCloseTypeCol].Visible = false;
            //求和的栏位 
            string sEditCols,sSumCols;
            // sEditCols (editable columns) and sSumCols (summed columns) are comma-separated column
            // indexes passed to the shared grid setup. HMoneyCol and HlineTotalCol appear in both lists.
            sEditCols = HPriceCol.ToString() + "," + HMaterNumberCol.ToString() + "," + HUnitNumberCol.ToString() + "," + HMoneyCol.ToString() + ",";
            sEditCols = sEditCols + HTaxRateCol.ToString() + "," + HlineTotalCol.ToString() + "," + HTaxPriceCol.ToString() + ",";
            sEditCols = sEditCols + HDiscountRateCol.ToString() + "," + HRelTaxPriceCol.ToString() + "," + HRemarkCol.ToString();
            sSumCols = HQtyCol.ToString() + "," + HMoneyCol.ToString() + "," + HMoneyBBCol.ToString() + "," + HlineTotalBBCol.ToString() + ",";
            sSumCols = sSumCols + HTaxMoneyCol.ToString() + "," + HlineTotalCol.ToString();
            Xt_BaseBillFun.initGridLast(sEditCols, sSumCols ,oSumGrid);
            // Red bills get the red grid styling from oSumGrid.
            if (redblue.Checked == true)
            {
                this.oSumGrid.SetGridRedMain();
            }
            else
            {
                this.oSumGrid.SetGridMain();
            }
            // The source types offered depend on the red flag, and the first entry is selected on
            // every rebuild.
            BLL.ClsPub_BLL .GetBillSource (ModName,redblue.Checked ,this.cmbSourceBillType );
            this.cmbSourceBillType.SelectedIndex = 0;
      }

        /// <summary>
        /// 合并行计算,包括你自己公司的特殊的一些计算
        /// </summary>
        /// <param name="sRow"></param>
        /// <param name="sCol"></param>
        public void Sub_RowCount(int sRow, int sCol)
        {
            // Recalculates one line after a cell in column sCol changes, then totals HlineTotal
            // over all non-blank lines into txtHSumMoney, passed through isDoule with precision 2;
            // lines of 100.5 and 200.25 give 300.75.
            double sAmount=0;
            if (IsNullRow(sRow)) return;
            // Line arithmetic is shared in ClsPub_BLL; it receives every price, amount and tax
            // column plus the column that was edited.
            BLL.ClsPub_BLL.Sub_RowCount(grdMain, sRow, sCol, HQtyCol, HPriceCol, HMoneyCol,
                HTaxRateCol, HTaxPriceCol, HDiscountRateCol, HRelTaxPriceCol, HTaxMoneyCol, HlineTotalCol,
                HlineTotalBBCol);

            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                if (!IsNullRow(i))
                {
                    sAmount += ClsPub.isDoule(this.grdMain.Rows[i].Cells[HlineTotalCol].Value);
                }
            }

                this.txtHSumMoney.Text = ClsPub.isDoule(sAmount,2);
             
            
        }

        /// <summary>
        /// Runs Sub_RowCount on each non-blank line as if its quantity had changed; the rate box's
        /// TextChanged calls it so every line is recomputed after a rate change.
        /// </summary>
        public void ReCountAllRow()
        {
                for (int i = 0; i < grdMain.Rows.Count; i++)
                {
                    if (!IsNullRow(i))
                    {
                       Sub_RowCount(i, HQtyCol);
                    }
                }
        }
        
        #region 定制编辑 POP

        //单元格的编辑选项控制
        public bool CheckGridCell(Cell oCell)
        {
            // Returns false for the material number and unit name columns; any other column clears
            // oSumGrid.EditStatus and returns true.
            int iCol = oCell.Col;
            #region 表头的控制
            if (iCol == HMaterNumberCol )
            {
                return false;
            }
            else if (iCol == HUnitNameCol)
            {
                return false;
            }
            #endregion
            oSumGrid.EditStatus = false;
            return true;
        }

        //进入一行时候的检查
        private bool CheckGridRow(int Row)
        {
            // Accepts every row.
            return true;
        }
        #endregion

        /// <summary>
        /// Handles keys typed into a grid editor while grdStatus is set. Key code 118 opens a
        /// multi-select material lookup filtered by the typed text on the material number column,
        /// or a unit picker on the unit number column; key code 117 does nothing.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Material_View opopMaterial = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Unit_View opopUnit = new DAL.ClsGy_Unit_View();

            if (!grdStatus)
            {
                return;
            }
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 118: //弹出
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            // Each picked material fills the next row down from the current one,
                            // with its default unit and a quantity of 1, then recalculates; three
                            // materials picked on row 4 fill rows 4, 5 and 6.
                            opopMaterial.WherePart = oEdit.Text;
                            if (opopMaterial.RefreshViewMul())
                            {
                                int k = 0;
                                foreach (Model.ClsGy_Material_Model oM in opopMaterial.omodelList)
                                {
                                    if (opopMaterial.GetInfoByID(oM.HItemID))
                                    {
                                        // Keeps spare rows ahead of the rows being filled, as
                                        // Sub_ShowBill does.
                                        if (sRow + k > grdMain.Rows.Count - 10)
                                        {
                                            grdMain.Rows.Add();
                                        }
                                        this.grdMain.Rows[sRow + k].Cells[HMaterIDCol].Value = opopMaterial.omodel.HItemID.ToString();
                                        this.grdMain.Rows[sRow + k].Cells[HMaterNumberCol].Value = opopMaterial.omodel.HNumber.ToString();
                                        this.grdMain.Rows[sRow + k].Cells[HMaterNameCol].Value = opopMaterial.omodel.HName.ToString();
                                        this.grdMain.Rows[sRow + k].Cells[HMaterModelCol].Value = opopMaterial.omodel.HModel.ToString();
                                        if (opopUnit.GetInfoByID(opopMaterial.omodel.HUnitID))
                                        {
                                            grdMain.Rows[sRow + k].Cells[HUnitIDCol].Value = opopUnit.omodel.HItemID;
                                            grdMain.Rows[sRow + k].Cells[HUnitNameCol].Value = opopUnit.omodel.HName;
                                            grdMain.Rows[sRow + k].Cells[HUnitNumberCol].Value = opopUnit.omodel.HNumber;
                                        }
                                        grdMain.Rows[sRow + k].Cells[HQtyCol].Value = 1;
                                        Sub_RowCount(sRow + k, HQtyCol);
                                    }
                                    // k advances even when a material's details cannot be loaded,
                                    // so that row is left as it was.
                                    k++;
                                }

                            }
                            // The editor text is set to the cell's code so the typed filter text
                            // is not what remains in the editor when editing ends.
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                            break;

                        case HUnitNumberCol: //计量单位
                            BLL.ClsBaseSelect.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);
                            break;
                    }
                    break;
                case 117:
                    break;

            }
        }

        /// <summary>
        /// Blank or not is decided by Xt_BaseBillFun from the material id column only.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row,HMaterIDCol ,grdMain);
        }
        
        #region 网格事件
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {//cell进入编辑状态的时候执行

            int iCol = grdMain.CurrentCell.ColumnIndex;
            // The edit is cancelled when AllowEdit returns true for the grid state, oSumGrid and
            // the current column.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;//如果不允许编辑则把cell的权限全部取消
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Each finished edit recalculates that line and the header total.
            Sub_RowCount(e.RowIndex, e.ColumnIndex);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
                return;

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
                return;

        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Only text editors get the key hook; the handler reads grdMain.CurrentRow and CurrentCell
        /// when a key arrives.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if ((grdMain.CurrentCell != null))
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    //我们Mark一下 方便管理                    
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        #endregion

        /// <summary>
        /// The template dialog lists templates for ModName; only when it returns OpenTag is a
        /// report built from the chosen file and previewed.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp OpenTmp = new BLL.Gy_OpenTmp();
            OpenTmp.sBillName = ModName;
            OpenTmp.sBillModel = ModCaption;
            OpenTmp.ShowDialog();
            if (OpenTmp.OKTag == ClsPub.Enum_OKTag.OpenTag)
            {
                Sub_SetReport(OpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }  
        }

        /// <summary>
        /// Writes header values into report fields by name, so the names must exist in the chosen
        /// template.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            //主表
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("业务员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
            // Lines are copied from grdMain through the hidden grdPrint, with HMaterIDCol passed
            // as the key column.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HMaterIDCol);
        }

        /// <summary>
        /// Each call makes a new report object and hooks both events on it, so handlers from an
        /// earlier report do not fire here.
        /// </summary>
        private void Sub_SetReport(string sPath)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sPath);
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        /// <summary>
        /// Only opens the template dialog; nothing is printed or previewed.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp OpenTmp = new BLL.Gy_OpenTmp();
            OpenTmp.sBillName = ModName;
            OpenTmp.sBillModel = ModCaption;
            OpenTmp.ShowDialog();
            
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp OpenTmp = new BLL.Gy_OpenTmp();
            OpenTmp.sBillName = ModName;
            OpenTmp.sBillModel = ModCaption;
            OpenTmp.ShowDialog();
            if (OpenTmp.OKTag == ClsPub.Enum_OKTag.OpenTag)
            {
                Sub_SetReport(OpenTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Loads lines only when the source type is 采购入库单: red bills list receipts through Refresh2
        /// and blue bills through Refresh, both with an empty filter. Other source types do
        /// nothing.
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            if (cmbSourceBillType.Text.Trim() == "采购入库单")
            {
                DAL.Cls_S_Kf_POStockInBill oBill = new DAL.Cls_S_Kf_POStockInBill();
                if (redblue.Checked)
                {
                    if (oBill.Refresh2(""))
                    {
                        FillSelectData(oBill.oBillSelectColl);
                    }
                }
                else
                {
                    if (oBill.Refresh(""))
                    {
                        FillSelectData(oBill.oBillSelectColl);
                    }
                }
            }
            else
            {

            }

        }

        /// <summary>
        /// Rebuilds the grid, then writes one line for each selected entry whose BillType is
        /// "1201", reading it from the receipt list view by main and sub id.
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            System.Data.DataSet ds;
            SQLHelper.ClsCN oDBCN = new SQLHelper.ClsCN();
            oSumGrid.Changelock = true;
            initGrid();
            // i counts every selected entry, including skipped ones, so each line lands on the row
            // matching its place in the list.
            int i = -1;
            foreach (DBUtility.BillSelect oCur in oList)
            {
                i++;
                if (oCur.BillType == "1201")
                {
                    grdMain.Rows.Add();
                    // Application.DoEvents lets the screen repaint between database reads.
                    Application.DoEvents();
                    ds = oDBCN.RunProcReturn("select * from h_v_Kf_POStockInBillList " +
                           "where hmainid=" + ClsPub.isLong(oCur.BillMainID).ToString() + " and hsubid=" + ClsPub.isLong(oCur.BillSubID).ToString(), "h_v_Kf_POStockInBillList");
                    Sub_WriteInForm(ds.Tables[0], i);
                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Copies one receipt line into row i and overwrites the header supplier and department
        /// each time, so the last line's values remain; the price goes through isDoule with
        /// precision 4 and the quantity with precision 2.
        /// </summary>
        private void Sub_WriteInForm(System.Data.DataTable oTable, int i)
        {
            txtHSupID.Text = oTable.Rows[0]["供应商"].ToString();
            txtHSupID.Tag = oTable.Rows[0]["HSupID"].ToString();
            txtHDeptID.Tag= oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门"].ToString();
            // An asterisk in the hidden tag column marks the row as filled from a source bill.
            grdMain.Rows[i].Cells[HTagCol].Value ="*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();
            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();

            grdMain.Rows[i].Cells[HUnitNumberCol].Value = oTable.Rows[0]["计量单位代码"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();
            grdMain.Rows[i].Cells[HPriceCol].Value = ClsPub.isDoule(oTable.Rows[0]["单价"],4);

            // For a receipt with negative quantity, the uninvoiced quantity is negated before it
            // is shown, so the grid holds a positive value; red entries are then
            // flipped again when saved.
            if (ClsPub.isDoule(oTable.Rows[0]["数量"]) < 0)
            {
                grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(-ClsPub.isDoule(oTable.Rows[0]["未关联数量"]),2);
            }
            else
            {
                grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["未关联数量"],2);
            }
            // Source id, entry id, type and number tie the line back to its receipt; the purchase
            // order link columns are copied through from it.
            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["hbilltype"].ToString();
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
            grdMain.Rows[i].Cells[HPOOrderInterIDCol].Value = oTable.Rows[0]["采购订单主内码"].ToString();
            grdMain.Rows[i].Cells[HPOOrderEntryIDCol].Value = oTable.Rows[0]["采购订单子内码"].ToString();
            grdMain.Rows[i].Cells[HPOOrderBillNoCol].Value = oTable.Rows[0]["采购订单号"].ToString();
            // Recalculates the line as if its quantity had changed.
            Sub_RowCount(i,HQtyCol);
         }

        /// <summary>
        /// On a pick, the name goes to Text and the id to Tag; on cancel Text is cleared, and the
        /// TextChanged handler then sets Tag to "0".
        /// </summary>
        private void cmdHSSID_Click(object sender, EventArgs e)
        {

            DAL.ClsGy_SettleStyle_View ologSettleStyle = new DAL.ClsGy_SettleStyle_View();
            if (ologSettleStyle.RefreshView())
            {
                txtHSSID.Text = ologSettleStyle.oModel.HName;
                txtHSSID.Tag = ologSettleStyle.oModel.HItemID.ToString();
            }
            else
            {
                txtHSSID.Text = "";
            }
        }

        /// <summary>
        /// Emptying the box resets the id so the save sees no selection.
        /// </summary>
        private void txtHSSID_TextChanged(object sender, EventArgs e)
        {
            if (txtHSSID.Text.Trim() == "")
            {
                txtHSSID.Tag = "0";
            }
        }

        

        /// <summary>
        /// Picks a supplier, then loads that supplier's currency and rate; assigning the rate text
        /// fires the recalculation of every line.
        /// </summary>
        private void cmdHSupID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextBySupplier(txtHSupID);

            DAL.ClsGy_Currency_View ologCurrency = new DAL.ClsGy_Currency_View();
            if (ologCurrency.GetInfoBySupplier (ClsPub.isLong (txtHSupID.Tag )))
            {
                txtHCurID.Tag = ologCurrency.omodel.HItemID.ToString();
                txtHCurID.Text = ologCurrency.omodel.HName;
                txtHExRate.Text = ologCurrency.omodel.HExchangeRate.ToString();
                // The rate cannot be typed when the currency is 人民币.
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

        /// <summary>
        /// Any text change runs the shared clear routine on the supplier box.
        /// </summary>
        private void txtHSupID_TextChanged(object sender, EventArgs e)
        {
           BLL.ClsPub_BLL.Sub_ClearText(this.txtHSupID);
        }

        private void cmdHCurID_Click(object sender, EventArgs e)
        {

           // The shared picker fills both the currency box and the rate box.
           BLL.ClsBaseSelect.SetTextByCur(txtHCurID, txtHExRate);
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
        /// When the shared clear routine leaves the currency without an id, the rate becomes "0",
        /// which Sub_AllowSave rejects and which also recalculates the lines.
        /// </summary>
        private void txtHCurID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHCurID);
            if (ClsPub.isLong(this.txtHCurID.Tag) == 0)
            {
                txtHExRate.Text = "0";
            }
        }
              
        /// <summary>
        /// Same picker pattern as settlement style: a pick fills Text and Tag, a cancel empties
        /// Text.
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {

            DAL.ClsGy_Employee_View ologEmployee = new DAL.ClsGy_Employee_View();
            if (ologEmployee.RefreshView())
            {
                txtHEmpID.Text = ologEmployee.oModel.HName;
               txtHEmpID.Tag = ologEmployee.oModel.HItemID.ToString();
            }
            else
            {
                txtHEmpID.Text = "";
            }

        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (txtHEmpID.Text.Trim () == "")
            {
                txtHEmpID.Tag = "0";
            }
            
        }

        /// <summary>
        /// Uses the employee list, as the salesperson picker does, but writes to the manager box.
        /// </summary>
        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Employee_View ologEmployee = new DAL.ClsGy_Employee_View();
            if (ologEmployee.RefreshView())
            {
                txtHManagerID.Text = ologEmployee.oModel.HName;
                txtHManagerID.Tag = ologEmployee.oModel.HItemID.ToString();
            }
            else
            {
                txtHManagerID.Text = "";
            }


        }

        private void txtHMangerID_TextChanged(object sender, EventArgs e)
        {
            if (txtHManagerID.Text.Trim() == "")
            {
                txtHManagerID.Tag = "0";
            }
        }

        /// <summary>
        /// Department picker; the department is required by Sub_AllowSave.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Department_View ologDepartment = new DAL.ClsGy_Department_View();
            if (ologDepartment.RefreshView())
            {
                txtHDeptID.Text = ologDepartment.oModel.HName;
                txtHDeptID.Tag = ologDepartment.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }

        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }
         

        /// <summary>
        /// Runs after redblue has already been flipped. In add or edit state the user confirms:
        /// Cancel flips it back, OK refills the source types for the new flag and starts a blank
        /// new bill, dropping any input. In browse state nothing further happens.
        /// </summary>
        private void Sub_ChangeSourceBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.AddStatus || BillStatus == ClsPub.Enum_BillStatus.EditStatus)
            {
                if (MessageBox.Show("单据尚未保存,确定要更换红蓝字?", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    if (redblue.Checked)
                    {
                        redblue.Checked = false;
                    }
                    else
                    {
                        redblue.Checked = true;
                    }
                }
                else
                {
                    if (redblue.Checked == false)
                    {
                        BLL.ClsPub_BLL.GetBillSource(ModName,redblue.Checked, this.cmbSourceBillType);
                        cmbSourceBillType.SelectedIndex = 0;
                    }
                    else if (redblue.Checked)
                    {
                        BLL.ClsPub_BLL.GetBillSource(ModName,redblue.Checked, this.cmbSourceBillType);
                        this.cmbSourceBillType.SelectedIndex = 0;
                    }
                    else
                    {

                    }
                    Sub_AddBill();
                }
            }
        }

        /// <summary>
        /// The flag is toggled here by hand before asking, so Sub_ChangeSourceBill sees the new
        /// value and can undo it.
        /// </summary>
        private void redblue_Click(object sender, EventArgs e)
        {
            if (redblue.Checked == true)
            {
                redblue.Checked = false;
            }
            else
            {
                redblue.Checked = true;
            }
            Sub_ChangeSourceBill();
        }

        /// <summary>
        /// Opens the hidden-column setup for grdMain under the form name, then applies the stored
        /// settings from the application path.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide oGridView = new BLL.Gy_GridView_Hide();
            oGridView.KeyItem = this.Name;
            oGridView.oGrd = this.grdMain;
            oGridView.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        /// <summary>
        /// The items under 其他 reuse the toolbar actions, so they run the same rights and rule
        /// checks.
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
        /// Purchase style picker, same pattern as the other header pickers.
        /// </summary>
        private void cmdHPSStyleID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_PoStockStyle_View ologPoStockStyle = new DAL.ClsGy_PoStockStyle_View();
            if (ologPoStockStyle.RefreshView())
            {
                txtHPSStyleID.Text = ologPoStockStyle.oModel.HName;
                txtHPSStyleID.Tag = ologPoStockStyle.oModel.HItemID.ToString();
            }
            else
            {
                txtHPSStyleID.Text = "";
            }
        }

        private void txtHPSStyleID_TextChanged(object sender, EventArgs e)
        {
            if (txtHPSStyleID.Text.Trim() == "")
            {
                txtHPSStyleID.Tag = "0";
            }
        }

        /// <summary>
        /// Copying from the menu is the only way into Sub_CopyBill.
        /// </summary>
        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// Any change to the rate, typed or set by a picker, recalculates every line.
        /// </summary>
        private void txtHExRate_TextChanged(object sender, EventArgs e)
        {
            ReCountAllRow();
        }

        /// <summary>
        /// Enter opens a drop-down supplier list at a position SetXY computes from the form, P1,
        /// gbUp and the box.
        /// </summary>
        private void txtHSupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int X = 0;
                int Y = 0;
                BLL.ClsPub_BLL.SetXY(this, P1, gbUp, txtHSupID, ref X, ref Y);
                BLL.ClsBaseDownSelect.SetTextBySupplier(txtHSupID, X, Y);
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

        /// <summary>
        /// The currency drop-down also receives the rate box so it can set the rate.
        /// </summary>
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


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container, which owns timer1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cg_InvoiceBill));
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
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.redblue = new System.Windows.Forms.ToolStripButton();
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
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.隐藏列设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制单据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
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
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.txtHPSStyleID = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmdHPSStyleID = new System.Windows.Forms.Button();
            this.cmdSourceBillNo = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbSourceBillType = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtHExRate = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.dtpHReceiveDate = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.cmdHCurID = new System.Windows.Forms.Button();
            this.cmdHEmpID = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHEmpID = new System.Windows.Forms.TextBox();
            this.txtHDeptID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHInnerBillNo = new System.Windows.Forms.TextBox();
            this.cmdHMangerID = new System.Windows.Forms.Button();
            this.cmdHSSID = new System.Windows.Forms.Button();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHSSID = new System.Windows.Forms.TextBox();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtHManagerID = new System.Windows.Forms.TextBox();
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
            this.txtHHookDate = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.txtHHookMan = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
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
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.txtHSumMoney = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.Tool.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.gbUp.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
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
            this.toolStripSeparator3,
            this.redblue,
            this.toolStripSeparator6,
            this.qt,
            this.toolStripSeparator9,
            this.tc,
            this.toolStripSeparator12,
            this.mrlk,
            this.toolStripSeparator11,
            this.bclk,
            this.toolStripSeparator10});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(991, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // redblue
            // 
            this.redblue.AutoSize = false;
            this.redblue.Image = ((System.Drawing.Image)(resources.GetObject("redblue.Image")));
            this.redblue.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.redblue.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.redblue.ImageTransparentColor = System.Drawing.Color.White;
            this.redblue.Name = "redblue";
            this.redblue.Size = new System.Drawing.Size(35, 47);
            this.redblue.Text = "红字";
            this.redblue.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.redblue.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.redblue.Click += new System.EventHandler(this.redblue_Click);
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
            this.toolStripMenuItem1,
            this.隐藏列设置ToolStripMenuItem,
            this.复制单据ToolStripMenuItem});
            this.qt.Image = ((System.Drawing.Image)(resources.GetObject("qt.Image")));
            this.qt.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qt.ImageTransparentColor = System.Drawing.Color.White;
            this.qt.Name = "qt";
            this.qt.Size = new System.Drawing.Size(42, 47);
            this.qt.Text = "其他";
            this.qt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 反关闭ToolStripMenuItem
            // 
            this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            this.反关闭ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.反关闭ToolStripMenuItem.Text = "反关闭";
            this.反关闭ToolStripMenuItem.Click += new System.EventHandler(this.反关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(127, 6);
            // 
            // 审核ToolStripMenuItem
            // 
            this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            this.审核ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.审核ToolStripMenuItem.Text = "审核";
            this.审核ToolStripMenuItem.Click += new System.EventHandler(this.审核ToolStripMenuItem_Click);
            // 
            // 反审核ToolStripMenuItem
            // 
            this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            this.反审核ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.反审核ToolStripMenuItem.Text = "反审核";
            this.反审核ToolStripMenuItem.Click += new System.EventHandler(this.反审核ToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(127, 6);
            // 
            // 作废ToolStripMenuItem
            // 
            this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            this.作废ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.作废ToolStripMenuItem.Text = "作废";
            this.作废ToolStripMenuItem.Click += new System.EventHandler(this.作废ToolStripMenuItem_Click);
            // 
            // 撤销作废ToolStripMenuItem
            // 
            this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            this.撤销作废ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.撤销作废ToolStripMenuItem.Text = "撤销作废";
            this.撤销作废ToolStripMenuItem.Click += new System.EventHandler(this.撤销作废ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(127, 6);
            // 
            // 隐藏列设置ToolStripMenuItem
            // 
            this.隐藏列设置ToolStripMenuItem.Name = "隐藏列设置ToolStripMenuItem";
            this.隐藏列设置ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.隐藏列设置ToolStripMenuItem.Text = "隐藏列设置";
            this.隐藏列设置ToolStripMenuItem.Click += new System.EventHandler(this.隐藏列设置ToolStripMenuItem_Click);
            // 
            // 复制单据ToolStripMenuItem
            // 
            this.复制单据ToolStripMenuItem.Name = "复制单据ToolStripMenuItem";
            this.复制单据ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.复制单据ToolStripMenuItem.Text = "复制单据";
            this.复制单据ToolStripMenuItem.Click += new System.EventHandler(this.复制单据ToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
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
            this.mrlk.Size = new System.Drawing.Size(57, 47);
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
            this.bclk.Size = new System.Drawing.Size(57, 47);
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
            this.lblCaption.Size = new System.Drawing.Size(911, 24);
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
            this.txtHCurID.Location = new System.Drawing.Point(90, 71);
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
            this.label4.Location = new System.Drawing.Point(31, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "币    别";
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.txtHSumMoney);
            this.P1.Controls.Add(this.label28);
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Controls.Add(this.txtHExplanation);
            this.P1.Controls.Add(this.label18);
            this.P1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(911, 240);
            this.P1.TabIndex = 31;
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(313, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(68, 30);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = System.Drawing.Color.Transparent;
            this.gbUp.Controls.Add(this.txtHPSStyleID);
            this.gbUp.Controls.Add(this.label24);
            this.gbUp.Controls.Add(this.cmdHPSStyleID);
            this.gbUp.Controls.Add(this.cmdSourceBillNo);
            this.gbUp.Controls.Add(this.textBox2);
            this.gbUp.Controls.Add(this.label6);
            this.gbUp.Controls.Add(this.cmbSourceBillType);
            this.gbUp.Controls.Add(this.label22);
            this.gbUp.Controls.Add(this.txtHExRate);
            this.gbUp.Controls.Add(this.label12);
            this.gbUp.Controls.Add(this.dtpHReceiveDate);
            this.gbUp.Controls.Add(this.label7);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.cmdHCurID);
            this.gbUp.Controls.Add(this.cmdHEmpID);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.txtHEmpID);
            this.gbUp.Controls.Add(this.txtHDeptID);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.txtHInnerBillNo);
            this.gbUp.Controls.Add(this.cmdHMangerID);
            this.gbUp.Controls.Add(this.cmdHSSID);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHSSID);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.txtHManagerID);
            this.gbUp.Controls.Add(this.label16);
            this.gbUp.Controls.Add(this.cmdHSupID);
            this.gbUp.Controls.Add(this.txtHSupID);
            this.gbUp.Controls.Add(this.label14);
            this.gbUp.Controls.Add(this.label10);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHCurID);
            this.gbUp.Location = new System.Drawing.Point(6, 27);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(900, 208);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // txtHPSStyleID
            // 
            this.txtHPSStyleID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHPSStyleID.Location = new System.Drawing.Point(665, 98);
            this.txtHPSStyleID.Name = "txtHPSStyleID";
            this.txtHPSStyleID.Size = new System.Drawing.Size(166, 21);
            this.txtHPSStyleID.TabIndex = 108;
            this.txtHPSStyleID.Tag = "0";
            this.txtHPSStyleID.TextChanged += new System.EventHandler(this.txtHPSStyleID_TextChanged);
            this.txtHPSStyleID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHPSStyleID_KeyDown);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(598, 98);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 107;
            this.label24.Text = "采购方式";
            // 
            // cmdHPSStyleID
            // 
            this.cmdHPSStyleID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHPSStyleID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHPSStyleID.Image")));
            this.cmdHPSStyleID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHPSStyleID.Location = new System.Drawing.Point(831, 98);
            this.cmdHPSStyleID.Name = "cmdHPSStyleID";
            this.cmdHPSStyleID.Size = new System.Drawing.Size(22, 22);
            this.cmdHPSStyleID.TabIndex = 106;
            this.cmdHPSStyleID.UseVisualStyleBackColor = false;
            this.cmdHPSStyleID.Click += new System.EventHandler(this.cmdHPSStyleID_Click);
            // 
            // cmdSourceBillNo
            // 
            this.cmdSourceBillNo.Image = ((System.Drawing.Image)(resources.GetObject("cmdSourceBillNo.Image")));
            this.cmdSourceBillNo.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdSourceBillNo.Location = new System.Drawing.Point(542, 123);
            this.cmdSourceBillNo.Name = "cmdSourceBillNo";
            this.cmdSourceBillNo.Size = new System.Drawing.Size(22, 22);
            this.cmdSourceBillNo.TabIndex = 105;
            this.cmdSourceBillNo.UseVisualStyleBackColor = true;
            this.cmdSourceBillNo.Click += new System.EventHandler(this.cmdSourceBillNo_Click);
            // 
            // textBox2
            // 
            this.textBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox2.Location = new System.Drawing.Point(375, 123);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(166, 21);
            this.textBox2.TabIndex = 104;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(316, 123);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 103;
            this.label6.Text = "选 单 号";
            // 
            // cmbSourceBillType
            // 
            this.cmbSourceBillType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceBillType.FormattingEnabled = true;
            this.cmbSourceBillType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmbSourceBillType.Items.AddRange(new object[] {
            "采购入库单",
            "手工录入"});
            this.cmbSourceBillType.Location = new System.Drawing.Point(90, 123);
            this.cmbSourceBillType.Name = "cmbSourceBillType";
            this.cmbSourceBillType.Size = new System.Drawing.Size(187, 20);
            this.cmbSourceBillType.TabIndex = 102;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(31, 123);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 101;
            this.label22.Text = "源单类型";
            // 
            // txtHExRate
            // 
            this.txtHExRate.BackColor = System.Drawing.Color.Beige;
            this.txtHExRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExRate.Location = new System.Drawing.Point(375, 71);
            this.txtHExRate.Name = "txtHExRate";
            this.txtHExRate.Size = new System.Drawing.Size(188, 21);
            this.txtHExRate.TabIndex = 100;
            this.txtHExRate.TextChanged += new System.EventHandler(this.txtHExRate_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(316, 71);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 99;
            this.label12.Text = "汇    率";
            // 
            // dtpHReceiveDate
            // 
            this.dtpHReceiveDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHReceiveDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHReceiveDate.Location = new System.Drawing.Point(665, 123);
            this.dtpHReceiveDate.Name = "dtpHReceiveDate";
            this.dtpHReceiveDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHReceiveDate.TabIndex = 98;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(598, 123);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 97;
            this.label7.Text = "付款日期";
            // 
            // cmdHCurID
            // 
            this.cmdHCurID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHCurID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHCurID.Image")));
            this.cmdHCurID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHCurID.Location = new System.Drawing.Point(256, 71);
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
            this.cmdHEmpID.Location = new System.Drawing.Point(831, 71);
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
            this.label1.Location = new System.Drawing.Point(598, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 86;
            this.label1.Text = "业 务 员";
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHEmpID.Location = new System.Drawing.Point(665, 71);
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
            this.txtHDeptID.Location = new System.Drawing.Point(375, 98);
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
            this.label3.Location = new System.Drawing.Point(316, 98);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 84;
            this.label3.Text = "部    门";
            // 
            // txtHInnerBillNo
            // 
            this.txtHInnerBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHInnerBillNo.Location = new System.Drawing.Point(665, 20);
            this.txtHInnerBillNo.Name = "txtHInnerBillNo";
            this.txtHInnerBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHInnerBillNo.TabIndex = 80;
            // 
            // cmdHMangerID
            // 
            this.cmdHMangerID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHMangerID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHMangerID.Image")));
            this.cmdHMangerID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHMangerID.Location = new System.Drawing.Point(256, 98);
            this.cmdHMangerID.Name = "cmdHMangerID";
            this.cmdHMangerID.Size = new System.Drawing.Size(22, 22);
            this.cmdHMangerID.TabIndex = 79;
            this.cmdHMangerID.UseVisualStyleBackColor = false;
            this.cmdHMangerID.Click += new System.EventHandler(this.cmdHMangerID_Click);
            // 
            // cmdHSSID
            // 
            this.cmdHSSID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHSSID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHSSID.Image")));
            this.cmdHSSID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHSSID.Location = new System.Drawing.Point(256, 45);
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
            this.cmdHDeptID.Location = new System.Drawing.Point(541, 98);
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
            this.label5.Location = new System.Drawing.Point(31, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "结算方式";
            // 
            // txtHSSID
            // 
            this.txtHSSID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSSID.Location = new System.Drawing.Point(90, 45);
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
            this.txtHRemark.Location = new System.Drawing.Point(90, 151);
            this.txtHRemark.Multiline = true;
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(763, 53);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(31, 151);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // txtHManagerID
            // 
            this.txtHManagerID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHManagerID.Location = new System.Drawing.Point(90, 98);
            this.txtHManagerID.Name = "txtHManagerID";
            this.txtHManagerID.Size = new System.Drawing.Size(166, 21);
            this.txtHManagerID.TabIndex = 44;
            this.txtHManagerID.Tag = "0";
            this.txtHManagerID.TextChanged += new System.EventHandler(this.txtHMangerID_TextChanged);
            this.txtHManagerID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHManagerID_KeyDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(31, 98);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 43;
            this.label16.Text = "主    管";
            // 
            // cmdHSupID
            // 
            this.cmdHSupID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHSupID.Image")));
            this.cmdHSupID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHSupID.Location = new System.Drawing.Point(831, 45);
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
            this.txtHSupID.Location = new System.Drawing.Point(375, 45);
            this.txtHSupID.Name = "txtHSupID";
            this.txtHSupID.Size = new System.Drawing.Size(456, 21);
            this.txtHSupID.TabIndex = 41;
            this.txtHSupID.TextChanged += new System.EventHandler(this.txtHSupID_TextChanged);
            this.txtHSupID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHSupID_KeyDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(316, 45);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 40;
            this.label14.Text = "供 应 商";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(598, 20);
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
            this.label9.Location = new System.Drawing.Point(316, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            // 
            // txtHExplanation
            // 
            this.txtHExplanation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExplanation.Location = new System.Drawing.Point(687, 3);
            this.txtHExplanation.Name = "txtHExplanation";
            this.txtHExplanation.Size = new System.Drawing.Size(188, 21);
            this.txtHExplanation.TabIndex = 95;
            this.txtHExplanation.Visible = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(627, 7);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 94;
            this.label18.Text = "摘    要";
            this.label18.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Lavender;
            this.panel2.Controls.Add(this.txtHHookDate);
            this.panel2.Controls.Add(this.label26);
            this.panel2.Controls.Add(this.txtHHookMan);
            this.panel2.Controls.Add(this.label29);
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
            this.panel2.Location = new System.Drawing.Point(41, 675);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(911, 67);
            this.panel2.TabIndex = 32;
            // 
            // txtHHookDate
            // 
            this.txtHHookDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHHookDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHHookDate.Location = new System.Drawing.Point(795, 47);
            this.txtHHookDate.Name = "txtHHookDate";
            this.txtHHookDate.Size = new System.Drawing.Size(80, 15);
            this.txtHHookDate.TabIndex = 23;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label26.Location = new System.Drawing.Point(736, 50);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 12);
            this.label26.TabIndex = 22;
            this.label26.Text = "勾稽日期";
            // 
            // txtHHookMan
            // 
            this.txtHHookMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHHookMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHHookMan.Location = new System.Drawing.Point(795, 12);
            this.txtHHookMan.Name = "txtHHookMan";
            this.txtHHookMan.Size = new System.Drawing.Size(80, 15);
            this.txtHHookMan.TabIndex = 21;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label29.Location = new System.Drawing.Point(736, 12);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(41, 12);
            this.label29.TabIndex = 20;
            this.label29.Text = "勾稽人";
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new System.Drawing.Point(650, 47);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new System.Drawing.Size(80, 15);
            this.txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new System.Drawing.Point(591, 50);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new System.Drawing.Point(650, 12);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new System.Drawing.Size(80, 15);
            this.txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label27.Location = new System.Drawing.Point(591, 12);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDateDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new System.Drawing.Point(505, 48);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new System.Drawing.Size(80, 15);
            this.txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label23.Location = new System.Drawing.Point(446, 48);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDater.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new System.Drawing.Point(505, 13);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new System.Drawing.Size(80, 15);
            this.txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label21.Location = new System.Drawing.Point(446, 13);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new System.Drawing.Point(361, 47);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new System.Drawing.Size(80, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new System.Drawing.Point(302, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new System.Drawing.Point(360, 13);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new System.Drawing.Size(80, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Location = new System.Drawing.Point(302, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCheckDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new System.Drawing.Point(216, 47);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new System.Drawing.Size(80, 15);
            this.txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(157, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = System.Drawing.Color.Transparent;
            this.txtHChecker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new System.Drawing.Point(216, 13);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new System.Drawing.Size(80, 15);
            this.txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Location = new System.Drawing.Point(157, 16);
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
            this.txtHMakeDate.Size = new System.Drawing.Size(80, 15);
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
            this.txtHMaker.Size = new System.Drawing.Size(80, 15);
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
            this.panel3.Location = new System.Drawing.Point(952, 50);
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
            this.grdMain.Location = new System.Drawing.Point(41, 290);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(911, 366);
            this.grdMain.TabIndex = 44;
            this.grdMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdMain_Scroll);
            this.grdMain.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellLeave);
            this.grdMain.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowHeadersWidthChanged += new System.EventHandler(this.grdMain_RowHeadersWidthChanged);
            this.grdMain.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdMain_EditingControlShowing);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(41, 656);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(911, 19);
            this.grdSum.TabIndex = 45;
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
            // txtHSumMoney
            // 
            this.txtHSumMoney.BackColor = System.Drawing.Color.Beige;
            this.txtHSumMoney.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSumMoney.Location = new System.Drawing.Point(74, 12);
            this.txtHSumMoney.Name = "txtHSumMoney";
            this.txtHSumMoney.Size = new System.Drawing.Size(188, 21);
            this.txtHSumMoney.TabIndex = 104;
            this.txtHSumMoney.Visible = false;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(7, 12);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(53, 12);
            this.label28.TabIndex = 103;
            this.label28.Text = "单据金额";
            this.label28.Visible = false;
            // 
            // Cg_InvoiceBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(991, 742);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = ModRightName;
            this.Text = "采购发票编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Cg_InvoiceBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Cg_InvoiceBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Cg_InvoiceBill_FormClosing);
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
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


    }
}
