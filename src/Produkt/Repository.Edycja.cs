/*
 * Builds the code-created WPF screens for adding, editing and deleting products. Views are stacked
 * in WrapGrid by top margins. showListProd and ViewProductFound list devices found by the port
 * scan, and dodajZnalezionyProdukt starts adding the chosen one. AlarmParams and RowOption build
 * the edit rows held in ArrayEditProdukt. finishEdit reads those rows back into ArrayParam as
 * "code|value" lines, keeping file codes the form does not show. Navigation handlers clear the
 * grids and move the shared option value to 0 and then to 11. usun_produkt removes a product's
 * file and its sort entry and rebuilds the product list.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Threading;
using System.Windows.Controls.DataVisualization.Charting;
using ESCO4.Produkt;

namespace Program01.Produkt
{
    partial class Repository : GlobalElements
    {
        /// <summary>
        /// Rebuilt from scratch on every finishEdit call.
        /// </summary>
        public static Model ProduktEdit;
        public static ViewEdit Edit;
        /// <summary>
        /// Edit rows in form order. Null entries are skipped both when validating and when writing
        /// ArrayParam.
        /// </summary>
        public static ViewEdit[] ArrayEditProdukt;
        public static int TypProduktu;
        public static int countProdukt;
        /// <summary>
        /// Replaced on each setCombobox call, so it refers only to the most recently built port
        /// list.
        /// </summary>
        public static ComboBox ListCominAlert;

        /**
         * Lista produktow znalezionych przy skanowaniu portu (IdsArray), ktorych nie ma jeszcze na liscie
         */
        public void showListProd()
        {
            // The array is indexed by slave id and index 0 is never set. A value of 0 therefore
            // means "nothing found here", and ViewProductFound skips it.
            ArrayZnalezioneId = new int[IdsArray.Length];
            for (int i = 1; i < IdsArray.Length; i++)
            {
                // Id i is listed when the scan stored i at position i and findById(i) does not
                // return a product with that id. Example: IdsArray[5] == 5 with no product 5 gives
                // ArrayZnalezioneId[5] = 5.
                if (IdsArray[i] == i && findById(i).SlaveIdParam != i)
                {
                    ArrayZnalezioneId[i] = i;
                }
            }
        }

        public void ViewProductFound()
        {
            try
            {
                showListProd();
                WrapGrid.Width = 1024;

                Grid naglowek = new Grid();
                naglowek.Height = 36;
                naglowek.Width = 1024;
                naglowek.Background = new SolidColorBrush(Colors.LightGray);
                naglowek.Margin = new Thickness(0, 0, 0, 0);
                naglowek.VerticalAlignment = VerticalAlignment.Top;
                WrapGrid.Children.Add(naglowek);

                Label tytul = new Label();
                tytul.Content = gettranslate_desc("znalezione_produkty");
                tytul.FontSize = 16;
                tytul.Margin = new Thickness(10, 0, 0, 0);
                tytul.VerticalAlignment = VerticalAlignment.Center;
                naglowek.Children.Add(tytul);

                Button wroc = new Button();
                wroc.Height = 30;
                wroc.Width = 80;
                wroc.Content = gettranslate_desc("btn_wroc");
                wroc.Style = btn_styl;
                wroc.Click += backFromProgress;
                wroc.Margin = new Thickness(0, 0, 10, 0);
                wroc.HorizontalAlignment = HorizontalAlignment.Right;
                naglowek.Children.Add(wroc);

                // Rows start below the 36 px header and step down 60 px each: 36, 96, 156 and so
                // on.
                int margines = 36;
                for (int i = 1; i < ArrayZnalezioneId.Length; i++)
                {
                    if (ArrayZnalezioneId[i] == 0)
                    {
                        continue;
                    }
                    Model znaleziony = new Model();
                    znaleziony.setSlaveIdParam(ArrayZnalezioneId[i]);

                    znaleziony.Contener.Height = 60;
                    znaleziony.Contener.Width = 1024;
                    znaleziony.Contener.Background = new SolidColorBrush(Colors.White);
                    znaleziony.Contener.Margin = new Thickness(0, margines, 0, 0);
                    znaleziony.Contener.VerticalAlignment = VerticalAlignment.Top;
                    WrapGrid.Children.Add(znaleziony.Contener);

                    znaleziony.LabelId.Content = gettranslate_desc("produkt") + " #" + ArrayZnalezioneId[i];
                    znaleziony.LabelId.FontSize = 16;
                    znaleziony.LabelId.Margin = new Thickness(10, 0, 0, 0);
                    znaleziony.LabelId.VerticalAlignment = VerticalAlignment.Center;
                    znaleziony.Contener.Children.Add(znaleziony.LabelId);

                    znaleziony.comboTyp.ItemsSource = get_names_Produkt();
                    znaleziony.comboTyp.DisplayMemberPath = "Nazwa";
                    znaleziony.comboTyp.SelectedValuePath = "Value";
                    znaleziony.comboTyp.SelectedIndex = 0;
                    znaleziony.comboTyp.Height = 30;
                    znaleziony.comboTyp.Width = 250;
                    znaleziony.comboTyp.Margin = new Thickness(0, 0, 170, 0);
                    znaleziony.comboTyp.HorizontalAlignment = HorizontalAlignment.Right;
                    znaleziony.Contener.Children.Add(znaleziony.comboTyp);

                    znaleziony.btndodaj.Height = 30;
                    znaleziony.btndodaj.Width = 150;
                    znaleziony.btndodaj.Content = gettranslate_desc("dodaj_produkt");
                    znaleziony.btndodaj.Style = btn_styl;
                    znaleziony.btndodaj.Click += dodajZnalezionyProdukt;
                    // The button's Tag carries the row's Model in a one-element array, so the
                    // click handler knows which found id was chosen.
                    znaleziony.btndodaj.Tag = new Model[] { znaleziony };
                    znaleziony.btndodaj.Margin = new Thickness(0, 0, 10, 0);
                    znaleziony.btndodaj.HorizontalAlignment = HorizontalAlignment.Right;
                    znaleziony.Contener.Children.Add(znaleziony.btndodaj);

                    margines = margines + 60;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("ViewProductFound: " + e.Message);
            }
        }

        public void dodajZnalezionyProdukt(object sender, RoutedEventArgs e)
        {
            Model[] Tag = (Model[])((Button)sender).Tag;
            // SelectedValue is the Value of a SelectValue item. A type value of 0 does nothing, so
            // no product is added until another type is picked.
            if ((int)Tag[0].comboTyp.SelectedValue == 0) return;
            TypProd = (int)Tag[0].comboTyp.SelectedValue;
            editprod = Tag[0].getSlaveIdParam();

            scrollBody.ScrollToTop();
            Grid progressBarRow = createProgressBar(0);
            showDialog(editprod, 7, gettranslate_desc("dodaj_produkt"), gettranslate_desc("pobieranie_parametrow"), progressBarRow);
            // option is set after the dialog with the progress bar at 0 is shown.
            option = 7;
        }

        public Grid setCombobox(string tytul)
        {
            Grid wybor = new Grid();
            wybor.Height = 40;
            wybor.Width = 400;
            wybor.Margin = new Thickness(20, 80, 0, 0);
            wybor.VerticalAlignment = VerticalAlignment.Top;
            wybor.HorizontalAlignment = HorizontalAlignment.Left;

            Label etykieta = new Label();
            etykieta.Content = tytul;
            etykieta.FontSize = 14;
            etykieta.Width = 150;
            etykieta.HorizontalAlignment = HorizontalAlignment.Left;
            wybor.Children.Add(etykieta);

            ListCominAlert = new ComboBox();
            ListCominAlert.Height = 25;
            ListCominAlert.Width = 150;
            ListCominAlert.Margin = new Thickness(160, 0, 0, 0);
            ListCominAlert.HorizontalAlignment = HorizontalAlignment.Left;
            // Port names are read once, when the combo is built; ports added later do not appear.
            foreach (string port in SerialPort.GetPortNames())
            {
                ListCominAlert.Items.Add(port);
            }
            ListCominAlert.DropDownClosed += ListCominAlert_DropDownClosed;
            wybor.Children.Add(ListCominAlert);

            return wybor;
        }

        public Grid setDescription(string opis)
        {
            Grid opisGrid = new Grid();
            opisGrid.Height = 80;
            opisGrid.Width = 460;
            opisGrid.Margin = new Thickness(20, 50, 0, 0);
            opisGrid.VerticalAlignment = VerticalAlignment.Top;
            opisGrid.HorizontalAlignment = HorizontalAlignment.Left;

            TextBlock tekst = new TextBlock();
            tekst.Text = opis;
            tekst.FontSize = 14;
            tekst.TextWrapping = TextWrapping.Wrap;
            opisGrid.Children.Add(tekst);

            return opisGrid;
        }

        public void closeGrids()
        {
            // Collapsing the lightbox to zero size hides it without removing it. The main
            // scrollbar is shown again for the page below.
            LightBoxBody.Children.Clear();
            LightBoxBody.Height = 0;
            LightBoxBody.Width = 0;
            LightBoxWrap.Height = 0;
            LightBoxWrap.Width = 0;
            scrollBody.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
        }

        /**
         * Przepisuje formularz edycji (ArrayEditProdukt) do ProduktEdit i do ArrayParam (linie kod|wartosc pliku produktu)
         */
        public bool finishEdit(Model produkt)
        {
            bool wynik = true;
            ProduktEdit = new Model();
            ProduktEdit.isOnLine = produkt.isOnLine;
            ProduktEdit.setTypProduktu(produkt.getTypProduktu());
            // Upper bound on the line count: an alarm row writes 6 lines and any other row writes
            // 1. Each file code adds at most one more. The array is trimmed to the lines actually
            // written at the end.
            ArrayParam = new string[ArrayEditProdukt.Length * 6 + CodeArrayParam.Length];

            for (int i = 0; i < ArrayEditProdukt.Length; i++)
            {
                ViewEdit pole = ArrayEditProdukt[i];
                if (pole == null)
                {
                    continue;
                }
                // Every row is checked even after one fails. A false result only changes the
                // return value; ArrayParam is still built from the current form contents.
                bool poprawny = UpdateParamEdit(i, pole.getCode(), wartoscPola(pole), zaznaczenie(pole.AlarmUp), zaznaczenie(pole.AlarmDown),
                    pole.txt_AlarmUp.Text, pole.txt_AlarmDown.Text, pole.txt_AlarmUpH.Text, pole.txt_AlarmDownH.Text, ProduktEdit, pole);
                if (!poprawny)
                {
                    wynik = false;
                }
            }

            int linia = 0;
            foreach (ViewEdit pole in ArrayEditProdukt)
            {
                if (pole == null)
                {
                    continue;
                }
                // Codes 92..99 are the alarm groups from AlarmParams (91 + sensor 1..8). Each
                // writes its six file codes in place of its own code. For sensor 2 (code 93) the
                // lines are 41..46: up-enabled, down-enabled, up limit, down limit, up hysteresis,
                // down hysteresis.
                if (pole.getCode() >= 92 && pole.getCode() <= 99)
                {
                    ArrayParam[linia++] = pole.getAlarmUpOnCode() + "|" + zaznaczenie(pole.AlarmUp);
                    ArrayParam[linia++] = pole.getAlarmDownOnCode() + "|" + zaznaczenie(pole.AlarmDown);
                    ArrayParam[linia++] = pole.getAlarmUpCode() + "|" + pole.txt_AlarmUp.Text;
                    ArrayParam[linia++] = pole.getAlarmDownCode() + "|" + pole.txt_AlarmDown.Text;
                    ArrayParam[linia++] = pole.getAlarmUpHCode() + "|" + pole.txt_AlarmUpH.Text;
                    ArrayParam[linia++] = pole.getAlarmDownHCode() + "|" + pole.txt_AlarmDownH.Text;
                }
                else
                {
                    ArrayParam[linia++] = pole.getCode() + "|" + wartoscPola(pole);
                }
            }

            // kody pliku, ktorych formularz nie pokazuje (np. nazwy czujnikow), zostaja
            for (int i = 0; i < CodeArrayParam.Length; i++)
            {
                // Matching on code + "|" keeps "3" from matching a line that starts "35|". If
                // CodeArrayParam repeats a code, only its first value is kept. ValueArrayParam is
                // read at the same index as the code.
                if (CodeArrayParam[i] != null && !ArrayParam.Any(wpis => wpis != null && wpis.StartsWith(CodeArrayParam[i] + "|")))
                {
                    ArrayParam[linia++] = CodeArrayParam[i] + "|" + ValueArrayParam[i];
                }
            }
            ArrayParam = ArrayParam.Take(linia).ToArray();

            return wynik;
        }

        private string wartoscPola(ViewEdit pole)
        {
            // Code 91 is stored as the AutoReport checkbox state rather than a field value.
            if (pole.getCode() == 91)
            {
                return zaznaczenie(pole.AutoReport);
            }
            // A 0/1 list with a selection wins. If RowOption's param was neither "0" nor "1",
            // nothing is selected and the text box text (the original param) is returned.
            if (pole.SelectParam.Items.Count > 0 && pole.SelectParam.SelectedItem != null)
            {
                return pole.SelectParam.SelectedItem.ToString();
            }
            return pole.txt_Nastawa.Text;
        }

        private string zaznaczenie(CheckBox pole)
        {
            // An unchecked or indeterminate (null) box gives "0".
            return pole.IsChecked == true ? "1" : "0";
        }

        private string wartoscParametru(string[] wartosci, int kod)
        {
            // wartosci must be parallel to CodeArrayParam. A code missing from the file reads as
            // "0", which leaves alarm boxes unchecked.
            int index = Array.IndexOf(CodeArrayParam, kod.ToString());
            if (index < 0)
            {
                return "0";
            }
            return wartosci[index];
        }

        public void confirmParams(int margin, int widok)
        {
            viewEdit = new ViewEdit();
            viewEdit.Contener.Height = 100;
            viewEdit.Contener.Width = 1024;
            viewEdit.Contener.Background = new SolidColorBrush(Colors.White);
            // Both buttons on the right are right-anchored. Confirm sits 20 px from the edge, and
            // back at 200 px ends 30 px to its left, since confirm takes 150 + 20 px.
            viewEdit.Contener.Margin = new Thickness(0, margin + 41, 0, 0);
            viewEdit.Contener.VerticalAlignment = VerticalAlignment.Top;
            WrapGrid.Children.Add(viewEdit.Contener);

            viewEdit.btn_usun.Name = "btn__Usun";
            viewEdit.btn_usun.Height = 35;
            viewEdit.btn_usun.Width = 150;
            viewEdit.btn_usun.Content = gettranslate_desc("usun_produkt");
            viewEdit.btn_usun.Click += pytanieUsunProdukt;
            viewEdit.btn_usun.Margin = new Thickness(20, 30, 0, 0);
            viewEdit.btn_usun.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.btn_usun.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.btn_usun.Style = btn_styl;
            viewEdit.Contener.Children.Add(viewEdit.btn_usun);

            viewEdit.BtnAnuluj.Name = "btn__Wroc";
            viewEdit.BtnAnuluj.Height = 35;
            viewEdit.BtnAnuluj.Width = 150;
            viewEdit.BtnAnuluj.Content = gettranslate_desc("btn_wroc");
            viewEdit.BtnAnuluj.Click += backFromProgressEdit;
            viewEdit.BtnAnuluj.Margin = new Thickness(0, 30, 200, 0);
            viewEdit.BtnAnuluj.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.BtnAnuluj.HorizontalAlignment = HorizontalAlignment.Right;
            viewEdit.BtnAnuluj.Style = btn_styl;
            viewEdit.Contener.Children.Add(viewEdit.BtnAnuluj);

            viewEdit.BtnZatwiedz.Name = "btn__Zatwierdz";
            viewEdit.BtnZatwiedz.Height = 35;
            viewEdit.BtnZatwiedz.Width = 150;
            viewEdit.BtnZatwiedz.Content = gettranslate_desc("btn_zatwierdz");
            viewEdit.BtnZatwiedz.Click += zatwierdzUstawienia;
            viewEdit.BtnZatwiedz.Margin = new Thickness(0, 30, 20, 0);
            viewEdit.BtnZatwiedz.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.BtnZatwiedz.HorizontalAlignment = HorizontalAlignment.Right;
            viewEdit.BtnZatwiedz.Style = btn_styl;
            viewEdit.Contener.Children.Add(viewEdit.BtnZatwiedz);
        }

        public void showTopAlarms(int margin, string nazwa, int czujnik)
        {
            Grid naglowek = new Grid();
            naglowek.Height = 36;
            naglowek.Width = 1024;
            naglowek.Background = new SolidColorBrush(Colors.LightGray);
            naglowek.Margin = new Thickness(0, margin, 0, 0);
            naglowek.VerticalAlignment = VerticalAlignment.Top;
            WrapGrid.Children.Add(naglowek);

            Label tytul = new Label();
            tytul.Content = gettranslate_desc("sensor_nr") + czujnik + ": " + nazwa;
            tytul.FontSize = 16;
            tytul.Margin = new Thickness(10, 0, 0, 0);
            tytul.VerticalAlignment = VerticalAlignment.Center;
            naglowek.Children.Add(tytul);
        }

        /**
         * Grupa alarmow czujnika: kody pliku 35 + (czujnik - 1) * 6 .. +5 (zal. gorny, zal. dolny, gorny, dolny, histereza gornego, histereza dolnego)
         */
        public ViewEdit AlarmParams(int margin, string[] wartosci, int czujnik)
        {
            // Each sensor owns six consecutive file codes: sensor 1 uses 35..40, sensor 3 uses
            // 47..52.
            int kod = 35 + (czujnik - 1) * 6;

            // The viewEdit field is overwritten on every call, so callers must keep the returned
            // row, for example in ArrayEditProdukt.
            viewEdit = new ViewEdit();
            // This is the code finishEdit looks for (92..99) to write the six alarm lines instead
            // of a single value.
            viewEdit.setCode(91 + czujnik);
            viewEdit.setAlarmUpOnCode(kod);
            viewEdit.setAlarmDownOnCode(kod + 1);
            viewEdit.setAlarmUpCode(kod + 2);
            viewEdit.setAlarmDownCode(kod + 3);
            viewEdit.setAlarmUpHCode(kod + 4);
            viewEdit.setAlarmDownHCode(kod + 5);

            viewEdit.Contener.Height = 100;
            viewEdit.Contener.Width = 1024;
            viewEdit.Contener.Background = new SolidColorBrush(Colors.White);
            viewEdit.Contener.Margin = new Thickness(0, margin + 36, 0, 0);
            viewEdit.Contener.VerticalAlignment = VerticalAlignment.Top;
            WrapGrid.Children.Add(viewEdit.Contener);

            viewEdit.AlarmUp.Content = gettranslate_desc("alarm_gorny");
            viewEdit.AlarmUp.FontSize = 14;
            viewEdit.AlarmUp.IsChecked = wartoscParametru(wartosci, kod) == "1";
            viewEdit.AlarmUp.Click += checkAlarmUp;
            // The Click handlers get the row through this one-element Tag array.
            viewEdit.AlarmUp.Tag = new ViewEdit[] { viewEdit };
            viewEdit.AlarmUp.Margin = new Thickness(20, 20, 0, 0);
            viewEdit.AlarmUp.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.AlarmUp.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.AlarmUp);

            viewEdit.txt_AlarmUp.Height = 25;
            viewEdit.txt_AlarmUp.Width = 70;
            viewEdit.txt_AlarmUp.Text = wartoscParametru(wartosci, kod + 2);
            // The limit and hysteresis boxes start enabled only when their alarm box is checked.
            viewEdit.txt_AlarmUp.IsEnabled = viewEdit.AlarmUp.IsChecked == true;
            viewEdit.txt_AlarmUp.Margin = new Thickness(200, 15, 0, 0);
            viewEdit.txt_AlarmUp.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.txt_AlarmUp.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.txt_AlarmUp);

            viewEdit.lblAlarmUp.Content = gettranslate_desc("histereza");
            viewEdit.lblAlarmUp.FontSize = 14;
            viewEdit.lblAlarmUp.Margin = new Thickness(300, 15, 0, 0);
            viewEdit.lblAlarmUp.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.lblAlarmUp.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.lblAlarmUp);

            viewEdit.txt_AlarmUpH.Height = 25;
            viewEdit.txt_AlarmUpH.Width = 70;
            viewEdit.txt_AlarmUpH.Text = wartoscParametru(wartosci, kod + 4);
            viewEdit.txt_AlarmUpH.IsEnabled = viewEdit.AlarmUp.IsChecked == true;
            viewEdit.txt_AlarmUpH.Margin = new Thickness(420, 15, 0, 0);
            viewEdit.txt_AlarmUpH.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.txt_AlarmUpH.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.txt_AlarmUpH);

            viewEdit.AlarmDown.Content = gettranslate_desc("alarm_dolny");
            viewEdit.AlarmDown.FontSize = 14;
            viewEdit.AlarmDown.IsChecked = wartoscParametru(wartosci, kod + 1) == "1";
            viewEdit.AlarmDown.Click += checkAlarmDown;
            viewEdit.AlarmDown.Tag = new ViewEdit[] { viewEdit };
            viewEdit.AlarmDown.Margin = new Thickness(20, 60, 0, 0);
            viewEdit.AlarmDown.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.AlarmDown.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.AlarmDown);

            viewEdit.txt_AlarmDown.Height = 25;
            viewEdit.txt_AlarmDown.Width = 70;
            viewEdit.txt_AlarmDown.Text = wartoscParametru(wartosci, kod + 3);
            viewEdit.txt_AlarmDown.IsEnabled = viewEdit.AlarmDown.IsChecked == true;
            viewEdit.txt_AlarmDown.Margin = new Thickness(200, 55, 0, 0);
            viewEdit.txt_AlarmDown.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.txt_AlarmDown.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.txt_AlarmDown);

            viewEdit.lblAlarmDown.Content = gettranslate_desc("histereza");
            viewEdit.lblAlarmDown.FontSize = 14;
            viewEdit.lblAlarmDown.Margin = new Thickness(300, 55, 0, 0);
            viewEdit.lblAlarmDown.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.lblAlarmDown.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.lblAlarmDown);

            viewEdit.txt_AlarmDownH.Height = 25;
            viewEdit.txt_AlarmDownH.Width = 70;
            viewEdit.txt_AlarmDownH.Text = wartoscParametru(wartosci, kod + 5);
            viewEdit.txt_AlarmDownH.IsEnabled = viewEdit.AlarmDown.IsChecked == true;
            viewEdit.txt_AlarmDownH.Margin = new Thickness(420, 55, 0, 0);
            viewEdit.txt_AlarmDownH.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.txt_AlarmDownH.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.txt_AlarmDownH);

            return viewEdit;
        }

        /**
         * Pole wartosci wiersza edycji wg rodzaju z szablonu Produkty/Typ/<typ>.csv:
         * 2 - lista wyboru 0/1; pozostale - pole tekstowe; ptr to kod parametru (4. pole szablonu), nie lista wartosci
         */
        public ViewEdit RowOption(int rodzaj, string ptr, int uid, string param, string name, ViewEdit viewEdit, string[] szablon)
        {
            // The text is always set, even for the 0/1 list, so wartoscPola can fall back to it
            // when nothing is selected.
            viewEdit.txt_Nastawa.Text = param;
            switch (rodzaj)
            {
                case 2:
                    viewEdit.SelectParam.Items.Add("0");
                    viewEdit.SelectParam.Items.Add("1");
                    // Selects only when param is exactly "0" or "1"; any other text leaves
                    // SelectedItem null.
                    viewEdit.SelectParam.SelectedItem = param;
                    viewEdit.SelectParam.Height = 30;
                    viewEdit.SelectParam.Width = 90;
                    viewEdit.SelectParam.Margin = new Thickness(730, 0, 0, 0);
                    viewEdit.SelectParam.VerticalAlignment = VerticalAlignment.Center;
                    viewEdit.SelectParam.HorizontalAlignment = HorizontalAlignment.Left;
                    viewEdit.Contener.Children.Add(viewEdit.SelectParam);
                    break;
                default:
                    viewEdit.txt_Nastawa.Height = 30;
                    viewEdit.txt_Nastawa.Width = 90;
                    viewEdit.txt_Nastawa.Margin = new Thickness(730, 0, 0, 0);
                    viewEdit.txt_Nastawa.VerticalAlignment = VerticalAlignment.Center;
                    viewEdit.txt_Nastawa.HorizontalAlignment = HorizontalAlignment.Left;
                    viewEdit.txt_Nastawa.VerticalContentAlignment = VerticalAlignment.Center;
                    viewEdit.Contener.Children.Add(viewEdit.txt_Nastawa);
                    // Only the text-box path gets ValidationTimeFormat; the 0/1 list is not
                    // validated.
                    ValidationTimeFormat(viewEdit);
                    break;
            }
            return viewEdit;
        }

        public void showTopTitle(string nazwa)
        {
            Uri wrocUri = new Uri("images/btn_Wroc_ListEdit.png", UriKind.Relative);
            // The image is loaded from application resources by a relative URI when the title bar
            // is built.
            StreamResourceInfo wrocInfo = Application.GetResourceStream(wrocUri);
            ImageBrush wrocObraz = new ImageBrush();
            wrocObraz.ImageSource = BitmapFrame.Create(wrocInfo.Stream);

            Grid tytul = new Grid();
            tytul.Height = 36;
            tytul.Width = 1024;
            tytul.Background = new SolidColorBrush(Colors.LightGray);
            tytul.Margin = new Thickness(0, 0, 0, 0);
            tytul.VerticalAlignment = VerticalAlignment.Top;
            WrapGrid.Children.Add(tytul);

            Label lblNazwa = new Label();
            lblNazwa.Content = nazwa;
            lblNazwa.FontSize = 18;
            lblNazwa.Margin = new Thickness(10, 0, 0, 0);
            lblNazwa.VerticalAlignment = VerticalAlignment.Center;
            tytul.Children.Add(lblNazwa);

            Button wroc = new Button();
            wroc.Height = 30;
            wroc.Width = 80;
            wroc.Content = gettranslate_desc("btn_wroc");
            wroc.Background = wrocObraz;
            wroc.BorderThickness = new Thickness(0);
            wroc.Style = btn_styl;
            wroc.Click += backFromProgressEdit;
            wroc.Margin = new Thickness(0, 0, 10, 0);
            wroc.HorizontalAlignment = HorizontalAlignment.Right;
            tytul.Children.Add(wroc);
        }

        public void showFooter(int margin)
        {
            Grid stopka = new Grid();
            stopka.Height = 40;
            stopka.Width = 1024;
            stopka.Background = new SolidColorBrush(Colors.LightGray);
            stopka.Margin = new Thickness(0, margin, 0, 0);
            stopka.VerticalAlignment = VerticalAlignment.Top;
            WrapGrid.Children.Add(stopka);

            Label wersja = new Label();
            wersja.Content = "Telvovel " + version;
            wersja.FontSize = 12;
            wersja.HorizontalAlignment = HorizontalAlignment.Center;
            wersja.VerticalAlignment = VerticalAlignment.Center;
            stopka.Children.Add(wersja);
        }

        /// <summary>
        /// Unlike backFromProgressEdit, this restores WrapGrid's width and does not scroll to the
        /// top.
        /// </summary>
        public void backFromProgress(object sender, RoutedEventArgs e)
        {
            option = 0;
            closeGrids();
            WrapGrid.Width = 1024;
            WrapGrid.Children.Clear();
            option = 11;
        }

        public void backFromProgressEdit(object sender, RoutedEventArgs e)
        {
            option = 0;
            closeGrids();
            WrapGrid.Children.Clear();
            scrollBody.ScrollToTop();
            option = 11;
        }

        public void pytanieUsunProdukt(object sender, RoutedEventArgs e)
        {
            scrollBody.ScrollToTop();
            Grid opis = setDescription(gettranslate_desc("usun_produkt_pytanie"));
            showDialog(editprod, 15, gettranslate_desc("usun_produkt"), gettranslate_desc("usun_produkt"), opis);
        }

        public void usun_produkt(object sender, RoutedEventArgs e)
        {
            try
            {
                // The product's file name is its slave id plus ".csv" under Plik_Repository.paths.
                Plik_Repository.usunPlik(Plik_Repository.paths + editprod + ".csv");

                string[] sortowanie = Baza_Repository.parsuj(Plik_Repository.readFile(Plik_Repository.pathSort));
                // Removes every sort entry equal to the id as text.
                string[] pozostale = sortowanie.Where(pozycja => pozycja != editprod.ToString()).ToArray();
                Plik_Repository.saveSortArray(Plik_Repository.pathSort, pozostale);
                // With no products left, a new instance of the application's executable is started
                // and this one is shut down. The list is not rebuilt in that case.
                if (pozostale.Length == 0)
                {
                    System.Diagnostics.Process.Start(Application.ResourceAssembly.Location);
                    Application.Current.Shutdown();
                    return;
                }
                SortArray = pozostale;

                // The products are read before clearArray, and that snapshot is used to re-create
                // every product except the deleted one.
                Model[] produkty = findAll();
                clearArray();
                foreach (Model produkt in produkty)
                {
                    if (produkt.SlaveIdParam != editprod)
                    {
                        create(produkt);
                    }
                }

                option = 0;
                closeGrids();
                WrapGrid.Children.Clear();
                scrollBody.ScrollToTop();
                option = 11;
            }
            catch (Exception ex)
            {
                MessageBox.Show("usun_produkt: " + ex.Message);
            }
        }

        /// <summary>
        /// Closes only the lightbox; WrapGrid keeps its contents and option is left unchanged.
        /// </summary>
        public void wroc_do_topEdit(object sender, RoutedEventArgs e)
        {
            closeGrids();
            scrollBody.ScrollToTop();
        }

        public void anulujSkanowanie(object sender, RoutedEventArgs e)
        {
            option = 0;
        }

        public void wrocDoView(object sender, RoutedEventArgs e)
        {
            option = 0;
            WrapGrid.Width = 1024;
            WrapGrid.Children.Clear();
            option = 11;
        }

        public void setOnAutoRaport(object sender, RoutedEventArgs e)
        {
            // Like the alarm checkboxes, the button's Tag holds its row in a one-element array.
            // The hidden AutoReport box is what wartoscPola saves for code 91, and the two
            // backgrounds only show the state.
            ViewEdit[] Tag = (ViewEdit[])((Button)sender).Tag;
            Tag[0].AutoReport.IsChecked = true;
            Tag[0].Rodzaj1.Background = Brushes.White;
            Tag[0].Rodzaj2.Background = Brushes.GreenYellow;
        }

        public void setOffAutoRaport(object sender, RoutedEventArgs e)
        {
            ViewEdit[] Tag = (ViewEdit[])((Button)sender).Tag;
            Tag[0].AutoReport.IsChecked = false;
            Tag[0].Rodzaj1.Background = Brushes.Red;
            Tag[0].Rodzaj2.Background = Brushes.White;
        }
    }
}
