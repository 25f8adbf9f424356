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
        public static Label lbl_network;

        public void ReadXML(string path)
        {
            throw new NotImplementedException();
        }

        public string gettranslate_desc(string klucz)
        {
            throw new NotImplementedException();
        }

        public View setStyle(string klucz)
        {
            throw new NotImplementedException();
        }

        public void match_license(bool result)
        {
            throw new NotImplementedException();
        }

        public double get_editGrid_height()
        {
            throw new NotImplementedException();
        }

        public void showGridAfterKonfig()
        {
            throw new NotImplementedException();
        }

        public void get_formMode(int mode)
        {
            throw new NotImplementedException();
        }

        public void set_last_place(int place)
        {
            throw new NotImplementedException();
        }

        public void remove_all_files(string path)
        {
            throw new NotImplementedException();
        }

        public void connectToPcom(int option)
        {
            throw new NotImplementedException();
        }

        public string get_providersCOM()
        {
            throw new NotImplementedException();
        }

        public void createSort()
        {
            throw new NotImplementedException();
        }

        public Label getlbl_network(Label lab)
        {
            lbl_network = lab;
            return lbl_network;
        }

        public Label get_label_com(Label lab)
        {
            Label_com = lab;
            return Label_com;
        }

        public ComboBox get_ListCom(ComboBox list)
        {
            ListCom = list;
            return ListCom;
        }

        public Label get_label_email(Label lab)
        {
            lbl_email = lab;
            return lbl_email;
        }

        public Label get_label_language(Label lab)
        {
            lbl_language = lab;
            return lbl_language;
        }

        public TextBox get_txtemail(TextBox txt)
        {
            txtEmail = txt;
            return txtEmail;
        }

        public ComboBox get_list_language(ComboBox list)
        {
            ListLanguage = list;
            return ListLanguage;
        }
    }
}
