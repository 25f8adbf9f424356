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
        public static Model ProduktEdit;
        public static ViewEdit Edit;
        public static ViewEdit[] ArrayEditProdukt;
        public static int TypProduktu;
        public static int countProdukt;
        public static ComboBox ListCominAlert;

        public void showListProd()
        {
            throw new NotImplementedException();
        }

        public void ViewProductFound()
        {
            throw new NotImplementedException();
        }

        public Grid setCombobox(string tytul)
        {
            throw new NotImplementedException();
        }

        public Grid setDescription(string opis)
        {
            throw new NotImplementedException();
        }

        public void closeGrids()
        {
            throw new NotImplementedException();
        }

        public bool finishEdit(Model produkt)
        {
            throw new NotImplementedException();
        }

        public void confirmParams(int margin, int widok)
        {
            throw new NotImplementedException();
        }

        public void showTopAlarms(int margin, string nazwa, int czujnik)
        {
            throw new NotImplementedException();
        }

        public ViewEdit AlarmParams(int margin, string[] wartosci, int czujnik)
        {
            throw new NotImplementedException();
        }

        public ViewEdit RowOption(int rodzaj, string ptr, int uid, string param, string name, ViewEdit viewEdit, string[] szablon)
        {
            throw new NotImplementedException();
        }

        public void showTopTitle(string nazwa)
        {
            throw new NotImplementedException();
        }

        public void showFooter(int margin)
        {
            throw new NotImplementedException();
        }

        public void backFromProgress(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void backFromProgressEdit(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void usun_produkt(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void wroc_do_topEdit(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void anulujSkanowanie(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void wrocDoView(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void setOnAutoRaport(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void setOffAutoRaport(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
