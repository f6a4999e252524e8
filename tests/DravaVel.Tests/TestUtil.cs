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

        public static T Get<T>(object o, string sField)
        {
            return (T)o.GetType().GetField(sField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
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
