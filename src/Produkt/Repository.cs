/*
 * Keeps a static 255-slot registry of product models with lookup and ordering helpers, alongside
 * license-code generation, license-server requests and setters that park WPF controls and styles
 * in static fields. create appends into the first free slot. findAll copies the filled run from
 * index 0 up to the first null, and findById, findBySerial, sortViewStyle and checkCOMConnection
 * read the registry through findAll, so entries after a gap are never seen. Licensing derives a
 * code from a serial (number offset, MD5 hex, alphabet shift) and compares it with a typed code;
 * keyReader leaves the derived value in the static mcom, which scomdGen later appends before
 * hashing. Several UI methods read static controls (lblNewMsg, btnAnuluj_conf, WrapGrid,
 * SzczegolyGrid), so their matching setter must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Documents;
using System.ComponentModel;
using System.IO;
using System.Net.Sockets;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.Primitives;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Threading;

namespace Program01.Produkt
{
    partial class Repository : GlobalElements
    {
        private Model modelEdycji;
        public Grid dialogContent;

        public static Model alertModel;
        ViewEdit viewEdit;
        GlobalElements Globalny;
        public Grid[] GridArray;
        private TimeSpan interval;
        public Int32 temp;
        Program01.Log.Model Log;
        Program01.Communication.Repository Communication_Repository = new Program01.Communication.Repository();
        public TextBox[,] TextBoxArray;
        private BackgroundWorker bw;
        public BackgroundWorker bworker;
        public static int j;
        public static Grid MyRoot;
        public static Grid LightBoxBody;
        public int id;
        /// <summary>
        /// Holds the same array instance as GlobalElements.IdsArray, because arrays are reference
        /// types, so element changes made through either name are visible through the other.
        /// </summary>
        public int[] ArrayZnalezioneId = GlobalElements.IdsArray;
        public string[] ArrayListBoxValue;
        public Program01.Baza.Repository Baza_Repository = new Program01.Baza.Repository();
        public string[] SortArray;
        public Model[] tab;
        public Model[] tabSortProd;
        private BackgroundWorker worker;
        public Boolean Bgw;
        public bool workerDown;
        public string[] tabValue;
        public string[] tabActualValue;
        public Window window;
        public static ScrollViewer scrollBody;
        public double width;
        public double height;
        public double scrol;
        public int slaveID;
        /// <summary>
        /// Forwards to the static Communication.Repository.ArrayParam, so every Repository instance
        /// reads and replaces one shared array.
        /// </summary>
        public string[] ArrayParam { get { return Program01.Communication.Repository.ArrayParam; } set { Program01.Communication.Repository.ArrayParam = value; } }
        private TimeSpan time;
        public string NazwaTxt;
        private Byte[,] QueryParams = new Byte[255, 8];
        public int CountOnLine;
        public static String Tel;
        public static String Email;
        public static String Login;
        public static String Pass;
        public Label LabelOption;
        public string[] file = new string[3];
        public string[] Msg;
        public int MsgStatic;
        public Button MsgButton;
        public static Grid SzczegolyGrid;
        public static Color StatusColor;
        public Color BackGroundPolecane;
        public Color ColorOnLine;
        public static Color ColorBorder;
        public static Color ColorTempValue;
        public Color BorderEdit;
        public Color ColorBackground;
        public static Color ColorSignedChart;
        public Trigger TempTrigger;
        public TriggerBase TempTriggerB;
        public Program01.Szczegoly.Model Szczegoly = new Program01.Szczegoly.Model();
        public Program01.Szczegoly.Model Szczegoly2 = new Program01.Szczegoly.Model();
        public Program01.Szczegoly.Model Szczegoly3 = new Program01.Szczegoly.Model();
        public Program01.Szczegoly.Model Szczegoly4 = new Program01.Szczegoly.Model();
        public Program01.Szczegoly.Model Szczegoly5 = new Program01.Szczegoly.Model();
        public Program01.Szczegoly.Model Szczegoly6 = new Program01.Szczegoly.Model();
        public Program01.Szczegoly.Model Szczegoly7 = new Program01.Szczegoly.Model();
        public Program01.Szczegoly.Model Szczegoly8 = new Program01.Szczegoly.Model();
        private Program01.Szczegoly.Model SzczegolyModel;
        public Program01.Communication.ModBus Modbus = new Program01.Communication.ModBus();
        public Grid WiadomosciGridDetail = new Grid();

        public static string Min;
        public static string Max;
        public string[] CodeArrayParam = new string[120];
        public string[] ValueArrayParam = new string[120];
        public static bool status_license;
        public string PortName;

        public static int license_vers;
        public static string mcom;
        public static int Id_Msg;
        public static int typ_statusu;
        public static int Id_Report;
        public static int TypProd;
        public static bool selectCom;
        public static double editGrid_height;
        public static int last_place;
        public static bool debug;
        public string sleutel;
        public string mainkey;
        public string[] arr;
        private static Model model;
        /// <summary>
        /// Static registry shared by all instances; create fills it front to back and findAll stops
        /// at the first null, so slots must stay packed from index 0.
        /// </summary>
        public static Model[] Produkt_Array = new Model[255];
        public static Chart chartLiniowy;
        /// <summary>
        /// Two message slots that clearArrayMessage resets to null.
        /// </summary>
        public static Program01.Wiadomosci.Model[] ArrayMessage = new Program01.Wiadomosci.Model[2];
        public static int LicznikWiadomosci;
        public static Label lblNewMsg;
        public static int inMessages;
        /// <summary>
        /// Edge flags for checkCOMConnection: COMConnectWas records that port 0 has been seen open,
        /// so the disconnect handling runs once per open-then-closed transition.
        /// </summary>
        public static bool COMConnectNow = false;
        public static bool COMConnectWas = false;
        public static System.Windows.Style btn_styl;
        public static System.Windows.Style btn_styl_no_img;
        public static System.Windows.Style staticbtnStyle;
        public static Image background_counter_msg;
        /// <summary>
        /// Starts as a one-entry array and is replaced as a whole by info_old_version.
        /// </summary>
        public static string[] old_version_esco = { "brak" };
        public static Button btnAnuluj_conf;

        public string mcomGenerator(string code)
        {
            // TryParse leaves 0 on failure, so a non-numeric serial still yields a code. Example:
            // "abc" gives -5443 and hashes "abc-5443"; "10000" gives 4557 and hashes "100004557".
            int MCom = 0;
            int.TryParse(code, out MCom);
            MCom = MCom - 5443;
            string code_md5 = CalculateMD5Hash(code + MCom);
            // Only the first 8 of the 32 uppercase hex characters are kept before the shift is
            // applied.
            string mcom_string = code_md5.Substring(0, 8);
            code = mcom_string;
            // This local key hides the instance field of the same name, so the field plays no part
            // in the generated code.
            string sleutel = "VIGENEREKEYPLACEHOLDER";
            code = vigenere(code, sleutel);

            return code; //mcom
        }

        public string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            // Encoding.ASCII replaces characters outside ASCII with '?', so different non-ASCII
            // inputs can hash alike.
            byte[] inputBytes = Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" writes each byte as two uppercase hex digits, giving 32 characters for the
                // 16-byte MD5 digest.
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Shifts each character of the text by the position of the matching key character in a
        /// 36-symbol table of A–Z then 0–9. encr=true adds the shift and false subtracts it through
        /// abc.Length - key.
        /// </summary>
        public string vigenere(string tekstUit, string sleutel, Boolean encr=true)
        {
            string abc = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

            tekstUit = tekstUit.ToUpper();
            sleutel = sleutel.ToUpper();

            string sleutelRij = sleutel;

            // The key is repeated whole until it is at least as long as the text, so the key
            // character for position i is sleutel[i].
            while (sleutel.Length < tekstUit.Length)
            {
                sleutel += sleutelRij;
            }

            string encrypted = "";

            for (int i = 0; i < tekstUit.Length; i++)
            {
                // Spaces and characters outside the table are copied unchanged, but they still use
                // up a key position because the index i keeps advancing.
                if (tekstUit[i].Equals(' '))
                {
                    encrypted += tekstUit[i].ToString();
                    continue;
                }

                int nextInt = abc.IndexOf(tekstUit[i]);

                if (nextInt < 0)
                {
                    encrypted += tekstUit[i].ToString();
                    continue;
                }

                int key = abc.IndexOf(sleutel[i]);

                nextInt += encr ? key : (abc.Length - key);

                // Wraps modulo 36. Example: 'B'(1) with key 'C'(2) gives 3, 'D'; decoding 'D' adds
                // 36-2 giving 37 % 36 = 1, 'B'; the digit '9'(35) with key 'C' gives 37 % 36 = 1,
                // 'B'.
                encrypted += abc[nextInt % abc.Length].ToString();
            }


            return encrypted;
        }

        /// <summary>
        /// Stores the code derived from serial in the static mcom before comparing, so later
        /// scomdGen calls see it even when the check fails. The comparison is exact and
        /// case-sensitive, and the generator only produces uppercase.
        /// </summary>
        public bool keyReader(String code, String serial)
        {

            mcom = mcomGenerator(serial);

            if (mcom.Equals(code))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns a rotated copy of the field arr that starts at index rand and wraps to 0.
        /// Example: arr of 4 with rand 2 gives arr[2], arr[3], arr[0], arr[1].
        /// </summary>
        public string[] randomizerABC(int rand)
        {
            int length = arr.Length - 1;
            string[] tabAbc = new String[length + 1];// tablica do randomizacji
            try
            {
                for (int i = 0; i < length + 1; i++)
                {
                    // If rand is outside arr, the first read throws; the exception is swallowed
                    // and the returned array holds only null entries.
                    tabAbc[i] = arr[rand];
                    if (rand < length)
                    {
                        rand = rand + 1;
                    }
                    else
                    { rand = 0; }
                }

            }
            catch (Exception e)
            {

            }

            return tabAbc;
        }

        public string[] getCode(String genre_code, String wantedText)
        {
            string[] array_del = new string[2];


            int textL = wantedText.Length;
            int[] tabofId = new int[genre_code.Length];



            for (int i = 0; i < genre_code.Length; i++)
            {
                // Each entry is the next occurrence of wantedText at or after i, but only
                // tabofId[0], the first occurrence in the whole string, is used below.
                tabofId[i] = genre_code.IndexOf(wantedText, i);
            }


            // wantedText must occur in genre_code, otherwise IndexOf gives -1 and Substring
            // throws.
            genre_code = genre_code.Substring(tabofId[0]);

            // Takes the last two characters of the remainder as the flag. Example: "XXABCDEFTT"
            // with wantedText "ABC" leaves "ABCDEFTT", flag "TT", and Remove(3) keeps "ABC".
            array_del[1] = genre_code.Substring(Math.Max(0, genre_code.Length - 2));
            //Usuwanie 2 ostatnich liter true false
            genre_code = genre_code.Remove(textL);
            array_del[0] = genre_code;

            // Any flag other than "FF" sets the static license_vers to 1.
            if (array_del[1].Equals("FF"))
                license_vers = 0;
            else
                license_vers = 1;

            return array_del;
        }

        /// <summary>
        /// Builds the hash input from each post entry followed by a fixed salt and that entry's
        /// length, then the file name with ".pdf", the MIME type and mcom. All parts are joined
        /// with '&amp;' and passed to GetMd5Hash.
        /// </summary>
        public string commendGen(string[] arr, string[] post, string[] file, string mcom, string dateend)
        {
            String[] query = new String[post.Length + 3];
            int p = 0;
            for (p = 0; p < post.Length; p++)
            {
                // Example: post entry "ab" becomes "ab" + salt + "2", since the appended number is
                // the entry's own length.
                query[p] = post[p] + "SALT_PLACEHOLDER_1" + post[p].Length;
            }
            query[p] = (file[0] + ".pdf");
            p++;
            query[p] = ("application/pdf");
            p++;
            query[p] = (mcom);

            String querystr = String.Join("&", query);
            String query_enc = GetMd5Hash(querystr);

            return query_enc;
        }

        public string buildGET(string[] post, String dateend, string[] file)
        {
            String[] query = new String[post.Length + 3];
            int p = 0;
            foreach (String query_el in post)
            {
                query[p] = post[p] + "SALT_PLACEHOLDER_1" + post[p].Length;
                p++;
            }

            // Returns the post entries joined by '&' exactly as given. Example: {"a=1","b=2"}
            // gives "a=1&b=2".
            String x = String.Join("&", post);
            String get = x;
            return get;

        }

        /// <summary>
        /// Same layout as commendGen with a second fixed salt and no file fields. The last part is
        /// the static mcom, so keyReader must have run first; String.Join writes a null mcom as an
        /// empty string.
        /// </summary>
        public string scomdGen(string[] post)
        {
            String[] query = new String[post.Length + 1];
            int p = 0;
            for (p = 0; p < post.Length; p++)
            {
                query[p] = post[p] + "SALT_PLACEHOLDER_2" + post[p].Length;
            }
            query[p] = (mcom);
            String querystr = String.Join("&", query);
            String query_enc = GetMd5Hash(querystr);

            return query_enc;
        }

        /// <summary>
        /// Maps a license-server status to text and updates the license dialog. Codes 0 and 3 only
        /// return text, any code other than 0–3 returns null, and btnAnuluj_conf must already be
        /// set through getbtnAnuluj.
        /// </summary>
        public string check_response_license(int odp)
        {
            string try_re = null;
            switch (odp)
            {
                case 0:
                    try_re = "OK";
                    break;
                case 1:
                    // Code 1 shows the translated key error, hides the cancel button, reopens
                    // configuration with konfiguruj(0) and resets option.
                    try_re = gettranslate_desc("error_key");
                    lbl_License.Content = try_re;
                    btnAnuluj_conf.Visibility = Visibility.Hidden;
                    btnAnuluj_conf.Visibility = Visibility.Hidden;
                    konfiguruj(0);
                    option = 0;
                    break;
                case 2:
                    try_re = gettranslate_desc("sesja_istnieje");
                    lbl_License.Content = try_re;
                    string desc_c = gettranslate_desc("sesja_istnieje_opis");
                    // Code 2 turns the cancel button into a close button. Each call adds another
                    // close_application handler and another 100 units to LightBoxWrap's height.
                    btnAnuluj_conf.Content = gettranslate_desc("close");
                    btnAnuluj_conf.Click += new RoutedEventHandler(close_application);
                    konfiguruj(0);
                    LightBoxWrap.Height = LightBoxWrap.Height + 100;
                    break;
                case 3:
                    try_re = "";
                    break;

            }
            return try_re;
        }

        /// <summary>
        /// Produces a query string in the order mcom, vers, mc, and only the mac part is hashed.
        /// Example: ("X1","2","m") gives "mcom=X1&amp;vers=2&amp;mc=" followed by the hash of "m".
        /// </summary>
        public string unique_license(string mcom, string mac, string version)
        {
            mcom = "mcom=" + mcom;
            version = "&vers=" + version;
            mac = "&mc=" + GetMd5Hash(mac);
            string mcom_mac_version = mcom + version + mac;
            return mcom_mac_version;
        }

        public string send_post(string data)
        {

            // The body is sent as UTF-8 bytes.
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            string res = null;
            try
            {
                res = Baza_Repository.HTTP_POST("http://license-server.example/?eID=pcprog_hrb", bytes);
            }
            catch (Exception e)
            {
                // Any failure of the request is reported as the JSON error code 3, the same code
                // that check_response_license turns into an empty string.
                res = "{\"error\":3}";
            }
            return res;
        }

        /// <summary>
        /// These setter methods store a control, style or array in a static field and return it;
        /// later methods such as check_response_license and ViewProgressbar read those statics.
        /// </summary>
        public string[] info_old_version(string[] array)
        {
            old_version_esco = array;
            return old_version_esco;
        }

        public Button getbtnAnuluj(Button btn)
        {
            btnAnuluj_conf = btn;
            return btnAnuluj_conf;
        }

        public Style get_style(Style styl)
        {
            btn_styl = styl;
            return btn_styl;

        }

        public Style style_no_img(Style styl)
        {
            btn_styl_no_img = styl;
            return btn_styl_no_img;

        }

        public Style static_btn_Style(Style styl)
        {
            staticbtnStyle = styl;
            return staticbtnStyle;

        }

        /// <summary>
        /// Switches detail panels on by view number: 1 leaves only the first, 2 adds Szczegoly2,
        /// and 3 adds Szczegoly3. Szczegoly4 is turned off for these three, and any other view
        /// number leaves every flag as it was.
        /// </summary>
        public void exploreView(Program01.Produkt.Model produkt)
        {
            if (produkt.getView() == 1)
            {
                Szczegoly2.On = false;
                Szczegoly3.On = false;
                Szczegoly4.On = false;
            }
            if (produkt.getView() == 2)
            {
                Szczegoly2.On = true;
                Szczegoly3.On = false;
                Szczegoly4.On = false;
            }
            if (produkt.getView() == 3)
            {
                Szczegoly2.On = true;
                Szczegoly3.On = true;
                Szczegoly4.On = false;
            }

        }

        public Program01.Szczegoly.Model getSzczegolyModel(Program01.Szczegoly.Model szczegoly)
        {
           SzczegolyModel = szczegoly;
           return SzczegolyModel;
        }

        /// <summary>
        /// Reports the drop of serial port 0. It returns false only on the call that sees the port
        /// closed after it was seen open; every other call returns true.
        /// </summary>
        public Boolean checkCOMConnection(Program01.Produkt.Model produkt)
        {
            Boolean Status = true;
            // The first call that sees the port open sets both flags, and the flags stay set while
            // the port stays open.
            if( GlobalElements.SerialPortArray[0].IsOpen && !COMConnectWas)
            {
                COMConnectNow = true;
                COMConnectWas = true;
            }

            if (COMConnectWas && !GlobalElements.SerialPortArray[0].IsOpen)
            {
                // On disconnect every registered product gets the error status, zeroed gauges and
                // all sixteen up/down alarm flags cleared.
                Model[] tab = findAll();
                foreach(var model in tab)
                {
                    model.statusProduktu = gettranslate_desc("blad_com");
                    model.StatusParam.Content = gettranslate_desc("blad_com");
                    model.PieChart.Value = 0;
                    model.ChartSing.Value = 0;

                    model.AlarmUpActive = 0;
                    model.AlarmUpActive_2 = 0;
                    model.AlarmUpActive_3 = 0;
                    model.AlarmUpActive_4 = 0;
                    model.AlarmUpActive_5 = 0;
                    model.AlarmUpActive_6 = 0;
                    model.AlarmUpActive_7 = 0;
                    model.AlarmUpActive_8 = 0;

                    model.AlarmDownActive = 0;
                    model.AlarmDownActive_2 = 0;
                    model.AlarmDownActive_3 = 0;
                    model.AlarmDownActive_4 = 0;
                    model.AlarmDownActive_5 = 0;
                    model.AlarmDownActive_6 = 0;
                    model.AlarmDownActive_7 = 0;
                    model.AlarmDownActive_8 = 0;
                }

                Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("blad_com") , 4, 0, "");
                // Clearing the flag makes the reset and the logged message happen once per
                // disconnect rather than on every poll.
                COMConnectWas = false;
                Status = false;
            }

            return Status;
        }

        public void OnLineStatusLed( Program01.Szczegoly.Model details)
        {
            // Toggles the online LED. The test compares brush references, so any background other
            // than the shared Brushes.LightGray instance, including a fresh gray brush, switches
            // to LightGray.
            if(details.Working.Background == Brushes.LightGray)
            {
                details.Working.Background = new SolidColorBrush(ColorOnLine);
            }
            else
                details.Working.Background =  Brushes.LightGray;

            // Resets the online counter after each toggle.
            details.OnLineStatus = 0;
        }

        public Grid getWykres(Grid root)
        {
            SzczegolyGrid = root;
            return SzczegolyGrid;
        }

        public Image get_background_counter(Image img)
        {
            background_counter_msg = img;

            return background_counter_msg;
        }

        public void checkNewMessage()
        {
            // A positive count shows the badge and zero hides it; a negative count leaves it as it
            // was. lblNewMsg and background_counter_msg must be set beforehand.
            if(LicznikWiadomosci > 0)
            {
                lblNewMsg.Content = LicznikWiadomosci.ToString();
                lblNewMsg.Foreground = Brushes.White;
                lblNewMsg.Visibility = Visibility.Visible;
                background_counter_msg.Visibility = Visibility.Visible;
            }
            else if (LicznikWiadomosci == 0)
            {
                lblNewMsg.Foreground = Brushes.White;
                lblNewMsg.Content = 0;
                lblNewMsg.Visibility = Visibility.Hidden;
                background_counter_msg.Visibility = Visibility.Hidden;
            }
        }

        public Label getlblMsgStatic(Label lab)
        {
            lblNewMsg = lab;
            return lblNewMsg;
        }

        public Button getMsgButton(Button msg)
        {
            MsgButton = msg;
            // Each call subscribes openMessages again, so calling this twice with the same button
            // opens the message list twice per click.
            MsgButton.Click += new RoutedEventHandler(openMessages);
            return MsgButton;
        }

        /// <summary>
        /// Switches the main area to the message list: the unread counter is cleared, the details
        /// grid is collapsed to height 0 and WrapGrid's content is replaced.
        /// </summary>
        public void openMessages(object sender, RoutedEventArgs e)
        {
            LicznikWiadomosci = 0;
            SzczegolyGrid.Height = 0;
            WrapGrid.Children.Clear();
            inMessages = 1;
            WrapGrid.Children.Add(Wiadomosci_Repository.MessageListView(0));

        }
        public Grid getmyRoot(Grid myroot)
        {
            MyRoot = myroot;
            return MyRoot;
        }

        public void clearArrayMessage()
        {
            for(int i = 0; i < ArrayMessage.Length; i++)
            {
                ArrayMessage[i] = null;
            }
        }

        public Chart getChartRepository(Chart chart)
        {
            chartLiniowy = chart;
            chartLiniowy.BorderBrush = new SolidColorBrush(Colors.LightBlue);

            return chartLiniowy;
        }
        public List<SelectValue> get_names_Produkt()
        {
            //Używamy Listy z Obiektem SelectValue
            List<SelectValue> selectValues = new List<SelectValue>();

            // Opens the product database under Plik_Repository.pathProdukt and reads every
            // template's name and type.
            SqlCeConnection conn1 = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf");
            conn1.Open();

            SqlCeCommand sc2 = new SqlCeCommand("SELECT nazwa, typ FROM szablon_produktu", conn1);

            SqlCeDataAdapter sd2 = new SqlCeDataAdapter(sc2);
            DataTable dt2 = new DataTable("szablon_produktu");
            sd2.Fill(dt2);
            conn1.Close();

            // łączymy dziwnym sposobem i robimy listę
            dt2.Columns.Add("Value", typeof(string));
            dt2.Columns.Add("Key", typeof(int));



            try
            {

                // Index 0 is always the prompt entry with Value 0, so real template types follow
                // from index 1.
                selectValues.Add(new SelectValue { Nazwa = "Wybierz produkt", Value = 0 }); // dodajemy do listy nazwę i klucz wydając polecenie


                foreach (DataRow row in dt2.Rows)
                {

                    // Value is cast directly from column typ. A row whose type is not an int
                    // throws, and the catch keeps only the entries added before it.
                    selectValues.Add(new SelectValue { Nazwa = row[0].ToString() , Value = (int)row[1] }); // dodajemy do listy nazwę i klucz wydając polecenie

                }


            }
            catch (Exception e)
            {


            }
            //Zwracamy Listę
            return selectValues;
        }

        /// <summary>
        /// Maps template types 1–5 to sensor scale labels; any other type yields null.
        /// </summary>
        public string exploreTyp(Program01.Produkt.Model produkt)
        {
            string returnScale = null;
            if (produkt.getTypProduktu() == 1)
            {
                returnScale = "PTC";
            }

            if (produkt.getTypProduktu() == 2)
            {
                returnScale = "PT-100";
            }

            if (produkt.getTypProduktu() == 3)
            {
                returnScale = "PT-1000";
            }

            if (produkt.getTypProduktu() == 4)
            {
                returnScale = "J";
            }

            if (produkt.getTypProduktu() == 5)
            {
                returnScale = "K";
            }

            return returnScale;
        }

        public int ViewTyp(int TypProduktu)
        {
            int TypModelu = 0;


            SqlCeConnection conn1 = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf");
            conn1.Open();

            // Type is passed as a parameter, and only the widok column of the first matching row
            // is used.
            SqlCeCommand sc2 = new SqlCeCommand("SELECT widok FROM szablon_produktu WHERE typ = @typ", conn1);
            sc2.Parameters.AddWithValue("@typ", TypProduktu);

            SqlCeDataAdapter sd2 = new SqlCeDataAdapter(sc2);
            DataTable dt2 = new DataTable("szablon_produktu");
            sd2.Fill(dt2);
            conn1.Close();

            // łączymy dziwnym sposobem i robimy listę
            dt2.Columns.Add("Value", typeof(string));
            dt2.Columns.Add("Key", typeof(int));



            try
            {


                // With no matching row, or a widok that is not an int, the exception is swallowed
                // and 0 is returned.
                TypModelu = (int)dt2.Rows[0][0];


            }
            catch (Exception e)
            {


            }

            return TypModelu;
        }

        /// <summary>
        /// Returns true when the array is empty or every element is 0.
        /// </summary>
        public Boolean checkArray(int[] tab)
        {
            for (int i = 0; i < tab.Length; i++)
            {
                if (tab[i] != 0)
                {
                    return false;
                }
            }
            return true;
        }

        public Grid getGrid(Grid root)
        {
            // Sets WrapGrid, which openMessages and ViewProgressbar later fill.
            WrapGrid = root;
            return WrapGrid;
        }

        /// <summary>
        /// Orders products by the position of their slave id text in SortArray. It also stores the
        /// unsorted list in the field tab, which sortProduktArray relies on.
        /// </summary>
        public Model[] sortViewStyle()
        {
            tab = findAll();


            Int32 tabL = tab.Length;
            Model[] tabSortProd = new Model[tabL];
            Int32[] miejsca = new Int32[tabL];
            Int32 indexof;
            for (int i = 0; i < tab.Length; i++)
            {
                indexof = Array.IndexOf(SortArray, tab[i].SlaveIdParam.ToString());
                if (indexof == -1)
                {
                    // Ids not in SortArray get keys past its end in their original order. Example:
                    // SortArray {"5","2"} with ids 2, 7, 5 gives keys 1, 3, 0 and the order 5, 2,
                    // 7.
                    indexof = SortArray.Length + i;
                }
                tabSortProd[i] = tab[i];
                miejsca[i] = indexof;
            }
            // Sorts the products by the parallel key array. Array.Sort is not stable, so products
            // sharing a slave id may come out in either order.
            Array.Sort(miejsca, tabSortProd);
            return tabSortProd;
        }

        public Model[] sortProduktArray()
        {

            tabSortProd = sortViewStyle();

            Int32 tabL = tabSortProd.Length;
            Model[] tabProd = new Model[tabL];
            Int32 indexof;
            // Puts each product at the index where it sits in the sorted array, so the result
            // follows sortViewStyle's order; a product not found there goes to the last slot.
            for (int i = 0; i < tab.Length; i++)
            {
                indexof = Array.IndexOf(tabSortProd, tab[i]);
                if (indexof == -1)
                {
                    tabProd[tabL-1] = tab[i];
                }
                else tabProd[indexof] = tab[i];
            }

            return tabProd;
        }

        public void create(Model model)
        {
            // Takes the first null slot; when all 255 slots are filled the model is not stored and
            // nothing reports it.
            for (int i = 0; i < Produkt_Array.Length; i++)
            {
                if (Produkt_Array[i] == null)
                {
                    Produkt_Array[i] = model;
                    break;
                }
            }
        }

        public void clearArray()
        {
            for (int i = 0; i < Produkt_Array.Length; i++)
            {
                Produkt_Array[i] = null;
            }
        }

        /// <summary>
        /// Returns a new empty Model when no product matches. Because the loop does not stop at a
        /// match, the last product with that id wins.
        /// </summary>
        public Model findById(int uid)
        {
            Model model = new Model();
            Model[] tab = findAll();
            for (int i = 0; i < tab.Length; i++)
            {
                try
                {
                    if (tab[i].SlaveIdParam == uid)
                        model = tab[i];
                }
                catch (Exception e) { }
            }
            return model;
        }

        public Model findBySerial(string serial)
        {

            // The serial text "null" marks the not-found result, and with duplicates the last
            // matching product is returned.
            Model model = new Model();

            model.setSerial("null");

            Model[] tab = findAll();
            for (int i = 0; i < tab.Length; i++)
            {
                try
                {
                    if (tab[i].getSerial().Equals(serial))
                    {
                        model = tab[i];
                    }
                }
                catch (Exception e) { }
            }

            return model;
        }

        public Model[] findAll()
        {
            int count = 0;
            Model[] model;
            // Counts only the leading run of non-null slots, so anything stored after a null slot
            // is ignored.
            for (int i = 0; i < Produkt_Array.Length; i++)
            {
                if (Produkt_Array[i] != null)
                {
                    count++;
                    continue;
                }
                else
                    if (Produkt_Array[i] == null)
                {
                    break;
                }
            }

            model = new Model[count];
            // Publishes the product count to GlobalElements.MarginLostMessage as a side effect of
            // every lookup.
            GlobalElements.MarginLostMessage = count;


            // Returns a new array each time, so reordering it does not change Produkt_Array,
            // though the Model objects are shared.
            for (int i = 0; i <= (count - 1); i++)
            {
                model[i] = Produkt_Array[i];
            }

            return model;
        }

        /// <summary>
        /// Returns the index of the first null entry, or the array length when there is none.
        /// </summary>
        public int checkArray(Model[] tab)
        {
            int count = 0;
            for (count = 0; count < tab.Length; count++)
            {
                if (tab[count] == null)
                {
                    break;
                }
            }


            return count;

        }

        /// <summary>
        /// Builds the scan progress panel inside WrapGrid and replaces the static model with a
        /// fresh Model. WrapGrid and btn_styl must be set first.
        /// </summary>
        public void ViewProgressbar()
        {
            model = new Model();
            // Ustawianie parametrów plikującego Gridu
            model.Contener.Height = 210;
            model.Contener.Width = 1024;
            model.Contener.Background = new SolidColorBrush(Colors.SkyBlue);
            model.Contener.Margin = new Thickness(0, 0, 0, 0);
            model.Contener.VerticalAlignment = VerticalAlignment.Top;
            model.Contener.ShowGridLines = true;
            WrapGrid.Children.Add(model.Contener);
            // Ustawianie Parametrów belki tytułowej

            model.TopContener.Height = 40;
            model.TopContener.Width = 1024;
            model.TopContener.Background = new SolidColorBrush(Colors.LightGreen);
            model.TopContener.Margin = new Thickness(0, 0, 0, 0);
            model.TopContener.VerticalAlignment = VerticalAlignment.Top;
            model.TopContener.ShowGridLines = true;
            model.Contener.Children.Add(model.TopContener);

            model.progressBar.Name = "Pgb_1_ProgressBar";
            model.progressBar.Height = 30;
            model.progressBar.Width = 350;
            model.setProgressBar(model.progressBar);
            model.progressBar.Margin = new Thickness(70, 85, 0, 10);
            model.progressBar.VerticalAlignment = VerticalAlignment.Top;
            model.Contener.Children.Add(model.progressBar);
            model.Postep.Height = 30;
            model.Postep.Width = 150;
            model.Postep.Content = "Postęp";
            model.Postep.FontSize = 14;
            model.Postep.Margin = new Thickness(100, 85, 0, 100);
            model.Postep.VerticalAlignment = VerticalAlignment.Top;
            model.Contener.Children.Add(model.Postep);
            model.Nazwa.Height = 30;
            model.Nazwa.Width = 250;
            model.Nazwa.Content = gettranslate_desc("wyszukiwanie_urzadzen");
            model.Nazwa.FontSize = 14;
            model.Nazwa.Margin = new Thickness(10, 0, 790, 170);
            model.Nazwa.VerticalAlignment = VerticalAlignment.Top;
            model.Contener.Children.Add(model.Nazwa);


            // Button names embed the new model's slave id; the cancel button runs anulujSkanowanie
            // and the back button runs wrocDoView.
            model.btn.Name = "btn_" + model.getSlaveIdParam() + "_anuluj";
            model.btn.Height = 30;
            model.btn.Width = 80;
            model.btn.Content = gettranslate_desc("btn_anuluj_progress");
            model.btn.Click += new RoutedEventHandler(anulujSkanowanie);
            model.btn.Margin = new Thickness(340, 140, 0, 10);
            model.btn.VerticalAlignment = VerticalAlignment.Top;
            model.btn.Style = btn_styl;
            model.Contener.Children.Add(model.btn);


            model.btnBack.Name = "btn_" + model.getSlaveIdParam() + "_back";
            model.btnBack.Height = 30;
            model.btnBack.Width = 80;
            model.btnBack.Content = gettranslate_desc("btn_wroc_progress");
            model.btnBack.Click += new RoutedEventHandler(wrocDoView);
            model.btnBack.Margin = new Thickness(0, 140, 200, 10);
            model.btnBack.VerticalAlignment = VerticalAlignment.Top;
            model.btnBack.Style = btn_styl;
            model.Contener.Children.Add(model.btnBack);


        }

    }




}
