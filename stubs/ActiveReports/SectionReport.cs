// Stand-in for the ActiveReports section report engine, which the package registry does not serve:
// a plain engine with only the members that this program calls. Document.Print writes the pages
// as text to standard output.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.SectionReportModel;

namespace GrapeCity.ActiveReports
{
    public class SectionReport
    {
        public class FetchEventArgs : EventArgs
        {
            public bool EOF { get; set; }
        }

        public event EventHandler DataInitialize;
        public event EventHandler<FetchEventArgs> FetchData;
        public FieldCollection Fields { get; } = new FieldCollection();
        public List<Section> Sections { get; } = new List<Section>();
        public SectionDocument Document { get; } = new SectionDocument();

        private readonly Dictionary<TextBox, decimal> mSums = new Dictionary<TextBox, decimal>();

        public void Run()
        {
            foreach (var s in Sections) s.Report = this;
            foreach (var box in Sections.SelectMany(s => s.Controls).OfType<TextBox>().Where(b => b.SummaryType == SummaryType.SubTotal))
                mSums[box] = 0;
            DataInitialize?.Invoke(this, EventArgs.Empty);
            // footers[k] closes headers[k]: the sections nest, the outer group first
            var headers = Sections.OfType<GroupHeader>().ToList();
            var footers = Sections.OfType<GroupFooter>().Reverse().ToList();
            Dictionary<string, object> prev = null;
            while (true)
            {
                var e = new FetchEventArgs();
                FetchData?.Invoke(this, e);
                var cur = e.EOF ? null : Fields.ToDictionary(f => f.Name, f => f.Value);
                int level = cur == null || prev == null ? 0 : headers.FindIndex(h => !Equals(prev[h.DataField], cur[h.DataField]));
                if (level < 0) level = headers.Count;
                if (prev != null)
                    for (int k = headers.Count - 1; k >= level; k--) PrintBand(footers[k], prev);
                if (cur == null) break;
                if (prev == null) StartPage(cur);
                for (int k = level; k < headers.Count; k++)
                {
                    foreach (var box in mSums.Keys.Where(b => b.SummaryGroup == headers[k].Name).ToList()) mSums[box] = 0;
                    if (prev != null && headers[k].NewPage == NewPage.Before) StartPage(cur);
                    PrintBand(headers[k], cur);
                }
                foreach (var box in mSums.Keys.ToList()) mSums[box] += Convert.ToDecimal(cur[box.DataField] ?? 0m);
                PrintBand(Sections.OfType<Detail>().First(), cur);
                prev = cur;
            }
        }

        private void StartPage(Dictionary<string, object> values)
        {
            Document.Pages.Add(new List<string[]>());
            foreach (var s in Sections.OfType<PageHeader>()) PrintBand(s, values);
        }

        private void PrintBand(Section band, Dictionary<string, object> values)
        {
            foreach (var c in band.Controls.Where(c => c.DataField != null))
            {
                var box = c as TextBox;
                if (box != null && box.SummaryType == SummaryType.SubTotal) c.Text = Format(mSums[box], box.OutputFormat);
                else if (box == null || box.SummaryType != SummaryType.PageCount) c.Text = Format(values[c.DataField], box?.OutputFormat);
            }
            int marks = Document.Bookmarks.Count;
            band.OnFormat();
            if (!band.Visible)
            {
                // a bookmark points to a printed band
                Document.Bookmarks.RemoveRange(marks, Document.Bookmarks.Count - marks);
                return;
            }
            // a null cell is the total page count, known when the report has run
            var line = band.Controls.Where(c => c.Visible).OrderBy(c => c.Top).ThenBy(c => c.Left).Select(c =>
                (c as TextBox)?.SummaryType != SummaryType.PageCount ? c.Text
                : ((TextBox)c).SummaryRunning == SummaryRunning.All ? Document.Pages.Count.ToString() : null).ToArray();
            if (line.Length > 0) Document.Pages.Last().Add(line);
        }

        private static string Format(object value, string format)
        {
            if (value == null || value is DBNull) return "";
            return format != null && value is IFormattable f ? f.ToString(format, null) : value.ToString();
        }
    }

    public class SectionDocument
    {
        internal readonly List<List<string[]>> Pages = new List<List<string[]>>();
        internal readonly List<string> Bookmarks = new List<string>();

        /// <summary>
        /// Both flags are ignored here; in ActiveReports they decide whether a print dialog and a
        /// progress dialog appear.
        /// </summary>
        public void Print(bool showPrintDialog, bool showPrintProgressDialog)
        {
            foreach (var line in Pages.SelectMany(p => p))
                Console.WriteLine(string.Join("\t", line.Select(t => t ?? Pages.Count.ToString())));
            foreach (var b in Bookmarks) Console.WriteLine(b);
        }
    }
}

namespace GrapeCity.ActiveReports.Data
{
    public class Field
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class FieldCollection : List<Field>
    {
        public void Add(string name) { Add(new Field { Name = name }); }
        public Field this[string name] { get { return Find(f => f.Name == name); } }
    }
}

namespace GrapeCity.ActiveReports.SectionReportModel
{
    public enum SummaryType { None, SubTotal, PageCount }
    public enum SummaryRunning { None, Group, All }
    public enum NewPage { None, Before }

    public abstract class ARControl
    {
        public string Text { get; set; } = "";
        public bool Visible { get; set; } = true;
        public string DataField { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public PointF Location { get { return new PointF(Left, Top); } set { Left = value.X; Top = value.Y; } }
    }

    public class Label : ARControl { }

    public class TextBox : ARControl
    {
        public string OutputFormat { get; set; }
        public SummaryType SummaryType { get; set; }
        public string SummaryGroup { get; set; }
        public SummaryRunning SummaryRunning { get; set; }
    }

    public abstract class Section
    {
        internal SectionReport Report;
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        /// <summary>
        /// The colour is kept but never drawn here, since pages are text; ActiveReports paints the
        /// band with it.
        /// </summary>
        public Color BackColor { get; set; }
        public List<ARControl> Controls { get; } = new List<ARControl>();
        public event EventHandler Format;

        internal void OnFormat() { Format?.Invoke(this, EventArgs.Empty); }
        public void AddBookmark(string text) { Report.Document.Bookmarks.Add(text); }
    }

    public class PageHeader : Section { }
    public class Detail : Section { }
    public class GroupFooter : Section { }

    public class GroupHeader : Section
    {
        public string DataField { get; set; }
        public NewPage NewPage { get; set; }
    }
}
