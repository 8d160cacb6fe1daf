/*
 * Converts between point lists and NPOI workbooks. The SavePoints overloads write a header row and
 * then one row per point, with longitude in column 0 and latitude in column 1, and pass the
 * workbook to WriteToFile. GetPointsFromOneSheet reads the other way: it walks every row of a
 * sheet, builds a point from two chosen columns plus named property columns, and skips or logs
 * rows it cannot use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GalbeRo;
using GalbeRo.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;


namespace GalbeRo.Business.Util
{
	public class ExcelUtil
	{
		#region 保存坐标

		/// <summary>
		/// 输出坐标到excel文件
		/// lon lat在首行
		/// </summary>
		/// <param name="outPoints"></param>
		/// <param name="filePath"></param>
		public static void SavePoints(List<PointLatLng> outPoints,string filePath)
		{
			IWorkbook workBook=new XSSFWorkbook();
			ISheet sheet=workBook.CreateSheet();
			IRow firstRow=sheet.CreateRow(0);
			firstRow.CreateCell(0).SetCellValue("χ");
			firstRow.CreateCell(1).SetCellValue("ψ");
			// Data rows start at 1 below the header, so point i-1 goes on row i; three points fill
			// rows 1 to 3, and an empty list writes the header alone.
			for(int i=1;i<=outPoints.Count;i++)
			{
				IRow row=sheet.CreateRow(i);
				row.CreateCell(0).SetCellValue(outPoints[i-1].Lng);
				row.CreateCell(1).SetCellValue(outPoints[i-1].Lat);
			}

			WriteToFile(workBook,filePath);

		}

		/// <summary>
		/// 输出带属性的坐标到excel文件
		/// </summary>
		/// <param name="outPoints"></param>
		/// <param name="filePath"></param>
		public static void SavePoints(List<PointLatLngWithProperty> outPoints,string filePath)
		{
			IWorkbook workBook=new XSSFWorkbook();
			ISheet sheet=workBook.CreateSheet();
			IRow firstRow=sheet.CreateRow(0);
			firstRow.CreateCell(0).SetCellValue("χ");
			firstRow.CreateCell(1).SetCellValue("ψ");
			int i=2;
			// Property headers come from the first point's keys. An empty list throws here. With
			// the keys Name and H, they go in columns 2 and 3.
			foreach(KeyValuePair<string,string> kv in outPoints[0].Properties){
				firstRow.CreateCell(i).SetCellValue(kv.Key);
				i++;
			}
			for(int j=1;j<=outPoints.Count;j++)
			{
				IRow row=sheet.CreateRow(j);
				row.CreateCell(0).SetCellValue(outPoints[j-1].Point.Lng);
				row.CreateCell(1).SetCellValue(outPoints[j-1].Point.Lat);
				int k=2;
				// Values are written in each dictionary's own order, so columns only line up when
				// every point has the same keys in the same order as the first.
				foreach(KeyValuePair<string,string> kv in outPoints[j-1].Properties){
					row.CreateCell(k).SetCellValue(kv.Value);
					k++;
				}
			}

			WriteToFile(workBook,filePath);

		}
		
		public static void WriteToFile(IWorkbook workBook,string filePath)
        {
            // FileMode.Create overwrites any existing file, and the using block closes the stream
            // once the workbook is written.
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
            	workBook.Write(fs);
            }

        }

		#endregion


		public static  List<PointLatLngWithProperty> GetPointsFromOneSheet(ISheet iSheet, short xIndex,short yIndex,Dictionary<short,string> propIndex)
		{
			List<PointLatLngWithProperty> result=new List<PointLatLngWithProperty>();
			// The header row is enumerated too; its labels fail to parse, the point stays at zero
			// and the row is skipped below.
			System.Collections.IEnumerator rows = iSheet.GetRowEnumerator();
			while (rows.MoveNext())
			{
			    string lat="";
			    string lon="";
				try{
						
						IRow row = rows.Current as IRow;
						PointLatLngWithProperty t = new PointLatLngWithProperty();
						// xIndex is the longitude column and yIndex the latitude column; the
						// PointLatLng constructor takes latitude first.
						if (row.GetCell(xIndex) != null && row.GetCell(yIndex) != null)
						{
							if (row.GetCell(xIndex).CellType.Equals(CellType.Numeric) && row.GetCell(yIndex).CellType.Equals(CellType.Numeric))
							{
								
								PointLatLng lln=new PointLatLng(row.GetCell(yIndex).NumericCellValue, row.GetCell(xIndex).NumericCellValue);

								t.Point = lln;
							}
							else if (row.GetCell(xIndex).CellType.Equals(CellType.String) && row.GetCell(yIndex).CellType.Equals(CellType.String))
							{
								double lonTemp = 0, latTemp = 0;
								string lonstr=row.GetCell(xIndex).StringCellValue;
								string latstr=row.GetCell(yIndex).StringCellValue;
								// A degree sign in the longitude marks degree-minute-second text.
								// lat and lon are kept only here, so the error log shows them only
								// for this form.
								if (lonstr.Contains("°"))//dms
								{
									lat=latstr;
									lon=lonstr;
									PointLatLng a=new PointLatLng(CoordinateTransformUtil.TransDMSToLatLng(latstr), CoordinateTransformUtil.TransDMSToLatLng(lonstr)) ;
									t.Point = a;

								}
								else
								{
									// A failed TryParse leaves 0, which the zero check below then
									// rejects.
									double.TryParse(lonstr, out lonTemp);
									double.TryParse(latstr, out latTemp);
									PointLatLng a=new PointLatLng(latTemp, lonTemp);
									t.Point=a;
								}
							}

						}
						// Rows are dropped when either coordinate is exactly 0. This also removes
						// real points on the equator or the prime meridian.
						if (t.Point.Lng == 0 || t.Point.Lat == 0)
						{
							continue;
						}

						Dictionary<string,string> props=new Dictionary<string, string>();
						// Each property column gets an entry, and blank, missing or non-text,
						// non-number cells give an empty string. If two columns share a name, Add
						// throws and the whole row is logged and dropped.
						foreach (var kv in propIndex)
						{
							if (row.GetCell(kv.Key) != null)
							{
								if (row.GetCell(kv.Key).CellType.Equals(CellType.Numeric))
								{
									props.Add(kv.Value, Convert.ToString(row.GetCell(kv.Key).NumericCellValue));
								}
								else if (row.GetCell(kv.Key).CellType.Equals(CellType.String))
								{
									props.Add(kv.Value, row.GetCell(kv.Key).StringCellValue);
								}
								else
								{
										props.Add(kv.Value, "");
								}

							}
							else
							{
								props.Add(kv.Value, "");
							}
						}
						t.Properties=props;
			            result.Add(t);
		   
				    }catch(Exception ex)
				    {
				    	// Any failure in a row is logged and the loop goes on, so one bad row
				    	// never stops the rest.
				    	LogUtil.Error(string.Format("出错:{0},lon={1},lat={2}", ex, lon,lat));
				    }
			}
			return result;
	
		}
	}
}
