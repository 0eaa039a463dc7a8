using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// A target found on the listing, known by its ext id.
    /// </summary>
    public class LeadTarget
    {
        public LeadTarget(string extId, string name, string url, string toolCode, string searchKeyword)
        {
            ExtId = extId; Name = name; Url = url; ToolCode = toolCode; SearchKeyword = searchKeyword;
        }

        public string ExtId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string ToolCode { get; set; }
        public string SearchKeyword { get; set; }
    }

    /// <summary>
    /// What a target becomes once it is taken into the results.
    /// </summary>
    public class Lead : LeadTarget
    {
        public Lead() : base(null, null, null, null, null) { }
    }

    /// <summary>
    /// One line of the log grid.
    /// </summary>
    public class Log
    {
        public Log(DateTime time, string text, string type)
        {
            Time = time; Text = text; Type = type;
        }

        public DateTime Time { get; set; }
        public string Text { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// A read-only grid that shows the list in Datas.
    /// </summary>
    public class GridList<T> : DataGridView
    {
        List<T> datas = new List<T>();

        public GridList()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
        }

        public List<T> Datas
        {
            get => datas;
            set { datas = value; RefreshData(); }
        }

        public void ClearData()
        {
            datas.Clear();
            RefreshData();
        }

        public void RefreshData()
        {
            DataSource = null;
            DataSource = datas;
        }
    }
}
