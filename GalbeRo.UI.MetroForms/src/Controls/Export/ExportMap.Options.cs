/*
 * Event handlers for the map export panel keep dependent option controls consistent with each
 * other and with the chosen map provider. Changing the output format first resets shared controls
 * and then enables or fills them per format. The photometric, rectify, split and projection
 * handlers refuse some choices by logging a message and setting the control back, which raises the
 * same handler again with the reverted value. The projection handlers clear _dstProj on each
 * toggle and pass files under csDir, or a file picked by the user, to ReadPrj together with the
 * label to update.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GalbeRo.Business;
using DevComponents.DotNetBar.Controls;
using System.IO;
using GalbeRo.Business.GridTool;
using GalbeRo.Business.Util;
using SharpKml.Base;
using SharpKml.Dom;
using SharpKml.Engine;
using GalbeRo.MapProviders;
using System.Xml.XPath;

namespace GalbeRo.UI.MetroForms.Controls.Export
{
    public partial class ExportMap : UserControl
    {
        /// <summary>
        /// Applies the option defaults for the format picked in comboBoxsavetype. The shared reset
        /// comes first so that each case only sets what differs: for example, the world file stays
        /// unchecked unless TIFF is picked, and transparency stays enabled unless BMP or JPEG turns
        /// it off.
        /// </summary>
        private void comboBoxsavetype_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The cast yields null for a non-format item, and then only the shared reset below is
            // applied.
            GridFormatListItem selGrid = comboBoxsavetype.SelectedItem as GridFormatListItem;
            worldFileCheckBox.Checked = false;
            isTransparentCheckBox.Enabled = true;
            labelX_BlackColor.Visible = false;
            colorPickerButton_BlackColor.Visible = false;
            SuperTooltipInfo info = new SuperTooltipInfo();
            // The compression tooltip is reset here because the AIG case replaces it with a
            // different one.
            info.BodyText = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94340);
            superTooltip.SetSuperTooltip(compressLevelTextBox, info);
            if (selGrid != null)
            {
                switch (selGrid.GridFormat)
                {
                    case GridFormat.AIG:
                        // Compression is both unchecked and disabled for AIG, so it cannot stay
                        // checked from an earlier format.
                        compressCheckBox.Checked = false;
                        compressCheckBox.Enabled = false;
                        compressLevelLabel.Enabled = false;
                        compressLevelTextBox.Enabled = false;
                        compressLevelTextBox.Text = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94398);
                        SuperTooltipInfo info1 = new SuperTooltipInfo();
                        info1.BodyText = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94404);
                        superTooltip.SetSuperTooltip(compressLevelTextBox, info1);
                        photoMetricLabelX.Enabled = false;
                        photoMetricComboBoxEx.Enabled = false;
                        break;
                    case GridFormat.BMP:
                        compressCheckBox.Enabled = true;
                        compressCheckBox.Checked = true;
                        compressLevelLabel.Enabled = true;
                        compressLevelTextBox.Enabled = true;
                        compressLevelTextBox.Text = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94448);
                        photoMetricLabelX.Enabled = false;
                        photoMetricComboBoxEx.Enabled = false;
                        // The black color controls are made visible before transparency is
                        // unchecked below. Unchecking raises isTransparentCheckBox_CheckChanged,
                        // which only re-enables these controls while they are visible.
                        labelX_BlackColor.Visible = true;
                        colorPickerButton_BlackColor.Visible = true;
                        isTransparentCheckBox.Checked = false;
                        isTransparentCheckBox.Enabled = false;
                        colorPickerButton_BlackColor.Enabled = true;
                        break;
                    case GridFormat.TIFF:
                        compressCheckBox.Enabled = true;
                        compressLevelLabel.Enabled = true;
                        compressLevelTextBox.Enabled = true;
                        compressLevelTextBox.Text = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94390);
                        photoMetricLabelX.Enabled = true;
                        photoMetricComboBoxEx.Enabled = true;
                        // Of all the format cases, only TIFF sets the world file checkbox. Every
                        // other format leaves it unchecked from the reset above.
                        worldFileCheckBox.Checked = true;
                        break;
                    case GridFormat.JPEG:
                        compressCheckBox.Enabled = true;
                        compressLevelLabel.Enabled = false;
                        compressLevelTextBox.Enabled = false;
                        photoMetricLabelX.Enabled = false;
                        photoMetricComboBoxEx.Enabled = false;
                        isTransparentCheckBox.Checked = false;
                        isTransparentCheckBox.Enabled = false;
                        // JPEG is refused while marker drawing is both enabled and checked.
                        // Setting SelectedIndex to 1 raises this handler again for that item,
                        // which then applies its own defaults.
                        if (isDrawMarkerPanel.Enabled && isDrawMarkersCheckBox.Checked)
                        {
                            LogHandler(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94456), true, 0, isProgressInfo: false);
                            comboBoxsavetype.SelectedIndex = 1;
                        }
                        break;
                    default:
                        photoMetricLabelX.Enabled = false;
                        photoMetricComboBoxEx.Enabled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Rejects photometric index 1 while projection transform or transparency is checked, and
        /// highlights the conflicting checkbox in red. Setting index 0 re-enters this handler, and
        /// that nested run clears both highlights. The red color is applied only afterwards, so it
        /// is the state that remains when the outer call returns.
        /// </summary>
        private void photoMetricComboBoxEx_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (photoMetricComboBoxEx.SelectedIndex == 1)
            {
                if (projTransformCheckBox.Checked)
                {
                    LogHandler(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94502), true, 1, isProgressInfo: false);
                    photoMetricComboBoxEx.SelectedIndex = 0;
                    highlighter.SetHighlightColor(projTransformCheckBox, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
                    return;
                }
            }

            // This point is reached only when there is no conflict with the projection transform,
            // so its highlight is cleared.
            highlighter.SetHighlightColor(projTransformCheckBox, DevComponents.DotNetBar.Validator.eHighlightColor.None);

            if (photoMetricComboBoxEx.SelectedIndex == 1)
            {
                if (isTransparentCheckBox.Checked)
                {
                    LogHandler(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94564), true, 1, isProgressInfo: false);
                    photoMetricComboBoxEx.SelectedIndex = 0;
                    highlighter.SetHighlightColor(isTransparentCheckBox, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
                    return;
                }
            }

            // Both conditions have passed, so any earlier red highlight on the transparency
            // checkbox is removed.
            highlighter.SetHighlightColor(isTransparentCheckBox, DevComponents.DotNetBar.Validator.eHighlightColor.None);
        }

        /// <summary>
        /// Enables the rectify inputs only when SN.Registered passes for RectifyType and Export and
        /// the current MapProvider is not one of the listed Google, Bing, Yahoo or Baidu types.
        /// Otherwise the handler logs a message and unchecks the box.
        /// </summary>
        private void rectifyCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SN.Registered(Function.RectifyType, Function.Export))
            {
                // The satellite and hybrid providers are tested before the checkbox state, so
                // checking the box with such a provider is reverted at once.
                if (MapProvider is GoogleSatelliteMapProvider ||
                    MapProvider is GoogleHybridMapProvider ||
                    MapProvider is GoogleHybridEnMapProvider ||
                    MapProvider is BingSatelliteMapProvider ||
                    MapProvider is BingHybridMapProvider ||
                    MapProvider is YahooSatelliteMapProvider ||
                    MapProvider is YahooHybridMapProvider)
                {
                    LogHandler(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94684), true, 0, isProgressInfo: false);
                    // Unchecking here raises this handler again. That nested run hits the same
                    // provider test and logs again. Its own assignment does not change the value,
                    // so no further event follows.
                    rectifyCheckBox.Checked = false;
                    return;
                }

                if (MapProvider is BaiduMapProvider ||
                    MapProvider is BaiduSatelliteMapProvider ||
                    MapProvider is BaiduHybridMapProvider)
                {
                    LogHandler(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94712), true, 0, isProgressInfo: false);
                    rectifyCheckBox.Checked = false;
                    return;
                }

                // The rectify type and X/Y inputs are enabled exactly when the box ends up
                // checked.
                if (rectifyCheckBox.Checked)
                {
                    rectifyTypeCombox.Enabled = true;
                    rectifyXTextBox.Enabled = true;
                    rectifyYTextBox.Enabled = true;
                }
                else
                {
                    rectifyTypeCombox.Enabled = false;
                    rectifyXTextBox.Enabled = false;
                    rectifyYTextBox.Enabled = false;
                }

            }
            else
            {
                LogHandler(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94622), true, 1, isProgressInfo: false);
                rectifyCheckBox.Checked = false;
            }

        }

        /// <summary>
        /// Checking transparency forces the photometric selection back to index 0, which keeps the
        /// rule enforced in photoMetricComboBoxEx_SelectedIndexChanged. The black color picker is
        /// enabled only while it is visible, which happens only for BMP, and only while
        /// transparency is unchecked.
        /// </summary>
        private void isTransparentCheckBox_CheckChanged(object sender, System.EventArgs e)
        {
            if (isTransparentCheckBox.Checked)
            {
                photoMetricComboBoxEx.SelectedIndex = 0;
                if (colorPickerButton_BlackColor.Visible == true)
                {
                    labelX_BlackColor.Enabled = false;
                    colorPickerButton_BlackColor.Enabled = false;
                }
            }
            else if (colorPickerButton_BlackColor.Visible == true)
            {
                labelX_BlackColor.Enabled = true;
                colorPickerButton_BlackColor.Enabled = true;
            }
        }

        /// <summary>
        /// Only the check is gated. When SN.Registered fails, the box is unchecked, and the
        /// re-raised event repeats the test and logs again.
        /// </summary>
        private void splitCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!SN.Registered(Function.Split, Function.Export))
            {
                LogHandler(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94752), true, 1, isProgressInfo: false);
                splitCheckBox.Checked = false;
            }
        }

        #region"投影管理"

        /// <summary>
        /// Clears _dstProj on every toggle, so a previously chosen output projection must be chosen
        /// again. When checked, it loads the input projection from csDir according to
        /// MapProvider.Projection.EpsgCode.
        /// </summary>
        private void projTransformCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!SN.Registered(Function.Proj, Function.Export))
            {
                // When the registration check fails, unchecking re-enters this handler, and the
                // nested run takes the unchecked branch. The outer call then continues with
                // Checked already false and takes the same branch again.
                LogHandler(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94816), true, 1, isProgressInfo: false);
                projTransformCheckBox.Checked = false;
            }
            _dstProj = "";

            string cs_fileName;
            int epsgSelectToUse;
            if (projTransformCheckBox.Checked)
            {
                resampleComboBoxEx.Enabled = true;
                // Index 0 is forced because photometric index 1 is refused while projection
                // transform is checked.
                photoMetricComboBoxEx.SelectedIndex = 0;
                outProjButton.Enabled = true;
                outProjLabel.Visible = true;
                // The output label text is set before any ReadPrj call, so the output label shows
                // this text until an output projection is picked.
                outProjLabel.Text = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94878);
                epsgSelectToUse = MapProvider.Projection.EpsgCode;
                // Only EPSG 4326 and 3857 have a matching file here. For any other code,
                // inProjLabel is left unchanged.
                switch (epsgSelectToUse)
                {
                    case 4326:
                        {
                            cs_fileName = csDir + Path.DirectorySeparatorChar + tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94958);
                            // For the input side, ReadPrj receives false with inProjLabel; the
                            // output handlers below pass true with outProjLabel.
                            ReadPrj(cs_fileName, false, inProjLabel, tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94986), sender);
                            break;
                        }
                    case 3857:
                        {
                            cs_fileName = csDir + Path.DirectorySeparatorChar + tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94912);
                            ReadPrj(cs_fileName, false, inProjLabel, tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(94944), sender);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            else
            {
                photoMetricComboBoxEx.SelectedIndex = 0;
                resampleComboBoxEx.Enabled = false;
                outProjButton.Enabled = false;
                outProjLabel.Visible = false;
            }
        }

        /// <summary>
        /// Lets the user pick an output projection file under csDir and passes it to ReadPrj for
        /// outProjLabel. Any exception from the dialog or from ReadPrj is logged through both
        /// LogHandler and LogUtil.Error, and the panel stays open.
        /// </summary>
        private void outProjButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                using (System.Windows.Forms.FileDialog vOpenFileDialog = new OpenFileDialog())
                {

                    vOpenFileDialog.AddExtension = true;
                    // With CheckFileExists false, a typed name that does not exist is still
                    // returned and passed on to ReadPrj.
                    vOpenFileDialog.CheckFileExists = false;
                    vOpenFileDialog.CheckPathExists = true;
                    vOpenFileDialog.FilterIndex = 1;
                    vOpenFileDialog.InitialDirectory = csDir;
                    vOpenFileDialog.RestoreDirectory = false;
                    vOpenFileDialog.Title = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(95000);
                    vOpenFileDialog.ValidateNames = true;
                    vOpenFileDialog.Filter = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(95014);
                    if (vOpenFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        ReadPrj(vOpenFileDialog.FileName, true, outProjLabel, tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(95086), sender);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHandler(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(95102) + ex.Message, true, 2, isProgressInfo: false);
                LogUtil.Error(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(95122) + ex.Message, ex);
            }
        }

        /// <summary>
        /// Preset output projection built from a fixed file name under csDir. Unlike
        /// outProjButton_Click, this handler has no try/catch around ReadPrj.
        /// </summary>
        private void outPrjCGCS2000_Click(object sender, System.EventArgs e)
        {
            string cs_fileName;
            cs_fileName = (csDir + Path.DirectorySeparatorChar + tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(95142));
            ReadPrj(cs_fileName, true, outProjLabel, tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(95172), sender);
        }

        /// <summary>
        /// A second preset with the same shape as outPrjCGCS2000_Click; only the file name and
        /// label text passed to ReadPrj differ.
        /// </summary>
        private void outPrjWGS84_Click(object sender, System.EventArgs e)
        {
            string cs_fileName;
            cs_fileName = (csDir + Path.DirectorySeparatorChar + tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(95188));
            ReadPrj(cs_fileName, true, outProjLabel, tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(95216), sender);
        }

        #endregion
    }
}
