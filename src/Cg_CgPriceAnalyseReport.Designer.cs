using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using DBUtility;
using SQLHelper;
using Pub_Class;

namespace DravaVel
{
	public partial class Cg_CgPriceAnalyseReport : System.Windows.Forms.Form
	{
		private gregn6Lib.GridppReport Report;
		public System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStrip Tool;
		private System.Windows.Forms.ToolStripButton yl;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton dy;
		private System.Windows.Forms.ToolStripButton view;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton cx;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tc;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripButton mrlk;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton bclk;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.Panel pPic;
		private System.Windows.Forms.Label lblCaption;
		public string ModName = "";
		public string ModCaption = "采购价格分析";
		private System.Windows.Forms.Timer timer2;
		private DataGridView grdMain;
		private DataGridView grdSum;
		ClsGridListSum oSumGrid = new ClsGridListSum();
		public DateTimePicker dtpHEDate;
		private Label label1;
		private Label label2;
		public DateTimePicker dtpHBDate;
		private Button cmdHEMaterID;
		private Button cmdHBMaterID;
		private Button cmdHESupID;
		private Button cmdHBSupID;
		private Label label4;
		public TextBox txtHEMaterID;
		public TextBox txtHBMaterID;
		private Label label5;
		private Label label6;
		public TextBox txtHESupID;
		public TextBox txtHBSupID;
		private Label label3;
		private System.ComponentModel.IContainer components = null;
		public Cg_CgPriceAnalyseReport ()
		{
		    InitializeComponent ();
		}
		
		private void initGrid ()
		{
            // 功能：设置网格
            DBUtility.Xt_BaseBillFun.initGridRpt(this.grdMain, this.Name);
            grdMain.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

		}

		private int Fun_GetCol(string sCol)
		{
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
		}
		private void tc_Click (System.Object sender, System.EventArgs e)
		{
		    Close ();
		}

		private void cx_Click (System.Object sender, System.EventArgs e)
		{
		    timer1.Enabled = true;
		}

		private void SetFormCaption ()
		{
		    this.Text = ModCaption;
		    this.lblCaption.Text = this.Text;
            this.initGrid();
		    initHeadCaption ();

		}

		private void Frm_EasyReport_Load (System.Object sender, System.EventArgs e)
		{
			SetFormCaption ();
			oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
		}

		private void timer1_Tick (System.Object sender, System.EventArgs e)
		{
			timer1.Enabled = false;
            if (Fun_AllowQuery())
            {
                initGrid();
                DBUtility.Xt_Wait fwait = new DBUtility.Xt_Wait();
                fwait.Show();
                Application.DoEvents();
                Display();
                Application.DoEvents();
                fwait.Close();
                fwait.Dispose();
            }
		}

		private void Cg_CgPriceAnalyseReport_KeyUp (System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue == (int)Keys.Return) timer1.Enabled = true;
		}

		private void mrlk_Click (System.Object sender, System.EventArgs e)
		{		
           DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
		}

		private void bclk_Click (System.Object sender, System.EventArgs e)
		{
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
		}

		private void dy_Click (System.Object sender, System.EventArgs e)
		{
			Sub_SetReport ();
            Report.Print(true);
		}

		private void view_Click (System.Object sender, System.EventArgs e)
		{
			Sub_SetReport ();
            Report.PrintPreview(true);
		}

		private void initHeadCaption ()
		{
		    dtpHBDate.Value = DateTime.Today.AddDays(-30);
		    dtpHEDate.Value = DateTime.Today;

		}

		private bool Fun_AllowQuery ()
		{
			return true;
		}

		private void Display ()
		{
			ClsCN oSqlHelper = new ClsCN ();

			DataSet oRsReturn;
			string sPara = "";

			sPara = sPara + ",'" + dtpHBDate.Value.ToShortDateString() + "'";
			sPara = sPara + ",'" + dtpHEDate.Value.ToShortDateString() + "'";
			sPara = sPara + ",'" + txtHBSupID.Text.Trim().Replace("'", "''") + "'";
			sPara = sPara + ",'" + txtHESupID.Text.Trim().Replace("'", "''") + "'";
            sPara += ",''";//部门
            sPara += ",''";//业务员
			
            sPara = sPara + ",'" + txtHBMaterID.Text.Trim().Replace("'", "''") + "'";
			sPara = sPara + ",'" + txtHEMaterID.Text.Trim().Replace("'", "''") + "'";

			if (sPara.Trim().Length > 0) {
				sPara = sPara.Substring (1, sPara.Length - 1);
			}

			oRsReturn = oSqlHelper.RunProcReturn ("exec h_p_Cg_CgPriceAnalyseReport " + sPara, "Gy_Czygl", ref Pub_Class.ClsPub.sExeReturnInfo);

			if (oRsReturn == null) {
				MessageBox.Show ("没有返回任何结果,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
			} else {
                grdMain.DataSource = oRsReturn.Tables[0].DefaultView;
                string cols = "";
                cols = DBUtility.Gy_BaseFun.GetTotalCols(oRsReturn);
                string[] arrcol = cols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols (arrcol);
                DBUtility.Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, "是", 100);
                DBUtility.Xt_BaseBillFun.GetGrid(this.grdMain, this.Name);
				TotalAll();
            }
		}

		//设置报表：固定模板，表头取查询条件，明细取网格
		private void Sub_SetReport ()
		{
			Report = new gregn6Lib.GridppReport();
			Report.LoadFromFile(ClsPub.AppPath + "/Template/采购价格分析.grf");
			Report.BeforePostRecord += ReportBeforePostRecord;
			Report.FetchRecord += ReportFetchRecordByDataTable;
		}

		private void ReportBeforePostRecord ()
		{
			Report.FieldByName("开始日期").AsString = dtpHBDate.Value.ToShortDateString();
			Report.FieldByName("结束日期").AsString = dtpHEDate.Value.ToShortDateString();
		}

		private void ReportFetchRecordByDataTable ()
		{
			BLL.Utility.FillRecordToReport(Report, grdMain, new DataTable(), Fun_GetCol("物料代码"));
		}
		
		private void yc_Click (System.Object sender, System.EventArgs e)
		{
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
		}
		
		private void timer2_Tick (System.Object sender, System.EventArgs e)
		{
		    timer2.Enabled = false;
		}
		
		private void TotalAll ()
		{
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.TotalAll();
            }
            else
                oSumGrid.oGridsum.Rows.Clear();
		}

		private void Total ()
		{
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }

		}	

		private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{
		}

		private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
		}

		private void grdMain_Paint(object sender, PaintEventArgs e)
		{
		}

		private void txtHBSupID_KeyDown(object sender, KeyEventArgs e)
		{
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                int P_x = 0;
                int p_y = 0;
                BLL.ClsPub_BLL.SetXY(this, pPic, txtHBSupID, ref P_x, ref p_y);
                BLL.ClsBaseDownSelect.SetTextBySupplierNum(txtHBSupID, P_x, p_y);
                if (this.txtHESupID.Text.Trim() == "") { txtHESupID.Tag = txtHBSupID.Tag; txtHESupID.Text = txtHBSupID.Text; }
            }
		}

        private void txtHESupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                int P_x = 0;
                int p_y = 0;
                BLL.ClsPub_BLL.SetXY(this, pPic, txtHESupID, ref P_x, ref p_y);
                BLL.ClsBaseDownSelect.SetTextBySupplierNum(txtHESupID, P_x, p_y);
            }
        }

		private void txtHBMaterID_KeyDown(object sender, KeyEventArgs e)
		{
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                int P_x = 0;
                int p_y = 0;
                BLL.ClsPub_BLL.SetXY(this, pPic, txtHBMaterID, ref P_x, ref p_y);
                BLL.ClsBaseDownSelect.SetTextByMaterNum(txtHBMaterID, P_x, p_y);
                if (this.txtHEMaterID.Text.Trim() == "") { txtHEMaterID.Tag = txtHBMaterID.Tag; txtHEMaterID.Text = txtHBMaterID.Text; }
            }
		}

        private void txtHEMaterID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                int P_x = 0;
                int p_y = 0;
                BLL.ClsPub_BLL.SetXY(this, pPic, txtHEMaterID, ref P_x, ref p_y);
                BLL.ClsBaseDownSelect.SetTextByMaterNum(txtHEMaterID, P_x, p_y);
            }
        }

        private void grdMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F7)
            {
                Total();
                return;
            }
        }

        private void cmdHBSupID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextBySupplier(txtHBSupID, true);
            if (txtHESupID.Text == "")
            {
                txtHESupID.Text = txtHBSupID.Text;
            }
        }

        private void cmdHESupID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextBySupplier(txtHESupID, true);
        }

        private void cmdHBMaterID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByMaterial(txtHBMaterID);
            if (this.txtHEMaterID.Text.Trim() == "")
            {
                txtHEMaterID.Text = txtHBMaterID.Text;
            }
        }

        private void cmdHEMaterID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByMaterial(txtHEMaterID);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cg_CgPriceAnalyseReport));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.dy = new System.Windows.Forms.ToolStripButton();
            this.view = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cx = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.pPic = new System.Windows.Forms.Panel();
            this.dtpHEDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpHBDate = new System.Windows.Forms.DateTimePicker();
            this.lblCaption = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.cmdHEMaterID = new System.Windows.Forms.Button();
            this.cmdHBMaterID = new System.Windows.Forms.Button();
            this.cmdHESupID = new System.Windows.Forms.Button();
            this.cmdHBSupID = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHEMaterID = new System.Windows.Forms.TextBox();
            this.txtHBMaterID = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHESupID = new System.Windows.Forms.TextBox();
            this.txtHBSupID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Tool.SuspendLayout();
            this.pPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackColor = System.Drawing.SystemColors.Control;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.yl,
            this.toolStripSeparator4,
            this.dy,
            this.view,
            this.toolStripSeparator2,
            this.cx,
            this.toolStripSeparator1,
            this.tc,
            this.toolStripSeparator3,
            this.toolStripSeparator8,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator9});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(932, 47);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 16;
            this.Tool.Text = "toolStrip1";
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(35, 42);
            this.yl.Text = "导出";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Click += new System.EventHandler(this.yc_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 47);
            // 
            // dy
            // 
            this.dy.AutoSize = false;
            this.dy.Image = ((System.Drawing.Image)(resources.GetObject("dy.Image")));
            this.dy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dy.Name = "dy";
            this.dy.Size = new System.Drawing.Size(35, 42);
            this.dy.Text = "打印";
            this.dy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dy.Click += new System.EventHandler(this.dy_Click);
            // 
            // view
            // 
            this.view.AutoSize = false;
            this.view.Image = ((System.Drawing.Image)(resources.GetObject("view.Image")));
            this.view.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.view.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.view.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.view.Name = "view";
            this.view.Size = new System.Drawing.Size(35, 42);
            this.view.Text = "预览";
            this.view.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.view.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.view.Click += new System.EventHandler(this.view_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 47);
            // 
            // cx
            // 
            this.cx.AutoSize = false;
            this.cx.Image = ((System.Drawing.Image)(resources.GetObject("cx.Image")));
            this.cx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cx.ImageTransparentColor = System.Drawing.Color.White;
            this.cx.Name = "cx";
            this.cx.Size = new System.Drawing.Size(35, 42);
            this.cx.Text = "查询";
            this.cx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cx.Click += new System.EventHandler(this.cx_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 47);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(35, 42);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 47);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 47);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(57, 44);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 47);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(57, 44);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 47);
            // 
            // pPic
            // 
            this.pPic.BackColor = System.Drawing.Color.White;
            this.pPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pPic.BackgroundImage")));
            this.pPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pPic.Controls.Add(this.cmdHEMaterID);
            this.pPic.Controls.Add(this.cmdHBMaterID);
            this.pPic.Controls.Add(this.cmdHESupID);
            this.pPic.Controls.Add(this.cmdHBSupID);
            this.pPic.Controls.Add(this.label4);
            this.pPic.Controls.Add(this.txtHEMaterID);
            this.pPic.Controls.Add(this.txtHBMaterID);
            this.pPic.Controls.Add(this.label5);
            this.pPic.Controls.Add(this.label6);
            this.pPic.Controls.Add(this.txtHESupID);
            this.pPic.Controls.Add(this.txtHBSupID);
            this.pPic.Controls.Add(this.label3);
            this.pPic.Controls.Add(this.dtpHEDate);
            this.pPic.Controls.Add(this.label1);
            this.pPic.Controls.Add(this.label2);
            this.pPic.Controls.Add(this.dtpHBDate);
            this.pPic.Controls.Add(this.lblCaption);
            this.pPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPic.Location = new System.Drawing.Point(0, 47);
            this.pPic.Name = "pPic";
            this.pPic.Size = new System.Drawing.Size(932, 55);
            this.pPic.TabIndex = 17;
            // 
            // dtpHEDate
            // 
            this.dtpHEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHEDate.Location = new System.Drawing.Point(280, 28);
            this.dtpHEDate.Name = "dtpHEDate";
            this.dtpHEDate.Size = new System.Drawing.Size(107, 21);
            this.dtpHEDate.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(221, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "开始日期";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(221, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "结束日期";
            // 
            // dtpHBDate
            // 
            this.dtpHBDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHBDate.Location = new System.Drawing.Point(280, 3);
            this.dtpHBDate.Name = "dtpHBDate";
            this.dtpHBDate.Size = new System.Drawing.Size(107, 21);
            this.dtpHBDate.TabIndex = 9;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Cursor = System.Windows.Forms.Cursors.No;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(12, 16);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(152, 19);
            this.lblCaption.TabIndex = 4;
            this.lblCaption.Text = "ReportTemplet";
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.Color.White;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.Location = new System.Drawing.Point(0, 102);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(932, 332);
            this.grdMain.TabIndex = 50;
            this.grdMain.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdMain_CellMouseUp);
            this.grdMain.Paint += new System.Windows.Forms.PaintEventHandler(this.grdMain_Paint);
            this.grdMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdMain_KeyDown);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(0, 434);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(932, 19);
            this.grdSum.TabIndex = 51;
            // 
            // cmdHEMaterID
            // 
            this.cmdHEMaterID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEMaterID.Image")));
            this.cmdHEMaterID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEMaterID.Location = new System.Drawing.Point(734, 30);
            this.cmdHEMaterID.Name = "cmdHEMaterID";
            this.cmdHEMaterID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEMaterID.TabIndex = 59;
            this.cmdHEMaterID.UseVisualStyleBackColor = true;
            this.cmdHEMaterID.Click += new System.EventHandler(this.cmdHEMaterID_Click);
            // 
            // cmdHBMaterID
            // 
            this.cmdHBMaterID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBMaterID.Image")));
            this.cmdHBMaterID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBMaterID.Location = new System.Drawing.Point(562, 30);
            this.cmdHBMaterID.Name = "cmdHBMaterID";
            this.cmdHBMaterID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBMaterID.TabIndex = 58;
            this.cmdHBMaterID.UseVisualStyleBackColor = true;
            this.cmdHBMaterID.Click += new System.EventHandler(this.cmdHBMaterID_Click);
            // 
            // cmdHESupID
            // 
            this.cmdHESupID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHESupID.Image")));
            this.cmdHESupID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHESupID.Location = new System.Drawing.Point(734, 3);
            this.cmdHESupID.Name = "cmdHESupID";
            this.cmdHESupID.Size = new System.Drawing.Size(22, 22);
            this.cmdHESupID.TabIndex = 57;
            this.cmdHESupID.UseVisualStyleBackColor = true;
            this.cmdHESupID.Click += new System.EventHandler(this.cmdHESupID_Click);
            // 
            // cmdHBSupID
            // 
            this.cmdHBSupID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBSupID.Image")));
            this.cmdHBSupID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBSupID.Location = new System.Drawing.Point(562, 3);
            this.cmdHBSupID.Name = "cmdHBSupID";
            this.cmdHBSupID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBSupID.TabIndex = 56;
            this.cmdHBSupID.UseVisualStyleBackColor = true;
            this.cmdHBSupID.Click += new System.EventHandler(this.cmdHBSupID_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(593, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 55;
            this.label4.Text = "至";
            // 
            // txtHEMaterID
            // 
            this.txtHEMaterID.Location = new System.Drawing.Point(611, 28);
            this.txtHEMaterID.Name = "txtHEMaterID";
            this.txtHEMaterID.Size = new System.Drawing.Size(121, 21);
            this.txtHEMaterID.TabIndex = 54;
            this.txtHEMaterID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHEMaterID_KeyDown);
            // 
            // txtHBMaterID
            // 
            this.txtHBMaterID.Location = new System.Drawing.Point(440, 29);
            this.txtHBMaterID.Name = "txtHBMaterID";
            this.txtHBMaterID.Size = new System.Drawing.Size(121, 21);
            this.txtHBMaterID.TabIndex = 53;
            this.txtHBMaterID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHBMaterID_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(397, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 52;
            this.label5.Text = "物  料";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(593, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 51;
            this.label6.Text = "至";
            // 
            // txtHESupID
            // 
            this.txtHESupID.Location = new System.Drawing.Point(611, 2);
            this.txtHESupID.Name = "txtHESupID";
            this.txtHESupID.Size = new System.Drawing.Size(121, 21);
            this.txtHESupID.TabIndex = 50;
            this.txtHESupID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHESupID_KeyDown);
            // 
            // txtHBSupID
            // 
            this.txtHBSupID.Location = new System.Drawing.Point(440, 3);
            this.txtHBSupID.Name = "txtHBSupID";
            this.txtHBSupID.Size = new System.Drawing.Size(121, 21);
            this.txtHBSupID.TabIndex = 49;
            this.txtHBSupID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHBSupID_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(397, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 48;
            this.label3.Text = "供应商";
            // 
            // Cg_CgPriceAnalyseReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(932, 453);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.KeyPreview = true;
            this.Name = "Cg_CgPriceAnalyseReport";
            this.Text = "ReportTemplet";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Frm_EasyReport_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Cg_CgPriceAnalyseReport_KeyUp);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.pPic.ResumeLayout(false);
            this.pPic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            this.ResumeLayout(false);

        }
	}
}
