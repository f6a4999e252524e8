/*
 * Edits one receiving-notice bill (收料通知单) at a time, as a header group plus a detail grid. BillOld
 * holds the stored bill being shown, and BillNew is rebuilt from the controls on each save.
 * BillStatus (view, add or edit) decides what Sub_OperStatus enables, and grdStatus decides
 * whether grid keys and edits act. The first timer1 tick shows BillOld or starts a new bill.
 * Lifecycle actions follow one pattern: a ClsPub.Security_Log rights check, an Xt_BaseBillFun rule
 * check, the BillOld store call by HInterID, then Sub_ShowBill to reload. Grid rows can come from
 * purchase-order lines or from typed material codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using gregn6Lib;
using Model;
using DAL;
using DBUtility;
using BLL;
using SQLHelper;
using Pub_Class;

namespace DravaVel
{
    public partial class Cg_POInStockBill : Form
    {
        /// <summary>
        /// Created fresh by Sub_SaveBill and Sub_AddBill. It is the object AddBill or ModifyBill
        /// runs on, and it supplies BillType for new bill numbers and the bill-number uniqueness
        /// check in Sub_AllowSave.
        /// </summary>
        public ClsCg_POInStockBill BillNew=new ClsCg_POInStockBill ();
        /// <summary>
        /// The bill currently on screen. Its omodel.HInterID is the key for show, edit, delete,
        /// check, close, void and navigation. Sub_First, Sub_Last, Sub_AddBill and Sub_DeleteBill
        /// replace it with a fresh instance before loading.
        /// </summary>
        public ClsCg_POInStockBill BillOld = new ClsCg_POInStockBill();
        /// <summary>
        /// Links grdMain to the grdSum totals row. Cg_POInStockBill_Load wires it, and the row
        /// add/delete buttons, scroll and resize handlers and the bulk fills (under Changelock) use
        /// it.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();

        /// <summary>
        /// Set true after each successful save, delete, check, uncheck, close, reopen, void or
        /// unvoid, and also after a failed delete. Nothing in this class resets it to false.
        /// </summary>
        public   Boolean BillChange;
        /// <summary>
        /// Its value when timer1 first ticks decides whether the form shows BillOld or starts a new
        /// bill. After that, Sub_OperStatus reads it to enable the toolbar, and Sub_SaveBill reads
        /// it to pick AddBill or ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus  BillStatus;
        public long KeyID;
        /// <summary>
        /// True only in add and edit mode, as set by Sub_OperStatus. Sub_GridKey, grdMain_CellLeave
        /// and the AllowEdit call in grdMain_CellBeginEdit read it.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Replaced by Sub_SetReport on each print or preview. The two fill handlers read whichever
        /// instance is current.
        /// </summary>
        private GridppReport Report;
        /// <summary>
        /// ProcessCmdKey resets it to false on every command key and sets it true when Return
        /// arrives while a grid cell is being edited.
        /// </summary>
        private bool enterkey;

        /// <summary>
        /// Column indexes into grdMain. initGrid sets ColumnCount to 37, so 0 through 36 are valid.
        /// If the numbering changes, the column count, the hidden range
        /// HPOOrderInterIDCol..HMaterIDCol and the sEditCols/sSumCols lists in initGrid all have to
        /// follow.
        /// </summary>
        public  const short HTagCol=0	;
        public  const short HSnoCol=1	;
        public  const short HMaterNumberCol=2	;
        public  const short HMaterNameCol=3	;
        public  const short HMaterModelCol=4	;
        public  const short HSubjoinCol=5	;
        public  const short HColorCol=6	;
        public  const short HUnitNumberCol=7	;
        public  const short HUnitNameCol=8	;
        public  const short HQtyMustCol=9	;
        /// <summary>
        /// The arrival quantity. It is the one quantity the save loop checks for a value above 0,
        /// and Sub_RowCount multiplies it by both price columns.
        /// </summary>
        public  const short HQtyCol = 10; 
        public  const short HPassQtyCol=11	;
        public  const short HBadQtyCol=12	;
        public  const short HPriceCol=13	;
        public  const short HMoneyCol=14	;
        public  const short HTaxPriceCol=15	;
        public  const short HTaxMoneyCol=16	;
        public  const short HWHNumberCol=17	;
        public  const short HWHNameCol=18	;
        public  const short HRemarkCol=19	;
        /// <summary>
        /// Start of the block of hidden link and bookkeeping columns (20 to 36). initGrid hides
        /// this whole block with one loop, so any new visible column must sit below index 20.
        /// </summary>
        public  const short HPOOrderInterIDCol=20	;
        public  const short HPOOrderEntryIDCol=21	;
        public  const short HPOOrderBillNoCol=22	;
        public  const short HWHIDCol=23	;
        public  const short HSourceInterIDCol=24	;
        public  const short HSourceEntryIDCol=25	;
        public  const short HSourceBillNoCol=26	;
        public  const short HSourceBillTypeCol=27	;
        public  const short HRelationQtyCol=28	;
        public  const short HRelationMoneyCol=29	;
        public  const short HCloseManCol=30	;
        public  const short HEntryCloseDateCol=31	;
        public  const short HCloseTypeCol=32	;
        public  const short HEntryIDCol=33	;
        public  const short HUnitIDCol=34	;
        public  const short HCheckQtyCol=35	;
        public  const short HMaterIDCol=36	;
   
 
        /// <summary>
        /// Passed as sBillName to the template dialog and to ClsPub_BLL.GetBillSource to fill the
        /// source-type list.
        /// </summary>
        public const string ModName = "1103";
        public const string ModCaption = "收料通知单";
        /// <summary>
        /// Rights keys for ClsPub.Security_Log. The edit key guards save and delete, the check key
        /// guards check and uncheck, the close key guards close and reopen, and the delete key
        /// guards void and unvoid.
        /// </summary>
        public const string ModRightName = "Cg_POInStockBill";
        public const string ModRightNameEdit = "Cg_POInStockBill_Edit";
        public const string ModRightNameCheck = "Cg_POInStockBill_Check";
        public const string ModRightNameClose = "Cg_POInStockBill_Close";
        public const string ModRightNameDelete = "Cg_POInStockBill_Delete";
        public const string ModRightNameMoney = "Cg_POInStockBill_Money";
        public const string ModRightNameQty = "Cg_POInStockBill_Qty";
 

        /// <summary>
        /// Builds only the controls. Grid wiring happens in Load, and the first bill is shown or
        /// started on the first timer1 tick.
        /// </summary>
        public Cg_POInStockBill()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Resets the form to an empty bill. Header controls in gbUp are cleared by the shared
        /// helper, the maker label is set to the current user, and the other audit labels are
        /// emptied. initGrid then rebuilds the grid columns and re-selects the first source type.
        /// Sub_ShowBill calls this before every fill, so anything the grid held is dropped.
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
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            initGrid();
        }
        /// <summary>
        /// Reloads BillOld from the store before testing, so the checks see its current state
        /// rather than what the form last displayed. The checks run in this order: the bill loads,
        /// it is not checked, its HBillStatus is 0 or 1, and the shared rule allows editing. Only
        /// when all pass does the form switch to edit mode.
        /// </summary>
        private void Sub_EditBill()
        {
            string mssg = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref  mssg))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A non-empty HChecker is taken as "checked". The same test on the label text drives
            // the toolbar in Sub_OperStatus.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return; 
            }
            // Any HBillStatus above 1 blocks editing. Values 0 and 1 pass to the shared rule
            // check.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref  mssg))
            {
                MessageBox.Show(mssg  +"，不允许修改", "提示");
                return;
            }
            BillStatus = ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();
            // The updater label shows the current user as soon as editing starts. The bill number
            // box is locked because editing keeps the stored number.
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;

        }
        /// <summary>
        /// Deletes the shown bill after a rights check, a reload, the same checks as editing, and a
        /// confirmation. It then lands on a neighbour: the next bill after the number still in
        /// txtHBillNo, otherwise the previous one, otherwise an empty form.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;
            string mssg = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref mssg))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref mssg))
            {
                MessageBox.Show(mssg + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
            // A failed delete still sets BillChange before showing the store's reason from
            // ClsPub.sExeReturnInfo.
            if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            BillChange = true;
            MessageBox.Show("删除成功", "提示");
            // The following two HInterID tests rely on this fresh object reporting 0 until
            // GetNextBill or GetPrevousBill fills it. If both find nothing, the form is cleared
            // instead.
            BillOld  = new ClsCg_POInStockBill();
            Sub_Next();
            if (BillOld.omodel.HInterID == 0) Sub_Prev();
            if (BillOld.omodel.HInterID == 0) Sub_ClearBill();
            BillStatus = ClsPub.Enum_BillStatus.bsview;
            Sub_OperStatus();
        }
        /// <summary>
        /// Saves grdMain column widths under this form's Name. mrlk_Click restores the defaults,
        /// and FormClosing saves again on each close.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Row add and delete go through oSumGrid, so the totals row stays in step with grdMain.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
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
        /// Has an effect only in add or edit mode. After confirmation it jumps to the first stored
        /// bill. Nothing typed was written to the store, so the edits are simply dropped. Sub_First
        /// starts a new bill when none exist.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.bsadd || BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
                Sub_First();
            }
        }

        /// <summary>
        /// Draws a gray 1-pixel underline along the bottom edge of each audit label in panel2. For
        /// example, txtHMaker at (71,13) with size 98×15 gets a line from (71,28) to (169,28). The
        /// drawing goes straight onto panel2's surface each time the form paints.
        /// </summary>
        private void Cg_POInStockBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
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

        /// <summary>
        /// Wires oSumGrid to the grids and the serial-number column before any grid work. initGrid
        /// passes oSumGrid to initGridLast, and its first run comes later, from the timer tick.
        /// </summary>
        private void Cg_POInStockBill_Load(object sender, EventArgs e)
        {

            oSumGrid.NoCol = HSnoCol ;
            oSumGrid.ogrdMain = grdMain ;
            oSumGrid.oGridsum = grdSum;

            this.Text = ModCaption ;
            lblCaption.Text = ModCaption;
        }
        /// <summary>
        /// Switches to view mode and loads the first stored bill. If there are none, it starts a
        /// new bill instead.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsview; ;
            BillOld = new ClsCg_POInStockBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }

        }
        /// <summary>
        /// Keeps the current BillOld and asks for the bill before the number shown in txtHBillNo.
        /// When there is none, nothing is shown and the form keeps its content.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsview;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }

        }
        /// <summary>
        /// Works like Sub_Prev in the other direction. The number in txtHBillNo is the only
        /// position it uses.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsview; 
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }

        }
        /// <summary>
        /// Unlike Sub_First, it does not start a new bill when the store is empty.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsview; ;
            BillOld = new ClsCg_POInStockBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }

        }
        /// <summary>
        /// Follows the lifecycle pattern: rights check, shared rule on BillOld as loaded, store
        /// call by HInterID, then Sub_ShowBill. The reload refreshes the checker labels, so
        /// Sub_OperStatus switches the toolbar to the checked state.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            string mssg = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref mssg))
            {
                MessageBox.Show(mssg + "，不允许审核", "提示");
                return;
            }
            if (!BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            BillChange = true;
            Sub_ShowBill();
        }

        /// <summary>
        /// Uses the same check right as Sub_CheckBill. Its shared rule and store call are the
        /// reverse pair.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            string mssg = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref mssg))
            {
                MessageBox.Show(mssg + "，不允许反审核", "提示");
                return;
            }
            if (!BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            BillChange = true;
            Sub_ShowBill();
        }
        /// <summary>
        /// Closing fills the close labels on reload. Sub_OperStatus then disables check, uncheck,
        /// edit and delete and shows the closed image.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;
            string mssg = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref mssg))
            {
                MessageBox.Show(mssg + "，不允许关闭", "提示");
                return;
            }
            if (!BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            BillChange = true;
            Sub_ShowBill();
        }
        /// <summary>
        /// Reopens a closed bill under the close right. The rule and store call pair with
        /// Sub_CloseBill.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;
            string mssg = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref mssg))
            {
                MessageBox.Show(mssg + "，不允许恢复", "提示");
                return;
            }
            if (!BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            BillChange = true;
            Sub_ShowBill();
        }

        /// <summary>
        /// Voiding is guarded by the delete right. After the reload, the void labels make
        /// Sub_OperStatus lock the bill and show the deleted image.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;
            string mssg = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref mssg))
            {
                MessageBox.Show(mssg + "，不允许作废", "提示");
                return;
            }
            if (!BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            BillChange = true;
            Sub_ShowBill();
        }

        /// <summary>
        /// Undoes a void under the delete right. The reload then clears the void labels, so the
        /// lock is lifted.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;
            string mssg = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref mssg))
            {
                MessageBox.Show(mssg + "，不允许恢复正常", "提示");
                return;
            }
            if (!BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            BillChange = true;
            Sub_ShowBill();
        }
        private void xz_Click(object sender, EventArgs e)
        {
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
        /// Enables or disables the whole header group and sets the grid background to the shared
        /// edit or view colour. Grid editability itself follows grdStatus, not this method.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                gbUp.Enabled  = true;
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled  = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }
        }
        /// <summary>
        /// Turns the shown bill into a new one. Header and grid contents stay, a fresh bill number
        /// is generated, and the audit labels are cleared. Because the status becomes bsadd, the
        /// next save goes through AddBill, and the uniqueness check is given BillOld's id.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsadd;
            Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, false);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text  = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
        }
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// timer1 is enabled at design time, and the first tick disables it, so this runs once
        /// after the form has loaded. View mode shows BillOld by its HInterID. Any other status
        /// starts a new bill and aligns the totals row.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.bsview)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();

                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }

        }

        private void Cg_POInStockBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.bsadd;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Both bill objects are replaced, then status and toolbar are set before the clear.
        /// Sub_ClearBill rebuilds the grid, and the new number comes from BillNew.BillType. The
        /// source-type list is enabled here so a source can be picked, while Sub_ShowBill disables
        /// it again.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new ClsCg_POInStockBill();
            BillOld = new ClsCg_POInStockBill();

            BillStatus = ClsPub.Enum_BillStatus.bsadd;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, false);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            cmbSourceBillType.Enabled = true;
        }
        /// <summary>
        /// Enables toolbar buttons for the current BillStatus. In view mode the audit labels choose
        /// the state, so this has to run after they are filled. Sub_ShowBill calls it last.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.bsview:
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
                        // Empty checker gives check on, uncheck off. Checker set without a closer
                        // gives uncheck on and the checked image. Checker and closer both set give
                        // everything off and the closed image.
                        if (txtHChecker.Text.Trim() == "")
                        {
                            sh.Enabled = true;
                            qsh.Enabled = false;
                            xg.Enabled = true;
                            sc.Enabled = true;
                            pic1.Visible = false;
                            pic1.Image = null;
                        }
                        else
                            if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                            {

                                sh.Enabled = false;
                                qsh.Enabled = true;
                                xg.Enabled = false;
                                sc.Enabled = false;
                                pic1.Visible = true;
                                // Image.FromFile loads from the Pic folder under ClsPub.AppPath.
                                // It throws if the file is not found there.
                                pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");

                            }
                            else
                            {
                                sh.Enabled = false;
                                qsh.Enabled = false;
                                xg.Enabled = false;
                                sc.Enabled = false;
                                pic1.Visible = true;
                                pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                            }
                        // Tested after the checked/closed branch, so a voided bill overrides those
                        // states and gets the deleted image.
                        if (txtHDeleteMan.Text.Trim() != "")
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
                            pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");

                        }
                        // View mode locks the header and turns grdStatus off. Grid keys and edits
                        // then do nothing.
                        Sub_LrtextStatus(false);
                        grdStatus = false;
                        break;
                    }
                case ClsPub.Enum_BillStatus.bsadd:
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
 
                        // Add and edit mode give the same button set. Sub_EditBill and Sub_AddBill
                        // differ only in how they fill the form and in the bill number box.
                        Sub_LrtextStatus(true);
                        grdStatus = true;
                        pic1.Visible = false;
                        pic1.Image = null;

                        break;
                    }

                case ClsPub.Enum_BillStatus.bsEdit:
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
                        pic1.Visible = false;
                        pic1.Image = null;
                        break;
                    }

            }
        }
 

        /// <summary>
        /// Reloads BillOld by its id and shows it. Names come from the list view; each lookup box
        /// gets its Text before its Tag, because TextChanged resets the Tag.
        /// </summary>
        private void Sub_ShowBill()
        {
            string mssg = "";
            // If the stored bill cannot be loaded, a message is shown and the form keeps its
            // previous content untouched.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref mssg))
            {
                MessageBox.Show("单据未找到！" + mssg, "提示");
                return;
            }
            // Clearing comes first because Sub_ClearBill rebuilds the grid and would wipe anything
            // already filled.
            Sub_ClearBill();
            // The source type comes from the stored header and is locked. It can be changed only
            // on a new bill, before rows are picked.
            cmbSourceBillType.Text = BillOld.omodel.HMainSourceBillType;
            cmbSourceBillType.Enabled = false;
            ClsCN oCN = new ClsCN();
            // The list view holds one row per detail line, keyed by hmainid and hsubid. Header
            // names are read from its first row, and warehouse names are matched per line below. A
            // null DataSet becomes an empty table, so the names stay blank while the ids are still
            // set.
            DataSet oSet = oCN.RunProcReturn("select * from h_v_IF_POInStockBillList where hmainid=@id", "h_v_IF_POInStockBillList", ref mssg, oCN.Par("@id", BillOld.omodel.HInterID));
            DataTable oTable = oSet == null ? new DataTable() : oSet.Tables[0];
            if (oTable.Rows.Count > 0)
            {
                txtHSupID.Text = oTable.Rows[0]["供应商"].ToString();
                txtHDeptID.Text = oTable.Rows[0]["部门"].ToString();
                txtHEmpID.Text = oTable.Rows[0]["业务员"].ToString();
                txtHManagerID.Text = oTable.Rows[0]["主管"].ToString();
                txtHCurID.Text = oTable.Rows[0]["币别"].ToString();
                txtHWHID.Text = oTable.Rows[0]["仓库"].ToString();
            }
            // Tags carry the stored ids that Sub_AllowSave and Sub_SaveBill read. The text is only
            // what the user sees.
            txtHSupID.Tag = BillOld.omodel.HSupID.ToString();
            txtHDeptID.Tag = BillOld.omodel.HDeptID.ToString();
            txtHEmpID.Tag = BillOld.omodel.HEmpID.ToString();
            txtHManagerID.Tag = BillOld.omodel.HManagerID.ToString();
            txtHCurID.Tag = BillOld.omodel.HCurID.ToString();
            txtHWHID.Tag = BillOld.omodel.HWHID.ToString();
            txtHExRate.Text = BillOld.omodel.HExRate.ToString();
            // The rate box is read-only when the currency name is 人民币, the same rule
            // cmdHSupID_Click applies.
            txtHExRate.ReadOnly = txtHCurID.Text.Trim() == "人民币";
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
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

            // Changelock stays true while the rows are filled and is released before SetSumGrid
            // runs once at the end.
            oSumGrid.Changelock = true;
            ClsIF_Material_View oMat = new ClsIF_Material_View();
            ClsIF_Unit_View oUnit = new ClsIF_Unit_View();
            int i = 0;
            foreach (ClsCg_POInStockBillSub oSub in BillOld.DetailColl)
            {
                // A row is appended whenever i comes within 9 of the row count. For example, with
                // 50 rows ready and a 45-line bill, rows are added at i = 41 through 44, ending at
                // 54 rows. Row i therefore always exists.
                if (i > grdMain.Rows.Count - 10) grdMain.Rows.Add();
                DataGridViewRow oRow = grdMain.Rows[i];
                // The material id is written even if its lookup fails. In that case the number,
                // name and model cells stay blank.
                oRow.Cells[HMaterIDCol].Value = oSub.HMaterID.ToString();
                if (oMat.GetInfoByID(oSub.HMaterID))
                {
                    oRow.Cells[HMaterNumberCol].Value = oMat.omodel.HNumber;
                    oRow.Cells[HMaterNameCol].Value = oMat.omodel.HName;
                    oRow.Cells[HMaterModelCol].Value = oMat.omodel.HModel;
                    oRow.Cells[HSubjoinCol].Value = oMat.omodel.HSubjoin;
                    oRow.Cells[HColorCol].Value = oMat.omodel.HColor;
                }
                oRow.Cells[HUnitIDCol].Value = oSub.HUnitID.ToString();
                if (oUnit.GetInfoByID(oSub.HUnitID))
                {
                    oRow.Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                    oRow.Cells[HUnitNameCol].Value = oUnit.omodel.HName;
                }
                oRow.Cells[HWHIDCol].Value = oSub.HWHID.ToString();
                // The warehouse code and name come from the list rows whose hsubid equals this
                // line's HEntryID. If several match, the last one wins. If none match, the cells
                // stay blank.
                foreach (DataRow oLine in oTable.Select("hsubid=" + oSub.HEntryID))
                {
                    oRow.Cells[HWHNumberCol].Value = oLine["收料仓库代码"].ToString();
                    oRow.Cells[HWHNameCol].Value = oLine["收料仓库"].ToString();
                }
                // The must-receive column is not refilled on reload. Only Sub_WriteInForm sets it.
                oRow.Cells[HQtyCol].Value = oSub.HQty;
                oRow.Cells[HCheckQtyCol].Value = oSub.HCheckQty;
                oRow.Cells[HPassQtyCol].Value = oSub.HPassQty;
                oRow.Cells[HBadQtyCol].Value = oSub.HBadQty;
                oRow.Cells[HPriceCol].Value = oSub.HPrice;
                oRow.Cells[HMoneyCol].Value = oSub.HMoney;
                oRow.Cells[HTaxPriceCol].Value = oSub.HTaxPrice;
                oRow.Cells[HTaxMoneyCol].Value = oSub.HTaxMoney;
                oRow.Cells[HRemarkCol].Value = oSub.HRemark;
                oRow.Cells[HPOOrderInterIDCol].Value = oSub.HPOOrderInterID.ToString();
                oRow.Cells[HPOOrderEntryIDCol].Value = oSub.HPOOrderEntryID.ToString();
                oRow.Cells[HPOOrderBillNoCol].Value = oSub.HPOOrderBillNo;
                oRow.Cells[HSourceInterIDCol].Value = oSub.HSourceInterID.ToString();
                oRow.Cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID.ToString();
                oRow.Cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                oRow.Cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                oRow.Cells[HRelationQtyCol].Value = oSub.HRelationQty;
                oRow.Cells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                oRow.Cells[HCloseManCol].Value = oSub.HCloseMan;
                oRow.Cells[HEntryCloseDateCol].Value = oSub.HEntryCloseDate;
                oRow.Cells[HCloseTypeCol].Value = oSub.HCloseType;
                oRow.Cells[HEntryIDCol].Value = oSub.HEntryID.ToString();
                i++;
            }
            // Releasing the lock, refreshing the totals, setting the toolbar from the freshly
            // filled labels and locking the bill number end every successful show.
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure: supplier, department and
        /// currency ids must be non-zero, the rate must be above 0, the bill number must be present
        /// and unique, and at least one detail row must have a material. Only the typed number is
        /// checked against the store.
        /// </summary>
        private Boolean Sub_AllowSave()
        {
            // The id comes from the Tag set by a lookup. Text typed without a lookup leaves the
            // Tag as it was.
            if (ClsPub.isLong(txtHSupID.Tag) == 0)
            {
                MessageBox.Show("供应商没有选择！","提示");
                return false;
            }
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                txtHDeptID.Focus();
                return false;
            }
            if (ClsPub.isLong(txtHCurID.Tag) == 0)
            {
                MessageBox.Show("币别没有选择！", "提示");
                txtHCurID.Focus();
                return false;
            }
            if (ClsPub.isSingle(txtHExRate.Text) <= 0)
            {
                MessageBox.Show("汇率必须大于0！", "提示");
                txtHExRate.Focus();
                return false;
            }

            if (ClsPub.isStrNull(txtHBillNo.Text)=="")			
            {
                MessageBox.Show("单据号不能为空！", "提示");
                txtHBillNo.Focus();
                return false;
            }
            // Gets the status and BillOld's id, so an edited bill does not clash with its own
            // stored number.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            // The save needs at least one row with a material.
            bool bHasDetailRow = false;
            for (int x = 0; x < grdMain.RowCount; x++)
            {
                if (!IsNullRow(x))
                {
                    bHasDetailRow=true;
                    break;
                }
            }
            if (!bHasDetailRow)
            {
                MessageBox.Show("表体明细行不存在！请录入！","提示");
                return false;
            }

            return true;
        }
        private Boolean Sub_SaveBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return false;
            // Rebuilt on every attempt, so a failed save leaves no details behind to be added
            // twice.
            BillNew = new ClsCg_POInStockBill();
            //焦点移走
            lblCaption.Focus();
 
            // All header checks run before anything is copied into BillNew, so a rejected save
            // changes no state.
            if (!Sub_AllowSave()) return false;
            // In edit and Retract mode the stored id is carried over for ModifyBill. In add mode
            // it is left as the new object has it.
            if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
                BillNew.omodel.HInterID =BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.Retract ) 
                BillNew.omodel.HInterID = BillOld.omodel.HInterID ;

            int iY = 0;
            int iP = 0;
            string mssg = "";
            // Maps the bill date to an accounting year and period. If the date is not allowed, the
            // save stops with the helper's message.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value , ref iY, ref iP, ref mssg))
            {
                MessageBox.Show(mssg, "提示");
                return false ;
            }

            BillNew.omodel.HMainSourceBillType = cmbSourceBillType.Text ;
            BillNew.omodel.HYear = iY;
            BillNew.omodel.HPeriod = iP;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate=dtpHDate.Value ;
            BillNew.omodel.HRemark=txtHRemark.Text.Trim();
            BillNew.omodel.HAddress = ClsPub.isStrNull(txtHAddress.Text);
            BillNew.omodel.HSupID = ClsPub.isLong(txtHSupID.Tag);
            BillNew.omodel.HCurID = ClsPub.isLong(txtHCurID.Tag);
            BillNew.omodel.HWHID = ClsPub.isLong(txtHWHID.Tag);
            BillNew.omodel.HExRate = ClsPub.isSingle(txtHExRate.Text);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HManagerID = ClsPub.isLong(txtHManagerID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);

            BillNew.DetailColl = new List<ClsCg_POInStockBillSub>();
            // Only rows with a non-zero material ID become detail lines. Blank rows are skipped.
            for (int x = 0; x <=  grdMain.RowCount - 1; x++)
            {
                 if (ClsPub.isLong(grdMain.Rows[x].Cells[HMaterIDCol].Value) != 0)
                {
                    //-----单身赋值
                    ClsCg_POInStockBillSub omodSub = new ClsCg_POInStockBillSub();
                    // Entry ids follow grid positions, not a dense count. Filled rows 0 and 2 with
                    // a blank row 1 become entries 1 and 3. Sub_ShowBill later matches list rows
                    // by this HEntryID.
                    omodSub.HEntryID = x + 1;
                    omodSub.HRemark = ClsPub.isStrNull(grdMain.Rows[x].Cells[HRemarkCol].Value);
                    omodSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[x].Cells[HSourceInterIDCol].Value);
                    omodSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[x].Cells[HSourceEntryIDCol].Value);
                    omodSub.HSourceBillType  = ClsPub.isStrNull(grdMain.Rows[x].Cells[HSourceBillTypeCol].Value);
                    omodSub.HSourceBillNo  = ClsPub.isStrNull(grdMain.Rows[x].Cells[HSourceBillNoCol].Value);
                    omodSub.HRelationQty = ClsPub.isDoule(grdMain.Rows[x].Cells[HRelationQtyCol].Value);
                    omodSub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[x].Cells[HRelationMoneyCol].Value);
                    omodSub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[x].Cells[HCloseManCol].Value);
                    omodSub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[x].Cells[HEntryCloseDateCol].Value);
                    omodSub.HCloseType = ClsPub.isBool(grdMain.Rows[x].Cells[HCloseTypeCol].Value);
                    omodSub.HMaterID = ClsPub.isLong(grdMain.Rows[x].Cells[HMaterIDCol].Value);
                    omodSub.HUnitID = ClsPub.isLong(grdMain.Rows[x].Cells[HUnitIDCol].Value);
                    omodSub.HQty = ClsPub.isDoule(grdMain.Rows[x].Cells[HQtyCol].Value);
                    // Checked inside the loop. A row with a material and a quantity of 0 or less
                    // stops the save before anything is written, and the message gives the grid
                    // row number (x + 1).
                    if (omodSub.HQty <=0)
                    {
                        MessageBox.Show("第"+ClsPub.isStrNull (x+1)+"行，数量不能为0或者小于0");
                        return false;
                    }
                    omodSub.HCheckQty = ClsPub.isDoule(grdMain.Rows[x].Cells[HCheckQtyCol].Value);
                    omodSub.HPassQty= ClsPub.isDoule(grdMain.Rows[x].Cells[HPassQtyCol].Value);
                    omodSub.HBadQty = ClsPub.isDoule(grdMain.Rows[x].Cells[HBadQtyCol].Value);
                    omodSub.HPrice = ClsPub.isDoule(grdMain.Rows[x].Cells[HPriceCol].Value);
                    omodSub.HMoney = ClsPub.isDoule(grdMain.Rows[x].Cells[HMoneyCol].Value);
                    omodSub.HTaxPrice = ClsPub.isDoule(grdMain.Rows[x].Cells[HTaxPriceCol].Value);
                    omodSub.HTaxMoney = ClsPub.isDoule(grdMain.Rows[x].Cells[HTaxMoneyCol].Value);
                    omodSub.HWHID = ClsPub.isLong(grdMain.Rows[x].Cells[HWHIDCol].Value);
                    omodSub.HPOOrderInterID = ClsPub.isLong(grdMain.Rows[x].Cells[HPOOrderInterIDCol].Value);
                    omodSub.HPOOrderEntryID  = ClsPub.isLong(grdMain.Rows[x].Cells[HPOOrderEntryIDCol].Value);
                    omodSub.HPOOrderBillNo  = ClsPub.isStrNull(grdMain.Rows[x].Cells[HPOOrderBillNoCol].Value);
                    BillNew.DetailColl.Add(omodSub);
                }
            }
            Boolean blnSave;
            // Any status other than bsadd, including Retract, goes through ModifyBill.
            if (BillStatus == ClsPub.Enum_BillStatus.bsadd)
            {
                blnSave = BillNew.AddBill( ref ClsPub.sExeReturnInfo);
            }
            else
            {
                blnSave = BillNew.ModifyBill(BillNew.omodel.HInterID,  ref ClsPub.sExeReturnInfo);
            }
            if (blnSave)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an add, BillOld takes the id that BillNew holds after AddBill, and the
                // bill is reloaded in view mode. After an edit, the status becomes view without a
                // reload.
                if (BillStatus == ClsPub.Enum_BillStatus.bsadd)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsview;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID ;
                    Sub_ShowBill();
                }
                else if (BillStatus ==ClsPub.Enum_BillStatus.bsEdit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsview  ;

                }
                Sub_OperStatus();
                return true;
             }
             else 
             {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo , "提示");
                return false;
             }
        }
        /// <summary>
        /// Called from each Sub_ClearBill and from FillSelectData. It rebuilds the 37 columns
        /// through the shared first and last setup, sets the headers, hides the internal columns,
        /// and refills the source-type list.
        /// </summary>
        private void initGrid()  //网格的初始化
        { 
            
            
            grdMain.ColumnCount = 37;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[HUnitNumberCol].HeaderText = "计量单位代码";
            grdMain.Columns[HUnitNameCol].HeaderText = "计量单位名称";
            grdMain.Columns[HQtyCol].HeaderText = "到货数量";
            grdMain.Columns[HCheckQtyCol].HeaderText = "检验数";
            grdMain.Columns[HPassQtyCol].HeaderText = "合格数";
            grdMain.Columns[HQtyMustCol].HeaderText = "应收数量";
            grdMain.Columns[HBadQtyCol].HeaderText = "不合格数";
            grdMain.Columns[HPriceCol].HeaderText = "单价";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";
            grdMain.Columns[HTaxPriceCol].HeaderText = "含税单价";
            grdMain.Columns[HTaxMoneyCol].HeaderText = "含税金额";
            grdMain.Columns[HWHNumberCol].HeaderText = "收料仓库代码";
            grdMain.Columns[HWHNameCol].HeaderText = "收料仓库名称";
           grdMain.Columns[HPOOrderInterIDCol].HeaderText = "采购订单主内码";
            grdMain.Columns[HPOOrderEntryIDCol].HeaderText = "采购订单子内码";
            grdMain.Columns[HPOOrderBillNoCol].HeaderText = "采购订单号";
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

 
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HSubjoinCol].Visible = false;
            grdMain.Columns[HColorCol].Visible = false;
            grdMain.Columns[HCheckQtyCol].Visible = false;
            grdMain.Columns[HPassQtyCol].Visible = false;
            grdMain.Columns[HBadQtyCol].Visible = false;
 
            // Hides columns 20 to 36 inclusive, which is 17 columns. These hold order links,
            // source links, the warehouse, unit and material ids, and close data.
            for (int i = HPOOrderInterIDCol; i <= HMaterIDCol; i++)
            {
                grdMain.Columns[i].Visible = false;
            }

            // sEditCols lists the editable column indexes passed to initGridLast.
            // sSumCols lists the quantity and money columns totalled in the sum row.
            string sEditCols = HQtyCol + "," + HMaterNumberCol + "," + HUnitNumberCol + "," + HPriceCol + "," + HCheckQtyCol + "," + HPassQtyCol + "," + HBadQtyCol + "," + HMoneyCol + "," + HWHNumberCol + "," + HRemarkCol ;
            string sSumCols = HQtyCol + "," + HMoneyCol ;
            Xt_BaseBillFun.initGridLast(sEditCols, sSumCols, oSumGrid);
            // Fills the list with the source types registered for ModName and selects the first.
            // Selecting index 0 throws if the list comes back empty.
            ClsPub_BLL.GetBillSource(ModName, false, cmbSourceBillType);
            cmbSourceBillType.SelectedIndex = 0;

        }
        /// <summary>
        /// Skips blank rows. Then it recomputes the row twice with the quantity shared: once with
        /// price and money, once with tax price and tax money. sCol tells the helper which cell
        /// changed.
        /// </summary>
        public void Sub_RowCount(int sRow, int sCol)
        {
            if (IsNullRow(sRow)) return;
            ClsPub_BLL.Sub_RowCount(grdMain, sRow, sCol, HQtyCol, HPriceCol, HMoneyCol);
            ClsPub_BLL.Sub_RowCount(grdMain, sRow, sCol, HQtyCol, HTaxPriceCol, HTaxMoneyCol);
        }

        /// <summary>
        /// Recomputes each non-blank row as though its quantity had just changed.
        /// </summary>
        public void ReCountAllRow()
        {
            for (int r = 0; r < grdMain.Rows.Count; r++)
            {
                if (!IsNullRow(r))
                {
                    Sub_RowCount(r, HQtyCol);
                }
            }
        }


        /// <summary>
        /// Returns false for the material-number and unit-name columns. For any other column it
        /// clears oSumGrid.EditStatus and returns true.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int iRow = oCell.Row;
            int iCol = oCell.Col;
            if (iCol == HMaterNumberCol )
            {
                return false;
            }
            if (iCol == HUnitNameCol )
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true ;
        }


        private bool CheckGridRow(int Row)
        {
            Cell oCell=new Cell ();
            int c = 0;
            
            return true ;

        }
 
        /// <summary>
        /// Nothing happens unless the grid is editable (add or edit mode).
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // F7 opens a picker for the material, unit or warehouse column of the current row. F6
            // is accepted and does nothing.
            ClsIF_Material_View oMat = new ClsIF_Material_View();
            ClsIF_Unit_View oUnit = new ClsIF_Unit_View();
            if (!grdStatus) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        case HMaterNumberCol :
                            ClsBaseSelect_InterFace.SetGridByMater(grdMain, sRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterModelCol, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            // A newly picked material starts with quantity 1, and the amounts are
                            // recomputed at once.
                            grdMain.Rows[sRow].Cells[HQtyCol].Value = 1;
                            Sub_RowCount(sRow, HQtyCol);
                            // The editor text is synced to the picked code, because ending the
                            // edit writes the editor text back into the cell and would otherwise
                            // bring back what was typed.
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                            break;
                        case HUnitNumberCol  :
                            ClsBaseSelect_InterFace.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);
                            break;
                        case HWHNumberCol:
                            ClsBaseSelect_InterFace.SetGridByWarehouse(grdMain, sRow, HWHIDCol, HWHNumberCol, HWHNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HWHNumberCol].Value);
                            break;
                    }
                    break;
                case (int)Keys.F6:
                    break;

            }
        }
        /// <summary>
        /// A row counts as blank when its material ID column is empty or 0.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        } 
 

        /// <summary>
        /// Cancels the edit whenever Xt_BaseBillFun.AllowEdit returns true for the grid status, the
        /// oSumGrid settings and the column.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int c = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, c)) e.Cancel = true;
        }

        /// <summary>
        /// Scrolling and width changes move the grdMain columns, so the totals row is realigned to
        /// match.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        /// <summary>
        /// Refreshes the totals, recomputes the edited row, then unhooks the KeyDown handler.
        /// DataGridView reuses its editing control, so without this each new edit would add another
        /// subscription and keys would be handled more than once.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_RowCount(e.RowIndex, e.ColumnIndex);
            if (this.EditingControl  != null)
            {
                // The -= removes one earlier subscription, because delegates made from the same
                // method and target compare equal.
                this.EditingControl.KeyDown -= new System.Windows.Forms.KeyEventHandler(EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }

        /// <summary>
        /// Does nothing outside add and edit mode. The row check that follows returns true in every
        /// case.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                return;
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Holds the text box editing the current cell, from EditingControlShowing until
        /// CellEndEdit. Sub_GridKey and ProcessCmdKey write the picked codes into it.
        /// </summary>
        DataGridViewTextBoxEditingControl EditingControl = null;

        /// <summary>
        /// Only text-box editors get the key hook. Other editor types are left alone.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    this.EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    this.EditingControl.KeyDown += new System.Windows.Forms.KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
         
        /// <summary>
        /// Forwards each key in the cell editor with the current row and column. Sub_GridKey
        /// ignores it unless grdStatus is true.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// The user picks a template in Gy_OpenTmp. Only an okRun result loads it and opens the
        /// preview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp fTmp = new Gy_OpenTmp();
            fTmp.sBillName = ModName;
            fTmp.sBillModel = ModCaption;
            fTmp.ShowDialog();
            if (fTmp.OKTag == ClsPub.Enum_OKTag.okRun)
            {
                Sub_SetReport(fTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Fills the report header fields from the control text as displayed, so names are printed
        /// rather than ids.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("业务员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
            Report.FieldByName("订单编号").AsString = txtHInnerBillNo.Text;
            Report.FieldByName("币种").AsString = txtHCurID.Text;
            Report.FieldByName("客户").AsString = txtHSupID.Text;
            Report.FieldByName("发货地址").AsString = txtHAddress.Text;
            Report.FieldByName("制单人").AsString = txtHMaker.Text;
            Report.FieldByName("审核人").AsString = txtHChecker.Text;
            Report.FieldByName("审核日期").AsString = txtHCheckDate.Text;
        }

        /// <summary>
        /// Fills the report's detail records from grdMain, passing HMaterIDCol as the key column,
        /// with an empty DataTable as the extra source.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            Utility.FillRecordToReport(Report, grdMain, new System.Data.DataTable(), HMaterIDCol);
        }

        /// <summary>
        /// A new report object each time, loaded from the chosen template, with the two fill
        /// handlers hooked.
        /// </summary>
        private void Sub_SetReport(string sPath)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sPath);
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

  
        /// <summary>
        /// Opens the template dialog for this bill type and does nothing with the result.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp fTmp = new Gy_OpenTmp();
            fTmp.sBillName = ModName;
            fTmp.sBillModel = ModCaption;
            fTmp.ShowDialog();
        }
 
        /// <summary>
        /// Same flow as the preview, but sends the report to the printer.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp fTmp = new Gy_OpenTmp();
            fTmp.sBillName = ModName;
            fTmp.sBillModel = ModCaption;
            fTmp.ShowDialog();
            if (fTmp.OKTag == ClsPub.Enum_OKTag.okRun)
            {
                Sub_SetReport(fTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Rebuilds the grid, then writes one row per selected purchase-order line (type 1102),
        /// reading each from the order list view by its main and sub ids. The lock holds while rows
        /// are filled, and the totals refresh once at the end.
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet oSet;
            ClsCN oCN=new ClsCN ();
            oSumGrid.Changelock = true;
            initGrid();
            // i advances for every selected item, and Sub_WriteInForm writes to row index i.
            int i = -1;
            foreach (BillSelect omod in oList)
            {
                i = i + 1;
                if (omod.BillType == "1102")
                {

                    grdMain.Rows.Add();
                    // DoEvents lets the grid repaint between rows during a long selection.
                    System.Windows.Forms.Application.DoEvents();
                    oSet = oCN.RunProcReturn("select * from h_v_IF_POOrderBillList where hmainid=" + omod.BillMainID.ToString() + " and hsubid=" + omod.BillSubID.ToString(), "h_v_IF_POOrderBillList");
                    Sub_WriteInForm(oSet.Tables[0], i);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Copies one order line into grid row i. It also overwrites the header with that line's
        /// supplier, department, currency, rate, salesman, address and remark, so the last line
        /// written decides the header.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门"].ToString();
            txtHSupID.Text = oTable.Rows[0]["供应商"].ToString();
            txtHSupID.Tag = oTable.Rows[0]["HSupID"].ToString();
            txtHCurID.Text = oTable.Rows[0]["币别"].ToString();
            txtHExRate.Text = oTable.Rows[0]["汇率"].ToString();
            txtHCurID.Tag = oTable.Rows[0]["HCurID"].ToString();
            txtHEmpID.Text = oTable.Rows[0]["业务员"].ToString();
            txtHEmpID.Tag = oTable.Rows[0]["HEmpID"].ToString();
            txtHAddress.Text = oTable.Rows[0]["交货地点"].ToString();
            txtHRemark.Text = oTable.Rows[0]["表头备注"].ToString();

            // Marks the row with "*" in the hidden tag column.
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();
            grdMain.Rows[i].Cells[HPriceCol].Value = ClsPub.isDoule (oTable.Rows[0]["单价"],4);
            grdMain.Rows[i].Cells[HTaxPriceCol].Value = ClsPub.isDoule(oTable.Rows[0]["含税单价"], 4);
            // The unlinked quantity, rounded to 2 places, fills both the arrival and the
            // must-receive columns. Prices are rounded to 4 places.
            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["未关联数量"],2);
            grdMain.Rows[i].Cells[HQtyMustCol].Value = ClsPub.isDoule(oTable.Rows[0]["未关联数量"], 2);
            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            grdMain.Rows[i].Cells[HUnitNumberCol].Value = oTable.Rows[0]["计量单位代码"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();
            // The order's ids and number are stored twice, as the generic source link and as the
            // purchase-order link, and both are saved.
            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString(); 
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString(); 
            grdMain.Rows[i].Cells[HSourceBillTypeCol].Value =oTable.Rows[0]["单据类型"].ToString();
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
            grdMain.Rows[i].Cells[HPOOrderInterIDCol].Value   = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HPOOrderEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HPOOrderBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
            // Computes money and tax money from the copied quantity and prices.
            Sub_RowCount(i, HQtyCol);

 
        }
 
        #region 文本框按钮事件
        private void cmdHWHID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByWarehouse(txtHWHID);
            // Picking a header warehouse pushes it into the warehouse columns of the grid rows.
            ClsPub_BLL.SetGridWarehouse_IF(ClsPub.isLong(txtHWHID.Tag), grdMain, HMaterIDCol, HWHIDCol, HWHNameCol, HWHNumberCol);
        }
        /// <summary>
        /// Each lookup box's TextChanged handler hands the box to ClsPub_BLL.Sub_ClearText.
        /// </summary>
        private void txtHWHID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(txtHWHID);  
        }


        /// <summary>
        /// After a supplier is picked, the supplier's currency and exchange rate are filled in,
        /// when one is found for the new supplier id.
        /// </summary>
        private void cmdHSupID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextBySupplier(txtHSupID);
            ClsIF_Currency_View omodel = new ClsIF_Currency_View();
            if (omodel.GetInfoBySupplier(ClsPub.isLong(txtHSupID.Tag))==true)
            {
                txtHCurID.Tag = omodel.omodel.HItemID.ToString();
                txtHCurID.Text = omodel.omodel.HName;
                txtHExRate.Text = omodel.omodel.HExchangeRate.ToString();
                // The rate box is locked for 人民币 and unlocked for any other currency, the same
                // rule Sub_ShowBill applies.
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
            ClsPub_BLL.Sub_ClearText(txtHSupID);  
        }

        /// <summary>
        /// The currency picker fills both the currency box and the rate box.
        /// </summary>
        private void cmdHCurID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByCur(txtHCurID ,txtHExRate );
        }
        /// <summary>
        /// Emptying the currency text resets its id to 0 and blanks the rate, so Sub_AllowSave
        /// rejects the bill until a currency is chosen again.
        /// </summary>
        private void txtHCurID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCurID.Text.Trim() == "")
            {
                txtHCurID.Tag = "0";
                txtHExRate.Text = "";
            }
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByEmp(txtHEmpID);
        }
        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(txtHEmpID);  
        }

        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByEmp(txtHManagerID);
        }
        private void txtHMangerID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(txtHManagerID);  
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_InterFace.SetTextByDept(txtHDeptID);
        }
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(txtHDeptID);  
        }
        #endregion
 
        /// <summary>
        /// Only the 采购订单 source type opens a selection. The rows chosen there replace the whole
        /// grid through FillSelectData.
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            if (cmbSourceBillType.Text.Trim() == "采购订单")
            {
                Cls_S_IF_POOrderBill omodel = new Cls_S_IF_POOrderBill();
                if (omodel.Refresh(""))
                {
                    FillSelectData(omodel.oBillSelectColl);
                }

            }
            // The source type is locked after any click, including when no selection was made or
            // the type was not 采购订单.
            cmbSourceBillType.Enabled = false;

        }
  
        /// <summary>
        /// After the hide-column dialog closes, the saved hidden-column settings for this form are
        /// applied to grdMain.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gy_GridView_Hide frmHide = new Gy_GridView_Hide();
            frmHide.KeyItem = this.Name;
            frmHide.oGrd = grdMain;
            frmHide.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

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
        /// F1, F2, F3 and F12 open query windows about the current row's material. They work in any
        /// mode, since nothing here tests grdStatus.
        /// </summary>
        private void grdMain_KeyDown(object sender, KeyEventArgs e)
        {
            string strSQLSelect = ""; 
            string strWhere = ""; 

            // Lookups work only on rows with a material. No current row, or a row without one,
            // returns at once.
            if (grdMain.CurrentRow == null || ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value) == 0) return;
            // F1 lists the 50 newest purchase stock-in lines for the material, and F2 lists the 50
            // newest sales-out lines. Both are ordered by hmainid, newest first.
            if (e.KeyCode == Keys.F1)
            {
                strSQLSelect = "select top 50 * from  h_v_IF_POStockInBillList where hmaterid=" + ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString() + " order by hmainid desc";
                strWhere = "";
                Gy_ReportQuery fQuery = new Gy_ReportQuery();
                fQuery.sSQL = strSQLSelect;
                fQuery.sDlgWhere = strWhere;
                fQuery.ModCaption = "采购入库记录";
                fQuery.ShowDialog();
            }
            if (e.KeyCode == Keys.F2)
            {
                strSQLSelect = "select top 50 * from  h_v_IF_SellOutBillList where hmaterid=" + ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString() + " order by hmainid desc";
                strWhere = "";
                Gy_ReportQuery fQuery = new Gy_ReportQuery();
                fQuery.sSQL = strSQLSelect;
                fQuery.sDlgWhere = strWhere;
                fQuery.ModCaption = "销售出库记录";
                fQuery.ShowDialog();
            }
            if (e.KeyCode == Keys.F3)
            {
                // F3 runs a stored procedure and passes the material id in sDlgWhere rather than
                // inside the SQL text.
                strSQLSelect = "exec h_p_IF_ICStockBillList ";
                strWhere  =ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString();
                Gy_ReportQuery fQuery = new Gy_ReportQuery();
                fQuery.sSQL = strSQLSelect;
                fQuery.sDlgWhere = strWhere;
                fQuery.ModCaption = "出入库记录";
                fQuery.ShowDialog();
            }
            if (e.KeyCode == Keys.F12)
            {
                strSQLSelect = "select * from  h_v_IF_ICInventoryList where hmaterid=" + ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString();
                strWhere = "";
                Gy_ReportQuery fQuery = new Gy_ReportQuery();
                fQuery.sSQL = strSQLSelect;
                fQuery.sDlgWhere = strWhere;
                fQuery.ModCaption = "及时库存";
                fQuery.ShowDialog();
            }
        }

        /// <summary>
        /// A mouse-up on the grid refreshes the stock label for the current row, if there is one.
        /// </summary>
        private void grdMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (grdMain.CurrentRow == null) return;
            ShowStockQty(grdMain.CurrentRow.Index );
        }
        /// <summary>
        /// Shows the stock text for the row's material. A row without a material, or a failed
        /// lookup, clears the label.
        /// </summary>
        private void ShowStockQty(int sRow)
        {
            ClsIF_Material_View omodel = new ClsIF_Material_View();
            if (ClsPub.isLong(grdMain.Rows[sRow].Cells[HMaterIDCol].Value) != 0)
            {
                string sText = "";
                if (omodel.GetStockQty(ClsPub.isLong(grdMain.Rows[sRow].Cells[HMaterIDCol].Value), ref sText))
                {
                    lblHStockQty.Text = sText;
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

        //下拉列表事件
        private void txtHSupID_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter opens a drop-down list under the box. SetXY works out its position from the
            // form, P1 and gbUp offsets.
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                ClsPub_BLL.SetXY(this ,P1, gbUp  , txtHSupID , ref iX, ref iY);
                ClsBaseDownSelect_InterFace.SetTextBySupplier(txtHSupID, iX, iY);
            
            }
            
        }
        /// <summary>
        /// The currency drop-down also fills the rate box.
        /// </summary>
        private void txtHCurID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHCurID, ref iX, ref iY);
                ClsBaseDownSelect_InterFace.SetTextByCurrency (txtHCurID, txtHExRate ,iX, iY);
            }
        }
        private void txtHManagerID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHManagerID, ref iX, ref iY);
                ClsBaseDownSelect_InterFace.SetTextByEmployee(txtHManagerID, iX, iY);
            }

        }

        private void txtHEmpID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHEmpID, ref iX, ref iY);
                ClsBaseDownSelect_InterFace.SetTextByEmployee(txtHEmpID, iX, iY);

            }

        }

        private void txtHWHID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHWHID, ref iX, ref iY);
                ClsBaseDownSelect_InterFace.SetTextByWarehouse(txtHWHID, iX, iY);
            }
        }

        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int iX = 0;
                int iY = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHDeptID, ref iX, ref iY);
                ClsBaseDownSelect_InterFace.SetTextByDept(txtHDeptID, iX, iY);
            }
        }
        /// <summary>
        /// Return during a cell edit is taken over. Returning true marks the key as handled, so the
        /// grid does not move down a row. In non-material columns that is all it does. In the
        /// material-number column it opens a material drop-down at the cell.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            enterkey = false;
            if (keyData == (Keys.Return))
            {
                if (grdMain.IsCurrentCellInEditMode)
                {
                    enterkey = true; 
                    if (grdMain.CurrentCell.ColumnIndex != HMaterNumberCol)
                    {
                        return true;
                    }
                    // The drop-down position starts at a 40-pixel offset and grows by the heights
                    // of displayed rows and the widths of displayed columns from the current cell
                    // back to row/column 1, so the current row and column are included. For
                    // example, with the current cell at row 3 and column 2, rows 20 pixels high
                    // and column 1 (visible) 100 wide: iY = 40 + 3 × 20 = 100 and iX = 40 +
                    // (width of column 2) + 100.
                    int iX = 40;
                    int iY = 40;

                    for (int i = grdMain.CurrentCell.RowIndex; i > 0; i--)
                    {
                        if (grdMain.Rows[i].Displayed)
                            iY = iY + grdMain.Rows[i].Height;
                    }
                    for (int i = grdMain.CurrentCell.ColumnIndex  ; i > 0; i--)
                    {
                        if (grdMain.Columns[i].Displayed)
                            iX = iX + grdMain.Columns[i].Width;
                    }

                    int NewPx;
                    int NewPy;
                    string sText;

                    // Screen position is the form location plus the grid location plus the cell
                    // offset, with 35 more pixels added to Y.
                    NewPx = this.Location.X + grdMain.Location.X + iX;
                    NewPy = this.Location.Y + grdMain.Location.Y + iY + 35;

                    // The typed text is copied into the cell first, so the drop-down searches with
                    // what the user entered.
                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value = EditingControl.Text;
                    sText = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value);
                    {
                        // The drop-down writes the chosen material id into the row. A zero id
                        // afterwards means nothing was chosen, and the row is left as it was.
                        ClsBaseDownSelect_InterFace.SetGridByMater(grdMain, sText, grdMain.CurrentRow.Index, HMaterIDCol, NewPx, NewPy);
                        if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterIDCol].Value) != 0)
                        {
                            ClsIF_Material_View oMat = new ClsIF_Material_View();
                            ClsIF_Unit_View oUnit = new ClsIF_Unit_View();
                            ClsGy_MatePriceSup_Ctl oPrice = new ClsGy_MatePriceSup_Ctl();
                            if (oMat.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterIDCol].Value)))
                            {
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterNumberCol].Value = oMat.omodel.HNumber;
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterModelCol].Value = oMat.omodel.HModel;
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterNameCol].Value = oMat.omodel.HName;
                                // The unit id starts as the material's HUnitID and is replaced by
                                // the unit's HItemID when the unit lookup succeeds.
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitIDCol].Value = oMat.omodel.HUnitID.ToString();
                                if (oUnit.GetInfoByID(oMat.omodel.HUnitID))
                                {
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitIDCol].Value = oUnit.omodel.HItemID;
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitNameCol].Value = oUnit.omodel.HName;
                                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                                }
                                // As with F7, a newly chosen material starts at quantity 1 with
                                // recomputed amounts, and the editor text is synced to the stored
                                // code.
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[HQtyCol].Value = 1;
                                Sub_RowCount(grdMain.CurrentRow.Index, HQtyCol);
                                EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                            }
                        }
                    
                    }
                    // Returned whether or not a material was chosen, so Return never reaches the
                    // grid while the material cell is being edited.
                    return true;
                }
                
            }
            // Every other key, and Return outside cell edit mode, is handled as usual.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
