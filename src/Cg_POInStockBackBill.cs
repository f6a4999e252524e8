/*
 * Edits returned-material notices (退料通知单). The form has a header of supplier, department,
 * employee, manager, currency and warehouse lookups above a 34-column detail grid whose positions
 * are fixed by the column constants. BillOld holds the bill loaded from the database, keyed by
 * omodel.HInterID; BillNew is rebuilt from the controls on every save and sent to AddBill or
 * ModifyBill. Sub_OperStatus turns BillStatus (browse, add, modify) into button states, header
 * locking and the grdStatus flag, and grdStatus in turn gates grid editing and F7 lookups. The
 * first timer1 tick shows BillOld or starts a new bill; check, close, cancellation and their
 * reversals each end by reloading through Sub_ShowBill. Detail rows come from typed entries, Enter
 * or F7 lookups, or purchase-order and receiving-notice lines picked through cmdSourceBillNo, and
 * oSumGrid ties grdMain to the totals grid grdSum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace DravaVel
{
    /// <summary>
    /// 退料通知单
    /// </summary>
    public partial class Cg_POInStockBackBill : System.Windows.Forms.Form
    {  
        #region 窗体变量
  
        /// <summary>
        /// Column indexes into grdMain. Every read and write of a detail cell goes through these,
        /// and initGrid sets ColumnCount to 34, so they must stay within 0 to 33. initGrid hides
        /// the whole span from HPOOrderInterIDCol to HMaterIDCol with a loop, so a column added
        /// inside that span is hidden with it.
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
        /// <summary>
        /// Only Sub_WriteInForm_Or fills this column, from the purchase-order line's related
        /// quantity. Sub_SaveBill does not copy it into the detail model, so it lives only on
        /// screen.
        /// </summary>
        public const short HQtyMustCol = 9;
        public const short HQtyCol = 10;
        public const short HPriceCol = 11;
        public const short HMoneyCol = 12;
        public const short HTaxPriceCol = 13;
        public const short HTaxMoneyCol = 14;
        public const short HWHNumberCol = 15;
        public const short HWHNameCol = 16;
        /// <summary>
        /// The displayed name of the receiving warehouse; Sub_ShowBill fills it together with
        /// HWHNumberCol from the list view, matching on the entry id.
        /// </summary>
        public const short HRemarkCol = 17;
        public const short HPOOrderInterIDCol = 18;
        public const short HPOOrderEntryIDCol = 19;
        public const short HPOOrderBillNoCol = 20;
        public const short HSourceInterIDCol = 21;
        public const short HSourceEntryIDCol = 22;
        public const short HSourceBillNoCol = 23;
        public const short HSourceBillTypeCol = 24;
        public const short HRelationQtyCol = 25;
        public const short HRelationMoneyCol = 26;
        /// <summary>
        /// The row-closing columns (closer, close date, manual-close flag) are read back into the
        /// detail model on save and rewritten by Sub_ShowBill, but initGrid keeps them hidden.
        /// </summary>
        public const short HCloseManCol = 27;
        public const short HEntryCloseDateCol = 28;
        public const short HCloseTypeCol = 29;
        /// <summary>
        /// HEntryIDCol is written by Sub_ShowBill, but Sub_SaveBill derives the entry id from the
        /// row position instead of reading this cell.
        /// </summary>
        public const short HEntryIDCol = 30;
        public const short HUnitIDCol = 31;
        public const short HWHIDCol = 32;
        /// <summary>
        /// The material id is the test for an empty row: IsNullRow, the save loop, ShowStockQty and
        /// the F1 to F12 history keys all look at this column.
        /// </summary>
        public const short HMaterIDCol = 33;

        /// <summary>
        /// Passed as the bill name to the template dialog before preview, print and template setup,
        /// and to GetBillSource, which fills the source-type combo in initGrid.
        /// </summary>
        public const string ModName = "1105";
        /// <summary>
        /// Used as the window title and caption in Load, and as the model name given to the
        /// template dialog.
        /// </summary>
        public const string ModCaption = "退料通知单";
        public const string ModRightName = "Cg_POInStockBackBill";
        /// <summary>
        /// Right names given to Security_Log. Edit guards save and delete, Check guards check and
        /// uncheck, Close guards close and reopen, and Delete guards cancellation and its undo.
        /// </summary>
        public const string ModRightNameEdit = "Cg_POInStockBackBill_Edit";
        public const string ModRightNameCheck = "Cg_POInStockBackBill_Check";
        public const string ModRightNameClose = "Cg_POInStockBackBill_Close";
        public const string ModRightNameDelete = "Cg_POInStockBackBill_Delete";
        public const string ModRightNameMoney = "Cg_POInStockBackBill_Money";
        public const string ModRightNameQty = "Cg_POInStockBackBill_Qty";
        /// <summary>
        /// Rebuilt from scratch at the start of each save, so nothing from an earlier save
        /// survives. It takes BillOld's id only when modifying. After AddBill, its HInterID is
        /// copied into BillOld so the new bill can be reloaded.
        /// </summary>
        public DAL.ClsCg_POInStockBackBill BillNew = new DAL.ClsCg_POInStockBackBill();
        /// <summary>
        /// The bill on screen. Every status action and Sub_ShowBill use its omodel.HInterID as the
        /// key. Navigation replaces or reloads it, and Sub_AddBill resets it so its id is the fresh
        /// object's value.
        /// </summary>
        public DAL.ClsCg_POInStockBackBill BillOld = new DAL.ClsCg_POInStockBackBill();
        /// <summary>
        /// Set true after a delete attempt and after any save or status action that succeeds.
        /// Nothing in this form sets it back to false.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Chooses the toolbar layout in Sub_OperStatus and decides between AddBill (brwAdd) and
        /// ModifyBill (any other status) in Sub_SaveBill.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;  
        public long KeyID = 0;
        /// <summary>
        /// True only in add and modify. Sub_GridKey and grdMain_CellLeave return early when it is
        /// false, and CellBeginEdit passes it to AllowEdit.
        /// </summary>
        public bool grdStatus = false;
        /// <summary>
        /// The grid's text editor for the cell being edited. It is hooked in EditingControlShowing
        /// and unhooked in CellEndEdit, so KeyDown is attached once per edit. ProcessCmdKey reads
        /// and writes its Text.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Rebuilt by Sub_SetReport for each preview or print, so the handlers hooked there belong
        /// to that one report object.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        /// <summary>
        /// Reset on every key ProcessCmdKey sees, and set true only when Enter arrives while a grid
        /// cell is in edit mode.
        /// </summary>
        private bool enterkey;
        /// <summary>
        /// Shared helper holding both grdMain and grdSum. Load sets its grids and numbering column.
        /// Bulk fills raise Changelock around their writes, and Sub_GridKey and CheckGridCell set
        /// its EditStatus.
        /// </summary>
        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        #endregion 窗体变量
 
        #region 常用方法
        public Cg_POInStockBackBill()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Empties the header group through the shared helper, blanks every audit label except the
        /// maker, and rebuilds the grid. Sub_ShowBill calls it before filling, and Sub_AddBill
        /// calls it after switching to add mode.
        /// </summary>
        public  void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            // The maker shows the current user for a new bill; Sub_ShowBill overwrites it with the
            // stored maker afterwards.
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text  = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            // initGrid also refills the source-type combo and selects its first item, so any combo
            // value must be set after this call.
            initGrid();

        }
        /// <summary>
        /// Reloads the bill from the database first, so the checks run on its stored state rather
        /// than on what the screen shows. It then refuses checked bills, bills with HBillStatus
        /// above 1, and anything Fun_AllowEditBill rejects. Only then does it switch to modify
        /// mode.
        /// </summary>
        private  void Sub_EditBill()
        {
            string sErr = "";
            // A failed reload leaves the form untouched and stops here.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
            {   MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // HBillStatus 0 and 1 pass; any higher value blocks editing. Sub_DeleteBill uses the
            // same limit.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许修改", "提示");
                return;
            }
            // Sub_OperStatus unlocks the header and grid and turns off navigation until the edit
            // is saved or abandoned.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.brwModify;
            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            // The bill number stays locked while modifying; IsExistBillNo on save is given the
            // status and the current id.
            txtHBillNo.Enabled = false;
        }
       
        /// <summary>
        /// Runs its guards in order: the Edit right, a fresh reload, not checked, HBillStatus at
        /// most 1, Fun_AllowDeleteBill, then the user's confirmation. Any refusal returns with
        /// nothing changed.
        /// </summary>
        private  void Sub_DeleteBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName)) return;

            string sErr = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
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

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The failure reason comes back through the shared sExeReturnInfo string.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");

                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // A fresh object replaces the deleted bill, and the code treats an HInterID
                    // still 0 as "nothing found". Sub_Next searches from the deleted number still
                    // in txtHBillNo, then Sub_Prev is tried, then the form is cleared. For
                    // example, deleting the last of three bills finds no next bill and shows the
                    // second.
                    BillOld = new DAL.ClsCg_POInStockBackBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        this.Sub_ClearBill();
                    }
                    // Whatever neighbour was found, the form ends in browse mode with the toolbar
                    // reset.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.brwBrowse;
                    Sub_OperStatus();
                }

            }
        }

        /// <summary>
        /// Stores the grid layout under the form's Name; FormClosing saves it the same way on every
        /// close.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            //保存当前表格显示属性    
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        /// <summary>
        /// Row insertion and removal go through oSumGrid, which holds both grdMain and grdSum.
        /// Sub_OperStatus enables these buttons only in add and modify.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }
        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// Restores the default layout stored under the same Name key that SaveGrid uses.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            //恢复默认表格显示属性
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        /// <summary>
        /// Does something only while adding or modifying, and only after the user confirms. Unsaved
        /// input is dropped by jumping to the first bill, which reloads from the database; if no
        /// bill exists, Sub_First starts a new empty one instead.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.brwAdd || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.brwModify)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
            
        }

        /// <summary>
        /// Draws a 1-pixel gray underline along the bottom edge of each audit label in panel2. For
        /// example, txtHMaker at (71,13) and 98×15 gets a line from (71,28) to (169,28).
        /// </summary>
        private void Cg_POInStockBackBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.panel2.CreateGraphics();
            Pen aPen = new Pen(Color.Gray);
            aPen.Width = 1;
            g.DrawLine(aPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(aPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));

            g.DrawLine(aPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(aPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            
            g.DrawLine(aPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(aPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            
            g.DrawLine(aPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(aPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
        
            g.DrawLine(aPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(aPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
       

        }

        private void Sub_ControlLocation()
        {
          
        
        }
        /// <summary>
        /// Connects oSumGrid to grdMain and grdSum and sets its numbering column. initGrid and
        /// SetSumGrid depend on these settings. The bill itself is shown later by timer1_Tick.
        /// </summary>
        private void Cg_POInStockBackBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
           
        }
        /// <summary>
        /// Always starts from a fresh BillOld. When the database has no bill, it falls back to a
        /// new empty bill rather than leaving the form blank.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.brwBrowse;
            BillOld = new DAL.ClsCg_POInStockBackBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
              Sub_ShowBill();
                                   
            }
            else
            {
                this.Sub_AddBill();
            }
        }
        /// <summary>
        /// Steps back from the bill number currently in txtHBillNo using the existing BillOld. When
        /// there is no earlier bill, the screen is left as it was.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.brwBrowse;
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Steps forward from the number in txtHBillNo. Sub_DeleteBill relies on this still working
        /// after BillOld was replaced by a fresh object.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.brwBrowse;
            if (this.BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Unlike Sub_First, finding no bill leaves the screen unchanged instead of starting a new
        /// one.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.brwBrowse;
            BillOld = new DAL.ClsCg_POInStockBackBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Needs the Check right and Fun_AllowCheckBill's approval. On success, Sub_ShowBill
        /// reloads the bill, so the checker label fills in and Sub_OperStatus swaps the check and
        /// uncheck buttons and shows the Checked image.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName)) return;

            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许审核", "提示");
                return;
            }
            if (this.BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();

            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");

            }
        }
        /// <summary>
        /// Mirror of Sub_CheckBill. It uses the same Check right, its own precondition helper, and
        /// AbandonCheck by id, and it reloads on success.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName)) return;
           

            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许反审核", "提示");
                return;
            }
            if (this.BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();

            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");

            }
        }
        /// <summary>
        /// Needs the Close right. After reloading, a filled closer label sends Sub_OperStatus into
        /// its closed branch, which disables check, uncheck, edit and delete.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName)) return;
          
            
            
            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许关闭", "提示");
                return;

            }

            if (this.BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();

            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");

            }
        }
        /// <summary>
        /// Reopens a closed bill through CancelClose. It is guarded by the same Close right as
        /// closing.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName)) return;
          

            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许恢复", "提示");
                return;

            }

            if (this.BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();

            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");

            }
        }
        /// <summary>
        /// Cancels the bill under the Delete right. Once reloaded, the filled cancel-by label makes
        /// Sub_OperStatus disable editing, saving and checking and show the Deleted image.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName)) return;

            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许作废", "提示");
                return;

            }

            if (this.BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();

            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");

            }
        }
        /// <summary>
        /// Undoes a cancellation under the Delete right, then reloads so the Deleted image and
        /// disabled buttons clear.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName)) return;
           

            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许恢复正常", "提示");
                return;

            }

            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();

            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");

            }

        }


        /// <summary>
        /// Each toolbar handler forwards to a single Sub_ method; Sub_OperStatus decides which
        /// buttons can be clicked.
        /// </summary>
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

        /// <summary>
        /// These forward to close, reopen, cancel and undo-cancel. The items of the Other drop-down
        /// reach the same methods.
        /// </summary>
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
   
        /// <summary>
        /// Navigation buttons are enabled only in browse mode, so these never discard unsaved
        /// input.
        /// </summary>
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

        /// <summary>
        /// Closing raises FormClosing, which saves the grid layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Locks or unlocks the whole header group box and tints grdMain with the edit or view
        /// colour. Whether grid cells accept edits is decided separately through grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled == true)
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

        /// <summary>
        /// Keeps the header and rows on screen but switches to add mode with a new bill number and
        /// blank audit labels. Because the status becomes brwAdd, saving goes through AddBill and
        /// creates a separate bill.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.brwAdd;
            this.Sub_OperStatus();
            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, false);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text     = "";
            txtHCloseDate.Text  = "";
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
        /// Disables itself first, so the timer acts once, after the form is up. In browse mode it
        /// shows whatever id BillOld holds; otherwise it starts a new bill and then aligns the
        /// totals grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();  
            if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.brwBrowse)
            {
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
                
                DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            }
        }

        /// <summary>
        /// The column layout is saved on every close, the same call bclk makes on demand.
        /// </summary>
        private void Cg_POInStockBackBill_FormClosing(object sender,FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.brwAdd;
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }
      
        /// <summary>
        /// Resets both bill objects, so BillOld's id is the fresh value passed to IsExistBillNo on
        /// save. Sub_OperStatus runs before Sub_ClearBill and the number assignment, so the header
        /// is already enabled when txtHBillNo takes focus.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new DAL.ClsCg_POInStockBackBill();
            BillOld = new DAL.ClsCg_POInStockBackBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.brwAdd;
            this.Sub_OperStatus();
            this.Sub_ClearBill();
            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, false);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();

            // Sub_ShowBill and cmdSourceBillNo lock the source type, so a new bill unlocks it
            // again.
            cmbSourceBillType.Enabled = true;


        }

        /// <summary>
        /// Sets the toolbar from BillStatus. In browse mode it reads the audit labels, so it must
        /// run after they are filled; Sub_ShowBill calls it last.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.brwBrowse:

                    yl.Enabled = true;
                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;
                    this.AddRow.Enabled = false;
                    this.DelRow.Enabled = false;
                    bc.Enabled = false;
                    fq.Enabled = false;
                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    tc.Enabled = true;

                    // Three states come from the labels. No checker means editable and checkable.
                    // Checker without closer means checked, which allows uncheck and shows the
                    // Checked image. Checker and closer means closed, with every action off.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;

                        // Image.FromFile throws if the picture is not present under AppPath's Pic
                        // folder.
                        pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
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
                    // A filled cancel-by label overrides whichever of the three states was just
                    // chosen. The empty branch leaves that state as it is.
                    if (this.txtHDeleteMan.Text.Trim() == "")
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
                        pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    // Browse always locks the header and marks the grid as not editable.
                    this.Sub_LrtextStatus(false);
                    this.grdStatus = false;
                    break;

                // Add and modify share one layout: row and save buttons on, navigation, check and
                // print preview off, header unlocked, grid editable, status image hidden.
                case Pub_Class.ClsPub.Enum_BillStatus.brwAdd:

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
                    this.Sub_LrtextStatus(true);
                    this.grdStatus = true;

                    pic1.Visible = false;
                    pic1.Image = null;
                    break;

                case Pub_Class.ClsPub.Enum_BillStatus.brwModify:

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
                    this.Sub_LrtextStatus(true);
                    this.grdStatus = true;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }


        }

        /// <summary>
        /// Reloads BillOld by its id and shows it. Names come from the bill's view; each lookup box
        /// gets its Text before its Tag, because TextChanged resets the Tag.
        /// </summary>
        private void Sub_ShowBill()
        {
            string sErr = "";
            // The bill is reloaded by id each time, so the screen always reflects the database
            // after any action.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show("单据未找到！" + sErr, "提示");
                return;
            }
            // Clearing resets the grid and the source combo, so the combo's stored value is
            // written after this.
            this.Sub_ClearBill();
            cmbSourceBillType.Text = BillOld.omodel.HMainSourceBillType;
            // A shown bill keeps its source type fixed; only Sub_AddBill unlocks it.
            cmbSourceBillType.Enabled = false;
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            // The list view supplies display names that the bill model holds only as ids: header
            // names from its first row, and each line's warehouse code and name matched on hsubid.
            DataSet ds = oCN.RunProcReturn("select * from h_v_IF_POInStockBackBillList where hmainid=@id", "h_v_IF_POInStockBackBillList", ref sErr, oCN.Par("@id", BillOld.omodel.HInterID));
            // With no dataset, an empty table is used, so the name boxes stay blank and no line
            // finds a warehouse row.
            DataTable oTable = ds == null ? new DataTable() : ds.Tables[0];
            if (oTable.Rows.Count > 0)
            {
                txtHSupID.Text = oTable.Rows[0]["供应商"].ToString();
                txtHDeptID.Text = oTable.Rows[0]["部门"].ToString();
                txtHEmpID.Text = oTable.Rows[0]["业务员"].ToString();
                txtHManagerID.Text = oTable.Rows[0]["主管"].ToString();
                txtHCurID.Text = oTable.Rows[0]["币别"].ToString();
                txtHWHID.Text = oTable.Rows[0]["仓库"].ToString();
            }
            txtHSupID.Tag = BillOld.omodel.HSupID.ToString();
            txtHDeptID.Tag = BillOld.omodel.HDeptID.ToString();
            txtHEmpID.Tag = BillOld.omodel.HEmpID.ToString();
            txtHManagerID.Tag = BillOld.omodel.HManagerID.ToString();
            txtHCurID.Tag = BillOld.omodel.HCurID.ToString();
            txtHWHID.Tag = BillOld.omodel.HWHID.ToString();
            txtHExRate.Text = BillOld.omodel.HExRate.ToString();
            // The exchange rate is editable except for 人民币, the same rule cmdHSupID_Click applies.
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

            // Changelock stays raised for the whole row fill and is released just before
            // SetSumGrid runs.
            oSumGrid.Changelock = true;
            DAL.ClsIF_Material_View oView = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Unit_View UnitView = new DAL.ClsIF_Unit_View();
            int i = 0;
            foreach (Model.ClsCg_POInStockBackBillSub m in BillOld.DetailColl)
            {
                // Adds one row whenever i is within 10 of the end, so row i always exists. With 50
                // rows nothing is added until i reaches 41; with an empty grid each line adds its
                // own row.
                if (i > grdMain.Rows.Count - 10) grdMain.Rows.Add();
                DataGridViewRow oRow = grdMain.Rows[i];
                oRow.Cells[HMaterIDCol].Value = m.HMaterID.ToString();
                // When the material lookup fails, the id cell is still set but the number, name
                // and model cells stay empty.
                if (oView.GetInfoByID(m.HMaterID))
                {
                    oRow.Cells[HMaterNumberCol].Value = oView.omodel.HNumber;
                    oRow.Cells[HMaterNameCol].Value = oView.omodel.HName;
                    oRow.Cells[HMaterModelCol].Value = oView.omodel.HModel;
                    oRow.Cells[HSubjoinCol].Value = oView.omodel.HSubjoin;
                    oRow.Cells[HColorCol].Value = oView.omodel.HColor;
                }
                oRow.Cells[HUnitIDCol].Value = m.HUnitID.ToString();
                if (UnitView.GetInfoByID(m.HUnitID))
                {
                    oRow.Cells[HUnitNumberCol].Value = UnitView.omodel.HNumber;
                    oRow.Cells[HUnitNameCol].Value = UnitView.omodel.HName;
                }
                oRow.Cells[HWHIDCol].Value = m.HWHID.ToString();
                // If several view rows share the entry id, the last one's warehouse code and name
                // remain.
                foreach (DataRow oLine in oTable.Select("hsubid=" + m.HEntryID))
                {
                    oRow.Cells[HWHNumberCol].Value = oLine["收料仓库代码"].ToString();
                    oRow.Cells[HWHNameCol].Value = oLine["收料仓库"].ToString();
                }
                oRow.Cells[HQtyCol].Value = m.HQty;
                oRow.Cells[HPriceCol].Value = m.HPrice;
                oRow.Cells[HMoneyCol].Value = m.HMoney;
                oRow.Cells[HTaxPriceCol].Value = m.HTaxPrice;
                oRow.Cells[HTaxMoneyCol].Value = m.HTaxMoney;
                oRow.Cells[HRemarkCol].Value = m.HRemark;
                oRow.Cells[HPOOrderInterIDCol].Value = m.HPOOrderInterID.ToString();
                oRow.Cells[HPOOrderEntryIDCol].Value = m.HPOOrderEntryID.ToString();
                oRow.Cells[HPOOrderBillNoCol].Value = m.HPOOrderBillNo;
                oRow.Cells[HSourceInterIDCol].Value = m.HSourceInterID.ToString();
                oRow.Cells[HSourceEntryIDCol].Value = m.HSourceEntryID.ToString();
                oRow.Cells[HSourceBillNoCol].Value = m.HSourceBillNo;
                oRow.Cells[HSourceBillTypeCol].Value = m.HSourceBillType;
                oRow.Cells[HRelationQtyCol].Value = m.HRelationQty;
                oRow.Cells[HRelationMoneyCol].Value = m.HRelationMoney;
                oRow.Cells[HCloseManCol].Value = m.HCloseMan;
                oRow.Cells[HEntryCloseDateCol].Value = m.HEntryCloseDate;
                oRow.Cells[HCloseTypeCol].Value = m.HCloseType;
                oRow.Cells[HEntryIDCol].Value = m.HEntryID.ToString();
                i++;
            }
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.Sub_OperStatus();
            // Shown bills keep their number locked until Sub_AddBill or Sub_CopyBill unlocks it.
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Stops at the first failing rule and shows its message. The rules are: supplier,
        /// department and currency ids; an exchange rate above 0; a non-empty, unique bill number;
        /// and at least one row with a material id.
        /// </summary>
        private bool Sub_AllowSave()
        {
            // The lookup boxes keep the chosen id in Tag as a string; a Tag that converts to 0, as
            // txtHCurID_TextChanged sets when the box is emptied, means nothing is chosen.
            if (Pub_Class.ClsPub.isLong(txtHSupID.Tag) == 0)
            {
                MessageBox.Show("供应商没有选择！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                txtHDeptID.Focus();
                return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHCurID.Tag) == 0)
            {
                MessageBox.Show("币别没有选择！", "提示");
                txtHCurID.Focus();
                return false;
            }

            // A rate of 0 or below fails, and txtHCurID_TextChanged blanks the rate whenever the
            // currency box is emptied.
            if (Pub_Class.ClsPub.isSingle(txtHExRate.Text) <= 0)
            {
                MessageBox.Show("汇率必须大于0！", "提示");
                txtHExRate.Focus();
                return false;
            }

            if (Pub_Class.ClsPub.isStrNull(this.txtHBillNo.Text) == "")
            {
                MessageBox.Show("单据号不能为空！", "提示");
                this.txtHBillNo.Focus();
                return false;
            }
            // The check receives the status and the current id alongside the trimmed number.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo,txtHBillNo.Text.Trim(),BillStatus,BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            bool bln = false;
            // One non-empty row is enough; blank rows are skipped later by the save loop.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    bln = true;
                    break;
                }
            }
            if (!bln)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;

        }
        /// <summary>
        /// Order matters: right check, a fresh BillNew, focus moved off the grid, validation,
        /// accounting period, header, rows, then AddBill or ModifyBill. A refusal at any step
        /// returns false before the database is written.
        /// </summary>
        private bool Sub_SaveBill( )
        {
           
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName)) return false;
          

            BillNew = new DAL.ClsCg_POInStockBackBill();
            // Moving focus to the caption label ends any cell edit in progress, so the last typed
            // value reaches its cell before the rows are read.
            this.lblCaption.Focus();

            if (!Sub_AllowSave()) return false; 
            // Modify keeps BillOld's id. In add mode the id is left to AddBill and read back from
            // BillNew afterwards.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.brwModify)
            {

                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.brwCopy)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            string sErr = "";
            int iYear = 0;
            int iPeriod = 0;
            // Fills the accounting year and period from the bill date. On failure sErr carries
            // the message to show.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sErr))
            {
                MessageBox.Show(sErr, "提示");
                return false;
            }
            //表头
            BillNew.omodel.HMainSourceBillType = cmbSourceBillType.Text;
            // Year and period come only from the date check above, never from the controls.
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
           
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = this.dtpHDate.Value;
            BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            BillNew.omodel.HAddress = Pub_Class.ClsPub.isStrNull(txtHAddress.Text);
            // Header ids come from the Tags, not from the displayed names.
            BillNew.omodel.HSupID = Pub_Class.ClsPub.isLong(txtHSupID.Tag);
            BillNew.omodel.HCurID = Pub_Class.ClsPub.isLong(txtHCurID.Tag);
            BillNew.omodel.HWHID = Pub_Class.ClsPub.isLong(txtHWHID.Tag);
            BillNew.omodel.HExRate = Pub_Class.ClsPub.isSingle(txtHExRate.Text);
            BillNew.omodel.HEmpID = Pub_Class.ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HManagerID = Pub_Class.ClsPub.isLong(txtHManagerID.Tag);
            BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HExplanation = Pub_Class.ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(txtHInnerBillNo.Text);

            //表体
            BillNew.DetailColl = new List<Model.ClsCg_POInStockBackBillSub>();
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                // Rows without a material id are skipped, not saved.
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                  Model.ClsCg_POInStockBackBillSub m = new Model.ClsCg_POInStockBackBillSub();  
                    // The entry id is the grid position plus 1, not a count of saved rows, so
                    // blank rows leave gaps. With rows 0 and 2 filled, the ids are 1 and 3, and
                    // Sub_ShowBill later matches list-view lines on this value.
                    m.HEntryID = i + 1;
                    m.HRemark = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    m.HSourceInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    m.HSourceEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    m.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    m.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    m.HRelationQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    m.HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    m.HCloseMan = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    m.HEntryCloseDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    m.HCloseType = Pub_Class.ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    m.HMaterID=Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    m.HUnitID=Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    m.HQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    // One row with a quantity of 0 or less aborts the whole save before anything
                    // is written; the message gives the 1-based row number.
                    if (m.HQty <= 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(i + 1) + "行，数量不能为0或者小于0");
                        return false;
                    }
                    m.HPrice = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    m.HMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    m.HTaxPrice = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HTaxPriceCol].Value);
                    m.HTaxMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HTaxMoneyCol].Value);
                    m.HWHID= Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HWHIDCol].Value);
                    m.HPOOrderInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HPOOrderInterIDCol].Value);
                    m.HPOOrderEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HPOOrderEntryIDCol].Value);
                    m.HPOOrderBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HPOOrderBillNoCol].Value);
                    //增加明细到列表中
                    BillNew.DetailColl.Add(m);
                }
            }

            bool bln = false;
            // brwAdd goes to AddBill; every other status goes to ModifyBill with the kept id.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.brwAdd)
            {
                bln = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
                
            }
            else
            {
                bln = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }

            if (bln)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an add, the new id is copied into BillOld and the bill is reloaded. After
                // a modify, the screen keeps what was typed and only the status changes.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.brwAdd)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.brwBrowse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.brwModify)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.brwBrowse;

                }
                // Runs for both paths so the toolbar returns to its browse layout.
                this.Sub_OperStatus();
                return true;


            }
            else
            {
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;

            }
        }

        #endregion 常用方法

        #region GirdView行操作
        /// <summary>
        /// Builds the 34 grid columns. initGridFst is called before the header texts and receives
        /// the form's Name, the key that SaveGrid and DefaultGridView also use. The method ends by
        /// refilling the source-type combo.
        /// </summary>
        private void initGrid()
        {      
            grdMain.ColumnCount = 34;
            DBUtility.Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[HUnitNumberCol].HeaderText = "计量单位代码";
            grdMain.Columns[HUnitNameCol].HeaderText = "计量单位名称";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HQtyMustCol].HeaderText = "应收数量";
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
            grdMain.Columns[HRelationQtyCol ].HeaderText = "关联数量"; 
            grdMain.Columns[HRelationMoneyCol ].HeaderText = "关联金额"; 
            grdMain.Columns[HCloseManCol ].HeaderText = "行关闭人"; 
            grdMain.Columns[HEntryCloseDateCol ].HeaderText = "关闭时间"; 
            grdMain.Columns[HCloseTypeCol ].HeaderText = "手工关闭"; 

            // Besides the tag, subjoin and colour columns, the loop hides every column from 18 to
            // 33, which is 16 columns.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HSubjoinCol].Visible = false;
            grdMain.Columns[HColorCol].Visible = false;
            for (int i = HPOOrderInterIDCol; i <= HMaterIDCol; i++)
            {
                grdMain.Columns[i].Visible = false;
            }
            string sEditCols = "";
            string sSumCols = "";
            // A comma list of the columns the user may type into; with the constants as set it
            // reads "10,2,7,11,12,15,17".
            sEditCols =
                     HQtyCol.ToString() + "," +
                     HMaterNumberCol.ToString() + "," +
                     HUnitNumberCol.ToString() + "," +
                     HPriceCol.ToString() + "," +
                     HMoneyCol.ToString() + "," +
                     HWHNumberCol.ToString() + "," +
                     HRemarkCol.ToString();


            // Totals are kept for quantity and amount only, "10,12".
            sSumCols = HQtyCol.ToString()  + "," + HMoneyCol.ToString() ;

            DBUtility.Xt_BaseBillFun.initGridLast(sEditCols, sSumCols, this.oSumGrid);

            BLL.ClsPub_BLL.GetBillSource(ModName, false, cmbSourceBillType);
            // Setting SelectedIndex to 0 throws unless GetBillSource left at least one item in the
            // combo.
            cmbSourceBillType.SelectedIndex = 0;
            
                        
        }
        /// <summary>
        /// Rows without a material id are left alone. Otherwise the shared helper runs twice on the
        /// changed column: once for quantity, price and amount, and once for quantity, tax price
        /// and tax amount.
        /// </summary>
        public void Sub_RowCount(int sRow, int sCol)
        {
            if (IsNullRow(sRow)) return;    
            //重算行金额，必须
            BLL.ClsPub_BLL.Sub_RowCount(grdMain, sRow, sCol, HQtyCol, HPriceCol, HMoneyCol);
            BLL.ClsPub_BLL.Sub_RowCount(grdMain, sRow, sCol, HQtyCol, HTaxPriceCol, HTaxMoneyCol);
        
        }
        /// <summary>
        /// Recomputes every non-empty row as though its quantity had just changed.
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
 
        /// <summary>
        /// Returns false for the material-number and unit-name columns. For any other column it
        /// clears oSumGrid.EditStatus and returns true.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int Row = oCell.Row;
            int Col = oCell.Col;
            if (Col == HMaterNumberCol)
            {
               return false;
            }
            else if (Col == HUnitNameCol)
            {
                return false;

            }
            else
            {
                oSumGrid.EditStatus = false;              
                return true;
            }

        }
        /// <summary>
        /// Returns true for every row, so the call in grdMain_CellLeave never stops anything.
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();
            short Col = 0;

            return true;
            
        }
        /// <summary>
        /// Handles F7 inside a cell editor, and only while grdStatus is true. On the material
        /// column, each material picked in the multi-select view fills successive rows starting at
        /// the current one. For example, picking two materials on row 3 fills rows 3 and 4, each
        /// with quantity 1, and recomputes them. The unit and warehouse columns go to single-pick
        /// helpers.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsIF_Material_View oView = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Unit_View UnitView = new DAL.ClsIF_Unit_View();
            if (grdStatus == false) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:

                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            // The text typed so far filters the material list.
                            oView.WherePart = oEdit.Text;
                            if (oView.RefreshViewMul())
                            {
                                int h = 0;
                                foreach (Model.ClsGy_Material_Model m in oView.omodelList)
                                {
                                    if (oView.GetInfoByID(m.HItemID))
                                    {
                                        // Same growth rule as Sub_ShowBill, so row sRow + h always
                                        // exists before it is written.
                                        if (sRow + h > grdMain.Rows.Count - 10)
                                        {
                                            grdMain.Rows.Add();
                                        }
                                        grdMain.Rows[sRow + h].Cells[HMaterIDCol].Value = oView.omodel.HItemID.ToString();
                                        grdMain.Rows[sRow + h].Cells[HMaterNumberCol].Value = oView.omodel.HNumber.ToString();
                                        grdMain.Rows[sRow + h].Cells[HMaterNameCol].Value = oView.omodel.HName.ToString();
                                        grdMain.Rows[sRow + h].Cells[HMaterModelCol].Value = oView.omodel.HModel.ToString();
                                        if (UnitView.GetInfoByID(oView.omodel.HUnitID))
                                        {
                                            grdMain.Rows[sRow + h].Cells[HUnitIDCol].Value = UnitView.omodel.HItemID.ToString();
                                            grdMain.Rows[sRow + h].Cells[HUnitNameCol].Value = UnitView.omodel.HName;
                                            grdMain.Rows[sRow + h].Cells[HUnitNumberCol].Value = UnitView.omodel.HNumber;
                                        }
                                        grdMain.Rows[sRow + h].Cells[HQtyCol].Value = 1;
                                        Sub_RowCount(sRow + h, HQtyCol);
                                    }
                                    // h advances even when a material's details fail to load, so
                                    // that row is skipped and keeps its old content.
                                    h++;
                                }
                            }
                            // When the edit ends, the editor's text is committed to the cell, so
                            // it is set to the looked-up number to keep the typed filter from
                            // overwriting it.
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);

                            break;

                        case HUnitNumberCol:
                            // The unit helper writes id, number and name into the given columns;
                            // the editor is then synced the same way.
                            BLL.ClsBaseSelect.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);

                            break;

                        case HWHNumberCol:
                            BLL.ClsBaseSelect.SetGridByWareHouse(grdMain, sRow, HWHIDCol, HWHNumberCol, HWHNameCol);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HWHNumberCol].Value);

                            break;

                    }
                    break;
            }

        }
        /// <summary>
        /// The empty-row test is applied to HMaterIDCol; all row loops in this form go through it.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row,HMaterIDCol, grdMain);
        }
        #endregion 

        /// <summary>
        /// A true result from AllowEdit cancels the edit, so that helper returns true when editing
        /// must be blocked. It is given grdStatus and the current column.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int o_Col = this.grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, o_Col)==true)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Keeps the totals grid in step with scrolling and redraws the current-row display.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);

            // Recomputes the row for the column just edited, so amounts follow quantity and price
            // edits immediately.
            Sub_RowCount(e.RowIndex, e.ColumnIndex);

            // The grid reuses its editing control across edits, so the KeyDown handler is removed
            // here. Otherwise each new edit would attach another copy and F7 would run once per
            // copy.
            if (this.EditingControl != null)
            {
                
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // In browse mode leaving a cell does nothing; otherwise the totals grid is realigned.
            if (grdStatus == false) return; 
           
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row)) return;
        }

        /// <summary>
        /// Column width changes shift grdMain's layout, so the totals grid is realigned to match.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);


        }

        /// <summary>
        /// Only text editors are hooked; other cell editor types never reach Sub_GridKey.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)

                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }

            }
        }
        /// <summary>
        /// Forwards the key with the current row and column. The editor passed in is the one hooked
        /// in EditingControlShowing.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            this.Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {

            // A change in row-header width moves every column, so the totals grid is realigned.
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        
        #region 打印部分 yl
        //预览
        private void yl_Click(object sender, EventArgs e)
        {
            // Opens the template dialog for this bill type; only an OK result builds a report from
            // the chosen file and previews it.
            BLL.Gy_OpenTmp oDlg = new BLL.Gy_OpenTmp();
            oDlg.sBillName = ModName;
            oDlg.sBillModel = ModCaption;
            oDlg.ShowDialog();
            if (oDlg.OKTag == Pub_Class.ClsPub.Enum_OKTag.enm_OK)
            {
                Sub_SetReport(oDlg.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Fills the report's header fields by name, so the template must define each one. 原单类型 and
        /// 订单编号 both receive the inner bill number, and 客户 receives the supplier box.
        /// </summary>
        void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("业务员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
            Report.FieldByName("原单类型").AsString = txtHInnerBillNo.Text;
            Report.FieldByName("客户").AsString = txtHSupID.Text;
            Report.FieldByName("仓库").AsString = txtHWHID.Text;
            Report.FieldByName("审核人").AsString = txtHChecker.Text;
            Report.FieldByName("制单人").AsString = txtHMaker.Text;
            Report.FieldByName("审核日期").AsString = txtHCheckDate.Text;
            Report.FieldByName("订单编号").AsString = txtHInnerBillNo.Text;
            Report.FieldByName("币种").AsString = txtHCurID.Text;
        }
        /// <summary>
        /// Detail records are written to the report from grdMain, with HMaterIDCol given to the
        /// shared filler alongside an empty table.
        /// </summary>
        void ReportFetchRecordByDataTable()
        {
            System.Data.DataTable dds = new DataTable();
            BLL.Utility.FillRecordToReport(Report, grdMain, dds, HMaterIDCol);
            
        }

        /// <summary>
        /// A new report object each time, loaded from the chosen template, with the two fill
        /// handlers hooked.
        /// </summary>
        private void Sub_SetReport(string sPath)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sPath);
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        /// <summary>
        /// Only opens the template dialog, for choosing or setting up templates; nothing is
        /// printed.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oDlg = new BLL.Gy_OpenTmp();
            oDlg.sBillName = ModName;
            oDlg.sBillModel = ModCaption;
            oDlg.ShowDialog();
        }
        #endregion

        #region 打印 dy
        /// <summary>
        /// Same flow as preview, but sends the report straight to print.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oDlg = new BLL.Gy_OpenTmp();
            oDlg.sBillName = ModName;
            oDlg.sBillModel = ModCaption;
            oDlg.ShowDialog();
            if (oDlg.OKTag == Pub_Class.ClsPub.Enum_OKTag.enm_OK)
            {
                Sub_SetReport(oDlg.sOpenTmp);
                Report.Print(true);
            }
        }
        #endregion
        /// <summary>
        /// The combo text decides which selection dialog opens: receiving notices through Refresh,
        /// purchase orders through Refresh2, both with an empty filter. The combo is locked
        /// afterwards whatever was chosen, including 手工录入, where no dialog opens.
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
         
                if (cmbSourceBillType.Text.Trim() == "收料通知单")
                {
                    DAL.Cls_S_IF_POInStockBill oDlg = new DAL.Cls_S_IF_POInStockBill();
                    if (oDlg.Refresh(""))
                    {
                        FillSelectData(oDlg.oBillSelectColl);
                    }
                }
                else if (cmbSourceBillType.Text.Trim() == "采购订单")
                {
                    DAL.Cls_S_IF_POOrderBill oDlg = new DAL.Cls_S_IF_POOrderBill();
                    if (oDlg.Refresh2(""))
                    {
                        FillSelectData(oDlg.oBillSelectColl);
                    }
                }
                cmbSourceBillType.Enabled = false;
         
        }
        /// <summary>
        /// Rebuilds the grid and writes one row per selected source line. i counts every entry in
        /// oList and is the row index written; each 1103 or 1102 entry first appends a row. Header
        /// boxes are overwritten by each entry, so the last line's supplier, department and
        /// currency remain.
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {

            DataSet ds;
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            oSumGrid.Changelock = true;
            // initGrid refills the source-type combo at its first entry, so the chosen type is put
            // back; the caller then locks it.
            string sSourceType = cmbSourceBillType.Text;
            initGrid();
            cmbSourceBillType.Text = sSourceType;
            int i = -1;
            foreach (DBUtility.BillSelect omodel in oList)
            {
                i++;
                if (omodel.BillType == "1103") //收料通知单
                {
                    this.grdMain.Rows.Add();//增加新行
                    Application.DoEvents();

                    // Fetches the one source line by main and sub id. Sub_WriteInForm reads
                    // Rows[0], so an empty result throws there.
                    ds = oCN.RunProcReturn("select * from h_v_IF_POInStockBillList where hmainid=" + omodel.BillMainID.ToString() + " and hsubid=" + omodel.BillSubID.ToString(), "h_v_IF_POInStockBillList");
                    Sub_WriteInForm(ds.Tables[0], i);
                    
                    Application.DoEvents();

                }
                if (omodel.BillType == "1102") //采购订单
                {
                    this.grdMain.Rows.Add();//增加新行
                    Application.DoEvents();

                    ds = oCN.RunProcReturn("select * from h_v_IF_POOrderBillList where hmainid=" + omodel.BillMainID.ToString() + " and hsubid=" + omodel.BillSubID.ToString(), "h_v_IF_POOrderBillList");
                    Sub_WriteInForm_Or(ds.Tables[0], i);
                    
                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        /// <summary>
        /// Copies one receiving-notice line into the header and into grid row i. The row gets the
        /// tag mark, material, prices rounded with 4 digits and quantity with 2, unit, warehouse,
        /// source-link ids and the purchase-order ids carried by the notice. The row is then
        /// recomputed.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {



            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门"].ToString();
            txtHSupID.Text = oTable.Rows[0]["供应商"].ToString();
            txtHSupID.Tag = oTable.Rows[0]["HSupID"].ToString();
            txtHEmpID.Text = oTable.Rows[0]["业务员"].ToString();
            txtHEmpID.Tag = oTable.Rows[0]["HEmpID"].ToString();
            txtHCurID.Text = oTable.Rows[0]["币别"].ToString();
            txtHCurID.Tag = oTable.Rows[0]["HCurID"].ToString();
            txtHExRate.Text = oTable.Rows[0]["汇率"].ToString();
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();
            grdMain.Rows[i].Cells[HPriceCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["单价"], 4);
            grdMain.Rows[i].Cells[HTaxPriceCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["含税单价"], 4);
            grdMain.Rows[i].Cells[HQtyCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["数量"], 2);
            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            grdMain.Rows[i].Cells[HUnitNumberCol].Value = oTable.Rows[0]["计量单位代码"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();
            grdMain.Rows[i].Cells[HWHIDCol].Value = oTable.Rows[0]["HWhID"].ToString();
            grdMain.Rows[i].Cells[HWHNumberCol].Value = oTable.Rows[0]["收料仓库代码"].ToString();
            grdMain.Rows[i].Cells[HWHNameCol].Value = oTable.Rows[0]["收料仓库"].ToString();
            grdMain.Rows[i].Cells[HSourceInterIDCol ].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HSourceEntryIDCol ].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HSourceBillTypeCol ].Value = oTable.Rows[0]["单据类型"].ToString();
            grdMain.Rows[i].Cells[HSourceBillNoCol ].Value = oTable.Rows[0]["单据号"].ToString();
            grdMain.Rows[i].Cells[HPOOrderInterIDCol].Value = oTable.Rows[0]["采购订单主内码"].ToString();
            grdMain.Rows[i].Cells[HPOOrderEntryIDCol].Value = oTable.Rows[0]["采购订单子内码"].ToString();
            grdMain.Rows[i].Cells[HPOOrderBillNoCol].Value = oTable.Rows[0]["采购订单号"].ToString();

            Sub_RowCount(i, HQtyCol);
        }
        /// <summary>
        /// Purchase-order variant of Sub_WriteInForm. Quantity and required quantity both take the
        /// order line's related quantity, no warehouse is copied, and the order's own ids fill both
        /// the source and the purchase-order columns.
        /// </summary>
        private void Sub_WriteInForm_Or(DataTable oTable, int i)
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

            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();
            grdMain.Rows[i].Cells[HPriceCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["单价"], 4);
            grdMain.Rows[i].Cells[HTaxPriceCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["含税单价"], 4);
            grdMain.Rows[i].Cells[HQtyCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["关联数量"], 2);
            grdMain.Rows[i].Cells[HQtyMustCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["关联数量"], 2);
            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            grdMain.Rows[i].Cells[HUnitNumberCol].Value = oTable.Rows[0]["计量单位代码"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();

            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["单据类型"].ToString();
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
            grdMain.Rows[i].Cells[HPOOrderInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HPOOrderEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HPOOrderBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
            Sub_RowCount(i, HQtyCol);

        }
        #region 基础信息 按钮事件
        /// <summary>
        /// After a warehouse is picked into the header box, its id is handed to SetGridWarehouse
        /// with grdMain's material and warehouse columns.
        /// </summary>
        private void cmdHWHID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByWarehouse(this.txtHWHID);
            BLL.ClsPub_BLL.SetGridWarehouse(Pub_Class.ClsPub.isLong(txtHWHID.Tag), grdMain, HMaterIDCol, HWHIDCol, HWHNameCol, HWHNumberCol);
        }

        private void txtHWHID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHWHID);
        }

        /// <summary>
        /// After the supplier is chosen, its currency is looked up. When found, it fills the
        /// currency id, name and exchange rate, and the rate is locked only for 人民币.
        /// </summary>
        private void cmdHSupID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextBySupplier(this.txtHSupID);
            //供应商的币种
            DAL.ClsIF_Currency_View oView = new DAL.ClsIF_Currency_View();
            if (oView.GetInfoBySupplier(Pub_Class.ClsPub.isLong(txtHSupID.Tag)))
            {
                txtHCurID.Tag = oView.omodel.HItemID.ToString();
                txtHCurID.Text = oView.omodel.HName;
                txtHExRate.Text = oView.omodel.HExchangeRate.ToString();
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
        /// Each lookup box's TextChanged goes through Sub_ClearText; the currency box has its own
        /// handler below.
        /// </summary>
        private void txtHSupID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHSupID);
        }

        /// <summary>
        /// The currency picker fills the currency box and the rate box together.
        /// </summary>
        private void cmdHCurID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByCur(this.txtHCurID, this.txtHExRate);
        }

        /// <summary>
        /// Emptying the currency box drops its id to "0" and blanks the rate, so Sub_AllowSave will
        /// reject both until a currency is chosen again.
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
            BLL.ClsBaseSelect.SetTextByEmp(this.txtHEmpID);
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHEmpID);
        }

        /// <summary>
        /// The manager is picked from the same employee list as the salesperson.
        /// </summary>
        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByEmp(this.txtHManagerID);
        }

        private void txtHMangerID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHManagerID);
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDept(this.txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHDeptID);
        }

        #endregion
        /// <summary>
        /// Opens the column-hiding dialog for grdMain under the form's Name, then applies the
        /// stored hidden-column settings from AppPath.
        /// </summary>
        private void yc_Click(object sender, EventArgs e)
        {
            //设置列
            BLL.Gy_GridView_Hide oDlg = new BLL.Gy_GridView_Hide();
            oDlg.KeyItem = this.Name;
            oDlg.oGrd = this.grdMain;
            oDlg.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
            
        }

        /// <summary>
        /// The Other drop-down items call the same methods as the matching toolbar buttons and
        /// carry the same rights checks.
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
        /// Same dialog and reapply step as yc_Click.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //设置列
            BLL.Gy_GridView_Hide oDlg = new BLL.Gy_GridView_Hide();
            oDlg.KeyItem = this.Name;
            oDlg.oGrd = this.grdMain;
            oDlg.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }

        /// <summary>
        /// History keys for the current row's material: F1 shows the last 50 purchase stock-in
        /// lines, F2 the last 50 sales-out lines, F3 a stored procedure given the material id as
        /// its filter, and F12 current inventory. Rows without a material id ignore all four keys.
        /// </summary>
        private void grdMain_KeyDown(object sender, KeyEventArgs e)
        {
            string strSql = "";
            string sDlgWhere = "";
            if (this.grdMain.CurrentRow == null || Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value) == 0)
            {
                return;
            }
            if (e.KeyCode == Keys.F1)
            {
                strSql="select top 50 * from  h_v_IF_POStockInBillList where hmaterid=" + Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString() + " order by hmainid desc";
                sDlgWhere="";
                BLL.Gy_ReportQuery oDlg = new BLL.Gy_ReportQuery();
                oDlg.sSQL = strSql;
                oDlg.sDlgWhere=sDlgWhere;
                oDlg.ModCaption = "采购入库记录";
                oDlg.ShowDialog();
            }
            if (e.KeyCode == Keys.F2)
            {
                strSql = "select top 50 * from  h_v_IF_SellOutBillList where hmaterid=" + Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString() + " order by hmainid desc";
                sDlgWhere = "";
                BLL.Gy_ReportQuery oDlg = new BLL.Gy_ReportQuery();
                oDlg.sSQL=strSql;
                oDlg.sDlgWhere=sDlgWhere;
                oDlg.ModCaption = "销售出库记录";
                oDlg.ShowDialog();
            }

            if (e.KeyCode == Keys.F3)
            {
                strSql = "exec h_p_IF_ICStockBillList ";
                sDlgWhere = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString();
                BLL.Gy_ReportQuery oDlg = new BLL.Gy_ReportQuery();
                oDlg.sSQL = strSql;
                oDlg.sDlgWhere = sDlgWhere;
                oDlg.ModCaption = "出入库记录";
                oDlg.ShowDialog();
            }

            if (e.KeyCode == Keys.F12)
            {
                
                strSql = "select * from  h_v_IF_ICInventoryList where hmaterid=" + Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString() ;
                sDlgWhere = "";
                BLL.Gy_ReportQuery oDlg = new BLL.Gy_ReportQuery();
                oDlg.sSQL = strSql;
                oDlg.sDlgWhere = sDlgWhere;
                oDlg.ModCaption = "及时库存";
                oDlg.ShowDialog();
            }
        }
        /// <summary>
        /// Each mouse release in the grid refreshes the stock label for the current row.
        /// </summary>
        private void grdMain_MouseUp(object sender, MouseEventArgs e)
        {
            //显示库存数量
            if (grdMain.CurrentRow == null) return;
            ShowStockQty(grdMain.CurrentRow.Index);
        }
        /// <summary>
        /// Shows the stock quantity text for the row's material. The label is blanked when the row
        /// has no material or the lookup fails.
        /// </summary>
        private void ShowStockQty(int sRow)
        {
            DAL.ClsIF_Material_View oView = new DAL.ClsIF_Material_View();
            if (Pub_Class.ClsPub.isLong(grdMain.Rows[sRow].Cells[HMaterIDCol].Value) != 0)
            {
                string strvalue = "";
                //提取的库存数量
                if (oView.GetStockQty(Pub_Class.ClsPub.isLong(grdMain.Rows[sRow].Cells[HMaterIDCol].Value), ref strvalue))
                {
                    lblHStockQty.Text = strvalue;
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


        /*查询*/
        private void txtHSupID_KeyDown(object sender, KeyEventArgs e)
        {

            // Enter positions a drop-down list under the box, with the offsets worked out through
            // the form, P1 and gbUp, and lets the user pick a supplier there.
            if (e.KeyCode == Keys.Return)
            {
                int aLeft = 0;
                int aTop = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, txtHSupID, ref aLeft, ref aTop);
                BLL.ClsBaseDownSelect.SetTextBySupplier(this.txtHSupID, aLeft, aTop);
            }
        }
     
        private void txtHWHID_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                int aLeft = 0;
                int aTop = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, txtHWHID, ref aLeft, ref aTop);
                BLL.ClsBaseDownSelect.SetTextByWarehouse(this.txtHWHID, aLeft, aTop);

            }
        }

        /// <summary>
        /// The currency drop-down fills the rate box along with the currency.
        /// </summary>
        private void txtHCurID_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                int aLeft = 0;
                int aTop = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, txtHCurID, ref aLeft, ref aTop);
                BLL.ClsBaseDownSelect.SetTextByCurrency(this.txtHCurID, this.txtHExRate, aLeft, aTop);
               
            }
        }

        private void txtHManagerID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int aLeft = 0;
                int aTop = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, txtHManagerID, ref aLeft, ref aTop);
                BLL.ClsBaseDownSelect.SetTextByEmployee(this.txtHManagerID, aLeft, aTop);
               
            }
        }

        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                int aLeft = 0;
                int aTop = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, txtHDeptID, ref aLeft, ref aTop);
                BLL.ClsBaseDownSelect.SetTextByDepartment(this.txtHDeptID, aLeft, aTop);
            }
        }

        private void txtHEmpID_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                int aLeft = 0;
                int aTop = 0;
                BLL.ClsPub_BLL.SetXY(this, this.P1, this.gbUp, txtHEmpID, ref aLeft, ref aTop);
                BLL.ClsBaseDownSelect.SetTextByEmployee(this.txtHEmpID, aLeft, aTop);
            }
        }
        /// <summary>
        /// Handles Enter for the grid editor before the grid sees it. In any column but material
        /// number, Enter is swallowed, so it neither commits nor moves rows. In the material
        /// column, the typed text is resolved through a drop-down lookup, and a found material
        /// fills the row. Every other key gets default handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            enterkey = false;
            if (keyData == Keys.Return)
            {
                if (grdMain.IsCurrentCellInEditMode)
                {
                    enterkey = true;

                    if(  grdMain.CurrentCell.ColumnIndex!=HMaterNumberCol)
                    {
                        return true;
                    }                      
                    #region
                    // Works out where to place the drop-down. It starts at 40,40 and adds the
                    // heights of displayed rows from the current row down to row 1, and the widths
                    // of displayed columns from the current column down to column 1. For example,
                    // on row 3 with rows 1 to 3 visible at 23 pixels each, aTop becomes 109 before
                    // the form and grid offsets and 35 more are added.
                    int aLeft = 40;
                    int aTop = 40;
                    string strvalue = "";
                    // 计算行
                    for (int i = grdMain.CurrentCell.RowIndex; i > 0; i--)
                    {
                        if (grdMain.Rows[i].Displayed == true)
                        {
                            aTop += grdMain.Rows[i].Height;
                        }

                    }
                    //计算列
                    for (int i = grdMain.CurrentCell.ColumnIndex; i > 0; i--)
                    {
                        if (grdMain.Columns[i].Displayed == true)
                        {
                            aLeft += grdMain.Columns[i].Width;
                        }

                    }

                    aLeft = this.Location.X + grdMain.Location.X + aLeft;
                    aTop = this.Location.Y + grdMain.Location.Y + aTop + 35;
                    #endregion

                    // The editor is still open, so its text is copied into the cell by hand before
                    // the lookup reads it.
                    grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value = EditingControl.Text;
                    strvalue = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value);
                    BLL.ClsBaseDownSelect.SetGridByMater(grdMain, strvalue, grdMain.CurrentRow.Index, HMaterIDCol, aLeft, aTop);
                    // The rest runs only if the lookup stored a material id; otherwise the typed
                    // text stays in the cell.
                    if (Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterIDCol].Value) != 0)
                    {
                        DAL.ClsIF_Material_View oView = new DAL.ClsIF_Material_View();
                        DAL.ClsIF_Unit_View UnitView = new DAL.ClsIF_Unit_View();
                        DAL.ClsGy_MatePriceSup_Ctl oCtl = new DAL.ClsGy_MatePriceSup_Ctl();
                        if (oView.GetInfoByID(Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterIDCol].Value)))
                        {
                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterNumberCol].Value = oView.omodel.HNumber;
                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterModelCol].Value = oView.omodel.HModel;
                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterNameCol].Value = oView.omodel.HName;
                            // The unit id first comes from the material and is replaced by the
                            // unit view's own id when that lookup succeeds.
                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitIDCol].Value = oView.omodel.HUnitID.ToString() ;
                            if (UnitView.GetInfoByID(oView.omodel.HUnitID))
                            {
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitIDCol].Value = UnitView.omodel.HItemID;
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitNameCol].Value = UnitView.omodel.HName;
                                grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitNumberCol].Value = UnitView.omodel.HNumber;
                            }
                            // A fresh material row starts at quantity 1, and Sub_RowCount then
                            // fills both amounts.
                            grdMain.Rows[grdMain.CurrentRow.Index].Cells[HQtyCol].Value = 1;

                            Sub_RowCount(grdMain.CurrentRow.Index, HQtyCol);

                            // The editor is synced to the material number so that ending the edit
                            // commits the number rather than the typed search text.
                            EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();


                        }

                    }

                    // Returning true marks Enter as handled, so the grid does not also act on it.
                    return true;
                }

            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
