/*
 * Edits purchase request bills in a Windows Forms window that has header text boxes and a detail
 * grid, grdMain, whose column positions come from the H...Col constants. BillOld holds the bill as
 * last loaded from storage. Browsing, audit, close and void actions work on it by its HInterID.
 * Sub_SaveBill instead builds a fresh BillNew from the controls and grid rows, then calls AddBill
 * or ModifyBill. BillStatus (Browse, Add or Edit) is the shared mode. Mode changes are normally
 * followed by Sub_OperStatus, which enables toolbar buttons and, through Sub_LrtextStatus and
 * grdStatus, decides whether header and grid accept input. Grid keys (F7, Enter, F1–F3, F12) look
 * up materials, units, dates, stock history and inventory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using Model;
using BLL;
using DAL;
namespace DravaVel
{
    public partial class Cg_PORequestBill : Form
    {
        /// <summary>
        /// Column indexes of grdMain. initGrid sets ColumnCount to HMaterIDCol + 1, which is 30
        /// columns, so each constant must stay unique and below 30. Cell reads and writes
        /// throughout the form use these names rather than literal indexes.
        /// </summary>
        public const Int16 HTagCol = 0; //单据体标签列
        public const Int16 HSnoCol = 1; //单据体序号列
        /// <summary>
        /// This is the only column where Enter in edit mode triggers a material lookup
        /// (ProcessCmdKey). F7 here opens a multi-select that fills consecutive rows.
        /// </summary>
        public const Int16 HMaterNumberCol = 2; //物料代码

        public const Int16 HMaterNameCol = 3; //物料名称
        public const Int16 HMaterModelCol = 4; //规格型号
        public const Int16 HSubjoinCol = 5; //附属规格
        public const Int16 HColorCol = 6; //颜色
        public const Int16 HUnitNumberCol = 7; //单位代码列
        public const Int16 HUnitNameCol = 8; //单位名称列
        /// <summary>
        /// Quantity, price and money are the three summed columns passed to initGridLast. RowCount
        /// rewrites money as price times quantity after each cell edit.
        /// </summary>
        public const Int16 HQtyCol = 9; //请购数量
        public const Int16 HPriceCol = 10; //单价
        public const Int16 HMoneyCol = 11; //金额 
        public const Int16 HUseSubCol = 12; //用途
        public const Int16 HDateCol = 13; //建议到货日期
        public const Int16 HRemarkCol = 14; //备注
        /// <summary>
        /// This column and every column after it, up to HMaterIDCol, are hidden by the loop in
        /// initGrid. That is 15 columns, indexes 15 to 29.
        /// </summary>
        public const Int16 HSeOrderInterIDCol = 15; //销售订单主内码
        public const Int16 HSeOrderEntryIDCol = 16; //销售订单子内码
        public const Int16 HSeOrderBillNoCol = 17; //销售订单号
        public const Int16 HSourceInterIDCol = 18; //源单主内码
        public const Int16 HSourceEntryIDCol = 19; //源单子内码
        public const Int16 HSourceBillNoCol = 20; //源单单号
        public const Int16 HSourceBillTypeCol = 21; //源单类型
        public const Int16 HRelationQtyCol = 22; //关联数量
        public const Int16 HRelationMoneyCol = 23; //关联金额
        public const Int16 HCloseManCol = 24; //行关闭人
        public const Int16 HEntryCloseDateCol = 25; //关闭时间
        public const Int16 HCloseTypeCol = 26; //手工关闭
        /// <summary>
        /// Filled from stored lines when a bill is shown. Saving does not read this cell: it
        /// renumbers each line from its grid position.
        /// </summary>
        public const Int16 HEntryIDCol = 27; //行号
        public const Int16 HUnitIDCol = 28; //计量单位内码
        /// <summary>
        /// A row counts as filled only when this cell parses to a nonzero ID. IsNullRow, the save
        /// loop, the stock label and the F1/F2/F3/F12 history keys all test this column.
        /// </summary>
        public const Int16 HMaterIDCol = 29; //物料内码
        

        /// <summary>
        /// Right names handed to ClsPub.Security_Log before an action. The check right covers both
        /// audit and un-audit. The close right covers both close and reopen. The delete right
        /// covers delete, void and undo-void.
        /// </summary>
        public const string ModRightName = "Cg_PORequestBill";
        public const string ModRightNameEdit = "Cg_PORequestBill_Edit";
        public const string ModRightNameCheck = "Cg_PORequestBill_Check";
        public const string ModRightNameClose = "Cg_PORequestBill_Close";
        public const string ModRightNameDelete = "Cg_PORequestBill_Delete";
        public const string ModRightNameMoney = "Cg_PORequestBill_Money";
        public const string ModRightNameQty = "Cg_PORequestBill_Qty";

        /// <summary>
        /// Both strings go to Gy_OpenTmp as sBillName and sBillModel when a print template is
        /// picked. ModCaption also becomes the window title and the caption label on load.
        /// </summary>
        public string ModName = "1101";
        public string ModCaption = "采购申请单";
        /// <summary>
        /// Set to true after a save, delete, audit, un-audit, close, reopen, void or undo-void
        /// call. It is never set back to false in this form.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Current mode of the form. Sub_OperStatus switches on it, and Sub_SaveBill uses it to
        /// choose between AddBill and ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        /// <summary>
        /// Rebuilt from scratch at the start of each save. It carries only what the controls and
        /// grid hold at that moment.
        /// </summary>
        public DAL.ClsCg_PORequestBill BillNew = new DAL.ClsCg_PORequestBill();
        /// <summary>
        /// The bill as loaded. Its omodel.HInterID is the key used by every reload, audit, close,
        /// void and delete call.
        /// </summary>
        public DAL.ClsCg_PORequestBill BillOld = new DAL.ClsCg_PORequestBill();
        public Int64 KeyID;
        /// <summary>
        /// True only in Add and Edit modes. Sub_GridKey and grdMain_CellLeave return at once while
        /// it is false, and AllowEdit receives it when an edit begins.
        /// </summary>
        public bool grdStatus = false;

        /// <summary>
        /// A new report object is created for each print or preview by Sub_SetReport.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        /// <summary>
        /// Cleared on every key that reaches ProcessCmdKey. It is set to true only when Enter
        /// arrives while a grid cell is in edit mode.
        /// </summary>
        private bool enterkey;

        /// <summary>
        /// Links grdMain to the totals grid grdSum. Its grid references and number column are
        /// assigned in the Load handler, before any call to SetSumGrid.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        private IContainer components = null;

        public Cg_PORequestBill()
        {
            InitializeComponent();
        }

        #region 界面设计

        /*******************************************************************
     * 方法:Sub_ClearBill()
     * 描述: 清单据
     * 参数:     
     * 返回值:无
     * ******************************************************************/
        public void Sub_ClearBill()
        {
           // The shared helper clears the header controls inside gbUp. The audit labels sit in
           // panel2, outside that group, so they are reset one by one below, and the maker label
           // is set to the current user.
           DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);
            //控制界面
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

            //清空明细表格
            initGrid();

        }
        #endregion

        #region 工具栏上的10个事件
        /*******************************************************************
         * 方法:Sub_EditBill()
         * 描述: 修改单据
         * 参数:     
         * 返回值:无
         * ******************************************************************/
        private void Sub_EditBill()
        {
            // Reloads BillOld from storage by its HInterID before any test. The audit and status
            // checks therefore see the stored state rather than what the form last showed.
            string sResult = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID,ref sResult) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A nonempty checker name means the bill is audited. Edit is refused before the mode
            // changes, so the form stays in Browse.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Any stored HBillStatus above 1 blocks editing. Values 0 and 1 pass on to the shared
            // rule check.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return; // 编辑状态为关闭或取消关闭
            }
            // The shared rule fills sResult with the reason, which is shown with a fixed suffix
            // when editing is refused.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sResult))
            {
                MessageBox.Show(sResult + "，不允许修改", "提示");
                return;
            }
            // 编辑状态
            BillStatus = ClsPub.Enum_BillStatus.Edit;
            // In Edit mode this unlocks the header group and the grid, and it disables navigation
            // until the bill is saved or abandoned.
            Sub_OperStatus();
            //编辑人
            txtHUpDater.Text = ClsPub.CurUserName;

            // The bill number stays locked while editing. Only Add mode enables it, so an existing
            // bill keeps its number.
            txtHBillNo.Enabled = false;
        }

        /*******************************************************************
         * 方法: Sub_DeleteBill()
         * 描述: 删除单据
         * 参数:
         * *****************************************************************/
        private void Sub_DeleteBill()
        {
            // The delete right is checked first. When Security_Log returns false, nothing is
            // reloaded or changed.
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false) return;

            string sResult = "";
            // Reloaded from storage, as in Sub_EditBill, so audit and status are tested against
            // current data.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sResult) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // 检查状态
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return; // 编辑状态为关闭或取消关闭
            }

            // 检查是否被后续单据占用
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sResult))
            {
                MessageBox.Show(sResult + "，不允许删除", "提示");
                return;// 已被别的单据占用
            }
            // The user must confirm with OK. Cancel leaves the bill untouched.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)  return;
            // DeleteBill receives only HInterID. Its failure text comes back through
            // ClsPub.sExeReturnInfo and is shown to the user.
            if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }         
            
            BillChange = true;
            MessageBox.Show("删除成功", "提示");

            // BillOld is replaced by an empty bill whose HInterID is 0. Sub_Next then looks for
            // the bill after the number still shown in txtHBillNo. If that leaves HInterID at 0,
            // Sub_Prev tries the bill before it. If both fail, the form is cleared.
            BillOld = new DAL.ClsCg_PORequestBill();
            // 转到下张
            Sub_Next();
            if (BillOld.omodel.HInterID == 0) Sub_Prev();
            if (BillOld.omodel.HInterID == 0) Sub_ClearBill();
            //设置状态
            BillStatus = ClsPub.Enum_BillStatus.Browse;  //状态：浏览状态
            // The mode is forced back to Browse and the buttons refreshed, whichever of the three
            // outcomes above applied.
            Sub_OperStatus();
        }

        /// <summary>
        /// 方法: bclk_Click(object sender, System.EventArgs e)
        /// 描述: 保存表格列宽     
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current column widths of grdMain under this form's Name. The same key is
            // used by mrlk_Click and by the closing handler.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// 方法: AddRow_Click(object sender, System.EventArgs e)
        /// 描述: 增行     
        /// </summary>
        private void AddRow_Click(object sender, System.EventArgs e)
        {
            // Row insertion and deletion go through oSumGrid, so the totals grid is handled by the
            // same helper.
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        /// <summary>
        /// 方法: DelRow_Click(object sender, System.EventArgs e)
        /// 描述: 删行      
        /// </summary>
        private void DelRow_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// 方法: mrlk_Click(object sender, System.EventArgs e)
        /// 描述: 默认列宽     
        /// </summary>
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            // Restores default column widths for grdMain under the same Name key used when widths
            // are saved.
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        /// <summary>
        /// 方法：Sub_AbandonBill()
        /// 描述：放弃单据
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Only Add and Edit have unsaved input. In Browse this method does nothing.
            if (BillStatus == ClsPub.Enum_BillStatus.Add || BillStatus == ClsPub.Enum_BillStatus.Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                // After the user confirms, unsaved input is discarded by loading the first bill.
                // Sub_First opens a new blank bill instead when no bill exists.
                Sub_First();
            }
        }
        /// <summary>
        /// Draws a one-pixel gray line under each audit label in panel2, spanning the label's width
        /// at its bottom edge. For txtHMaker at (71, 13) with size 98×15, the line runs from (71,
        /// 28) to (169, 28).
        /// </summary>
        private void Cg_PORequestBill_Paint(object sender, PaintEventArgs e)
        {
            // 画相应项的下划线
            System.Drawing.Graphics g1 = panel2.CreateGraphics();
            Pen oPen = new Pen(Color.Gray);
            oPen.Width = 1;
            g1.DrawLine(oPen, new System.Drawing.Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height),
                new System.Drawing.Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g1.DrawLine(oPen, new System.Drawing.Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height),
                new System.Drawing.Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g1.DrawLine(oPen, new System.Drawing.Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height),
                new System.Drawing.Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g1.DrawLine(oPen, new System.Drawing.Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height),
                new System.Drawing.Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g1.DrawLine(oPen, new System.Drawing.Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height),
                new System.Drawing.Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g1.DrawLine(oPen, new System.Drawing.Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height),
                new System.Drawing.Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g1.DrawLine(oPen, new System.Drawing.Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height),
               new System.Drawing.Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g1.DrawLine(oPen, new System.Drawing.Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height),
                new System.Drawing.Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g1.DrawLine(oPen, new System.Drawing.Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height),
                new System.Drawing.Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g1.DrawLine(oPen, new System.Drawing.Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height),
                new System.Drawing.Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
        }



        /// <summary>
        /// 方法：Sub_ControlLocation()
        /// 描述：设置控件位置
        /// </summary>
        private void Sub_ControlLocation()
        {
        }



        #endregion

        /// <summary>
        /// Wires oSumGrid to both grids and sets the captions. Data loading waits for the first
        /// timer tick, by which time this wiring is in place.
        /// </summary>
        private void Cg_PORequestBill_Load(object sender, EventArgs e)
        {
          

            // Tells the sum helper which column holds the row sequence numbers.
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        #region 单据自定义方法

        /*******************************************************************
      * 方法:Sub_First()
      * 描述: 单据定位到第一张单据[只定位,不控制界面]
      * 参数:
      * *****************************************************************/
        private void Sub_First()
        {
            // 业务状态设置
            BillStatus = ClsPub.Enum_BillStatus.Browse;  //状态：浏览状态

            // Starts from a fresh BillOld. When GetFirstBill finds nothing, the form falls back to
            // a new blank bill rather than an empty browse screen.
            BillOld = new DAL.ClsCg_PORequestBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        /*******************************************************************
         * 方法:Sub_Prev()
         * 描述: 单据定位到上一张单据[只定位,不控制界面]
         * 参数:
         * *****************************************************************/
        private void Sub_Prev()
        {
            // 业务状态设置
            BillStatus = ClsPub.Enum_BillStatus.Browse;  //状态：浏览状态

            // Moves relative to the bill number shown in txtHBillNo, not to HInterID. When there
            // is no earlier bill, nothing is redrawn and the current screen stays.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /*******************************************************************
         * 方法:Sub_Next()
         * 描述: 单据定位到下一张单据[只定位,不控制界面]
         * 参数:
         * *****************************************************************/
        private void Sub_Next()
        {
            // 业务状态设置
            BillStatus = ClsPub.Enum_BillStatus.Browse;  //状态：浏览状态

            // Also keyed on the displayed bill number. When there is no later bill, Sub_ShowBill
            // is not called and the screen is unchanged.
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /*******************************************************************
         * 方法:Sub_Last()
         * 描述: 单据定位到最后一张单据[只定位,不控制界面]
         * 参数:
         * *****************************************************************/
        private void Sub_Last()
        {
            // 业务状态设置
            BillStatus = ClsPub.Enum_BillStatus.Browse;  //状态：浏览状态

            // Starts from a fresh BillOld, as Sub_First does. Unlike Sub_First, it does not fall
            // back to a new bill when no bill is found.
            BillOld = new DAL.ClsCg_PORequestBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        /*******************************************************************
         * 方法:Sub_CheckBill()
         * 描述: 审核单据
         * 参数:
         * *****************************************************************/
        private void Sub_CheckBill()
        {
            // 先看有没有权限审核
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false) return;
            string sResult = "";
            // The shared rule check runs on BillOld as last loaded. Unlike edit and delete, it is
            // not reloaded first.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sResult))
            {
                MessageBox.Show(sResult + "，不允许审核", "提示");
                return;
            }
            // On success, Sub_ShowBill reloads the bill. That fills the checker label and lets
            // Sub_OperStatus swap the audit buttons and show the audited stamp.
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
        /*******************************************************************
         * 方法:Sub_AbandonCheck()
         * 描述: 反审核单据
         * 参数:
         * *****************************************************************/
        private void Sub_AbandonCheck()
        {
            // 先看有没有权限反审核
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false) return;
            string sResult = "";
            // Un-audit reuses the audit right checked above. The shared rule decides whether the
            // bill may return to the unaudited state.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sResult))
            {
                MessageBox.Show(sResult + "，不允许反审核", "提示");
                return;
            }
            // On success, the reload clears the checker label, so the browse state re-enables edit
            // and delete.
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
        /*******************************************************************
       * 方法:Sub_CloseBill()
       * 描述: 关闭单据
       * 参数:
       * *****************************************************************/
        private void Sub_CloseBill()
        {
            // 先看有没有权限关闭
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false) return;
            string sResult = "";
            // The close right gates both this method and Sub_Cancel. The shared rule supplies the
            // refusal reason.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sResult))
            {
                MessageBox.Show(sResult + "，不允许关闭", "提示");
                return;
            }
            // After closing, the reload fills the close label. Browse mode then disables audit,
            // un-audit, edit and delete and shows the closed stamp.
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
        /*******************************************************************
         * 方法:Sub_Cancel()
         * 描述: 取消关闭单据
         * 参数:
         * *****************************************************************/
        private void Sub_Cancel()
        {
            // 先看有没有权限恢复
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false) return;
            string sResult = "";
            // Reopening uses the same close right. The shared rule decides whether a closed bill
            // may be reopened.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sResult))
            {
                MessageBox.Show(sResult + "，不允许恢复", "提示");
                return;
            }
            // After a successful reopen, Sub_ShowBill redraws the bill and its buttons from the
            // updated stored data.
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
        /*******************************************************************
         * 方法:Sub_Cancelltion()
         * 描述: 作废单据
         * 参数:
         * *****************************************************************/
        private void Sub_Cancelltion()
        {
            // 先看有没有权限作废
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false) return;
            string sResult = "";
            // Voiding is gated by the delete right, not by a separate right.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sResult))
            {
                MessageBox.Show(sResult + "，不允许作废", "提示");
                return;
            }
            // After a successful void, the reload fills the void label. In Browse that label
            // overrides every other state and shows the deleted stamp.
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

        /// <summary>
        /// 方法：Sub_AbandonCancelltion()
        /// 描述：取消作废单据
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // 先看有没有权限
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false) return;
            string sResult = "";
            // Undoing a void also requires the delete right. The shared rule reports why a bill
            // cannot be restored.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sResult))
            {
                MessageBox.Show(sResult + "，不允许恢复正常", "提示");
                return;
            }
            // After a successful undo, the reload clears the void label, so the audit and close
            // labels again decide the button states.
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

        #endregion

        #region 工具条消息事件
        /// <summary>
        /// The toolbar and menu handlers below only forward to the Sub_ methods. Which of them can
        /// be clicked is decided by Sub_OperStatus.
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
        /// The four navigation handlers each set Browse and show the bill found, if any.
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

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /*******************************************************************
        * 方法: Sub_LrtextStatus(bool TextEnabled)
        * 描述: 控件状态的设置
        * 参数:
        * *****************************************************************/
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Locks or unlocks the whole header group at once and recolors the grid. Whether grid
            // cells accept input is governed separately, through grdStatus.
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
        /// 方法：Sub_CopyBill()
        /// 描述：复制单据
        /// </summary>
        private void Sub_CopyBill()
        {
            // Switches to Add mode but keeps the header fields and grid rows on screen, then draws
            // a new bill number. Because the status is Add and not Add_Copy, Sub_SaveBill sends
            // the copy through AddBill without the source HInterID.
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, false);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();


            // The copy is credited to the current user. The audit labels below are emptied so the
            // copy starts unaudited, open and not voided.
            txtHMaker.Text = ClsPub.CurUserName;

            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCloseDate.Text = "";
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
        #endregion

        #region 定时器设置
        /*******************************************************************
         * 定时器：timer1_Tick(Object sender, EventArgs e)
         * *****************************************************************/
        private void timer1_Tick(Object sender, EventArgs e)
        {
            // Disabled first, so this start-up step runs only once. The designer creates the timer
            // already enabled.
            timer1.Enabled = false;
            Sub_ControlLocation();
     

            // In Browse, whatever bill BillOld.omodel.HInterID names is shown. BillStatus and
            // BillOld are public, so their values here come from whoever opened the form. Any
            // other status opens a new blank bill.
            if (BillStatus == ClsPub.Enum_BillStatus.Browse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                // Redraws the totals row for the empty grid built by Sub_AddBill.
                DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
           
        }
        #endregion


        private void Cg_PORequestBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 保存表头和表体的布局
            BillStatus = ClsPub.Enum_BillStatus.Add;
            // Column widths are saved on every close, under the same Name key as the save-widths
            // button.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }


        /// <summary>
        /// 方法：Sub_AddBill()
        /// 描述：添加单据
        /// </summary>
        private void Sub_AddBill()
        {
            // Both objects are replaced. A later save in Add mode therefore has no old HInterID to
            // carry over.
            BillNew = new DAL.ClsCg_PORequestBill(); // 实体类保存单据内容
            BillOld = new DAL.ClsCg_PORequestBill(); // 实体类保存原始的单据内容


            BillStatus = ClsPub.Enum_BillStatus.Add;
            // The buttons are set for Add before the clear. Sub_ClearBill also rebuilds the grid
            // through initGrid.
            Sub_OperStatus();
            Sub_ClearBill();
            // A new number is drawn for this bill type, and the box is enabled so the user may
            // change it. Uniqueness is checked at save time by IsExistBillNo.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, false);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// 方法：Sub_ShowBill()
        /// 描述：显示单据
        /// </summary>
        private void Sub_ShowBill()
        {
            // Reloads header and lines into BillOld by HInterID. On failure, only a message is
            // shown and the screen keeps its previous content.
            string sResult = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sResult) == false)
            {
                MessageBox.Show("单据未找到！" + sResult, "提示");
                return;
            }
            // Clearing first rebuilds an empty grid, so lines from the previous bill cannot remain
            // below the new ones.
            Sub_ClearBill();
            // 表头名称取自单据列表视图；先写Text再写Tag（TextChanged会把Tag清为"0"）
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // Display names for supplier, department and applicant are read from the bill list
            // view, keyed by the parameter @id set to HInterID.
            DataSet oDs = oCn.RunProcReturn("select * from h_v_IF_PORequestBillList where hmainid=@id", "h_v_IF_PORequestBillList", ref sResult, oCn.Par("@id", BillOld.omodel.HInterID));
            // When the view returns no row, the three name boxes stay blank, but their Tags below
            // still receive the stored IDs.
            if (oDs != null && oDs.Tables[0].Rows.Count > 0)
            {
                txtHSupID.Text = ClsPub.isStrNull(oDs.Tables[0].Rows[0]["供应商"]);
                txtHDeptID.Text = ClsPub.isStrNull(oDs.Tables[0].Rows[0]["部门"]);
                txtHEmpID.Text = ClsPub.isStrNull(oDs.Tables[0].Rows[0]["申请人"]);
            }
            txtHSupID.Tag = BillOld.omodel.HSupID.ToString();
            txtHDeptID.Tag = BillOld.omodel.HDeptID.ToString();
            txtHEmpID.Tag = BillOld.omodel.HEmpID.ToString();
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            txtHBillNo.Enabled = false;
            // The header date is assigned directly. Any year and period check happens only when
            // the bill is saved.
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            txtHUse.Text = BillOld.omodel.HUse;
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
            txtHAddress.Text = BillOld.omodel.HAddress;
            txtHLinkMan.Text = BillOld.omodel.HLinkMan;
            txtHLinkPhone.Text = BillOld.omodel.HLinkPhone;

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

            // 单据体
            oSumGrid.Changelock = true;
            DAL.ClsIF_Material_View oMaterial = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Unit_View oUnit = new DAL.ClsIF_Unit_View();
            int i = 0;
            foreach (ClsCg_PORequestBillSub oSub in BillOld.DetailColl)
            {
                if (i > grdMain.Rows.Count - 10) grdMain.Rows.Add();
                DataGridViewRow oRow = grdMain.Rows[i];
                oRow.Cells[HMaterIDCol].Value = oSub.HMaterID.ToString();
                // When the material lookup fails, only the hidden ID is written, and the code and
                // name cells stay empty.
                if (oMaterial.GetInfoByID(oSub.HMaterID))
                {
                    oRow.Cells[HMaterNumberCol].Value = oMaterial.omodel.HNumber;
                    oRow.Cells[HMaterNameCol].Value = oMaterial.omodel.HName;
                    oRow.Cells[HMaterModelCol].Value = oMaterial.omodel.HModel;
                    oRow.Cells[HSubjoinCol].Value = oMaterial.omodel.HSubjoin;
                    oRow.Cells[HColorCol].Value = oMaterial.omodel.HColor;
                }
                oRow.Cells[HUnitIDCol].Value = oSub.HUnitID.ToString();
                // Unit number and name are filled only when the unit ID is found. The ID itself is
                // always written to the hidden unit column.
                if (oUnit.GetInfoByID(oSub.HUnitID))
                {
                    oRow.Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                    oRow.Cells[HUnitNameCol].Value = oUnit.omodel.HName;
                }
                oRow.Cells[HQtyCol].Value = oSub.HQty;
                oRow.Cells[HPriceCol].Value = oSub.HPrice;
                oRow.Cells[HMoneyCol].Value = oSub.HMoney;
                oRow.Cells[HUseSubCol].Value = oSub.HUseSub;
                // Dates go into the grid as short-date strings. Sub_SaveBill turns them back into
                // dates with ClsPub.isDate.
                oRow.Cells[HDateCol].Value = oSub.HDate.ToShortDateString();
                oRow.Cells[HRemarkCol].Value = oSub.HRemark;
                oRow.Cells[HSeOrderInterIDCol].Value = oSub.HSeOrderInterID;
                oRow.Cells[HSeOrderEntryIDCol].Value = oSub.HSeOrderEntryID;
                oRow.Cells[HSeOrderBillNoCol].Value = oSub.HSeOrderBillNo;
                oRow.Cells[HSourceInterIDCol].Value = oSub.HSourceInterID;
                oRow.Cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID;
                oRow.Cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                oRow.Cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                oRow.Cells[HRelationQtyCol].Value = oSub.HRelationQty;
                oRow.Cells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                oRow.Cells[HCloseManCol].Value = oSub.HCloseMan;
                oRow.Cells[HEntryCloseDateCol].Value = oSub.HEntryCloseDate.ToShortDateString();
                oRow.Cells[HCloseTypeCol].Value = oSub.HCloseType;
                oRow.Cells[HEntryIDCol].Value = oSub.HEntryID;
                i++;
            }
            // Totals are recalculated once, after all lines are written. Sub_OperStatus then sets
            // the buttons from the audit labels filled above.
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        /*******************************************************************
         * 方法:Sub_OperStatus()
         * 描述: 按单据状态控制操作状态
         * 参数: 无
         * *****************************************************************/
        public void Sub_OperStatus()
        {
            // Only the Browse, Add and Edit cases are handled. Any other status leaves every
            // button as it was.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Browse:
                    yl.Enabled = true;       //预览
                    xz.Enabled = true;       //新建
                    xg.Enabled = true;    // 修改
                    sc.Enabled = true;    // 删除


                    AddRow.Enabled = false;
                    DelRow.Enabled = false;
                    bc.Enabled = false;   //保存
                    fq.Enabled = false;    //放弃

                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    tc.Enabled = true;
                    // Browse button states follow the labels on screen, not BillOld. Unaudited
                    // allows audit, edit and delete. Audited and open allows un-audit and shows
                    // the checked stamp. Audited and closed disables every state action and shows
                    // the closed stamp.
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
                    {
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;

                            sc.Enabled = false;

                            pic1.Visible = true;
                            // The stamp images are read from the Pic folder under ClsPub.AppPath
                            // each time this branch runs.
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
                    }


                    // A nonempty void label overrides the branches above. Edit, delete, row
                    // changes, save, abandon and both audit actions are turned off, and the
                    // deleted stamp is shown.
                    if (txtHDeleteMan.Text.Trim() != "")
                    {
                        xg.Enabled = false;
                        sc.Enabled = false;

                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;   //保存
                        fq.Enabled = false;    //放弃

                        sh.Enabled = false;
                        qsh.Enabled = false;

                        pic1.Visible = true;
                        pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    

                    // In Browse the header is locked and grid keys are ignored, because grdStatus
                    // is false.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                 
                    break;
                // Add and Edit turn off new, edit, delete, preview and navigation, and turn on row
                // editing, save and abandon. An unsaved bill can then be left only by saving,
                // abandoning or closing the window.
                case ClsPub.Enum_BillStatus.Add:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;

                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;   //保存
                    fq.Enabled = true;    //放弃
                      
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
                // Edit mode sets the same controls as Add. The two modes differ only in how
                // Sub_SaveBill stores the bill.
                case ClsPub.Enum_BillStatus.Edit:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;

                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;   //保存
                    fq.Enabled = true;    //放弃

                    sh.Enabled = false;
                    qsh.Enabled = false;

                 
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;
                    Sub_LrtextStatus(true);  //修改
                    grdStatus = true;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
  
 
            }
        }
        #region 输入合法性检查
        /// <summary>
        /// 方法：Sub_AllowSave()
        /// 描述：保存单据前，检查允许保存
        /// </summary>
        /// <returns></returns>
        private bool Sub_AllowSave()
        {
            // IDs are read from Tags, not from the text. A name typed by hand without picking from
            // a list leaves Tag at 0, so save is refused. The supplier is not required.
            if (ClsPub.isLong(this.txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("申请人没有选择！", "提示");
                return (false);
            }

            if (ClsPub.isLong(this.txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("申请部门没有选择！", "提示");
                return (false);
            }
      

            // The trimmed number is checked before any grid row is read. A duplicate stops the
            // save with nothing written.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            // 检查表格存在合法的分录

            bool bExistRow = false;
            // One row with a nonzero material ID is enough to pass. Empty rows in between are
            // allowed and are skipped when the lines are built.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
               
                if (!IsNullRow(i)) { bExistRow = true; break; }
            }

            if (!bExistRow)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return (false);
            }
            else
                return (true);

        }
        #endregion

        #region 表格处理

        /// <summary>
        /// 方法：Sub_SaveBill()
        /// 描述：保存单据
        /// </summary>
        private bool Sub_SaveBill()
        {
            // The edit right gates saving in both Add and Edit modes.
            if (ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName) == false) return (false);

            // A fresh object each time, so nothing from an earlier failed save carries into this
            // one.
            BillNew = new DAL.ClsCg_PORequestBill();
            
            //焦点离开当前文本框，文本框事件触发，防止此后文本框的数据无法写入数据库中[一定要有,必须离开其他控件,才可以取到最近的值]
            this.lblCaption.Focus();
            
            // Validation runs after focus has moved away, so it reads the values just typed.
            if (!Sub_AllowSave()) return (false);
            // In Edit, the loaded bill's HInterID is reused so ModifyBill updates that bill.
            // Add_Copy also keeps BillOld's HInterID and, since only Add goes to AddBill, it
            // reaches ModifyBill too.
            if (BillStatus == ClsPub.Enum_BillStatus.Edit) BillNew.omodel.HInterID = BillOld.omodel.HInterID; //更改时存储Id
            else if (BillStatus == ClsPub.Enum_BillStatus.Add_Copy) BillNew.omodel.HInterID = BillOld.omodel.HInterID;  //复制时存储Id

            int i;
            bool bFlag;

            // 检查年度期间
            string sResult = "";
            int HYear = 0;
            int HPeriod = 0;

            // The helper derives the accounting year and period from the header date. A rejection
            // stops the save and shows the helper's message.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref HYear, ref HPeriod, ref sResult))
            {
                MessageBox.Show(sResult, "提示");
                return (false);
            }

            BillNew.omodel.HYear = HYear;
            BillNew.omodel.HPeriod = HPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            // Applicant, department and supplier IDs come from the Tags, matching the checks in
            // Sub_AllowSave.
            BillNew.omodel.HEmpID = ClsPub.isLong(this.txtHEmpID.Tag );
            BillNew.omodel.HDeptID = ClsPub.isLong(this.txtHDeptID.Tag );
            BillNew.omodel.HUse = ClsPub.isStrNull(this.txtHUse.Text);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(this.txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(this.txtHInnerBillNo.Text);
            BillNew.omodel.HSupID = ClsPub.isLong(this.txtHSupID.Tag);
            BillNew.omodel.HAddress = ClsPub.isStrNull(this.txtHAddress.Text);
            BillNew.omodel.HLinkMan = ClsPub.isStrNull(this.txtHLinkMan.Text);
            BillNew.omodel.HLinkPhone = ClsPub.isStrNull(this.txtHLinkPhone.Text);


            // 获取单据体数据          
            BillNew.DetailColl = new List<ClsCg_PORequestBillSub>();
            // Rows without a material ID are skipped. HEntryID is the grid index plus one, so gaps
            // are kept: rows 0 and 2 filled are saved as entries 1 and 3.
            for (i = 0; i <= this.grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(this.grdMain.Rows[i].Cells[Cg_PORequestBill.HMaterIDCol].Value) != 0)
                {
                    var oMod1 = new ClsCg_PORequestBillSub();

                    oMod1.HEntryID = i + 1;

                    oMod1.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oMod1.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oMod1.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oMod1.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oMod1.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oMod1.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oMod1.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oMod1.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    oMod1.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    oMod1.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);

                    oMod1.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    oMod1.HUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    oMod1.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    // The first quantity of zero or less aborts the whole save, and nothing is
                    // stored. The message shows a 1-based row, so grid index 4 is reported as row
                    // 5.
                    if (oMod1.HQty <= 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i+1) + "行，申请数量不能为0或者小于0");
                        return false;
                        
                    }
                    oMod1.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    // Money is taken as it stands in the cell and not recomputed here. RowCount
                    // keeps it equal to price times quantity after each cell edit.
                    oMod1.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);

                    oMod1.HUseSub = ClsPub.isStrNull(grdMain.Rows[i].Cells[HUseSubCol].Value);
                    oMod1.HDate = ClsPub.isDate(grdMain.Rows[i].Cells[HDateCol].Value);

                  
                    oMod1.HSeOrderInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSeOrderInterIDCol].Value);
                    oMod1.HSeOrderEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSeOrderEntryIDCol].Value);
                    oMod1.HSeOrderBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSeOrderBillNoCol].Value);
              

                    BillNew.DetailColl.Add(oMod1);
                }
            }

            // 存盘              
            if (BillStatus == ClsPub.Enum_BillStatus.Add)
            {
                // After a successful add, BillNew's HInterID is copied into BillOld and reloaded.
                // The new ID must therefore be present in BillNew when AddBill returns.
                bFlag = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            // 修改
            else
            {
                // Every status other than Add reaches this branch and updates the bill keyed by
                // BillNew's HInterID.
                bFlag = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (bFlag)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");

                //新增和编辑状态下,保存后转浏览状态
                if (BillStatus == ClsPub.Enum_BillStatus.Add)
                {
                    // The reload fetches the stored lines and shows the audit labels written on
                    // insert, such as the make date.
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Edit)
                {
                    // Edit returns to Browse without a reload. The screen keeps the values just
                    // entered, and BillOld keeps the data read when editing began.
                    BillStatus = ClsPub.Enum_BillStatus.Browse;
                }
                Sub_OperStatus();



        
                return (true);
            }
            else
            {
                // On failure the mode is unchanged, so the entered data stays on screen for
                // another try.
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return (false);
            }
        }
      #region 表格初始化设置
        /**************************************************
         * 方法：initGrid()
         * 描述：初始化表格(列数，标题，隐藏列，汇总行)
         * 参数：无
         * 返回值：无
         * ************************************************/
        private void initGrid()
        {

            // 非矩阵表格标题不合并，设置表格列数
              grdMain.ColumnCount = HMaterIDCol + 1;
            // 单行表格：设置固定列行数和标题
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            // Headers are assigned through the constants, so moving a column means changing only
            // its constant. The tag, subjoin, color and ID columns get no header text here.
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";         
            grdMain.Columns[HUnitNumberCol].HeaderText = "计量单位代码";
            grdMain.Columns[HUnitNameCol].HeaderText = "计量单位名称";
            grdMain.Columns[HQtyCol].HeaderText = "申请数量";
            grdMain.Columns[HPriceCol].HeaderText = "单价";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";
            grdMain.Columns[HUseSubCol].HeaderText = "申请用途";
            grdMain.Columns[HDateCol].HeaderText = "建议到货日期";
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
            
            // The tag column at index 0 and the subjoin and color columns are hidden, although the
            // lookups still fill them.
            grdMain.Columns[HTagCol].Visible = false; //0
            grdMain.Columns[HSubjoinCol].Visible = false;
            grdMain.Columns[HColorCol].Visible = false;
            // Hides every column from the sales-order ID column through the material ID column, 15
            // in all.
            for (int i = HSeOrderInterIDCol; i <= HMaterIDCol; i++ )
            {
                grdMain.Columns[i].Visible = false;
            }
            
            // 设置汇总行 
            string FixColList = Cg_PORequestBill.HQtyCol + "," + Cg_PORequestBill.HPriceCol + "," + Cg_PORequestBill.HMoneyCol + "," + Cg_PORequestBill.HUseSubCol + "," + Cg_PORequestBill.HMaterNumberCol + "," + Cg_PORequestBill.HUnitNumberCol + "," + Cg_PORequestBill.HDateCol + "," + Cg_PORequestBill.HRemarkCol;
            // With the current constants, FixColList becomes "9,10,11,12,2,7,13,14" and SumColList
            // becomes "9,10,11". Both lists go to initGridLast with oSumGrid to configure the
            // totals row.
            string SumColList = Cg_PORequestBill.HQtyCol + "," + Cg_PORequestBill.HPriceCol + "," + Cg_PORequestBill.HMoneyCol;
            DBUtility.Xt_BaseBillFun.initGridLast(FixColList, SumColList, oSumGrid);
        }
        #endregion
        #region 表格金额计算
        /// <summary>
        /// 方法：RowCount(int sRow,int sTag)
        /// 描述：计算金额
        /// sTag=0：输入数量或单价后,按单价*数量计算金额
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            // Only tag 0 does any work: money becomes price times quantity for the given row. For
            // example, price 2.5 and quantity 4 give 10.
            if (sTag == 0)
            {
                double iMoney = 0;
                iMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);

                // The product is written as a string. Sub_SaveBill parses it back with isDoule.
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = iMoney.ToString();
            }
            else
            {
                double iMoney = 0;
            }
        }





        #endregion
        #region 表格单元格编辑检查
        /// <summary>
        /// 方法：CheckGridCell(Pub_Class.Cell oCell)
        /// 描述：表格输入检查
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            // Returns false for the material code and unit name columns. For every other column it
            // clears oSumGrid.EditStatus and returns true.
            int sCol = oCell.Col;
            switch (sCol)
            {
                case Cg_PORequestBill.HMaterNumberCol: //物料代码
                    return false;
                case Cg_PORequestBill.HUnitNameCol: //计量单位
                    return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }
        #endregion
        #region 检查行是否输入完整
        /// <summary>
        /// 方法：CheckGridRow(int Row)
        /// 描述：检查行是否输入完整
        /// </summary>
        private bool CheckGridRow(int Row)
        {
          
            return true;
        }
        #endregion
      
        #region 表格的快捷键和下拉选择

        /// <summary>
        /// 方法：Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        /// 描述：表格键盘事件
        /// </summary>
      private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsIF_Material_View oBase = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Unit_View  oUnit = new DAL.ClsIF_Unit_View ();

                // Grid keys act only while the bill is editable. EditStatus is then raised on the
                // sum helper.
                if (!grdStatus) return;
                oSumGrid.EditStatus = true;
                //F7按键事件
                switch (sKeyCode)
                {


                    case (int)System.Windows.Forms.Keys.F7:

                        switch (sCol)
                        {
                            case Cg_PORequestBill.HMaterNumberCol: //物料代码
                                // Whatever has been typed in the cell so far becomes the filter
                                // for the material list.
                                oBase.WherePart = oEdit.Text;
                                // Each material chosen in the multi-select list fills one row,
                                // starting at sRow and overwriting what is there. Choosing three
                                // at row 5 fills rows 5, 6 and 7.
                                if (oBase.RefreshViewMul())
                                {
                                    int j = 0;
                                    foreach(Model.ClsGy_Material_Model  omod in oBase.omodelList)

                                    {
                                        // j advances even when a lookup fails, so that row is left
                                        // unchanged and the next material goes to the row below.
                                        if (oBase.GetInfoByID (omod.HItemID))
                                        {
                                            // Uses the same growth rule as Sub_ShowBill, keeping
                                            // spare rows below the rows being filled.
                                            if (sRow + j > grdMain.Rows.Count - 10) grdMain.Rows.Add();
                                            grdMain.Rows[sRow+j].Cells [Cg_PORequestBill.HMaterIDCol].Value = oBase.omodel.HItemID.ToString();
                                            grdMain.Rows[sRow+j].Cells [HMaterNumberCol].Value = oBase.omodel.HNumber.ToString();
                                            grdMain.Rows[sRow+j].Cells [Cg_PORequestBill.HMaterNameCol].Value = oBase.omodel.HName.ToString();
                                            grdMain.Rows[sRow+j].Cells[Cg_PORequestBill.HMaterModelCol].Value = oBase.omodel.HModel.ToString();                                           
                                            grdMain.Rows[sRow+j].Cells[HSubjoinCol].Value = oBase.omodel.HSubjoin.ToString();
                                            grdMain.Rows[sRow+j].Cells[HColorCol].Value = oBase.omodel.HColor.ToString();

                                            if (oUnit.GetInfoByID(oBase.omodel.HUnitID))
                                            {
                                                grdMain.Rows[sRow + j].Cells[Cg_PORequestBill.HUnitIDCol].Value = oUnit.omodel.HItemID.ToString();
                                                grdMain.Rows[sRow + j].Cells[HUnitNameCol].Value = oUnit.omodel.HName;
                                                grdMain.Rows[sRow + j].Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                                            }
                                            // Each new line defaults to quantity 1 and today's
                                            // date as the suggested arrival.
                                            grdMain.Rows[sRow+j].Cells[HQtyCol].Value =1;
                                            grdMain.Rows[sRow + j].Cells[HDateCol].Value = System.DateTime .Today .ToShortDateString();
                                        }
                                        j++;
                                    }
                                }
                                // The editor text is reset to the code now in the cell, so ending
                                // the edit keeps the looked-up code rather than the typed filter.
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                                break;

                            case Cg_PORequestBill.HUnitNumberCol: //计量单位
                                // The unit selection helper writes the unit ID, number and name
                                // into the three given columns of row sRow.
                                BLL.ClsBaseSelect.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);
                                break;
                    
                            case Cg_PORequestBill.HDateCol: //建议到货日期
                                // Opens a date picker for the arrival date cell, then copies the
                                // chosen value back into the editor text.
                                BLL.ClsPub_BLL.Sub_SelectDate(grdMain, sRow, HDateCol);
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HDateCol].Value);
                                break;


                        }
                        break;

                    case (int)System.Windows.Forms.Keys.F6:
                        break;
                }


        }

     
        #endregion
        /// <summary>
        /// 方法：IsNullRow(int Row)
        /// 描述：判断行是否为空
        /// </summary>
        private bool IsNullRow(int Row)
        {
            // A row is judged empty only by its material ID column. Text in other cells does not
            // make it count as a line.
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);

        }

        #region 表格事件
        /// <summary>
        /// 方法：grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        /// 描述：判断是否允许编辑
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A true result from AllowEdit cancels the edit. The column comes from CurrentCell
            // rather than from the event arguments.
            int sCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 方法：grdMain_Scroll(object sender, ScrollEventArgs e)
        /// 描述：刷新汇总行
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // After scrolling, the totals row is redrawn and the sum helper's current-row display
            // is refreshed.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// 方法：grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        /// 描述：输入完毕:计算
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After every cell edit the totals are refreshed and the edited row's money is
            // recomputed, whichever column changed.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            // Each edit session attaches a KeyDown handler in EditingControlShowing. Unhooking it
            // here keeps one subscription per session, so F7 is not handled twice.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= EditingControl_KeyDown;
                EditingControl = null;
            }

        }
        /// <summary>
        /// 方法：grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        /// 描述：输入完毕:检查
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {

            // In Browse mode leaving a cell does nothing. In Add or Edit mode the totals row is
            // refreshed.
            if (!grdStatus) return;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid); //检查是否输入完整
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Column width changes redraw the totals so its cells stay aligned with the grid
            // above.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text-box editors are hooked, so F7 lookups work only in text columns.
                if ((e.Control is DataGridViewTextBoxEditingControl))
                {
                    EditingControl = ((DataGridViewTextBoxEditingControl)e.Control);
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        /// <summary>
        /// The editor of the cell being edited. It is set when editing starts and cleared when it
        /// ends, and ProcessCmdKey reads its text on Enter.
        /// </summary>
        DataGridViewTextBoxEditingControl EditingControl;
        private void EditingControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyValue is passed as an int, so the F7 test in Sub_GridKey compares it with
            // (int)Keys.F7.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }
        /// <summary>
        /// 方法：grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        /// 描述：刷新汇总行
        /// </summary>
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            // Changing the row header width shifts the grid columns, so the totals row is redrawn
            // to match.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion


        #endregion
        #region 打印
        /// <summary>
        /// 方法：yl_Click(object sender, EventArgs e)
        /// 描述：预览
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            // The template dialog picks a file. Only when it returns YES is the report built from
            // sOpenTmp and previewed.
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.YES)
            {
                this.Sub_SetReport(frm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        /// <summary>
        /// 方法：ReportBeforePostRecord()
        /// 描述：将单据头的数据写入报表对象
        /// </summary>
        private void ReportBeforePostRecord()
        {
            // The names given to FieldByName are the template fields that receive the header
            // values. The department, applicant and supplier entries print the displayed names,
            // not the IDs.
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            // DateTime.ToString() with no format prints the date with its time part, in the
            // current culture.
            Report.FieldByName("日期").AsString = this.dtpHDate.Value .ToString ();
            Report.FieldByName("部门").AsString = this.txtHDeptID.Text;
            Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
            Report.FieldByName("审核").AsString = this.txtHChecker.Text;
            Report.FieldByName("申请").AsString = this.txtHEmpID.Text;
            Report.FieldByName("单位名").AsString = this.txtHSupID.Text;
            Report.FieldByName("交货地址").AsString = this.txtHAddress.Text;
            Report.FieldByName("联系人").AsString = this.txtHLinkMan.Text;
            Report.FieldByName("电话").AsString = this.txtHLinkPhone.Text;
         }


        /// <summary>
        /// 方法：ReportFetchRecordByDataTable()
        /// 描述：根据DataTable将单据体的数据写入报表对象
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            DataTable ODataTable = new DataTable();
      
            // The detail rows are copied from grdMain into the report, with HMaterIDCol and an
            // empty DataTable passed to the shared routine.
            BLL.Utility.FillRecordToReport(Report, grdMain, ODataTable,HMaterIDCol );

        }

        /// <summary>
        /// 方法：Sub_SetReport(string sPath)
        /// 描述：创建报表对象，载入模板，挂接取数事件
        /// </summary>
        private void Sub_SetReport(string sPath)
        {
            // A new report object per call, so handlers attached to an earlier report do not fire
            // for this one.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sPath);
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }
        #endregion
        /// <summary>
        /// 方法：set_Click(object sender, EventArgs e)
        /// 描述：设置
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as print and preview, but does not build or print a
            // report afterwards.
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
        }
        /// <summary>
        /// 方法：dy_Click(object sender, EventArgs e)
        /// 描述：打印
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            // Same flow as preview, but prints once the template is confirmed.
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.YES)
            {
                this.Sub_SetReport(frm.sOpenTmp);
                Report.Print(true);
            }
        }
        /// <summary>
        /// 方法：FillSelectData（）
        /// 描述：处理返回值
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {

        }

        /// <summary>
        /// 方法：Sub_WriteInForm(DataTable oTable, int i)
        /// 描述：自动完成写入表格
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {

        }
        #region 基础资料
        

        /// <summary>
        /// 方法：txtHDeptID_TextChanged(object sender, EventArgs e)
        /// 描述：当单据头基础资料ID改变时,将隐藏域的值变为"0"
        /// </summary>
        private void txtHDeptID_TextChanged(object sender, System.EventArgs e)
        {
            // Runs on every text change, including the writes made by Sub_ShowBill. For that
            // reason Sub_ShowBill writes Text before Tag.
            ClsPub_BLL.Sub_ClearText(this.txtHDeptID);
        }

        /// <summary>
        /// 方法：txtHEmpID_TextChanged(object sender, EventArgs e)
        /// 描述：当单据头基础资料ID改变时,将隐藏域的值变为"0"
        /// </summary>
        private void txtHEmpID_TextChanged(object sender, System.EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(this.txtHEmpID);
        }

        /// <summary>
        /// Sub_SaveBill reads the supplier ID from this box's Tag after the selection dialog has
        /// filled it.
        /// </summary>
        private void cmdHSupID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextBySupplier(this.txtHSupID);
        }

     
        private void txtHSupID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(this.txtHSupID);
        }




        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // The department button calls the department selector for the same text box that the
            // Enter-key drop-down fills.
            BLL.ClsBaseSelect.SetTextByDept(this.txtHDeptID);
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByEmp(this.txtHEmpID);
        }      
   
        #endregion
        #region 显示列

        /// <summary>
        /// After the hide-column dialog closes, the hidden-column settings are reapplied to grdMain
        /// from the files under ClsPub.AppPath.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 显示和设置隐藏列
            BLL.Gy_GridView_Hide frm = new BLL.Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = grdMain;
            frm.ShowDialog();
           
            ClsPub.HideGridView(grdMain, this.Name,ClsPub .AppPath );

        }

        /// <summary>
        /// The menu items below repeat the toolbar actions. They are not disabled by
        /// Sub_OperStatus, so the rule checks inside each action apply.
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

        private void grdMain_KeyDown(object sender, KeyEventArgs e)
        {
            string sSQL = "";
            string sDlgWhere = "";
            // No current row, or a row with no material id, opens no history dialog.
            if (grdMain.CurrentRow == null || ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value) == 0) return;
            Gy_ReportQuery frm;
            // F1 lists the last 50 purchase receipt lines for this row's material, newest first by
            // hmainid.
            if (e.KeyCode == Keys.F1)
            {
                sSQL = "select top 50 * from  h_v_Kf_POStockInBillList where hmaterid=" + ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString() + " order by hmainid desc";
           
                 sDlgWhere = "";
                frm = new Gy_ReportQuery();
                frm.sSQL = sSQL;
                frm.sDlgWhere = sDlgWhere;
                frm.ModCaption = "采购入库记录";
                frm.ShowDialog();


            }

            if (e.KeyCode == Keys.F2)
            {
                // F2 lists the last 50 sales issue lines for the same material, also newest first.
                sSQL = "select top 50 * from  h_v_Kf_SellOutBillList where hmaterid=" + ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString() + " order by hmainid desc";
                sDlgWhere = "";
                frm = new Gy_ReportQuery();
                frm.sSQL = sSQL;
                frm.sDlgWhere = sDlgWhere;
                frm.ModCaption = "销售出库记录";
                frm.ShowDialog();
            }

            if (e.KeyCode == Keys.F3)
            {
                // F3 runs a stored procedure. The material ID is handed over in sDlgWhere rather
                // than placed in the SQL text.
                sSQL = "exec h_p_Kf_ICStockBillList_F3 ";
               
                sDlgWhere = ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString();
                frm = new Gy_ReportQuery();
                frm.sSQL = sSQL;
                 frm.sDlgWhere = sDlgWhere;
                frm.ModCaption = "出入库记录";
                frm.ShowDialog();

            }
            if (e.KeyCode == Keys.F12)
            {
                // F12 shows current inventory rows for the material, with no row limit.
                sSQL = "select * from  h_v_KF_ICInventoryList where hmaterid=" + ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[HMaterIDCol].Value).ToString();
                sDlgWhere = "";
                frm = new Gy_ReportQuery();
                frm.sSQL = sSQL;
                frm.sDlgWhere = sDlgWhere;
                frm.ModCaption = "及时库存";
                frm.ShowDialog();

            }
            
        }

        /// <summary>
        /// Any mouse release over the grid updates the stock label for the current row.
        /// </summary>
        private void grdMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (grdMain.CurrentRow == null) return;
            ShowStockQty(grdMain.CurrentRow.Index );
        }
        private void ShowStockQty(int sRow)
        {
            string sStr = "";
            DAL.ClsIF_Material_View odal = new DAL.ClsIF_Material_View();
            // Rows without a material ID, and lookups that fail, clear the label. Otherwise it
            // shows the text filled by GetStockQty.
            if (ClsPub.isLong(grdMain.Rows[sRow].Cells[HMaterIDCol].Value) != 0)
            {
                if (odal.GetStockQty(ClsPub.isLong(grdMain.Rows[sRow].Cells[HMaterIDCol].Value), ref sStr))
                {

                    lblHStockQty.Text = sStr;
                }
                else lblHStockQty.Text = "";
            }
            else
                lblHStockQty.Text = "";
        }


  
        private void txtHEmpID_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter computes a screen position from the form, P1, gbUp and the box, then opens the
            // employee drop-down there.
            if (e.KeyCode == Keys.Return)
            {
                int x = 0;
                int y = 0;
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHEmpID, ref x, ref y);
                ClsBaseDownSelect.SetTextByEmployee(this.txtHEmpID, x, y);
            }
        }

        private void txtHDeptID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int x = 0;
                int y = 0;
                // Uses the same positioning as the applicant box, with the department drop-down.
                ClsPub_BLL.SetXY(this, P1, gbUp, txtHDeptID, ref x, ref y);
                ClsBaseDownSelect.SetTextByDepartment(this.txtHDeptID, x, y);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Reset on every key. Only the Enter branch below sets it.
            enterkey = false;
          
             // Enter is intercepted only while a grid cell is being edited. Returning true
             // consumes the key, so the grid does not move to the next row.
             if (keyData == Keys.Return)
             {
                 if (grdMain.IsCurrentCellInEditMode)
                 {
                     enterkey = true;
                     // In any column other than material code, Enter is consumed and nothing else
                     // happens.
                     if (grdMain.CurrentCell.ColumnIndex != Cg_PORequestBill.HMaterNumberCol) return true;
                     // The drop-down offset starts at 40 by 40. Heights of displayed rows from the
                     // current row down to row 1 are added, and widths of displayed columns from
                     // the current column down to column 1. At row 3 with 23-pixel rows, dheight
                     // is 40 + 69 = 109.
                     int dheight = 40;
                     int dwidth = 40;
                     if (grdMain.CurrentCell.ColumnIndex == Cg_PORequestBill.HMaterNumberCol)
                     {
                         for (int i = grdMain.CurrentCell.RowIndex; i > 0; i--)
                         {
                             if (grdMain.Rows[i].Displayed == true) dheight += grdMain.Rows[i].Height;
                         }
                         for (int i = grdMain.CurrentCell.ColumnIndex; i > 0; i--)
                         {
                             if (grdMain.Columns[i].Displayed == true) dwidth += grdMain.Columns[i].Width;
                         }

                     }
                     // Location is the form's own position, so the offsets become screen
                     // coordinates. The extra 35 pixels are added to y only.
                     int x = Location.X + grdMain.Location.X + dwidth;
                     int y = Location.Y + grdMain.Location.Y + dheight + 35;
                     // The editor text is committed to the cell first, so the material helper sees
                     // what was typed.
                     grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value = EditingControl.Text;
                     string sText = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value);
                     // The helper resolves the typed text and writes the chosen ID into
                     // HMaterIDCol. A zero ID afterwards means nothing was chosen.
                     BLL.ClsBaseDownSelect.SetGridByMater(grdMain, sText, grdMain.CurrentRow.Index, HMaterIDCol, x, y);
                     if (ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterIDCol].Value) != 0)
                     {
                         DAL.ClsIF_Material_View oMaterial = new DAL.ClsIF_Material_View();
                         DAL.ClsIF_Unit_View oUnit = new DAL.ClsIF_Unit_View();
                         DAL.ClsGy_MatePriceSup_Ctl oPriceSup = new DAL.ClsGy_MatePriceSup_Ctl();

                         // The rest of the row is filled the same way F7 fills it: code, model,
                         // name, unit, quantity 1 and today's date.
                         if (oMaterial.GetInfoByID(ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterIDCol].Value)))
                         {
                             grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterNumberCol].Value = oMaterial.omodel.HNumber;
                             grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterModelCol].Value = oMaterial.omodel.HModel;
                             grdMain.Rows[grdMain.CurrentRow.Index].Cells[HMaterNameCol].Value = oMaterial.omodel.HName;
                             grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitIDCol].Value = oMaterial.omodel.HUnitID.ToString();
                             if (oUnit.GetInfoByID(oMaterial.omodel.HUnitID))
                             {
                                 grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitIDCol].Value = oUnit.omodel.HItemID;
                                 grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitNameCol].Value = oUnit.omodel.HName;
                                 grdMain.Rows[grdMain.CurrentRow.Index].Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                             }
                             grdMain.Rows[grdMain.CurrentRow.Index].Cells[HQtyCol].Value = 1;
                             grdMain.Rows[grdMain.CurrentRow.Index].Cells[HDateCol].Value = System.DateTime.Today.ToShortDateString();
                             // The editor is synced to the stored code, so the text shown after
                             // Enter matches the cell.
                             EditingControl.Text = grdMain.Rows[grdMain.CurrentRow.Index].Cells[grdMain.CurrentCell.ColumnIndex].Value.ToString();
                         }
                     }
                     return true;
                 }
             }
            // Keys other than Enter in edit mode go to the default handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when it exists, then lets the base form
            // dispose its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Builds the layout: the toolbar at the top, header panel P1 docked top, and panel2 with
        /// audit labels, panel6 with the stock label and grdSum docked bottom. grdMain fills the
        /// remaining space. grdMain starts read-only with user row adding and deleting off.
        /// KeyPreview is on, and timer1 starts enabled for the start-up tick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cg_PORequestBill));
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
            this.P1 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.txtHAddress = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtHLinkMan = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtHLinkPhone = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdHSupID = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHSupID = new System.Windows.Forms.TextBox();
            this.txtHUse = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHExplanation = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmdHEmpID = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHEmpID = new System.Windows.Forms.TextBox();
            this.txtHDeptID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHInnerBillNo = new System.Windows.Forms.TextBox();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpHDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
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
            this.toolStripSeparator3,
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
            this.Tool.Size = new System.Drawing.Size(1247, 50);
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
            this.隐藏列设置ToolStripMenuItem});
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
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
            // 
            // 隐藏列设置ToolStripMenuItem
            // 
            this.隐藏列设置ToolStripMenuItem.Name = "隐藏列设置ToolStripMenuItem";
            this.隐藏列设置ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.隐藏列设置ToolStripMenuItem.Text = "隐藏列设置";
            this.隐藏列设置ToolStripMenuItem.Click += new System.EventHandler(this.隐藏列设置ToolStripMenuItem_Click);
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
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(501, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(118, 24);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(31, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(90, 25);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(1167, 312);
            this.P1.TabIndex = 31;
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(313, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(78, 41);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = System.Drawing.Color.Transparent;
            this.gbUp.Controls.Add(this.txtHAddress);
            this.gbUp.Controls.Add(this.label12);
            this.gbUp.Controls.Add(this.txtHLinkMan);
            this.gbUp.Controls.Add(this.label7);
            this.gbUp.Controls.Add(this.txtHLinkPhone);
            this.gbUp.Controls.Add(this.label6);
            this.gbUp.Controls.Add(this.cmdHSupID);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHSupID);
            this.gbUp.Controls.Add(this.txtHUse);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHExplanation);
            this.gbUp.Controls.Add(this.label18);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.cmdHEmpID);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.txtHEmpID);
            this.gbUp.Controls.Add(this.txtHDeptID);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.txtHInnerBillNo);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.label10);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Location = new System.Drawing.Point(14, 39);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(892, 266);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // txtHAddress
            // 
            this.txtHAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHAddress.Location = new System.Drawing.Point(90, 115);
            this.txtHAddress.Name = "txtHAddress";
            this.txtHAddress.Size = new System.Drawing.Size(473, 21);
            this.txtHAddress.TabIndex = 106;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(30, 118);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 105;
            this.label12.Text = "地    址";
            // 
            // txtHLinkMan
            // 
            this.txtHLinkMan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHLinkMan.Location = new System.Drawing.Point(665, 85);
            this.txtHLinkMan.Name = "txtHLinkMan";
            this.txtHLinkMan.Size = new System.Drawing.Size(188, 21);
            this.txtHLinkMan.TabIndex = 104;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(604, 89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 103;
            this.label7.Text = "联 系 人";
            // 
            // txtHLinkPhone
            // 
            this.txtHLinkPhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHLinkPhone.Location = new System.Drawing.Point(665, 115);
            this.txtHLinkPhone.Name = "txtHLinkPhone";
            this.txtHLinkPhone.Size = new System.Drawing.Size(188, 21);
            this.txtHLinkPhone.TabIndex = 102;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(604, 118);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 101;
            this.label6.Text = "联系电话";
            // 
            // cmdHSupID
            // 
            this.cmdHSupID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHSupID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHSupID.Image")));
            this.cmdHSupID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHSupID.Location = new System.Drawing.Point(541, 84);
            this.cmdHSupID.Name = "cmdHSupID";
            this.cmdHSupID.Size = new System.Drawing.Size(22, 22);
            this.cmdHSupID.TabIndex = 100;
            this.cmdHSupID.UseVisualStyleBackColor = false;
            this.cmdHSupID.Click += new System.EventHandler(this.cmdHSupID_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(31, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 98;
            this.label5.Text = "供应商";
            // 
            // txtHSupID
            // 
            this.txtHSupID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSupID.Location = new System.Drawing.Point(90, 84);
            this.txtHSupID.Name = "txtHSupID";
            this.txtHSupID.Size = new System.Drawing.Size(452, 21);
            this.txtHSupID.TabIndex = 99;
            this.txtHSupID.Tag = "0";
            this.txtHSupID.TextChanged += new System.EventHandler(this.txtHSupID_TextChanged);
            // 
            // txtHUse
            // 
            this.txtHUse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHUse.Location = new System.Drawing.Point(90, 145);
            this.txtHUse.Multiline = true;
            this.txtHUse.Name = "txtHUse";
            this.txtHUse.Size = new System.Drawing.Size(763, 54);
            this.txtHUse.TabIndex = 97;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(31, 149);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 96;
            this.label4.Text = "使用用途";
            // 
            // txtHExplanation
            // 
            this.txtHExplanation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExplanation.Location = new System.Drawing.Point(665, 53);
            this.txtHExplanation.Name = "txtHExplanation";
            this.txtHExplanation.Size = new System.Drawing.Size(188, 21);
            this.txtHExplanation.TabIndex = 95;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(604, 57);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 94;
            this.label18.Text = "摘    要";
            // 
            // cmdHEmpID
            // 
            this.cmdHEmpID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHEmpID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEmpID.Image")));
            this.cmdHEmpID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEmpID.Location = new System.Drawing.Point(256, 53);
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
            this.label1.Location = new System.Drawing.Point(31, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 86;
            this.label1.Text = "申 请 人";
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.BackColor = System.Drawing.Color.Beige;
            this.txtHEmpID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHEmpID.Location = new System.Drawing.Point(90, 54);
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
            this.txtHDeptID.Location = new System.Drawing.Point(375, 54);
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
            this.label3.Location = new System.Drawing.Point(314, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 84;
            this.label3.Text = "申请部门";
            // 
            // txtHInnerBillNo
            // 
            this.txtHInnerBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHInnerBillNo.Location = new System.Drawing.Point(665, 25);
            this.txtHInnerBillNo.Name = "txtHInnerBillNo";
            this.txtHInnerBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHInnerBillNo.TabIndex = 80;
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new System.Drawing.Point(541, 53);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHDeptID.TabIndex = 77;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new System.EventHandler(this.cmdHDeptID_Click);
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new System.Drawing.Point(90, 210);
            this.txtHRemark.Multiline = true;
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(763, 45);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(31, 214);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(604, 30);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 35;
            this.label10.Text = "辅助字段";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(375, 25);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(314, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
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
            this.panel2.Location = new System.Drawing.Point(41, 671);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1167, 71);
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
            this.panel3.Location = new System.Drawing.Point(1208, 50);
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
            this.grdMain.Location = new System.Drawing.Point(41, 362);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(1167, 265);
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
            this.grdSum.Location = new System.Drawing.Point(41, 627);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(1167, 19);
            this.grdSum.TabIndex = 55;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel6.Controls.Add(this.lblHStockQty);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(41, 646);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1167, 25);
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
            // Cg_PORequestBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(1247, 742);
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
            this.Name = "Cg_PORequestBill";
            this.Text = "采购申请单编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Cg_PORequestBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Cg_PORequestBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Cg_PORequestBill_FormClosing);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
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

        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton xz;
        private System.Windows.Forms.ToolStripButton xg;
        private System.Windows.Forms.ToolStripButton sc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton bc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton fq;
        private System.Windows.Forms.ToolStripButton sh;
        private System.Windows.Forms.ToolStripButton qsh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton sz;
        private System.Windows.Forms.ToolStripButton syz;
        private System.Windows.Forms.ToolStripButton xyz;
        private System.Windows.Forms.ToolStripButton mz;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHBillNo;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label txtHMaker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label txtHUpDateDate;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label txtHUpDater;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label txtHCloseDate;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label txtHCloseMan;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label txtHCheckDate;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label txtHChecker;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label txtHMakeDate;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label txtHDeleteDate;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label txtHDeleteMan;
        private System.Windows.Forms.Label label27;
        /// <summary>
        /// Its single tick after start-up loads the first bill to display or opens a new one.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton AddRow;
        private System.Windows.Forms.ToolStripButton DelRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.DateTimePicker dtpHDate;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// The header group that Sub_LrtextStatus enables or disables as a whole. Sub_ClearBill
        /// clears its controls.
        /// </summary>
        private System.Windows.Forms.GroupBox gbUp;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.TextBox txtHRemark;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Button cmdHDeptID;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// The detail grid. Every cell access goes through the H...Col constants, and its rows are
        /// added only by code.
        /// </summary>
        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.DataGridView grdPrint;
        private System.Windows.Forms.ToolStripButton set;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.TextBox txtHExplanation;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button cmdHEmpID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtHEmpID;
        private System.Windows.Forms.TextBox txtHDeptID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtHInnerBillNo;
        private System.Windows.Forms.TextBox txtHUse;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.DateTimePicker dtpHReceiveDate;
        private System.Windows.Forms.Label labe35;
        private System.Windows.Forms.Button cmdSourceBillNo;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label labe34;
        private System.Windows.Forms.ComboBox cmbSourceBillType;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ToolStripDropDownButton qt;
        private System.Windows.Forms.ToolStripButton redblue;
        private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem 审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem 作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
        /// <summary>
        /// The totals grid below grdMain. oSumGrid keeps its sums and column alignment in step with
        /// grdMain.
        /// </summary>
        private System.Windows.Forms.DataGridView grdSum;
        private System.Windows.Forms.Panel panel6;
        /// <summary>
        /// Shows stock text for the clicked row's material. It is filled by ShowStockQty.
        /// </summary>
        private System.Windows.Forms.Label lblHStockQty;
        private System.Windows.Forms.TextBox txtHAddress;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtHLinkMan;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtHLinkPhone;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdHSupID;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// The supplier box. Its Tag holds the supplier ID read at save, and its text holds the
        /// name shown from the bill list view.
        /// </summary>
        private System.Windows.Forms.TextBox txtHSupID;
    }
}
