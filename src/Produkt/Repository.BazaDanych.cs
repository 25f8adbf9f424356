/*
 * Stores temperature readings and messages in the SQL CE database Emko.sdf under the product
 * folder, builds minute-by-minute report rows, and drives the configuration overlay and the
 * message rows shown for each product in the main window. Each database method opens its own
 * connection from Plik_Repository.pathProdukt. Reports start from getTimeArray, which makes one
 * key per minute; those keys are matched against records through getTimeFromList/getValueFromList
 * or searchInList. The static UI fields are shared by all instances and must be handed in
 * (getConfGrid, get_lblLicencja and similar) before konfiguruj touches them. For status rows,
 * getStatusFromdb reads the newest messages, clears both slots, then fills them through
 * createStatusRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Controls;
using System.Windows;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.IO;

namespace Program01.Produkt
{
    partial class Repository : Program01.GlobalElements
    {
        /**
         * @Plik_Repository - Repozytorium klasy plikow
         */
        Plik.Repository Plik_Repository = new Plik.Repository();
        DateTime dt;

        /**
         * @WrapGrid - Grid otwartego menu okna otwierającego się, gdy użytkownik kliknie w lewą górną ikonę
         */
        public static Grid WrapGrid;

        /**
         * @LightBoxWrap - Zaciemnienie tła okna głównego
         */
        public static Grid LightBoxWrap;

        /**
         * @start - Data początkowa strony alarmy, wykresy i raporty
         */
        DateTime start;

        /**
         * @ConfGrid - Grid okna konfiguracji
         */
        public static Grid ConfGrid;

        /**
         * @Label_com - Label_com w łączu gridu konfiguracji
         */
        public static Label Label_com;

        /**
         * @lbl_language - Label_language w łączu gridu konfiguracji
         */
        public static Label lbl_language;

        /**
         * @lbl_email - Label_email w łączu gridu konfiguracji
         */
        public static Label lbl_email;

        /**
         * @txtEmail - TextBox w łączu gridu konfiguracji
         */
        public static TextBox txtEmail;

        /**
         * @ListCom - ComboBox wyboru COM w portu w gridzie konfiguracji
         */
        public static ComboBox ListCom;

        /**
         * @ListLanguage- ComboBox wyboru języka w gridzie konfiguracji
         */
        public static ComboBox ListLanguage;

        /**
         * @lbl_License - Informacja o licencji w gridzie konfiguracji
         */
        public static Label lbl_License;

        /**
         * @btn_zmien_licencje
         */
        public static Button btn_zmien_licencje;

        /**
         * @option - zmienna pomocnicza konfiguracji ustawień
         * 
         */
        public static int option = 0;

        /**
         * @Wiadomosci_Repository - Repozytorium w klasie Wiadomości
         */
        public static Wiadomosci.Repository Wiadomosci_Repository;

        /**
         * saveToDbEmko - funckja zapisu pomiarów temperatury do bazy danych 
         * 
         * 
         */
        public void saveToDbEmko(Model produkt, int alarm)
        {
            // Channel 1 is handled apart from the array below because it goes into the @Temp
            // parameter, not into a numbered @Temp_n parameter.
            float WartoscTemp;
            // When getSepEnabParam() returns 1, the raw reading is scaled down by a factor of ten
            // before it is stored; channels 2–8 get the same scaling in the loop below.
            if (produkt.getSepEnabParam() == 1) WartoscTemp = produkt.getTempValue_1() / 10;
            else WartoscTemp = produkt.getTempValue_1();

            // The connection is declared outside the try block so the same variable can be used
            // for the whole insert.
            SqlCeConnection connection = null;
            string sqlString = null;
            try
            {
                connection = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf");
                connection.Open();
                // One row holds up to eight channels plus the time of the reading, the slave id
                // and the alarm flag passed in by the caller.
                sqlString = "INSERT INTO Parametry (Temp, Temp_2, Temp_3, Temp_4, Temp_5, Temp_6, Temp_7, Temp_8, Data, IdProd, Alarm) VALUES (@Temp, @Temp_2, @Temp_3, @Temp_4, @Temp_5, @Temp_6, @Temp_7, @Temp_8, @Data, @IdProd, @Alarm)";
                SqlCeCommand command = new SqlCeCommand(sqlString, connection);
                command.Parameters.Add("@Temp", SqlDbType.Float).Value = WartoscTemp;
                // The two leading zeros are padding so that index n lines up with channel n and
                // parameter @Temp_n; slots 0 and 1 are never read.
                float[] WartosciTemp = { 0, 0, produkt.getTempValue_2(), produkt.getTempValue_3(), produkt.getTempValue_4(), produkt.getTempValue_5(), produkt.getTempValue_6(), produkt.getTempValue_7(), produkt.getTempValue_8() };
                for (int n = 2; n <= 8; n++)
                {
                    if (produkt.getSepEnabParam() == 1) WartosciTemp[n] = WartosciTemp[n] / 10;
                    // Only channels up to produkt.Widok get a value; the rest are written as NULL.
                    // With Widok = 4, Temp_2..Temp_4 are filled and Temp_5..Temp_8 are NULL.
                    command.Parameters.Add("@Temp_" + n, SqlDbType.Float).Value = n <= produkt.Widok ? (object)WartosciTemp[n] : DBNull.Value;
                }
                // The time comes from the local clock at the moment of the insert, not from the
                // device.
                command.Parameters.Add("@Data", SqlDbType.DateTime, 20).Value = DateTime.Now;
                command.Parameters.Add("@IdProd", SqlDbType.Int).Value = produkt.getSlaveIdParam();
                command.Parameters.Add("@Alarm", SqlDbType.Int).Value = alarm;
                command.ExecuteNonQuery();
                connection.Close();
            }
            catch (Exception e)
            {
                // Errors do not reach the caller: the message goes to the console and to a message
                // box, and the method returns normally.
                Console.WriteLine(e.Message);
                MessageBox.Show("saveToDbEmko: " + e.Message);
            }
        }

        /**
         * saveAlarmToDb -  funkcja dodaje wiadomość do bazy danych 
         *
         * @param - Id produktu (wagi, multimetra, pirometru) do którego jest przypisana wiadomość
         * @param - data wiadomości
         * @param -  treść wiadomości
         * @param -  ikona wiadomości 1 - zielona wiadomość, 2 - pomarańczowa wiadomość, 3 - czerowna wiadomość
         * @RaportPDF - dodatkowa adnotacja w przypadu, gdy raport jest utworzony
         * */
        public void saveAlarmToDb(int idProduktu, DateTime data, string tresc, int ikona, string RaportPDF)
        {
            SqlCeConnection connection = null;
            try
            {
                connection = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf");
                connection.Open();
                SqlCeCommand command = new SqlCeCommand("INSERT INTO Wiadomosci (IDProduktu, Data, Tresc, Ikona, NrUruchomienia, Filepdf) "
                 + "VALUES (@IdProduktu, @Data, @Tresc, @Ikona, @NrUruchomienia, @Filepdf)", connection);
                // The current run number IloscUruchomien is stored with every message;
                // getStatusFromdb later filters on it to show only messages from this run.
                command.Parameters.AddWithValue("@IdProduktu", idProduktu);
                command.Parameters.Add("@Data", SqlDbType.DateTime).Value = data;
                // A null text or PDF name is stored as an empty string, so both columns always get
                // a non-null value.
                command.Parameters.AddWithValue("@Tresc", (object)tresc ?? "");
                command.Parameters.AddWithValue("@Ikona", ikona);
                command.Parameters.AddWithValue("@NrUruchomienia", IloscUruchomien);
                command.Parameters.AddWithValue("@Filepdf", (object)RaportPDF ?? "");
                command.ExecuteNonQuery();
                connection.Close();
            }
            finally
            {
                connection.Close();
            }
        }

        /**
         * listParamsReport - wypisanie parametrów do strony raportu
         * */
        public List<KeyValuePair<string, string>> listParamsReport(DateTime start, DateTime end, List<KeyValuePair<string, string>> list, int option)
        {
            List<KeyValuePair<string, string>> results = new List<KeyValuePair<string, string>>();

            Console.WriteLine("budowanie listy alarmów");
            string[] arrayTime = getTimeArray(start, end);
            // The keys and values are copied into two parallel arrays, so index number in listTime
            // points to the matching value in listValue.
            string[] listTime = getTimeFromList(list);
            string[] listValue = getValueFromList(list);
            int number, number2;
            switch (option)
            {
                case 1:
                    for (int i = 0; i < arrayTime.Length; i++)
                    {
                        // Array.IndexOf returns the first match, so when several records fall in
                        // the same minute, only the first one is shown. Keys must be in the
                        // "yyyy-MM-dd HH:mm" format made by getTimeArray, or nothing matches.
                        number = Array.IndexOf(listTime, arrayTime[i]);
                        if (number != -1)
                        {
                            results.Add(new KeyValuePair<string, string>(arrayTime[i], listValue[number].ToString() + " °C"));
                        }
                        else results.Add(new KeyValuePair<string, string>(arrayTime[i], "ern"));
                    }
                    break;
                case 2:
                    // Errors in option 2 are only written to the console; rows added before the
                    // error stay in the returned list.
                    try
                    {
                        Console.WriteLine("list " + list.Count + " arraytime " + arrayTime.Length);
                        for (int i = 0; i < arrayTime.Length; i++)
                        {
                            number2 = Array.IndexOf(listTime, arrayTime[i]);
                            if (number2 != -1)
                            {
                                results.Add(new KeyValuePair<string, string>(arrayTime[i], "  *"));
                            }
                            else results.Add(new KeyValuePair<string, string>(arrayTime[i], " "));
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                    break;
            }
            return results;
        }



        /**
         * listParams - listowanie pomiarów temperatur wraz z ich czasem na stronie raportu
         * 
         * Parametry funkcji to:
         * @start - data początkowa raportu
         * @end - data końcowa raportu
         * @list - lista parametrów z wszystkich obiektów
         * 
         * @results - wyniki
         */
        public List<ReportValue> listParams(DateTime start, DateTime end, List<ReportValue> list)
        {
            List<ReportValue> results = new List<ReportValue>();
            string[] arrayTime = getTimeArray(start, end);
            string[] myList = null;
            for (int i = 0; i < arrayTime.Length; i++)
            {
                // searchInList returns four nulls when no record has this minute, so a null first
                // element means "no data" and selects the "ern" row.
                myList = searchInList(list, arrayTime[i]);
                if (myList[0] != null)
                {
                    results.Add(new ReportValue
                    {
                        data = arrayTime[i],
                        Temp_1 = decimal.Round(Convert.ToDecimal(myList[0]), 1).ToString(),
                        Temp_2 = String.Format("{0:N1}", myList[1]),
                        Temp_3 = myList[2],
                        Temp_4 = myList[3]
                    });
                }
                else
                {
                    results.Add(new ReportValue
                    {
                        data = arrayTime[i],
                        Temp_1 = "ern",
                        Temp_2 = "ern",
                        Temp_3 = "ern",
                        Temp_4 = "ern"
                    });
                }
            }

            return results;
        }

        /**
         * getTime - pobranie godziny z listy
         */
        public string[] getTime(List<ReportValue> list)
        {
            string[] arrayTime = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                arrayTime[i] = list[i].data;
            }
            return arrayTime;
        }

        /**
         * searchInList - wyszukiwanie w liście wszystkich wybranych parametrów
         * 
         */
        public string[] searchInList(List<ReportValue> list, string data)
        {
            string[] results = new string[4];
            var query = from kolekcja in list
                                        where kolekcja.data == data
                                        select kolekcja;
            // If several records share the same minute, each pass overwrites the array, so the
            // last match wins.
            foreach (var temperaturze in query)
            {
                if (temperaturze.Temp_1 == "") results[0] = "ern";
                else results[0] = String.Format("{0:N1}", temperaturze.Temp_1);
                if (temperaturze.Temp_2 == "") results[1] = "ern";
                else results[1] = String.Format("{0:N1}", temperaturze.Temp_2);
                if (temperaturze.Temp_3 == "") results[2] = "ern";
                else results[2] = String.Format("{0:N1}", temperaturze.Temp_3);
                if (temperaturze.Temp_4 == "") results[3] = "ern";
                else results[3] = String.Format("{0:N1}", temperaturze.Temp_4);
            }
            return results;
        }

        /**
         * getTimeArray - funkcja, która zwraca czas (tablica string) 
         * 
         * @start - data początkowa
         * @end - daty końcowa
         */
        public string[] getTimeArray(DateTime start, DateTime end)
        {
            long arrayLenght = UnixTimeNowMinutes(end, start);
            Console.WriteLine("IloscMinut unixtime - getTimeArray " + arrayLenght);
            string[] arrayTime = new string[arrayLenght];


            for (int i = 0; i < arrayTime.Length; i++)
            {
                // The key is taken from start plus one minute before start itself moves forward,
                // so each key is one minute past the value start had at the beginning of the pass.
                arrayTime[i] = start.AddMinutes(1).ToString("yyyy-MM-dd HH:mm");
                // start is a by-value parameter, so moving it forward here does not change the
                // caller's variable.
                start = start.AddMinutes(1);
            }
            Console.WriteLine("arrayTime unixtime " + arrayTime.Length);
            return arrayTime;
        }

        /**
         * getTimeFromList - pobranie godziny z list z bazy danych
         */
        public string[] getTimeFromList(List<KeyValuePair<string, string>> list)
        {
            string[] arrayTime = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                arrayTime[i] = list[i].Key;
            }
            return arrayTime;
        }

        /**
         * getValueFromList - pobranie wartości z list z bazy danych
         */
        public string[] getValueFromList(List<KeyValuePair<string, string>> list)
        {
            string[] arrayTime = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                arrayTime[i] = list[i].Value;
            }
            return arrayTime;
        }


        /**
         * clearArrayString - czyszczenie tablicy string
         * 
         * string[] array - tablica, która zostanie wyczyszczona
         */
        public void clearArrayString(string[] array)
        {
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = null;
            }
        }

        /**
         * checkUnitTemp - funkcja, która sprawdza jednostkę temperatury termometru i informuje o użyciu Fahrenheitów
         *
         * @produkt - wybrany produkt
         * 
         * */
        public void checkUnitTemp(Model produkt)
        {
            // Acts only on a product whose getSelectParam() is 1 that has not yet been flagged;
            // setting UnitTemp to 1 means the status, the cleared gauge and the message happen
            // once, not on every call.
            if (produkt.getSelectParam() == 1)
            {
                if (produkt.UnitTemp == 0)
                {
                    produkt.statusProduktu = gettranslate_desc("temp_F");
                    produkt.PieChart.Value = 0;
                    produkt.TempLabel.Content = "   -   ";
                    // The message is added with icon 1 and is tied to this product's slave id.
                    Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("unit_F"), 1, produkt.SlaveIdParam, "");
                    produkt.UnitTemp = 1;
                }
            }
        }

        /**
         * get_lblLicencja -pobranie licencji
         * 
         */
        public Label get_lblLicencja(Label lab){
            // Stores the label in the shared static field so later code can reach it; the same
            // label is returned for chaining.
            lbl_License = lab;
            return lbl_License;
        }

        /**
         * konfiguruj - funkcja, która pokazuje elementy okna konfiguracji
         * 
         * opt - widoczność elementów (0 - widoczne, 1 - ukryte)
         */
        public void konfiguruj(int opt)
        {
            // The shared static grids and controls must already be assigned; the overlay is sized
            // to the main window's current actual size, so it does not follow later resizes.
            Window win = Application.Current.MainWindow;
            ConfGrid.Height = 400;
            LightBoxWrap.Width = win.ActualWidth;
            LightBoxWrap.Height = win.ActualHeight;
            LightBoxWrap.Opacity = 0.5;
            // Setting the width to 0 collapses the menu grid opened from the top-left icon while
            // the configuration window is shown.
            WrapGrid.Width = 0;
            switch (opt)
            {

                // Any opt other than 0 or 1 only sets the layout and the overlay and leaves
                // visibility as it was.
                case 0:
                    lbl_email.Visibility = Visibility.Visible;
                    lbl_language.Visibility = Visibility.Visible;
                    ListCom.Visibility = Visibility.Visible;
                    txtEmail.Visibility = Visibility.Visible;
                    Label_com.Visibility = Visibility.Visible;
                    ListLanguage.Visibility = Visibility.Visible;
                    btn_zmien_licencje.Visibility = Visibility.Visible;
                    break;
                case 1:
                    // Hidden, not Collapsed, so the controls keep their layout space and the
                    // dialog does not reflow.
                    lbl_email.Visibility = Visibility.Hidden;
                    lbl_language.Visibility = Visibility.Hidden;
                    ListCom.Visibility = Visibility.Hidden;
                    txtEmail.Visibility = Visibility.Hidden;
                    Label_com.Visibility = Visibility.Hidden;
                    ListLanguage.Visibility = Visibility.Hidden;
                    btn_zmien_licencje.Visibility = Visibility.Hidden;
                    break;
            }
        }

        /**
         *  getConfGrid - pobranie gridu konfiguracji
         * @conf - Grid jako parametr
         * 
         * return - zwraca ConfGrid;
         * */
        public Grid getConfGrid(Grid conf)
        {
            // Stores the configuration grid in the shared static field that konfiguruj resizes; it
            // must be called before konfiguruj.
            ConfGrid = conf;
            return ConfGrid;
        }



        /**
         * getStatusFromdb - pobranie statusu z bazy danych
         * @produkt - wybrany produkt
         * @opcja - wybrany Index z listy produktów
         * 
         */
        public void getStatusFromdb(Model produkt, int opcja)
        {
            SqlCeConnection connection = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf");
            connection.Open();
            // Takes at most the three newest messages (highest IDAlarmu) from the current run, for
            // this product or with product id 0, which is shown for every product.
            SqlCeCommand cmd = new SqlCeCommand("SELECT TOP 3 Data, Tresc, Ikona, IDAlarmu FROM Wiadomosci WHERE (NrUruchomienia = " + GlobalElements.IloscUruchomien + ") AND (IdProduktu = " + produkt.SlaveIdParam + " OR IdProduktu = 0) ORDER BY IDAlarmu DESC", connection);
            SqlCeDataAdapter dataAdapter = new SqlCeDataAdapter(cmd);
            DataTable dt = new DataTable("Wiadomosci");
            dataAdapter.Fill(dt);
            connection.Close();
            int x = 0;
            int y = 0;
            clearStatusRow(produkt);
            // Nothing is shown when only one row or no row comes back; the slots stay cleared.
            if (dt.Rows.Count > 1)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Column 2 is Ikona; rows whose icon equals opcja are skipped. y counts only
                    // the rows that are shown, so the next shown row takes the next free slot.
                    // With icons 2, 1, 3 and opcja 1, slot 0 gets the icon-2 message and slot 1
                    // gets the icon-3 message.
                    if (x == 0 && opcja != (int)row[2])
                    {
                        createStatusRow(produkt, row, y);
                        y++;
                    }
                    if (x > 0 && opcja != (int)row[2])
                    {
                        createStatusRow(produkt, row, y);
                        y++;
                    }
                    x++;
                }
            }
        }

        /**
         * clearStatusRow - wyczyszczenie wszystkich pól w kolumnie status w menu głównym oraz ustawienie Visibility tych labeli na ukryty
         * 
         * produkt - dany produkt
         * 
         * 
         */
        public void clearStatusRow(Model produkt)
        {
            // Both slots are cleared and hidden before any refill, so a slot with no matching
            // message stays empty and does not keep an older entry.
            produkt.ListStatus_1.Content = null;
            produkt.ListStatus_1.Visibility = System.Windows.Visibility.Hidden;
            produkt.ListStatus2.Visibility = System.Windows.Visibility.Hidden;
            produkt.lblTimeStatus_1.Visibility = System.Windows.Visibility.Hidden;

            produkt.ListStatus_2.Content = null;
            produkt.ListStatus_2.Visibility = System.Windows.Visibility.Hidden;
            produkt.ListStatus3.Visibility = System.Windows.Visibility.Hidden;
            produkt.lblTimeStatus_2.Visibility = System.Windows.Visibility.Hidden;
        }

        /**
         * createStatusRow - stworzenie statusu produktu in menu głównym
         * 
         * @produkt - produkt do którego należy alarm
         * @row - wiersz z bazy danymi z wiadomościami
         * @num - numer alarmu w kolejce
         * */
        public void createStatusRow(Model produkt, DataRow row, int num)
        {
            try
            {
                // Only slots 0 and 1 exist; any higher num changes nothing. Column 2 (Ikona)
                // chooses the text and colours, and column 0 (Data) is the time shown.
                if (num == 0)
                {
                    produkt.ListStatus_1.Content = getDescriptionStatus((int)row[2]);
                    produkt.ListStatus_1.Background = getBackgroundStatus((int)row[2]);
                    produkt.ListStatus2.Background = getBackgroundStatusElement((int)row[2]);
                    produkt.lblTimeStatus_1.Content = getDateForMessage(Convert.ToDateTime(row[0]));
                    produkt.ListStatus_1.Visibility = System.Windows.Visibility.Visible;
                    produkt.ListStatus2.Visibility = System.Windows.Visibility.Visible;
                    produkt.lblTimeStatus_1.Visibility = System.Windows.Visibility.Visible;

                }

                if (num == 1)
                {
                    produkt.ListStatus_2.Content = getDescriptionStatus((int)row[2]);
                    produkt.ListStatus_2.Background = getBackgroundStatus((int)row[2]);
                    produkt.ListStatus3.Background = getBackgroundStatusElement((int)row[2]);
                    produkt.lblTimeStatus_2.Content = getDateForMessage(Convert.ToDateTime(row[0]));
                    produkt.ListStatus_2.Visibility = System.Windows.Visibility.Visible;
                    produkt.ListStatus3.Visibility = System.Windows.Visibility.Visible;
                    produkt.lblTimeStatus_2.Visibility = System.Windows.Visibility.Visible;
                }
            }
            catch (Exception e)
            {
                // A bad row, for example one with a non-int icon, shows a message box and leaves
                // that slot partly filled.
                MessageBox.Show("createStatusRow: " + e.Message);
            }
        }

        /**
         * getDateForMessage - funkcja, która zwraca odpowienio sipformatowany czas komunikatów w menu głównym
         * @dt - czas
         * @return - zwraca odpowiednio sformatowany czas
         */
        public string getDateForMessage(DateTime dt)
        {
            //03.05 16:05:09 - ten rok
            //17:41:07 - dziś
            //03.05.2014 16:04:45 - nie ten rok
            string results = null;
            // The day check comes first, so today's messages show only the time; the year check
            // then covers earlier days of the current year. Both use the local clock.
            if (dt.Date == DateTime.Now.Date)
            {
                results = dt.ToString("HH:mm:ss");
            }
            else if (dt.Year == DateTime.Now.Year)
            {
                results = dt.ToString("dd.MM HH:mm:ss");
            }
            else
            {
                results = dt.ToString("dd.MM.yyyy HH:mm:ss");
            }
            return results;
        }

        /**
         * selectDescriptionStatus - funkcja, która wybiera tłumaczenie na wybrany język
         * @option - wybór opcji
         */
        public string selectDescriptionStatus(int option)
        {
            // Numbers 0–4 are mapped to translation keys; any other value returns null.
            string results = null;
            switch (option)
            {
                case 0:
                    results = gettranslate_desc("wygenerowano_raport");
                    break;
                case 1:
                    results = gettranslate_desc("online");
                    break;
                case 2:
                    results = gettranslate_desc("alarm_temp");
                    break;
                case 3:
                    results = gettranslate_desc("rozlaczono");
                    break;
                case 4:
                    results = gettranslate_desc("blad_com");
                    break;
            }
            return results;
        }

        /**
         * downloadPublicity - funkcja, ktora sprawdza serwer w poszuikwaniu nowych plakatów
         * nr_wersji - numer wersji
         * 
        */
        public void downloadPublicity(JsonCommunication json, int nr_wersji)
        {
            try
            {
                // The server is contacted only when some network interface reports that it is up;
                // otherwise the method returns and does nothing.
                bool x = NetworkInterface.GetIsNetworkAvailable();
                if (x)
                {
                    JsonCommunication json2 = send_version("http://temp-vendor.example/escopc/reklama.php", nr_wersji.ToString());
                    // A poster is fetched only when the server answers "ok" and reports a version
                    // that is not equal to the one sent.
                    if (json2.response.Equals("ok") && !nr_wersji.Equals(json2.Wersja))
                    {
                        string nazwaPliku = json2.Wersja + ".jpg";
                        // The file name is built from the version sent by the server, so it is
                        // accepted only when it has no invalid characters and no folder part; this
                        // keeps the download inside the images folder.
                        if (nazwaPliku.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                            && nazwaPliku == Path.GetFileName(nazwaPliku))
                        {
                            // The ad is recorded through insertNewAd before the image is
                            // downloaded into images under the product path.
                            json2.insertNewAd(json2);
                            var Client = new WebClient();
                            Client.DownloadFile(json2.Foto, Plik_Repository.pathProdukt + @"\images\" + nazwaPliku);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
