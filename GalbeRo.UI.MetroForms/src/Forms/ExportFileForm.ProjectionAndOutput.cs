/*
 * Sets up the coordinate correction, projection and output options of the export form, then writes
 * fileEntity.Points to disk. The checkbox handlers enable their panels. The projection buttons
 * read coordinate-system text files from csDir into the shared inPrj and outPrj strings through
 * ReadPrj. btnOK_Click checks the choices and calls ToFile. ToFile changes the points in this
 * order: offset correction through rectifyTool, then a projection transform from inPrj to outPrj.
 * It then saves them as a shapefile, Excel or KML file at the path in outPathTextBox. Every option
 * is read when OK is clicked, so the user must pick projections and an output path before that.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Validator;
using System.Collections.Generic;
using GalbeRo.Business.Util;
using GalbeRo.Util;
using GalbeRo.CommonTypes;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using SharpKml.Dom;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class ExportFileForm : MetroForm
    {
        /// <summary>
        /// Enables the panel and only the two radio buttons whose source matches
        /// fileEntity.OffsetType. For example, Mars offers GCJ02 to WGS84 or BD09. Any type other
        /// than Mars or Baidu is treated as WGS84.
        /// </summary>
        private void rectifyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (rectifyCheckBox.Checked)
            {
                rectifyPanelEx.Enabled = true;
                if (fileEntity.OffsetType == OffsetType.Mars)
                {
                    GCJ02ToWGSRadio.Enabled = true;
                    GCJ02ToBD09Radio.Enabled = true;
                }
                else if (fileEntity.OffsetType == OffsetType.Baidu)
                {
                    BD09ToWGSRadio.Enabled = true;
                    BD09ToGCJ02Radio.Enabled = true;
                }
                else
                {
                    WGSToGCJ02Radio.Enabled = true;
                    WGSToBD09Radio.Enabled = true;
                }
            }
            else
                rectifyPanelEx.Enabled = false;
        }

        /// <summary>
        /// Replaces fileEntity.Points with the list returned by rectifyTool for the first checked
        /// radio button. If none is checked, the points are left as they are. Because the list is
        /// swapped in fileEntity, later steps and later OK clicks see the corrected points.
        /// </summary>
        private void Rectify()
        {
            if (GCJ02ToWGSRadio.Checked)
                fileEntity.Points = rectifyTool.GCJ02ListToWGS84(fileEntity.Points);
            else if (GCJ02ToBD09Radio.Checked)
                fileEntity.Points = rectifyTool.GCJ02ListToBD09(fileEntity.Points);
            else if (BD09ToWGSRadio.Checked)
                fileEntity.Points = rectifyTool.BD09ListToWGS84(fileEntity.Points);
            else if (BD09ToGCJ02Radio.Checked)
                fileEntity.Points = rectifyTool.BD09ListToGCJ02(fileEntity.Points);
            else if (WGSToGCJ02Radio.Checked)
                fileEntity.Points = rectifyTool.WGS84ListToGCJ02(fileEntity.Points);
            else if (WGSToBD09Radio.Checked)
                fileEntity.Points = rectifyTool.WGS84ListToBD09(fileEntity.Points);
        }

        /// <summary>
        /// 帮助按钮提示
        /// </summary>
        private void infoButtonX_Click(object sender, EventArgs e)
        {
            // Shows a modal help prompt with a single OK button and does not use its result.
            PromptUtil.Prompt("说明-坐标纠偏", "坐标纠偏在数据归属地和匹配字段不匹配才使用", MessageBoxButtons.OK);
        }

        /// <summary>
        /// 选中坐标转换
        /// </summary>
        private void projTransformCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Turning the option on also preloads GCJ02ToWGS84.txt from csDir as the input
            // projection, so inPrj is not empty before the user picks one. The file must exist,
            // because nothing here catches a read failure.
            if (projTransformCheckBox.Checked)
            {
                prjTrasformPanelEx.Enabled = true;
                string csGC02ToWGS = csDir + Path.DirectorySeparatorChar + "GCJ02ToWGS84.txt";
                // This sets inPrj even when the file is empty. The ReadPrj call that follows would
                // skip that assignment for an empty file.
                inPrj = File.ReadAllText(csGC02ToWGS).Trim();
                ReadPrj(csGC02ToWGS, false, inProjLabel, "转出目标坐标系/TRANS OUT：", sender);
            }
            else
                prjTrasformPanelEx.Enabled = false;
        }

        /// <summary>
        /// 选择输入坐标系
        /// </summary>
        private void inProjButton_Click(object sender, EventArgs e)
        {
            // Any failure, such as a read error in ReadPrj, is logged and the current projection
            // settings are left unchanged.
            try
            {
                using (FileDialog dlg = new OpenFileDialog())
                {
                    dlg.InitialDirectory = csDir;
                    dlg.Filter = "坐标系文件(*.txt)|*.txt|All files(*.*)|*.*";
                    dlg.FilterIndex = 1;
                    dlg.RestoreDirectory = false;
                    dlg.AddExtension = true;
                    // With CheckFileExists off, the dialog can return a name that does not exist.
                    // File.ReadAllText in ReadPrj then throws, and the catch below logs it.
                    dlg.CheckFileExists = false;
                    dlg.CheckPathExists = true;
                    dlg.ValidateNames = true;
                    dlg.Title = "选择转出目标坐标系文件";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // This input button writes to inProjLabel with the input prefix, and
                        // ReadPrj with false stores the file into inPrj.
                        ReadPrj(dlg.FileName, false, inProjLabel, "转入目标坐标系/TRANS IN：", sender);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error("加载文件异常:" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 选择输出坐标系
        /// </summary>
        private void outProjButton_Click(object sender, EventArgs e)
        {
            // Mirrors inProjButton_Click, but passes true so the chosen file fills outPrj and
            // outProjLabel.
            try
            {
                using (FileDialog dlg = new OpenFileDialog())
                {
                    dlg.InitialDirectory = csDir;
                    dlg.Filter = "坐标系文件(*.txt)|*.txt|All files(*.*)|*.*";
                    dlg.FilterIndex = 1;
                    dlg.RestoreDirectory = false;
                    dlg.AddExtension = true;
                    dlg.CheckFileExists = false;
                    dlg.CheckPathExists = true;
                    dlg.ValidateNames = true;
                    dlg.Title = "选择转出目标坐标系文件";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        ReadPrj(dlg.FileName, true, outProjLabel, "转出目标坐标系/TRANS OUT：", sender);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error("加载文件异常:" + ex.Message, ex);
            }
        }

        /// <summary>
        /// in CGCS2000坐标系
        /// </summary>
        private void inPrjCGCS2000_Click(object sender, EventArgs e)
        {
            // Each preset handler builds a path under csDir from a fixed file name and hands it to
            // ReadPrj. Input presets pass false and inProjLabel; output presets pass true and
            // outProjLabel. None of them catches a missing file.
            string csCGCS = csDir + Path.DirectorySeparatorChar + "CGCS2000.txt";
            ReadPrj(csCGCS, false, inProjLabel, "转入目标坐标系/TRANS IN：", sender);
        }

        /// <summary>
        /// in WGS84坐标系
        /// </summary>
        private void inPrjWGS84_Click(object sender, EventArgs e)
        {
            string csWGS84 = csDir + Path.DirectorySeparatorChar + "WGS84.txt";
            ReadPrj(csWGS84, false, inProjLabel, "转入目标坐标系/TRANS IN：", sender);
        }

        /// <summary>
        /// in西安80坐标系
        /// </summary>
        private void inPrjXian80_Click(object sender, EventArgs e)
        {
            string csXianCoord = csDir + Path.DirectorySeparatorChar + "Xian80.txt";
            ReadPrj(csXianCoord, false, inProjLabel, "转入目标坐标系/TRANS IN：", sender);
        }

        /// <summary>
        /// in北京54坐标系
        /// </summary>
        private void inPrjBeijing54_Click(object sender, EventArgs e)
        {
            string csBJCoord = csDir + Path.DirectorySeparatorChar + "Beijing54.txt";
            ReadPrj(csBJCoord, false, inProjLabel, "转入目标坐标系/TRANS IN：", sender);
        }

        /// <summary>
        /// in地图坐标系
        /// </summary>
        private void inPrjGoogleMaps_Click(object sender, EventArgs e)
        {
            string csGCJ02 = csDir + Path.DirectorySeparatorChar + "GoogleMaps.txt";
            ReadPrj(csGCJ02, false, inProjLabel, "转入目标坐标系/TRANS IN：", sender);
        }

        /// <summary>
        /// out CGCS2000坐标系
        /// </summary>
        private void outPrjCGCS2000_Click(object sender, EventArgs e)
        {
            string csCGCS = csDir + Path.DirectorySeparatorChar + "CGCS2000.txt";
            ReadPrj(csCGCS, true, outProjLabel, "转出目标坐标系/TRANS OUT：", sender);
        }

        /// <summary>
        /// out WGS84坐标系
        /// </summary>
        private void outPrjWGS84_Click(object sender, EventArgs e)
        {
            string csWGS84 = csDir + Path.DirectorySeparatorChar + "WGS84.txt";
            ReadPrj(csWGS84, true, outProjLabel, "转出目标坐标系/TRANS OUT：", sender);
        }

        /// <summary>
        /// out西安80坐标系
        /// </summary>
        private void outPrjXian80_Click(object sender, EventArgs e)
        {
            string csXianCoord = csDir + Path.DirectorySeparatorChar + "Xian80.txt";
            ReadPrj(csXianCoord, true, outProjLabel, "转出目标坐标系/TRANS OUT：", sender);
        }

        /// <summary>
        /// out北京54坐标系
        /// </summary>
        private void outPrjBeijing54_Click(object sender, EventArgs e)
        {
            string csBJCoord = csDir + Path.DirectorySeparatorChar + "Beijing54.txt";
            ReadPrj(csBJCoord, true, outProjLabel, "转出目标坐标系/TRANS OUT：", sender);
        }

        /// <summary>
        /// out地图坐标系
        /// </summary>
        private void outPrjGoogleMaps_Click(object sender, EventArgs e)
        {
            string csGCJ02 = csDir + Path.DirectorySeparatorChar + "GoogleMaps.txt";
            ReadPrj(csGCJ02, true, outProjLabel, "转出目标坐标系/TRANS OUT：", sender);
        }

        /// <summary>
        /// 读取坐标系文件并添加提示
        /// </summary>
        private void ReadPrj(string prjFile, bool isdstPrj, Label lable, string inoroutStr, object sender)
        {
            // The projection is stored here when the file text is not empty: into outPrj when
            // isdstPrj is true, otherwise into inPrj. The input-side buttons pass false.
            var prj = File.ReadAllText(prjFile);
            // An empty file keeps the earlier projection string, but the tooltip and label below
            // are still updated to name the new file.
            if (!string.IsNullOrEmpty(prj))
            {
                if (isdstPrj)
                    outPrj = prj.Trim();
                else
                    inPrj = prj.Trim();
            }
            // The tooltip body is the untrimmed file text, and it is shown at once on the control
            // that raised the event.
            superTooltip.SetSuperTooltip(lable,
                new SuperTooltipInfo("", "", prj, null, null, eTooltipColor.Gray, false, false, new System.Drawing.Size(0, 0)));
            superTooltip.ShowTooltip(sender);//显示坐标信息
            // For example, a path ending in CGCS2000.txt with the input prefix gives
            // "转入目标坐标系/TRANS IN：CGCS2000".
            lable.Text = inoroutStr + Path.GetFileNameWithoutExtension(prjFile);
        }

        /// <summary>
        /// 确定按钮执行
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                #region 验证

                // When InitLicense returns false, the list is cut to its first 100 points. For
                // example, 250 points becomes RemoveRange(100, 150), which keeps indices 0 to 99.
                // Later steps work only on those 100.
                if (!InitLicense())
                {
                    if (fileEntity.Points.Count > 100)
                        fileEntity.Points.RemoveRange(100, fileEntity.Points.Count - 100);
                }
                // The checks run in order: projection, then output type, then output path. The
                // first one that fails marks its control red, shows a toast and returns without
                // exporting. Each check that passes clears its red mark.
                if (projTransformCheckBox.Checked)
                {
                    // Both projection strings must be non-empty. inPrj is usually set already by
                    // the checkbox preload, so this mostly fails when no output projection has
                    // been chosen.
                    if (string.IsNullOrEmpty(inPrj) || string.IsNullOrEmpty(outPrj))
                    {
                        PromptUtilX.WarnX(this, "请选择转入目标坐标系.", 5, eToastPosition.MiddleCenter);
                        highlighter.SetHighlightColor(prjTrasformPanelEx, eHighlightColor.Red);
                        return;
                    }
                }
                highlighter.SetHighlightColor(prjTrasformPanelEx, eHighlightColor.None);
                if (!(shpRadioButton.Checked || excelRadioButton.Checked || KMLRadioButton.Checked))
                {
                    PromptUtilX.WarnX(this, "请选择一个OutPut类型.", 5, eToastPosition.MiddleCenter);
                    highlighter.SetHighlightColor(outPutTypePanel, eHighlightColor.Red);
                    return;
                }
                else
                    highlighter.SetHighlightColor(outPutTypePanel, eHighlightColor.None);
                if (string.IsNullOrEmpty(outPathTextBox.Text))
                {
                    PromptUtilX.WarnX(this, "请选择数据保存位置.", 5, eToastPosition.MiddleCenter);
                    highlighter.SetHighlightColor(outPathTextBox, eHighlightColor.Red);
                    return;
                }
                else
                    highlighter.SetHighlightColor(outPathTextBox, eHighlightColor.None);
                #endregion
                if (fileEntity == null || fileEntity.Points == null)
                    return;
                #region 转出
                // ToFile handles its own exceptions, so the catch below mainly covers failures
                // during validation.
                ToFile();
                #endregion
            }
            catch (Exception ex)
            {
                this.Log("确定按钮异常：" + ex.Message);
                LogUtil.Error(ex);
            }
        }

        /// <summary>
        /// 输出文件定位按钮
        /// </summary>
        private void outPathButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog())
            {
                // The filter follows the output type checked at the moment the dialog opens. If
                // the type changes afterwards, the saved path keeps its old extension.
                if (shpRadioButton.Checked)
                    dialog.Filter = "ESRI ShapeFiles(*.shp)|*.shp";
                else if (excelRadioButton.Checked)
                    dialog.Filter = "Excel files(*.xls)|*.xls|Excel files(*.xlsx)|*.xlsx";
                else
                    dialog.Filter = "KML Files(*.kml)|*.kml";
                // The suggested name is fileEntity.Keyword when it is set. Otherwise it is built
                // from the current day, hour and second with an .xls extension, whatever output
                // type is chosen.
                dialog.FileName = !string.IsNullOrEmpty(fileEntity.Keyword) ?
                    fileEntity.Keyword : string.Format("Point_{0}天{1}时{2}分.xls",
                    DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Second);
                if (dialog.ShowDialog() == DialogResult.OK)
                    outPathTextBox.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// 保存全部文件
        /// </summary>
        private void ToFile()
        {
            try
            {
                // Correction runs before the projection transform, so the transform receives the
                // corrected coordinates. Both steps change fileEntity.Points in place, so clicking
                // OK again starts from the already converted points.
                if (rectifyCheckBox.Checked)
                {
                    this.Log("开始坐标纠偏...");
                    this.Rectify();
                    this.Log("坐标纠偏结束...");
                }
                if (projTransformCheckBox.Checked)
                {
                    this.Log("开始坐标系转换");
                    foreach (var point in fileEntity.Points)
                    {
                        // Passing point.Point by ref means Point is a field, and Transform
                        // overwrites each point's coordinates directly.
                        CoordinateTransformUtil.Transform(ref point.Point, inPrj, outPrj);
                    }
                    this.Log("转换坐标系结束....");
                }
                this.Log("开始保存数据...");
                int row;
                // Only the shapefile writer receives a projection string. It gets outPrj after a
                // transform and inPrj otherwise, so the stored projection matches the coordinates
                // being written. row holds the count returned by the chosen writer.
                if (shpRadioButton.Checked) //存储shp数据
                    row = outPutToShp(fileEntity.Points, projTransformCheckBox.Checked ? outPrj : inPrj);
                else if (excelRadioButton.Checked) //存储excel数据
                    row = outPutToExcel(fileEntity.Points);
                else //存储kml数据
                    row = outPutToKML(fileEntity.Points);
                Log(string.Format("保存数据 {0} 条记录到路径 \"{1}\"....", row, outPathTextBox.Text));
            }
            catch (Exception ex)
            {
                // Errors from correction, transform or writing are only logged here, so the
                // "saved" log line is not written for that run.
                this.Log("保存文件发生异常：" + ex.Message);
            }
        }

        /// <summary>
        /// 输出shp
        /// </summary>
        private int outPutToShp(List<PointLatLngWithProperty> outPoints, string prj)
        {
            // The count returned by ShapefileUtil.Storage is passed back to ToFile for the log
            // message.
            var filePath = outPathTextBox.Text;
            var util = new ShapefileUtil(outPoints, filePath, prj);
            return util.Storage();
        }

        /// <summary>
        /// 输出KML
        /// </summary>
        private int outPutToKML(List<PointLatLngWithProperty> outPoints)
        {
            // Passes the output path's file name without extension as the second argument. For
            // example, C:\out\a.kml gives "a".
            var filePath = outPathTextBox.Text;
             return KmlUtil.SavePoints(outPoints, Path.GetFileNameWithoutExtension(filePath), filePath);
        }
    }
}
