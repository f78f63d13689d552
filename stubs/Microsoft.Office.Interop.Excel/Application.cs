// Stand-in for the spreadsheet program that DTW drives through its Excel interop types: the
// types the tree's own interop files lack (Application, Workbook, Worksheet, Range and the cell
// parts frmUDF sets). Cells keep their value, font, fill and comment in memory; Workbook.SaveAs
// writes them to the named file as an Open XML workbook through EPPlus. Cells are reached late
// bound (dynamic), so members carry the names frmUDF spells them with (size, comment, text).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new WorkbookList(this);
        }

        public WorkbookList Workbooks { get; private set; }

        internal Workbook ActiveWorkbook { get; set; }

        /// <summary>
        /// The cells of the active workbook's first sheet.
        /// </summary>
        public Range Cells
        {
            get
            {
                if (ActiveWorkbook == null)
                {
                    throw new InvalidOperationException("No workbook is open.");
                }
                return ActiveWorkbook.Worksheets[1].Cells;
            }
        }

        public void Quit()
        {
            Workbooks.List.Clear();
            ActiveWorkbook = null;
        }

        public class WorkbookList
        {
            private readonly Application m_app;
            internal readonly List<Workbook> List = new List<Workbook>();

            internal WorkbookList(Application app)
            {
                m_app = app;
            }

            /// <summary>
            /// A new workbook with one empty sheet; it becomes the active one.
            /// </summary>
            public Workbook Add(object Template)
            {
                Workbook book = new Workbook();
                List.Add(book);
                m_app.ActiveWorkbook = book;
                return book;
            }
        }
    }

    public class Workbook
    {
        public Workbook()
        {
            Worksheets = new SheetList();
            Worksheets.List.Add(new Worksheet("Sheet1"));
        }

        public SheetList Worksheets { get; private set; }

        /// <summary>
        /// Writes every sheet's cells to Filename as an Open XML workbook, whatever its extension.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, object AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            using (ExcelPackage package = new ExcelPackage())
            {
                foreach (Worksheet sheet in Worksheets.List)
                {
                    sheet.Write(package.Workbook.Worksheets.Add(sheet.Name));
                }
                package.SaveAs(new FileInfo(Convert.ToString(Filename)));
            }
        }

        public class SheetList
        {
            internal readonly List<Worksheet> List = new List<Worksheet>();

            /// <summary>
            /// A sheet by its number from 1 or by its name.
            /// </summary>
            public Worksheet this[object Index]
            {
                get
                {
                    string name = Index as string;
                    return name == null ? List[Convert.ToInt32(Index) - 1] : List.Find(s => s.Name == name);
                }
            }
        }
    }

    public class Worksheet
    {
        internal readonly SortedDictionary<long, Range> CellList = new SortedDictionary<long, Range>();

        internal Worksheet(string name)
        {
            Name = name;
            Cells = new Range(this, 0, 0);
        }

        public string Name { get; set; }

        public Range Cells { get; private set; }

        internal Range Cell(int row, int column)
        {
            long key = (long)row << 16 | (uint)column;
            Range cell;
            if (!CellList.TryGetValue(key, out cell))
            {
                cell = new Range(this, row, column);
                CellList.Add(key, cell);
            }
            return cell;
        }

        internal void Write(ExcelWorksheet target)
        {
            foreach (Range cell in CellList.Values)
            {
                cell.Write(target.Cells[cell.Row, cell.Column]);
            }
        }
    }

    /// <summary>
    /// A sheet's cells (indexed by row and column from 1) or one cell.
    /// </summary>
    public class Range
    {
        // The first colours of the spreadsheet program's standard palette, by ColorIndex.
        private static readonly int[] Palette =
        {
            0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
            0x800000, 0x008000, 0x000080, 0x808000, 0x800080, 0x008080, 0xC0C0C0, 0x808080
        };

        private readonly Worksheet m_sheet;

        internal Range(Worksheet sheet, int row, int column)
        {
            m_sheet = sheet;
            Row = row;
            Column = column;
            Font = new Font();
            Interior = new Interior();
        }

        public int Row { get; private set; }

        public int Column { get; private set; }

        public object Value { get; set; }

        public Font Font { get; private set; }

        public Interior Interior { get; private set; }

        public Comment comment { get; private set; }

        /// <summary>
        /// Reading gives the cell; assigning sets its value.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return m_sheet.Cell(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex)); }
            set { m_sheet.Cell(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex)).Value = value; }
        }

        public Comment AddComment(string Text = null)
        {
            if (comment != null)
            {
                throw new InvalidOperationException("The cell already has a comment.");
            }
            comment = new Comment();
            comment.text(Text ?? "");
            return comment;
        }

        internal void Write(ExcelRange target)
        {
            target.Value = Value;
            ExcelStyle style = target.Style;
            if (Font.Name != null)
            {
                style.Font.Name = Font.Name;
            }
            if (Font.FontStyle != null)
            {
                style.Font.Bold = Font.FontStyle.IndexOf("Bold", StringComparison.OrdinalIgnoreCase) >= 0;
                style.Font.Italic = Font.FontStyle.IndexOf("Italic", StringComparison.OrdinalIgnoreCase) >= 0;
            }
            if (Font.size > 0)
            {
                style.Font.Size = (float)Font.size;
            }
            // 2 is a single underline; -4142 is none.
            style.Font.UnderLine = Font.Underline == 2;
            if (Font.Color.HasValue)
            {
                style.Font.Color.SetColor(FromRgb(Font.Color.Value));
            }
            if (Interior.ColorIndex >= 1 && Interior.ColorIndex <= Palette.Length)
            {
                int rgb = Palette[Interior.ColorIndex - 1];
                style.Fill.PatternType = ExcelFillStyle.Solid;
                style.Fill.BackgroundColor.SetColor(Color.FromArgb(rgb >> 16, (rgb >> 8) & 0xFF, rgb & 0xFF));
            }
            if (comment != null)
            {
                ExcelComment note = target.AddComment(comment.Text, Environment.UserName);
                note.Visible = comment.Visible;
            }
        }

        // A colour as the program's RGB() gives it: red in the low byte, blue in the high one.
        private static Color FromRgb(int value)
        {
            return Color.FromArgb(value & 0xFF, (value >> 8) & 0xFF, (value >> 16) & 0xFF);
        }
    }

    public class Font
    {
        public string Name { get; set; }

        /// <summary>
        /// "Regular", "Bold", "Italic" or "Bold Italic".
        /// </summary>
        public string FontStyle { get; set; }

        public double size { get; set; }

        public int Underline { get; set; }

        public int? Color { get; set; }
    }

    public class Interior
    {
        public int ColorIndex { get; set; }
    }

    public class Comment
    {
        public Comment()
        {
            Shape = new Shape();
        }

        public bool Visible { get; set; }

        public Shape Shape { get; private set; }

        internal string Text { get; private set; }

        /// <summary>
        /// Sets the comment's text and gives it back.
        /// </summary>
        public string text(string Text)
        {
            this.Text = Text;
            return Text;
        }
    }

    /// <summary>
    /// The comment box's size in points; kept, not written to the file.
    /// </summary>
    public class Shape
    {
        public double Width { get; set; }

        public double Height { get; set; }
    }
}
