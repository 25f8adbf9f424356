/*
 * Loads translations and button styles from XML into static dictionaries and serves them by key,
 * stores UI state and the controls passed in, opens or closes the first serial port, and rebuilds
 * the saved order of ids from the file names on disk. Errors in ReadXML, connectToPcom and
 * createSort are shown in a message box instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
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
        /// <summary>
        /// Filled by ReadXML; a later item with the same key overwrites an earlier one.
        /// </summary>
        public static Dictionary<string, string> Tlumaczenia = new Dictionary<string, string>();
        public static Dictionary<string, View> StylePrzyciskow = new Dictionary<string, View>();

        public void ReadXML(string path)
        {
            try
            {
                XmlDocument dokument = new XmlDocument();
                dokument.Load(path);
                // An item with a height attribute is a style and also needs width, padding and a
                // margin of at least four comma-separated numbers, parsed with the current
                // culture; any other item is a translation taken from its inner text. A parse
                // error ends the loop, but items already read stay.
                foreach (XmlElement item in dokument.GetElementsByTagName("item"))
                {
                    if (item.HasAttribute("height"))
                    {
                        View styl = new View();
                        styl.height = Convert.ToDouble(item.GetAttribute("height"));
                        styl.width = Convert.ToDouble(item.GetAttribute("width"));
                        string[] margines = item.GetAttribute("margin").Split(',');
                        for (int i = 0; i < 4; i++)
                        {
                            styl.margin[i] = Convert.ToDouble(margines[i]);
                        }
                        styl.padding = Convert.ToDouble(item.GetAttribute("padding"));
                        StylePrzyciskow[item.GetAttribute("key")] = styl;
                    }
                    else Tlumaczenia[item.GetAttribute("key")] = item.InnerText;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("ReadXML: " + e.Message);
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a key ReadXML did not load; setStyle behaves the same.
        /// </summary>
        public string gettranslate_desc(string klucz)
        {
            return Tlumaczenia[klucz];
        }

        public View setStyle(string klucz)
        {
            return StylePrzyciskow[klucz];
        }

        public void match_license(bool result)
        {
            status_license = result;
        }

        /// <summary>
        /// 210 per product plus 420, but never below the window: 3 products give 1050, raised to
        /// 1080 in a 1080-high window.
        /// </summary>
        public double get_editGrid_height()
        {
            Window okno = Application.Current.MainWindow;
            editGrid_height = countProdukt * 210 + 320 + 100;
            if (editGrid_height < okno.ActualHeight) editGrid_height = okno.ActualHeight;
            return editGrid_height;
        }

        /// <summary>
        /// Widens the grid on screen to 1024: the details grid when inDetails is 1, otherwise the
        /// wrap grid.
        /// </summary>
        public void showGridAfterKonfig()
        {
            if (inDetails == 1)
            {
                SzczegolyGrid.Width = 1024;
            }
            else
            {
                WrapGrid.Width = 1024;
            }
        }

        public void get_formMode(int mode)
        {
            formMode = mode;
        }

        public void set_last_place(int place)
        {
            last_place = place;
        }

        /// <summary>
        /// Deletes only files directly in path; subfolders stay.
        /// </summary>
        public void remove_all_files(string path)
        {
            foreach (string plik in Directory.GetFiles(path))
            {
                File.Delete(plik);
            }
        }

        /// <summary>
        /// Option 0 closes the first port, 1 opens it, others do nothing; OpenPort becomes true
        /// only after Open succeeds.
        /// </summary>
        public void connectToPcom(int option)
        {
            try
            {
                switch (option)
                {
                    case 0:
                        OpenPort = false;
                        if (SerialPortArray[0].IsOpen) SerialPortArray[0].Close();
                        break;
                    case 1:
                        SerialPortArray[0].Open();
                        OpenPort = true;
                        break;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("connectToPcom: " + e.Message);
            }
        }

        /// <summary>
        /// Gives the port name only while the first port is open, otherwise null.
        /// </summary>
        public string get_providersCOM()
        {
            if (SerialPortArray[0].IsOpen) return SerialPortArray[0].PortName;
            return null;
        }

        /// <summary>
        /// Keeps the saved order for ids that still have a file, drops the rest, and appends new
        /// ids in file order: files 3.x, 1.x, 5.x with saved 5, 2, 3 give 5, 3, 1.
        /// </summary>
        public void createSort()
        {
            try
            {
                string[] NazwyPlikow = Plik_Repository.getNameFile(Plik_Repository.paths);
                string[] Zapisane = new Baza.Repository().parsuj(Plik_Repository.readFile(Plik_Repository.pathSort));
                List<string> Id = new List<string>();
                List<string> Sortowanie = new List<string>();
                foreach (string nazwa in NazwyPlikow)
                {
                    // The id is the name before its first dot; a name without a dot makes Remove
                    // throw, which the catch reports.
                    if (nazwa != null) Id.Add(nazwa.Remove(nazwa.IndexOf('.')));
                }
                foreach (string id in Zapisane)
                {
                    if (Id.Contains(id)) Sortowanie.Add(id);
                }
                foreach (string id in Id)
                {
                    if (!Sortowanie.Contains(id)) Sortowanie.Add(id);
                }
                Plik_Repository.saveSortArray(Plik_Repository.pathSort, Sortowanie.ToArray());
            }
            catch (Exception e)
            {
                MessageBox.Show("createSort: " + e.Message);
            }
        }

        /// <summary>
        /// This and the following get_ methods store the passed control in a field and return that
        /// same control.
        /// </summary>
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
