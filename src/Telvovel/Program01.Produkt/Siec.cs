using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Controls.DataVisualization.Charting;
using ESCO4.Produkt;

namespace Program01.Produkt
{
    partial class Repository : GlobalElements
    {
        public JsonCommunication send_version(string url, string nr_wersji)
        {
            throw new NotImplementedException();
        }

        public string get_mac_address()
        {
            throw new NotImplementedException();
        }
    }
}
