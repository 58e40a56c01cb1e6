// Stand-in for the FarPoint spreadsheet control (commercial, not served by any registry). It holds
// only what FrmMeasuring and FrmSetup call: the sheets of a workbook read by OpenExcel through
// ExcelDataReader, each with its name, row count and cell values. It draws nothing.
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ExcelDataReader;

namespace FarPoint.Win.Spread
{
    public class FpSpread : Control, ISupportInitialize
    {
        private List<SheetView> sheets = new List<SheetView>();

        public List<SheetView> Sheets
        {
            get { return sheets; }
        }

        /// <summary>
        /// Replaces the sheets with those of the .xlsx file, in workbook order, and closes the file.
        /// </summary>
        public void OpenExcel(string fileName)
        {
            using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                sheets.Clear();
                do
                {
                    SheetView sheet = new SheetView();
                    sheet.SheetName = reader.Name;
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                        {
                            row[i] = reader.GetValue(i);
                        }
                        sheet.Rows.Add(row);
                    }
                    sheets.Add(sheet);
                } while (reader.NextResult());
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SheetView : ISupportInitialize
    {
        internal List<object[]> Rows = new List<object[]>();

        public string SheetName { get; set; }

        public int RowCount
        {
            get { return Rows.Count; }
        }

        public Cells Cells
        {
            get { return new Cells(Rows); }
        }

        public void Reset()
        {
            Rows.Clear();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class Cells
    {
        private List<object[]> rows;

        internal Cells(List<object[]> rows)
        {
            this.rows = rows;
        }

        /// <summary>
        /// A cell beyond the sheet's data reads as empty.
        /// </summary>
        public Cell this[int row, int column]
        {
            get { return new Cell(row < rows.Count && column < rows[row].Length ? rows[row][column] : null); }
        }
    }

    public class Cell
    {
        public Cell(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }

        public string Text
        {
            get { return Value == null ? "" : Value.ToString(); }
        }
    }
}

namespace FarPoint.Win.Spread.CellType
{
    // GlobalClass.cs imports this namespace and uses nothing from it; this type makes it exist.
    internal class CellTypeNamespace
    {
    }
}
