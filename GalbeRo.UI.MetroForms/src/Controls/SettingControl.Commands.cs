using System;
using System.Net;
using System.Windows.Forms;
using GalbeRo.MapProviders;
using GalbeRo.UI.MetroForms.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class SettingControl : UserControl
    {
        MetroCommands _Commands;

        public SettingControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The main window's commands: the cache switch runs SettingCommands.CacheSwitch and the
        /// back button SettingCommands.Cancel, which closes the panel.
        /// </summary>
        public MetroCommands Commands
        {
            get { return this._Commands; }
            set
            {
                if (value != _Commands)
                {
                    var oldValue = _Commands;
                    _Commands = value;
                    OnCommandsChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Binds the switch and the back button to the setting commands; a null value unbinds them.
        /// </summary>
        protected virtual void OnCommandsChanged(MetroCommands oldValue, MetroCommands newValue)
        {
            if (newValue != null)
            {
                cacheSwichButton.Command = newValue.SettingCommands.CacheSwitch;
                buttonX.Command = newValue.SettingCommands.Cancel;
            }
            else
            {
                cacheSwichButton.Command = null;
                buttonX.Command = null;
            }
        }

        /// <summary>
        /// Makes every map source fetch through the proxy at url (a host, or a URL) and port. False,
        /// with the provider's proxy left as it was, when they make no proxy address.
        /// </summary>
        private static bool UseWebProxy(string url, string port)
        {
            int portNumber;
            if (string.IsNullOrWhiteSpace(url) || !int.TryParse(port, out portNumber) || portNumber < 1 || portNumber > 65535)
            {
                return false;
            }
            try
            {
                UriBuilder address = new UriBuilder(url.Trim());
                address.Port = portNumber;
                GalbeRoProvider.WebProxy = new WebProxy(address.Uri);
                return true;
            }
            catch (UriFormatException)
            {
                return false;
            }
        }
    }
}
