/*
 * Reads service settings from a local XML file, reports through a switch whether the server's
 * service-publish config can be fetched, and disposes the control's components.
 */
using GalbeRo.Business.Util;
using GalbeRo.CommonTypes.Services.CommonTypes;
using GalbeRo.Util;
using DevComponents.DotNetBar;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using GalbeRo.UI.MetroForms.Forms;
namespace GalbeRo.UI.MetroForms.Controls
{
	public partial class ServicePublishControl : UserControl
	{
		/// <summary>
		/// The switch turns on only when the getconfig reply parses to a RequestResult with Succed
		/// true; a null parse or Succed false turns it off.
		/// </summary>
		private void CheckMemCacheState()
		{
			try
			{
				string text = HttpUtil.RequestByJSON(this.ServerMemcacheUrl + "/servicepublishconfig/getconfig", "", "");
				RequestResult requestResult = JSONUtil.JSONToObject(text, typeof(RequestResult)) as RequestResult;
				if (requestResult == null)
				{
					this.memcacheSwitchButton.Value = false;
				}
				else
				{
					if (!requestResult.Succed)
					{
						this.memcacheSwitchButton.Value = false;
					}
					else
					{
						this.memcacheSwitchButton.Value = true;
					}
				}
			}
			catch (Exception ex)
			{
				// Any request or parse error leaves the switch unchanged and reports the message
				// in labelX11, the log and a toast.
				this.labelX11.Text = ex.Message;
				LogUtil.Error(ex, null);
				PromptUtilX.ErrorX(this, ex.Message, 7, eToastPosition.BottomCenter);
			}
		}
		/// <summary>
		/// A missing file gives an empty document whose DocumentElement is null, which GetSetting
		/// checks for.
		/// </summary>
		private static XmlDocument GetConfigXMLDocument()
		{
			FileInfo fileInfo = new FileInfo("Config/service.xml");
			XmlDocument xmlDocument = new XmlDocument();
			if (fileInfo.Exists)
			{
				xmlDocument.Load("Config/service.xml");
			}
			return xmlDocument;
		}
		public string GetSetting(string settingName)
		{
			XmlDocument configXMLDocument = ServicePublishControl.GetConfigXMLDocument();
			if (configXMLDocument.DocumentElement == null)
			{
				return null;
			}
			// The path starts at the root, so only Settings under a root named Configurations
			// match, and the first match wins.
			XmlElement xmlElement = configXMLDocument.DocumentElement.SelectSingleNode(string.Format("/Configurations/Settings[@Name='{0}']", settingName)) as XmlElement;
			if (xmlElement == null)
			{
				return null;
			}
			return xmlElement.InnerText;
		}
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose call, not when disposing is
			// false.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
