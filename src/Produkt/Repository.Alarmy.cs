/*
 * Builds one settings row for auto-reporting in the WPF editor and runs the upper and lower
 * threshold alarms for up to six temperature readings of a product Model. setAutoReport reads
 * entry "91" from parallel code and value arrays and draws OFF/ON buttons coloured by that value.
 * The checkAlarmUp/checkAlarmDown(sender) handlers enable or disable the threshold text boxes of
 * the row stored in the checkbox Tag. The per-sensor check methods keep a latched state in the
 * Model's *Active fields: crossing a threshold latches it and raises a message, a database save,
 * an SMS record and an HTTP POST, and the latch releases only once the reading passes back beyond
 * a hysteresis band. Each trigger or clear also increments the shared LicznikWiadomosci counter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Media.Imaging;
using System.Management;

using System.IO;
using System.Timers;

using System.Security.Cryptography;
using System.Web.Script.Serialization;
using System.Runtime.Serialization.Json;
using System.Web;

using System.Windows.Threading;
using Program01.Baza;
using Program01.Wiadomosci;
using System.IO.Ports;
using Pechkin;
using System.Drawing;
using media = System.Windows.Media;

namespace Program01.Produkt
{
    partial class Repository : GlobalElements
    {

        /// <summary>
        /// Creates the auto-report row, adds it to WrapGrid, stores it in the viewEdit field and
        /// returns it. The button states depend only on parametryArray at the index of "91" in
        /// CodeArrayParam, so both arrays must be parallel. If "91" is not in CodeArrayParam,
        /// IndexOf returns -1 and the first parametryArray[index] access throws
        /// IndexOutOfRangeException.
        /// </summary>
        public ViewEdit setAutoReport(int margin, string[] parametryArray)
        {
            // Moves the row 36 units lower than the margin passed in, so a caller that passes the
            // previous row's offset gets rows stacked one below another, e.g. 0 gives a top margin
            // of 36.
            margin = margin + 36;
            // Loads the empty-button image from the application's resources; GetResourceStream
            // returns null when the resource is missing, and the Stream access would then throw.
            Uri oUri = new Uri("images/pusty_btn.png", UriKind.Relative);
            StreamResourceInfo oSRI = System.Windows.Application.GetResourceStream(oUri);
            BitmapFrame oBF = BitmapFrame.Create(oSRI.Stream);

            ImageBrush pusty = new ImageBrush();
            pusty.ImageSource = oBF;

            int index = Array.IndexOf(CodeArrayParam, "91");
            //----------------------------------------------------------

            viewEdit = new ViewEdit();
            // Tags the row with code 91, the same code looked up in CodeArrayParam above.
            viewEdit.setCode(91);
            viewEdit.Contener.Height = 100;
            viewEdit.Contener.Width = 1024;
            viewEdit.Contener.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
            viewEdit.Contener.Margin = new Thickness(0, margin, 0, 0);
            viewEdit.Contener.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            viewEdit.Contener.ShowGridLines = true;
            // The container joins the visual tree here, before its children are filled in; later
            // Children.Add calls still show because the container is already attached.
            WrapGrid.Children.Add(viewEdit.Contener);
            //--------------------------------------------------
            viewEdit.Rodzaj1.Height = 32;
            viewEdit.Rodzaj1.Width = 41;
            viewEdit.Rodzaj1.Content = "OFF";
            viewEdit.Rodzaj1.FontSize = 14;
            viewEdit.Rodzaj1.Background = pusty;
            viewEdit.Rodzaj1.BorderThickness = new Thickness(1);
            viewEdit.Rodzaj1.Margin = new Thickness(25, 55, 0, 10);
            viewEdit.setBtnRodzaj1(viewEdit.Rodzaj1);
            // A null or "0" parameter means auto-report is off: the OFF button is drawn red and ON
            // white. Any other value, including "1", counts as on.
            if (parametryArray[index] == null || parametryArray[index].Equals("0")){ viewEdit.Rodzaj1.Background = System.Windows.Media.Brushes.Red; }else{ viewEdit.Rodzaj1.Background = System.Windows.Media.Brushes.White; }
            viewEdit.Rodzaj1.Click += setOffAutoRaport;
            // Wraps the row in a one-element array so a click handler can get back to this row
            // from the sender's Tag, as the checkbox handlers below do with tag[0].
            viewEdit.Rodzaj1.Tag = new ViewEdit[] { viewEdit };
            viewEdit.Rodzaj1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            viewEdit.Rodzaj1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            viewEdit.Rodzaj1.Style = btn_styl_no_img;
            viewEdit.TopContener.Children.Add(viewEdit.Rodzaj1);
            //--------------------------------------------------
            viewEdit.Rodzaj2.Height = 32;
            viewEdit.Rodzaj2.Width = 41;
            viewEdit.Rodzaj2.Content = "ON";
            viewEdit.Rodzaj2.FontSize = 14;
            viewEdit.Rodzaj2.BorderThickness = new Thickness(1);
            viewEdit.Rodzaj2.Background = pusty;            
            viewEdit.Rodzaj2.Margin = new Thickness(75, 55, 0, 10);
            viewEdit.setBtnRodzaj2(viewEdit.Rodzaj2);
            // Mirror of the OFF button: ON turns GreenYellow only when the parameter is neither
            // null nor "0".
            if (parametryArray[index] == null || parametryArray[index].Equals("0")) { viewEdit.Rodzaj2.Background = System.Windows.Media.Brushes.White; }else{ viewEdit.Rodzaj2.Background = System.Windows.Media.Brushes.GreenYellow; }
            viewEdit.Rodzaj2.Click += setOnAutoRaport;
            viewEdit.Rodzaj2.Tag = new ViewEdit[] { viewEdit };
            viewEdit.Rodzaj2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            viewEdit.Rodzaj2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            viewEdit.Rodzaj2.Style = btn_styl_no_img;
            viewEdit.TopContener.Children.Add(viewEdit.Rodzaj2);
            //--------------------------------------------------
            viewEdit.BorderParams.Height = 1;
            viewEdit.BorderParams.Width = 1024;
            viewEdit.BorderParams.Background = new System.Windows.Media.SolidColorBrush(BorderEdit);
            viewEdit.BorderParams.Margin = new Thickness(0, 0, 0, 0);
            viewEdit.BorderParams.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            viewEdit.BorderParams.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.BorderParams);

            viewEdit.BorderParams2.Height = 98;
            viewEdit.BorderParams2.Width = 0.5;
            viewEdit.BorderParams2.Background = new System.Windows.Media.SolidColorBrush(ColorBackground);
            // A thin vertical divider 100 units from the left edge of the container.
            viewEdit.BorderParams2.Margin = new Thickness(100, 1, 0, 0);
            viewEdit.BorderParams2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            viewEdit.BorderParams2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            viewEdit.Contener.Children.Add(viewEdit.BorderParams2);

            // The header grid that holds the OFF and ON buttons; it sits on the left of the
            // container and is 150 wide.
            viewEdit.TopContener.Name = "Grid__naglowek";
            viewEdit.TopContener.Height = 98;
            viewEdit.TopContener.Width = 150;

            viewEdit.TopContener.Background = new System.Windows.Media.SolidColorBrush(ColorBackground);
            viewEdit.TopContener.Margin = new Thickness(0, 1, 0, 0);
            viewEdit.TopContener.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            viewEdit.TopContener.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            viewEdit.TopContener.ShowGridLines = true;
            viewEdit.Contener.Children.Add(viewEdit.TopContener);
            //--------------------------------------------------
            viewEdit.Nazwa.Height = 40;
            viewEdit.Nazwa.Width = 470;
            // Text comes from gettranslate_desc by key, so the label follows the current language.
            viewEdit.Nazwa.Content = gettranslate_desc("lbl_info_autoraport");
            viewEdit.Nazwa.FontSize = 16;
            viewEdit.Nazwa.Tag = new ViewEdit[] { viewEdit };
            viewEdit.Nazwa.Margin = new Thickness(200, 40, 0, 0);
            viewEdit.Nazwa.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            viewEdit.Nazwa.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.Nazwa);

            viewEdit.Etykieta.Height = 40;
            viewEdit.Etykieta.Width = 140;
            viewEdit.Etykieta.Content = gettranslate_desc("autoraportowanie");
            viewEdit.Etykieta.FontSize = 16;
            viewEdit.Etykieta.Tag = new ViewEdit[] { viewEdit };
            viewEdit.Etykieta.Margin = new Thickness(10, 15, 0, 0);
            viewEdit.Etykieta.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            viewEdit.Etykieta.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.Etykieta);

            viewEdit.AutoReport.Content = "Wł/Wył";
            // The checkbox follows the same null-or-"0" rule as the buttons, so its checked state
            // matches their colours.
            if (parametryArray[index] == null || parametryArray[index].Equals("0")) { viewEdit.AutoReport.IsChecked = false; } else { viewEdit.AutoReport.IsChecked = true; }
            viewEdit.AutoReport.Height = 40;
            viewEdit.AutoReport.Width = 80;
            viewEdit.AutoReport.FontSize = 16;
            viewEdit.AutoReport.Margin = new Thickness(370, 45, 0, 0);
            viewEdit.AutoReport.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            viewEdit.Contener.Children.Add(viewEdit.AutoReport);
            // Kept hidden, so the user changes the setting through the OFF/ON buttons and not
            // through this checkbox.
            viewEdit.AutoReport.Visibility = Visibility.Hidden;

            return viewEdit;
        }

        /// <summary>
        /// Checkbox handler: enables the upper-alarm value and hysteresis boxes when AlarmUp is
        /// checked and disables them when it is unchecked.
        /// </summary>
        public void checkAlarmUp(object sender, RoutedEventArgs e)
        {
            // Expects the sender to be a CheckBox whose Tag is a ViewEdit array with the row at
            // index 0; any other sender or Tag throws InvalidCastException.
            ViewEdit[] tag = (ViewEdit[])((System.Windows.Controls.CheckBox)sender).Tag;
            ViewEdit firstTag = tag[0];
            // IsChecked is a nullable bool, so an indeterminate (null) state matches neither
            // branch and leaves both boxes unchanged.
            if (firstTag.AlarmUp.IsChecked == true)
            {
                firstTag.txt_AlarmUp.IsEnabled = true;
                firstTag.txt_AlarmUpH.IsEnabled = true;
            }
            else if (firstTag.AlarmUp.IsChecked == false)
            {
                firstTag.txt_AlarmUp.IsEnabled = false;
                firstTag.txt_AlarmUpH.IsEnabled = false;
            }
        }

        /// <summary>
        /// Same as the upper handler but for the lower-alarm value and hysteresis boxes, with the
        /// same Tag contract and the same no-op on an indeterminate state.
        /// </summary>
        public void checkAlarmDown(object sender, RoutedEventArgs e)
        {
            ViewEdit[] tag = (ViewEdit[])((System.Windows.Controls.CheckBox)sender).Tag;
            ViewEdit firstTag = tag[0];

            if (firstTag.AlarmDown.IsChecked == true)
            {
                firstTag.txt_AlarmDown.IsEnabled = true;
                firstTag.txt_AlarmDownH.IsEnabled = true;
            }
            else if (firstTag.AlarmDown.IsChecked == false)
            {
                firstTag.txt_AlarmDown.IsEnabled = false;
                firstTag.txt_AlarmDownH.IsEnabled = false;
            }
        }

        /// <summary>
        /// Checks sensor 1's reading against the upper and lower limits, each shifted down by its
        /// hysteresis. It posts a message and sets StatusParam when a branch matches. It keeps no
        /// latch, so a matching branch posts a new message on every call.
        /// </summary>
        public void isAlarm(Program01.Produkt.Model alarm)
        {
            //---------------------Alarm ON OFF-----------------------------------------
            int AlarmUp_temp = alarm.AlarmUp - alarm.AlarmUpH;
            // Both working limits subtract their hysteresis, e.g. AlarmUp 30 with AlarmUpH 2 gives
            // 28, and AlarmDown 5 with AlarmDownH 2 gives 3.
            int AlarmDown_temp = alarm.AlarmDown - alarm.AlarmDownH;
            float wartoscTemp = alarm.getTempValue_1();
            // When the separator flag is 1 the raw value is in tenths and is scaled as a float,
            // e.g. 253 becomes 25.3.
            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp / 10;
            }
            /* 1 */            
            if (alarm.AlarmUpOn == 1)
                {
                    // With the upper alarm enabled, this branch fires while the reading is below
                    // AlarmUp minus AlarmUpH, e.g. 27.9 against 28.
                    if (wartoscTemp < AlarmUp_temp)
                    {                        
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_on"), 0, alarm.SlaveIdParam, "");
                        alarm.StatusParam.Content = gettranslate_desc("alarmUp_on");
                    }
                }
            /* 2 */
            if (alarm.AlarmDownOn == 1)
                {
                    // With the lower alarm enabled, this branch fires while the reading is above
                    // AlarmDown minus AlarmDownH.
                    if (wartoscTemp > AlarmDown_temp)
                    {                        
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_on"), 0, alarm.SlaveIdParam, "");
                        // This status is a fixed literal, while the message above and the other
                        // branches use translated text.
                        alarm.StatusParam.Content = "Alarm Dolny został włączony";
                    }
                }
            /* 3 */
            if (alarm.AlarmDownOn == 0)
            {
                // With the lower alarm disabled, a reading at or below AlarmDown minus AlarmDownH
                // posts a message with type 1 instead of 0.
                if (wartoscTemp <= AlarmDown_temp)
                {
                    Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " +gettranslate_desc( "alarmDown_off"), 1, alarm.SlaveIdParam, "");
                    alarm.StatusParam.Content = gettranslate_desc("alarmDown_off");

                }
            }

        }

        /// <summary>
        /// Latched upper alarm for sensor 1, acting only when AlarmUpOn is 1 and getSelectParam()
        /// is 0. It triggers when the reading rises above AlarmUp and clears only when it falls
        /// below AlarmUp minus AlarmUpH. With AlarmUp 30 and AlarmUpH 2, 30.5 triggers, 29 keeps
        /// the alarm latched and 27.5 clears it. Clearing here posts no message; it resets the
        /// status and checks the COM connection.
        /// </summary>
        public void checkAlarmUp(Program01.Produkt.Model alarm)
        {
            //--------------------- 1 -----------------------------------------
            int AlarmUp_temp = alarm.AlarmUp - alarm.AlarmUpH;
            float wartoscTemp = alarm.getTempValue_1();
            // Scaling to tenths uses float division, so sensor 1 keeps the decimal, e.g. 305
            // becomes 30.5.
            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp/10;
            }
            /* 1 */
            if (alarm.AlarmUpOn == 1)
            {
                // For any selector value other than 0, neither triggering nor clearing happens, so
                // an existing latch stays set.
                if (alarm.getSelectParam() == 0)
                {
                    // The latch stops a reading above the limit from re-sending the message, SMS
                    // and POST on every call while the alarm holds.
                    if (alarm.AlarmUpActive == 0)
                    {
                        // Strictly greater: a reading exactly equal to AlarmUp does not trigger.
                        if (wartoscTemp > alarm.AlarmUp)
                        {
                            // The latch is set before the side effects, so if one of them throws,
                            // the alarm stays latched and is not re-sent on the next call.
                            alarm.AlarmUpActive = 1;
                            Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_sensor_nr") + " 1   " + alarm.getCzujnik_1(), 2, alarm.SlaveIdParam,"");
                            changeStatusList(alarm, 2);

                            LicznikWiadomosci++;
                            saveToDbEmko(alarm, 2);

                            Alarm alarmSMS;
                            // Builds the alarm record for the SMS/report; the "1" passed here
                            // marks the upper alarm, and the lower alarms pass "0".
                            alarmSMS = sendSMS(alarm, "1", 1);
                            // Posts that record to the shared URL; it runs on the same call that
                            // detected the crossing.
                            Baza_Repository.sendArrayPOST(GlobalElements.URL, alarmSMS, null);

                        }
                    }

                    // Runs in the same call right after the trigger block. With a non-negative
                    // hysteresis a reading that just triggered cannot also be below the lower
                    // edge, so nothing clears at once. A negative AlarmUpH would let the same
                    // reading trigger and clear in one call.
                    if (alarm.AlarmUpActive == 1)
                    {
                        // Strictly below AlarmUp minus AlarmUpH; readings inside the band keep the
                        // alarm latched.
                        if (wartoscTemp < AlarmUp_temp)
                        {
                            alarm.AlarmUpActive = 0;
                            changeStatusList(alarm, 1);
                            // Besides resetting this product's entry in the status list, clearing
                            // also resets the details status and checks the serial connection for
                            // this product.
                            changeStatusDetails(1);
                            checkCOMConnection(alarm);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Latched lower alarm for sensor 1, mirroring the upper one: it triggers below AlarmDown
        /// and clears only above AlarmDown plus AlarmDownH. With AlarmDown 5 and AlarmDownH 2, 4.9
        /// triggers, 6 stays latched and 7.1 clears. It also requires AlarmDownOn 1 and
        /// getSelectParam() 0.
        /// </summary>
        public void checkAlarmDown(Program01.Produkt.Model alarm)
        {
            //--------------------- 2 -----------------------------------------
            int AlarmDown_temp = alarm.AlarmDown + alarm.AlarmDownH;
            float wartoscTemp = alarm.getTempValue_1();
            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp/10;
            }
            /* 2 */
            if (alarm.AlarmDownOn == 1)
            {
                if (alarm.getSelectParam() == 0)
                {
                    if (alarm.AlarmDownActive == 0)
                    {
                        // Strictly less: a reading exactly at AlarmDown does not trigger.
                        if (wartoscTemp < alarm.AlarmDown)
                        {
                            // Set first for the same reason as in the upper alarm; here the
                            // database save runs before the counter and status-list updates.
                            alarm.AlarmDownActive = 1;
                            Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_sensor_nr") + " 1   " + alarm.getCzujnik_1(), 2, alarm.SlaveIdParam,"");
                            saveToDbEmko(alarm, 2);
                            LicznikWiadomosci++;
                            changeStatusList(alarm, 2);

                            Alarm alarmSMS;
                            alarmSMS = sendSMS(alarm, "0", 1);
                            Baza_Repository.sendArrayPOST(GlobalElements.URL, alarmSMS, null);
                        }
                    }

                    // Checked after the trigger block in the same call; a non-negative AlarmDownH
                    // keeps a just-triggered reading from clearing at once.
                    if (alarm.AlarmDownActive == 1)
                    {
                        // Clearing needs the reading above AlarmDown plus AlarmDownH, so the band
                        // is above the limit, the reverse of the upper alarm.
                        if (wartoscTemp > AlarmDown_temp)
                        {
                            alarm.AlarmDownActive = 0;                          
                            changeStatusList(alarm, 1); 
                            changeStatusDetails(1);
                            checkCOMConnection(alarm);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Latched upper alarm for sensor 2, with the same trigger and release rules as sensor 1
        /// but with no selector check. Clearing posts a message with type 1 and counts it, instead
        /// of calling changeStatusDetails and checkCOMConnection.
        /// </summary>
        public void checkAlarmUp_2(Program01.Produkt.Model alarm)
        {
            //--------------------- 1 -----------------------------------------
            int AlarmUp_temp = alarm.AlarmUp_2 - alarm.AlarmUpH_2;
            // Sensors 2 to 6 read an int, so all comparisons below are integer comparisons.
            int wartoscTemp = alarm.getTempValue_2();
            if (alarm.getSepEnabParam() == 1)
            {
                // Integer division truncates toward zero: 253 becomes 25 and -15 becomes -1, so
                // tenths are lost before comparing with the limits.
                wartoscTemp = wartoscTemp / 10;
            }
            /* 1 */
            if (alarm.AlarmUpOn_2 == 1)
            {
                // Latch for sensor 2, kept separately from sensor 1's AlarmUpActive.
                if (alarm.AlarmUpActive_2 == 0)
                {
                    // Strictly above AlarmUp_2; with truncated scaling, a raw 309 against a limit
                    // of 30 gives 30 and does not trigger.
                    if (wartoscTemp > alarm.AlarmUp_2)
                    {
                        alarm.AlarmUpActive_2 = 1;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_sensor_nr") + " 2   " + alarm.getCzujnik_2(), 2, alarm.SlaveIdParam,"");
                        changeStatusList(alarm, 2);
                        LicznikWiadomosci++;
                        saveToDbEmko(alarm, 2);

                        Alarm alarmSMS;
                        alarmSMS = sendSMS(alarm, "1", 1);
                        Baza_Repository.sendArrayPOST(GlobalElements.URL, alarmSMS, null);
                    }
                }

                // Evaluated after the trigger block; a non-negative AlarmUpH_2 prevents a
                // same-call clear.
                if (alarm.AlarmUpActive_2 == 1)
                {
                    // With AlarmUp_2 30 and AlarmUpH_2 2, the alarm clears only at 27 or lower,
                    // because the reading must be below 28.
                    if (wartoscTemp < AlarmUp_temp)
                    {
                        alarm.AlarmUpActive_2 = 0;
                        // The clearing message uses type 1 and the "off" text, while the
                        // triggering message above uses type 2.
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_off_sensor_nr") + " 2   " + alarm.getCzujnik_2(), 1, alarm.SlaveIdParam,"");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Latched lower alarm for sensor 2: it triggers below AlarmDown_2 and clears above
        /// AlarmDown_2 plus AlarmDownH_2, using the truncated integer reading. Clearing posts a
        /// type 1 message, counts it and resets the status list.
        /// </summary>
        public void checkAlarmDown_2(Program01.Produkt.Model alarm)
        {
            //--------------------- 2 -----------------------------------------
            int AlarmDown_temp = alarm.AlarmDown_2 + alarm.AlarmDownH_2;
            int wartoscTemp = alarm.getTempValue_2();
            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp / 10;
            }

            // Nothing runs while AlarmDownOn_2 is not 1, so a latch set earlier stays set until
            // the alarm is enabled again and the reading recovers.
            if (alarm.AlarmDownOn_2 == 1)
            {
                if (alarm.AlarmDownActive_2 == 0)
                {
                    // With AlarmDown_2 5, a reading of 4 triggers, and 5 does not.
                    if (wartoscTemp < alarm.AlarmDown_2)
                    {
                        alarm.AlarmDownActive_2 = 1;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_sensor_nr") + " 2   " + alarm.getCzujnik_2(), 2, alarm.SlaveIdParam,"");
                        saveToDbEmko(alarm, 2);
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 2);

                        Alarm alarmSMS;
                        alarmSMS = sendSMS(alarm, "0", 1);
                        Baza_Repository.sendArrayPOST(GlobalElements.URL, alarmSMS, null);
                    }
                }

                if (alarm.AlarmDownActive_2 == 1)
                {
                    // With AlarmDown_2 5 and AlarmDownH_2 2, the alarm clears only at 8 or more,
                    // because the reading must be above 7.
                    if (wartoscTemp > AlarmDown_temp)
                    {
                        alarm.AlarmDownActive_2 = 0;
                        // Posted only on the transition from latched to clear, so a recovered
                        // reading produces one "off" message.
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_off_sensor_nr") + " 2   " + alarm.getCzujnik_2(), 1, alarm.SlaveIdParam,"");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Latched upper alarm for sensor 3, identical in logic to sensor 2 but using the _3
        /// limits, hysteresis and latch and getCzujnik_3 in its messages.
        /// </summary>
        public void checkAlarmUp_3(Program01.Produkt.Model alarm)
        {
            //--------------------- 1 -----------------------------------------
            int AlarmUp_temp = alarm.AlarmUp_3 - alarm.AlarmUpH_3;
            // Integer reading; after scaling, tenths are truncated as for sensor 2.
            int wartoscTemp = alarm.getTempValue_3();
            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp / 10;
            }
            /* 1 */
            if (alarm.AlarmUpOn_3 == 1)
            {
                // Separate latch, so each sensor can be in alarm independently of the others on
                // the same product.
                if (alarm.AlarmUpActive_3 == 0)
                {
                    if (wartoscTemp > alarm.AlarmUp_3)
                    {
                        alarm.AlarmUpActive_3 = 1;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_sensor_nr") + " 3   " + alarm.getCzujnik_3(), 2, alarm.SlaveIdParam, "");
                        changeStatusList(alarm, 2);
                        LicznikWiadomosci++;
                        saveToDbEmko(alarm, 2);

                        Alarm alarmSMS;
                        alarmSMS = sendSMS(alarm, "1", 1);
                        Baza_Repository.sendArrayPOST(GlobalElements.URL, alarmSMS, null);
                    }
                }

                if (alarm.AlarmUpActive_3 == 1)
                {

                    // Release threshold is AlarmUp_3 minus AlarmUpH_3, computed once at the top of
                    // the method.
                    if (wartoscTemp < AlarmUp_temp)
                    {
                        alarm.AlarmUpActive_3 = 0;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_off_sensor_nr") + " 3   " + alarm.getCzujnik_3(), 1, alarm.SlaveIdParam, "");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Latched lower alarm for sensor 3, releasing only above AlarmDown_3 plus AlarmDownH_3.
        /// </summary>
        public void checkAlarmDown_3(Program01.Produkt.Model alarm)
        {
            //--------------------- 2 -----------------------------------------
            int AlarmDown_temp = alarm.AlarmDown_3 + alarm.AlarmDownH_3;
            int wartoscTemp = alarm.getTempValue_3();
            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp / 10;
            }

            if (alarm.AlarmDownOn_3 == 1)
            {
                if (alarm.AlarmDownActive_3 == 0)
                {
                    // Triggers only on a strict drop below AlarmDown_3 while the latch is clear.
                    if (wartoscTemp < alarm.AlarmDown_3)
                    {
                        alarm.AlarmDownActive_3 = 1;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_sensor_nr") + " 3   " + alarm.getCzujnik_3(), 2, alarm.SlaveIdParam, "");
                        saveToDbEmko(alarm, 2);
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 2);

                        Alarm alarmSMS;
                        alarmSMS = sendSMS(alarm, "0", 1);
                        Baza_Repository.sendArrayPOST(GlobalElements.URL, alarmSMS, null);
                    }
                }

                if (alarm.AlarmDownActive_3 == 1)
                {
                    // Strictly above the raised threshold; readings from AlarmDown_3 to
                    // AlarmDown_3 plus AlarmDownH_3 keep the alarm latched.
                    if (wartoscTemp > AlarmDown_temp)
                    {
                        alarm.AlarmDownActive_3 = 0;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_off_sensor_nr") + " 3   " + alarm.getCzujnik_3(), 1, alarm.SlaveIdParam, "");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Latched upper alarm for sensor 4, same rules as sensors 2 and 3 with the _4 fields.
        /// </summary>
        public void checkAlarmUp_4(Program01.Produkt.Model alarm)
        {
            //--------------------- 1 -----------------------------------------
            int AlarmUp_temp = alarm.AlarmUp_4 - alarm.AlarmUpH_4;
            // Integer reading, truncated by the optional scaling below.
            int wartoscTemp = alarm.getTempValue_4();
            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp / 10;
            }
            /* 1 */
            if (alarm.AlarmUpOn_4 == 1)
            {
                if (alarm.AlarmUpActive_4 == 0)
                {
                    // Triggering sends the message, updates the status list, counts it, saves to
                    // the database and posts the SMS record, in that order.
                    if (wartoscTemp > alarm.AlarmUp_4)
                    {
                        alarm.AlarmUpActive_4 = 1;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_sensor_nr") + " 4   " + alarm.getCzujnik_4(), 2, alarm.SlaveIdParam, "");
                        changeStatusList(alarm, 2);
                        LicznikWiadomosci++;
                        saveToDbEmko(alarm, 2);

                        Alarm alarmSMS;
                        alarmSMS = sendSMS(alarm, "1", 1);
                        Baza_Repository.sendArrayPOST(GlobalElements.URL, alarmSMS, null);
                    }
                }

                if (alarm.AlarmUpActive_4 == 1)
                {
                    // Clears only below AlarmUp_4 minus AlarmUpH_4.
                    if (wartoscTemp < AlarmUp_temp)
                    {
                        alarm.AlarmUpActive_4 = 0;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_off_sensor_nr") + " 4   " + alarm.getCzujnik_4(), 1, alarm.SlaveIdParam, "");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Latched lower alarm for sensor 4, releasing only above AlarmDown_4 plus AlarmDownH_4.
        /// </summary>
        public void checkAlarmDown_4(Program01.Produkt.Model alarm)
        {
            //--------------------- 2 -----------------------------------------
            int AlarmDown_temp = alarm.AlarmDown_4 + alarm.AlarmDownH_4;
            int wartoscTemp = alarm.getTempValue_4();
            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp / 10;
            }

            if (alarm.AlarmDownOn_4 == 1)
            {
                if (alarm.AlarmDownActive_4 == 0)
                {
                    // Strictly below AlarmDown_4 while the latch is clear.
                    if (wartoscTemp < alarm.AlarmDown_4)
                    {
                        alarm.AlarmDownActive_4 = 1;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_sensor_nr") + " 4   " + alarm.getCzujnik_4(), 2, alarm.SlaveIdParam, "");
                        saveToDbEmko(alarm, 2);
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 2);

                        Alarm alarmSMS;
                        alarmSMS = sendSMS(alarm, "0", 1);
                        Baza_Repository.sendArrayPOST(GlobalElements.URL, alarmSMS, null);
                    }
                }

                if (alarm.AlarmDownActive_4 == 1)
                {
                    // Strictly above the raised threshold before the latch is released.
                    if (wartoscTemp > AlarmDown_temp)
                    {
                        alarm.AlarmDownActive_4 = 0;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_off_sensor_nr") + " 4   " + alarm.getCzujnik_4(), 1, alarm.SlaveIdParam, "");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Latched upper alarm for sensor 5, same rules as the other integer sensors with the _5
        /// fields.
        /// </summary>
        public void checkAlarmUp_5(Program01.Produkt.Model alarm)
        {
            //--------------------- 1 -----------------------------------------
            int AlarmUp_temp = alarm.AlarmUp_5 - alarm.AlarmUpH_5;
            // Integer reading, truncated by the optional scaling below.
            int wartoscTemp = alarm.getTempValue_5();
            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp / 10;
            }
            /* 1 */
            if (alarm.AlarmUpOn_5 == 1)
            {
                if (alarm.AlarmUpActive_5 == 0)
                {
                    // Strictly above AlarmUp_5 while the latch is clear.
                    if (wartoscTemp > alarm.AlarmUp_5)
                    {
                        alarm.AlarmUpActive_5 = 1;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_sensor_nr") + " 5   " + alarm.getCzujnik_5(), 2, alarm.SlaveIdParam, "");
                        changeStatusList(alarm, 2);
                        LicznikWiadomosci++;
                        saveToDbEmko(alarm, 2);

                        Alarm alarmSMS;
                        alarmSMS = sendSMS(alarm, "1", 1);
                        Baza_Repository.sendArrayPOST(GlobalElements.URL, alarmSMS, null);
                    }
                }

                if (alarm.AlarmUpActive_5 == 1)
                {
                    // Clears only below AlarmUp_5 minus AlarmUpH_5.
                    if (wartoscTemp < AlarmUp_temp)
                    {
                        alarm.AlarmUpActive_5 = 0;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_off_sensor_nr") + " 5   " + alarm.getCzujnik_5(), 1, alarm.SlaveIdParam, "");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1); 
                    }
                }
            }
        }

        /// <summary>
        /// Latched lower alarm for sensor 5, releasing only above AlarmDown_5 plus AlarmDownH_5.
        /// </summary>
        public void checkAlarmDown_5(Program01.Produkt.Model alarm)
        {
            //--------------------- 2 -----------------------------------------
            int AlarmDown_temp = alarm.AlarmDown_5 + alarm.AlarmDownH_5;
            int wartoscTemp = alarm.getTempValue_5();
            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp / 10;
            }

            if (alarm.AlarmDownOn_5 == 1)
            {
                if (alarm.AlarmDownActive_5 == 0)
                {
                    // Strictly below AlarmDown_5 while the latch is clear.
                    if (wartoscTemp < alarm.AlarmDown_5)
                    {
                        alarm.AlarmDownActive_5 = 1;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_sensor_nr") + " 5   " + alarm.getCzujnik_5(), 2, alarm.SlaveIdParam, "");
                        saveToDbEmko(alarm, 2);
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 2);

                        Alarm alarmSMS;
                        alarmSMS = sendSMS(alarm, "0", 1);
                        Baza_Repository.sendArrayPOST(GlobalElements.URL, alarmSMS, null);
                    }
                }

                if (alarm.AlarmDownActive_5 == 1)
                {
                    // Strictly above the raised threshold before the latch is released.
                    if (wartoscTemp > AlarmDown_temp)
                    {
                        alarm.AlarmDownActive_5 = 0;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmDown_off_sensor_nr") + " 5   " + alarm.getCzujnik_5(), 1, alarm.SlaveIdParam, "");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Latched upper alarm for sensor 6, same rules as the other integer sensors with the _6
        /// fields.
        /// </summary>
        public void checkAlarmUp_6(Program01.Produkt.Model alarm)
        {
            //--------------------- 1 -----------------------------------------
            int AlarmUp_temp = alarm.AlarmUp_6 - alarm.AlarmUpH_6;
            // Integer reading, truncated by the optional scaling below.
            int wartoscTemp = alarm.getTempValue_6();
            if (alarm.getSepEnabParam() == 1)
            {
                wartoscTemp = wartoscTemp / 10;
            }
            /* 1 */
            if (alarm.AlarmUpOn_6 == 1)
            {
                if (alarm.AlarmUpActive_6 == 0)
                {
                    // Strictly above AlarmUp_6 while the latch is clear.
                    if (wartoscTemp > alarm.AlarmUp_6)
                    {
                        alarm.AlarmUpActive_6 = 1;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_sensor_nr") + " 6   " + alarm.getCzujnik_6(), 2, alarm.SlaveIdParam, "");
                        changeStatusList(alarm, 2);
                        LicznikWiadomosci++;
                        saveToDbEmko(alarm, 2);

                        Alarm alarmSMS;
                        alarmSMS = sendSMS(alarm, "1", 1);
                        Baza_Repository.sendArrayPOST(GlobalElements.URL, alarmSMS, null);
                    }
                }

                if (alarm.AlarmUpActive_6 == 1)
                {
                    // Clears only below AlarmUp_6 minus AlarmUpH_6, then posts one type 1 message
                    // and resets the status list.
                    if (wartoscTemp < AlarmUp_temp)
                    {
                        alarm.AlarmUpActive_6 = 0;
                        Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("produkt") + ": [" + alarm.getName() + "] " + gettranslate_desc("alarmUp_off_sensor_nr") + " 6   " + alarm.getCzujnik_6(), 1, alarm.SlaveIdParam, "");
                        LicznikWiadomosci++;
                        changeStatusList(alarm, 1);                       
                    }
                }
            }
        }

    }

}
