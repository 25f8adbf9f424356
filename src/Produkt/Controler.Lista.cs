/*
 * Builds and maintains the WPF product list, the product details panel and the product set loaded
 * from configuration files. list() builds a new card per product and reads its registers.
 * refreshList() re-adds each product's existing card instead. Both stack the cards at a top margin
 * that grows by a height chosen from the product type, then place the message list and the footer
 * below them. The edit, details and search handlers read a Model[] from the clicked button's Tag.
 * getConf parses each saved file into code/value pairs in the shared ListaParametrow, builds a
 * Model from them and registers it with create. WrapGrid, which getGrid sets, is the panel that
 * the list and details code fill and clear.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using System.Windows.Documents;
using System.Windows.Media; 
using System.Windows.Threading;
using Program01.Szczegoly;
using Program01.Wiadomosci;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Ink;
using System.Xml.Linq;
using System.ComponentModel;
using Program01.Baza;
using Program01.Plik;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization;
using System.Windows.Media.Effects;


namespace Program01.Produkt {
    partial class Controler : Repository {

        /// <summary>
        /// Scratch model shared by two methods: getConf puts a fresh Model here for each file, and
        /// ViewStyleRefrash points it at the product being redrawn, so it holds whichever product
        /// was handled last.
        /// </summary>
        Model model;
        /// <summary>
        /// Products in display order from the most recent list() or refreshList() run.
        /// </summary>
        Model[] tab;

        public BackgroundWorker backGround;
        
        Wiadomosci.Model Model_Wiadomosci;
        public int Rekordy ;
       
        private int[] counterStatus;
        private Timer timer;
        
        /// <summary>
        /// Redraws the list from sortViewStyle's order, reusing each product's existing card
        /// through RefrashView. The margin returned for one product is the top of the next, so for
        /// types 1, 2, 3 the cards sit at 0, 210 and 460, the message list at 740 and the footer at
        /// 1040.
        /// </summary>
        public void refreshList()
        {
            Grid messageGrid = new Grid();

            tab = sortViewStyle();
            
            int j = 0;
            int marginTop = 0;

            foreach (Model produkt in tab)
            {
                // RefrashView returns the margin for the next card; a type with no case adds no
                // card and leaves the margin as it was.
                marginTop = RefrashView(produkt, marginTop);
                j++;
            }


            messageGrid = Wiadomosci_Repository.MessageListView(marginTop);
            WrapGrid.Children.Add(messageGrid);

            // Here countProdukt is the loop count plus one, while list() stores the count plus
            // two.
            countProdukt = j + 1;
            showFooter(marginTop + 300);
        }
        /// <summary>
        /// Maps the product type to a card height and returns margin plus that height: type 1 adds
        /// 210, type 2 adds 250, and types 3, 4 and 8 add 280. For every drawn type the card itself
        /// is placed by ViewStyleRefrash at the incoming margin.
        /// </summary>
        public int RefrashView(Model produkt ,int margin) {

           switch (produkt.getTypProduktu())
            {
                case 1:

                    ViewStyleRefrash(produkt, margin); 
                    return margin += 210;
                   
                    
                case 2:

                    ViewStyleRefrash(produkt, margin); 
                    return margin += 250;
                   

                 case 3:

                    ViewStyleRefrash(produkt, margin); 
                    return margin += 280;
                    

                case 4:

                    ViewStyleRefrash(produkt, margin);
                    return margin += 280;
                    

                case 8:

                    ViewStyleRefrash(produkt, margin);
                    return margin += 280;
                // Any other type is not drawn and takes no vertical space.
                default:
                    return margin;
            }           
        
        }

        /// <summary>
        /// Same height table as RefrashView, but builds a new card: types 1 to 4 use ViewStyle1 to
        /// ViewStyle4, and type 8 shares ViewStyle4. Because both tables match, refreshList puts
        /// each card where list() first placed it; changing a height in one method and not the
        /// other shifts cards on refresh.
        /// </summary>
        public int selectView(Model produkt, int margin) {

            switch (produkt.getTypProduktu())
            {
                case 1:

                    ViewStyle1(produkt, margin);
                    return margin += 210;

                case 2:

                    ViewStyle2(produkt, margin);
                    return margin += 250;

                case 3:

                    ViewStyle3(produkt, margin);
                    return margin += 280;

                case 4:

                    ViewStyle4(produkt, margin);
                    return margin += 280;

                case 8:

                    ViewStyle4(produkt, margin);
                    return margin += 280;
                default:
                    return margin;
            }   
        
        }

        /// <summary>
        /// Builds the list the first time from sortProduktArray's order, laying out cards like
        /// refreshList and also starting a register read for each product. Any exception ends the
        /// loop and shows a message box with the prefix "list ". Cards added before the failure
        /// stay, and the message list and footer are not added.
        /// </summary>
        public void list() {

            try
            {
               

                Grid messageGrid = new Grid();
                tab = sortProduktArray();

                int i = 0;
                int marginTop = 0;

                foreach (Model produkt in tab)
                {
                    // Card first, then the register read, for each product in turn.
                    marginTop = selectView(produkt, marginTop);

                    // The uid comes from the product type and the read is addressed by slave ID.
                    // It runs for every product, including types that selectView does not draw.
                    int uid = get_uidProdukt(produkt.getTypProduktu());
                    get_registers(uid, produkt.getSlaveIdParam());

                    i++;
                }

                messageGrid = Wiadomosci_Repository.MessageListView(marginTop);
                WrapGrid.Children.Add(messageGrid);

                // Count plus two here, unlike refreshList's plus one.
                countProdukt = i + 2;
                showFooter(marginTop + 300);
                
            }
            catch (Exception e) {
                MessageBox.Show("list " + e.Message);
            }
        }

        #region Edit

        /// <summary>
        /// Edit handler: the button's Tag holds a Model[] whose first element is the product. The
        /// periodic timer is stopped and Bgw cleared before the list is emptied, and nothing here
        /// restarts them. An online product opens a progress dialog (option 2, dialog code 6) to
        /// load its settings. An offline product is opened from its saved file by
        /// IgnoreAndOpenFromFile with the slave ID.
        /// </summary>
        public void listEdit(object sender, RoutedEventArgs e) {

            Model[] tag = (Model[])((Button)sender).Tag;
            Model produkt = tag[0];

            int id = produkt.SlaveIdParam;
            TypProd = produkt.getTypProduktu();


            Bgw = false;
            dispatcherTimer.Stop();
            // editprod holds the slave ID, and the online dialog receives it.
            editprod = id;

            setSizeForm();


            // The lightbox is given a bottom margin of 100, and its body also a top margin of 200,
            // before either dialog path runs.
            LightBoxWrap.Margin = new Thickness(0, 0, 0, 100);
            LightBoxBody.Margin = new Thickness(0, 200, 0, 100);

            WrapGrid.Children.Clear();

            if (produkt.isOnLine)
            {
                scrollBody.ScrollToTop();
                option = 2;
                Grid root = createProgressBar(0);
                showDialog(editprod, 6, "Ładowanie ustawień produktu", "Pobieranie parametrów", root);               
            }
            else if (!produkt.isOnLine) {
                IgnoreAndOpenFromFile(id);
            }

            scrollBody.ScrollToTop();
        }

        #endregion

        #region Details


        /// <summary>
        /// Details handler: option 1 and inDetails 1 are set before the details are built. Each
        /// click builds them into a new Szczegoly.Model, filled from the first product in the
        /// button's Tag.
        /// </summary>
        public void detailsList(object sender, RoutedEventArgs e)
        {

            option = 1;
            inDetails = 1;



            Szczegoly.Model DetailsModel = new Szczegoly.Model();

            Model[] tag = (Model[])((Button)sender).Tag;
            Model produkt = tag[0];

            getDetails(DetailsModel, produkt);


            scrollBody.ScrollToTop();
            
        }

        /// <summary>
        /// Fills DetailsModel from the product, draws the chart, requests the last hour of history,
        /// and rebuilds the detail sections and their message list inside SzczegolyGrid. Last of
        /// all it empties the list panel.
        /// </summary>
        public void getDetails(Szczegoly.Model DetailsModel ,Model produkt) {

               
            // The title has the same form as the list card label, for example "#5 " followed by
            // the name for slave ID 5.
            DetailsModel.Name = "#" + produkt.getSlaveIdParam()+" "+ produkt.getName();
            DetailsModel.ID = produkt.getSlaveIdParam();
            IdDetails = produkt.getSlaveIdParam();
            DetailsModel.isOnLine = produkt.isOnLine;
            Szczegoly_Repository.rysujWykres();
            IdDetails = produkt.SlaveIdParam;
            DetailsModel.TypProduktu = produkt.TypProduktu;
            // The window runs from one hour ago to now and is passed both as Unix times and as
            // DateTime values. DateTime.Now is read separately for each argument, so the bounds
            // can differ by the time the calls take.
            Szczegoly_Repository.getList(UnixSystemTime(DateTime.Now.AddHours(-1)), UnixSystemTime(DateTime.Now), produkt.SlaveIdParam, produkt,DateTime.Now.AddHours(-1), DateTime.Now);

            int marginWiadomosci = 0;

            // All eight section views and the detail message grid are emptied, and that grid is
            // detached from SzczegolyGrid. Without this, sections from the previously shown
            // product would remain, and adding the new message grid below could give an element
            // two parents.
            Szczegoly_Repository.View1.Children.Clear();
            Szczegoly_Repository.View2.Children.Clear();
            Szczegoly_Repository.View3.Children.Clear();
            Szczegoly_Repository.View4.Children.Clear();
            Szczegoly_Repository.View5.Children.Clear();
            Szczegoly_Repository.View6.Children.Clear();
            Szczegoly_Repository.View7.Children.Clear();
            Szczegoly_Repository.View8.Children.Clear();
            WiadomosciGridDetail.Children.Clear();
            SzczegolyGrid.Children.Remove(WiadomosciGridDetail);


            // codeView n builds n sections through selectView with indices 1 to n, each 330 high,
            // so the messages go at 330 times n. For n of 3 or more the grid height is set to that
            // plus 300, so code 3 gives 990 and 1290. Codes 1 and 2 keep the grid's current
            // height. Any other code builds no section and puts the messages at 0.
            int codeView = get_codeView(produkt.getTypProduktu());

            if (codeView == 1) {
                Szczegoly = Szczegoly_Repository.selectView(produkt, DetailsModel, 1);

                marginWiadomosci = 330;
            }
            if (codeView == 2) {
                Szczegoly = Szczegoly_Repository.selectView(produkt, DetailsModel, 1);
                Szczegoly2 = Szczegoly_Repository.selectView(produkt, DetailsModel, 2);

                marginWiadomosci = 660;
            }
            if (codeView == 3) {
                Szczegoly = Szczegoly_Repository.selectView(produkt, DetailsModel, 1);
                Szczegoly3 = Szczegoly_Repository.selectView(produkt, DetailsModel, 3);
                Szczegoly2 = Szczegoly_Repository.selectView(produkt, DetailsModel, 2);
                marginWiadomosci = 990;
                SzczegolyGrid.Height = 1290;
            }
            if (codeView == 4) {
                Szczegoly = Szczegoly_Repository.selectView(produkt, DetailsModel, 1);
                Szczegoly3 = Szczegoly_Repository.selectView(produkt, DetailsModel, 3);
                Szczegoly4 = Szczegoly_Repository.selectView(produkt, DetailsModel, 4);
                Szczegoly2 = Szczegoly_Repository.selectView(produkt, DetailsModel, 2);

                marginWiadomosci = 1320;
                SzczegolyGrid.Height = 1620;
            }
            if (codeView == 5) {
                Szczegoly = Szczegoly_Repository.selectView(produkt, DetailsModel, 1);
                Szczegoly3 = Szczegoly_Repository.selectView(produkt, DetailsModel, 3);
                Szczegoly4 = Szczegoly_Repository.selectView(produkt, DetailsModel, 4);
                Szczegoly2 = Szczegoly_Repository.selectView(produkt, DetailsModel, 2);
                Szczegoly5 = Szczegoly_Repository.selectView(produkt, DetailsModel, 5);
                marginWiadomosci = 1650;
                SzczegolyGrid.Height = 1950;
            }
            if (codeView == 6) {
                Szczegoly = Szczegoly_Repository.selectView(produkt, DetailsModel, 1);
                Szczegoly3 = Szczegoly_Repository.selectView(produkt, DetailsModel, 3);
                Szczegoly4 = Szczegoly_Repository.selectView(produkt, DetailsModel, 4);
                Szczegoly2 = Szczegoly_Repository.selectView(produkt, DetailsModel, 2);
                Szczegoly5 = Szczegoly_Repository.selectView(produkt, DetailsModel, 5);
                Szczegoly6 = Szczegoly_Repository.selectView(produkt, DetailsModel, 6);
                marginWiadomosci = 1980;
                SzczegolyGrid.Height = 2280;
            }
            if (codeView == 7) {
                Szczegoly = Szczegoly_Repository.selectView(produkt, DetailsModel, 1);
                Szczegoly3 = Szczegoly_Repository.selectView(produkt, DetailsModel, 3);
                Szczegoly4 = Szczegoly_Repository.selectView(produkt, DetailsModel, 4);
                Szczegoly2 = Szczegoly_Repository.selectView(produkt, DetailsModel, 2);
                Szczegoly5 = Szczegoly_Repository.selectView(produkt, DetailsModel, 5);
                Szczegoly6 = Szczegoly_Repository.selectView(produkt, DetailsModel, 6);
                Szczegoly7 = Szczegoly_Repository.selectView(produkt, DetailsModel, 7);
                marginWiadomosci = 2310;
                SzczegolyGrid.Height = 2610;
            }
            if (codeView == 8) {
                Szczegoly = Szczegoly_Repository.selectView(produkt, DetailsModel, 1);
                Szczegoly3 = Szczegoly_Repository.selectView(produkt, DetailsModel, 3);
                Szczegoly4 = Szczegoly_Repository.selectView(produkt, DetailsModel, 4);
                Szczegoly5 = Szczegoly_Repository.selectView(produkt, DetailsModel, 5);
                Szczegoly6 = Szczegoly_Repository.selectView(produkt, DetailsModel, 6);
                Szczegoly7 = Szczegoly_Repository.selectView(produkt, DetailsModel, 7);
                Szczegoly8 = Szczegoly_Repository.selectView(produkt, DetailsModel, 8);
                Szczegoly2 = Szczegoly_Repository.selectView(produkt, DetailsModel, 2);
                marginWiadomosci = 2640;
                SzczegolyGrid.Height = 2940;
            }

            // The message list is built at the offset below the sections, then given the product's
            // slave ID through showMsgForDetails before it is added to SzczegolyGrid.
            WiadomosciGridDetail = Wiadomosci_Repository.MessageListView(marginWiadomosci);
            Wiadomosci_Repository.showMsgForDetails(produkt.getSlaveIdParam());
            SzczegolyGrid.Children.Add(WiadomosciGridDetail);
            // The list panel is cleared only after the details are in place.
            WrapGrid.Children.Clear();

            
           
        }

        #endregion

        #region List From File 

        /// <summary>
        /// Returns Parametr of the last ListaParametrow entry whose Code equals code, or null when
        /// none matches. getConf appends the entries of every file it reads, so the value comes
        /// from the most recently read file that contained that code.
        /// </summary>
        public string searchParam(int uid, int code)
        {
            string parametr = null;
            IEnumerable<ProduktParams> wynik = ListaParametrow.Where(kolekcja => kolekcja.Code == code);

            foreach (ProduktParams param in wynik)
            {
                parametr = param.Parametr;
            }

            return parametr;
        }

        /// <summary>
        /// Loads every configuration file named by Plik_Repo.getNameFile. Each file's text is split
        /// by Baza_Repo.parsuj into entries and each entry by parsujDane into a code and a value.
        /// The product's registers are read, all pairs are appended to ListaParametrow, and a Model
        /// is built and passed to create.
        /// </summary>
        public void getConf(String path)
        {
            String[] filesName = Plik_Repo.getNameFile(path);
            String parametrs = null;
            
            // The name array is read until the first null entry, whose index, the number of files
            // handled, is kept in GlobalElements.MarginLostMessage.
            for (int i = 0; i <= filesName.Length; i++)
            {
                if (filesName[i] == null)
                {
                    GlobalElements.MarginLostMessage = i;
                   
                    break;
                  
                }

                // Files are read from Plik_Repo.paths plus the name, not from the path argument.
                parametrs = Plik_Repo.readFile(Plik_Repo.paths + filesName[i]);

                String[] parametrArray = Baza_Repo.parsuj(parametrs);
                // The product ID is the file name before its first '.', so "12.cfg" gives 12. A
                // name without '.' makes IndexOf return -1 and Remove throw, and this is outside
                // any try, so the exception leaves getConf.
                int idOpenFile = Convert.ToInt32(filesName[i].Remove(filesName[i].IndexOf('.')));

                string[] valueParam = null;
                #region MyRegion

                // Entry 1's value is the product type. The register read uses it before the other
                // entries are parsed; a failure is shown in a message box and the file is still
                // processed.
                valueParam = Baza_Repo.parsujDane(parametrArray[1]);
                try
                {
                    int uid = get_uidProdukt(Convert.ToInt32(valueParam[1]));
                    get_registers(uid, idOpenFile);
                }
                catch (Exception e)
                {
                    MessageBox.Show("wyjątek " + e.Message);
                }

                // Every entry is appended as code (valueParam[0]) and value (valueParam[1]).
                // Nothing here removes entries, so the list grows with each file and each call.
                for (int j = 0; j < parametrArray.Length; j++)
                {
                    valueParam = Baza_Repo.parsujDane(parametrArray[j]);
                    ListaParametrow.Add(new ProduktParams { Code = Convert.ToInt32(valueParam[0]), Parametr = valueParam[1] });

                }

                // Entry 0 gives the name and entry 1 the type. Each optional code below is copied
                // only when existParam reports it for this file's ID, and the value is taken
                // through searchParam.
                model = new Model();
                try
                {
                    valueParam = Baza_Repo.parsujDane(parametrArray[0]);
                    model.setName(valueParam[1]);
                    valueParam = null;
                    valueParam = Baza_Repo.parsujDane(parametrArray[1]);
                    model.setTypProduktu(Convert.ToInt32(valueParam[1]));

             

                    if (existParam(idOpenFile, 26)) model.setView(Convert.ToInt32(searchParam(idOpenFile, 26)));
                    if (existParam(idOpenFile, 27)) model.setCzujnik_1(searchParam(idOpenFile, 27));
                    if (existParam(idOpenFile, 28)) model.setCzujnik_2(searchParam(idOpenFile, 28));
                    if (existParam(idOpenFile, 29)) model.setCzujnik_3(searchParam(idOpenFile, 29));
                    if (existParam(idOpenFile, 30)) model.setCzujnik_4(searchParam(idOpenFile, 30));
                    if (existParam(idOpenFile, 31)) model.setCzujnik_5(searchParam(idOpenFile, 31));
                    if (existParam(idOpenFile, 32)) model.setCzujnik_6(searchParam(idOpenFile, 32));
                    if (existParam(idOpenFile, 33)) model.setCzujnik_7(searchParam(idOpenFile, 33));
                    if (existParam(idOpenFile, 34)) model.setCzujnik_8(searchParam(idOpenFile, 34));
                    if (existParam(idOpenFile, 1)) model.setTempSetVal(float.Parse(searchParam(idOpenFile, 1)));
                    if (existParam(idOpenFile, 84)) model.setTempSetVal_2(float.Parse(searchParam(idOpenFile, 84)));
                    if (existParam(idOpenFile, 85)) model.setTempSetVal_3(float.Parse(searchParam(idOpenFile, 85)));
                    if (existParam(idOpenFile, 86)) model.setTempSetVal_4(float.Parse(searchParam(idOpenFile, 86)));
                    if (existParam(idOpenFile, 87)) model.setTempSetVal_5(float.Parse(searchParam(idOpenFile, 87)));
                    if (existParam(idOpenFile, 88)) model.setTempSetVal_6(float.Parse(searchParam(idOpenFile, 88)));
                    if (existParam(idOpenFile, 89)) model.setTempSetVal_7(float.Parse(searchParam(idOpenFile, 89)));
                    if (existParam(idOpenFile, 90)) model.setTempSetVal_8(float.Parse(searchParam(idOpenFile, 90)));
                    if (existParam(idOpenFile, 2)) model.setSelectParam(Convert.ToInt32(searchParam(idOpenFile, 2)));
                    if (existParam(idOpenFile, 3)) model.setSepEnabParam(Convert.ToInt32(searchParam(idOpenFile, 3)));
                    // float.Parse followed by an int cast truncates toward zero, so "3.7" becomes
                    // 3 and "-2.5" becomes -2. The parse uses the current culture's decimal
                    // separator.
                    if (existParam(idOpenFile, 4)) model.setHysteresis((int)float.Parse(searchParam(idOpenFile, 4)));
                    if (existParam(idOpenFile, 5)) model.SetMintemp((int)float.Parse(searchParam(idOpenFile, 5)));
                    if (existParam(idOpenFile, 6)) model.setMaxTemp((int)float.Parse(searchParam(idOpenFile, 6)));
                    if (existParam(idOpenFile, 7)) model.setSenOffSetParam((int)float.Parse(searchParam(idOpenFile, 7)));
                    if (existParam(idOpenFile, 8)) model.setOperatingType(Convert.ToInt32(searchParam(idOpenFile, 8)));
                    if (existParam(idOpenFile, 9)) model.setCompresStartDelay(Convert.ToInt32(searchParam(idOpenFile, 9)));
                    if (existParam(idOpenFile, 10)) model.setCompresStopStart(Convert.ToInt32(searchParam(idOpenFile, 10)));
                    if (existParam(idOpenFile, 11)) model.setCompresStopStart1(Convert.ToInt32(searchParam(idOpenFile, 11)));
                    if (existParam(idOpenFile, 12)) model.setSensDefectParam(Convert.ToInt32(searchParam(idOpenFile, 12)));
                    if (existParam(idOpenFile, 13)) model.setCompresIsActive(Convert.ToInt32(searchParam(idOpenFile, 13)));
                    if (existParam(idOpenFile, 14)) model.setCompresIsInActive(Convert.ToInt32(searchParam(idOpenFile, 14)));
                    if (existParam(idOpenFile, 15)) model.setBuzzerFun(Convert.ToInt32(searchParam(idOpenFile, 15)));
                    if (existParam(idOpenFile, 16)) model.setBuzzerIsActive(Convert.ToInt32(searchParam(idOpenFile, 16)));
                    if (existParam(idOpenFile, 17)) model.setCommModSel(Convert.ToInt32(searchParam(idOpenFile, 17)));
                    if (existParam(idOpenFile, 18)) model.setSlaveIdParam(Convert.ToInt32(searchParam(idOpenFile, 18)));
                    if (existParam(idOpenFile, 19)) model.setProgSecAccPass(Convert.ToInt32(searchParam(idOpenFile, 19)));
                    if (existParam(idOpenFile, 35)) model.setAlarmUpOn(Convert.ToInt32(searchParam(idOpenFile, 35)));
                    if (existParam(idOpenFile, 36)) model.setAlarmDownOn(Convert.ToInt32(searchParam(idOpenFile, 36)));
                    if (existParam(idOpenFile, 37)) model.setAlarmUp(Convert.ToInt32(searchParam(idOpenFile, 37)));
                    if (existParam(idOpenFile, 38)) model.setAlarmDown(Convert.ToInt32(searchParam(idOpenFile, 38)));
                    if (existParam(idOpenFile, 39)) model.setAlarmUpH(Convert.ToInt32(searchParam(idOpenFile, 39)));
                    if (existParam(idOpenFile, 40)) model.setAlarmDownH(Convert.ToInt32(searchParam(idOpenFile, 40)));
                    if (existParam(idOpenFile, 41)) model.setAlarmUpOn_2(Convert.ToInt32(searchParam(idOpenFile, 41)));
                    if (existParam(idOpenFile, 42)) model.setAlarmDownOn_2(Convert.ToInt32(searchParam(idOpenFile, 42)));
                    if (existParam(idOpenFile, 43)) model.setAlarmUp_2(Convert.ToInt32(searchParam(idOpenFile, 43)));
                    if (existParam(idOpenFile, 44)) model.setAlarmDown_2(Convert.ToInt32(searchParam(idOpenFile, 44)));
                    if (existParam(idOpenFile, 45)) model.setAlarmUpH_2(Convert.ToInt32(searchParam(idOpenFile, 45)));
                    if (existParam(idOpenFile, 46)) model.setAlarmDownH_2(Convert.ToInt32(searchParam(idOpenFile, 46)));
                    if (existParam(idOpenFile, 47)) model.setAlarmUpOn_3(Convert.ToInt32(searchParam(idOpenFile, 47)));
                    if (existParam(idOpenFile, 48)) model.setAlarmDownOn_3(Convert.ToInt32(searchParam(idOpenFile, 48)));
                    if (existParam(idOpenFile, 49)) model.setAlarmUp_3(Convert.ToInt32(searchParam(idOpenFile, 49)));
                    if (existParam(idOpenFile, 50)) model.setAlarmDown_3(Convert.ToInt32(searchParam(idOpenFile, 50)));
                    if (existParam(idOpenFile, 51)) model.setAlarmUpH_3(Convert.ToInt32(searchParam(idOpenFile, 51)));
                    if (existParam(idOpenFile, 52)) model.setAlarmDownH_3(Convert.ToInt32(searchParam(idOpenFile, 52)));
                    if (existParam(idOpenFile, 53)) model.setAlarmUpOn_4(Convert.ToInt32(searchParam(idOpenFile, 53)));
                    if (existParam(idOpenFile, 54)) model.setAlarmDownOn_4(Convert.ToInt32(searchParam(idOpenFile, 54)));
                    if (existParam(idOpenFile, 55)) model.setAlarmUp_4(Convert.ToInt32(searchParam(idOpenFile, 55)));
                    if (existParam(idOpenFile, 56)) model.setAlarmDown_4(Convert.ToInt32(searchParam(idOpenFile, 56)));
                    if (existParam(idOpenFile, 57)) model.setAlarmUpH_4(Convert.ToInt32(searchParam(idOpenFile, 57)));
                    if (existParam(idOpenFile, 58)) model.setAlarmDownH_4(Convert.ToInt32(searchParam(idOpenFile, 58)));
                    if (existParam(idOpenFile, 59)) model.setAlarmUpOn_5(Convert.ToInt32(searchParam(idOpenFile, 59)));
                    if (existParam(idOpenFile, 60)) model.setAlarmDownOn_5(Convert.ToInt32(searchParam(idOpenFile, 60)));
                    if (existParam(idOpenFile, 61)) model.setAlarmUp_5(Convert.ToInt32(searchParam(idOpenFile, 61)));
                    if (existParam(idOpenFile, 62)) model.setAlarmDown_5(Convert.ToInt32(searchParam(idOpenFile, 62)));
                    if (existParam(idOpenFile, 63)) model.setAlarmUpH_5(Convert.ToInt32(searchParam(idOpenFile, 63)));
                    if (existParam(idOpenFile, 64)) model.setAlarmDownH_5(Convert.ToInt32(searchParam(idOpenFile, 64)));
                    if (existParam(idOpenFile, 65)) model.setAlarmUpOn_6(Convert.ToInt32(searchParam(idOpenFile, 65)));
                    if (existParam(idOpenFile, 66)) model.setAlarmDownOn_6(Convert.ToInt32(searchParam(idOpenFile, 66)));
                    if (existParam(idOpenFile, 67)) model.setAlarmUp_6(Convert.ToInt32(searchParam(idOpenFile, 67)));
                    if (existParam(idOpenFile, 68)) model.setAlarmDown_6(Convert.ToInt32(searchParam(idOpenFile, 68)));
                    if (existParam(idOpenFile, 69)) model.setAlarmUpH_6(Convert.ToInt32(searchParam(idOpenFile, 69)));
                    if (existParam(idOpenFile, 70)) model.setAlarmDownH_6(Convert.ToInt32(searchParam(idOpenFile, 70)));
                    if (existParam(idOpenFile, 71)) model.setAlarmUpOn_7(Convert.ToInt32(searchParam(idOpenFile, 71)));
                    if (existParam(idOpenFile, 72)) model.setAlarmDownOn_7(Convert.ToInt32(searchParam(idOpenFile, 72)));
                    if (existParam(idOpenFile, 73)) model.setAlarmUp_7(Convert.ToInt32(searchParam(idOpenFile, 73)));
                    if (existParam(idOpenFile, 74)) model.setAlarmDown_7(Convert.ToInt32(searchParam(idOpenFile, 74)));
                    if (existParam(idOpenFile, 75)) model.setAlarmUpH_7(Convert.ToInt32(searchParam(idOpenFile, 75)));
                    if (existParam(idOpenFile, 76)) model.setAlarmDownH_7(Convert.ToInt32(searchParam(idOpenFile, 76)));
                    if (existParam(idOpenFile, 77)) model.setAlarmUpOn_8(Convert.ToInt32(searchParam(idOpenFile, 77)));
                    if (existParam(idOpenFile, 78)) model.setAlarmDownOn_8(Convert.ToInt32(searchParam(idOpenFile, 78)));
                    if (existParam(idOpenFile, 79)) model.setAlarmUp_8(Convert.ToInt32(searchParam(idOpenFile, 79)));
                    if (existParam(idOpenFile, 80)) model.setAlarmDown_8(Convert.ToInt32(searchParam(idOpenFile, 80)));
                    if (existParam(idOpenFile, 81)) model.setAlarmUpH_8(Convert.ToInt32(searchParam(idOpenFile, 81)));
                    if (existParam(idOpenFile, 82)) model.setAlarmDownH_8(Convert.ToInt32(searchParam(idOpenFile, 82)));
                    if (existParam(idOpenFile, 91)) model.setAutoReport(Convert.ToInt32(searchParam(idOpenFile, 91)));


                    // Serial and skey come from the stored record only when findProdInDb returns a
                    // product with the same slave ID as the one read from the file.
                    Model result = findProdInDb(model.getSlaveIdParam());


                    if (result.getSlaveIdParam() == model.getSlaveIdParam())
                    {

                        model.setSerial(result.getSerial());
                        model.setSkey(result.getSkey());

                    }


                }
                catch(Exception) {
                
                
                }
                // Any exception while filling the model is swallowed, and create still receives
                // the model with whatever fields were set before the failure.
                create(model);
                #endregion  

                
            }
        }

        #endregion

        #region Get Grid
        /// <summary>
        /// Stores root as WrapGrid, the panel that list, refreshList, listEdit and getDetails add
        /// to or clear, and returns the same grid.
        /// </summary>
        public Grid getGrid(Grid root)
        {
            WrapGrid = root;
            return WrapGrid;
        }

        #endregion

        #region SearchProducts

        /// <summary>
        /// Search handler: it resets j, then starts a scan when the first serial port is open and
        /// its name is not the text "null". The scan uses option 6 and dialog code 8 when the Tag
        /// is null, code 4 otherwise, then calls set_last_place(2). With no usable port it instead
        /// opens the COM selection dialog (code 14) over a half-transparent lightbox sized to the
        /// main window.
        /// </summary>
        public void searchProducts(object sender, RoutedEventArgs e)
        {
            j = 0;

            Model[] tag = (Model[])((Button)sender).Tag;

            // PortName is compared with the literal string "null", not with a null reference.
            if (GlobalElements.SerialPortArray[0].IsOpen  && !GlobalElements.SerialPortArray[0].PortName.Equals("null"))
            {

                option = 6;
                Grid root = createProgressBar(0);
                if (tag == null)
                {
                    showDialog(editprod, 8, "Skanowanie portu COM", "Wyszukwanie nowych produktów", root);

                }
                else
                    showDialog(editprod, 4, "Skanowanie portu COM", "Wyszukwanie nowych produktów", root);

                set_last_place(2);

            }
            else
            {
                Grid gridSelectCom = setCombobox("Wybierz COM");
                showDialog(0, 14, "wybierz port", "COM", gridSelectCom);
                Window currentWindow = Application.Current.MainWindow;

                LightBoxWrap.Width = currentWindow.ActualWidth;
                LightBoxWrap.Height = currentWindow.ActualHeight;
                LightBoxWrap.Opacity = 0.5;

                // The COM label and the port list are marked red so the choice stands out in the
                // selection dialog.
                Label_com.Background = new SolidColorBrush(Colors.Red);
                ListCom.BorderBrush = new SolidColorBrush(Colors.Red);


            }
        }

        #endregion



        /// <summary>
        /// Stores the style that btnEdycja_MouseEnter later applies to the hovered button, and
        /// returns it.
        /// </summary>
        public Style getStyle(Style styl)
        {
            mouseover = styl;
            return mouseover;

        }
        private void btnEdycja_MouseEnter(object sender, MouseEventArgs e)
        {

            Button button = sender as Button;
            button.Style = mouseover;

        }

        /// <summary>
        /// Each call loads the edit button image from the application resources and sets it as the
        /// button's background.
        /// </summary>
        private void button1_MouseLeave(object sender, EventArgs e)
        {


            Uri path = new Uri("images/List_top_btn_Edytuj.gif", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo sri = System.Windows.Application.GetResourceStream(path);
            System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(sri.Stream);
            System.Windows.Media.ImageBrush imgB = new System.Windows.Media.ImageBrush();
            imgB.ImageSource = image;

            Button button = sender as Button;
            button.Background = imgB;


        }

        private void button1_MouseEnter(object sender, EventArgs e)
        {


            Uri path = new Uri("images/List_top_btn_Edytuj.gif", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo sri = System.Windows.Application.GetResourceStream(path);
            System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(sri.Stream);
            System.Windows.Media.ImageBrush imgB = new System.Windows.Media.ImageBrush();
            imgB.ImageSource = image;


            Style styl = new Style();
            Trigger trigger =
            new Trigger
            {
                Property = Button.IsMouseOverProperty,
                Value = false
            };

            trigger.Setters.Add(new Setter(Control.BackgroundProperty, System.Windows.Media.Brushes.Black));
            styl.Triggers.Add(trigger);



            Button button = sender as Button;
            

        }


        /// <summary>
        /// Re-adds the product's existing card instead of building a new one. An offline product
        /// has both chart values set to 0, ChartSing hidden and PieChart shown; an online product's
        /// charts are left as they are. The name label is rewritten as "#" plus the slave ID, a
        /// space and the name.
        /// </summary>
        public void ViewStyleRefrash(Model produkt, int marginTop) {
            model = new Model();
            model = produkt;

            if (!produkt.isOnLine)
            {

                produkt.PieChart.Value = 0;
                produkt.ChartSing.Value = 0;

                produkt.ChartSing.Visibility = System.Windows.Visibility.Hidden;
                produkt.PieChart.Visibility = System.Windows.Visibility.Visible;

            }


            model.Nazwa.Content ="#"+ model.getSlaveIdParam()+" "+ model.getName();
            // A WPF element can have only one parent, so Contener must already be detached from
            // any panel, for example by emptying WrapGrid, or Add throws
            // InvalidOperationException.
            WrapGrid.Children.Add(model.Contener);

            // The margin is set after the card is added, placing its top at the offset that
            // RefrashView computed.
            model.Contener.Margin = new Thickness(0, marginTop, 0, 0);

        }
    }
}
