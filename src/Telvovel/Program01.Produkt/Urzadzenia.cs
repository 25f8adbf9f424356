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
        public static int editprod;
        public static int[] uidsArray = new int[255];

        public bool checkConnection(string port)
        {
            throw new NotImplementedException();
        }

        public int get_uidProdukt(int typ)
        {
            throw new NotImplementedException();
        }

        public void get_registers(int uid, int slave)
        {
            throw new NotImplementedException();
        }

        public int get_codeView(int typ)
        {
            throw new NotImplementedException();
        }

        public int get_CountParams(int typ)
        {
            throw new NotImplementedException();
        }

        public Model findProdInDb(int slave)
        {
            throw new NotImplementedException();
        }

        public void createNewProd()
        {
            throw new NotImplementedException();
        }
    }
}
