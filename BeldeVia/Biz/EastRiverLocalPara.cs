using System;
using System.Management;

namespace UFIDA.U8.HR.BeldeVia.Biz
{
    /// <summary>
    /// Caches this machine's MAC address, taken from the network adapters reported by WMI.
    /// </summary>
    static class EastRiverLocalPara
    {
        static private string _LocalMacAddress;

        static public string LocalMacAddress
        {
            get { return EastRiverLocalPara._LocalMacAddress; }
        }

        /// <summary>
        /// Keeps the greatest MAC, compared case-insensitively, among IP-enabled adapters, with
        /// colons removed. The stored value is not cleared first, so a repeat call only replaces it
        /// with a greater one. Any failure sets it to "".
        /// </summary>
        static public void GetLocalPara()
        {
            try
            {
                using (ManagementObjectSearcher query = new ManagementObjectSearcher(" SELECT * FROM Win32_NetworkAdapterConfiguration "))
                using (ManagementObjectCollection queryCollection = query.Get())
                {
                    String sMac;
                    foreach (ManagementObject mo in queryCollection)
                    {
                        if (mo["IPEnabled"].ToString() == "True")
                        {
                            sMac = mo["MacAddress"].ToString();
                            sMac = sMac.Replace(":", "");
                            // Comparing a null current value with any string gives less than 0, so
                            // the first adapter always replaces null.
                            if (String.Compare(EastRiverLocalPara._LocalMacAddress, sMac,true) < 0)
                                EastRiverLocalPara._LocalMacAddress = sMac;
                        }
                    }
                }
            }
            catch (Exception)
            {
                EastRiverLocalPara._LocalMacAddress = "";
            }
        }
    }
}
