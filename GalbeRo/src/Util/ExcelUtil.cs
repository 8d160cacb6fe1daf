/*
 * Writes points to .xls workbooks with NPOI and reads points back from a sheet. Both writers build
 * a workbook with a grey, frozen header row, put one point per following row with a 1-based serial
 * in column 0, and hand the workbook to WriteToFile, which replaces the target file. The reader
 * walks rows from 0 until the first missing row. It takes column titles from row 0 into the
 * caller's dictionary, parses each later row into a point, and collects the indices of failing
 * rows in the caller's list.
 */
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalbeRo.Util
{
    /// <summary>
    /// EXCEL帮助类
    /// </summary>
    public class ExcelUtil
    {
        /// <summary>
        /// 保存点(无属性,LAT, LNG)
        /// </summary>
        /// <param name="outPoints">点</param>
        /// <param name="filePath">文件路径</param>
        public static void SavePoints(List<PointLatLng> outPoints, string filePath)
        {
            // HSSF writes the binary .xls format, whose sheets hold at most 65,536 rows, so at
            // most 65,535 points fit below the header row.
            var workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            var format = workbook.CreateDataFormat();
            var sheet = workbook.CreateSheet();
            var head = sheet.CreateRow(0);
            var headStyle = workbook.CreateCellStyle();
            //锁定表头行
            sheet.CreateFreezePane(0, 1);
            //表头的背景色
            headStyle.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Grey25Percent.Index;
            headStyle.FillPattern = FillPattern.SolidForeground;
            foreach (var item in new[] { "序号", "经度", "纬度" })
            {
                // LastCellNum is -1 on a row with no cells and otherwise one past the last cell,
                // so each title goes in the next free column: 0, 1, 2.
                var cell = head.CreateCell(head.LastCellNum == -1 ? 0 : head.LastCellNum);
                cell.SetCellValue(item);
                cell.CellStyle = headStyle;
            }

            // Row i holds outPoints[i - 1]; e.g. three points fill rows 1 to 3 with serials 1, 2,
            // 3, leaving row 0 to the header.
            for (var i = 1; i <= outPoints.Count; i++)
            {
                var r = sheet.CreateRow(i);
                r.CreateCell(0).SetCellValue(i);
                // Longitude goes in column 1 and latitude in column 2, matching the 经度/纬度 order of
                // the header above.
                var lngCell = r.CreateCell(1);
                lngCell.SetCellValue(outPoints[i - 1].Lng);
                // The format only affects display, e.g. 116.4 shows as 116.400000; the stored
                // double keeps its full value.
                lngCell.CellStyle.DataFormat = format.GetFormat("0.000000");
                var latCell = r.CreateCell(2);
                latCell.SetCellValue(outPoints[i - 1].Lat);
                latCell.CellStyle.DataFormat = format.GetFormat("0.000000");
            }
            WriteToFile(workbook, filePath);
        }
        /// <summary>
        /// 保存点(存在属性,LAT, LNG)
        /// </summary>
        /// <param name="outPoints">点</param>
        /// <param name="filePath">文件路径</param>
        public static void SavePoints(List<PointLatLngWithProperty> outPoints, string filePath)
        {
            var workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            var format = workbook.CreateDataFormat();
            var sheet = workbook.CreateSheet();
            var head = sheet.CreateRow(0);
            var headStyle = workbook.CreateCellStyle();
            //锁定表头行
            sheet.CreateFreezePane(0, 1);
            //表头的背景色
            headStyle.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Grey25Percent.Index;
            headStyle.FillPattern = FillPattern.SolidForeground;
            // Here latitude comes before longitude, the reverse of the other overload, and the
            // cells below follow this same order.
            var final = new List<string> { "序号", "纬度", "经度" };
            // Titles after the three fixed columns are the first point's Properties strings, so
            // outPoints[0] requires a non-empty list, and each point's j-th property lands under
            // the first point's j-th string.
            final.AddRange(outPoints[0].Properties);
            foreach (var item in final)
            {
                var cell = head.CreateCell(head.LastCellNum == -1 ? 0 : head.LastCellNum);
                cell.SetCellValue(item);
                cell.CellStyle = headStyle;
            }

            for (var i = 1; i <= outPoints.Count; i++)
            {
                var r = sheet.CreateRow(i);
                r.CreateCell(0).SetCellValue(i);
                var lngCell = r.CreateCell(1);
                // Going by the code rather than the variable names, column 1 receives Lat and
                // column 2 receives Lng, under the 纬度 and 经度 titles.
                lngCell.SetCellValue(outPoints[i - 1].Lat);
                lngCell.CellStyle.DataFormat = format.GetFormat("0.000000");
                var latCell = r.CreateCell(2);
                latCell.SetCellValue(outPoints[i - 1].Lng);
                latCell.CellStyle.DataFormat = format.GetFormat("0.000000");

                // Property j goes to column j + 3, right after the serial and the two coordinates;
                // a point with more properties than the first one gets cells beyond the titled
                // columns.
                for (var j = 0; j < outPoints[i - 1].Properties.Count; j++)
                {
                    r.CreateCell(j + 3).SetCellValue(outPoints[i - 1].Properties[j]);
                }
            }
            WriteToFile(workbook, filePath);
        }

        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="workBook">工作簿</param>
        /// <param name="filePath">路径</param>
        public static void WriteToFile(IWorkbook workBook, string filePath)
        {
            // Create truncates an existing file, so no older bytes remain after the new content.
            var writeStream = System.IO.File.Open(filePath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

            // A null workbook still leaves an empty file, because the stream has already created
            // or truncated it.
            if (workBook != null)
                workBook.Write(writeStream);
            writeStream.Close();
        }

        /// <summary>
        /// 从Excel文件提取经纬度和属性
        /// </summary>
        /// <param name="iSheet">Sheet</param>
        /// <param name="xIndex">经度索引</param>
        /// <param name="yIndex">纬度索引</param>
        /// <param name="propIndex">属性列索引(key 属性索引 value 属性标题)</param>
        /// <param name="errRows">错误行索引</param>
        /// <returns>提取的点坐标</returns>
        public static List<PointLatLngWithProperty> GetPointsFromOneSheet(ISheet iSheet, short xIndex, short yIndex, Dictionary<short, string> propIndex, ref List<int> errRows)
        {
            int rowIndex = 0;
            List<PointLatLngWithProperty> outPoints = new List<PointLatLngWithProperty>();
            while (true)
            {
                // Scanning stops at the first row NPOI has no record for, so a blank row in the
                // middle ends the import and every later row is ignored.
                if (iSheet.GetRow(rowIndex) == null)
                    break;
                if (rowIndex == 0)
                {
                    // propIndex acts as an output: whatever the caller put in it is discarded and
                    // replaced by the titles found in row 0.
                    propIndex.Clear();
                    var property = iSheet.GetRow(0);

                    #region 解析属性名称
                    for (short i = 0; i < property.Cells.Count; i++)
                    {
                        // Cells lists only existing cells, so i is a position and ColumnIndex is
                        // the real column; e.g. a row with cells in columns 0 and 3 gives i = 0, 1
                        // but col = 0, 3.
                        var col = (short)property.Cells[i].ColumnIndex;
                        var pname = property.Cells[i].ToString();
                        if (pname == string.Empty)
                            continue;
                        // The two coordinate columns are not kept as properties.
                        if (xIndex == col || yIndex == col)
                            continue;
                        // Titles starting with name or 名称 in any letter case are stored as 名称;
                        // e.g. "NAME_CN" becomes 名称, while "ID" is kept as written.
                        var final = pname.ToLower();
                        if (final.StartsWith("name") || final.StartsWith("名称"))
                            propIndex.Add(col, "名称");
                        else
                            propIndex.Add(col, pname);
                    }
                    #endregion
                }
                else
                {
                    try
                    {
                        // Each data row yields one point. Its properties are read in the order of
                        // propIndex.Keys, the same order for every row, and a missing property
                        // cell becomes an empty string.
                        var row = iSheet.GetRow(rowIndex);
                        List<string> props = new List<string>();
                        if (rowIndex > 0)
                        {
                            for (short j = 0; j < propIndex.Keys.Count; j++)
                            {
                                var item = propIndex.Keys.ElementAt(j);
                                var cell = row.GetCell(item);
                                props.Add(cell == null ? "" : cell.ToString());
                            }
                            // Worked example: with titles ID, name, X, Y and xIndex 2, yIndex 3,
                            // propIndex is {0: ID, 1: 名称}, and the row 7, A, 116.4, 39.9 becomes
                            // Lat 39.9, Lng 116.4, Properties ["7", "A"].
                            outPoints.Add(new PointLatLngWithProperty()
                            {
                                Lat = double.Parse(row.GetCell(yIndex).ToString()),
                                Lng = double.Parse(row.GetCell(xIndex).ToString()),
                                Properties = props
                            });
                        }
                    }
                    catch
                    {
                        // Any exception in this row, such as a missing coordinate cell or text
                        // that double.Parse rejects, drops the point and records the row's 0-based
                        // index; scanning then goes on.
                        errRows.Add(rowIndex);
                    }
                }
                rowIndex++;
            }
            // Rows listed in errRows have no point, so positions in the result don't map directly
            // to row numbers.
            return outPoints;
        }
    }
}
