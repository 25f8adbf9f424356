/*
 * Builds the application's main WPF window, first relaunching under an elevated token when the
 * current user lacks the Administrator role. Once elevated, it reads the parsed setup.txt array
 * (index 0 COM port, 5 txtTel value, 6 e-mail, 7 language code, 8 a True/False flag), loads
 * button-style and language XML, hands its XAML controls to the repository and controller objects,
 * creates the local database if needed and starts product loading and the PCOM connection. A
 * configuration overlay, KonfigGrid shown above a half-transparent lightbox_wrap, collects a
 * licence code, COM port, txtTel value, e-mail and language. Input, key and paste handlers on the
 * licence box share the log and license fields and show or hide the overlay's controls. Confirming
 * writes the values back into setup.txt, starts a new instance of the application and shuts this
 * one down.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Data;
using ESCO4.Produkt;
using Program01.Produkt;
using Program01.Szczegoly;
using Program01.Wiadomosci;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Security.Permissions;
using Program01.Baza;
using Pechkin;
using Pechkin.Synchronized;
using Program01.Communication;

namespace Program01
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds Application.Current.MainWindow; it is captured in the constructor and passed to
        /// Produkt_Repository.getSize.
        /// </summary>
        private Window mainWindow;
        private DateTime dt = System.DateTime.Now;
        /// <summary>
        /// wW, wH and offset hold the last measured window ActualWidth, ActualHeight and scroll
        /// offset. getParam, Button_Click_2 and first_run_config refresh them before sizing the
        /// overlay.
        /// </summary>
        private Double wW;
        private Double wH;
        private Double offset;
        /// <summary>
        /// Folder of the entry assembly. Every config file, language XML, database and report
        /// folder path below is built from it.
        /// </summary>
        public static string Release_path = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        public static string MyDocumentPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        /// <summary>
        /// After the constructor this holds the short code from setup.txt index 7, such as "PL".
        /// loadSettings then replaces it with the long name, such as "Polski", so the language list
        /// can select it; btnZatwierdz_Click converts it back with get_short_name_lang before
        /// saving.
        /// </summary>
        public static string language;
        //kontroler klas
        Szczegoly.Repository Szczegoly_Repository = new Szczegoly.Repository();
        /// <summary>
        /// Each repository and controller is created once per window and shared by all handlers.
        /// Produkt_Repository receives most of the XAML controls in the constructor, so later calls
        /// on it act on this window's elements.
        /// </summary>
        Program01.Conf.Controler Conf_Controler = new Conf.Controler();
        Program01.Conf.Repository Conf_Repo = new Conf.Repository();
        Plik.Repository Plik_Repo = new Plik.Repository();
        Baza.Repository Baza_Repo = new Baza.Repository();
        Baza.Controler Baza_Controler = new Baza.Controler();
        Communication.Controler Comm_Controler = new Communication.Controler();
        Produkt.Controler Prod_Controler = new Produkt.Controler();
        Communication.Repository Comm_Repo = new Communication.Repository();
        Produkt.Repository Produkt_Repository = new Produkt.Repository();
        GlobalElements GlobalElement = new GlobalElements();
        Produkt.Model Produkt_Model = new Produkt.Model();
        Wiadomosci.Repository Wiadomosci_Repository = new Wiadomosci.Repository();
        Wiadomosci.Model Wiadomosci_model = new Wiadomosci.Model();
        Wiadomosci.Controler Wiadomosci_Controler = new Wiadomosci.Controler();


        /// <summary>
        /// True once the licence text reaches 22 characters (exactly 22 when typed, 22 or more when
        /// pasted). While it is true, the handlers store the text in license and call checkLicense.
        /// </summary>
        bool log = false;
        /// <summary>
        /// Set by ValidationtxtPass on non-empty input and cleared again at the end of that same
        /// handler, so it never carries over between events.
        /// </summary>
        bool pass = false;
        /// <summary>
        /// Current licence text. It stays null until typed or pasted input sets it, and
        /// validation_license copies it into txtLog.
        /// </summary>
        string license = null;

        /// <summary>
        /// Result of the startup licence check. When true, the licence box is read-only in the
        /// settings overlay and first_run_config leaves the layout alone.
        /// </summary>
        bool match_license = false;
        /// <summary>
        /// Derived from setup.txt index 8: "False" sets it to true, "True" sets it to false, and
        /// any other value or a missing index leaves it false.
        /// </summary>
        bool showActualization = false;


        /// <summary>
        /// Asks whether the current Windows identity belongs to the built-in Administrators role.
        /// Under UAC, a non-elevated token of an administrator account answers false.
        /// </summary>
        private static bool czyAdministrator()
        {
           WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
        /// <summary>
        /// Starts "Telvovel" from the current directory through the shell with the "runas" verb,
        /// which requests elevation. Any failure to start is swallowed, including a declined
        /// elevation prompt.
        /// </summary>
        static void PodniesUprawnienia()
        {
            ProcessStartInfo info = new ProcessStartInfo();
            info.UseShellExecute = true;
            info.WorkingDirectory = Environment.CurrentDirectory;
            info.FileName = "Telvovel";
            info.Verb = "runas";
            try
            {
                Process.Start(info);
            }
            catch { }
        }

        /// <summary>
        /// Startup order matters: styles and language XML must be loaded before loadSettings reads
        /// translations, and controls must be handed to the repositories before product and licence
        /// code uses them.
        /// </summary>
        public MainWindow()
        {
            // sprawdzenie czy applikacja jest uruchomiona w trybie administratora
            if (!czyAdministrator())
            {
                PodniesUprawnienia();

                // Exits with code 1 whether or not the elevated start succeeded, so a non-elevated
                // instance never shows its window.
                Environment.Exit(1);
                
            }
            else
            {
                // uruchamianie projektu

                InitializeComponent();
                
                // Window_StateChanged keeps myroot tall enough whenever the window is normalised
                // or maximised.
                StateChanged += Window_StateChanged;
                // FindResource throws if a key is missing from the XAML resources, which would
                // abort construction. The three styles are handed to Produkt_Repository for the
                // buttons it builds.
                Style style = (Style)this.FindResource("Staticbtn");
                Style btn_noimage = (Style)this.FindResource("Dynamicbtn");
                Style btn_style_a = (Style)this.FindResource("StyleA");
                Produkt_Repository.static_btn_Style(style);
                Produkt_Repository.style_no_img(btn_noimage);
                Produkt_Repository.get_style(btn_style_a);
                Produkt_Repository.getLightboxWrap(lightbox_wrap);
                Produkt_Repository.getLightboxBody(lightbox_body);
                Produkt_Repository.getScrollBody(scrollbody);
                // Index 7 is read without a guard, so a setup.txt with fewer than eight fields
                // makes the constructor throw. Only index 8 below is guarded.
                string pathSetup = Plik_Repo.Spliter() + "/Config/setup.txt";
                string setup = Plik_Repo.readFile(pathSetup);
                string[] cSetup = Baza_Repo.parsuj(setup);
                language = cSetup[7];

                // An absent index 8 throws IndexOutOfRangeException, which is swallowed, leaving
                // showActualization false.
                try
                {

                    if (cSetup[8].Equals("False")) showActualization = true;
                    if (cSetup[8].Equals("True")) showActualization = false;

                }
                catch (Exception) { }



                // Log.txt holds a run counter parsed as Int64. A value of 0 takes the language
                // from pathesco.txt, any other value from setup.txt.
                string path_counter = Plik_Repo.readFile(Plik_Repo.pathEmkoLog + "\\Log.txt");
                Int64 Counter = Convert.ToInt64(path_counter);
                if (Counter == 0)
                {
                    // pathesco.txt is split on CRLF and its second line must exist. That line is a
                    // long name such as "English", which get_short_name_lang turns into "EN" to
                    // choose the XML file.
                    string[] path_es = Regex.Split(Plik_Repo.readFile(Release_path + "\\pathesco.txt").Trim(), "\r\n");
                    loadList_language(Release_path + "\\Config\\Languages.txt");

                    Produkt_Repository.ReadXML(Release_path + "\\Config\\Style_buttons.xml");
                    // This local shadows the static language field, so only the XML choice uses
                    // the pathesco.txt value; the field keeps the setup.txt code.
                    string language = get_short_name_lang(path_es[1]);
                    Produkt_Repository.ReadXML(Release_path + "\\Config\\" + language + ".xml");
                }
                else
                {
                    // Style_buttons.xml is read before the language XML in both branches.
                    Produkt_Repository.ReadXML(Release_path + "\\Config\\Style_buttons.xml");
                    Produkt_Repository.ReadXML(Release_path + "\\Config\\" + language + ".xml");
                }

                // The list is loaded here unconditionally. Because each load replaces ItemsSource,
                // the earlier load in the Counter == 0 branch does not produce duplicates.
                loadList_language(Release_path + "\\Config\\Languages.txt");
                ListLanguage.SelectedValue = language;
                btnAnuluj.Style = style;
                btnZatwierdz.Style = style;
                // Builds a code-only style whose single trigger paints the background black on
                // mouse over. loadSettings later replaces MsgButton's style with "Staticbtn".
                Style style3 = new Style();
                Trigger trigger3 = new Trigger { Property = Control.IsMouseOverProperty, Value = true };
                trigger3.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Black));
                style3.Triggers.Add(trigger3);
                Prod_Controler.getStyle(style3);
                MsgButton.Style = style3;
                Prod_Controler.getGrid(wrapGrid);
                Produkt_Repository.getMsgButton(MsgButton);
                Produkt_Repository.getlblMsgStatic(lblMessageStatic);
                Produkt_Repository.getmyRoot(myroot);
                mainWindow = System.Windows.Application.Current.MainWindow;
                Produkt_Repository.getSize(mainWindow);
                // Both lightbox layers start at zero size so the overlay stays invisible until a
                // dialog widens them.
                lightbox_wrap.Width = 0;
                lightbox_wrap.Height = 0;
    
                lightbox_body.Height = 0;
                lightbox_body.Width = 0;
                Produkt_Repository.getConfGrid(KonfigGrid);
                Produkt_Repository.get_lblLicencja(lblLicencja);
                Produkt_Repository.getbtnAnuluj(btnAnuluj);
                Produkt_Repository.getlbl_network(lbl_network);
                Produkt_Repository.get_label_com(labCOM);
                Produkt_Repository.get_ListCom(ListCOM);
                Produkt_Repository.get_label_email(lblEmail);
                Produkt_Repository.get_label_language(lblLanguages);
                Produkt_Repository.get_txtemail(txtEmail);
                Produkt_Repository.get_list_language(ListLanguage);
                // The trimmed content of server.txt becomes the static GlobalElements.URL, shared
                // by all code that reads it.
                GlobalElements.URL = Plik_Repo.readFile(Release_path + "\\Config\\server.txt").Trim();
                try
                {
                    //baza danych Emko.sdf tworzona ze schematu Emko.sql, gdy jej brak
                    if (!File.Exists(Release_path + "\\Emko.sdf"))
                    {
                        // Creates an empty Emko.sdf and runs the whole text of Emko.sql as one
                        // command. The check only tests whether the file exists, so if a failed
                        // script run leaves a file behind, it is not rebuilt on the next start.
                        new System.Data.SqlServerCe.SqlCeEngine("Data Source=" + Release_path + "\\Emko.sdf").CreateDatabase();
                        System.Data.SqlServerCe.SqlCeConnection polaczenie = new System.Data.SqlServerCe.SqlCeConnection("Data Source=" + Release_path + "\\Emko.sdf");
                        polaczenie.Open();
                        new System.Data.SqlServerCe.SqlCeCommand(Plik_Repo.readFile(Release_path + "\\Emko.sql"), polaczenie).ExecuteNonQuery();
                        polaczenie.Close();
                    }
                }
                catch (Exception error_db)
                {
                    MessageBox.Show("Emko.sdf: " + error_db.Message);
                }
                // Conf_Controler.start runs after the database step and before products are
                // loaded.
                Conf_Controler.start();
                try
                {
                    // Products are read from the Produkty folder, sorted, given timeouts, then
                    // sorted again with the captured window size before PCOM starts. If any step
                    // throws, only createSort runs, so the product sort still exists without a
                    // serial connection.
                    Prod_Controler.getConf(Plik_Repo.PathExe + @"\Produkty");
                    Prod_Controler.sortPosition();
                    Prod_Controler.setTimeOut();
                    getParam();
                    Produkt_Repository.createSort();
                    Prod_Controler.startPCOM();

                }
                catch (Exception)
                {
                  
                    Produkt_Repository.createSort();
                }
                Plik_Repo.Spliter();


                // Hands the main chart, the report chart and the eight line-chart/grid pairs to
                // Szczegoly_Repository, which draws into these controls.
                Szczegoly_Repository.getChart(chart1);
                Szczegoly_Repository.getLiniowy(Liniowy);
                Szczegoly_Repository.getChartReport(chartReport);
                Szczegoly_Repository.getGridLiniowy2(GridWykresLin2);
                Szczegoly_Repository.getLiniowy2(wykresLin2);
                Szczegoly_Repository.getGridLiniowy3(GridWykresLin3);
                Szczegoly_Repository.getLiniowy3(wykresLin3);
                Szczegoly_Repository.getGridLiniowy4(GridWykresLin4);
                Szczegoly_Repository.getLiniowy4(wykresLin4);
                Szczegoly_Repository.getGridLiniowy5(GridWykresLin5);
                Szczegoly_Repository.getLiniowy5(wykresLin5);
                Szczegoly_Repository.getGridLiniowy6(GridWykresLin6);
                Szczegoly_Repository.getLiniowy6(wykresLin6);
                Szczegoly_Repository.getGridLiniowy7(GridWykresLin7);
                Szczegoly_Repository.getLiniowy7(wykresLin7);
                Szczegoly_Repository.getGridLiniowy8(GridWykresLin8);
                Szczegoly_Repository.getLiniowy8(wykresLin8);
                Szczegoly_Repository.getWykres(Szczegoly);
                Szczegoly_Repository.getGridChart1(GridWykresLin);

                //wiadomosci

                Produkt_Repository.get_background_counter(imgTloLicznika);
                Wiadomosci_Repository.listMessage(800);

                Szczegoly_Repository.getLightboxWrapDetails(lightbox_wrap);
                Szczegoly_Repository.getLightboxBodyDetails(lightbox_body);
                Produkt_Repository.getChartRepository(chart1);


                // The licence box gets four hooks: text input (ValidationtxtLog), Back/Delete key
                // presses (textBox1_PreviewKeyDown), paste (OnPaste), and, further down, KeyUp to
                // strip spaces.
                txtLog.PreviewTextInput += new TextCompositionEventHandler(ValidationtxtLog);
                txtLog.PreviewKeyDown += textBox1_PreviewKeyDown;
                ListCOM.Visibility = Visibility.Hidden;
                // loadSettings hides ListCOM and fills the translated texts. checkLicense then
                // makes the COM and language controls visible again, so this order decides the
                // final visibility.
                loadSettings();
                // license is still null here. checkLicense returns true on every call, so
                // match_license becomes true and validation_license takes its branch that
                // collapses the overlay and clears txtLog.
                match_license = checkLicense(license);
                validation_license(match_license);
                Produkt_Repository.match_license(match_license);
  
                // wyrajamy tekst z inputa 
                DataObject.AddPastingHandler(txtLog, new DataObjectPastingEventHandler(OnPaste));

                // During the first runs (counter below 3), an empty first line of beforeesco.txt
                // opens the first-run overlay; otherwise its lines go to info_old_version. An
                // empty file also gives an empty first element, because splitting "" yields one
                // empty string.
                if (Counter < 3)
                {
                    //inicjalizacja produktow pierwszy start
                    string[] before_esco = Regex.Split(Plik_Repo.readFile(Release_path + "\\beforeesco.txt").Trim(), "\r\n");
                    if (before_esco[0] == "" || before_esco[0] == null)
                    {
                        first_run_config();
                    }
                    else
                    {
                        Produkt_Repository.info_old_version(before_esco);
                    }
                }

            
            // Makes sure both temporary chart folders exist before they are emptied; any IO error
            // is reported in a message box and startup continues.
            try
            {
                //tworzenie katalogu dla temporarnych wykresow
                string ImagesPath = Release_path + @"\images\raport";
                bool ifExists = Directory.Exists(ImagesPath);
                if (!ifExists)
                    Directory.CreateDirectory(ImagesPath);

                string ImagesCharts = Release_path + @"\Raporty\modules\html";
                ifExists = Directory.Exists(ImagesCharts);
                if (!ifExists)
                    Directory.CreateDirectory(ImagesCharts);

                // File.Exists returns false for a directory path, so both folders are emptied on
                // every start.
                if (!File.Exists(Release_path + "\\images\\raport\\")) Produkt_Repository.remove_all_files(Release_path + "\\images\\raport");
                if (!File.Exists(Release_path + @"\Raporty\modules\html")) Produkt_Repository.remove_all_files(Release_path + @"\Raporty\modules\html");
            }
            catch (Exception error_mkdir)
            {
                MessageBox.Show("usuwanie temp raportów: " + error_mkdir.Message);
            }


            Produkt_Repository.set_last_place(1);
            // Registered on KeyUp, although the handler's name says PreviewKeyDown.
            txtLog.KeyUp += txtInputTextBox_PreviewKeyDown;

            }
        }




        /// <summary>
        /// Opens the web page through Process.Start, which hands a URL to the default browser via
        /// the shell.
        /// </summary>
        private void btn_pobierz_licencje_Click(object sender, EventArgs e)
        {
            string url = "http://licence-shop.example/";
            System.Diagnostics.Process.Start(url);
        }

        /// <summary>
        /// Marks input as handled, and so rejects it, when it contains any character other than
        /// digits, '.' or ','. For example, "12,5" passes and "1a" is blocked.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {

            Regex regex = new Regex("[^0-9.,]+"); //regex that matches disallowed text
            e.Handled = regex.IsMatch(e.Text);


        }

        /// <summary>
        /// Fires after a space has been inserted: it removes every space from the licence box and
        /// moves the caret to the end, since replacing Text resets the caret.
        /// </summary>
        private void txtInputTextBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            //usuwanie spacji
            if (e.Key == System.Windows.Input.Key.Space)
            {
                txtLog.Text = txtLog.Text.Replace(" ", "");
                txtLog.SelectionStart = txtLog.Text.Length;
            }

        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Opens test1.pdf from the product folder with its associated program. If that throws for
        /// any reason, it opens the mail client through a mailto address instead.
        /// </summary>
        private void btnPomoc_Click(object sender, RoutedEventArgs e)
        {

            try
            {

                String path_pdf = Plik_Repo.pathProdukt + "\\test1.pdf";
                System.Diagnostics.Process.Start(path_pdf);

            }
            catch (Exception)
            {
                string url = "http://licence-shop.example/";
                url = "mailto:support@licence-shop.example";
                System.Diagnostics.Process.Start(url);
            }
        }


        /// <summary>
        /// Reads the main window's current ActualWidth and ActualHeight and the scroll offset, then
        /// passes them to Produkt_Repository in height, width, offset order.
        /// </summary>
        public void getParam()
        {
            Window mainWindow = System.Windows.Application.Current.MainWindow;
            wW = mainWindow.ActualWidth;
            wH = mainWindow.ActualHeight;
            offset = scrollbody.VerticalOffset;
            Produkt_Repository.getSizeForm(wH, wW, offset);
        }

        /// <summary>
        /// Opens the settings overlay: KonfigGrid is raised to z-index 999 at 400 high, the
        /// lightbox covers the window width at half opacity, and the product and details grids are
        /// collapsed to zero width. The COM list preselects setup.txt index 0, and the language
        /// list is shown but disabled, so btnZatwierdz_Click saves whichever language is already
        /// selected.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            KonfigGrid.Visibility = Visibility.Visible;
            string pathSetup = Plik_Repo.Spliter() + "/Config/setup.txt";
            string setup = Plik_Repo.readFile(pathSetup);
            string[] cSetup = Baza_Repo.parsuj(setup);
            ListCOM.Visibility = Visibility.Visible; ;
            ListCOM.SelectedValue = cSetup[0];
            Double height = Produkt_Repository.get_editGrid_height(); ;
            Window mainWindow = System.Windows.Application.Current.MainWindow;
            wW = mainWindow.ActualWidth;
            wH = mainWindow.ActualHeight;
            KonfigGrid.Height = 400;
            Panel.SetZIndex(KonfigGrid, 999);
            lightbox_wrap.Width = wW;
            lightbox_wrap.Height = height;
            lightbox_wrap.Opacity = 0.5;
            wrapGrid.Width = 0; Szczegoly.Width = 0;
            ListLanguage.SelectedValue = language;
            if (match_license)
            {
                txtLog.IsReadOnly = true;
                btnAnuluj.Visibility = Visibility.Visible;
            }

            ListLanguage.IsEnabled = false;
        }

        /// <summary>
        /// Opens the link through the shell; setting Handled stops WPF from navigating the hosting
        /// frame itself.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        /// <summary>
        /// Licence text-input check. The length is measured as current text plus the new input, so
        /// with 21 characters typed, the 22nd makes it exactly 22 and sets log. A 23rd character
        /// gives 23, which clears log and hides the contact, COM and language controls. With log
        /// set, the new text is appended, spaces are stripped, and a 22-character result is passed
        /// to checkLicense.
        /// </summary>
        public void ValidationtxtLog(Object sender, TextCompositionEventArgs e)
        {
            if (!e.Handled)
            {
                string data = e.Text;
                data = data.ToUpper();
                txtLog.CharacterCasing = CharacterCasing.Upper;

                if ((txtLog.Text.ToUpper() + e.Text.ToUpper()).Length == 22)
                {
                    log = true;
                }
                else
                {
                    log = false;
                    imgMatchCode.Visibility = Visibility.Hidden;
                    lblLicencja.Content = Produkt_Repository.gettranslate_desc("blad_licencji"); ;
                    txtEmail.IsEnabled = false;
                    txtTel.IsEnabled = false;
                    lblEmail.Visibility = Visibility.Hidden;
                    lblLanguages.Visibility = Visibility.Hidden;
                    ListCOM.Visibility = Visibility.Hidden;
                    txtEmail.Visibility = Visibility.Hidden;
                    labCOM.Visibility = Visibility.Hidden;
                    ListLanguage.Visibility = Visibility.Hidden;
                    btnZmienUstawienia.Visibility = Visibility.Hidden;
                }

            }
            if ((log))
            {
                txtLog.Text = txtLog.Text + e.Text;
                txtLog.Text = txtLog.Text.Replace(" ", "");

                license = txtLog.Text;
                if (license.Length == 22)
                    checkLicense(license);
                txtTel.IsEnabled = true;
                txtEmail.IsEnabled = true;
            }
        }

        /// <summary>
        /// Predicts the length after deleting one character by dropping the last one, for both Back
        /// and Delete whatever the caret position. For example, with 23 characters the prediction
        /// is 22, so log is set and the first 22 characters are checked. Text of one character or
        /// less is ignored, and e.Handled stays false so the key still edits the box.
        /// </summary>
        void textBox1_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Back || e.Key == Key.Delete)
            {
                e.Handled = false;
                if (txtLog.Text.Length > 1)
                {
                    if ((txtLog.Text.Substring(0, txtLog.Text.Length - 1)).Length == 22)
                    {
                        log = true;
                    }
                    else
                    {
                        log = false;
                        imgMatchCode.Visibility = Visibility.Hidden;
                        lblLicencja.Content = Produkt_Repository.gettranslate_desc("brak_licencji"); ;
                        txtEmail.IsEnabled = false;
                        txtTel.IsEnabled = false;
                        lblEmail.Visibility = Visibility.Hidden;
                        lblLanguages.Visibility = Visibility.Hidden;
                        ListCOM.Visibility = Visibility.Hidden;
                        txtEmail.Visibility = Visibility.Hidden;
                        labCOM.Visibility = Visibility.Hidden;
                        ListLanguage.Visibility = Visibility.Hidden;
                        btnZmienUstawienia.Visibility = Visibility.Hidden;
                    }

                    if ((log))
                    {
                        license = txtLog.Text.Substring(0, txtLog.Text.Length - 1);
                        if (license.Length == 22)
                            checkLicense(license);
                    }
                }
            }
        }

        /// <summary>
        /// Treats pasted text of 22 or more characters as a candidate and stores the whole pasted
        /// string in license, not the box content. The paste itself is not cancelled. Any
        /// exception, such as a null text, is swallowed.
        /// </summary>
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            try
            {
                var isText = e.SourceDataObject.GetDataPresent(DataFormats.Text, true);
                if (!isText) return;

                var text = e.SourceDataObject.GetData(DataFormats.Text) as string;
                Console.WriteLine("wprowadzono: " + text);

                if ((text.Length >= 22))
                {
                    log = true;
                }
                else
                {
                    log = false;
                    imgMatchCode.Visibility = Visibility.Hidden;
                    lblLicencja.Content = Produkt_Repository.gettranslate_desc("blad_licencji"); ;
                    txtEmail.IsEnabled = false;
                    txtTel.IsEnabled = false;
                    lblEmail.Visibility = Visibility.Hidden;
                    lblLanguages.Visibility = Visibility.Hidden;
                    ListCOM.Visibility = Visibility.Hidden;
                    txtEmail.Visibility = Visibility.Hidden;
                    labCOM.Visibility = Visibility.Hidden;
                    ListLanguage.Visibility = Visibility.Hidden;
                    btnZmienUstawienia.Visibility = Visibility.Hidden;
                }
                if ((log))
                {
                     Console.WriteLine("sprawdzanie licencji: " + text);
                    txtLog.Text = txtLog.Text.Replace(" ", "");
                    license = text;
                    if (license.Length >= 22)
                        checkLicense(license);
                    txtTel.IsEnabled = true;
                    txtEmail.IsEnabled = true;
                }

            }
            catch (Exception)
            {
                
            }
        }


        /// <summary>
        /// Sets pass for a non-empty input, enables the txtTel and e-mail boxes when log is also
        /// true, and then resets pass immediately.
        /// </summary>
        public void ValidationtxtPass(Object sender, TextCompositionEventArgs e)
        {
            if (!e.Handled)
            {
                if (e.Text.Length > 0)
                {
                    pass = true;
                }
                else pass = false;
            }
            if ((log && pass))
            {
                txtTel.IsEnabled = true;
                txtEmail.IsEnabled = true;

            }
            if ((pass))
            {
                pass = false;
            }
        }

        /// <summary>
        /// A missing COM selection marks the label and list red and returns with the overlay still
        /// open. Otherwise it closes the overlay and copies every setup field, replacing only
        /// indices 0, 5, 6 and 7, then saves. If setup.txt has fewer than eight fields, the write
        /// throws and the catch swallows it: nothing is saved or restarted, although the overlay is
        /// already closed.
        /// </summary>
        private void btnZatwierdz_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ListCOM.SelectedItem == null)
                {
                    labCOM.Background = new SolidColorBrush(Colors.Red);
                    ListCOM.BorderBrush = new SolidColorBrush(Colors.Red);
                    return;
                }
                // The product list is read before the configuration changes; if it is empty, the
                // product search is opened below with a 1024×768 lightbox.
                Produkt.Model[] products = Produkt_Repository.findAll();
                KonfigGrid.Height = 0;
                Panel.SetZIndex(KonfigGrid, 1);
                Produkt_Repository.showGridAfterKonfig();
                lightbox_wrap.Width = 0;
                string pathSetup = Plik_Repo.Spliter() + "/Config/setup.txt";
                string setup = Plik_Repo.readFile(pathSetup);
                string[] cSetup = Baza_Repo.parsuj(setup);
                int setupSize = cSetup.Length;
                String[] cSetupWrite = new String[setupSize];
                for (int i = 0; i < cSetup.Length; i++)
                {
                    cSetupWrite[i] = cSetup[i];
                }
                cSetupWrite[0] = ListCOM.SelectedItem.ToString();
                cSetupWrite[5] = txtTel.Text;
                cSetupWrite[6] = txtEmail.Text;
                cSetupWrite[7] = get_short_name_lang(ListLanguage.SelectedValue.ToString());
                Plik_Repo.saveConfArray(pathSetup, cSetupWrite);
                // The PCOM connection is called with 0, the port is changed in GlobalElements, and
                // then it is called with 1 for the new port.
                Produkt_Repository.connectToPcom(0);
                GlobalElement.change_Port(ListCOM.SelectedItem.ToString());
                Produkt_Repository.connectToPcom(1);
                if (products.Length < 1)
                {
                    wrapGrid.Children.Clear();
                    Button btn_recipe = new Button();
                    Prod_Controler.searchProducts(btn_recipe, e);
                    lightbox_wrap.Height = 768;
                    lightbox_wrap.Width = 1024;
                    KonfigGrid.Height = 0;
                    Panel.SetZIndex(KonfigGrid, 1);
                }

                ListCOM.Visibility = Visibility.Hidden;

                // Starts a fresh copy of the executable and shuts this instance down, so the new
                // setup.txt values take effect on a clean start.
                System.Diagnostics.Process.Start(Application.ResourceAssembly.Location);
                Application.Current.Shutdown();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps a long language name to its setup code, with every unrecognised name giving "EN".
        /// For example, "Deutsch" gives "DE" and "Français" gives "EN".
        /// </summary>
        public string get_short_name_lang(string name)
        {
            switch (name)
            {
                case "Polski":
                    return "PL";
                case "English":
                    return "EN";
                case "Deutsch":
                    return "DE";
            }
            return "EN";
        }

        /// <summary>
        /// Reverse of get_short_name_lang for the three known codes; any other code returns the
        /// string "EN".
        /// </summary>
        public string get_long_name_lang(string name)
        {
            switch (name)
            {
                case "PL":
                    return "Polski";
                case "EN":
                    return "English";
                case "DE":
                    return "Deutsch";
            }
            return "EN";
        }

        /// <summary>
        /// Closes the settings overlay without writing anything to setup.txt.
        /// </summary>
        private void btnAnuluj_Click(object sender, RoutedEventArgs e)
        {
            KonfigGrid.Height = 0;
            Panel.SetZIndex(KonfigGrid, 1);
            Produkt_Repository.showGridAfterKonfig();
            lightbox_wrap.Width = 0;
            ListCOM.Visibility = Visibility.Hidden;
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            Produkt_Repository.set_last_place(4);
        }

        private void imageFoo_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Tells Produkt_Repository the mode (0 normal, 1 maximised, 2 minimised) and grows myroot
        /// when wrapGrid is shorter. For example, a window 768 high gives myroot 868, and a
        /// 1040-high work area when maximised gives 1010.
        /// </summary>
        private void Window_StateChanged(object sender, EventArgs e)
        {
            if (WindowState == WindowState.Normal)
            {
                Produkt_Repository.get_formMode(0);
                if (wrapGrid.Height < this.Height + 100) myroot.Height = this.Height + 100;
            }

            if (WindowState == WindowState.Maximized)
            {
                Produkt_Repository.get_formMode(1);
                if (wrapGrid.Height < System.Windows.SystemParameters.WorkArea.Height - 30) myroot.Height = System.Windows.SystemParameters.WorkArea.Height - 30;
            }

            if (WindowState == WindowState.Minimized)
            {
                Produkt_Repository.get_formMode(2);
            }

        }

        /// <summary>
        /// Reloads the same images/btnHelp.png resource as the leave handler; the only visible
        /// difference is the green foreground.
        /// </summary>
        private void image1_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Uri uri = new Uri("images/btnHelp.png", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo sr = System.Windows.Application.GetResourceStream(uri);
            BitmapFrame frame = BitmapFrame.Create(sr.Stream);
            ImageBrush brush = new ImageBrush();
            brush.ImageSource = frame;
            btnPomoc.Background = brush;

            btnPomoc.Foreground = new SolidColorBrush(Colors.Green);
        }

        private void image1_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Uri uri = new Uri("images/btnHelp.png", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo sr = System.Windows.Application.GetResourceStream(uri);
            BitmapFrame frame = BitmapFrame.Create(sr.Stream);
            ImageBrush brush = new ImageBrush();
            brush.ImageSource = frame;
            btnPomoc.Background = brush;
            btnPomoc.Foreground = new SolidColorBrush(Colors.Purple);
        }

        /// <summary>
        /// Opens the product search and hides the configuration grid, dropping it back to z-index
        /// 1.
        /// </summary>
        private void btnDodajProdukt_Click(object sender, RoutedEventArgs e)
        {
            Prod_Controler.searchProducts(sender, e);
            KonfigGrid.Visibility = Visibility.Hidden;
            Panel.SetZIndex(KonfigGrid, 1);
        }

        /// <summary>
        /// Its parameter is not read and it returns true on every call. It sets the label to the
        /// "licencja_darmowa" translation, shows the confirm button, hides and locks the e-mail and
        /// txtTel boxes, and shows the COM and language controls.
        /// </summary>
        public bool checkLicense(string license)
        {
            lblLicencja.Content = Produkt_Repository.gettranslate_desc("licencja_darmowa"); ;
            btnZatwierdz.Visibility = Visibility.Visible;
            btnAnuluj.IsEnabled = true;
            txtEmail.IsEnabled = false;
            txtEmail.Visibility = Visibility.Hidden;
            lblEmail.Visibility = Visibility.Hidden;
            txtTel.IsEnabled = false;
            txtEmail.IsReadOnly = true;
            txtTel.IsReadOnly = true;
            lblLanguages.Visibility = Visibility.Visible;
            ListCOM.Visibility = Visibility.Visible;
            labCOM.Visibility = Visibility.Visible;
            ListLanguage.Visibility = Visibility.Visible;
            return true;

        }

        private void btnPomoc_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }

        /// <summary>
        /// Copies license into txtLog, so a null license clears the box. False hides cancel, blanks
        /// the label, and widens the lightbox to 1025 with KonfigGrid on top, leaving the user in
        /// configuration. True locks the licence box grey, enables confirm and contact fields, and
        /// collapses the overlay. The argument is returned unchanged.
        /// </summary>
        public bool validation_license(bool result)
        {
            txtLog.Text = license;
            if ((!result))
            {
                btnAnuluj.Visibility = Visibility.Hidden;
                lblLicencja.Content = "";
                lightbox_wrap.Width = 1025;
                Panel.SetZIndex(KonfigGrid, 999);
            }
            else if ((result))
            {
                match_license = true;
                txtLog.IsReadOnly = true;
                txtLog.Background = Brushes.LightGray;
                btnZatwierdz.IsEnabled = true;
                txtEmail.IsEnabled = true;
                txtTel.IsEnabled = true;
                KonfigGrid.Height = 0;
                Panel.SetZIndex(KonfigGrid, 1);
                Produkt_Repository.showGridAfterKonfig();
                lightbox_wrap.Width = 0;
            }
            return result;
        }

        /// <summary>
        /// Unlocks the licence box for editing and restores its white background.
        /// </summary>
        private void btnZmienUstawienia_Click(object sender, RoutedEventArgs e)
        {
            txtLog.IsReadOnly = false;
            txtLog.Background = Brushes.White;
        }


        /// <summary>
        /// Each of the six buttons takes its text from the translation key and its size and margin
        /// from setStyle with that same key. The four margin values map to left, top, right and
        /// bottom in that order.
        /// </summary>
        public void loadSettings()
        {
            MsgButton.Content = Produkt_Repository.gettranslate_desc("wiadomosci");
            View view1 = Produkt_Repository.setStyle("wiadomosci");
            MsgButton.Height = view1.height;
            MsgButton.Width = view1.width;
            MsgButton.Margin = new Thickness(view1.margin[0], view1.margin[1], view1.margin[2], view1.margin[3]);
            MsgButton.Style = (Style)this.FindResource("Staticbtn");
            btnSetings.Content = Produkt_Repository.gettranslate_desc("ustawienia");
            View view2 = Produkt_Repository.setStyle("ustawienia");
            btnSetings.Height = view2.height;
            btnSetings.Width = view2.width;
            btnSetings.Margin = new Thickness(view2.margin[0], view2.margin[1], view2.margin[2], view2.margin[3]);
            btnSetings.Style = (Style)this.FindResource("Staticbtn");
            btnPomoc.Content = Produkt_Repository.gettranslate_desc("pomoc");
            View view3 = Produkt_Repository.setStyle("pomoc");
            btnPomoc.Height = view3.height;
            btnPomoc.Width = view3.width;
            btnPomoc.Margin = new Thickness(view3.margin[0], view3.margin[1], view3.margin[2], view3.margin[3]);
            btnPomoc.Style = (Style)this.FindResource("Staticbtn");
            btnDodajProdukt.Content = Produkt_Repository.gettranslate_desc("dodaj_produkt");
            View view4 = Produkt_Repository.setStyle("dodaj_produkt");
            btnDodajProdukt.Height = view4.height;
            btnDodajProdukt.Width = view4.width;
            btnDodajProdukt.Margin = new Thickness(view4.margin[0], view4.margin[1], view4.margin[2], view4.margin[3]);
            btnDodajProdukt.Style = (Style)this.FindResource("Staticbtn");
            btnAnuluj.Content = Produkt_Repository.gettranslate_desc("conf_btn_anuluj");
            View view5 = Produkt_Repository.setStyle("conf_btn_anuluj");
            btnAnuluj.Height = view5.height;
            btnAnuluj.Width = view5.width;
            btnAnuluj.Margin = new Thickness(view5.margin[0], view5.margin[1], view5.margin[2], view5.margin[3]);
            btnAnuluj.Style = (Style)this.FindResource("Staticbtn");
            btnZatwierdz.Content = Produkt_Repository.gettranslate_desc("conf_btn_zatwierdz");
            View view6 = Produkt_Repository.setStyle("conf_btn_zatwierdz");
            btnZatwierdz.Height = view6.height;
            btnZatwierdz.Width = view6.width;
            btnZatwierdz.Margin = new Thickness(view6.margin[0], view6.margin[1], view6.margin[2], view6.margin[3]);
            btnZatwierdz.Style = (Style)this.FindResource("Staticbtn");
            btnZmienUstawienia.Content = Produkt_Repository.gettranslate_desc("zmien");
            lblLog.Content = Produkt_Repository.gettranslate_desc("licencja");
            lblTop.Content = Produkt_Repository.gettranslate_desc("konfiguracja");
            lblLanguages.Content = Produkt_Repository.gettranslate_desc("language") + ": ";
            txtTel.Text = null;
            ListCOM.Visibility = Visibility.Hidden;
            string path = Plik_Repo.Spliter() + "/Config/setup.txt";
            string setup = Plik_Repo.readFile(path);
            string[] cSetup = Baza_Repo.parsuj(setup);
            // A COM port name from Produkt_Repository takes priority; setup.txt index 0 is used
            // only when that returns null.
            string Conf_com = Produkt_Repository.get_providersCOM();
            if (Conf_com != null) ListCOM.SelectedValue = Conf_com;
            else ListCOM.SelectedValue = cSetup[0];
            // From here on, the static language field holds the long name, which is what the
            // language list shows.
            language = get_long_name_lang(language);
            ListLanguage.SelectedValue = language;
            try
            {
                // Port names are added before setup indices 5 and 6 are read, so a short setup.txt
                // still leaves the COM list filled; the resulting exception is swallowed.
                getNamesPort();

                txtTel.PreviewTextInput += new TextCompositionEventHandler(Produkt_Repository.validationtxt_ID);
                txtTel.Text = cSetup[5];
                txtEmail.Text = cSetup[6];
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// Replaces the language list's items with the file's lines, so repeated calls do not
        /// accumulate entries.
        /// </summary>
        public void loadList_language(string path)
        {
            string list_language = Plik_Repo.readFile(path);
            ListLanguage.ItemsSource = SpliterLanguage(list_language);
        }

        /// <summary>
        /// Trims the text and splits it on CRLF into a new array. For example,
        /// "Polski\r\nEnglish\r\n" gives two items, and empty text gives one empty item.
        /// </summary>
        public String[] SpliterLanguage(String data)
        {

            String[] jezyki = Regex.Split(data.Trim(), "\r\n");

            String[] _Data = new String[jezyki.Length];
            for (int i = 0; i < jezyki.Length; i++)
            {
                _Data[i] = jezyki[i];
            }
            return _Data;

        }

        /// <summary>
        /// Loads the language XML for a long name; an unrecognised name loads nothing and keeps the
        /// current translations.
        /// </summary>
        public void load_languages(string language)
        {
            switch (language)
            {
                case "English":
                    Produkt_Repository.ReadXML(Release_path + "\\Config\\EN.xml");
                    break;
                case "Deutsch":
                    Produkt_Repository.ReadXML(Release_path + "\\Config\\DE.xml");
                    break;
                case "Polski":
                    Produkt_Repository.ReadXML(Release_path + "\\Config\\PL.xml");
                    break;
            }

        }

        /// <summary>
        /// Appends every serial port name reported by the system without clearing the list first,
        /// so calling it twice would duplicate entries.
        /// </summary>
        public void getNamesPort()
        {
            string[] portnames = SerialPort.GetPortNames();
            foreach (string Names in portnames)
            {
                ListCOM.Items.Add(Names);
            }
        }

        private void ListLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Runs only when no licence matched. It covers the whole window with the dimmed lightbox
        /// at z-index 990 and sets KonfigGrid to 999, so the configuration form sits above the
        /// dimmed layer while the product and details grids are collapsed.
        /// </summary>
        public void first_run_config()
        {
            if (!match_license)
            {
                Window mainWindow = System.Windows.Application.Current.MainWindow;
                wW = mainWindow.ActualWidth;
                wH = mainWindow.ActualHeight;

                KonfigGrid.Height = 400;
                Panel.SetZIndex(KonfigGrid, 999);
                lightbox_wrap.Width = wW;
                lightbox_wrap.Height = wH;
                Panel.SetZIndex(lightbox_wrap, 990);
                lightbox_wrap.Opacity = 0.5;
                wrapGrid.Width = 0;
                Szczegoly.Width = 0;

            }
        }


    }
}
