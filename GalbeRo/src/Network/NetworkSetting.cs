/*
 * Changes Windows adapter IP address, mask, gateway and DNS settings through WMI. Each setter
 * enumerates Win32_NetworkAdapterConfiguration instances and skips those whose IPEnabled is false.
 * On each remaining adapter it fills a WMI method's parameter object and invokes that method.
 * Several methods apply the same values to every enabled adapter; one SetIPAddress overload stops
 * after the first, and the array overload hands out values by adapter position. IsIPAddress is a
 * standalone IPv4 text check.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;


namespace GalbeRo.Network
{
    public class NetworkSetting
    {
        public NetworkSetting()
        {

        }
        /// <summary>
        /// A null array leaves every adapter alone; otherwise the whole list, in order, goes to
        /// each enabled adapter.
        /// </summary>
        public static void SetDNS(string[] dns)
        {
            ManagementClass getWay = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection mocw = getWay.GetInstances();
            foreach (ManagementObject mo in mocw)
            {
                if (Convert.ToBoolean(mo["IPEnabled"]) != true)
                    continue;
                //下面的操作不会应用到已关闭网络连接的网卡上
                //DNS
                if (dns != null)
                {
                    ManagementBaseObject inPar = null;
                    ManagementBaseObject outPar = null;
                    // The parameter object comes from the adapter's own method definition, so
                    // names such as DNSServerSearchOrder must match the WMI names exactly.
                    inPar = mo.GetMethodParameters("SetDNSServerSearchOrder");
                    inPar["DNSServerSearchOrder"] = dns;
                    outPar = mo.InvokeMethod("SetDNSServerSearchOrder", inPar, null);
                }
            }
        }


        /// <summary>
        /// Wraps the single gateway in a one-element array, because DefaultIPGateway takes a list,
        /// and sets it on every enabled adapter.
        /// </summary>
        public static void SetGetWay(string getway)
        {
            ManagementClass getWay = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection mocw = getWay.GetInstances();
            foreach (ManagementObject mo in mocw)
            {
                if (Convert.ToBoolean(mo["IPEnabled"]) != true)
                    continue;
                //下面的操作不会应用到已关闭网络连接的网卡上

                ManagementBaseObject inPar = null;
                ManagementBaseObject outPar = null;
                //网关IP
                inPar = mo.GetMethodParameters("SetGateways");
                inPar["DefaultIPGateway"] = new string[] { getway, };
                outPar = mo.InvokeMethod("SetGateways", inPar, null);
            }
        }

        /// <summary>
        /// Passes the whole array as the gateway list of every enabled adapter.
        /// </summary>
        public static void SetGetWay(string[] getway)
        {
            ManagementClass getWay = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection mocw = getWay.GetInstances();
            foreach (ManagementObject mo in mocw)
            {
                if (Convert.ToBoolean(mo["IPEnabled"]) != true)
                    continue;
                //下面的操作不会应用到已关闭网络连接的网卡上

                ManagementBaseObject inPar = null;
                ManagementBaseObject outPar = null;
                //网关IP
                inPar = mo.GetMethodParameters("SetGateways");
                inPar["DefaultIPGateway"] = getway;
                outPar = mo.InvokeMethod("SetGateways", inPar, null);
            }
        }

        // <summary>
        /// 设置固定的IP地址和子网掩码
        /// </summary>
        /// <param name="ip">要设定的IP地址</param>
        /// <param name="submask">要设定的子网掩码</param>
        public static void SetIPAddress(string ip, string submask)
        {
            ManagementClass mc;
            mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if (Convert.ToBoolean(mo["IPEnabled"]) != true)
                    continue;
                //下面的操作不会应用到已关闭网络连接的网卡上

                ManagementBaseObject inPar = null;
                ManagementBaseObject outPar = null;

                //设置IP地址和子网掩码
                inPar = mo.GetMethodParameters("EnableStatic");
                inPar["IPAddress"] = new string[] { ip };
                inPar["SubnetMask"] = new string[] { submask };
                outPar = mo.InvokeMethod("EnableStatic", inPar, null);
                // Only the first enabled adapter in enumeration order receives the address.
                break;
            }


        }

        // <summary>
        /// 设置固定的IP地址和子网掩码、网关
        /// </summary>
        /// <param name="ip">要设定的IP地址</param>
        /// <param name="submask">要设定的子网掩码</param>
        /// <param name="getway">要设定的网关</param>
        public static void SetIPAddress(string ip, string submask, string getway)
        {
            ManagementClass mc;
            mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if (Convert.ToBoolean(mo["IPEnabled"]) != true)
                    continue;
                //下面的操作不会应用到已关闭网络连接的网卡上

                ManagementBaseObject inPar = null;
                ManagementBaseObject outPar = null;

                //设置IP地址和子网掩码
                inPar = mo.GetMethodParameters("EnableStatic");
                inPar["IPAddress"] = new string[] { ip };
                inPar["SubnetMask"] = new string[] { submask };
                // Address and mask are set before the gateway, and every enabled adapter gets the
                // same address.
                outPar = mo.InvokeMethod("EnableStatic", inPar, null);

                //网关IP
                inPar = mo.GetMethodParameters("SetGateways");
                inPar["DefaultIPGateway"] = new string[] { getway };
                outPar = mo.InvokeMethod("SetGateways", inPar, null);
            }

        }

        // <summary>
        /// 设置本机的IP地址、子网掩码、网关、DNS,数组中多余部分将被忽略！掩码默认为255.255.255.0
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="submask"></param>
        /// <param name="getway"></param>
        /// <param name="dns"></param>
        public static void SetIPAddress(string[] ip, string[] submask, string[] getway, string[] dns)
        {
            ManagementClass mc;
            mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();

            // Slot in the ip, submask and getway arrays. It advances for each enabled adapter that
            // passes the '#' check, including DHCP adapters that are not changed, so slot i
            // belongs to the i-th such adapter. For example, with a DHCP adapter first and a
            // static one second, ip[1] goes to the static one.
            int cardIndex = 0;
            foreach (ManagementObject mo in moc)
            {
                if (Convert.ToBoolean(mo["IPEnabled"]) != true)
                    continue;

                #region //网络隔离跳过处理

                object tmpObj = mo["Description"];
                string netDesc = tmpObj.ToString();

                // Adapters whose description contains '#' are skipped without taking a slot.
                if (netDesc.Contains("#"))
                {
                    System.Diagnostics.Debug.WriteLine(string.Format("==* {0} ~ 已隔离,系统跳过处理", netDesc));
                    continue;
                }
                #endregion

                // Only adapters that are not on DHCP are changed.
                if (!Convert.ToBoolean(mo["DHCPEnabled"]))
                {
                    // An adapter past the end of ip keeps its settings, and its gateway and DNS
                    // are skipped as well.
                    if (ip != null && cardIndex >= 0 && cardIndex < ip.Length)
                    {
                        ManagementBaseObject inPar = null;
                        ManagementBaseObject outPar = null;

                        //设置IP地址和子网掩码
                        setIPPart(mo, ip[cardIndex], submask != null && cardIndex < submask.Length ? submask[cardIndex] : "255.255.255.0", cardIndex);

                        //网关IP
                        if (getway != null && cardIndex < getway.Length)
                        {
                            setGatewayPart(mo, getway[cardIndex]);
                        }

                        //DNS
                        if (dns != null)
                        {
                            // Unlike address and gateway, DNS is not indexed: the full dns array
                            // goes to each adapter that received an address.
                            inPar = mo.GetMethodParameters("SetDNSServerSearchOrder");
                            inPar["DNSServerSearchOrder"] = dns;
                            outPar = mo.InvokeMethod("SetDNSServerSearchOrder", inPar, null);
                        }
                    }
                }

                cardIndex++;
            }
        }

        private static void setIPPart(ManagementObject mo, string addr, string submask, int rIndex)
        {
            // Failures are written to Trace and swallowed, so one adapter failing does not stop
            // the loop in SetIPAddress.
            try
            {
                ManagementBaseObject setIP;
                ManagementBaseObject newIP =
                    mo.GetMethodParameters("EnableStatic");
                newIP["IPAddress"] = new string[] { addr };
                newIP["SubnetMask"] = new string[] { submask };

                setIP = mo.InvokeMethod("EnableStatic", newIP, null);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("setIPPart失败！！！" + ex.Message);
            }
        }

        private static void setGatewayPart(ManagementObject mo, String gate)
        {
            // Uses the same catch-and-trace handling as setIPPart, so the caller carries on after
            // a gateway failure.
            try
            {
                ManagementBaseObject setGateway;
                ManagementBaseObject newGateway =
                    mo.GetMethodParameters("SetGateways");
                newGateway["DefaultIPGateway"] = new string[] { gate };
                setGateway = mo.InvokeMethod("SetGateways", newGateway, null);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("setGateway失败！！！" + ex.Message);
            }
        }


        // <summary>
        /// 设置为自动获得IP地址和DNS
        /// </summary>
        public static void EnableDHCP()
        {
            ManagementClass mc;
            mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            // Adapters already on DHCP are left untouched; the others get EnableDHCP, which takes
            // no parameters.
            foreach (ManagementObject mo in moc)
            {
                if (Convert.ToBoolean(mo["IPEnabled"]) != true)
                    continue;
                //下面的操作不会应用到已关闭网络连接的网卡上

                if (!Convert.ToBoolean(mo["DHCPEnabled"]))
                {
                    //DHCPEnabled 如果没有启用DHCP
                    ManagementBaseObject setEnableDHCP = mo.InvokeMethod("EnableDHCP", null, null);
                }
            }
        }

        public static bool IsIPAddress(string ip)
        {
            if (Regex.IsMatch(ip, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$"))
                return true;

            return false;
        }
    }
}
