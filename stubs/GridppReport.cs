// Stand-in for the report engine (a COM renderer that cannot be had here). It lays out nothing:
// it keeps the header fields and the detail rows the program fills through its two callbacks,
// PrintPreview shows them as text in a plain modal window, Print writes the same text to a file
// beside the template.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace gregn6Lib
{
    public class GridppField
    {
        public string Name;
        public string AsString { get; set; }
    }

    public class GridppReport
    {
        public DataTable DetailRows = new DataTable("Detail");
        public string TemplatePath = "";
        public event Action BeforePostRecord;
        public event Action FetchRecord;
        private readonly List<GridppField> oFields = new List<GridppField>();

        public void LoadFromFile(string sPath)
        {
            File.ReadAllBytes(sPath);
            TemplatePath = sPath;
        }

        public GridppField FieldByName(string sName)
        {
            GridppField oField = oFields.Find(f => f.Name == sName);
            if (oField == null)
            {
                oField = new GridppField { Name = sName, AsString = "" };
                oFields.Add(oField);
            }
            return oField;
        }

        public string RenderText()
        {
            DetailRows.Clear();
            if (FetchRecord != null) FetchRecord();
            if (BeforePostRecord != null) BeforePostRecord();
            StringBuilder s = new StringBuilder();
            foreach (GridppField f in oFields) s.AppendLine(f.Name + ": " + f.AsString);
            List<string> oCols = new List<string>();
            foreach (DataColumn c in DetailRows.Columns) oCols.Add(c.ColumnName);
            s.AppendLine(string.Join("\t", oCols.ToArray()));
            foreach (DataRow r in DetailRows.Rows)
            {
                List<string> oVals = new List<string>();
                foreach (object o in r.ItemArray) oVals.Add(Convert.ToString(o));
                s.AppendLine(string.Join("\t", oVals.ToArray()));
            }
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
