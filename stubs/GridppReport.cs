// Stand-in for the report engine (a COM renderer that cannot be had here). It lays out nothing:
// it keeps the fields and the records the program posts through the engine's own calls
// (FetchRecord: DetailGrid.Recordset.Append, FieldByName(..).AsString, Recordset.Post; each Post
// raises BeforePostRecord). PrintPreview shows them as text in a plain modal window, Print writes
// the same text to a file beside the template.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace gregn6Lib
{
    public class GridppField
    {
        public string Name;
        internal GridppRecordset oSet;
        internal string sValue = "";
        internal bool bHeader, bRecord;   //set in BeforePostRecord / set for a record

        public string AsString
        {
            get { return sValue; }
            set
            {
                sValue = value;
                if (oSet.bInPost) bHeader = true; else bRecord = true;
            }
        }
    }

    public class GridppRecordset
    {
        internal readonly List<GridppField> Fields = new List<GridppField>();
        internal readonly List<string[]> Records = new List<string[]>();
        internal bool bInPost;
        internal Action BeforePost;

        //a new record: every field starts empty
        public void Append()
        {
            foreach (GridppField f in Fields) f.sValue = "";
        }

        //BeforePostRecord fills the header fields, then the record is kept
        public void Post()
        {
            bInPost = true;
            BeforePost();
            bInPost = false;
            Records.Add(Fields.ConvertAll(f => f.sValue).ToArray());
        }
    }

    public class GridppDetailGrid
    {
        public readonly GridppRecordset Recordset = new GridppRecordset();
    }

    public class GridppReport
    {
        public readonly GridppDetailGrid DetailGrid = new GridppDetailGrid();
        public event Action BeforePostRecord;
        public event Action FetchRecord;
        private string TemplatePath = "";

        public GridppReport()
        {
            DetailGrid.Recordset.BeforePost = () => { if (BeforePostRecord != null) BeforePostRecord(); };
        }

        public void LoadFromFile(string sPath)
        {
            File.ReadAllBytes(sPath);
            TemplatePath = sPath;
        }

        public GridppField FieldByName(string sName)
        {
            List<GridppField> oFields = DetailGrid.Recordset.Fields;
            GridppField oField = oFields.Find(f => f.Name == sName);
            if (oField == null)
            {
                oField = new GridppField { Name = sName, oSet = DetailGrid.Recordset };
                oFields.Add(oField);
            }
            return oField;
        }

        //header fields as "name: value", then the record fields' names and one line a record
        private string RenderText()
        {
            GridppRecordset oSet = DetailGrid.Recordset;
            oSet.Records.Clear();
            if (FetchRecord != null) FetchRecord();
            StringBuilder s = new StringBuilder();
            List<int> oCols = new List<int>();
            for (int i = 0; i < oSet.Fields.Count; i++)
            {
                if (oSet.Fields[i].bHeader) s.AppendLine(oSet.Fields[i].Name + ": " + oSet.Fields[i].sValue);
                if (oSet.Fields[i].bRecord) oCols.Add(i);
            }
            s.AppendLine(string.Join("\t", oCols.ConvertAll(i => oSet.Fields[i].Name).ToArray()));
            foreach (string[] r in oSet.Records)
                s.AppendLine(string.Join("\t", oCols.ConvertAll(i => i < r.Length ? r[i] : "").ToArray()));
            return s.ToString();
        }

        public void Print(bool bShowDialog)
        {
            File.WriteAllText(TemplatePath + ".txt", RenderText(), Encoding.UTF8);
        }

        public void PrintPreview(bool bModal)
        {
            Form oFrm = new Form { Text = "预览", Width = 800, Height = 600, StartPosition = FormStartPosition.CenterScreen };
            TextBox txtReport = new TextBox { Name = "txtReport", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false, Text = RenderText() };
            oFrm.Controls.Add(txtReport);
            if (bModal) oFrm.ShowDialog(); else oFrm.Show();
        }
    }
}
