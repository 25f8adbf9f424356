/*
 * Drives the product list screen of the Controler class. A one-shot startup handler loads the
 * configuration and the saved product order, then chooses between licence setup, importing older
 * settings, scanning a serial port or asking for one, and finally builds the list. Button handlers
 * reorder products by swapping neighbours in the sort file and rebuilding the list. A
 * timer-started BackgroundWorker reports progress to bw_ProgressChanged, which acts on the shared
 * option field; many cases set option to the next step, so polling, scanning, adding, editing and
 * sending reports form a chain of states. Overlay panels are shown by sizing them to the main
 * window and hidden by setting their sizes to zero.
 */
using Program01.Plik;
using Program01.Szczegoly;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Program01.Baza;
using System.ComponentModel;
using Program01.Produkt;
using System.IO.Ports;
using System.Threading;

namespace Program01.Produkt
{
    partial class Controler : Repository
    {
        /// <summary>
        /// Timer tick that runs once at startup, because the timer is stopped at the end. The order
        /// matters: arrays are cleared and the configuration reloaded before the sort file is read.
        /// An empty first sort entry means no order was saved, so createSort builds one and the
        /// file is read again.
        /// </summary>
        void powtorz(object sender, EventArgs e)
        {
            clearArray();
            WrapGrid.Children.Clear();
            getConf(Plik_Repo.paths);
            sortPosition();
            try
            {
                // A null or empty SortArray throws here and lands in the catch below, where the
                // sort file is rebuilt and styled anyway; any other exception in this block takes
                // the same path.
                if (SortArray[0] == "")
                {
                    createSort();
                    sortPosition();
                    // Still no order after createSort: without a licence konfiguruj(1) opens
                    // setup, and with a licence the next branch picks the first-run dialog.
                    if (SortArray[0] == "" && status_license == false)
                    {
                        konfiguruj(1);
                    }
                    if (SortArray[0] == "" && status_license == true)
                    {
                        // When the first element differs from the marker string, a previous
                        // installation was found. A dialog then offers to import its settings,
                        // using old_version_esco[1] as the title, and option 1 sends the worker
                        // back to polling.
                        if (old_version_esco[0] != "brak")
                        {
                            //modal stworz nowe ustawienia oraz pobierz ustawienia z poprzedniej wersji
                            Grid gridSetDescriptionCOM = setDescription("Na komputerze znajduje się oprogramowanie VELVEZA w wersji " + old_version_esco[0] + " Czy chcesz pobrać ustawienia produktów z poprzedniej wersji?");
                            showDialog(0, 12, old_version_esco[1], gettranslate_desc("btn_pobierz"), gridSetDescriptionCOM);
                            // Dims the screen by stretching the overlay over the main window at
                            // half opacity; the same four lines recur wherever a modal is opened.
                            Window obj = Application.Current.MainWindow;
                            LightBoxWrap.Width = obj.ActualWidth;
                            LightBoxWrap.Height = obj.ActualHeight;
                            LightBoxWrap.Opacity = 0.5;
                            option = 1;
                        }
                        else
                        {
                            // A port name other than the literal "null" means a port is already
                            // configured, so it is scanned at once. Option 6 makes
                            // bw_ProgressChanged drive the progress bar, and the list area is
                            // collapsed to zero width until case 6 restores it to 1025.
                            if (!SerialPortArray[0].PortName.Equals("null"))
                            {
                                option = 6;
                                Console.WriteLine("nazwa com ++++++++++++++++++++++++++ " + SerialPortArray[0].PortName);
                                Grid progressBarModalWindow = createProgressBar(0);
                                string wiadomosc = gettranslate_desc("wyszukiwanie_produktow");
                                showDialog(editprod, 8, "Skanowanie portu COM", wiadomosc, progressBarModalWindow);
                                Window obj = Application.Current.MainWindow;
                                LightBoxWrap.Width = obj.ActualWidth;
                                LightBoxWrap.Height = obj.ActualHeight;
                                LightBoxWrap.Opacity = 0.5;
                                WrapGrid.Width = 0;
                            }
                            else
                            {
                                // No port is configured, so a combobox dialog asks for one, and
                                // the COM label and list are outlined in red.
                                Grid cb = setCombobox("Wybierz COM");
                                showDialog(0, 14, "wybierz port", "COM", cb);
                                Window obj = Application.Current.MainWindow;
                                LightBoxWrap.Width = obj.ActualWidth;
                                LightBoxWrap.Height = obj.ActualHeight;
                                LightBoxWrap.Opacity = 0.5;
                                Label_com.Background = new SolidColorBrush(Colors.Red);
                                ListCom.BorderBrush = new SolidColorBrush(Colors.Red);
                            }
                        }
                    }
                }


                // Without a licence the overlay stays over the whole window after the list is
                // built, covering the view.
                if (status_license == false)
                {
                    Window blokadaObj = Application.Current.MainWindow;
                    LightBoxWrap.Width = blokadaObj.ActualWidth;
                    LightBoxWrap.Height = blokadaObj.ActualHeight;
                    LightBoxWrap.Opacity = 0.5;
                }

                sortViewStyle();
            }
            catch (Exception ex)
            {
                // Fallback for any failure above: the sort file is recreated, reread and styled,
                // and none of the dialogs are shown.
                createSort();
                sortPosition();
                sortViewStyle();
            }

            // Bgw is set before list() runs, so the list is built with it already true.
            // DisPatcherTimer is stopped last, which makes this handler run once per start.
            Bgw = true;


            list();


            DisPatcherTimer.Stop();

        }
        /// <summary>
        /// Replaces SortArray with the parsed contents of the sort file. Callers use it after any
        /// change to that file so that the in-memory order matches the file.
        /// </summary>
        public void sortPosition()
        {
            //pobranie pliku sortowania
            string Sort = Plik_Repo.readFile(Plik_Repo.pathSort);

            //parsownaie stringa na liste stringow
            string[] parseSort = Baza_Repo.parsuj(Sort);
            SortArray = parseSort;
        }
        /// <summary>
        /// Moves a product one place earlier. The button's Tag holds a Model array whose first item
        /// is the product. Its slave id, as text, is searched in SortArray, and that index is used
        /// to swap entries in the array freshly read from the file, so both are expected to hold
        /// the same order. The swapped order becomes SortArray, is saved, and the list is rebuilt.
        /// </summary>
        public void moveUp(object sender, RoutedEventArgs e)
        {

            Model[] tag = (Model[])((Button)sender).Tag;
            Model product = tag[0];

            //pobranie pliku sortowania
            string Sort = Plik_Repo.readFile(Plik_Repo.pathSort);

            //parsownaie stringa na liste stringow
            string[] parseSort = Baza_Repo.parsuj(Sort);
            int id = product.getSlaveIdParam();
            int pos = Array.IndexOf(SortArray, id.ToString());
            // A pos of 0 is already first, and -1 means the id is not in the order; neither case
            // swaps.
            if (pos > 0)
            {
                string temp = parseSort[pos];
                parseSort[pos] = parseSort[pos - 1];
                parseSort[pos - 1] = temp;
                SortArray = parseSort;
                Plik_Repo.saveSortArray(Plik_Repo.pathSort, parseSort);
                WrapGrid.Children.Clear();
                refreshList();
            }

            // Scrolls to (pos - 1) * 210 whether or not a swap happened; for example, pos 3 gives
            // 420.
            scrollBody.ScrollToVerticalOffset(pos * 210 - 210);
        }
        /// <summary>
        /// Moves a product one place later by the same steps as moveUp, swapping with the next
        /// entry. The last position has no next entry, so it is left alone.
        /// </summary>
        public void moveDown(object sender, RoutedEventArgs e)
        {
            Model[] tag = (Model[])((Button)sender).Tag;
            Model product = tag[0];

            //pobranie pliku sortowania
            string Sort = Plik_Repo.readFile(Plik_Repo.pathSort);

            //parsownaie stringa na liste stringow
            string[] parseSort = Baza_Repo.parsuj(Sort);
            int id = product.getSlaveIdParam();
            int pos = Array.IndexOf(SortArray, id.ToString());
            if (pos < SortArray.Length - 1)
            {
                string temp = parseSort[pos];
                parseSort[pos] = parseSort[pos + 1];
                parseSort[pos + 1] = temp;
                SortArray = parseSort;
                Plik_Repo.saveSortArray(Plik_Repo.pathSort, parseSort);
                WrapGrid.Children.Clear();
                refreshList();

            }

            // For pos 0 or 1 the scroll target is (pos + 1) * 210, so pos 1 gives 420. From pos 2
            // on it is pos * 210, so pos 4 gives 840.
            if (pos < 2)
            {
                scrollBody.ScrollToVerticalOffset(pos * 210 + 210);
            }
            else scrollBody.ScrollToVerticalOffset(pos * 210);
        }





        /// <summary>
        /// Progress handler of the polling BackgroundWorker. The worker is started from a
        /// DispatcherTimer tick, so this runs on the UI thread and may touch controls directly. The
        /// shared option value, not the percentage, chooses the action. The percentage carries a
        /// product id, a progress value or nothing, and UserState carries a report or alarm record,
        /// depending on the case.
        /// </summary>
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            // Network status is refreshed on every report, whatever the option.
            set_status_network();

            switch (option)
            {
                //instruckje ktore zostaną wykonane gdy nie wybrano żadnej opcji 
                case 0:
                    // Option 0 does no screen work and only calls getReport; the extra log line
                    // appears only when OptionDetails is 1.
                    if (OptionDetails == 1)
                    {
                        Console.WriteLine("ProgressChanged: option 0");
                    }
                    getReport();
                    break;

                //odswiezenie wskazan na wyświetlaczu
                case 1:
                    try
                    {
                        // Option 1: the percentage carries the product's slave id. A value of 0
                        // means no product, and break then leaves the whole switch.
                        int n = e.ProgressPercentage;
                        if (n == 0) { break; }
                        Model product = findById(n);
                        checkCOMConnection(product);
                        Console.WriteLine(" ProgressChanged: option 1");

                        // Live values are drawn only for an online product whose select parameter
                        // is 0; everything else takes the offline branch below.
                        if (product.isOnLine && product.getSelectParam() == 0)
                        {
                            Console.WriteLine("++++++++++++++++++: " + product.getTempValue_1());

                            // SignTemp is 1 for a positive reading and 0 for zero or below.
                            if (product.getTempValue_1() > 0)
                            {
                                product.SignTemp = 1;
                            }
                            else
                            {
                                product.SignTemp = 0;
                            }
                            product.UnitTemp = 0;

                            //obsluga miagania znaku plus/minus
                            if (product.onLineStatus > 3)
                            {
                                // Once onLineStatus passes 3, the Working indicator flips between
                                // LightGray and the online colour and onLineStatus is reset to 0,
                                // so the indicator alternates instead of staying lit.
                                if (product.Working.Background == Brushes.LightGray)
                                {
                                    product.Working.Background = new SolidColorBrush(ColorOnLine);
                                }
                                else product.Working.Background = Brushes.LightGray;
                                product.onLineStatus = 0;
                            }



                            //status wyswietlany na małym wyświetlaczu SEG7
                            checkStatusProduct(product);



                            //Alarm górny dla T1
                            checkAlarmUp(product);


                            //Alarm dolny
                            checkAlarmDown(product);


                            //Alarm górny dla T2
                            checkAlarmUp_2(product);

                            //alarm dolny dla T2
                            checkAlarmDown_2(product);


                            //Alarm górny dla T3
                            checkAlarmUp_3(product);


                            //Alarm dolny dla T3
                            checkAlarmDown_3(product);


                            //alarm gorny dla T4
                            checkAlarmUp_4(product);


                            //alarm dolny dla T4
                            checkAlarmDown_4(product);


                            //alarm gorny dla T5
                            checkAlarmUp_5(product);


                            //alarm dolny dla T5
                            checkAlarmDown_5(product);


                            //alarm gorny dla T6
                            checkAlarmUp_6(product);


                            //alarm dolny dla T6
                            checkAlarmDown_6(product);

                            //alarm gorny dla T7
                            checkAlarmUp_7(product);


                            //alarm dolny dla T7
                            checkAlarmDown_7(product);


                            //alarm gorny dla T8
                            checkAlarmUp_8(product);


                            //alarm dolny dla T8
                            checkAlarmDown_8(product);

                            //status czujnika T1
                            checkSensorLostStatus(product);


                            //status czujnika T2
                            checkSensorLostStatus_2(product);


                            //alarm buzzer
                            checkBuzzer(product);


                            // Setpoint controls are enabled again here because the offline branch
                            // disables them.
                            product.btnMinus.IsEnabled = true;
                            product.btnPlus.IsEnabled = true;
                            product.txt_Nastawa.IsEnabled = true;

                            // Both indicators share the buzzer brushes. Sygnal follows
                            // BuzzerStatus and Sygnal2 follows SensorLostStatus, and each is lit
                            // only for the value 1.
                            if (product.BuzzerStatus == 1)
                            {
                                product.Sygnal.Background = brushdiodaBuzzerOn;
                            }
                            else product.Sygnal.Background = brushdiodaBuzzerOff;

                            if (product.SensorLostStatus == 1)
                            {
                                product.Sygnal2.Background = brushdiodaBuzzerOn;
                            }
                            else product.Sygnal2.Background = brushdiodaBuzzerOff;

                            //aktualizacja szczegółów pracy modułu 1 w przypadku otwarcia szczegółów modułu pracującego
                            if (Szczegoly.ID == product.SlaveIdParam)
                            {
                                // When the details panel shows this product, the first panel and
                                // each extra panel whose On is true get the pie chart values and
                                // the online LED.
                                Szczegoly_Repository.setPieChartListDetail(product, Szczegoly);
                                OnLineStatusLed(Szczegoly);
                                if (Szczegoly2.On)
                                {
                                    Szczegoly_Repository.setPieChartListDetail(product, Szczegoly2);
                                    OnLineStatusLed(Szczegoly2);
                                }

                                if (Szczegoly3.On)
                                {
                                    Szczegoly_Repository.setPieChartListDetail(product, Szczegoly3);
                                    OnLineStatusLed(Szczegoly3);
                                }

                                if (Szczegoly4.On)
                                {
                                    Szczegoly_Repository.setPieChartListDetail(product, Szczegoly4);
                                    OnLineStatusLed(Szczegoly4);
                                }
                            }


                            // The reading is written to the label only while the sensor is not
                            // lost; LastTemp is stored either way.
                            if (product.SensorLostStatus == 0) product.TempLabel.Content = product.getTempValue_1().ToString() + " °C";
                            product.LastTemp = product.getTempValue_1();


                            // With SepEnab at 1 the raw reading is in tenths and shown with one
                            // decimal, so 235 becomes "23.5 °C"; this overwrites the label set
                            // above even when the sensor is lost. The setpoint box is rewritten
                            // only while isChange is 0. With SepEnab at 0 the measurement box is
                            // emptied and the setpoint is printed as returned.
                            if (product.getSepEnabParam() == 1)
                            {
                                float temp;
                                temp = product.getTempValue_1();
                                temp = temp / 10;
                                product.TempLabel.Content = temp.ToString("#0.0") + " °C";
                                if (product.isChange == 0)
                                {
                                    temp = product.getTempSetVal();
                                    product.txt_Nastawa.Text = temp.ToString("#0.0");
                                }

                            }
                            else if (product.getSepEnabParam() == 0)
                            {
                                product.txt_Pomiar.Text = "";
                                if (product.isChange == 0) product.txt_Nastawa.Text = product.getTempSetVal().ToString();
                            }


                            setPieChartList(product);

                        }
                        else //urządzenie offline
                        {
                            // Offline: status type 9 is set, the label shows a dash, the pie chart
                            // is zeroed, and the stored reading is reset to 0, so no stale value
                            // remains. The setpoint controls are also disabled.
                            product.setTypStatusu(9);
                            product.TempLabel.Content = "   -   ";

                            checkUnitTemp(product);

                            product.PieChart.Value = 0;
                            checkStatusProduct(product);

                            product.setTempValue_1(0);



                            product.btnMinus.IsEnabled = false;
                            product.btnPlus.IsEnabled = false;
                            product.txt_Nastawa.IsEnabled = false;

                        }


                        // For an offline product shown in the details panel, extra panels are
                        // refreshed on each report. The first panel's LED is refreshed only when
                        // its OnLineStatus passes 20; after the reset and the increment below, the
                        // counter restarts at 1, so the LED is refreshed once every 21 offline
                        // reports.
                        if (product.isOnLine == false)
                        {
                            //aktualizacja szczegółów pracy modułu 1 w przypadku otwarcia szczegółów modułu pracującego
                            if (Szczegoly.ID == product.SlaveIdParam)
                            {
                                Szczegoly_Repository.setPieChartListDetail(product, Szczegoly);
                                if (Szczegoly2.On)
                                {
                                    Szczegoly_Repository.setPieChartListDetail(product, Szczegoly2);
                                    OnLineStatusLed(Szczegoly2);
                                }

                                if (Szczegoly3.On)
                                {
                                    Szczegoly_Repository.setPieChartListDetail(product, Szczegoly3);
                                    OnLineStatusLed(Szczegoly3);
                                }

                                if (Szczegoly4.On)
                                {
                                    Szczegoly_Repository.setPieChartListDetail(product, Szczegoly4);
                                    OnLineStatusLed(Szczegoly4);
                                }

                                if (Szczegoly.OnLineStatus > 20)
                                {

                                    OnLineStatusLed(Szczegoly);

                                    Szczegoly.OnLineStatus = 0;
                                }





                                Szczegoly.OnLineStatus++;
                            }
                        }

                        // An empty status shows the translated default, while a null status leaves
                        // the label as it was.
                        if (product.statusProduktu == "")
                        {
                            product.StatusParam.Content = gettranslate_desc("list_statusParam");
                        }
                        else
                        {
                            if (product.statusProduktu != null)
                                product.StatusParam.Content = product.statusProduktu.ToString();
                        }

                    }
                    catch (Exception obj)
                    {
                        // A failure while updating one product is shown in a message box and the
                        // switch ends. Option stays 1, so the next report tries again.
                        MessageBox.Show("wyjatek w update widoku: " + obj.Message);
                    }

                    break;

                // odswiezenie progress bara w modal na szukanie wszystkich urzadzen
                case 2:
                    // Option 2: the bar only moves forward, so at 30 a report of 20 is ignored. A
                    // report of 10 while the bar is at 0 leaves it at 0.
                    if (alertModel.progressBar.Value == 0 && e.ProgressPercentage == 10) alertModel.progressBar.Value = 0;
                    else if (alertModel.progressBar.Value < e.ProgressPercentage) alertModel.progressBar.Value = e.ProgressPercentage;
                    Console.WriteLine("ProgressChanged: option 2");
                    break;

                //nieużywana opcja
                case 3:
                    break;

                //odswiezenie progress bara w modal na kasowanie produktów z listy 
                case 4:
                    // Option 4 uses the same forward-only bar rule. At 100 the list and overlays
                    // are cleared and option becomes 11, so the next report rebuilds the list in
                    // case 11.
                    if (alertModel.progressBar.Value == 0 && e.ProgressPercentage == 10) alertModel.progressBar.Value = 0;
                    else if (alertModel.progressBar.Value < e.ProgressPercentage) alertModel.progressBar.Value = e.ProgressPercentage;
                    Console.WriteLine("ProgressChanged: option 4");

                    //odswiezenie listy w przypadku wykonania skanu portu
                    if (e.ProgressPercentage == 100)
                    {
                        WrapGrid.Children.Clear();
                        LightBoxBody.Height = 0;
                        LightBoxBody.Width = 0;
                        LightBoxWrap.Height = 0;
                        LightBoxWrap.Width = 0;

                        option = 11;
                    }

                    break;


                //odswiezenie progress bara w modal na wyswietlenie listy urzadzen i widoku
                case 5:
                    // Option 5 does a full rebuild from the configuration, calling createSort
                    // before reading the order. It then hides the overlays, shows the list from
                    // the top, and resumes polling with option 1.
                    clearArray();
                    WrapGrid.Children.Clear();
                    getConf(Plik_Repo.paths);
                    createSort();
                    sortPosition();

                    sortViewStyle();

                    LightBoxBody.Height = 0;
                    LightBoxBody.Width = 0;

                    LightBoxWrap.Height = 0;
                    LightBoxWrap.Width = 0;


                    list();
                    scrollBody.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
                    scrollBody.ScrollToTop();
                    Console.WriteLine("ProgressChanged: option 5");
                    option = 1;
                    break;

                //Odswiezenie progress bara w skanowaniu konkretnego portu

                case 6:
                    // Option 6: the percentage is divided by three before the forward-only rule is
                    // applied, so any report from 252 to 254 gives 84. Only 84 finishes the scan:
                    // the list area gets its width back, the overlays close, the found products
                    // are listed, and option 0 hands over to getReport.
                    int j = e.ProgressPercentage / 3;
                    if (alertModel.progressBar.Value == 0 && j == 10) alertModel.progressBar.Value = 0;
                    else if (alertModel.progressBar.Value < j) alertModel.progressBar.Value = j;
                    Console.WriteLine("ProgressChanged: option 6 : " + j + " " + Repository.j);

                    //odswiezenie listy w przypadku wykonania skanu portu
                    if (j == 84)
                    {
                        WrapGrid.Children.Clear();
                        WrapGrid.Width = 1025;
                        LightBoxBody.Height = 0;
                        LightBoxBody.Width = 0;
                        LightBoxWrap.Height = 0;
                        LightBoxWrap.Width = 0;
                        showListProd();
                        ViewProductFound();

                        option = 0;
                    }

                    break;



                //aktualizacja progress bara na dodanie produktu
                case 7:
                    // Option 7 uses the forward-only bar and sets option to 7 again, so the step
                    // repeats until 100. At 100 the new product is created and the list is rebuilt
                    // as in option 5 but without createSort, and polling resumes with option 1.
                    if (alertModel.progressBar.Value == 0 && e.ProgressPercentage == 10) alertModel.progressBar.Value = 0;
                    else if (alertModel.progressBar.Value < e.ProgressPercentage) alertModel.progressBar.Value = e.ProgressPercentage;
                    Console.WriteLine("ProgressChanged: option 7");
                    option = 7;

                    if (e.ProgressPercentage == 100)
                    {
                        createNewProd();

                        clearArray();
                        WrapGrid.Children.Clear();
                        getConf(Plik_Repo.paths);
                        sortPosition();

                        sortViewStyle();

                        LightBoxBody.Height = 0;
                        LightBoxBody.Width = 0;

                        LightBoxWrap.Height = 0;
                        LightBoxWrap.Width = 0;


                        list();
                        scrollBody.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
                        scrollBody.ScrollToTop();
                        option = 1;
                    }



                    break;


                //aktualizacja widoku na wyswietlenie i zapisanie konfiguracji z portu
                case 8:
                    // Option 8 reads the edited product's registers for its type. An online
                    // product then finishes the edit, while an offline one is opened from the
                    // saved file; the details grid and overlays are collapsed and polling resumes.
                    SzczegolyGrid.Height = 0;
                    Model prod = findById(editprod);
                    int uid_prod = get_uidProdukt(prod.getTypProduktu());

                    get_registers(uid_prod, editprod);
                    ViewEdit[] setupParam = getSetupEditParameter(editprod);

                    if (prod.isOnLine) finishEdit(prod);
                    else IgnoreAndOpenFromFile(editprod);

                    LightBoxBody.Height = 0;
                    LightBoxBody.Width = 0;
                    LightBoxWrap.Height = 0;
                    LightBoxWrap.Width = 0;
                    Console.WriteLine("ProgressChanged: option 8");
                    option = 1;
                    break;


                //zmiana koloru border i tła na białe w przypadku udanego zapisu nastawy
                case 9:
                    // Option 9: the percentage is a product id, and that product's setpoint box
                    // gets a white background and the normal border. Option is set to 9 again, so
                    // this step repeats on later reports until option is changed elsewhere.
                    option = 9;
                    int n1 = e.ProgressPercentage;
                    Model _product = (Model)e.UserState;
                    _product = findById(n1);
                    _product.txt_Nastawa.Background = new SolidColorBrush(Colors.White);
                    _product.txt_Nastawa.BorderBrush = new SolidColorBrush(ColorBorder);


                    Console.WriteLine("ProgressChanged: option 9");
                    break;
                case 10:
                    // Option 10 clears the list and moves to option 2, the scan progress step.
                    WrapGrid.Children.Clear();
                    Console.WriteLine("ProgressChanged: option 10");
                    option = 2;
                    break;


                //po wyswietleniu odkodowanej wiadomości z tablicy errorów

                case 11:
                    // Option 11 closes every overlay and removes its children, rebuilds the list,
                    // resumes polling, and resets the shared counter Repository.j to 0. The 20 ms
                    // sleep blocks the UI thread.
                    Console.WriteLine(" ProgressChanged: option 11");

                    WrapGrid.Children.Clear();
                    refreshList();
                    LightBoxWrap.Children.Clear();
                    LightBoxWrap.Width = 0;
                    LightBoxWrap.Height = 0;

                    LightBoxBody.Height = 0;
                    LightBoxBody.Width = 0;
                    LightBoxBody.Children.Clear();
                    option = 1;
                    set_last_place(1);
                    System.Threading.Thread.Sleep(20);
                    Repository.j = 0;
                    break;

                case 12:
                    try
                    {
                        // Options 12 and 13 form a chain. A report record whose answer is exactly
                        // "OK" is marked sent and its database status set to 1, and option 13 then
                        // handles the alarm record, whose answer must be exactly "Ok" for status
                        // 2, after which polling resumes. A failed cast or a null answer keeps the
                        // same option, so the step is retried on the next report.
                        Raport r = (Raport)e.UserState;

                        if (r.odpowiedz.Equals("OK"))
                        {
                            r.send = 1;
                            Baza_Repo.changeStatusbyId(r.id, 1);
                        }

                        option = 13;
                    }
                    catch (Exception obj)
                    {
                        option = 12;
                    }
                    break;
                case 13:
                    try
                    {
                        Alarm r = (Alarm)e.UserState;

                        if (r.odpowiedz.Equals("Ok"))
                        {
                            r.send = 1;
                            Baza_Repo.changeStatusbyId(r.id, 2);
                        }

                        option = 1;
                    }
                    catch (Exception obj)
                    {
                        option = 13;
                    }
                    break;
            }


        }

        public void dispatcherListProd()
        {
            // Subscribes ListaProd to DisPatcherToList and starts the timer. Each call adds
            // another subscription, so calling it twice rebuilds the list twice per tick.
            DisPatcherToList.Tick += new EventHandler(ListaProd);
            DisPatcherToList.IsEnabled = true;
        }

        public void ListaProd(object sender, EventArgs e)
        {
            // Rebuilds the product list from scratch on every tick.
            WrapGrid.Children.Clear();
            list();
        }


        //uruchomienie dispatchera sterującego odpytywanie COM
        public void startPCOM()
        {
            // Starts polling: option 1 makes reports refresh the products. The pcom handler is
            // attached again on every call before the timer is enabled.
            option = 1;
            dispatcherTimer.Tick += new EventHandler(pcom);
            dispatcherTimer.IsEnabled = true;

            //pobranie danych o godzinie wysylania maila
            string localization = Plik_Repo.Spliter() + "/Config/time.txt";
            // The first two parsed entries of time.txt are the hour and the minute, so 8 and 30
            // give a TimeSpan of 8:30:00 for SetUpTimer. Non-numeric or missing entries throw and
            // are swallowed, so SetUpTimer is not called but polling still starts.
            string _config = Plik_Repo.readFile(localization);
            string[] configuration;
            configuration = Baza_Repo.parsuj(_config);

            //uruchomienie dispatchera mailingu
            try
            {
                SetUpTimer(new TimeSpan(Convert.ToInt32(configuration[0]), Convert.ToInt32(configuration[1]), 0));
            }
            catch (Exception obj)
            {
            }
        }


        //Dispatcher ktory zaraza BGW
        private void pcom(object sender, EventArgs e)
        {


            // Each tick creates a new BackgroundWorker that runs pcomWorker, with progress
            // reporting switched on because bw_ProgressChanged depends on it. The timer is then
            // stopped, so more workers start only after the timer is enabled again.
            backGround = new BackgroundWorker();
            backGround.DoWork += new DoWorkEventHandler(pcomWorker);
            backGround.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            backGround.WorkerReportsProgress = true;
            backGround.RunWorkerAsync();

            dispatcherTimer.Stop();
        }
    }
}
