/*
 * Converts between Excel workbook files and in-memory tables using NPOI. It writes a DataTable, or
 * the visible columns of a DataGridView, into a newly created sheet, and reads a sheet back into a
 * DataTable whose cells are all strings. The workbook format is picked from the file name given to
 * the constructor. Every import or export opens a FileStream into the shared fs field, and that
 * stream stays open until Dispose closes it. Reading turns each cell into text through
 * getCellStringValueAllCase.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;

using NPOI;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using System.Windows.Forms;
namespace RFIDReaderTool.Helper
{
    /// <summary>        
    ///  用于Excel的导入导出的转换转换器        
    /// </summary>        
    public class ExcelDataTableConverter : IDisposable
    {
        private string fileName; //文件名        
        private IWorkbook workbook;
        private FileStream fs;
        private bool disposed;


        public ExcelDataTableConverter(string fileName)
        {
            this.fileName = fileName;
            disposed = false;
        }


        /// <summary>        
        /// 将DataTable数据导入到excel中        
        /// </summary>        
        /// <param name="data">要导入的数据</param>        
        /// <param name="isColumnWritten">DataTable的列名是否要导入</param>        
        /// <param name="sheetName">要导入的excel的sheet的名称</param>        
        /// <returns>导入数据行数(包含列名那一行)</returns>        
        public int DataTableToExcel(DataTable data, string sheetName, bool isColumnWritten)
        {
            int i = 0;
            int j = 0;
            int count = 0;
            ISheet sheet = null;
            fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
            // ".xlsx" must be tested before ".xls" because ".xls" is also a substring of ".xlsx".
            // IndexOf(...) > 0 needs at least one character before the extension. If neither
            // extension matches, workbook stays null.
            if (fileName.IndexOf(".xlsx") > 0) // 2007版本                
                workbook = new XSSFWorkbook();
            else if (fileName.IndexOf(".xls") > 0) // 2003版本               
                workbook = new HSSFWorkbook();
            try
            {
                if (workbook != null)
                {
                    sheet = workbook.CreateSheet(sheetName);
                }
                else
                {
                    // A file name with neither extension ends here with -1, so no sheet is
                    // written.
                    return -1;
                }

                if (isColumnWritten == true) //写入DataTable的列名                
                {
                    IRow row = sheet.CreateRow(0);
                    for (j = 0; j < data.Columns.Count; ++j)
                    {
                        row.CreateCell(j).SetCellValue(data.Columns[j].ColumnName);
                    }
                    // count always holds the next row index to create. The header takes row 0, so
                    // data starts at row 1. For example, 3 data rows plus a header return 4.
                    count = 1;
                }
                else
                {
                    count = 0;
                }

                for (i = 0; i < data.Rows.Count; ++i)
                {
                    IRow row = sheet.CreateRow(count);
                    for (j = 0; j < data.Columns.Count; ++j)
                    {

                        // Every value is stored as text through ToString, so numbers and dates
                        // become string cells. DBNull values become empty strings.
                        row.CreateCell(j).SetCellValue(data.Rows[i][j].ToString());
                    }
                    ++count;
                }
                workbook.Write(fs); //写入到excel                

                return count;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
                // Any failure is printed and reported as -1, the same value returned for an
                // unrecognised extension.
                return -1;
            }
        }


        /// <summary>        
        /// 将excel中的数据导入到DataTable中        
        /// </summary>        
        /// <param name="sheetName">excel工作薄sheet的名称</param>        
        /// <param name="isFirstRowColumn">第一行是否是DataTable的列名</param>        
        /// <returns>返回的DataTable</returns>        
        public DataTable ExcelToDataTable(string sheetName, bool isFirstRowColumn)
        {
            ISheet sheet = null;
            DataTable data = new DataTable();
            int startRow = 0;
            try
            {
                // The stream is opened read-only and kept in fs after the method returns, until
                // Dispose.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                if (fileName.IndexOf(".xlsx") > 0) // 2007版本                
                    workbook = new XSSFWorkbook(fs);
                else if (fileName.IndexOf(".xls") > 0) // 2003版本                
                    workbook = new HSSFWorkbook(fs);
                // A null sheet name, or a name that is not found, both fall back to the first
                // sheet.
                if (sheetName != null)
                {
                    sheet = workbook.GetSheet(sheetName);
                    if (sheet == null) //如果没有找到指定的sheetName对应的sheet，则尝试获取第一个sheet                    
                    {
                        sheet = workbook.GetSheetAt(0);
                    }
                }
                else
                {
                    sheet = workbook.GetSheetAt(0);
                }
                if (sheet != null)
                {
                    // Row 0 is read whatever FirstRowNum is. If that row is absent, firstRow is
                    // null, the next line throws, and the method returns null.
                    IRow firstRow = sheet.GetRow(0);
                    int cellCount = firstRow.LastCellNum; //一行最后一个cell的编号 即总的列数                    
                    if (isFirstRowColumn)
                    {
                        // Header cells that are null add no column. Duplicate header text makes
                        // Columns.Add throw, so the whole call returns null.
                        for (int i = firstRow.FirstCellNum; i < cellCount; i++)
                        {
                            ICell cell = firstRow.GetCell(i);
                            if (cell != null)
                            {
                                string cellValue = getCellStringValueAllCase(cell);
                                if (cellValue != null)
                                {
                                    DataColumn column = new DataColumn(cellValue);
                                    data.Columns.Add(column);
                                }
                            }
                        }
                        // Data begins on the row after the sheet's first physical row, which is
                        // taken as the header.
                        startRow = sheet.FirstRowNum + 1;
                    }
                    else
                    {
                        // Without a header, one unnamed column is added per first-row cell
                        // position. DataTable names them Column1, Column2 and so on.
                        for (int i = 0; i < cellCount; i++)
                        {
                            data.Columns.Add();
                        }
                        startRow = sheet.FirstRowNum;
                    }

                    //最后一行的标号                    
                    int rowCount = sheet.LastRowNum;
                    for (int i = startRow; i <= rowCount; ++i)
                    {
                        IRow row = sheet.GetRow(i);
                        if (row == null) continue; //没有数据的行默认是null　　　　　　　        

                        // Only the row's first defined cell is tested. If it reads as "" (blank,
                        // error or empty text), the whole row is skipped even when later cells
                        // hold data.
                        if (getCellStringValueAllCase(row.GetCell(row.FirstCellNum)) == "") continue; // 行无数据

                        DataRow dataRow = data.NewRow();
                        // The sheet cell index j is used directly as the DataTable column index,
                        // bounded by the first row's cell count.
                        for (int j = row.FirstCellNum; j < cellCount; ++j)
                        {
                            // Cells that are absent keep the DataRow's default DBNull value.
                            if (row.GetCell(j) != null) //同理，没有数据的单元格都默认是null                            
                                dataRow[j] = getCellStringValueAllCase(row.GetCell(j));
                        }
                        data.Rows.Add(dataRow);
                    }
                }
                return data;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
                // Failures give null, whereas a missing sheet gives an empty table from the line
                // above.
                return null;
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>        
        /// 释放资源        
        /// </summary>        
        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes repeated Dispose calls do nothing after the first.
            if (!disposed)
            {
                // The stream is closed only on the explicit Dispose path. fs is cleared either way
                // so it is not closed twice.
                if (disposing && fs != null)
                    fs.Close();
                fs = null;
                disposed = true;
            }
        }

        /// <summary>
        /// 按单元格类型读取单元格内容的字符串值
        /// </summary>
        /// <param name="tCell">传入的单元格</param>
        private static string getCellStringValueAllCase(ICell tCell)
        {
            // Blank, error and unknown cells, and any type not handled below, fall through with
            // this empty string, so the method never returns null.
            string str = "";
            switch (tCell.CellType)          //判断单元格的类型是什么，然后以此类型读取相应值，否则会有异常
            {
                case CellType.Blank:
                    break;
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(tCell))
                    {
                        // A null date falls back to DateTime.MinValue and prints as 0001-01-01.
                        // The yyyy-MM-dd format drops any time of day.
                        DateTime d = tCell.DateCellValue ?? default(DateTime);
                        str = d.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        double d = tCell.NumericCellValue;
                        // The number is formatted with the current culture, so the decimal
                        // separator depends on the machine.
                        str = d.ToString();
                    }
                    break;
                case CellType.String:
                    // Surrounding whitespace is removed from text cells, so a cell holding only
                    // spaces reads as "" and, as a row's first cell, causes the row to be skipped.
                    str = (tCell.StringCellValue).Trim();
                    break;
                case CellType.Formula:
                    // A new evaluator is built for each formula cell. The cached formula result is
                    // not read; the formula is evaluated afresh.
                    IFormulaEvaluator evaluator = WorkbookFactory.CreateFormulaEvaluator(tCell.Sheet.Workbook);
                    CellValue cellValue = evaluator.Evaluate(tCell);
                    switch (cellValue.CellType)
                    {
                        case CellType.Blank:
                            break;
                        case CellType.Boolean:
                            bool b = cellValue.BooleanValue;
                            // bool.ToString gives "True" or "False".
                            str = b.ToString();
                            break;
                        case CellType.Error:
                            break;
                        case CellType.Formula:                          //Formula evaluator is not supposed to actually return a value of this type
                            break;
                        case CellType.Numeric:
                            double sv = cellValue.NumberValue;
                            str = sv.ToString();
                            break;
                        case CellType.String:
                            str = cellValue.StringValue.ToString();
                            break;
                        default:
                            break;
                    }
                    break;
                case CellType.Error:
                    break;
                case CellType.Boolean:                          //布尔
                    bool bv = (bool)tCell.BooleanCellValue;
                    str = bv.ToString();
                    break;
                case CellType.Unknown:
                    break;
            }
            return str;
        }

        /// <summary>
        /// Exports only the grid's visible columns, always with a header row of column header
        /// texts. Returns the number of sheet rows written, or -1.
        /// </summary>
        public int ListToExcel(DataGridView data, string sheetName)
        {
            int i = 0;
            int j = 0;
            int count = 0;
            ISheet sheet = null;
            fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
            if (fileName.IndexOf(".xlsx") > 0) // 2007版本                
                workbook = new XSSFWorkbook();
            else if (fileName.IndexOf(".xls") > 0) // 2003版本               
                workbook = new HSSFWorkbook();
            try
            {
                if (workbook != null)
                {
                    sheet = workbook.CreateSheet(sheetName);
                }
                else
                {
                    return -1;
                }

                //写入DataTable的列名                
                IRow row = sheet.CreateRow(0);
                // i counts only visible columns, so hidden ones leave no gaps. For example, with A
                // hidden and B, C visible, B goes to cell 0 and C to cell 1.
                foreach (DataGridViewColumn dc in data.Columns)
                {
                    if (dc.Visible)
                    {
                        row.CreateCell(i).SetCellValue(dc.HeaderText);
                        ++i;
                    }
                }
                count = 1;
                // i is reused here as the grid row index after the header loop.
                for (i = 0; i < data.Rows.Count; ++i)
                {
                    row = sheet.CreateRow(count);
                    // k restarts per row and advances only for visible columns, matching the
                    // header cell positions.
                    int k = 0;
                    for (j = 0; j < data.Columns.Count; ++j)
                    {
                        if (data.Columns[j].Visible)
                        {
                            // Convert.ToString turns a null cell value into an empty string
                            // instead of throwing.
                            row.CreateCell(k).SetCellValue(Convert.ToString(data.Rows[i].Cells[j].Value));
                            ++k;
                        }
                        
                    }
                    ++count;
                }
                workbook.Write(fs); //写入到excel                

                // The return value includes the header row, so 5 grid rows return 6.
                return count;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
                return -1;
            }
        }
    }
}
