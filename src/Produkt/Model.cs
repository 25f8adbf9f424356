/*
 * Holds the state of one measured product: its identity, the alarm thresholds, set points and
 * readings for up to eight channels, and references to the WPF controls that show them. Nearly
 * every method is a plain setter or getter over a public field, so callers can also read or write
 * the fields directly. Setters that take a control replace the stored reference, and a few first
 * empty the text of the control held before. setTxt_Pomiar starts a shared two-second timer whose
 * tick polls every product returned by findAll over the first serial port and writes each reading
 * into this instance's measurement box. setSeperator rescales the channel-one values by ten when
 * the separator flag is 1, while the int getters for float fields truncate.
 */
using Program01.Baza;
using Program01.Communication;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Management;

namespace Program01.Produkt
{
    /// <summary>
    /// Inherits from Repository the members findAll, Produkt_Array and temp, which the timer tick
    /// and getId use without declaring them here, so any change to those base members changes
    /// polling and Id lookup.
    /// </summary>
    internal class Model : Repository
    {

        Baza.Repository Baza_Repository = new Baza.Repository();

        /// <summary>
        /// Static, so one timer is shared by every Model instance; setTimeOut on any instance
        /// changes the interval and the running state of this same timer for all of them.
        /// </summary>
        private static DispatcherTimer dispatcherTimer = new DispatcherTimer();
        TimeSpan interval = new TimeSpan(0, 0, 50);
        /// <summary>
        /// Each instance creates its own link object, which the timer tick uses to build the read
        /// command, send it and fetch the reading.
        /// </summary>
        Communication.Repository Communication_Repository = new Communication.Repository();

        public int typ_statusu;
        public Grid content = new Grid();
        public CheckBox checkoption = new CheckBox();

        public int onLineStatus = 0;
        public Image TopList = new Image();

        public int isChange = 0;
        public bool LastValueParam = true;
        public bool LastValueParamBuzzer = false;
        public bool AlarmUpOnVal = true;
        public bool AlarmDownOnVal = true;
        public bool BuzzerOn = true;
        /// <summary>
        /// Channel-one down-alarm flag, declared apart from its group and starting at 1, while
        /// AlarmUpActive further down starts at 0.
        /// </summary>
        public int AlarmDownActive = 1;
        /// <summary>
        /// Starts true, and setTxt_Pomiar passes this field to setTimeOut, so polling starts on the
        /// first setTxt_Pomiar unless setOnOff(false) ran before it.
        /// </summary>
        public bool OnOff = true;
        public string Name;
        public int Temp;
        public int Status;
        public int Pomiar;
        public float LastNastawa;
        public int Id;
        /// <summary>
        /// Initial status text for a new product; isOnLine and wasOnLine also start false, so a new
        /// instance reads as offline until something updates these fields.
        /// </summary>
        public string statusProduktu = "Produkt Offline";
        public bool isOnLine = false;
        public bool wasOnLine = false;
        public string link;
        public string wersja;

        public string ReportMinTemp;
        public string ReportMaxTemp;
        //Status Produktow Pod Urzadzeniami
        public int Key;                     // Klucz Dostepu
        public int Param_1;                 // Widok Produktu 
        public int Param_2;                 // Alerm
        public int Widok;                   // Widok Urzadzenia Wybru Czujników Wyswietlanych w Temperaturze
        public int OnOff_1;                 // Czy Dany Czujnik Jest Wyswietlany
        public int OnOff_2;                 // Czy Dany Czujnik Jest Wyswietlany: 0- Nie 1- czujn Uszkodzony 2- Temp Wyszła poza Zakres
        public int OnOff_3;                 // Czy Dany Czujnik Jest Wyswietlany
        public int OnOff_4;                 // Czy Dany Czujnik Jest Wyswietlany
        public int OnOff_5;                 // Czy Dany Czujnik Jest Wyswietlany
        public int OnOff_6;                 // Czy Dany Czujnik Jest Wyswietlany
        public int OnOff_7;                 // Czy Dany Czujnik Jest Wyswietlany
        public int OnOff_8;                 // Czy Dany Czujnik Jest Wyswietlany
        public int ms_ikona;
        public string Czujnik_1;            // Czy Dany Czujnik Potrzebuje Trening K-Operator = "+" K-Number = 0 Brak Treningu
        public string Czujnik_2;            // Czy Dany Czujnik Potrzebuje Trening K-Operator = "+" K-Number = 0 Brak Treningu
        public string Czujnik_3;            // Czy Dany Czujnik Potrzebuje Trening K-Operator = "+" K-Number = 0 Brak Treningu
        public string Czujnik_4;            // Czy Dany Czujnik Potrzebuje Trening K-Operator = "+" K-Number = 0 Brak Treningu
        public string Czujnik_5;            // Czy Dany Czujnik Potrzebuje Trening K-Operator = "+" K-Number = 0 Brak Treningu
        public string Czujnik_6;            // Czy Dany Czujnik Potrzebuje Trening K-Operator = "+" K-Number = 0 Brak Treningu
        public string Czujnik_7;            // Czy Dany Czujnik Potrzebuje Trening K-Operator = "+" K-Number = 0 Brak Treningu
        public string Czujnik_8;            // Czy Dany Czujnik Potrzebuje Trening K-Operator = "+" K-Number = 0 Brak Treningu

        public int SignTemp;        // K-Operator = "+" K-Number = 0 Brak Treningu
        public int DifferntStatus;  //Inicjalizacja Zmiennych
        public int UnitTemp;        // C/F
        public int AutoReport;      // v-1,1-Auto v-0,0-Brak Auto
        public long NastawaTime;     // Przechowuje czas ustawienia nastawy
        public int NastawaIsChange;  // Okresla czy wartosc nastawy sie zmienila
        public float LastTemp;        // ostatnia temepratura w kolejki
        public int TypProduktu;       // Typ Produktu
        public int BuzzerStatus;      // czy można załrzuszyć buzzer

        public int SensorLostStatus;   //Nieciągłość przewodu Dla kanałow i ich progow
        public int SensorLostStatus_2;
        public int SensorLostStatus_3;
        public int SensorLostStatus_4;
        public int SensorLostStatus_5;
        public int SensorLostStatus_6;
        public int SensorLostStatus_7;
        public int SensorLostStatus_8;


        public bool LastValueParam_2;   //Poprzedni status rejestru PARAM_2 - w celu nie kasowania 
        public bool LastValueParam_3;
        public bool LastValueParam_4;
        public bool LastValueParam_5;
        public bool LastValueParam_6;
        public bool LastValueParam_7;
        public bool LastValueParam_8;

        /// <summary>
        /// Channel one's alarm values carry no suffix, and the blocks with _2 to _8 repeat the same
        /// set for channels two to eight. The On, Up, Down, UpH and DownH values each have a setter
        /// and getter below; the Active flags have none and are only reached as fields.
        /// </summary>
        public int AlarmUpOn;           //Zmienne do kalibracji alarmu
        public int AlarmDownOn;
        public int AlarmUpActive;
        public int AlarmUp;
        public int AlarmDown;
        public int AlarmUpH;
        public int AlarmDownH;

        public int AlarmUpOn_2;
        public int AlarmDownOn_2;
        public int AlarmUpActive_2;
        public int AlarmDownActive_2;
        public int AlarmUp_2;
        public int AlarmDown_2;
        public int AlarmUpH_2;
        public int AlarmDownH_2;

        public int AlarmUpOn_3;
        public int AlarmDownOn_3;
        public int AlarmUpActive_3;
        public int AlarmDownActive_3;
        public int AlarmUp_3;
        public int AlarmDown_3;
        public int AlarmUpH_3;
        public int AlarmDownH_3;

        public int AlarmUpOn_4;
        public int AlarmDownOn_4;
        public int AlarmUpActive_4;
        public int AlarmDownActive_4;
        public int AlarmUp_4;
        public int AlarmDown_4;
        public int AlarmUpH_4;
        public int AlarmDownH_4;

        public int AlarmUpOn_5;
        public int AlarmDownOn_5;
        public int AlarmUpActive_5;
        public int AlarmDownActive_5;
        public int AlarmUp_5;
        public int AlarmDown_5;
        public int AlarmUpH_5;
        public int AlarmDownH_5;

        public int AlarmUpOn_6;
        public int AlarmDownOn_6;
        public int AlarmUpActive_6;
        public int AlarmDownActive_6;
        public int AlarmUp_6;
        public int AlarmDown_6;
        public int AlarmUpH_6;
        public int AlarmDownH_6;

        public int AlarmUpOn_7;
        public int AlarmDownOn_7;
        public int AlarmUpActive_7;
        public int AlarmDownActive_7;
        public int AlarmUp_7;
        public int AlarmDown_7;
        public int AlarmUpH_7;
        public int AlarmDownH_7;

        public int AlarmUpOn_8;
        public int AlarmDownOn_8;
        public int AlarmUpActive_8;
        public int AlarmDownActive_8;
        public int AlarmUp_8;
        public int AlarmDown_8;
        public int AlarmUpH_8;
        public int AlarmDownH_8;
        public int SelectParam; 
        public int SepEnabParam;
        /// <summary>
        /// The min and max set points are float so that setSeperator can leave tenths in the
        /// channel-one pair, but their setters accept int and their getters truncate back to int,
        /// so a 4.5 is read back as 4 through getMintemp.
        /// </summary>
        public float Hysteresis;  // Zmienne do Nastawy Temperatury
        public float MinTempSet; 
        public float MaxTempSet;
        public float MinTempSet_2;
        public float MaxTempSet_2;
        public float MinTempSet_3;
        public float MaxTempSet_3;
        public float MinTempSet_4;
        public float MaxTempSet_4;
        public float MinTempSet_5;
        public float MaxTempSet_5;
        public float MinTempSet_6;
        public float MaxTempSet_6;
        public float MinTempSet_7;
        public float MaxTempSet_7;
        public float MinTempSet_8;
        public float MaxTempSet_8;
        /// <summary>
        /// Also divided by ten in setSeperator when the flag is 1, so a stored 15 becomes 1.5,
        /// which getSenOffSetParam then returns as 1.
        /// </summary>
        public float SenOffsetParam;  
        public int OperatingType;
        public int CompresStartDelay; //Opoznienie Zalaczenia Sprezarki
        public int CompresStopStart;  //Zmienna decyduje o zachowaniu się produktu przy przekroczeniu temperatury mniejszej
        public int CompresStopStart1;  //Zmienna decyduje o zachowaniu się produktu przy przekroczeniu temperatury mniejszej
        public int SensDefectParam;  // Zmienne Sensora Czujnika
        public int CompresIsActive;
        public int CompresIsInActiv;
        public int BuzzerFun;  //Zmienne decydujace o aktywowaniu Buzzera
        public int BuzzerIsActive;
        public int CommModSel;   // conf
        /// <summary>
        /// The timer tick reads this field from every product that findAll returns and uses it to
        /// build that product's read command, so it is the value that tells the polled products
        /// apart on the shared port.
        /// </summary>
        public int SlaveIdParam;    
        public int ProgSecAccPass;    //Zmenna Odpowiedziana za Hasla Produktu 

        /// <summary>
        /// Every control field starts as a new instance, so the setters that empty the old
        /// control's text before swapping it, such as setTxTId, do not meet null on their first
        /// call.
        /// </summary>
        public Button Rodzaj1 = new Button();  // Parametry Produktu
        public Button Rodzaj2 = new Button();
        public Button Rodzaj3 = new Button();
        public Label Nazwa = new Label();
        public Label Max = new Label();
        public Label Min = new Label();
        public Label Default = new Label();
        public Label Postep = new Label();
        public Label Etykieta = new Label();

        public Button btn = new Button();
        public Button btnAddEdit = new Button();     //Inne Parametry
        public ProgressBar progressBar = new ProgressBar();
        public Label StatusParam = new Label();
        /// <summary>
        /// The timer tick writes each reading here, into this instance's box, and not into a box of
        /// the product being polled.
        /// </summary>
        public TextBox txt_Pomiar = new TextBox();
        public TextBox txt_ID = new TextBox();
        public TextBox txt_Nazwa = new TextBox();
        public TextBox txt_Typ = new TextBox();
        public TextBox txt_Nastawa = new TextBox();
        public Button btnPlus = new Button();
        public Button btnWroc = new Button();
        public Button btnMinus = new Button();
        public Button btnStatus = new Button();
        public Button btnSzczgoly = new Button();
        public Button btnEdycja = new Button();
        public Label LabelId = new Label();
        public Label LabelTyp = new Label();
        public ListBox listBox = new ListBox();
        public ListBox ListaPortow = new ListBox();
        public Button btndodaj = new Button();
        public Button btnUp = new Button();
        public Button btnDown = new Button();
        public Button btnBack = new Button();
        public Label Wartosc = new Label();

        /// <summary>
        /// The channel-one reading is float while channels two to eight are int, and their setters
        /// and getters keep the same types, so fractions exist only on channel one.
        /// </summary>
        public float TempValue;       //Zmiennie dla temperatury
        public int TempValue_2;
        public int TempValue_3;
        public int TempValue_4;
        public int TempValue_5;
        public int TempValue_6;
        public int TempValue_7;
        public int TempValue_8;

        public int LedStatus;
        public int DeviceStatus;   //Digital0 - Cooling 1- Disable, Digital1 - alarm 2
        public int OutputStatus;
        public int DevTypVers;

        /// <summary>
        /// The channel-one set point is divided by ten in setSeperator along with the min, max and
        /// offset; the _2 to _8 set points are not touched there.
        /// </summary>
        public float TempSetVal; //Zmienne dla nastawy
        public float TempSetVal_2;
        public float TempSetVal_3;
        public float TempSetVal_4;
        public float TempSetVal_5;
        public float TempSetVal_6;
        public float TempSetVal_7;
        public float TempSetVal_8;
       
        public Label lblTimeStatus_1 = new Label();
        public Label lblTimeStatus_2 = new Label();

       
        public ComboBox comboTyp = new ComboBox();

        public TextBox Sygnal = new TextBox();
        public TextBox Sygnal2 = new TextBox();

        public Label OutputLabel1 = new Label();
        public Label OutputLabel2 = new Label();
        public Label OutputLabel3 = new Label();

        public TextBox Working = new TextBox();

        public System.Windows.Controls.DataVisualization.Charting.Chart Wykres = new System.Windows.Controls.DataVisualization.Charting.Chart();
        public Pie PieChart = new Pie();
        public Pie ChartSing = new Pie();
        public Ellipse EllipseImg = new Ellipse();
        public Label TempLabel = new Label();
        public TextBox ListStatus = new TextBox();
        public TextBox ListStatus2 = new TextBox();
        public TextBox ListStatus3 = new TextBox();
        public Grid Contener = new Grid();
        public Grid GridOption = new Grid();
        public Grid TopContener = new Grid();
        public Label ListStatus_1 = new Label();
        public Label ListStatus_2 = new Label();

        //NextPowerGr
        public Label LblmSerial = new System.Windows.Controls.Label();
        public TextBox txtmSerial = new System.Windows.Controls.TextBox();
        public Label LblsKey = new System.Windows.Controls.Label();
        public TextBox txtsKey = new System.Windows.Controls.TextBox();

        //NEXTMODEL
        public string Serial;
        public string Skey;
        public DateTime DateSave;

        /// <summary>
        /// Does nothing beyond the field initializers, so each new instance gets its own fresh
        /// controls, OnOff true, AlarmDownActive 1 and default zero or null for the rest.
        /// </summary>
        public Model()
        {
        }

        /// <summary>
        /// Stores the value and returns it, so a caller can assign and use it in one expression:
        /// setParam_1(3) leaves Param_1 at 3 and yields 3.
        /// </summary>
        public int setParam_1(int param)
        {
            Param_1 = param;
            return Param_1;
        }

        /// <summary>
        /// Same store-and-return pattern as setParam_1, for Param_2.
        /// </summary>
        public int setParam_2(int param)
        {
            Param_2 = param;
            return Param_2;
        }

        public void setKey(int key)
        {
            Key = key;
        }

        /// <summary>
        /// When getSepEnabParam() returns 1, divides the channel-one minimum, maximum, set point
        /// and sensor offset by ten, so a raw 255 becomes 25.5; any other flag value leaves them
        /// unchanged. Each call divides again, so it has to run once after the raw values are
        /// loaded: a second call would turn 25.5 into 2.55. Channels two to eight and Hysteresis
        /// are not rescaled.
        /// </summary>
        public void setSeperator()
        {
            if (getSepEnabParam() == 1)
            {
                // Float division, so the tenth survives here, though getMintemp later truncates it
                // away.
                MinTempSet /= 10;
                MaxTempSet /= 10;
                TempSetVal /= 10;
                SenOffsetParam /= 10;
            }
        }

        /// <summary>
        /// Only stores the value; getTypStatusu returns it unchanged and nothing else in this class
        /// reads it.
        /// </summary>
        public void setTypStatusu(int typ) //odpowiada za wyswietlanie sie konkretnej nastawy
        {
            typ_statusu = typ;
        }

        public int getTypStatusu()
        {
            return typ_statusu;
        }

        /// <summary>
        /// Writes Widok, which getView returns.
        /// </summary>
        public void setView(int param)
        {
            Widok = param;
        }

        /// <summary>
        /// Display flags for channels one to eight are stored as given, with no range check, and
        /// get_OnOff_N returns each one unchanged.
        /// </summary>
        public void setOnOff_1(int val)
        {
            OnOff_1 = val;
        }

        public void setOnOff_2(int val)
        {
            OnOff_2 = val;
        }

        public void setOnOff_3(int val)
        {
            OnOff_3 = val;
        }

        public void setOnOff_4(int val)
        {
            OnOff_4 = val;
        }

        public void setOnOff_5(int val)
        {
            OnOff_5 = val;
        }

        public void setOnOff_6(int val)
        {
            OnOff_6 = val;
        }

        public void setOnOff_7(int val)
        {
            OnOff_7 = val;
        }

        public void setOnOff_8(int val)
        {
            OnOff_8 = val;
        }

        /// <summary>
        /// The sensor strings for channels one to eight are stored by reference with no checks; a
        /// null passed in comes back from getCzujnik_N as null.
        /// </summary>
        public void setCzujnik_1(string param) 
        {
            Czujnik_1 = param;
        }

        public void setCzujnik_2(string param)
        {
            Czujnik_2 = param;
        }

        public void setCzujnik_3(string param)
        {
            Czujnik_3 = param;
        }

        public void setCzujnik_4(string param)
        {
            Czujnik_4 = param;
        }

        public void setCzujnik_5(string param)
        {
            Czujnik_5 = param;
        }

        public void setCzujnik_6(string param)
        {
            Czujnik_6 = param;
        }

        public void setCzujnik_7(string param)
        {
            Czujnik_7 = param;
        }

        public void setCzujnik_8(string param)
        {
            Czujnik_8 = param;
        }


        /// <summary>
        /// Stored as given; getAutoReport returns the same int.
        /// </summary>
        public void setAutoReport(int report)
        {
            AutoReport = report;
        }

        public void setTypProduktu(int typ) //czy nowy czy starszy rodzaj produktu
        {
            TypProduktu = typ;
        }

        public void setOnOff(bool onoff) //zmiana wartosci czy produkt jest aktywny czy dezaktywowany
        {
            OnOff = onoff;
        }

        /// <summary>
        /// Returns the flag last written by setOnOff or by setTimeOut, since both assign OnOff.
        /// </summary>
        public bool getOnOf() 
        {
            return OnOff;
        }

        /// <summary>
        /// Replaces the stored label reference, and getStatusParam hands back that same control
        /// object, so text set through either caller lands on one label.
        /// </summary>
        public void setStatusParam (Label statusp)  //budowa tekstu do statusParam
        {
            StatusParam = statusp;
        }

        public Label getStatusParam() //zwraca sie dane z statusParam 
        {
            return StatusParam;
        }

        /// <summary>
        /// Only swaps the stored reference; the button previously held is left as it was.
        /// </summary>
        public void setBtnRodzaj1(Button btn )  //budowa rodzaji produktu
        {
            Rodzaj1 = btn;
        }

        public void setBtnRodzaj2(Button btn)  //budowa rodzaji produktu
        {
            Rodzaj2 = btn;
        }

        public void setBtnRodzaj3(Button btn) //budowa rodzaji produktu
        {
            Rodzaj3 = btn;
        }

        public void setMax (Label max)//wyswietla  max temp
        {
            Max = max;
        }

        public void setMin(Label min)//wyswietla min  temp
        {
            Min = min;
        }

        public void setDefault (Label domyslne)
        {
            Default = domyslne;
        }

        public void setLabelTyp(Label labeltyp) //label typu produktu
        {
            LabelTyp = labeltyp;
        }

        

        /// <summary>
        /// Stores the button and returns id unchanged; id plays no part in the stored state.
        /// </summary>
        public int setbtnUp(Button btnn, int id)  
        {
            btnUp = btnn;
            return id;
        }

        /// <summary>
        /// Same as setbtnUp, for the down button.
        /// </summary>
        public int setbtnDown(Button btnn, int id)
        {
            btnDown = btnn;
            return id;
        }

        /// <summary>
        /// Only the button is stored, into btndodaj.
        /// </summary>
        public void setclikbtn(Button button, Model model)
        {
            btndodaj = button;

        }

        /// <summary>
        /// Empties the text of the box held so far, then keeps the new one; the new box's text is
        /// left as it is. On the first call the emptied box is the one created with the field,
        /// which is never shown by this class.
        /// </summary>
        public void setTxTId(TextBox txt) //odpowiada za wpaisywanie numeru urzadzenia
        {
            txt_ID.Text = "";  //czyszczenie
            txt_ID = txt;
        }

        /// <summary>
        /// Same clear-then-replace order as setTxTId, for the type box.
        /// </summary>
        public void setTxtTyp(TextBox txt) //odpwoadza za liste wybor rodzaju urzadzenia
        {
            txt_Typ.Text = "";  //czyszczenie
            txt_Typ = txt;
        }

        /// <summary>
        /// The enabled state of btn is decided from the text of the box held before this call, and
        /// the new box is stored only afterwards, so the new box's text affects btn on the next
        /// call. btn is whichever button setBtn stored last, so setBtn must run first for this to
        /// reach the intended button.
        /// </summary>
        public void setTxTNazwa(TextBox txt)  // odpowiada za nazwe urzadzenia
        {
            if (txt_Nazwa.Text == "")  //odpowiada za nadawanie aktywnosci przyciskowi "zapisz"
            {
                btn.IsEnabled = false;
            }
            else btn.IsEnabled = true;
            txt_Nazwa = txt;
        }

        /// <summary>
        /// this. is needed here because the parameter has the same name as the field.
        /// </summary>
        public void setBtn(Button btn)
        {
            this.btn = btn;
        }

        public void setBtnBack(Button btn)
        {
            btnBack = btn;
        }

        public void setBtnPlus(Button btn)
        {
            btnPlus = btn;
        }

        public void setBtnMinus(Button btn)
        {
            btnMinus = btn;
        }

        /// <summary>
        /// Replaces the reference only; the items of the old list are not copied into the new one.
        /// </summary>
        public void setListBox(ListBox list)
        {
            listBox = list;
        }

        public void setListaPortow(ListBox list) //odpowiada za wpisywanie wybranego portu
        {
            ListaPortow = list;
        }

        public void setProgressBar(ProgressBar Pgb)
        {
            progressBar = Pgb;
        }

        public void setWartosc(Label wartosc) //odpowiada za wyswitelanie aktualnej temperatury
        {
            Wartosc = wartosc;
        }

        public void setEtykieta(Label etykieta) 
        {
            Etykieta = etykieta;
        }

        public void setcomboTyp(ComboBox combobox)
        {
            comboTyp = combobox;
        }

        public void setGridContener (Grid contener)  //Grid elementow widocznych na porcie
        {
            Contener = contener;
        }

        public void setPostep(Label lab)
        {
            Postep = lab;
        }

        public void setNazwa(Label lab)
        {
            Nazwa = lab;
        }

        public void setTxt_Nastawa(TextBox txt)
        {
            txt_Nastawa = txt;
        }

        /// <summary>
        /// Empties the old measurement box, keeps the new one, then calls setTimeOut with the
        /// current OnOff. With the default true, the shared timer starts and later ticks write into
        /// this new box; after setOnOff(false) the call stops the timer instead.
        /// </summary>
        public void setTxt_Pomiar(TextBox txt)
        {
            txt_Pomiar.Text = "";
            txt_Pomiar = txt;
            setTimeOut(OnOff);   //Tu mamy zdefiniowane co sie dzieje po kliknciu w urzadzenie 
     
        }

        /// <summary>
        /// Subscribes this instance's tick handler, sets a two-second interval, starts the timer
        /// and then applies onoff to both OnOff and the timer's enabled state. The interval here
        /// replaces any earlier one, because the timer is shared.
        /// </summary>
        public void setTimeOut(bool onoff) //odpodwiada za gonienie programu
        {
            // Handlers added by different instances all stay subscribed to the static timer, so on
            // each tick every one of them runs and writes into its own instance's txt_Pomiar.
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 2);
            dispatcherTimer.Start();

            OnOff = onoff;
            // Setting IsEnabled to false right after Start stops the timer again, so
            // setTimeOut(false) leaves polling off while still adding the subscription.
            dispatcherTimer.IsEnabled = onoff;
        }

        /// <summary>
        /// A DispatcherTimer raises Tick on its dispatcher's thread, so the handler can set
        /// txt_Pomiar.Text directly. For each product from findAll it builds a read command from
        /// tabTempValue and that product's SlaveIdParam, sends it, stores ReadTemp's result in the
        /// inherited temp and shows it. Each pass overwrites the box, so with three products only
        /// the third reading stays visible, and an empty list leaves the box unchanged.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            Model[] ArrayProdukt = findAll();     //Tu  jest funkcja wykomujaca sie w okreslonym czasie w nasz "dispatcherTimer.Start();"
            byte[] slaveIdObj;

            for (int i = 0; i < ArrayProdukt.Length; ++i)
            {
                slaveIdObj = Communication_Repository.setSlaveId(Communication_Repository.tabTempValue, ArrayProdukt[i].SlaveIdParam);
                // Every product is addressed through index 0 of GlobalElements.SerialPortArray;
                // only the slave id inside the command differs between products.
                Communication_Repository.CommandToProduct(GlobalElements.SerialPortArray[0], slaveIdObj);
                temp = Communication_Repository.ReadTemp();
                txt_Pomiar.Text = temp.ToString();
            }
        }


        /// <summary>
        /// The channel-one alarm setters store their int values as given with no range check; the
        /// _2 to _8 setters below repeat the same pattern channel by channel.
        /// </summary>
        public void setAlarmUpOn(int alarmUpOn)
        {
            AlarmUpOn = alarmUpOn;
        }

        public void setAlarmDownOn(int alarmDownOn)
        {
            AlarmDownOn = alarmDownOn;
        }

        public void setAlarmUp(int alarmUp)
        {
            AlarmUp = alarmUp;
        }

        public void setAlarmDown(int alarmDown)
        {
            AlarmDown = alarmDown;
        }

        public void setAlarmUpH(int alarmUpH)
        {
            AlarmUpH = alarmUpH;
        }

        public void setAlarmDownH(int alarmDownH)
        {
            AlarmDownH = alarmDownH;
        }

        public void setAlarmUpOn_2(int alarmUpOn)
        {
            AlarmUpOn_2 = alarmUpOn;
        }

        public void setAlarmDownOn_2(int alarmDownOn)
        {
            AlarmDownOn_2 = alarmDownOn;
        }

        public void setAlarmUp_2(int alarmUp)
        {
            AlarmUp_2 = alarmUp;
        }

        public void setAlarmDown_2(int alarmDown)
        {
            AlarmDown_2 = alarmDown;
        }

        public void setAlarmUpH_2(int alarmUpH)
        {
            AlarmUpH_2 = alarmUpH;
        }

        public void setAlarmDownH_2(int alarmDownH)
        {
            AlarmDownH_2 = alarmDownH;
        }

        public void setAlarmUpOn_3(int alarmUpOn)
        {
            AlarmUpOn_3 = alarmUpOn;
        }

        public void setAlarmDownOn_3(int alarmDownOn)
        {
            AlarmDownOn_3 = alarmDownOn;
        }

        public void setAlarmUp_3(int alarmUp)
        {
            AlarmUp_3 = alarmUp;
        }

        public void setAlarmDown_3(int alarmDown)
        {
            AlarmDown_3 = alarmDown;
        }

        public void setAlarmUpH_3(int alarmUpH)
        {
            AlarmUpH_3 = alarmUpH;
        }

        public void setAlarmDownH_3(int alarmDownH)
        {
            AlarmDownH_3 = alarmDownH;
        }

        public void setAlarmUpOn_4(int alarmUpOn)
        {
            AlarmUpOn_4 = alarmUpOn;
        }

        public void setAlarmDownOn_4(int alarmDownOn)
        {
            AlarmDownOn_4 = alarmDownOn;
        }

        public void setAlarmUp_4(int alarmUp)
        {
            AlarmUp_4 = alarmUp;
        }

        public void setAlarmDown_4(int alarmDown)
        {
            AlarmDown_4 = alarmDown;
        }

        public void setAlarmUpH_4(int alarmUpH)
        {
            AlarmUpH_4 = alarmUpH;
        }

        public void setAlarmDownH_4(int alarmDownH)
        {
            AlarmDownH_4 = alarmDownH;
        }

        public void setAlarmUpOn_5(int alarmUpOn)
        {
            AlarmUpOn_5 = alarmUpOn;
        }

        public void setAlarmDownOn_5(int alarmDownOn)
        {
            AlarmDownOn_5 = alarmDownOn;
        }

        public void setAlarmUp_5(int alarmUp)
        {
            AlarmUp_5 = alarmUp;
        }

        public void setAlarmDown_5(int alarmDown)
        {
            AlarmDown_5 = alarmDown;
        }

        public void setAlarmUpH_5(int alarmUpH)
        {
            AlarmUpH_5 = alarmUpH;
        }

        public void setAlarmDownH_5(int alarmDownH)
        {
            AlarmDownH_5 = alarmDownH;
        }

        public void setAlarmUpOn_6(int alarmUpOn)
        {
            AlarmUpOn_6 = alarmUpOn;
        }

        public void setAlarmDownOn_6(int alarmDownOn)
        {
            AlarmDownOn_6 = alarmDownOn;
        }

        public void setAlarmUp_6(int alarmUp)
        {
            AlarmUp_6 = alarmUp;
        }

        public void setAlarmDown_6(int alarmDown)
        {
            AlarmDown_6 = alarmDown;
        }

        public void setAlarmUpH_6(int alarmUpH)
        {
            AlarmUpH_6 = alarmUpH;
        }

        public void setAlarmDownH_6(int alarmDownH)
        {
            AlarmDownH_6 = alarmDownH;
        }

        public void setAlarmUpOn_7(int alarmUpOn)
        {
            AlarmUpOn_7 = alarmUpOn;
        }

        public void setAlarmDownOn_7(int alarmDownOn)
        {
            AlarmDownOn_7 = alarmDownOn;
        }

        public void setAlarmUp_7(int alarmUp)
        {
            AlarmUp_7 = alarmUp;
        }

        public void setAlarmDown_7(int alarmDown)
        {
            AlarmDown_7 = alarmDown;
        }

        public void setAlarmUpH_7(int alarmUpH)
        {
            AlarmUpH_7 = alarmUpH;
        }

        public void setAlarmDownH_7(int alarmDownH)
        {
            AlarmDownH_7 = alarmDownH;
        }

        public void setAlarmUpOn_8(int alarmUpOn)
        {
            AlarmUpOn_8 = alarmUpOn;
        }

        public void setAlarmDownOn_8(int alarmDownOn)
        {
            AlarmDownOn_8 = alarmDownOn;
        }

        public void setAlarmUp_8(int alarmUp)
        {
            AlarmUp_8 = alarmUp;
        }

        public void setAlarmDown_8(int alarmDown)
        {
            AlarmDown_8 = alarmDown;
        }

        public void setAlarmUpH_8(int alarmUpH)
        {
            AlarmUpH_8 = alarmUpH;
        }

        public void setAlarmDownH_8(int alarmDownH)
        {
            AlarmDownH_8 = alarmDownH;
        }


        /// <summary>
        /// Stored as given; getSelectParam returns it unchanged.
        /// </summary>
        public void setSelectParam(int selectParam)
        {
            SelectParam = selectParam;
        }

        /// <summary>
        /// A value of 1 makes setSeperator divide by ten, so this must be set before setSeperator
        /// runs; setting it afterwards does not rescale anything by itself.
        /// </summary>
        public void setSepEnabParam(int sepEnab)
        {
            SepEnabParam = sepEnab;
        }

        /// <summary>
        /// Takes an int and stores it in the float field; getHysteresis truncates back to int, and
        /// setSeperator never rescales this value.
        /// </summary>
        public void setHysteresis(int hysteresis) //Odpowiada za wartosci wyswietlanie na stronie ustawien panelowych
        {
            Hysteresis = hysteresis;
        }

        /// <summary>
        /// The min and max setters take int, so the values they store are whole numbers; a fraction
        /// can only appear later through setSeperator, and only in the channel-one pair.
        /// </summary>
        public void SetMintemp(int min)
        {
            MinTempSet = min;
        }

        public void setMaxTemp(int max)
        {
            MaxTempSet = max;
        }

        public void SetMintemp_2(int min)
        {
            MinTempSet_2 = min;
        }

        public void setMaxTemp_2(int max)
        {
            MaxTempSet_2 = max;
        }

        public void SetMintemp_3(int min)
        {
            MinTempSet_3 = min;
        }

        public void setMaxTemp_3(int max)
        {
            MaxTempSet_3 = max;
        }

        public void SetMintemp_4(int min)
        {
            MinTempSet_4 = min;
        }

        public void setMaxTemp_4(int max)
        {
            MaxTempSet_4 = max;
        }

        public void SetMintemp_5(int min)
        {
            MinTempSet_5 = min;
        }

        public void setMaxTemp_5(int max)
        {
            MaxTempSet_5 = max;
        }

        public void SetMintemp_6(int min)
        {
            MinTempSet_6 = min;
        }

        public void setMaxTemp_6(int max)
        {
            MaxTempSet_6 = max;
        }

        public void SetMintemp_7(int min)
        {
            MinTempSet_7 = min;
        }

        public void setMaxTemp_7(int max)
        {
            MaxTempSet_7 = max;
        }

        public void SetMintemp_8(int min)
        {
            MinTempSet_8 = min;
        }

        public void setMaxTemp_8(int max)
        {
            MaxTempSet_8 = max;
        }

        public void setSenOffSetParam(int senOffsetParam)
        {
            SenOffsetParam = senOffsetParam;

        }

        public void setOperatingType(int operatingType)
        {
            OperatingType = operatingType;
        }

        public void setCompresStartDelay(int compressStartDelay)
        {
            CompresStartDelay = compressStartDelay;
        }

        public void setCompresStopStart(int compressStopStart)
        {
            CompresStopStart = compressStopStart;
        }

        public void setCompresStopStart1(int compressStopStart1)
        {
            CompresStopStart1 = compressStopStart1;
        }

        public void setSensDefectParam(int sensDefectParam)
        {
            SensDefectParam = sensDefectParam;
        }

        public void setCompresIsActive(int compressIsActive)
        {
            CompresIsActive = compressIsActive;
        }

        public void setCompresIsInActive(int compresIsInActive)
        {
            CompresIsInActiv = compresIsInActive;
        }

        public void setBuzzerFun(int buzzerFun)
        {
            BuzzerFun = buzzerFun;
        }

        public void setBuzzerIsActive(int buzzerIsActive)
        {
            BuzzerIsActive = buzzerIsActive;
        }

        public void setCommModSel(int commModSel)
        {
            CommModSel = commModSel;
        }

        /// <summary>
        /// The timer tick reads this value from the products that findAll returns, so a changed id
        /// is used on the next pass for whichever product holds it.
        /// </summary>
        public void setSlaveIdParam(int slaveIdParam)
        {
            SlaveIdParam = slaveIdParam;
        }

        public void setProgSecAccPass(int progSecAccPass)
        {
            ProgSecAccPass = progSecAccPass;
        }

        /// <summary>
        /// Only channel one takes a float reading; setTempValue_2 to _8 accept int, matching their
        /// fields.
        /// </summary>
        public void setTempValue_1(float tempValue)
        {
            TempValue = tempValue;
        }

        public void setTempValue_2(int tempValue)
        {
            TempValue_2 = tempValue;
        }

        public void setTempValue_3(int tempValue)
        {
            TempValue_3 = tempValue;
        }

        public void setTempValue_4(int tempValue)
        {
            TempValue_4 = tempValue;
        }

        public void setTempValue_5(int tempValue)
        {
            TempValue_5 = tempValue;
        }

        public void setTempValue_6(int tempValue)
        {
            TempValue_6 = tempValue;
        }

        public void setTempValue_7(int tempValue)
        {
            TempValue_7 = tempValue;
        }

        public void setTempValue_8(int tempValue)
        {
            TempValue_8 = tempValue;
        }

        /// <summary>
        /// LedStatus, DeviceStatus, OutputStatus and DevTypVers are stored as given with no
        /// decoding; their getters return the same ints.
        /// </summary>
        public void setLedStatus(int ledStatus)
        {
            LedStatus = ledStatus;
        }

        public void setDeviceStatus(int deviceStatus)
        {
            DeviceStatus = deviceStatus;
        }

        public void setOutputStatus(int outputStatus)
        {
            OutputStatus = outputStatus;
        }

        public void setDevTypVers(int devTypVers)
        {
            DevTypVers = devTypVers;
        }

        /// <summary>
        /// Set points are float for all eight channels, unlike the readings, and their getters
        /// return them without truncation.
        /// </summary>
        public void setTempSetVal(float tempSetValue)
        {
            TempSetVal = tempSetValue;
        }

        public void setTempSetVal_2(float tempSetValue)
        {
            TempSetVal_2 = tempSetValue;
        }

        public void setTempSetVal_3(float tempSetValue)
        {
            TempSetVal_3 = tempSetValue;
        }

        public void setTempSetVal_4(float tempSetValue)
        {
            TempSetVal_4 = tempSetValue;
        }
        public void setTempSetVal_5(float tempSetValue)
        {
            TempSetVal_5 = tempSetValue;
        }

        public void setTempSetVal_6(float tempSetValue)
        {
            TempSetVal_6 = tempSetValue;
        }

        public void setTempSetVal_7(float tempSetValue)
        {
            TempSetVal_7 = tempSetValue;
        }

        public void setTempSetVal_8(float tempSetValue)
        {
            TempSetVal_8 = tempSetValue;
        }

        /// <summary>
        /// Returns the channel flag unchanged; the same holds for channels two to eight below.
        /// </summary>
        public int get_OnOff_1()
        {
            return OnOff_1;
        }

        public int get_OnOff_2()
        {
            return OnOff_2;
        }

        public int get_OnOff_3()
        {
            return OnOff_3;
        }

        public int get_OnOff_4()
        {
            return OnOff_4;
        }

        public int get_OnOff_5()
        {
            return OnOff_5;
        }

        public int get_OnOff_6()
        {
            return OnOff_6;
        }

        public int get_OnOff_7()
        {
            return OnOff_7;
        }

        public int get_OnOff_8()
        {
            return OnOff_8;
        }


        public int getParam_1()
        {
            return Param_1;
        }


        public int getParam_2()
        {
            return Param_2;
        }

        /// <summary>
        /// Returns whatever setKey stored last, or 0 for a new instance.
        /// </summary>
        public int getKey()
        {
            return Key;
        }

        public int getView()
        {
            return Widok;
        }

        public string getCzujnik_1()
        {
            return Czujnik_1;
        }

        public string getCzujnik_2()
        {
            return Czujnik_2;
        }

        public string getCzujnik_3()
        {
            return Czujnik_3;
        }

        public string getCzujnik_4()
        {
            return Czujnik_4;
        }

        public string getCzujnik_5()
        {
            return Czujnik_5;
        }

        public string getCzujnik_6()
        {
            return Czujnik_6;
        }

        public string getCzujnik_7()
        {
            return Czujnik_7;
        }

        public string getCzujnik_8()
        {
            return Czujnik_8;
        }

        public int getAutoReport()
        {
            return AutoReport;
        }

        public int getTypProduktu()
        {
            return TypProduktu;
        }

        /// <summary>
        /// The alarm getters return the stored int unchanged for every channel; none of them apply
        /// scaling or checks.
        /// </summary>
        public int getAlarmUpOn()
        {
            return AlarmUpOn;
        }

        public int getAlarmDownOn()
        {
            return AlarmDownOn;
        }

        public int getAlarmUp()
        {
            return AlarmUp;
        }

        public int getAlarmDown()
        {
            return AlarmDown;
        }

        public int getAlarmUpH()
        {
            return AlarmUpH;
        }

        public int getAlarmDownH()
        {
            return AlarmDownH;
        }

        public int getAlarmUpOn_2()
        {
            return AlarmUpOn_2;
        }

        public int getAlarmDownOn_2()
        {
            return AlarmDownOn_2;
        }

        public int getAlarmUp_2()
        {
            return AlarmUp_2;
        }

        public int getAlarmDown_2()
        {
            return AlarmDown_2;
        }

        public int getAlarmUpH_2()
        {
            return AlarmUpH_2;
        }

        public int getAlarmDownH_2()
        {
            return AlarmDownH_2;
        }

        public int getAlarmUpOn_3()
        {
            return AlarmUpOn_3;
        }

        public int getAlarmDownOn_3()
        {
            return AlarmDownOn_3;
        }

        public int getAlarmUp_3()
        {
            return AlarmUp_3;
        }

        public int getAlarmDown_3()
        {
            return AlarmDown_3;
        }

        public int getAlarmUpH_3()
        {
            return AlarmUpH_3;
        }

        public int getAlarmDownH_3()
        {
            return AlarmDownH_3;
        }

        public int getAlarmUpOn_4()
        {
            return AlarmUpOn_4;
        }

        public int getAlarmDownOn_4()
        {
            return AlarmDownOn_4;
        }

        public int getAlarmUp_4()
        {
            return AlarmUp_4;
        }

        public int getAlarmDown_4()
        {
            return AlarmDown_4;
        }

        public int getAlarmUpH_4()
        {
            return AlarmUpH_4;
        }

        public int getAlarmDownH_4()
        {
            return AlarmDownH_4;
        }

        public int getAlarmUpOn_5()
        {
            return AlarmUpOn_5;
        }

        public int getAlarmDownOn_5()
        {
            return AlarmDownOn_5;
        }

        public int getAlarmUp_5()
        {
            return AlarmUp_5;
        }

        public int getAlarmDown_5()
        {
            return AlarmDown_5;
        }

        public int getAlarmUpH_5()
        {
            return AlarmUpH_5;
        }

        public int getAlarmDownH_5()
        {
            return AlarmDownH_5;
        }

        public int getAlarmUpOn_6()
        {
            return AlarmUpOn_6;
        }

        public int getAlarmDownOn_6()
        {
            return AlarmDownOn_6;
        }

        public int getAlarmUp_6()
        {
            return AlarmUp_6;
        }

        public int getAlarmDown_6()
        {
            return AlarmDown_6;
        }

        public int getAlarmUpH_6()
        {
            return AlarmUpH_6;
        }

        public int getAlarmDownH_6()
        {
            return AlarmDownH_6;
        }

        public int getAlarmUpOn_7()
        {
            return AlarmUpOn_7;
        }

        public int getAlarmDownOn_7()
        {
            return AlarmDownOn_7;
        }

        public int getAlarmUp_7()
        {
            return AlarmUp_7;
        }

        public int getAlarmDown_7()
        {
            return AlarmDown_7;
        }

        public int getAlarmUpH_7()
        {
            return AlarmUpH_7;
        }

        public int getAlarmDownH_7()
        {
            return AlarmDownH_7;
        }

        public int getAlarmUpOn_8()
        {
            return AlarmUpOn_8;
        }

        public int getAlarmDownOn_8()
        {
            return AlarmDownOn_8;
        }

        public int getAlarmUp_8()
        {
            return AlarmUp_8;
        }

        public int getAlarmDown_8()
        {
            return AlarmDown_8;
        }

        public int getAlarmUpH_8()
        {
            return AlarmUpH_8;
        }

        public int getAlarmDownH_8()
        {
            return AlarmDownH_8;
        }

        public int getSelectParam()
        {
            return SelectParam;
        }

        public int getSepEnabParam()
        {
            return SepEnabParam;
        }

        /// <summary>
        /// Casts to int, which truncates toward zero: 2.7 gives 2 and -2.7 gives -2.
        /// </summary>
        public int getHysteresis()
        {
            return (int)Hysteresis;
        }

        /// <summary>
        /// Truncates like getHysteresis, so after setSeperator turns 255 into 25.5 this returns 25;
        /// code that needs the tenth reads MinTempSet directly.
        /// </summary>
        public int getMintemp()
        {
            return (int)MinTempSet;
        }

        /// <summary>
        /// Same truncation as getMintemp, for the channel-one maximum; the _2 to _8 getters
        /// truncate in the same way.
        /// </summary>
        public int getMaxTemp()
        {
            return (int)MaxTempSet;
        }

        public int getMintemp_2()
        {
            return (int)MinTempSet_2;
        }

        public int getMaxTemp_2()
        {
            return (int)MaxTempSet_2;
        }

        public int getMintemp_3()
        {
            return (int)MinTempSet_3;
        }

        public int getMaxTemp_3()
        {
            return (int)MaxTempSet_3;
        }

        public int getMintemp_4()
        {
            return (int)MinTempSet_4;
        }

        public int getMaxTemp_4()
        {
            return (int)MaxTempSet_4;
        }

        public int getMintemp_5()
        {
            return (int)MinTempSet_5;
        }

        public int getMaxTemp_5()
        {
            return (int)MaxTempSet_5;
        }

        public int getMintemp_6()
        {
            return (int)MinTempSet_6;
        }

        public int getMaxTemp_6()
        {
            return (int)MaxTempSet_6;
        }

        public int getMintemp_7()
        {
            return (int)MinTempSet_7;
        }

        public int getMaxTemp_7()
        {
            return (int)MaxTempSet_7;
        }

        public int getMintemp_8()
        {
            return (int)MinTempSet_8;
        }

        public int getMaxTemp_8()
        {
            return (int)MaxTempSet_8;
        }

        /// <summary>
        /// Same truncation toward zero: an offset of -1.5 after setSeperator is returned as -1.
        /// </summary>
        public int getSenOffSetParam()
        {
            return (int)SenOffsetParam;
        }

        public int getOperatingType()
        {
            return OperatingType;
        }

        public int getCompresStartDelay()
        {
            return CompresStartDelay;
        }

        public int getCompresStopStart()
        {
            return CompresStopStart;
        }

        public int getCompresStopStart1()
        {
            return CompresStopStart1;
        }

        public int getSensDefectParam()
        {
            return SensDefectParam;
        }

        public int getCompresIsActive()
        {
            return CompresIsActive;
        }

        public int getCompresIsInActive()
        {
            return CompresIsInActiv;
        }

        public int getBuzzerFun()
        {
            return BuzzerFun;
        }

        public int getBuzzerIsActive()
        {
            return BuzzerIsActive;
        }

        public int getCommModSel()
        {
            return CommModSel;
        }

        /// <summary>
        /// Returns the address the timer tick uses for this product's read command.
        /// </summary>
        public int getSlaveIdParam()
        {

            return SlaveIdParam;
        }

        public int getProgSecAccPass()
        {
            return ProgSecAccPass;
        }

        /// <summary>
        /// Returns the float reading as is, so channel one keeps its fraction here, unlike channels
        /// two to eight.
        /// </summary>
        public float getTempValue_1()
        {
            return TempValue;
        }

        public int getTempValue_2()
        {
            return TempValue_2;
        }

        public int getTempValue_3()
        {
            return TempValue_3;
        }

        public int getTempValue_4()
        {
            return TempValue_4;
        }

        public int getTempValue_5()
        {
            return TempValue_5;
        }

        public int getTempValue_6()
        {
            return TempValue_6;
        }

        public int getTempValue_7()
        {
            return TempValue_7;
        }

        public int getTempValue_8()
        {
            return TempValue_8;
        }

        public int getLedStatus()
        {
            return LedStatus;
        }

        public int getDeviceStatus()
        {
            return DeviceStatus;
        }

        public int getOutputStatus()
        {
            return OutputStatus;
        }

        public int getDevTypVers()
        {
            return DevTypVers;
        }

        /// <summary>
        /// Returns the float without truncation, so a tenth left by setSeperator survives here,
        /// unlike in getMintemp.
        /// </summary>
        public float getTempSetVal()
        {
             return TempSetVal;
        }
        public float getTempSetVal_2()
        {
            return TempSetVal_2;
        }

        public float getTempSetVal_3()
        {
            return TempSetVal_3;
        }

        public float getTempSetVal_4()
        {
            return TempSetVal_4;
        }

        public float getTempSetVal_5()
        {
            return TempSetVal_5;
        }


        public float getTempSetVal_6()
        {
            return TempSetVal_6;
        }

        public float getTempSetVal_7()
        {
            return TempSetVal_7;
        }

        public float getTempSetVal_8()
        {
                  return TempSetVal_8;
        }


        public void setName(string name)
        {
            Name = name;
        }
        //ID
        public void SetId(int id)
        {
            // The value stored here is replaced by the next getId call, so it is seen only through
            // the Id field until then.
            Id = id;
        }

        /// <summary>
        /// Does not return the value given to SetId: it takes the Id of the first element of the
        /// inherited Produkt_Array, writes it into Id and returns it. An empty Produkt_Array makes
        /// the index throw, and a null one throws as well.
        /// </summary>
        public int getId()
        {

            // Overwriting the field means a later direct read of Id also sees the first element's
            // value, not the one SetId stored.
            Id = Produkt_Array[0].Id;
            return Id;
        }
        //NAME
        public string getName()
        {
            return Name;
        }


        //SERIAL       
        public void setSerial(string serial)
        {
            // Serial, Skey and DateSave are stored and returned as given, with no format checks.
            Serial = serial;
        }

        public string getSerial()
        {
            return Serial;
        }

        //SKEY       
        public void setSkey(string skey)
        {
            Skey = skey;
        }
        public string getSkey()
        {
            return Skey;
        }
        //DATESAVE

        public void setDateSave(DateTime DateSave)
        {
            // this. is needed because the parameter has the same name as the field it sets.
            this.DateSave = DateSave;
        }

        public DateTime getDateSave()
        {
            return DateSave;
        }

    }
}
