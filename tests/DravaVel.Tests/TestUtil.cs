using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DravaVel.Tests
{
    /// <summary>
    /// Drives the forms as a user would: pumps the message loop, answers message boxes and
    /// modal dialogs from a timer, clicks toolbar items, reads the test database.
    /// </summary>
    public static class TestUtil
    {
        [ThreadStatic] private static System.Windows.Forms.Timer oTimer;
        private static readonly List<KeyValuePair<Type, Func<object, bool>>> oHandlers = new List<KeyValuePair<Type, Func<object, bool>>>();
        private static readonly Dictionary<Form, DateTime> oFirstSeen = new Dictionary<Form, DateTime>();
        public static readonly List<string> Seen = new List<string>();

        static TestUtil()
        {
            ClsPub.AppPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            ClsPub.CurUserName = "管理员";
        }

        public static void Pump(int iMs = 300)
        {
            Start();
            Stopwatch w = Stopwatch.StartNew();
            while (w.ElapsedMilliseconds < iMs)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Open<T>() where T : Form, new()
        {
            Start();
            T oFrm = new T();
            oFrm.Show();
            Pump();
            return oFrm;
        }

        /// <summary>The next message box whose text holds sTextPart is answered with r.</summary>
        public static void Answer(string sTextPart, DialogResult r)
        {
            Start();
            lock (oHandlers)
                oHandlers.Add(new KeyValuePair<Type, Func<object, bool>>(MessageBoxType, f =>
                {
                    if (!MessageText((Form)f).Contains(sTextPart)) return false;
                    ((Form)f).DialogResult = r;
                    return true;
                }));
        }

        /// <summary>
        /// The next modal dialog of type T that opens is handed to act, which answers it; a file
        /// dialog (T = SaveFileDialog/OpenFileDialog) is confirmed with the FileName act sets.
        /// </summary>
        public static void OnDialog<T>(Action<T> act) where T : class
        {
            Start();
            lock (oHandlers)
                oHandlers.Add(new KeyValuePair<Type, Func<object, bool>>(typeof(T), f =>
                {
                    act((T)f);
                    if (f is FileDialog)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).Text = ((FileDialog)f).FileName;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).PerformClick();
                    }
                    return true;
                }));
        }

        public static void Click(Form oFrm, string sName)
        {
            object o = oFrm.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(oFrm);
            if (o is ToolStripItem) ((ToolStripItem)o).PerformClick();
            else ((Button)o).PerformClick();
            Pump(100);
        }

        public static object Invoke(object o, string sMethod, params object[] oArgs)
        {
            object r = o.GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, oArgs);
            Pump(100);
            return r;
        }

        public static T Ctl<T>(object o, string sField)
        {
            return (T)o.GetType().GetField(sField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static DataGridView Grid(Form f, string sName = "grdMain")
        {
            return Ctl<DataGridView>(f, sName);
        }

        /// <summary>A bill form as its list opens it: browse status and the bill's id set before Show.</summary>
        public static T OpenBill<T>(long lInterID) where T : Form, new()
        {
            T f = new T();
            typeof(T).GetField("BillStatus").SetValue(f, ClsPub.Enum_BillStatus.Browse);
            ((Model.ClsBillMainModel)Ctl<object>(Ctl<object>(f, "BillOld"), "omodel")).HInterID = lInterID;
            f.Show();
            Pump();
            return f;
        }

        /// <summary>A list as the menu opens it, its query dialog answered with OK; a bill number then narrows it through the quick filter.</summary>
        public static T OpenList<T>(string sBillNo = "") where T : Form, new()
        {
            OnDialog<DBUtility.frmBillQueryCondition_New>(d => Ctl<Button>(d, "btnOK").PerformClick());
            T l = Open<T>();
            Pump(500);
            if (sBillNo != "")
            {
                Ctl<TextBox>(l, "txtHBillNo").Text = sBillNo;
                Click(l, "btnOK");
            }
            return l;
        }

        /// <summary>Each row of the form's grid: its 单据号, or the given columns' values joined by "/".</summary>
        public static List<string> ListBillNos(Form l, params string[] aCols)
        {
            if (aCols.Length == 0) aCols = new[] { "单据号" };
            List<string> oRows = new List<string>();
            foreach (DataGridViewRow r in Grid(l).Rows)
                oRows.Add(string.Join("/", Array.ConvertAll(aCols, c => ClsPub.isStrNull(r.Cells[c].Value))));
            return oRows;
        }

        /// <summary>A picker box as a pick fills it: the name shown, the id in Tag.</summary>
        public static void SetPick(Form f, string sBox, string sName, long lID)
        {
            TextBox t = Ctl<TextBox>(f, sBox);
            t.Text = sName;
            t.Tag = lID.ToString();
        }

        /// <summary>The next pick list: the rows holding any of the values are chosen, then OK (no value: the current row).</summary>
        public static void PickRows(params string[] aValues)
        {
            OnDialog<BLL.Gy_SelectList>(d =>
            {
                DataGridView g = Grid(d);
                g.ClearSelection();
                foreach (DataGridViewRow r in g.Rows)
                    foreach (DataGridViewCell c in r.Cells)
                        if (Array.IndexOf(aValues, Convert.ToString(c.Value)) >= 0)
                            r.Selected = true;
                Ctl<Button>(d, "btnOK").PerformClick();
            });
        }

        /// <summary>The next template dialog: the bill's template, OK.</summary>
        public static void ChooseTemplate()
        {
            OnDialog<BLL.Gy_OpenTmp>(d => Ctl<Button>(d, "btnOK").PerformClick());
        }

        /// <summary>Preview through the template: the preview window's caption and text.</summary>
        public static string Preview(Form f)
        {
            string sPreview = null;
            ChooseTemplate();
            OnDialog<Form>(p =>
            {
                sPreview = p.Text + p.Controls["txtReport"].Text;
                p.Close();
            });
            Click(f, "yl");
            return sPreview;
        }

        public static DataTable Sql(string sSQL)
        {
            string sErr = "";
            DataSet ds = new ClsCN().RunProcReturn(sSQL, "t", ref sErr);
            Assert.True(ds != null, sErr);
            return ds.Tables[0];
        }

        public static void Exec(string sSQL)
        {
            string sErr = "";
            Assert.True(new ClsCN().RunProc(sSQL, ref sErr), sErr);
        }

        private static readonly Type MessageBoxType = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);

        private static string MessageText(Form f)
        {
            return (string)MessageBoxType.GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
        }

        private static void Start()
        {
            if (oTimer != null) return;
            oTimer = new System.Windows.Forms.Timer { Interval = 50 };
            oTimer.Tick += (s, e) => Tick();
            oTimer.Start();
        }

        //answers what is registered; any other message box is closed with OK (its text kept in Seen),
        //any other dialog left open for 5 s is cancelled so that a test never hangs
        private static void Tick()
        {
            foreach (Form f in ToList(Application.OpenForms))
            {
                if (!f.Modal || !f.Visible || f.Tag as string == "answered") continue;
                if (!oFirstSeen.ContainsKey(f)) oFirstSeen[f] = DateTime.Now;
                bool bDone = false;
                FieldInfo oOwner = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                object oTarget = oOwner != null && f.GetType().DeclaringType == typeof(CommonDialog) ? oOwner.GetValue(f) : f;
                //a file dialog fills its file list on a worker thread: answer it once that has had time to finish
                if (oTarget is FileDialog && (DateTime.Now - oFirstSeen[f]).TotalSeconds < 1.5) continue;
                lock (oHandlers)
                {
                    int i = oHandlers.FindIndex(h => h.Key.IsInstanceOfType(oTarget) && Safe(h.Value, oTarget, f));
                    if (i >= 0)
                    {
                        oHandlers.RemoveAt(i);
                        bDone = true;
                    }
                }
                if (f.GetType() == MessageBoxType)
                {
                    Seen.Add(MessageText(f));
                    if (!bDone) f.DialogResult = DialogResult.OK;
                    f.Tag = "answered";
                }
                else if (!bDone && (DateTime.Now - oFirstSeen[f]).TotalSeconds > 5)
                {
                    Seen.Add("[" + f.GetType().Name + " cancelled]");
                    f.DialogResult = DialogResult.Cancel;
                }
            }
        }

        //a handler that throws is dropped and its dialog cancelled, so that the test fails instead of hanging
        private static bool Safe(Func<object, bool> oHandler, object oTarget, Form f)
        {
            try
            {
                return oHandler(oTarget);
            }
            catch (Exception e)
            {
                Seen.Add("[handler error: " + e.Message + "]");
                f.DialogResult = DialogResult.Cancel;
                return true;
            }
        }

        private static List<Form> ToList(FormCollection c)
        {
            List<Form> l = new List<Form>();
            foreach (Form f in c) l.Add(f);
            return l;
        }
    }
}
