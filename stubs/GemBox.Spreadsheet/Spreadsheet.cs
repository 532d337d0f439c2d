// Stand-in for the GemBox.Spreadsheet library, which the package registry does not serve.
// It holds only the members MenuHelper calls and reads workbooks through ExcelDataReader.
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace GemBox.Spreadsheet
{
    /// <summary>
    /// Library settings: a licence must be set before any workbook is loaded.
    /// </summary>
    public static class SpreadsheetInfo
    {
        internal static string License { get; private set; }

        public static void SetLicense(string serialKey)
        {
            License = serialKey;
        }
    }

    /// <summary>
    /// A workbook read from a file.
    /// </summary>
    public class ExcelFile
    {
        private readonly List<ExcelWorksheet> _Worksheets = new List<ExcelWorksheet>();

        public IList<ExcelWorksheet> Worksheets
        {
            get { return _Worksheets; }
        }

        public static ExcelFile Load(string path)
        {
            if (SpreadsheetInfo.License == null)
            {
                throw new InvalidOperationException("Call SpreadsheetInfo.SetLicense before ExcelFile.Load.");
            }
            ExcelFile file = new ExcelFile();
            using (FileStream stream = File.OpenRead(path))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    ExcelWorksheet sheet = new ExcelWorksheet();
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = reader.GetValue(i);
                        }
                        sheet.Rows.Add(new ExcelRow(values));
                    }
                    file._Worksheets.Add(sheet);
                } while (reader.NextResult());
            }
            return file;
        }
    }

    public class ExcelWorksheet
    {
        private readonly List<ExcelRow> _Rows = new List<ExcelRow>();

        public IList<ExcelRow> Rows
        {
            get { return _Rows; }
        }
    }

    public class ExcelRow
    {
        private readonly ExcelCellCollection _Cells;

        internal ExcelRow(object[] values)
        {
            _Cells = new ExcelCellCollection(values);
        }

        public ExcelCellCollection Cells
        {
            get { return _Cells; }
        }
    }

    /// <summary>
    /// The cells of a row; a cell past the row's end reads as empty.
    /// </summary>
    public class ExcelCellCollection
    {
        private readonly object[] _Values;

        internal ExcelCellCollection(object[] values)
        {
            _Values = values;
        }

        public ExcelCell this[int index]
        {
            get { return new ExcelCell(index < _Values.Length ? _Values[index] : null); }
        }
    }

    public class ExcelCell
    {
        private readonly object _Value;

        internal ExcelCell(object value)
        {
            _Value = value;
        }

        /// <summary>
        /// The cell's value, or null for an empty cell.
        /// </summary>
        public object Value
        {
            get { return _Value; }
        }
    }
}
