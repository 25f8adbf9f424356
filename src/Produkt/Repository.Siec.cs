/*
 * Network helpers: posting the program's version to a server, and reading this machine's MAC
 * address.
 */
using System;
using System.Net.NetworkInformation;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Controls.DataVisualization.Charting;
using ESCO4.Produkt;

namespace Program01.Produkt
{
    partial class Repository : GlobalElements
    {
        /// <summary>
        /// Posts a UTF-8 body v=&lt;version&gt; through Baza_Repository.HTTP_POST and deserializes
        /// the JSON reply into JsonCommunication.
        /// </summary>
        public JsonCommunication send_version(string url, string nr_wersji)
        {
            string odpowiedz = Baza_Repository.HTTP_POST(url, Encoding.UTF8.GetBytes("v=" + nr_wersji));
            return new JavaScriptSerializer().Deserialize<JsonCommunication>(odpowiedz);
        }

        public string get_mac_address()
        {
            // Stays empty when no non-loopback interface is up; otherwise the first such
            // interface, as hex digits without separators.
            string mac = "";
            foreach (NetworkInterface karta in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (karta.OperationalStatus == OperationalStatus.Up && karta.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    mac = karta.GetPhysicalAddress().ToString();
                    break;
                }
            }
            return mac;
        }
    }
}
