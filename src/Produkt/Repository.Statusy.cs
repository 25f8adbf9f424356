/*
 * Evaluates polled readings and status flags held on each Model and turns changes into messages,
 * status visuals and outgoing notifications. The per-sensor threshold checks, and the sensor-lost,
 * buzzer and online checks, each keep a flag on the Model that remembers the last reported state.
 * An event is therefore raised once per transition, not on every poll. Each raised event can add a
 * message, bump LicznikWiadomosci, repaint the product's status through changeStatusList, and pass
 * the Alarm built by sendSMS to Baza_Repository.sendArrayPOST. Integer status codes 0 to 9 are
 * mapped to text and brushes by the getDescriptionStatus and getBackground helpers. The remaining
 * methods handle the return from the details view, the progress bar, and writing one edited
 * parameter to a device over the first serial port.
 */
using System;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Program01.Produkt;
using Program01.Szczegoly;


namespace Program01.Produkt
{
    partial class Repository : GlobalElements
    {
        /// <summary>
        /// Low-threshold check for sensor 6, with hysteresis; AlarmDownActive_6 latches the alarm
        /// so it is reported once and cleared once. Example with AlarmDown_6 = 5 and AlarmDownH_6 =
        /// 2: a value of 4 raises the alarm, values 5 to 7 keep whatever state is current, and 8
        /// clears it.
        /// </summary>
        public void checkAlarmDown_6(Model alarm)
        {
            // Clear threshold is the trip point plus the hysteresis band, so the value must rise
            // strictly above it before the alarm resets.
            int AlarmDown_temp = alarm.AlarmDown_6 + alarm.AlarmDownH_6;
            int wartoscTemp = alarm.getTempValue_6();
            // When getSepEnabParam() is 1 the raw reading is ten times the compared unit, and
            // integer division truncates it. A raw 43 compares as 4, and a raw -15 compares as -1
            // because C# division rounds toward zero.
            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp / 10;
            }

            // Nothing is evaluated while the low alarm is switched off, and an already latched
            // AlarmDownActive_6 stays as it is.
            if (alarm.AlarmDownOn_6 == 1)
            {
                if (alarm.AlarmDownActive_6== 0)
                {
                    // Strictly below the threshold: a value equal to AlarmDown_6 does not trip.
                    if (wartoscTemp < alarm.AlarmDown_6)
                    {
                        // Set before the notifications so that the following active-branch check
                        // sees the new state. With a non-negative hysteresis that check cannot
                        // clear the alarm in the same call, because the value is already below the
                        // clear level.
                        alarm.AlarmDownActive_6 = 1;                       
                        // Message type 2 marks the raise and type 1 below marks the clear; the
                        // same codes are passed to changeStatusList.
                        Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_sensor_nr") + " 6   " + alarm.getCzujnik_6(), 2, alarm.SlaveIdParam, "");
                        //dodanie alarmu do bazy sqlCE
                        saveToDbEmko(alarm, 2);
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 2);
                        // Code "0" is passed for low alarms and "1" for high alarms; the returned
                        // Alarm is posted to URL.
                        Alarm alarmSMS = sendSMS(alarm, "0", 1);
                        Baza_Repository.sendArrayPOST(URL , alarmSMS, null);

                    }
                }

                // Runs on every call while the alarm is latched, including the call that just set
                // it.
                if (alarm.AlarmDownActive_6 == 1)
                {
                    if (wartoscTemp > AlarmDown_temp)
                    {

                        alarm.AlarmDownActive_6 = 0;
                        // The clear path only logs and repaints the status; it does not call
                        // saveToDbEmko or sendSMS.
                        Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_off_sensor_nr") + " 6   " + alarm.getCzujnik_6(), 1, alarm.SlaveIdParam, "");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1);
                    }
                }
            }
        }

        /// <summary>
        /// High-threshold counterpart for sensor 7: it trips when the value rises above AlarmUp_7
        /// and clears only when it falls below AlarmUp_7 minus AlarmUpH_7. Example with 30 and 3:
        /// 31 raises the alarm, 27 to 30 hold the state, and 26 clears it.
        /// </summary>
        public void checkAlarmUp_7(Model alarm)
        {
            // The hysteresis is subtracted here, where the low checks add it, so the band lies
            // below the high threshold.
            int AlarmUp_temp = alarm.AlarmUp_7 - alarm.AlarmUpH_7;
            int wartoscTemp = alarm.getTempValue_7();

            if(alarm.getSepEnabParam()==1){
               wartoscTemp = wartoscTemp / 10;
            }
            if (alarm.AlarmUpOn_7 == 1)
            {
                
                if (alarm.AlarmUpActive_7 == 0)
                {
                   
                    if (wartoscTemp > alarm.AlarmUp_7)
                    {
                        alarm.AlarmUpActive_7 = 1;
                        Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_sensor_nr") + " 7   " + alarm.getCzujnik_7(), 2, alarm.SlaveIdParam, "");
                        // The status list is repainted before saveToDbEmko in the high checks; the
                        // low checks save first.
                        changeStatusList(alarm, 2);
                        LicznikWiadomosci++;
                        //dodanie alarmu do bazy sqlCE
                        saveToDbEmko(alarm, 2);
                        // Code "1" identifies a high alarm in the built Alarm.
                        Alarm alarmSMS = sendSMS(alarm, "1", 1);
                        Baza_Repository.sendArrayPOST(URL, alarmSMS, null);
                    }
                }

                if (alarm.AlarmUpActive_7 == 1)
                {
                    if (wartoscTemp < AlarmUp_temp)
                    {

                        alarm.AlarmUpActive_7 = 0;
                        Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_off_sensor_nr") + " 7   " + alarm.getCzujnik_7(), 1, alarm.SlaveIdParam, "");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Low-threshold check for sensor 7. It follows the same latch and hysteresis rules as
        /// checkAlarmDown_6 but reads getTempValue_7 and the _7 fields.
        /// </summary>
        public void checkAlarmDown_7(Model alarm)
        {
            int AlarmDown_temp = alarm.AlarmDown_7 + alarm.AlarmDownH_7;
            int wartoscTemp = alarm.getTempValue_7();

            if(alarm.getSepEnabParam()==1){
               wartoscTemp = wartoscTemp / 10;
            }

            if (alarm.AlarmDownOn_7 == 1)
            {
                if (alarm.AlarmDownActive_7 == 0)
                {
                    // Trips only when strictly below AlarmDown_7; the state is kept in
                    // AlarmDownActive_7.
                    if (wartoscTemp < alarm.AlarmDown_7)
                    {
                        alarm.AlarmDownActive_7 = 1;
                        Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_sensor_nr") + " 7   " + alarm.getCzujnik_7(), 2, alarm.SlaveIdParam, "");
                        //dodanie alarmu do bazy sqlCE
                        saveToDbEmko(alarm, 2);
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 2);
                        Alarm alarmSMS = sendSMS(alarm, "0", 1);
                        Baza_Repository.sendArrayPOST(URL, alarmSMS, null);

                    }
                }

                if (alarm.AlarmDownActive_7 == 1)
                {
                    if (wartoscTemp > AlarmDown_temp)
                    {

                        alarm.AlarmDownActive_7 = 0;                      
                        Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_off_sensor_nr") + " 7   " + alarm.getCzujnik_7(), 1, alarm.SlaveIdParam, "");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1);
                    }
                }
            }
        }

        /// <summary>
        /// High-threshold check for sensor 8, with the same rules as checkAlarmUp_7 applied to the
        /// _8 fields.
        /// </summary>
        public void checkAlarmUp_8(Model alarm)
        {
            int AlarmUp_temp = alarm.AlarmUp_8 - alarm.AlarmUpH_8;
            int wartoscTemp = alarm.getTempValue_8();

            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp / 10;
            }

            if (alarm.AlarmUpOn_8 == 1)
            {
               
                if (alarm.AlarmUpActive_8 == 0)
                {
                    if (wartoscTemp > alarm.AlarmUp_8)
                    {
                        alarm.AlarmUpActive_8 = 1;
                        Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_sensor_nr") + " 8   " + alarm.getCzujnik_8(), 2, alarm.SlaveIdParam, "");
                        changeStatusList(alarm, 2);
                        LicznikWiadomosci++;
                        //dodanie alarmu do bazy sqlCE
                        saveToDbEmko(alarm, 2);
                        Alarm alarmSMS = sendSMS(alarm, "1", 1);
                        Baza_Repository.sendArrayPOST(URL, alarmSMS, null);
                    }
                }

                if (alarm.AlarmUpActive_8 == 1)
                {
                    if (wartoscTemp < AlarmUp_temp)
                    {

                        alarm.AlarmUpActive_8 = 0;
                        Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_off_sensor_nr") + " 8   " + alarm.getCzujnik_8(), 1, alarm.SlaveIdParam, "");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1);
                    }
                }
            }            
        }

        /// <summary>
        /// Low-threshold check for sensor 8, with the same rules as checkAlarmDown_6 applied to the
        /// _8 fields.
        /// </summary>
        public void checkAlarmDown_8(Model alarm)
        {
            int AlarmDown_temp = alarm.AlarmDown_8 + alarm.AlarmDownH_8;
            int wartoscTemp = alarm.getTempValue_8();

            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp / 10;
            }

            if (alarm.AlarmDownOn_8 == 1)
            {
                if (alarm.AlarmDownActive_8 == 0)
                {
                    if (wartoscTemp < alarm.AlarmDown_8)
                    {
                        alarm.AlarmDownActive_8 = 1;
                        Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_sensor_nr") + " 8   " + alarm.getCzujnik_8(), 2, alarm.SlaveIdParam, "");
                        //dodanie alarmu do bazy sqlCE
                        saveToDbEmko(alarm, 2);
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 2);
                        Alarm alarmSMS = sendSMS(alarm, "0", 1);
                        Baza_Repository.sendArrayPOST(URL, alarmSMS, null);
                    }
                }

                if (alarm.AlarmDownActive_8 == 1)
                {
                    if (wartoscTemp > AlarmDown_temp)
                    {
                        alarm.AlarmDownActive_8 = 0;
                        Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_off_sensor_nr") + " 8   " + alarm.getCzujnik_8(), 1, alarm.SlaveIdParam, "");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1);
                    }
                }
            }
        }


        /// <summary>
        /// Edge detector for loss of sensor 1. LastValueParam is true while the last state seen was
        /// present, so a continuing loss is reported only on its first poll.
        /// </summary>
        public void checkSensorLostStatus(Model produkt)
        {
            // Loss is reported only while the flag is still true; clearing the flag right after
            // stops repeats until recovery sets it again.
            if (produkt.SensorLostStatus == 1 && produkt.LastValueParam == true)
            {
                Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + produkt.getName() + "] " + gettranslate_desc("list_sensor") + " nr 1", 7, produkt.SlaveIdParam, "");
                changeStatusList(produkt, 7);
                produkt.LastValueParam = false;
                LicznikWiadomosci++;
                // Replaces the shown reading with dashes so that a stale value is not displayed.
                produkt.TempLabel.Content = "   -   ";
                // Code "2" is used for sensor loss, the same code for all three sensors.
                Alarm alarmSMS = sendSMS(produkt, "2", 1);
                Baza_Repository.sendArrayPOST(URL, alarmSMS, null);
            }
            // Recovery of sensor 1 adds no message and does not change LicznikWiadomosci. It
            // resets the status to online (1), repaints the details view and rechecks the COM
            // connection.
            if (produkt.SensorLostStatus == 0 && produkt.LastValueParam == false)
            {
                produkt.LastValueParam = true;
                changeStatusList(produkt, 1);
                changeStatusDetails(1);

                checkCOMConnection(produkt);               
            }
        }

        /// <summary>
        /// Loss detection for sensor 2, using LastValueParam_2 as its edge flag. The message text
        /// ends in "nr 2".
        /// </summary>
        public void checkSensorLostStatus_2(Model produkt)
        {
            if (produkt.SensorLostStatus_2 == 1 && produkt.LastValueParam_2 == true)
            {
                Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + produkt.getName() + "] " + gettranslate_desc("list_sensor") + " nr 2", 7, produkt.SlaveIdParam, "");
                changeStatusList(produkt, 7);
                produkt.LastValueParam_2 = false;
                LicznikWiadomosci++;
                Alarm alarmSMS = sendSMS(produkt, "2", 1);
                Baza_Repository.sendArrayPOST(URL, alarmSMS, null);
            }
            // On recovery only the flag is reset; unlike sensor 1, the status list and details
            // view are not repainted here.
            if (produkt.SensorLostStatus_2 == 0 && produkt.LastValueParam_2 == false)
            {
                produkt.LastValueParam_2 = true;
            }
        }

        /// <summary>
        /// Loss detection for sensor 3, using LastValueParam_3 as its edge flag. Recovery likewise
        /// only resets the flag.
        /// </summary>
        public void checkSensorLostStatus_3(Model produkt)
        {
            if (produkt.SensorLostStatus_3 == 1 && produkt.LastValueParam_3 == true)
            {
                Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + produkt.getName() + "] " + gettranslate_desc("list_sensor") + " nr 3", 7, produkt.SlaveIdParam, "");
                changeStatusList(produkt, 7);
                produkt.LastValueParam_3 = false;
                LicznikWiadomosci++;
                Alarm alarmSMS = sendSMS(produkt, "2", 1);
                Baza_Repository.sendArrayPOST(URL, alarmSMS, null);
            }
            if (produkt.SensorLostStatus_3 == 0 && produkt.LastValueParam_3 == false)
            {
                produkt.LastValueParam_3 = true;
            }
        }

        /// <summary>
        /// Edge detector for the buzzer. BuzzerOn is true while BuzzerStatus 0 was last seen, so
        /// each change of BuzzerStatus is handled once.
        /// </summary>
        public void checkBuzzer(Model produkt)
            {
            // The raise sets status code 5 and sends notification code "3".
            if (produkt.BuzzerStatus == 1 && produkt.BuzzerOn == true)
            {
                Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + produkt.getName() + "]" + " " + gettranslate_desc("list_buzzer"), 5, produkt.SlaveIdParam, "");
                changeStatusList(produkt, 5);
                produkt.BuzzerOn = false;
                LicznikWiadomosci++;
                Alarm alarmSMS = sendSMS(produkt, "3", 1);
                Baza_Repository.sendArrayPOST(URL, alarmSMS, null);

            }
            // Going back to 0 logs message type 6 with a fixed, untranslated text. It then sets
            // the list status to online (1), not to 6, and rechecks the COM connection.
            if (produkt.BuzzerStatus == 0 && produkt.BuzzerOn == false)
            {
                Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + produkt.getName() + "]" + " " + "Buzzer Status OFF", 6, produkt.SlaveIdParam, "");
                produkt.BuzzerOn = true;
                changeStatusList(produkt, 1);
                changeStatusDetails(1);
                checkCOMConnection(produkt);
                LicznikWiadomosci++;              
            }
        }

        /// <summary>
        /// Tracks online/offline transitions through the isOnLine and wasOnLine pair. uidsArray,
        /// indexed by slave id, records 1 after the device comes online and 2 after it disconnects.
        /// </summary>
        public void checkStatusProduct(Model produkt)
        {
            if (produkt.isOnLine == true && produkt.wasOnLine == false)
            {
                produkt.wasOnLine = true;
                // The online message is skipped when the entry for this slave id already holds 1.
                // A disconnect writes 2, so the next reconnect logs again. The slave id must be a
                // valid index into uidsArray, or an IndexOutOfRangeException is thrown.
                if(!(uidsArray[produkt.getSlaveIdParam()]==1))
                    Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + produkt.getName() + "]" + " " + gettranslate_desc("online"), 1, produkt.SlaveIdParam, "");
                
                uidsArray[produkt.getSlaveIdParam()] = 1;                
                // Even when the message is skipped, the icon, status views, COM check and counter
                // are all updated.
                produkt.ms_ikona = 1;
                changeStatusList(produkt, 1);
                changeStatusDetails(1);
                checkCOMConnection(produkt);
                LicznikWiadomosci++;
            }
            // This check runs after the online branch. A Model that was just marked wasOnLine
            // while isOnLine is true cannot match here in the same call.
            if (produkt.wasOnLine == true && produkt.isOnLine == false)
            {
                produkt.wasOnLine = false;
                Wiadomosci_Repository.addMessage(System.DateTime.Now, gettranslate_desc("produkt") + ": [" + produkt.getName() + "]" + " " + gettranslate_desc("rozlaczony"), 3, produkt.SlaveIdParam, "");
                // Writing 2 rather than 1 lets the next online transition produce its message.
                uidsArray[produkt.getSlaveIdParam()] = 2;
                changeStatusList(produkt, 3);
                changeStatusDetails(3);
                checkCOMConnection(produkt);
                LicznikWiadomosci++;
            }
        }

        /// <summary>
        /// Applies status code opcja to one product: the stored type, the label text, the
        /// statusProduktu string, and both backgrounds. For a code with no description (9 or
        /// outside 0 to 8) the text becomes null.
        /// </summary>
        public void changeStatusList(Model produkt, int opcja)
        {
            produkt.setTypStatusu(opcja);
            produkt.StatusParam.Content = getDescriptionStatus(opcja);
            produkt.statusProduktu = getDescriptionStatus(opcja);
            produkt.StatusParam.Background = getBackgroundStatus(opcja);
            produkt.ListStatus.Background = getBackgroundStatusElement(opcja);
            getStatusFromdb(produkt, opcja); //czyta status z bazy
        }

        /// <summary>
        /// Repaints the shared details view from a status code; it takes no product and shows only
        /// what the caller passes.
        /// </summary>
        public void changeStatusDetails(int opcja)
        {
            Szczegoly.Status1.Content = getDescriptionStatus(opcja);
            Szczegoly.Status1.Background = getBackgroundStatus(opcja);
            Szczegoly.ListStatus.Background = getBackgroundStatusElement(opcja);
        }

        /// <summary>
        /// Maps a status code to the label background, creating a new brush on every call. Codes 3
        /// and 9 use the StatusColor field; codes outside 0 to 9 keep the YellowGreen default.
        /// </summary>
        public SolidColorBrush getBackgroundStatus(int opcja)
        {
            SolidColorBrush background = new SolidColorBrush(System.Windows.Media.Colors.YellowGreen);            
            switch (opcja)
            {
                case 0:
                    background = new SolidColorBrush(System.Windows.Media.Colors.LightBlue);
                    break;
                case 1:
                    background = new SolidColorBrush(System.Windows.Media.Colors.LightGreen);
                    break;
                case 2:
                    background = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    break;
                case 3:
                    background = new SolidColorBrush(StatusColor);
                    break;
                case 4:
                    background = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    break;
                case 5:
                    background = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    break;
                case 6:
                    background = new SolidColorBrush(System.Windows.Media.Colors.LawnGreen);
                    break;
                case 7:
                    background = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    break;
                case 8:
                    background = new SolidColorBrush(System.Windows.Media.Colors.LawnGreen);
                    break;
                case 9:
                    background = new SolidColorBrush(StatusColor);
                    break;

            }
            return background;
        }

        /// <summary>
        /// Maps a status code to the list element's background, using darker shades than
        /// getBackgroundStatus for codes 0 to 4. Unknown codes again fall back to YellowGreen.
        /// </summary>
        public SolidColorBrush getBackgroundStatusElement(int opcja)
        {
            SolidColorBrush background = new SolidColorBrush(System.Windows.Media.Colors.YellowGreen);
            switch (opcja)
            {
                case 0:
                    background = new SolidColorBrush(System.Windows.Media.Colors.Blue);
                    break;
                case 1:
                    background = new SolidColorBrush(System.Windows.Media.Colors.Green);
                    break;
                case 2:
                    background = new SolidColorBrush(System.Windows.Media.Colors.DarkRed);
                    break;
                case 3:
                    background = new SolidColorBrush(System.Windows.Media.Colors.DarkRed);
                    break;
                case 4:
                    background = new SolidColorBrush(System.Windows.Media.Colors.DarkRed);
                    break;
                case 5:
                    background = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    break;
                case 6:
                    background = new SolidColorBrush(System.Windows.Media.Colors.LawnGreen);
                    break;
                case 7:
                    background = new SolidColorBrush(System.Windows.Media.Colors.Red);
                    break;
                case 8:
                    background = new SolidColorBrush(System.Windows.Media.Colors.LawnGreen);
                    break;
                case 9:
                    background = new SolidColorBrush(System.Windows.Media.Colors.SandyBrown);
                    break;
            }
            return background;
        }

        /// <summary>
        /// Returns the translated text for status codes 0 to 8, built from gettranslate_desc keys;
        /// codes 5, 6 and 8 append "ON" or "OFF".
        /// </summary>
        public string getDescriptionStatus(int opcja)
        {
            // Stays null for code 9 and for any code outside 0 to 8, because no case assigns it.
            string descrption = null;
            switch (opcja)
            {
                case 0:
                    descrption = gettranslate_desc("raport");
                    break;
                case 1:
                    descrption = gettranslate_desc("online");
                    break;
                case 2:
                    descrption = gettranslate_desc("alarm_temp");
                    break;
                case 3:
                    descrption = gettranslate_desc("rozlaczony");
                    break;
                case 4:
                    descrption = gettranslate_desc("blad_com");
                    break;
                case 5:
                    descrption = gettranslate_desc("list_buzzer") + " " + "ON";
                    break;
                case 6:
                    descrption = gettranslate_desc("list_buzzer") + " " + "OFF";
                    break;
                case 7:
                    descrption = gettranslate_desc("list_sensor");
                    break;
                case 8:
                    descrption = gettranslate_desc("list_sensor") + " " + "OFF";
                    break;
            }
            return descrption;
        }

        /// <summary>
        /// Click handler for leaving the details view: it clears the message array, sets option to
        /// 11 and shows a half-transparent overlay. It then sets BackFromDetails, reloads messages
        /// from the database and scrolls to the top.
        /// </summary>
        public void wrocdoViewStyle(object sender, RoutedEventArgs e)
        {          
            clearArrayMessage();
            option = 11;
            LightBoxWrap.Opacity = 0.5;

            // The overlay height is taken from the current scroll offset before ScrollToTop runs
            // below, so it spans the area that had been scrolled past.
            double p = Repository.scrollBody.VerticalOffset;

            LightBoxWrap.Margin = new Thickness(0, 0, 0, 0);
            LightBoxWrap.Height = p;

            // The overlay width follows the desktop work area, not the window width.
            LightBoxWrap.Width = SystemParameters.WorkArea.Width;

            BackFromDetails = 1;
            Wiadomosci_Repository.getMessageFromDb();
            scrollBody.ScrollToTop();

            // In form mode 1 a short WrapGrid makes the root fill the work area minus 30. For a
            // work area 1040 high, MyRoot becomes 1010.
            if (formMode == 1 && WrapGrid.Height < System.Windows.SystemParameters.WorkArea.Height - 30)
                MyRoot.Height = System.Windows.SystemParameters.WorkArea.Height - 30;
        }

        /// <summary>
        /// Sizes the form and puts a 1024 by 300 blue grid into LightBoxBody, holding the progress
        /// bar of a newly created Model. The grid is both added to LightBoxBody and returned, so
        /// the caller gets a reference to an element that is already placed.
        /// </summary>
        public Grid showProgressBar()
        {
            setSizeForm();
            model = new Model();
            LightBoxBody.Width = 500;
            LightBoxBody.Height = 500;
            LightBoxBody.Opacity = 0.5;

            Grid gridProgress = new Grid();
            gridProgress.Height = 300;
            gridProgress.Width = 1024;
            gridProgress.Background = new SolidColorBrush(Colors.Blue);
            gridProgress.Margin = new Thickness(0, 0, 0, 0);
            gridProgress.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            LightBoxBody.Children.Add(gridProgress);

            // The model field is replaced again here, and the progress bar set up below belongs to
            // this second instance.
            model = new Model();

            model.progressBar.Name = "Pgb_1_ProgressBar";
            model.progressBar.Height = 30;
            model.progressBar.Width = 350;
            // setProgressBar receives the Model's own progressBar after its name and size are set;
            // positioning follows.
            model.setProgressBar(model.progressBar);
            model.progressBar.Margin = new Thickness(70, 100, 0, 10);
            model.progressBar.VerticalAlignment = System.Windows.VerticalAlignment.Top;

            gridProgress.Children.Add(model.progressBar);
            
            return gridProgress;

            
        }

        /// <summary>
        /// Sends one edited setting to the device at slaveParam; option picks which setting. The
        /// parameter option hides the class field of the same name, so inside this method option
        /// always means the parameter.
        /// </summary>
        public void sendUpdateToProdukt(int slaveParam, int option){
            // Tab starts with a default table, but every case that sends replaces it before use.
            // With an unknown option, case 17, or existParam returning false, nothing is sent.
            byte[] Tab = Communication_Repository.tabTempSetVal;// domyślne wartości
            byte[] TabOption = null;
            byte[] commands = null;
                
                switch (option){
                    case 1:// tempSetVal  
                        // Each case follows the same order: existParam must pass, then the
                        // template is stamped with the slave id, then the value from ProduktEdit
                        // is inserted, and the frame is written to SerialPortArray[0].
                        if (existParam(slaveParam, 1)) {
                            Tab = Communication_Repository.tabSetTempSetVal;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, (int)ProduktEdit.getTempSetVal());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                    case 2: // selectParam  
                        if (existParam(slaveParam, 2)) {
                            Tab = Communication_Repository.tabSetSelectParam;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getSelectParam());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                    case 3:  // sepEnabParam
                        if (existParam(slaveParam, 3)) {
                            Tab = Communication_Repository.tabSetSepEnabParam;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getSepEnabParam());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                    case 4:  // hysteresis
                        if (existParam(slaveParam, 4)) {
                            Tab = Communication_Repository.tabSetHysteresis;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getHysteresis());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                    case 5:  // minTempSet
                        if (existParam(slaveParam, 5)) {
                            Tab = Communication_Repository.tabSetMinTempSet;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);                        
                            // Scaling by 10 when getSepEnabParam() is 1 mirrors the division by 10
                            // in the threshold checks. A minimum of 4 is sent as 40.
                            if( ProduktEdit.getSepEnabParam()==1)
                                commands = Communication_Repository.setParam(TabOption, ProduktEdit.getMintemp()*10);                        
                            else
                                commands = Communication_Repository.setParam(TabOption, ProduktEdit.getMintemp());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                          }
                        break;

                    case 6:  // maxTempSet
                        if (existParam(slaveParam, 6)) {
                            Tab = Communication_Repository.tabSetMaxTempSet;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            if (ProduktEdit.getSepEnabParam() == 1)
                                commands = Communication_Repository.setParam(TabOption, ProduktEdit.getMaxTemp()*10);
                            else
                                commands = Communication_Repository.setParam(TabOption, ProduktEdit.getMaxTemp());
                            // Logs the unscaled maximum, so with scaling on the console shows 8
                            // while 80 is sent.
                            Console.WriteLine("max temp modelu - temp wysyłana do urządzenia : " + ProduktEdit.getMaxTemp());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;

                    case 7:  // SenOffSetParam
                        if (existParam(slaveParam, 7)) {
                            Tab = Communication_Repository.tabSetSenOffsetParam;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getSenOffSetParam());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;

                    case 8:  // OperatingType
                        if (existParam(slaveParam, 8)) {
                            Tab = Communication_Repository.tabSetOperatingType;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getOperatingType());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;

                    case 9:   // CompresStartDelay
                        if (existParam(slaveParam, 9)) {
                            Tab = Communication_Repository.tabSetCompresStartDelay;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getCompresStartDelay());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                    case 10:   // CompresStopStart
                        if (existParam(slaveParam, 10))
                        {
                            Tab = Communication_Repository.tabSetCompresStopStart;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getCompresStopStart());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                    case 11:   // CompresStopStart1
                        if (existParam(slaveParam, 11))
                        {
                            Tab = Communication_Repository.tabSetCompresStopStart1;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getCompresStopStart1());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                    case 12:   // SensDefectParam
                        if (existParam(slaveParam, 12))
                        {
                            Tab = Communication_Repository.tabSetSensDefectParam;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getSensDefectParam());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                    case 13:   // CompresIsActiv
                        if (existParam(slaveParam, 13))
                        {
                            Tab = Communication_Repository.tabSetCompresIsActiv;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getCompresIsActive());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                    case 14:   // CompresIsInActiv
                        if (existParam(slaveParam, 14))
                        {
                            Tab = Communication_Repository.tabSetCompresIsInActiv;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getCompresIsInActive());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                    case 15:   // BuzzerFun
                        if (existParam(slaveParam, 15))
                        {
                            Tab = Communication_Repository.tabSetBuzzerFun;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getBuzzerFun());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                    case 16:   // BuzzerIsActiv
                        if (existParam(slaveParam, 16))
                        {
                            Tab = Communication_Repository.tabSetBuzzerIsActiv;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getBuzzerIsActive());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                    case 17:   // FlapsCloseTime
                        //NIE HANDLUJĘ
                        break;
                    // The frame is addressed to the current slaveParam and carries the new id from
                    // ProduktEdit.getSlaveIdParam().
                    case 18:   // SlaveIdParam
                        if (existParam(slaveParam, 18))
                        {
                            Tab = Communication_Repository.tabSetSlaveIdParam;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getSlaveIdParam());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                    case 19:   // ProgSecAccPass
                        if (existParam(slaveParam, 19))
                        {
                            Tab = Communication_Repository.tabSetProgSecAccPass;
                            TabOption = Communication_Repository.setSlaveId(Tab, slaveParam);
                            commands = Communication_Repository.setParam(TabOption, ProduktEdit.getProgSecAccPass());
                            Communication_Repository.CommandToProduct(Repository.SerialPortArray[0], commands);
                        }
                        break;
                }
        }

        /// <summary>
        /// Click handler that confirms an edit. It looks up the product by editprod and runs
        /// finishEdit; only when that returns true does it reset option to 0 and call zatwierdz.
        /// </summary>
        public void zatwierdzUstawienia(object sender, RoutedEventArgs e)
        {
            Model Produkt = findById(editprod);
            bool end = finishEdit(Produkt);           
            if (end == true){              
                option = 0;
                zatwierdz(Produkt);
            }            
        }

    }
}
