/*
 * Runs the serial-port polling of the configured products on a BackgroundWorker and drives it as a
 * state machine on the shared `option` field. The worker first reads three setpoint registers from
 * every product, then loops forever: each pass may switch `option` to 12 through the message timer
 * and then runs the branch for the current `option`. Branch 1 reads live values, pushes pending
 * setpoints and saves readings about once a minute. Other branches write or read parameter blocks,
 * scan slave addresses, or wait for active messages and alarms to clear. Branches hand over to
 * each other by writing `option`, as do a one-shot report timer, the auto-report path and code
 * that sets the field from outside. The remaining methods cover single-device reads, daily PDF
 * reports from the local SQL CE database, the license check and the network label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows;
using System.Threading;
using System.Windows.Threading;
using System.Data.SqlServerCe;
using System.Windows.Controls;
using System.Windows.Media;
using System.Net.NetworkInformation;
using System.Web.Script.Serialization;

namespace Program01.Produkt
{
    partial class Controler : Repository
    {
        /// <summary>
        /// DoWork handler; the while loop below has no exit, so the method ends only if an
        /// exception escapes it, and results reach the UI solely through ReportProgress with a
        /// Model or slave id as user state.
        /// </summary>
        public void pcomWorker(object sender, DoWorkEventArgs e)
        {
            // ReportProgress is called throughout, so the worker must have WorkerReportsProgress
            // set or each call throws InvalidOperationException.
            BackgroundWorker worker = (BackgroundWorker)sender;

            // Do the work.
            int count = 0;


            DateTime Data_uruchomienia = new DateTime(2014, 12, 09, 08, 0, 0);
            DateTime Data_uplywu = DateTime.Now;
            TimeSpan RoznicaCzasu = Data_uplywu - Data_uruchomienia;

            TimeSpan Roznica_czasu = Data_uplywu - Data_uruchomienia;
            int[] wynik = new int[3];
            bool mark = false;

            // Snapshot used only for the start-up setpoint read; the polling branch fetches its
            // own list on every cycle.
            Model[] produkty = findAll();
            // Clearing the flag means getReport does nothing until the timer from SetUpTimer sets
            // it to 1 again.
            raprot_is_genered = 0;
            
            MinutesNow = UnixSystemTime(System.DateTime.Now);
            // The upper bound sits 23 h 59 min after the start time.
            MinutesNext = UnixSystemTime(System.DateTime.Now.AddHours(23).AddMinutes(59));
            bool status = true;
            Thread.Sleep(50);
            byte[] tablicaNastawy = Communication_Repository.tabTempSetVal;
            for (int i = 0; i < produkty.Length; i++)
            {
                int slave = produkty[i].SlaveIdParam;

                // The slave address is placed into the shared setpoint request template before the
                // command is built.
                byte[] tablica3 = Communication_Repository.setSlaveId(tablicaNastawy, slave);

                // The 3 is passed both to the command builder and to the send, and the decode
                // below expects three words back: setpoint, select flag and the flag tested as 1
                // for division by ten.
                byte[] komenda_nastawa = queriesToProduct(tablica3, 3);
                bool maintain = true;
                byte[] nastawa = Communication_Repository.SendToProduktUpdate(GlobalElements.SerialPortArray[0], komenda_nastawa, 3);

                // A zero first byte is taken to mean no answer, so that product keeps its previous
                // fields and no COM check is made for it.
                if (nastawa[0] != 0)
                {
                    produkty[i].isOnLine = true;
                    if (produkty[i].SelectParam == 1)
                    {
                        produkty[i].statusProduktu = gettranslate_desc("temp_F_info");
                    }
                    // Data words start at byte 3, two bytes each, so Length/2 slots are enough; a
                    // 9-byte reply gives words at 3, 5 and 7 in slots 0 to 2 of a 4-slot array.
                    int[] parametry = new int[nastawa.Length / 2];

                    int j = 0;
                    for (int idx = 3; idx < nastawa.Length; idx += 2)
                    {
                        parametry[j] = Communication_Repository.HexToBit(nastawa, idx, idx + 1);
                        j++;
                    }

                    produkty[i].TempSetVal = parametry[0];
                    produkty[i].setSelectParam(parametry[1]);
                    produkty[i].setSepEnabParam(parametry[2]);

                    // When this flag is 1 the raw setpoint carries a tenth, and integer division
                    // drops it: a raw 235 becomes 23.
                    if (produkty[i].getSepEnabParam() == 1)// F
                    {
                        produkty[i].TempSetVal /= 10;
                    }

                    // A failed connection check overwrites both the model status text and the
                    // label bound to it with the translated COM error.
                    status = checkCOMConnection(produkty[i]);

                    if (!status)
                    {

                        produkty[i].statusProduktu = gettranslate_desc("blad_com");
                        produkty[i].StatusParam.Content = gettranslate_desc("blad_com");

                    }
                }
            }
            // Each pass first lets checkQueueMsg force option 12 once its minute is up. Then it
            // runs the branch for option, which this loop, the timer and outside code all write.
            while (true)
            {
                checkQueueMsg();
                MinutesNow = UnixSystemTime(System.DateTime.Now);
                switch (option)
                {
                    case 0: break;
                    case 1:
                        try
                        {
                            // When these start-up conditions hold, option becomes 6 (address
                            // scan). The rest of this branch still runs this pass, but the
                            // per-product check below then stops it before the first product is
                            // read.
                            if ((SortArray[0] == "") && (status_license) && (old_version_esco[0] == "brak") && (!GlobalElements.SerialPortArray[0].PortName.Equals("null"))) option = 6;
                            DateTime Data_start = new DateTime(2014, 12, 09, 08, 0, 0);
                            DateTime Data_teraz = DateTime.Now;
                            TimeSpan Roznica = Data_teraz - Data_start;

                            int[] wyniki = new int[5];
                            Model[] modele = findAll();
                            int val = 0;
                            int[] minmax = new int[2];


                            // Called once per cycle, before any product is read.
                            countChanges();
                            for (int i = 0; i < modele.Length; i++)
                            {
                                try
                                {
                                    // Checked before each product, so a change of option from
                                    // another thread, or the setpoint push below setting 9, stops
                                    // the cycle after the current product.
                                    if (option != 1)
                                    {
                                        break;
                                    }
                                    modele[i].onLineStatus++;

                                    string[] returned_value = new string[10];

                                    // Positions used from the returned strings: 4 is temperature
                                    // 1, 5 buzzer, 6 sensor-lost, 10 to 16 temperatures 2 to 8; 1
                                    // and 9 serve only as presence checks.
                                    returned_value = readMultiParams(modele[i]);


                                    if (modele[i].getSepEnabParam() == 1) // F
                                    {
                                        val = Convert.ToInt32(returned_value[4]);

                                    }
                                    else
                                        val = Convert.ToInt32(returned_value[4]); // C


                                    modele[i].setTempValue_1(Convert.ToInt32(returned_value[4]));
                                    modele[i].SensorLostStatus = Convert.ToInt32(returned_value[6]);
                                    modele[i].BuzzerStatus = Convert.ToInt32(returned_value[5]);
                                    modele[i].SensorLostStatus = Convert.ToInt32(returned_value[6]);

                                    modele[i].setTempValue_2(Convert.ToInt32(returned_value[10]));
                                    modele[i].setTempValue_3(Convert.ToInt32(returned_value[11]));
                                    modele[i].setTempValue_4(Convert.ToInt32(returned_value[12]));
                                    modele[i].setTempValue_5(Convert.ToInt32(returned_value[13]));
                                    modele[i].setTempValue_6(Convert.ToInt32(returned_value[14]));
                                    modele[i].setTempValue_7(Convert.ToInt32(returned_value[15]));
                                    modele[i].setTempValue_8(Convert.ToInt32(returned_value[16]));
                                    // Temperature 1 is kept only when position 1 is present and
                                    // the sensor-lost field is exactly "0"; otherwise temperatures
                                    // 1 to 4 are zeroed, while 5 to 8 keep the values just read.
                                    if ((returned_value[1] != null) && (returned_value[6] == "0"))
                                    {
                                        modele[i].setTempValue_1(val);
                                    }
                                    else
                                    {
                                        modele[i].setTempValue_1(0);
                                        modele[i].setTempValue_2(0);
                                        modele[i].setTempValue_3(0);
                                        modele[i].setTempValue_4(0);
                                    }
                                    

                                    long now = UnixTimeNow();
                                    // A setpoint edited locally waits until NastawaTime has passed
                                    // before it is sent. After sending, option 9 makes the next
                                    // pass refresh via getParamsToProd and then return to polling.
                                    if (modele[i].NastawaIsChange == 1)
                                    {
                                        if (now > modele[i].NastawaTime)
                                        {
                                            sendTempSetVal(modele[i], modele[i].getTempSetVal());
                                            modele[i].LastNastawa = modele[i].getTempSetVal();
                                            modele[i].NastawaIsChange = 0;
                                            option = 9;
                                        }
                                    }

                                    byte[] slaveIDSelect = Communication_Repository.setSlaveId(Communication_Repository.tabSelectParam, modele[i].getSlaveIdParam());
                                    byte[] selectResp = Communication_Repository.SendToProdukt(GlobalElements.SerialPortArray[0], slaveIDSelect);

                                    // Byte 4 of the select reply decides the state: zero clears
                                    // the select flag and marks the product online, any other
                                    // value sets the translated "temp_F" status.
                                    if (selectResp[4] == 0)
                                    {
                                        modele[i].setSelectParam(0);
                                        modele[i].isOnLine = true;
                                    }
                                    else
                                    {
                                        modele[i].statusProduktu = gettranslate_desc("temp_F");
                                    }

                                    // Runs after the select check, so an empty or "0" position 9
                                    // marks the product offline even if the select reply just
                                    // marked it online.
                                    if (returned_value[9] == null || returned_value[9] == "0")
                                    {
                                        modele[i].setTempValue_1(0);
                                        modele[i].isOnLine = false;
                                    }
                                    else
                                    {
                                        modele[i].isOnLine = true;
                                    }
                                    Console.WriteLine("odczytana temp z urządzenia w pcom: " + modele[i].getTempValue_1());

                                    // The slave id travels in the ProgressPercentage field and the
                                    // model in UserState.
                                    worker.ReportProgress(modele[i].getSlaveIdParam(), modele[i]);
                                }
                                catch (Exception ex)
                                {
                                    // A failure on one product is only written to the console; the
                                    // save timing below still runs for it and the loop moves to
                                    // the next product.
                                    Console.WriteLine(ex.Message);
                                }

                                // Seconds since the last save decide the path. Below 60 nothing
                                // happens. From 60 to under 120 the save time moves forward by
                                // exactly one minute, so saves stay on a one-minute grid. At 120
                                // or more the grid restarts at now. Example: last save 10:00:00,
                                // now 10:01:05 gives 65 s and a new mark of 10:01:00; now 10:03:10
                                // gives 190 s and a mark of 10:03:10.
                                double TimeOut = (DateTime.Now - modele[i].getDateSave()).TotalSeconds;

                                if (TimeOut >= 60)
                                {
                                    if (TimeOut < 120)
                                    {
                                        modele[i].setDateSave(modele[i].getDateSave().AddMinutes(1));
                                        //zapis parametrów do baza danych
                                        countOnline();
                                        byte[] tablicaZapis = Communication_Repository.tabTempSetVal;
                                        int slave = modele[i].SlaveIdParam;
                                        byte[] tablicaZapisSlave = Communication_Repository.setSlaveId(tablicaZapis, slave);
                                        byte[] komendaZapis = queriesToProduct(tablicaZapisSlave, 3);

                                        // An offline product in the one-minute window still has
                                        // its save time advanced but is neither re-read nor saved.
                                        if (modele[i].isOnLine)
                                        {
                                            byte[] nastawaZapis = Communication_Repository.SendToProduktUpdate(GlobalElements.SerialPortArray[0], komendaZapis, 3);

                                            if (nastawaZapis[0] != 0)
                                            {
                                                modele[i].isOnLine = true;
                                                if (modele[i].SelectParam == 1)
                                                {
                                                    modele[i].statusProduktu = gettranslate_desc("temp_F_info");
                                                }
                                                int[] parametryZapis = new int[nastawaZapis.Length / 2];

                                                int j = 0;
                                                for (int idx = 3; idx < nastawaZapis.Length; idx += 2)
                                                {
                                                    parametryZapis[j] = Communication_Repository.HexToBit(nastawaZapis, idx, idx + 1);
                                                    j++;
                                                }

                                                // The device setpoint replaces the model value only
                                                // when no local change is pending, so a user entry
                                                // waiting for its send time is not lost.
                                                if (modele[i].NastawaIsChange == 0)
                                                {
                                                    modele[i].TempSetVal = parametryZapis[0];

                                                    if (modele[i].getSepEnabParam() == 1)// F
                                                    {
                                                        modele[i].TempSetVal /= 10;
                                                    }
                                                }
                                                modele[i].setSelectParam(parametryZapis[1]);
                                                modele[i].setSepEnabParam(parametryZapis[2]);
                                                modele[i].LastTemp = modele[i].getTempValue_1();
                                                int alarmtype = 0;

                                                // Type 2 is stored when either alarm flag is on,
                                                // type 0 otherwise.
                                                if ((modele[i].AlarmUpOn == 1) || (modele[i].AlarmDownOn == 1))
                                                {
                                                    alarmtype = 2;
                                                }


                                                // Rows are written only while the sensor-lost status
                                                // is 0.
                                                if (modele[i].SensorLostStatus == 0) saveToDbEmko(modele[i], alarmtype);

                                                worker.ReportProgress(modele[i].getSlaveIdParam(), modele[i]);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        modele[i].setDateSave(System.DateTime.Now);
                                        int alarmtype = 0;
                                        if ((modele[i].AlarmUpOn == 1) || (modele[i].AlarmDownOn == 1))
                                        {
                                            alarmtype = 2;
                                        }
                                        if (modele[i].SensorLostStatus == 0) saveToDbEmko(modele[i], alarmtype);
                                    }

                                }

                            }

                        }
                        catch (Exception ex)
                        {
                            // The error is written to debug.txt and shown in a box. Option is left
                            // unchanged, so the next pass runs the same branch again.
                            this.Plik_Repo.nadpiszPlik(this.Plik_Repo.Spliter() + "/Config/debug.txt", "błąd: " + ex.Message);
                            System.Windows.MessageBox.Show("wyjatek: " + ex.Message);
                        }
                        break;


                    case 8: break;
                    case 3: break;
                    case 4:
                        // Sends parameters 0 to 21, 22 calls in all, with progress of five per
                        // step: parameter 21 reports 105.
                        for (int nrParametru = 0; nrParametru <= 21; nrParametru++)
                        {
                            sendUpdateToProdukt(editprod, nrParametru);
                            int postep = nrParametru * 5;
                            worker.ReportProgress(postep, editprod);
                            if ((option == 0))
                            {
                                break;
                            }
                        }
                        // Reached after a full run and after an abort alike, so both end in the
                        // idle-report branch 11.
                        option = 11;
                        break;
                    case 5:
                        // The first write is overwritten at once; the effect is a 100 ms pause
                        // before polling resumes in branch 1.
                        option = 5;
                        System.Threading.Thread.Sleep(100);
                        option = 1;
                        break;

                    case 6:
                        int val2 = 0;
                        int i2 = 1;
                        worker.ReportProgress(0, editprod);

                        // Probes addresses 1 to 254 one at a time by writing the address into the
                        // first byte of the shared check template; a timeout only reports progress
                        // and moves on.
                        for (i2 = 1; i2 < 255; i2++)
                        {
                            worker.ReportProgress(i2, editprod);
                            if ((option == 0))//sprawdzenie czy przerwano w trakcie
                            {
                                break;
                            }
                            Communication_Repository.tabCheckID[0] = (byte)i2;
                            try
                            {
                                val2 = Communication_Repository.CommandToProduct1(GlobalElements.SerialPortArray[0], Communication_Repository.tabCheckID);
                                // The reply for each address is stored at that address's index, so
                                // IdsArray must hold at least 255 entries.
                                GlobalElements.IdsArray[i2] = val2;
                                val2 = 0;
                            }
                            catch (TimeoutException)
                            {
                                worker.ReportProgress(i2, editprod);
                            }

                        }

                        // A full scan leaves i2 at 255 and returns to polling. An abort before
                        // address 254 goes to idle 0, but an abort at 254 itself still gives 1.
                        if (i2 < 254)
                            option = 0;
                        else
                            option = 1;
                        break;
                    case 7:
                        // Loads the register map for the product type before the 19-register block
                        // of the edited product is read and handed to getparams with option 7.
                        get_registers(get_uidProdukt(TypProd), editprod);
                        int val3 = 0;
                        byte[] tablica = Communication_Repository.tabTempSetVal;
                        byte[] tablica1 = Communication_Repository.setSlaveId(tablica, editprod);
                        byte[] komenda = queriesToProduct(tablica1, 19);
                        bool sstatus = true;
                        byte[] odczyt = Communication_Repository.SendToProduktUpdate(GlobalElements.SerialPortArray[0], komenda, 19);
                        int[] PARAMETRY = new int[odczyt.Length];
                        for (int j = 0, idx = 3; idx < odczyt.Length; idx += 2)
                        {
                            PARAMETRY[j] = Communication_Repository.HexToBit(odczyt, idx, idx + 1);
                            j++;
                        }
                        Communication_Repository.getparams(PARAMETRY, editprod, option); //sensor parameters handler
                        createNewProd();
                        Thread.Sleep(500);
                        worker.ReportProgress(100, editprod);
                        // Branch 5 then pauses briefly and returns to polling.
                        option = 5;
                        break;
                    case 2:
                        worker.ReportProgress(10, editprod);
                        byte[] tablica2 = Communication_Repository.tabTempSetVal;

                        byte[] tablica3 = Communication_Repository.setSlaveId(tablica2, editprod);

                        worker.ReportProgress(30, editprod);

                        // The number of registers read here depends on the product type.
                        int count_params = get_CountParams(TypProd);

                        byte[] komenda_nastawa = queriesToProduct(tablica3, (byte)count_params);
                        bool maintain = true;
                        byte[] nastawa = Communication_Repository.SendToProduktUpdate(GlobalElements.SerialPortArray[0], komenda_nastawa, count_params);
                        worker.ReportProgress(90, editprod);

                        int[] parametry = new int[nastawa.Length];

                        for (int j = 0, idx = 3; idx < nastawa.Length; idx += 2)
                        {
                            parametry[j] = Communication_Repository.HexToBit(nastawa, idx, idx + 1);
                            j++;
                        }

                        Communication_Repository.getparams(parametry, editprod, option);//split param value

                        set_last_place(3);

                        worker.ReportProgress(100, editprod);

                        // Branch 8 does nothing, so the worker idles until another part of the
                        // program sets option.
                        option = 8;

                        break;
                    case 9:
                        getParamsToProd();
                        // Here editprod itself is passed as the progress value, with no user
                        // state.
                        worker.ReportProgress(editprod);
                        option = 1;
                        break;

                    case 11:
                        // Reports 0 on every pass for as long as option stays 11.
                        worker.ReportProgress(0);
                        break;

                    case 12:
                        Raport msg = select_ActivMssage();

                        // While an active message remains, option stays 12 and the query repeats
                        // each pass; once none is left, alarms are checked in 13, and after that
                        // polling resumes.
                        if (msg.id == 0) option = 13;
                        break;

                    case 13:
                        Alarm alarm = select_ActivAlarm();
                        if (alarm.id == 0) option = 1;
                        break;

                }
            }
        }


        /// <summary>
        /// Increments the online counter of the given product; the index argument is not used.
        /// </summary>
        public void statusAction(Model produkt, int i)
        {
            produkt.onLineStatus++;
        }

        /// <summary>
        /// Runs on the worker thread between passes. When its time mark is passed it forces branch
        /// 12 whatever branch was current, and sets the next check one minute ahead. Branches 4 and
        /// 6 overwrite option when they finish, which replaces a 12 set before them.
        /// </summary>
        public void checkQueueMsg()
        {
            MsgMinNow = UnixSystemTime(System.DateTime.Now);
            if (MsgMinNow > MsgMinNext)
            {
                option = 12;
                MsgMinNext = UnixSystemTime(System.DateTime.Now.AddMinutes(1));
            }
        }

        /// <summary>
        /// alertTime is a time of day. If it has already passed today, no timer is made. Otherwise
        /// a one-shot timer fires on a thread-pool thread, sets the static report flag and stops
        /// polling with option 0. For 23:50 requested at 23:40 it fires after ten minutes. The
        /// field reference keeps the timer from being collected before it fires.
        /// </summary>
        private void SetUpTimer(TimeSpan alertTime)
        {
            DateTime current = System.DateTime.Now;
            TimeSpan timeToGo = alertTime - current.TimeOfDay;
            if (timeToGo < TimeSpan.Zero)
            {
                return;//time already passed
            }
            this.timer = new System.Threading.Timer(x =>
            {
                Repository.raprot_is_genered = 1;
                option = 0;
            }, null, timeToGo, System.Threading.Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// Acts only when the timer has set the flag. It generates a report for each product with a
        /// 100 ms pause between them, then clears the flag and resumes polling. The hour and minute
        /// read here are not used.
        /// </summary>
        public void getReport()
        {
            MinutesNow = UnixSystemTime(System.DateTime.Now);

            int H = System.DateTime.Now.Hour;
            int M = System.DateTime.Now.Minute;

            if (raprot_is_genered == 1)
            {
                Model[] produkty = findAll();
                for (int i = 0; i < produkty.Length; i++)
                {
                    createAutoReport(produkty[i]);
                    System.Threading.Thread.Sleep(100);
                }
                raprot_is_genered = 0;
                option = 1;
            }

        }

        /// <summary>
        /// License check spaced by NextCheckTime: once the time has passed, the MAC address, mcom
        /// and version form the request URL, and the next check is set 30 minutes ahead before
        /// posting, so a failed post is not retried at once.
        /// </summary>
        public void send_mcom_mc()
        {
            
            TimeNow = UnixSystemTime(System.DateTime.Now);
 
            if ((TimeNow > NextCheckTime) && (sendMac == 0))
            {
                try
                {
                    JsonCommunication js = new JsonCommunication();
                    string mac = get_mac_address();

                    string url = unique_license(mcom, mac, GlobalElements.version);

                    NextCheckTime = UnixSystemTime(System.DateTime.Now.AddMinutes(30));

                    sendMac = 1;

                    String test = null;

                    test = send_post(url);

                    // Only a reply longer than one character is parsed; its error field, converted
                    // to an int, decides the license state in check_response_license.
                    if (test.Length > 1)//response ok
                    {
                        js = new JavaScriptSerializer().Deserialize<JsonCommunication>(test);
                        check_response_license(Convert.ToInt32(js.error));
                    }

                }
                catch(Exception ex)
                {
                    MessageBox.Show("mac: " + ex.Message);
                }
            }


            // NextCheckTime was just moved ahead, so this clears the flag on the same call; the
            // time mark alone spaces the requests.
            if ((TimeNow < NextCheckTime) && (sendMac == 1)) sendMac = 0;
        }

        /// <summary>
        /// Touches a WPF label, so it must run on the UI thread. It returns true only on a call
        /// that made a check and found a network; between checks, a minute apart, it returns false.
        /// </summary>
        public Boolean set_status_network()
        {
            Boolean status = false;
            TimeStatusNow = UnixSystemTime(System.DateTime.Now);

            if (license_vers == 0) lbl_network.Visibility = Visibility.Hidden;

            if ((TimeStatusNow > NextTime) && (license_vers == 1))
            {
                byte[] sendBuffer = System.Text.Encoding.UTF8.GetBytes("test");
                try
                {
                    // NetworkInterface.GetIsNetworkAvailable only tells whether any network
                    // connection is up; nothing is sent.
                    bool siecDostepna = NetworkInterface.GetIsNetworkAvailable();
                    NextTime = UnixSystemTime(System.DateTime.Now.AddMinutes(1));
                    if (siecDostepna)
                    {
                        lbl_network.Content = "OnLine";
                        lbl_network.Background = Brushes.LawnGreen;//green!
                        status = true;
                    }
                    else
                    {
                        lbl_network.Content = "OffLine";
                        lbl_network.Background = Brushes.LightGray;
                        status = false;
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show("ping: " + ex.Message);
                    status = false;
                }
            }
            return status;
        }

        /// <summary>
        /// Reads the temperature register of one slave: slot 0 holds the word from reply bytes 3
        /// and 4, slot 1 the first reply byte, which pcomWorker treats as zero when no device
        /// answered.
        /// </summary>
        public int[] getTempFromSingleProd(int id)
        {
            int[] ret_val = new int[2];

            byte[] tablica2 = Communication_Repository.tabTempValue;

            byte[] tablica4 = Communication_Repository.setSlaveId(tablica2, id);

            byte[] nastawa = Communication_Repository.SendToProdukt(GlobalElements.SerialPortArray[0], tablica4);
            ret_val[0] = Communication_Repository.HexToBit(nastawa, 3, 4);
            ret_val[1] = nastawa[0];
            return ret_val;
        }

        /// <summary>
        /// Returns the temperature unchanged when the flag is 1 and 0 otherwise: 23.5 with flag 1
        /// gives 23.5, with flag 0 gives 0.
        /// </summary>
        public float convertTemp(float temp, Model produkt)
        {
            float val = 0;
            if (produkt.getSepEnabParam() == 1)
            {
                val = temp;
            }
            return val;
        }
        
        /// <summary>
        /// The return inside the loop means only the first product in findAll order is queried,
        /// with a 300 ms pause before and 1 s after; with no products the result is {0, 0}.
        /// </summary>
        public int[] checkStatusProdukt()
        {
            Model[] produkty = findAll();
            byte[] tablica2 = Communication_Repository.tabTempValue;
            byte[] tablica;
            int rozmiar = 0;
            int[] odpowiedz = new int[2];
            for (int i = 0; i < produkty.Length; i++)
            {
                tablica2 = Communication_Repository.tabTempValue;
                rozmiar = 0;
                int nrProd = produkty[i].SlaveIdParam;
             
                Thread.Sleep(300);

                tablica = Communication_Repository.setSlaveId(tablica2, nrProd);

                bool status = true;

                byte[] odczyt = Communication_Repository.SendToProdukt(GlobalElements.SerialPortArray[0],tablica);

                odpowiedz[0] = Communication_Repository.ReadValue(odczyt);
                odpowiedz[1] = nrProd;

                Thread.Sleep(1000);
                return odpowiedz;

            }
            return odpowiedz;
        }

        /// <summary>
        /// Probes each product in turn and stops at the first whose reply to the temperature
        /// request equals its own slave id. It then reads that product's setpoint and returns
        /// {value, id}; if none match, the result is {0, 0}.
        /// </summary>
        public int[] checkNastawaProdukt()
        {
            Model[] produkty = findAll();
            byte[] tablica2 = Communication_Repository.tabTempValue;
            byte[] tablica, tablicaNastawy;
            int rozmiar = 0;
            int[] odpowiedz = new int[2];

            for (int i = 0; i < produkty.Length; i++)
            {
                tablica2 = Communication_Repository.tabTempValue;
                rozmiar = 0;
                int nrProd = produkty[i].SlaveIdParam;
              
                Thread.Sleep(300);

                tablica = Communication_Repository.setSlaveId(tablica2, nrProd);
                tablicaNastawy = Communication_Repository.setSlaveId(Communication_Repository.tabTempSetVal, nrProd);
                
                rozmiar = Communication_Repository.CommandToProduct1(GlobalElements.SerialPortArray[0],tablica);
               
                if (rozmiar == nrProd)
                {   
                    byte[] odczyt = Communication_Repository.SendToProdukt(GlobalElements.SerialPortArray[0], tablicaNastawy);

                    odpowiedz[0] = Communication_Repository.ReadValue(odczyt);
                    odpowiedz[1] = nrProd;
                    Thread.Sleep(1000);
                    return odpowiedz;

                }
            }
            return odpowiedz;
        }

        /// <summary>
        /// Products with AutoReport at 0 are skipped. Otherwise polling stops with option 0 while a
        /// dialog is shown and today's report is built from midnight. Any exception is swallowed
        /// and option stays 0, so getReport's reset to 1 is what resumes polling.
        /// </summary>
        public void createAutoReport(Model produkt)
        {
            if (produkt.AutoReport != 0)
            {
                option = 0;
                try
                {
                    System.Windows.Controls.Grid dynamicgrid = setDescription(gettranslate_desc("gen_raport"));
                    showDialog(0, 0, "AutoRaportowanie", gettranslate_desc("autoraportowanie"), dynamicgrid);
                    Szczegoly.Model detale = new Szczegoly.Model();
                    detale.ID = produkt.SlaveIdParam;
                    detale.Name = produkt.Name;
                    detale.DataStart.DataContext = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);

                    // Outside the details view the chart is drawn and the details view closed
                    // around the report; inside it, the open view is reused.
                    if (inDetails != 1)
                    {
                        Szczegoly_Repository.rysujWykres();
                        getDataDbAndChart(detale);
                        Szczegoly_Repository.closeSzczegoly();
                    }
                    else
                    {
                        getDataDbAndChart(detale);
                    }
                    closeGrids();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Builds one report: rows of the product are read from the Emko database, bound to the
        /// line chart, Min and Max are taken, and the alarm rows counted, before the PDF and a
        /// message entry are created. The finally block closes the connection on every path.
        /// </summary>
        public void getDataDbAndChart(Szczegoly.Model detale)
        {
            
            SqlCeConnection cn = new SqlCeConnection("Data Source=" + this.Plik_Repo.pathProdukt + "\\Emko.sdf");

            Min = "-";
            Max = "-";

            Rekordy = 0;

            try
            {
                SqlCeCommand comm = new SqlCeCommand("SELECT Temp, Data, Alarm FROM Parametry WHERE (Data > @start) AND (Data <= @end) AND (IdProd = @id)", cn);
                // The start bound lies one day before the report start; a start of 10:00 takes
                // rows after 10:00 of the previous day, up to and including the end time.
                comm.Parameters.AddWithValue("@start", detale.ReportStartTime.AddDays(-1));
                comm.Parameters.AddWithValue("@end", detale.ReportEndTime);
                comm.Parameters.AddWithValue("@id", detale.ID);
                cn.Open();

                SqlCeDataAdapter da = new SqlCeDataAdapter(comm);
                DataTable dt = new DataTable("Parametry");

                da.Fill(dt);
                dt.Columns.Add("Value", typeof(string));
                dt.Columns.Add("Key", typeof(int));

                List<KeyValuePair<string, int>> items = new List<KeyValuePair<string, int>>();
                int[] tablica_alarm = new int[dt.Rows.Count + 1];
                int t = 0;
                foreach (DataRow dtRow in dt.Rows)
                {
                    string val = "";
                    int v = 0;

                    try
                    {
                        // DBNull is not null, so this test passes for empty fields.
                        // Convert.ToInt32 then throws for a missing Temp, and the row is kept with
                        // the date text and value 0, which can become the Min.
                        if ((dtRow[0] != null) && (dtRow[1] != null))
                        {
                            val = Convert.ToString(dtRow[1]);
                            v = Convert.ToInt32(dtRow[0]);
                        }
                    }
                    catch (Exception)
                    {

                    }
                    items.Add(new KeyValuePair<string, int>(val, v));
                    // Unboxing needs Alarm to hold an int; any other content throws here and ends
                    // the report. The array has one spare slot, which stays 0 and is never
                    // counted.
                    tablica_alarm[t] = (int)dtRow[2];
                    t++;
                }

                // Rekordy counts rows whose alarm type is 2, the type pcomWorker saves while an
                // alarm flag is on.
                for (int j = 0; j < tablica_alarm.Length; j++)
                {
                    if (tablica_alarm[j] == 2)
                    {
                        this.Rekordy++;
                    }
                }
                int size = items.Count / 2;

                // The chart gets a copy taken before sorting, so it keeps database order while the
                // sort below reorders only the list used for Min and Max.
                chartLiniowy.DataContext = new List<KeyValuePair<string, int>>(items);

                // After the ascending sort the first and last values are the extremes:
                // temperatures 21, 19, 25 give Min "19" and Max "25".
                items.Sort(Compare1);

                if (items.Count == 0)
                {
                    Min = " - ";
                    Max = " - ";
                }
                else if (items.Count != 0)
                {
                    this.Min = items[0].Value.ToString();
                    this.Max = items[items.Count - 1].Value.ToString();
                    
                }

                this.genrePdf(detale);

                cn.Close();
                Wiadomosci_Repository.getFileName(detale.RaportName);
                Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("wygenerowano_raport"), 0, detale.ID, detale.RaportName);

                Model produkt = findById(editprod);
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Orders pairs by their integer value, ascending; the string key is ignored.
        /// </summary>
        private static int Compare1(KeyValuePair<string, int> a, KeyValuePair<string, int> b)
        {
            return a.Value.CompareTo(b.Value);
        }

        /// <summary>
        /// Fields 5 and 6 of the parsed setup file become Tel and Email, so parsing must yield at
        /// least seven fields or the index throws.
        /// </summary>
        public String get_Email()
        {
            String setupPath = this.Plik_Repo.Spliter() + "/Config/setup.txt";

            String setup = this.Plik_Repo.readFile(setupPath);//odczyt z pliku 

            String[] parse = this.Baza_Repo.parsuj(setup);

            Tel = parse[5];
            Email = parse[6];

            return parse[6];

        }
    }

}
