/*
 * Writes elevation points to a CSV file: Init recreates it with an X,Y,Z header, Storage appends
 * one line per point, Dispose closes it; Storage and Dispose need Init to have returned true.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;

namespace GalbeRo.Business.GoogleEarth
{
	public class CSVElevationSet:IElevationSet
	{
		private string filePath;
		private StreamWriter writer;

		public CSVElevationSet(ElevationSetParameter parameter)
		{
			filePath = parameter.DataSource;
		}
		
		/// <summary>
		/// 初始化文件流
		/// </summary>
		public bool Init(out string erroMessage){
			try{
				erroMessage="";
				// The file is deleted first so each run starts fresh, even though the writer below
				// opens in append mode.
				File.Delete(filePath);
				writer = new StreamWriter(filePath, true, Encoding.UTF8);
				writer.AutoFlush=true;
				writeHeader();
				return true;
			}catch(Exception ex){
				erroMessage=ex.Message;
				return false;
			}
		}
		/// <summary>
		/// 数据存储
		/// </summary>
		public void Storage(ElevationItem item){
			// Invariant culture keeps the decimal point a dot, so commas only split fields, e.g.
			// "1.5,2.25,30".
			writer.WriteLine(string.Format(CultureInfo.InvariantCulture,"{0},{1},{2}",item.X,item.Y,item.Z));
		}
		/// <summary>
		/// 释放资源
		/// </summary>
		public void Dispose(){
			writer.Close();
		}
		
		private void writeHeader(){
			string header="X,Y,Z";
			writer.WriteLine(header);
		}
	}
}
