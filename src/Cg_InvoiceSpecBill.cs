/*
 * Edits one purchase special invoice at a time: header fields in gbUp, detail lines in grdMain
 * with a totals strip in grdSum, and a read-only panel showing who made, checked, closed, voided
 * or updated the bill. BillOld holds the bill read from the database. Navigation, check, close and
 * void all act on its HInterID. BillNew is rebuilt from the controls on each save. BillStatus
 * (browsed, add or edit) is set first and Sub_OperStatus then enables the toolbar and locks or
 * unlocks the controls to match. Red invoices are stored with negative quantities and amounts but
 * shown positive, so signs are flipped on load and on save. Each lookup text box keeps the display
 * name in Text and the record id in Tag.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
namespace DravaVel
{
    public partial class Cg_InvoiceSpecBill : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to true after saves, after deletes whether they succeed or fail, and after check,
        /// close and void operations. This form only writes it. It is public so other code can read
        /// it.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// Drives Sub_OperStatus. It also picks AddBill or ModifyBill in Sub_SaveBill. Its value
        /// when timer1 first fires decides whether the form opens by showing BillOld or by starting
        /// a new bill.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        /// <summary>
        /// True in add and edit mode and false when browsing. Sub_GridKey and grdMain_CellLeave
        /// return at once when it is false, and it is passed to AllowEdit on every cell edit.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// The text box the grid is editing with at the moment. Its KeyDown is hooked in
        /// EditingControlShowing and unhooked in CellEndEdit, so F7 lookups see the control of the
        /// active cell only.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Replaced by Sub_SetReport each time a preview or print is confirmed, so handlers never
        /// pile up on an old report object.
        /// </summary>
        private gregn6Lib.GridppReport Report;

        /// <summary>
        /// Rebuilt from the controls on each save. Sub_AddBill also replaces it, and its BillType
        /// feeds CreateBillCode when a new bill number is generated.
        /// </summary>
        public DAL.ClsCg_InvoiceSpecBill BillNew = new DAL.ClsCg_InvoiceSpecBill();
        /// <summary>
        /// The bill on screen. Sub_First and Sub_Last replace it before loading. Sub_Prev and
        /// Sub_Next move it relative to the number in txtHBillNo. After Sub_AddBill it is an empty
        /// object whose HInterID is 0.
        /// </summary>
        public DAL.ClsCg_InvoiceSpecBill BillOld = new DAL.ClsCg_InvoiceSpecBill();
        /// <summary>
        /// Couples grdMain with grdSum for totals, serial numbers and add or delete row. It is
        /// wired in the Load handler. Its Changelock is held during bulk fills so totals are
        /// recomputed once at the end.
        /// </summary>
        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();

        #region 窗体列号
        /// <summary>
        /// Column indices into grdMain. initGrid sets ColumnCount to 38, which covers 0 through
        /// HEntryIDCol at 37. A new column needs both a constant here and a larger count there.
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
        public const short HTaxPriceCol = 15;
        public const short HTaxRateCol = 16;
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

        #region 窗体常量
        /// <summary>
        /// Used as the HBillType filter in the header query in Sub_ShowBill, as the bill name given
        /// to the template chooser, and as the module key for GetBillSource.
        /// </summary>
        public const string ModName = "1108";
        public const string ModCaption = "采购专用发票";
        public const string ModRightName = "Cg_InvoiceSpecBill";
        /// <summary>
        /// These right names go to Security_Log before the matching action. Close and cancel-close
        /// share the Close right. Delete, void and unvoid share the Delete right. Check and uncheck
        /// share the Check right.
        /// </summary>
        public const string ModRightNameEdit = "Cg_InvoiceSpecBill_Edit";//修改
        public const string ModRightNameCheck = "Cg_InvoiceSpecBill_Check";//审核
        public const string ModRightNameClose = "Cg_InvoiceSpecBill_Close";//关闭
        public const string ModRightNameDelete = "Cg_InvoiceSpecBill_Delete";//作废
        public const string ModRightNameMoney = "Cg_InvoiceSpecBill_Money";//金额权限
        public const string ModRightNameQty = "Cg_InvoiceSpecBill_Qty";//数量权限
        #endregion

        /// <summary>
        /// Builds the controls only. Loading a bill waits for timer1, which the designer starts
        /// enabled.
        /// </summary>
        public Cg_InvoiceSpecBill()
        {
            InitializeComponent();
        }

        #region 单据初始状态
        /// <summary>
        /// Empties the header through the shared helper and resets every status label except the
        /// hook ones, making the current user the maker. It then rebuilds grdMain through initGrid,
        /// which also recolours it for the current red or blue flag.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            this.txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
            initGrid();
        }
        #endregion

        #region 编辑单据
        /// <summary>
        /// Reloads the bill before testing, so the rules judge the stored state rather than what
        /// the screen last showed. The first failing rule shows a message and leaves the mode
        /// unchanged. On success it switches to bsEdit, unlocks the controls and records the
        /// current user as updater. The bill number stays disabled so an edit cannot renumber the
        /// bill.
        /// </summary>
        private void Sub_EditBill()
        {
            string sMess = "";
            // A failed reload (for example, the bill was deleted elsewhere) stops the edit here.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sMess))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            else if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            else if (BillOld.omodel.HBillStatus > 1)
            {
                // Any HBillStatus above 1 blocks editing, even when the bill is unchecked.
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            else if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sMess))
            {
                MessageBox.Show(sMess + "，不允许修改", "提示");
                return;
            }
            else
            {
                BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsEdit;
                this.Sub_OperStatus();
                this.txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
                this.txtHBillNo.Enabled = false;
            }
        }

        #endregion

        #region 删除单据

        /// <summary>
        /// Checks the Delete right first, then runs the same reload and rule chain as Sub_EditBill,
        /// then asks for confirmation. After a successful delete it looks for a neighbouring bill
        /// to show: next first, then previous, then an empty form.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(Cg_InvoiceSpecBill.ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            { return; }
            string sMess = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sMess))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            else if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            else if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }
            else if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sMess))
            {
                MessageBox.Show(sMess + "，不允许删除", "提示");
                return;
            }

            else if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The DAL reports its reason through the shared sExeReturnInfo string, which the
                // failure message shows.
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                {
                    this.BillChange = true;
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    this.BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // A fresh object has HInterID 0. That zero is how the two checks below tell
                    // whether Sub_Next or Sub_Prev found a bill.
                    BillOld = new DAL.ClsCg_InvoiceSpecBill();
                    // txtHBillNo still holds the deleted bill's number, and that number is the
                    // reference point for finding the next bill.
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }

                    // Whatever was found, the form ends in browse mode with the buttons refreshed.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowsed;
                    this.Sub_OperStatus();
                }

            }
        }

        #endregion

        #region 保存表格宽
        /// <summary>
        /// Stores grdMain column widths under the form's Name. The same key is used by
        /// DefaultGridView, initGridFst and the FormClosing save.
        /// </summary>
        private void bclk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }
        /// <summary>
        /// Row add and delete go through oSumGrid so the totals strip and serial column stay in
        /// step with grdMain. The toolbar enables these buttons only in add and edit mode.
        /// </summary>
        private void AddRow_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }
        private void DelRow_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }
        #endregion

        #region 默认宽度
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }
        #endregion

        #region 放弃单据
        /// <summary>
        /// Only acts in add or edit mode. After confirmation it does not return to the bill being
        /// edited. Sub_First loads the first stored bill, or starts a new bill when none exists,
        /// and unsaved input is lost either way.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if ((this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd) || (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit))
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    this.Sub_First();
                }
            }
        }

        #endregion

        #region 窗体显示设计
        /// <summary>
        /// Draws a one-pixel gray underline below each of the ten maker, checker, closer, voider
        /// and updater labels in panel2. These are drawn on panel2's graphics each time the form
        /// repaints.
        /// </summary>
        private void Cg_InvoiceSpecBill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
        }
        private void Sub_ControlLocation()
        {
        }
        #endregion

        #region 窗体初始设置
        /// <summary>
        /// 窗体初始化赋值
        /// </summary>
        private void Cg_InvoiceSpecBill_Load(object sender, System.EventArgs e)
        {
            // Tells oSumGrid which column holds serial numbers and which grids to keep in step. No
            // bill is shown here. That happens on the first timer tick.
            this.oSumGrid.NoCol = HSnoCol;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }
        #endregion

        #region 单据导航栏
        /// <summary>
        /// Starts from a fresh BillOld. When there are no stored bills at all, the form drops into
        /// add mode with a new number instead of staying empty.
        /// </summary>
        private void Sub_First()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowsed;
            BillOld = new DAL.ClsCg_InvoiceSpecBill();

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
        /// Keeps the current BillOld and asks for the bill before the number in txtHBillNo.
        /// BillStatus is set to browsed before the lookup, and when there is no earlier bill the
        /// screen is left as it was.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowsed;

            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();

            }

        }
        /// <summary>
        /// Mirrors Sub_Prev in the other direction, using the bill number on screen as the
        /// reference.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowsed;
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }

        }
        /// <summary>
        /// Unlike Sub_First, finding no bill does not start a new one. The screen keeps its old
        /// contents while BillOld is already empty.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowsed;
            BillOld = new DAL.ClsCg_InvoiceSpecBill();

            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region 审核单据
        /// <summary>
        /// Right check, then the shared rule check, then the DAL call. A success reloads through
        /// Sub_ShowBill, which also refreshes the checked stamp and the button states.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(Cg_InvoiceSpecBill.ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            { return; }

            string sMess = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sMess) == false)
            {
                MessageBox.Show(sMess + "，不允许审核", "提示");
            }
            else if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion
        #region 反审核单据
        /// <summary>
        /// Uses the Check right, like Sub_CheckBill. Besides the shared rule, a nonzero
        /// HCheckStatus blocks the undo.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!Pub_Class.ClsPub.Security_Log(Cg_InvoiceSpecBill.ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            { return; }
            string sMess = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sMess) == false)
            {
                MessageBox.Show(sMess + "，不允许反审核", "提示");
            }
            else if (BillOld.omodel.HCheckStatus != 0)
            {
                MessageBox.Show("单据已经核销，不允许反审核!", "提示");
            }
            else if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 关闭单据
        /// <summary>
        /// Same pattern as checking, under the Close right. Reloading afterwards makes
        /// Sub_OperStatus show the closed stamp once the close-man label is filled.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(Cg_InvoiceSpecBill.ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            { return; }
            string sMess = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sMess) == false)
            {
                MessageBox.Show(sMess + "，不允许关闭", "提示");
            }
            else if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion
        #region 取消关闭
        /// <summary>
        /// Reopens a closed bill under the Close right and reloads it on success.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!Pub_Class.ClsPub.Security_Log(Cg_InvoiceSpecBill.ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            { return; }
            string sMess = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sMess) == false)
            {
                MessageBox.Show(sMess + "，不允许恢复", "提示");
            }
            else if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 作废单据
        /// <summary>
        /// Voids the bill under the Delete right. After the reload, the void-man label is filled,
        /// and that makes Sub_OperStatus lock every editing button.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(Cg_InvoiceSpecBill.ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            { return; }
            string sMess = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sMess) == false)
            {
                MessageBox.Show(sMess + "，不允许作废", "提示");
            }
            else if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion
        #region 取消作废
        /// <summary>
        /// Reverses a void under the Delete right and reloads the bill to refresh the stamp and
        /// buttons.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(Cg_InvoiceSpecBill.ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            { return; }
            string sMess = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sMess) == false)
            {
                MessageBox.Show(sMess + "，不允许恢复正常", "提示");
            }
            else if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion
        #region 单据工具条
        /// <summary>
        /// Unchecks the red flag first, so a new bill always starts blue. Sub_AddBill's grid
        /// rebuild then picks the blue colouring and the blue source-bill list.
        /// </summary>
        private void xz_Click(object sender, System.EventArgs e)
        {
            this.redblue.Checked = false;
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
        /// <summary>
        /// Closing runs the FormClosing handler, which saves column widths.
        /// </summary>
        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 单据状态切换
        /// <summary>
        /// Enables or disables the whole header group at once and colours the grid for the mode.
        /// Whether cells can be edited is decided separately through grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = Pub_Class.ClsPub.EditColor;
            }
            else
            {
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = Pub_Class.ClsPub.ViewColor;
            }
        }
        #endregion
        #region 复制单据
        /// <summary>
        /// Keeps every header and grid value on screen but switches to add mode with a freshly
        /// generated number. The status labels are reset so the copy starts as a new, unchecked
        /// bill by the current user.
        /// </summary>
        private void Sub_CopyBill()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsAdd;
            this.Sub_OperStatus();
            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, false);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            this.txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
            // Clears columns HPOOrderEntryIDCol to HCloseTypeCol on every row: the purchase and sales order links,
            // source bill links, linked quantity and money, and row close data, so the copy is not
            // tied to the original's sources.
            DBUtility.Xt_BaseBillFun.SetDataGrid(this.grdMain, 0, HPOOrderEntryIDCol, grdMain.Rows.Count - 1, HCloseTypeCol, "");
        }
        private void fz_Click(object sender, System.EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// Runs once: it disables itself first, so the load below happens a single time after the
        /// form is up. Because BillStatus and BillOld are public, whatever they hold at this moment
        /// decides between showing an existing bill and starting a new one.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            this.timer1.Enabled = false;
            Sub_ControlLocation();
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsBrowsed)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            }
        }

        #endregion
        /// <summary>
        /// Column widths are saved on every close, including closes through the window frame rather
        /// than the exit button.
        /// </summary>
        private void Cg_InvoiceSpecBill_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsAdd;
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        #region 新增单据
        /// <summary>
        /// 新增单据
        /// </summary>
        private void Sub_AddBill()
        {
            // Both bill objects are replaced so that BillOld's HInterID is 0 during the new bill.
            // The order matters: the status is set and the header unlocked first, Sub_ClearBill
            // then wipes the controls and rebuilds the grid, and only after that is the bill
            // number written. Writing the number earlier would let the clear erase it.
            this.BillNew = new DAL.ClsCg_InvoiceSpecBill();
            this.BillOld = new DAL.ClsCg_InvoiceSpecBill();
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsAdd;
            this.Sub_OperStatus();
            this.Sub_ClearBill();
            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, false);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }
        #endregion

        #region 显示单据
        /// <summary>
        /// Loads BillOld by its id and paints it on screen. Names for the header lookups come from
        /// the h_v_Cg_InvoiceBillHead view, while ids come from the model. Rows are then written
        /// into grdMain with sign correction for red bills, the totals are recomputed once, and the
        /// buttons are set for the current BillStatus.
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
            // Short alias for the loaded header model used throughout the rest of the method.
            Model.ClsCg_InvoiceSpecBillMain oMain = BillOld.omodel;
            // The flag goes first: initGrid (through Sub_ClearBill) colours the grid and fills the
            // source types from it.
            redblue.Checked = oMain.HRedBlueFlag;
            // Clears the header and rebuilds grdMain empty before any value is written, so rows
            // from the previously shown bill cannot remain.
            Sub_ClearBill();
            // The query reads the first row of the view for this id and this module's bill type,
            // giving the display names for the header lookups.
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            DataSet ds = oCn.RunProcReturn("select * from h_v_Cg_InvoiceBillHead where hmainid=@id and HBillType=@type", "h_v_Cg_InvoiceBillHead", ref sReturnInfo, oCn.Par("@id", oMain.HInterID), oCn.Par("@type", ModName));
            DataRow oRow = ds.Tables[0].Rows[0];
            //表头：先 Text 后 Tag（TextChanged 会清 Tag）
            txtHBillNo.Text = oMain.HBillNo;
            dtpHDate.Value = oMain.HDate;
            dtpHReceiveDate.Value = oMain.HReceiveDate;
            txtHRemark.Text = oMain.HRemark;
            txtHExplanation.Text = oMain.HExplanation;
            txtHInnerBillNo.Text = oMain.HInnerBillNo;
            // Display names come from the view, while the ids stored in Tag come from the model.
            txtHSupID.Text = Pub_Class.ClsPub.isStrNull(oRow["供应商"]);
            txtHSupID.Tag = oMain.HSupID.ToString();
            txtHDeptID.Text = Pub_Class.ClsPub.isStrNull(oRow["部门"]);
            txtHDeptID.Tag = oMain.HDeptID.ToString();
            txtHEmpID.Text = Pub_Class.ClsPub.isStrNull(oRow["业务员"]);
            txtHEmpID.Tag = oMain.HEmpID.ToString();
            txtHManagerID.Text = Pub_Class.ClsPub.isStrNull(oRow["主管"]);
            txtHManagerID.Tag = oMain.HManagerID.ToString();
            txtHSSID.Text = Pub_Class.ClsPub.isStrNull(oRow["结算方式"]);
            txtHSSID.Tag = oMain.HSSID.ToString();
            txtHPSStyleID.Text = Pub_Class.ClsPub.isStrNull(oRow["采购方式"]);
            txtHPSStyleID.Tag = oMain.HPSStyleID.ToString();
            // Currency before the rate: a currency without id sets the rate to "0".
            txtHCurID.Text = Pub_Class.ClsPub.isStrNull(oRow["币别"]);
            txtHCurID.Tag = oMain.HCurID.ToString();
            txtHExRate.Text = oMain.HExRate.ToString();
            // The rate box is locked when the currency name is exactly 人民币, the same rule the
            // currency selectors apply.
            txtHExRate.ReadOnly = txtHCurID.Text.Trim() == "人民币";
            // A red bill stores its total negative, so it is negated for display. A stored -1200
            // shows as 1200.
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
            // One material lookup and one unit lookup per detail line turn stored ids into codes
            // and names. Failed lookups leave those cells blank.
            DAL.ClsGy_Material_View oMater = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Unit_View oUnit = new DAL.ClsGy_Unit_View();
            // Held true while rows are written, then released so SetSumGrid recomputes totals once
            // rather than once per cell.
            oSumGrid.Changelock = true;
            int i = 0;
            foreach (Model.ClsCg_InvoiceSpecBillSub oSub in BillOld.DetailColl)
            {
                // Keeps at least nine blank rows below the line being filled. With 20 rows and i =
                // 11, 11 > 10 adds a 21st row. Row 11 is filled and rows 12 to 20 stay free.
                if (i > grdMain.Rows.Count - 10)
                {
                    grdMain.Rows.Add();
                }
                DataGridViewCellCollection oCells = grdMain.Rows[i].Cells;
                oCells[HMaterIDCol].Value = oSub.HMaterID.ToString();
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
                // Quantities and the five amount columns get the sign. Prices, rates and relation
                // figures are shown as stored.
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
                // Relation quantity and money are written unsigned for both colours.
                oCells[HRelationQtyCol].Value = oSub.HRelationQty;
                oCells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                oCells[HCloseManCol].Value = oSub.HCloseMan;
                oCells[HEntryCloseDateCol].Value = oSub.HEntryCloseDate;
                oCells[HCloseTypeCol].Value = oSub.HCloseType;
                // The stored entry id goes to the hidden HEntryIDCol. Sub_SaveBill renumbers
                // entries from grid positions instead of reading this column back.
                oCells[HEntryIDCol].Value = oSub.HEntryID.ToString();
                i++;
            }
            // Releases the lock before the single recompute of the totals strip.
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // The bill number stays read-only while browsing. Sub_AddBill and Sub_CopyBill are the
            // only places that enable it.
            txtHBillNo.Enabled = false;
            Sub_OperStatus();
        }
        #endregion

        #region 单据状态
        /// <summary>
        /// 设置单据状态
        /// </summary>
        public void Sub_OperStatus()
        {

            // Only the three listed statuses change anything. Any other value leaves the controls
            // as they were.
            switch (BillStatus)
            {
                // Browse mode turns on navigation, add, edit and delete and turns off row editing,
                // save and abandon. Three cases follow. An unchecked bill can be checked. A
                // checked bill that is not closed can be unchecked and gets the Checked stamp.
                // Anything else gets the Closed stamp with check and uncheck both off. A void
                // marker then overrides all of them. Each stamp is loaded from AppPath/Pic through
                // Image.FromFile, which throws if the file is absent.
                case Pub_Class.ClsPub.Enum_BillStatus.bsBrowsed:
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

                    this.redblue.Enabled = false;
                    // The empty checker label is the only sign of an unchecked bill here, so the
                    // labels must be filled before this runs. Sub_ShowBill fills them first.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;

                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                    else if ((txtHCloseMan.Text.Trim() == "") && (txtHChecker.Text.Trim() != ""))
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = true;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;

                        this.pic1.Visible = true;
                        this.pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;

                        this.pic1.Visible = true;
                        this.pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");
                    }
                    // Applied after the three-way choice so a voided bill is locked whatever its
                    // check or close state, and its Deleted stamp replaces the other stamps.
                    if (txtHDeleteMan.Text.Trim() != "")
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
                        this.pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    // Browse mode locks the header and marks the grid read-only through grdStatus.
                    this.Sub_LrtextStatus(false);
                    this.grdStatus = false;
                    break;

                // Add mode inverts browse mode. Editing, saving and abandoning are on, while
                // navigation, check and the edit and delete buttons are off. The stamp is hidden
                // because the bill has no state yet.
                case Pub_Class.ClsPub.Enum_BillStatus.bsAdd:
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
                    this.redblue.Enabled = true;//单据状态为新增的时候才允许红蓝切换。
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;

                // Identical to add mode, including the red toggle. Toggling red during an edit
                // goes through Sub_ChangeSourceBill, which starts a new bill after confirmation.
                case Pub_Class.ClsPub.Enum_BillStatus.bsEdit:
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
                    this.redblue.Enabled = true;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
            }
        }
        #endregion

        #region 保存单据

        /// <summary>
        /// Tests run in a fixed order and the first failure focuses its field and returns false. A
        /// lookup Tag that reads as 0 counts as not chosen, which is what the TextChanged handlers
        /// set when a box is cleared. The rate must parse above 0, so the "0" written for a
        /// currency without an id fails here.
        /// </summary>
        private bool Sub_AllowSave()
        {
            if (Pub_Class.ClsPub.isLong(txtHSupID.Tag) == 0)
            {
                MessageBox.Show("供应商没有选择！", "提示");
                txtHSupID.Focus();
                return false;
            }

            if (Pub_Class.ClsPub.isLong(txtHCurID.Tag) == 0)
            {
                MessageBox.Show("币别没有选择！", "提示");
                txtHCurID.Focus();
                return false;
            }

            if (Pub_Class.ClsPub.isSingle(txtHExRate.Text) <= 0)
            {
                MessageBox.Show("汇率必须大于0！", "提示");
                txtHExRate.Focus();
                return false;
            }


            if (Pub_Class.ClsPub.isLong(this.txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                txtHDeptID.Focus();
                return false;
            }

            if (Pub_Class.ClsPub.isStrNull(txtHBillNo.Text) == "")
            {
                MessageBox.Show("单据号不能为空！", "提示");
                this.txtHBillNo.Focus();
                return false;
            }
            // Besides the trimmed number, the duplicate check receives the current status and
            // BillOld's id.
            if (this.BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, this.BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            // A bill needs at least one row that is not empty, meaning one with a material id.
            bool bHaveDetailLine = false;
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                if (this.IsNullRow(i) == false)
                {
                    bHaveDetailLine = true;
                    break;
                }
            }
            if (bHaveDetailLine == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Validates first, then builds BillNew from the header controls and every grid row that
        /// has a material id, then adds or modifies through the DAL. Any row failure returns before
        /// the DAL call, so nothing is written. After success BillOld is pointed at the saved id
        /// and reloaded, which puts the stored values and the browse buttons on screen.
        /// </summary>
        private bool Sub_SaveBill()
        {
            Model.ClsCg_InvoiceSpecBillSub BillSubNew;
            BillNew = new DAL.ClsCg_InvoiceSpecBill();
            lblCaption.Focus();//对于采购启用代码的物料,焦点离开可能会修改代码，不让焦点离开可能会使代码是错误的,为此焦点定在第一个空间。
            if (!Sub_AllowSave())
                return false;
            // A new bill keeps HInterID 0 from the fresh BillNew. Edits reuse the id of the bill
            // being edited.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsRedEdit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            //表头
            string sMess = "";
            int iYear = 0; int iPeriod = 0;
            // The bill date must fall in an allowed accounting year and period. The helper returns
            // both, and they are stored on the header.
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sMess) == false)
            {
                MessageBox.Show(sMess, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear; BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;

            BillNew.omodel.HRemark = txtHRemark.Text.Trim();

            BillNew.omodel.HPSStyleID = Pub_Class.ClsPub.isLong(txtHPSStyleID.Tag);

            BillNew.omodel.HSSID = Pub_Class.ClsPub.isLong(txtHSSID.Tag);
            this.BillNew.omodel.HReceiveDate = this.dtpHReceiveDate.Value;
            this.BillNew.omodel.HSupID = Pub_Class.ClsPub.isLong(txtHSupID.Tag);
            this.BillNew.omodel.HCurID = Pub_Class.ClsPub.isLong(txtHCurID.Tag);
            BillNew.omodel.HExRate = Pub_Class.ClsPub.isSingle(txtHExRate.Text);


            this.BillNew.omodel.HEmpID = Pub_Class.ClsPub.isLong(txtHEmpID.Tag);
            this.BillNew.omodel.HManagerID = Pub_Class.ClsPub.isLong(txtHManagerID.Tag);
            this.BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(txtHDeptID.Tag);

            BillNew.omodel.HExplanation = Pub_Class.ClsPub.isStrNull(txtHExplanation.Text);


            BillNew.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(txtHInnerBillNo.Text);
            // The total is stored negative for red bills, mirroring the negation in Sub_ShowBill.
            BillNew.omodel.HSumMoney = redblue.Checked ? -Pub_Class.ClsPub.isSingle(this.txtHSumMoney.Text) : Pub_Class.ClsPub.isSingle(this.txtHSumMoney.Text);
            BillNew.omodel.HRedBlueFlag = redblue.Checked;
            //表体
            BillNew.DetailColl = new System.Collections.Generic.List<Model.ClsCg_InvoiceSpecBillSub>();
            // Entry ids come from grid positions, so blank rows leave gaps. Filled rows 0, 1 and 3
            // are saved as entries 1, 2 and 4.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    BillSubNew = new Model.ClsCg_InvoiceSpecBillSub();
                    BillSubNew.HEntryID = i + 1;
                    BillSubNew.HRemark = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    BillSubNew.HSourceInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    BillSubNew.HSourceEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    BillSubNew.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    BillSubNew.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    BillSubNew.HRelationQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    BillSubNew.HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);

                    BillSubNew.HCloseMan = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    BillSubNew.HEntryCloseDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    BillSubNew.HCloseType = Pub_Class.ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);


                    BillSubNew.HMaterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    BillSubNew.HUnitID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    // The first row without a unit stops the whole save, and the message gives its
                    // 1-based row number.
                    if (BillSubNew.HUnitID == 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(i + 1) + "行，计量单位没有选择");
                        return false;
                    }
                    BillSubNew.HQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    // The grid quantity must be positive for both colours. The red sign is applied
                    // only after this test, so a red 5 is stored as -5.
                    if (BillSubNew.HQty <= 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(i + 1) + "行，数量不能为0或者小于0");
                        return false;
                    }
                    // Quantity and the five amount columns are negated for red bills. Prices, tax
                    // rate and relation figures keep their sign.
                    if (this.redblue.Checked)
                    {
                        BillSubNew.HQty = -BillSubNew.HQty;
                        BillSubNew.HMoney = -Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                        BillSubNew.HTaxMoney = -Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HTaxMoneyCol].Value);
                        BillSubNew.HlineTotal = -Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HlineTotalCol].Value);
                        BillSubNew.HlineTotalBB = -Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HlineTotalBBCol].Value);
                        BillSubNew.HMoneyBB = -Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyBBCol].Value);
                    }
                    else
                    {
                        BillSubNew.HMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                        BillSubNew.HTaxMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HTaxMoneyCol].Value);
                        BillSubNew.HlineTotal = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HlineTotalCol].Value);
                        BillSubNew.HlineTotalBB = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HlineTotalBBCol].Value);
                        BillSubNew.HMoneyBB = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyBBCol].Value);
                    }


                    BillSubNew.HPrice = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    BillSubNew.HTaxRate = Pub_Class.ClsPub.isSingle(grdMain.Rows[i].Cells[HTaxRateCol].Value);
                    // Tested after the sign is applied, so negative red totals pass and only zero
                    // fails.
                    if (BillSubNew.HlineTotal == 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(i + 1) + "行，价税合计不能为0");
                        return false;
                    }
                    BillSubNew.HTaxPrice = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HTaxPriceCol].Value);
                    BillSubNew.HDiscountRate = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HDiscountRateCol].Value);
                    BillSubNew.HRelTaxPrice = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelTaxPriceCol].Value);

                    BillSubNew.HPOOrderTaxPrice = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HPOOrderTaxPriceCol].Value);

                    BillSubNew.HPOOrderInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HPOOrderInterIDCol].Value);
                    BillSubNew.HPOOrderEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HPOOrderEntryIDCol].Value);
                    BillSubNew.HPOOrderBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HPOOrderBillNoCol].Value);

                    BillSubNew.HSeOrderInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSeOrderInterIDCol].Value);
                    BillSubNew.HSeOrderEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSeOrderEntryIDCol].Value);
                    BillSubNew.HSeOrderBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSeOrderBillNoCol].Value);
                    this.BillNew.DetailColl.Add(BillSubNew);
                }
            }
            // Only bsAdd inserts. Every other status, including edit, modifies the bill with the
            // id set above.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd)
            {
                if (BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }
            else
            {
                if (BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }

            BillChange = true;
            MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
            // After an insert, BillNew's id is copied into BillOld so Sub_ShowBill reloads the new
            // bill. An edit already carries the id.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd)
            {
                BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowsed;
                BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                Sub_ShowBill();

            }
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
            {
                BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowsed;
                Sub_ShowBill();
            }
            // Runs even when BillStatus was neither add nor edit, so the buttons still match
            // whatever status is current.
            Sub_OperStatus();
            return true;
        }
        #endregion

        #region Grid单元格
        /// <summary>
        /// Rebuilds grdMain from scratch: column count, the shared first setup keyed by form Name,
        /// header texts, hidden columns, the editable and totalled column lists, colouring for the
        /// current red flag, and the source bill type list. Every caller that clears a bill goes
        /// through here, so the grid always starts empty.
        /// </summary>
        private void initGrid()
        {
            // 设置列
            this.grdMain.ColumnCount = 38;
            // Receives the form Name, the same key used by SaveGrid and DefaultGridView.
            DBUtility.Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);


            // Header texts for the visible and hidden data columns. The tag and id columns get
            // none because they are hidden below.
            this.grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            this.grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            this.grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            this.grdMain.Columns[HUnitNumberCol].HeaderText = "计量单位代码";
            this.grdMain.Columns[HUnitNameCol].HeaderText = "计量单位名称";
            this.grdMain.Columns[HQtyCol].HeaderText = "数量";
            this.grdMain.Columns[HPriceCol].HeaderText = "原币单价";
            this.grdMain.Columns[HTaxPriceCol].HeaderText = "含税单价";
            this.grdMain.Columns[HDiscountRateCol].HeaderText = "折扣率";
            this.grdMain.Columns[HRelTaxPriceCol].HeaderText = "实际含税单价";
            this.grdMain.Columns[HMoneyCol].HeaderText = "原币金额";
            this.grdMain.Columns[HMoneyBBCol].HeaderText = "本位币金额";
            this.grdMain.Columns[HTaxRateCol].HeaderText = "税率";
            this.grdMain.Columns[HTaxMoneyCol].HeaderText = "税额";
            this.grdMain.Columns[HlineTotalCol].HeaderText = "价税合计";
            this.grdMain.Columns[HlineTotalBBCol].HeaderText = "本位币价税合计";
            this.grdMain.Columns[HPOOrderInterIDCol].HeaderText = "采购订单主内码";
            this.grdMain.Columns[HPOOrderEntryIDCol].HeaderText = "采购订单子内码";
            this.grdMain.Columns[HPOOrderBillNoCol].HeaderText = "采购订单号";
            this.grdMain.Columns[HPOOrderTaxPriceCol].HeaderText = "订单含税单价";
            this.grdMain.Columns[HSeOrderInterIDCol].HeaderText = "销售订单主内码";
            this.grdMain.Columns[HSeOrderEntryIDCol].HeaderText = "销售订单子内码";
            this.grdMain.Columns[HSeOrderBillNoCol].HeaderText = "销售订单号";
            this.grdMain.Columns[HSnoCol].HeaderText = "序号";
            this.grdMain.Columns[HRemarkCol].HeaderText = "备注";
            this.grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            this.grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            this.grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            this.grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            this.grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            this.grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            this.grdMain.Columns[HCloseManCol].HeaderText = "行关闭人";
            this.grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            this.grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭";

            //隐藏的列
            this.grdMain.Columns[HTagCol].Visible = false;
            this.grdMain.Columns[HEntryIDCol].Visible = false;
            this.grdMain.Columns[HMaterIDCol].Visible = false;
            this.grdMain.Columns[HUnitIDCol].Visible = false;
            this.grdMain.Columns[HPOOrderInterIDCol].Visible = false;
            this.grdMain.Columns[HPOOrderEntryIDCol].Visible = false;
            this.grdMain.Columns[HSeOrderInterIDCol].Visible = false;
            this.grdMain.Columns[HSeOrderEntryIDCol].Visible = false;
            this.grdMain.Columns[HSeOrderBillNoCol].Visible = false;
            this.grdMain.Columns[HDiscountRateCol].Visible = false;
            this.grdMain.Columns[HRelTaxPriceCol].Visible = false;
            this.grdMain.Columns[HMoneyBBCol].Visible = false;
            this.grdMain.Columns[HlineTotalBBCol].Visible = false;

            this.grdMain.Columns[HPOOrderBillNoCol].Visible = false;
            this.grdMain.Columns[HPOOrderTaxPriceCol].Visible = false;

            this.grdMain.Columns[HSourceInterIDCol].Visible = false;
            this.grdMain.Columns[HSourceEntryIDCol].Visible = false;
            this.grdMain.Columns[HSourceBillNoCol].Visible = false;
            this.grdMain.Columns[HSourceBillTypeCol].Visible = false;
            this.grdMain.Columns[HRelationQtyCol].Visible = false;
            this.grdMain.Columns[HRelationMoneyCol].Visible = false;
            this.grdMain.Columns[HCloseManCol].Visible = false;
            this.grdMain.Columns[HEntryCloseDateCol].Visible = false;
            this.grdMain.Columns[HCloseTypeCol].Visible = false;


            // Comma lists of column indices handed to the shared grid setup: sEditCols lists the
            // editable columns and sSumCols the totalled ones, for example "9,13,14,19,17,18".
            string sEditCols = HPriceCol + "," + HMaterNumberCol + "," + HUnitNumberCol + "," + HMoneyCol + "," + HTaxRateCol + "," + HlineTotalCol + "," + HTaxPriceCol + "," + HDiscountRateCol + "," + HRelTaxPriceCol + "," + HRemarkCol;
            string sSumCols = HQtyCol + "," + HMoneyCol + "," + HMoneyBBCol + "," + HlineTotalBBCol + "," + HTaxMoneyCol + "," + HlineTotalCol;


            // Hands the edit and total lists to oSumGrid, which later decides editability and the
            // totals strip from them.
            DBUtility.Xt_BaseBillFun.initGridLast(sEditCols, sSumCols, this.oSumGrid);


            if (redblue.Checked)//注意此处一定要放到列宽设置的后面。
                this.oSumGrid.SetGridRedMain();
            else
                this.oSumGrid.SetGridMain();


            // Refills the source bill type choices for the current colour and selects the first
            // one. Because of this, every grid rebuild also resets the source type selection.
            BLL.ClsPub_BLL.GetBillSource(ModName, this.redblue.Checked, this.cmbSourceBillType);
            this.cmbSourceBillType.SelectedIndex = 0;
        }

        /// <summary>
        /// Recalculates one row after a cell change, then re-adds the line totals of every
        /// non-empty row into the hidden txtHSumMoney to two decimals. Totals of 117 and 234 give
        /// 351. Sub_SaveBill stores that box as the bill total.
        /// </summary>
        public void Sub_RowCount(int sRow, int sCol)
        {
            double dSumMoney = 0;
            if (IsNullRow(sRow))
                return;

            // The shared routine receives the changed column and every price, amount and tax
            // column, and derives the row's remaining figures from it.
            BLL.ClsPub_BLL.Sub_RowCount(grdMain, sRow, sCol, HQtyCol, HPriceCol, HMoneyCol, HTaxRateCol, HTaxPriceCol, HDiscountRateCol, HRelTaxPriceCol, HTaxMoneyCol, HlineTotalCol, HlineTotalBBCol);

            //合计单据金额

            for (int sRow1 = 0; sRow1 < this.grdMain.Rows.Count; sRow1++)
            {
                if (this.IsNullRow(sRow1) == false)
                {
                    dSumMoney = dSumMoney + Pub_Class.ClsPub.isDoule(this.grdMain.Rows[sRow1].Cells[HlineTotalCol].Value);
                }
            }
            this.txtHSumMoney.Text = Pub_Class.ClsPub.isDoule(dSumMoney, 2);
        }

        /// <summary>
        /// Recalculates each non-empty row as though its quantity had just changed. The
        /// exchange-rate box calls it on every text change, including values set by code.
        /// </summary>
        public void ReCountAllRow()
        {
            for (int sRow = 0; sRow < this.grdMain.Rows.Count; sRow++)
            {
                if (this.IsNullRow(sRow) == false)
                {
                    Sub_RowCount(sRow, HQtyCol);
                }
            }
        }

        /// <summary>
        /// Refuses edits in the material code and unit name columns. Any other column clears
        /// oSumGrid's edit flag and is allowed.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int iCol = oCell.Col;
            if (iCol == HMaterNumberCol)
            {
                return false;//不允许修改物料代码，物料代码可以通过物料名称修改。
            }
            if (iCol == HUnitNameCol)
            {
                return false;//不允许修改计量单位名称。
            }

            this.oSumGrid.EditStatus = false;
            return true;
        }

        /// <summary>
        /// 检查单据行
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool CheckGridRow(int Row)
        {
            return true;
        }
        /// <summary>
        /// Handles keys typed in the grid's editing text box, and only in add or edit mode. F7 on
        /// the material code column opens a multi-select lookup filtered by the typed text. F7 on
        /// the unit code column opens the unit selector for the current row.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol ,DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Material_View oViewMaterial = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Unit_View oViewUnitSub = new DAL.ClsGy_Unit_View();

            if (this.grdStatus == false)
                return;

            // Marks the grid as being edited before any lookup fills cells.
            this.oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 118://F7键
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            {
                                oViewMaterial.WherePart = oEdit.Text;
                                // The chosen materials fill consecutive rows starting at the
                                // current one, overwriting whatever those rows hold rather than
                                // inserting. Three picks at row 4 fill rows 4, 5 and 6. A pick
                                // whose id lookup fails still advances i, so its row is skipped.
                                // Each filled row gets the material's default unit and a quantity
                                // of 1 before it is recalculated.
                                if (oViewMaterial.RefreshViewMul())
                                {
                                    int i = 0;
                                    foreach (Model.ClsGy_Material_Model tempomodel in oViewMaterial.omodelList)
                                    {
                                        if (oViewMaterial.GetInfoByID(tempomodel.HItemID))
                                        {
                                            // Grows the grid with the same rule as Sub_ShowBill,
                                            // keeping at least nine blank rows below the row being
                                            // filled.
                                            if (sRow + i > grdMain.Rows.Count - 10)
                                            {
                                                grdMain.Rows.Add();
                                            }
                                            grdMain.Rows[sRow + i].Cells[HMaterIDCol].Value = oViewMaterial.omodel.HItemID.ToString();
                                            grdMain.Rows[sRow + i].Cells[HMaterNumberCol].Value = oViewMaterial.omodel.HNumber.ToString();
                                            grdMain.Rows[sRow + i].Cells[HMaterNameCol].Value = oViewMaterial.omodel.HName.ToString();
                                            grdMain.Rows[sRow + i].Cells[HMaterModelCol].Value = oViewMaterial.omodel.HModel.ToString();
                                            if (oViewUnitSub.GetInfoByID(oViewMaterial.omodel.HUnitID) == true)
                                            {
                                                grdMain.Rows[sRow + i].Cells[HUnitIDCol].Value = oViewUnitSub.omodel.HItemID;
                                                grdMain.Rows[sRow + i].Cells[HUnitNameCol].Value = oViewUnitSub.omodel.HName;
                                                grdMain.Rows[sRow + i].Cells[HUnitNumberCol].Value = oViewUnitSub.omodel.HNumber;
                                            }
                                            grdMain.Rows[sRow + i].Cells[HQtyCol].Value = 1;
                                            this.Sub_RowCount(sRow + i, HQtyCol);
                                        }
                                        i = i + 1;
                                    }
                                }
                                oEdit.Text= Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);//防止F7之后，物料代码发生变更。
                            }
                            break;
                        case HUnitNumberCol:
                            {
                                // Writes the chosen unit's id, code and name into the current row.
                                BLL.ClsBaseSelect.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                                oEdit.Text= Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);//防止F7之后，计量单位代码发生变更。
                            }
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// 是否为新行
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, this.grdMain);
        }
        #endregion

        #region Grid表格方法
        /// <summary>
        /// The edit is cancelled whenever AllowEdit returns true for the grid status, oSumGrid's
        /// state and the current column.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            int iCol = this.grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(this.grdStatus, this.oSumGrid, iCol))
                e.Cancel = true;
        }
        /// <summary>
        /// Realigns the totals strip with grdMain's scroll position and redraws the current row
        /// marker.
        /// </summary>
        private void grdMain_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.oSumGrid.DisplayCurRow();
        }
        /// <summary>
        /// Refreshes the totals and recalculates the edited row. Unhooking KeyDown matters because
        /// the grid reuses its editing text box, and the next EditingControlShowing would otherwise
        /// add a second handler.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.Sub_RowCount(e.RowIndex, e.ColumnIndex);

            if (this.EditingControl != null)
            {
                this.EditingControl.KeyDown -= new System.Windows.Forms.KeyEventHandler(EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }
        /// <summary>
        /// Only acts in edit mode. It resyncs the totals strip and then runs the row check on the
        /// cell that oSumGrid recorded as left.
        /// </summary>
        private void grdMain_CellLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (grdStatus == false)
                return;
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
                return;
            }
        }
        private void grdMain_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }
        /// <summary>
        /// Hooks F7 handling onto the text editing control each time an edit starts. Other editor
        /// types are ignored.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    this.EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    this.EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }

        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue is the raw key code, so F7 arrives as 118, the value Sub_GridKey switches
            // on.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }
        private void grdMain_RowHeadersWidthChanged(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }
        #endregion

        #region 报表打印
        /// <summary>
        /// 报表模板-预览
        /// </summary>
        private void yl_Click(object sender, System.EventArgs e)
        {
            // The user picks a template for this module. Only a dialog closed with OK loads the
            // template and previews it.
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
        private void ReportBeforePostRecord()
        {
            // The field names must exist in the chosen template. The date goes in through
            // DateTime.ToString, so its text follows the current culture.
            this.Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            this.Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            this.Report.FieldByName("部门").AsString = txtHDeptID.Text;
            this.Report.FieldByName("业务员").AsString = txtHEmpID.Text;
            this.Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }
        private void ReportFetchRecordByDataTable()
        {
            // Rows of grdMain with a material id become report detail records; grdPrint is not used.
            BLL.Utility.FillRecordToReport(this.Report, this.grdMain, grdPrint, HMaterIDCol);
        }
        private void Sub_SetReport(string sPath)
        {
            // A new report object per call means the two handlers are attached exactly once to the
            // report being shown.
            this.Report = new gregn6Lib.GridppReport();
            this.Report.LoadFromFile(sPath);
            this.Report.BeforePostRecord += ReportBeforePostRecord;
            this.Report.FetchRecord += ReportFetchRecordByDataTable;
        }
        /// <summary>
        /// 设置打印模板
        /// </summary>
        private void set_Click(object sender, System.EventArgs e)
        {
            // Opens the template chooser so templates can be managed. Its result is not used here.
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
        }
        /// <summary>
        /// 报表模板-打印
        /// </summary>
        private void dy_Click(object sender, System.EventArgs e)
        {
            // Same flow as preview, but sends the report to the printer.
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

        #region 选单拆单组单系列方法
        /// <summary>
        /// 通过拆单组单的方式生成单据
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, System.EventArgs e)
        {
            // Only acts when the source type text equals 采购入库单. Red bills list source lines
            // through Refresh2 and blue bills through Refresh, each with an empty filter. The
            // chosen lines are written into the grid.
            if (this.cmbSourceBillType.Text.Trim() == "采购入库单")
            {
                DAL.Cls_S_Kf_POStockInBill POStockIn = new DAL.Cls_S_Kf_POStockInBill();
                if (redblue.Checked)
                {
                    if (POStockIn.Refresh2(""))
                    {
                        FillSelectData(POStockIn.oBillSelectColl);
                    }
                }
                else
                {
                    if (POStockIn.Refresh(""))
                    {
                        FillSelectData(POStockIn.oBillSelectColl);
                    }
                }

            }
        }
        /// <summary>
        /// Rebuilds the grid empty and then writes one row per selected line of type 1201, each
        /// line read from the list view by main and sub id. j counts every selection, including
        /// ones of other types. DoEvents keeps the window painting during long lists. The lock
        /// stops totals from being recomputed until every line is in.
        /// </summary>
        void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            DataSet DS;
            SQLHelper.ClsCN SQLCN = new SQLHelper.ClsCN();
            oSumGrid.Changelock = true;
            // initGrid also resets the source type combo to its first entry.
            initGrid();
            int j = -1;

            foreach (DBUtility.BillSelect oSelect in oList)
            {
                j += 1;
                if (oSelect.BillType == "1201")//采购入库单到本采购专用发票
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    DS = SQLCN.RunProcReturn("select * from h_v_Kf_POStockInBillList where hmainid=" + oSelect.BillMainID.ToString() + " and hsubid=" + oSelect.BillSubID.ToString(), "h_v_Kf_POStockInBillList");
                    Sub_WriteInForm(DS.Tables[0], j);
                    Application.DoEvents();
                }
            }
            this.oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }
        /// <summary>
        /// Copies the first row of the table into grid row i and overwrites the header supplier and
        /// department, so with several lines the last line's values remain. The row is marked with
        /// "*" in the tag column. The price is rounded to four places. The source and purchase
        /// order links are kept, and the row is recalculated from its quantity.
        /// </summary>
        void Sub_WriteInForm(DataTable oTable, int i)
        {

            // Supplier text goes in before its Tag because txtHSupID's TextChanged handler runs
            // Sub_ClearText on the box.
            txtHSupID.Text = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["供应商"]);
            txtHSupID.Tag = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["HSupID"]);
            txtHDeptID.Tag = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["HDeptID"]);
            // Department text comes after its Tag. An empty name then resets the Tag to "0"
            // through txtHDeptID_TextChanged.
            txtHDeptID.Text = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["部门"]);

            this.grdMain.Rows[i].Cells[HTagCol].Value = "*";
            this.grdMain.Rows[i].Cells[HMaterIDCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["HMaterID"]);
            this.grdMain.Rows[i].Cells[HMaterNameCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["物料名称"]);
            this.grdMain.Rows[i].Cells[HMaterNumberCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["物料代码"]);
            this.grdMain.Rows[i].Cells[HMaterModelCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["规格型号"]);

            this.grdMain.Rows[i].Cells[HUnitIDCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["HUnitID"]);
            this.grdMain.Rows[i].Cells[HUnitNumberCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["计量单位代码"]);
            this.grdMain.Rows[i].Cells[HUnitNameCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["计量单位"]);

            // The sign of the source quantity decides whether the unlinked quantity is negated.
            // With 数量 -10 and 未关联数量 -4, the cell gets 4.
            if (Pub_Class.ClsPub.isDoule(oTable.Rows[0]["数量"]) < 0)
            {
                this.grdMain.Rows[i].Cells[HQtyCol].Value = Pub_Class.ClsPub.isDoule(-Pub_Class.ClsPub.isDoule(oTable.Rows[0]["未关联数量"]), 2);
            }
            else
            {
                this.grdMain.Rows[i].Cells[HQtyCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["未关联数量"], 2);
            }
            this.grdMain.Rows[i].Cells[HPriceCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["单价"], 4);

            this.grdMain.Rows[i].Cells[HSourceInterIDCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["hmainid"]);
            this.grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["hsubid"]);
            this.grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = (Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["hbilltype"]));
            this.grdMain.Rows[i].Cells[HSourceBillNoCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["单据号"]);


            this.grdMain.Rows[i].Cells[HPOOrderInterIDCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["采购订单主内码"]);
            this.grdMain.Rows[i].Cells[HPOOrderEntryIDCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["采购订单子内码"]);
            this.grdMain.Rows[i].Cells[HPOOrderBillNoCol].Value = Pub_Class.ClsPub.isStrNull(oTable.Rows[0]["采购订单号"]);
            Sub_RowCount(i, HQtyCol);
        }
        #endregion
        /// <summary>
        /// Opens the settlement style list. A cancelled choice clears the text, and the TextChanged
        /// handler then resets the id to "0".
        /// </summary>
        private void cmdHSSID_Click(object sender, System.EventArgs e)
        {
            DAL.ClsGy_SettleStyle_View oSettleStyle = new DAL.ClsGy_SettleStyle_View();
            if (oSettleStyle.RefreshView())
            {
                txtHSSID.Text = oSettleStyle.oModel.HName;
                txtHSSID.Tag = oSettleStyle.oModel.HItemID.ToString();
            }
            else
            {
                txtHSSID.Text = "";
            }
        }
        /// <summary>
        /// Keeps Tag and Text consistent: an empty box always means id 0, which the save path reads
        /// as nothing chosen.
        /// </summary>
        private void txtHSSID_TextChanged(object sender, System.EventArgs e)
        {
            if (txtHSSID.Text.Trim() == "")
            {
                txtHSSID.Tag = "0";
            }
        }
        /// <summary>
        /// After choosing a supplier, its default currency fills the currency box and the rate.
        /// Writing the rate text also recalculates every row through txtHExRate_TextChanged.
        /// </summary>
        private void cmdHSupID_Click(object sender, System.EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextBySupplier(this.txtHSupID);
            DAL.ClsGy_Currency_View oViewCurrency = new DAL.ClsGy_Currency_View();
            if (oViewCurrency.GetInfoBySupplier(Pub_Class.ClsPub.isLong(this.txtHSupID.Tag)))
            {
                txtHCurID.Tag = oViewCurrency.omodel.HItemID.ToString();
                txtHCurID.Text = oViewCurrency.omodel.HName;
                txtHExRate.Text = oViewCurrency.omodel.HExchangeRate.ToString();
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
        /// Delegates to the shared routine that keeps the supplier's Tag in line with its text.
        /// </summary>
        private void txtHSupID_TextChanged(object sender, System.EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHSupID);
        }
        /// <summary>
        /// The shared selector fills both the currency and the rate. The rate box is then locked
        /// when the currency name is exactly 人民币.
        /// </summary>
        private void cmdHCurID_Click(object sender, System.EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByCur(this.txtHCurID, this.txtHExRate);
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
        /// When the currency has no id after the shared clear, the rate becomes "0", which
        /// Sub_AllowSave refuses.
        /// </summary>
        private void txtHCurID_TextChanged(object sender, System.EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHCurID);
            if (Pub_Class.ClsPub.isLong(txtHCurID.Tag) == 0)
            {
                txtHExRate.Text = "0";
            }
        }
        /// <summary>
        /// Salesperson and manager are both chosen from the employee list. A cancelled choice
        /// empties the box and zeroes its id.
        /// </summary>
        private void cmdHEmpID_Click(object sender, System.EventArgs e)
        {
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            if (oEmp.RefreshView())
            {
                txtHEmpID.Text = oEmp.oModel.HName;
                txtHEmpID.Tag = oEmp.oModel.HItemID.ToString();
            }
            else
            {
                txtHEmpID.Text = "";
            }
        }
        private void txtHEmpID_TextChanged(object sender, System.EventArgs e)
        {
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }
        private void cmdHMangerID_Click(object sender, System.EventArgs e)
        {
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            if (oEmp.RefreshView())
            {
                txtHManagerID.Text = oEmp.oModel.HName;
                txtHManagerID.Tag = oEmp.oModel.HItemID.ToString();
            }
            else
            {
                txtHManagerID.Text = "";
            }
        }
        private void txtHMangerID_TextChanged(object sender, System.EventArgs e)
        {
            if (txtHManagerID.Text.Trim() == "")
            {
                txtHManagerID.Tag = "0";
            }
        }
        /// <summary>
        /// Same pattern as the employee pickers, using the department list.
        /// </summary>
        private void cmdHDeptID_Click(object sender, System.EventArgs e)
        {
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            if (oDept.RefreshView())
            {
                txtHDeptID.Text = oDept.oModel.HName;
                txtHDeptID.Tag = oDept.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
        }
        private void txtHDeptID_TextChanged(object sender, System.EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }
        /// <summary>
        /// Runs after redblue_Click has already flipped the flag, and only in add or edit mode.
        /// Cancelling flips the flag back. Confirming refills the source type list for the new
        /// colour and starts a fresh bill, so anything typed is discarded.
        /// </summary>
        private void Sub_ChangeSourceBill()
        {
            if ((this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd) || (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit))
            {
                if (MessageBox.Show("单据尚未保存,确定要更换红蓝字?", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    if (this.redblue.Checked)//为真的时候表示刚刚点击过，所以要控制图片状态，此状态与其它的窗体不同
                        this.redblue.Checked = false;
                    else
                        this.redblue.Checked = true;
                    return;
                }

                if (this.redblue.Checked == false)
                {
                    BLL.ClsPub_BLL.GetBillSource(ModName, this.redblue.Checked, this.cmbSourceBillType);
                    this.cmbSourceBillType.SelectedIndex = 0;
                }
                else if (this.redblue.Checked == true)
                {
                    BLL.ClsPub_BLL.GetBillSource(ModName, this.redblue.Checked, this.cmbSourceBillType);
                    this.cmbSourceBillType.SelectedIndex = 0;
                }
                Sub_AddBill();
            }
        }
        /// <summary>
        /// The designer does not make this button check itself on click, so the flag is flipped
        /// here before the change is confirmed.
        /// </summary>
        private void redblue_Click(object sender, System.EventArgs e)
        {
            if (this.redblue.Checked)//为真的时候表示刚刚点击过，所以要控制图片状态，此状态与其它的窗体不同
                this.redblue.Checked = false;
            else
                this.redblue.Checked = true;

            this.Sub_ChangeSourceBill();
        }

        /// <summary>
        /// The dialog edits hidden-column settings under the form Name. The settings are then
        /// applied to grdMain from AppPath.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide frm = new BLL.Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = grdMain;
            frm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }
        /// <summary>
        /// The 其他 menu entries call the same methods as the toolbar buttons, so rights and rules
        /// are identical either way.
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
        /// Purchase style picker. A cancelled choice empties the box and zeroes its id.
        /// </summary>
        private void cmdHPSStyleID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_PoStockStyle_View oPoStockStyle = new DAL.ClsGy_PoStockStyle_View();
            if (oPoStockStyle.RefreshView())
            {
                txtHPSStyleID.Text = oPoStockStyle.oModel.HName;
                txtHPSStyleID.Tag = oPoStockStyle.oModel.HItemID.ToString();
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

        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// Every change, typed or set by code, recalculates all non-empty rows. That includes
        /// Sub_ShowBill and the supplier and currency selectors.
        /// </summary>
        private void txtHExRate_TextChanged(object sender, EventArgs e)
        {
            this.ReCountAllRow();
        }

        /// <summary>
        /// Enter opens a drop-down supplier list under the box. SetXY works out the position from
        /// the form, P1 and gbUp offsets. The other header lookups below follow the same pattern
        /// with their own lists.
        /// </summary>
        private void txtHSupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHSupID, ref iX, ref iY);
                BLL.ClsBaseDownSelect.SetTextBySupplier(this.txtHSupID, iX, iY);
            }
        }

        private void txtHSSID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHSSID, ref iX, ref iY);
                BLL.ClsBaseDownSelect.SetTextBySettleStyle(this.txtHSSID, iX, iY);
            }
        }

        private void txtHCurID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHCurID, ref iX, ref iY);
                // The currency drop-down also receives txtHExRate, so picking a currency can
                // update the rate.
                BLL.ClsBaseDownSelect.SetTextByCurrency(this.txtHCurID, this.txtHExRate, iX, iY);
            }
        }

        private void txtHManagerID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHManagerID, ref iX, ref iY);
                BLL.ClsBaseDownSelect.SetTextByEmployee(this.txtHManagerID, iX, iY);
            }
        }

        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHDeptID, ref iX, ref iY);
                BLL.ClsBaseDownSelect.SetTextByDepartment(this.txtHDeptID, iX, iY);
            }
        }

        private void txtHEmpID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHEmpID, ref iX, ref iY);
                BLL.ClsBaseDownSelect.SetTextByEmployee(this.txtHEmpID, iX, iY);
            }
        }

        private void txtHPSStyleID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, this.txtHPSStyleID, ref iX, ref iY);
                BLL.ClsBaseDownSelect.SetTextByPoStockStyle(this.txtHPSStyleID, iX, iY);
            }
        }
    }
}
