/*
 * Builds the export spreadsheet for the form and handles its buttons, radio buttons and link.
 * outPutToExcel reads the output path from outPathTextBox and creates an in-memory workbook with
 * one sheet. It fills the sheet in one of two layouts, chosen by the format radio buttons, then
 * hands the workbook to ExcelUtil.WriteToFile and returns how many data rows were written. The
 * default layout copies the first point's property keys into the header. The national layout
 * splits each point's address into province, city, district and remainder, using fileEntity values
 * and the settings text boxes. A static constructor fills the shared rectifyTool field once,
 * before the type is first used.
 */
namespace GalbeRo.UI.MetroForms.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using GalbeRo.Business.Util;
    using GalbeRo.Util;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;

    /// <summary>
    /// 导出文件窗体
    /// </summary>
    public partial class ExportFileForm : MetroForm
    {
        #region --私有方法--

        /// <summary>
        /// Runs once per type before its first use, so every form instance shares the same
        /// rectifyTool value.
        /// </summary>
        static ExportFileForm()
        {
            rectifyTool = RectifyTool.Instance;
        }

        #region 导出国测局Excel文件

        /// <summary>
        /// 导出国测局Excel文件
        /// </summary>
        /// <param name="outPoints">需要导出的点位集合</param>
        /// <returns>返回成功导出点位数量</returns>
        private int outPutToExcel(List<PointLatLngWithProperty> outPoints)
        {
            // A null or empty list returns 0 before any workbook is created, so no file is written
            // in that case.
            if (outPoints == null || outPoints.Count <= 0)
            {
                return 0;
            }
            string outExcelFilePath = outPathTextBox.Text;
            // HSSFWorkbook produces the binary .xls format, which caps a sheet at 65,536 rows and
            // 256 columns.
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet();

            //如果是试用，则只能导出100条记录
            int count = 0;

            //默认输出格式
            if (formatDefaultRadioButton.Checked)
            {
                // Row 0 is the header, so data rows start at index 1.
                IRow header = sheet.CreateRow(0);
                header.CreateCell(0).SetCellValue("Lng");
                header.CreateCell(1).SetCellValue("Lat");

                // Header names come only from the first point's property keys. Later points write
                // their values in their own dictionary order, so columns line up only when every
                // point has the same keys in the same order.
                if (outPoints[0].Properties != null)
                {
                    int column = 2;
                    foreach (KeyValuePair<string, string> propertyInfo in outPoints[0].Properties)
                    {
                        header.CreateCell(column).SetCellValue(propertyInfo.Key);
                        column++;
                    }
                }

                    // Row indexes follow i rather than count, so a point that throws still uses up
                    // its row number.
                    for (int i = 0; i < outPoints.Count; i++)
                    {
                        try
                        {
                            // The registration check runs on every pass. count rises only after a
                            // row is fully written, so an unregistered copy stops after 100
                            // successful rows, and failed points do not use up that allowance.
                            if (!SN.Registered(Function.ExportNationalFormat, Function.PointCollect)
                                && count >= 100)
                            {
                                break;
                            }
                            IRow row = sheet.CreateRow(i + 1);
                            row.CreateCell(0).SetCellValue(outPoints[i].Point.Lng);
                            row.CreateCell(1).SetCellValue(outPoints[i].Point.Lat);

                            int column2 = 2;
                            // A point with null Properties gets only its coordinates written.
                            if (outPoints[i].Properties != null)
                            foreach (KeyValuePair<string, string> propertyInfo in outPoints[i].Properties)
                            {
                                row.CreateCell(column2).SetCellValue(propertyInfo.Value);
                                column2++;
                            }
                            count++;
                        }
                        catch (Exception e)
                        {
                            // Logs the zero-based index of the failed point and moves on to the
                            // next point.
                            LogUtil.Error(string.Format("导出Excel失败,第{0}条数据导出失败", i), e);
                        }
                    }
            }
            else if (formatNationalRadioButton.Checked)
            {
                // The national layout uses 19 fixed columns, indexes 0 to 18, whatever properties
                // the points carry.
                IRow header = sheet.CreateRow(0);
                header.CreateCell(0).SetCellValue("FILED01(序号)");
                header.CreateCell(1).SetCellValue("FILED02(责任区代码)");
                header.CreateCell(2).SetCellValue("FILED03(省级名称)");
                header.CreateCell(3).SetCellValue("FILED04(市级名称)");
                header.CreateCell(4).SetCellValue("FILED05(区县级名称)");
                header.CreateCell(5).SetCellValue("FILED06(基层所名称)");
                header.CreateCell(6).SetCellValue("FILED07(监管所名称)");
                header.CreateCell(7).SetCellValue("FILED08(项目点详细地址)");
                header.CreateCell(8).SetCellValue("FILED09(项目点完整名称)");
                header.CreateCell(9).SetCellValue("FILED10(经营业主名称)");
                header.CreateCell(10).SetCellValue("FILED11(经度)");
                header.CreateCell(11).SetCellValue("FILED12(纬度)");
                header.CreateCell(12).SetCellValue("FILED13(项目类别)");
                header.CreateCell(13).SetCellValue("FILED14(项目类别代码)");
                header.CreateCell(14).SetCellValue("FILED15(行政辖区)");
                header.CreateCell(15).SetCellValue("FILED16(行政辖区代码)");
                header.CreateCell(16).SetCellValue("FILED17(是否县城关镇)");
                header.CreateCell(17).SetCellValue("FILED18(采集人)");
                header.CreateCell(18).SetCellValue("FILED19(采集时间)");

                // No registration limit applies here. Rows are numbered by count, so skipped
                // points leave no gaps.
                foreach (var point in outPoints)
                {
                    try
                    {
                        #region 获取自定义属性拆分字段

                        // A missing key throws KeyNotFoundException, and null Properties throws
                        // NullReferenceException. The empty catch below swallows both, so that
                        // point is dropped without a row or a log entry.
                        string tmpName = point.Properties["名称"];
                        string tmpAddress = point.Properties["地址"];
                        string tmpTel = point.Properties["电话"];

                        // 搜索关键字，市区名搜索的不要
                        if (tmpAddress.Contains(fileEntity.Keyword) &&
                            !tmpName.Contains(fileEntity.Keyword) &&
                                !tmpTel.Contains(fileEntity.Keyword))
                        {
                            // A point whose keyword match lies only in its address, and not in its
                            // name or phone, is dropped. A null fileEntity.Keyword makes Contains
                            // throw, which also drops the point through the catch.
                            continue;
                        }

                        //市区筛选
                        if (!string.IsNullOrEmpty(fileEntity.DistrictAndCountyName))
                        {
                            // The district filter applies only to addresses that mention 市 or 区.
                            // Addresses with neither character pass whatever DistrictAndCountyName
                            // holds.
                            if (tmpAddress.Contains("市") ||
                                tmpAddress.Contains("区"))
                            {
                                if (!tmpAddress.Contains(fileEntity.DistrictAndCountyName))
                                {
                                    continue;
                                }
                            }
                        }

                        // provinceString is trimmed step by step: province, then city, then
                        // district, then a landmark prefix. Whatever remains becomes the firm
                        // column. For example, "甲省乙市丙区丁小区5号" gives provinceName "甲省" and leaves
                        // "乙市丙区丁小区5号".
                        string provinceString = tmpAddress;
                        string provinceName = "";
                        if (provinceString.Contains("省"))
                        {
                            // Split takes the text before the first 省, and the character is added
                            // back to form the name.
                            provinceName = provinceString.Split('省')[0] + "省";
                        }
                        if (!string.IsNullOrEmpty(provinceName))
                        {
                            // Replace removes every occurrence of the name, not just the leading
                            // one.
                            provinceString = provinceString.Replace(provinceName, "");
                        }
                        // The fileEntity value is used only when the address itself names no
                        // province.
                        if (string.IsNullOrEmpty(provinceName) && !string.IsNullOrEmpty(fileEntity.ProviceName))
                        {
                            provinceName = fileEntity.ProviceName;
                        }

                        // cityString holds the address after only the province is removed.
                        string cityString = provinceString;
                        string cityName = "";
                        if (provinceString.Contains("市"))
                        {
                            // City is taken from the province-stripped text. In the example this
                            // gives "乙市" and leaves "丙区丁小区5号".
                            cityName = provinceString.Split('市')[0] + "市";
                        }
                        if (!string.IsNullOrEmpty(cityName))
                        {
                            provinceString = provinceString.Replace(cityName, "");
                        }
                        if (string.IsNullOrEmpty(cityName) && !string.IsNullOrEmpty(fileEntity.CityName))
                        {
                            cityName = fileEntity.CityName;
                        }

                        string districtAndCountyName = "";
                        // 区 is tested before 县, so an address containing both is cut at 区. In the
                        // example this gives "丙区" and leaves "丁小区5号".
                        if (provinceString.Contains("区"))
                        {
                            districtAndCountyName = provinceString.Split('区')[0] + "区";
                        }
                        else if (provinceString.Contains("县"))
                        {
                            districtAndCountyName = provinceString.Split('县')[0] + "县";
                        }
                        if (!string.IsNullOrEmpty(districtAndCountyName))
                        {
                            provinceString = provinceString.Replace(districtAndCountyName, "");
                        }
                        if (string.IsNullOrEmpty(districtAndCountyName) && !string.IsNullOrEmpty(fileEntity.DistrictAndCountyName))
                        {
                            districtAndCountyName = fileEntity.DistrictAndCountyName;
                        }

                        string temp = "";
                        List<string> keywordList = new List<string>();
                        keywordList.Add("小区");
                        keywordList.Add("大厦");
                        keywordList.Add("广场");
                        keywordList.Add("街道");
                        keywordList.Add("小区");
                        keywordList.Add("锁住");
                        keywordList.Add("烟草公司");
                        keywordList.Add("综合市场");
                        keywordList.Add("丽都");
                        keywordList.Add("菜市场");
                        keywordList.Add("家居广场");
                        keywordList.Add("惠友");
                        keywordList.Add("名城");
                        keywordList.Add("汽配城");
                        keywordList.Add("金街");
                        keywordList.Add("步行街");
                        keywordList.Add("天地");
                        keywordList.Add("景苑");
                        keywordList.Add("花园");
                        keywordList.Add("商城");
                        keywordList.Add("修形区");
                        keywordList.Add("市场");
                        keywordList.Add("文化城");
                        keywordList.Add("家纺城");
                        keywordList.Add("农贸");
                        keywordList.Add("汽车");
                        keywordList.Add("美食");
                        keywordList.Add("家私");
                        keywordList.Add("学校");
                        // The first keyword in list order that appears anywhere wins, not the
                        // match nearest the start of the string. In the example, "小区" matches,
                        // temp becomes "丁小区", and "5号" remains.
                        foreach (var keyword in keywordList)
                        {
                            if (provinceString.Contains(keyword))
                            {
                                temp = provinceString.Substring(0, provinceString.IndexOf(keyword, StringComparison.Ordinal) + keyword.Length);
                                if (string.IsNullOrEmpty(temp))
                                {
                                    break;
                                }
                                provinceString = provinceString.Replace(temp, "");
                                break;
                            }
                        }

                        // Removes any province, city or district text still inside the landmark
                        // part, which fills the detailed-address column.
                        if (!string.IsNullOrEmpty(temp))
                        {
                            if (!string.IsNullOrEmpty(provinceName))
                            {
                                temp = temp.Replace(provinceName, "");
                            }
                            if (!string.IsNullOrEmpty(cityName))
                            {
                                temp = temp.Replace(cityName, "");
                            }
                            if (!string.IsNullOrEmpty(districtAndCountyName))
                            {
                                temp = temp.Replace(districtAndCountyName, "");
                            }
                        }

                        // firm is the text left after all removals. When no keyword matched, it is
                        // everything after the district.
                        string firm = provinceString;
                        // Category, category code and collector come from the settings text boxes
                        // and are the same for every row.
                        string categoryName = this.categoryTextBox.Text;
                        string categoryCode = this.categoryCodeTextBox.Text;
                        string personName = this.collectPersonTextBox.Text;
                        double lng = point.Point.Lng;
                        double lat = point.Point.Lat;
                        string area = tmpName;
                        string tel = point.Properties["电话"];

                        #endregion 获取自定义属性拆分字段

                        // The serial number in cell 0 equals the row index and starts at 1.
                        IRow row = sheet.CreateRow(count + 1);
                        row.CreateCell(0).SetCellValue((double)(count + 1));
                        row.CreateCell(1).SetCellValue(area);
                        row.CreateCell(2).SetCellValue(provinceName);
                        row.CreateCell(3).SetCellValue(cityName);
                        row.CreateCell(4).SetCellValue(districtAndCountyName);
                        // Columns with no source value are written as empty strings so that every
                        // row has all 19 cells.
                        row.CreateCell(5).SetCellValue("");
                        row.CreateCell(6).SetCellValue("");
                        row.CreateCell(7).SetCellValue(temp);
                        row.CreateCell(8).SetCellValue(firm);
                        row.CreateCell(9).SetCellValue("");
                        row.CreateCell(10).SetCellValue(lng);
                        row.CreateCell(11).SetCellValue(lat);
                        row.CreateCell(12).SetCellValue(categoryName);
                        row.CreateCell(13).SetCellValue(categoryCode);
                        row.CreateCell(14).SetCellValue(tel);
                        row.CreateCell(15).SetCellValue("");
                        row.CreateCell(16).SetCellValue("");
                        row.CreateCell(17).SetCellValue(personName);
                        row.CreateCell(18).SetCellValue("");
                        count++;
                    }
                    catch
                    {
                    }
                }
            }

            // The workbook is written even if no data row was produced, which leaves a header-only
            // file in that case. The returned count excludes skipped and failed points.
            ExcelUtil.WriteToFile(workbook, outExcelFilePath);
            return count;
        }

        #endregion 导出国测局Excel文件

        #endregion --私有方法--

        #region --功能方法--

        #region 记录日志

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="msg"></param>
        private void Log(string msg)
        {
            // Each entry is prefixed with DateTime.Now in the current culture's default format and
            // ends with a newline.
            this.logTextBox.AppendText(string.Format("{0}:{1}", DateTime.Now, msg) + Environment.NewLine);
        }

        #endregion 记录日志

        #region 初始化License

        /// <summary>
        /// 初始化License
        /// </summary>
        /// <returns></returns>
        private bool InitLicense()
        {
            // Checks registration for ExportExcel. The 100-row limit in outPutToExcel checks
            // ExportNationalFormat instead.
            return SN.Registered(Function.ExportExcel, Function.PointCollect);
        }

        #endregion 初始化License

        #endregion --功能方法--

        #region 界面动作

        private void saveTypeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Switching the save type discards any chosen output path, so a path must be picked
            // again.
            this.outPathTextBox.Text = "";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown modally closes it with Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        private void openOutPathButton_Click(object sender, EventArgs e)
        {
            try
            {
                string outFile = this.outPathTextBox.Text;
                if (string.IsNullOrEmpty(outFile))
                {
                    return;
                }
                // Opens Explorer on the output file's folder. The path is quoted so that spaces
                // survive, and the file need not exist yet. Any failure is ignored.
                Process.Start("explorer.exe", "\"" + new FileInfo(outFile).DirectoryName + "\"");
            }
            catch { }
        }

        private void saveFormatRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing the national format shows the prompt and checks the default button again.
            // That change raises this handler once more, which then disables the national settings
            // panel.
            if (this.formatNationalRadioButton.Checked)
            {
                PromptUtil.Prompt("软件未注册使用该功能，请联系开发商", "提示", MessageBoxButtons.OK);
                this.formatDefaultRadioButton.Checked = true;
                return;
            }
            if (this.formatDefaultRadioButton.Checked)
            {
                this.nationalSettingPanelEx.Enabled = false;
            }
            else if (this.formatNationalRadioButton.Checked)
            {
                this.nationalSettingPanelEx.Enabled = true;
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens a web page with the system's default handler. Any failure, such as no
                // registered browser, is ignored.
                Process.Start("http://j.map.baidu.com/pHDLn");
            }
            catch
            {
            }
        }

        #endregion 界面动作
    }
}
