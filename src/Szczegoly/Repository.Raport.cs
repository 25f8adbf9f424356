/*
 * Builds a lightbox dialog where the user picks a date and time range for one item's report. It
 * then checks that range, reads the item's Temp, Data and Alarm rows from a SQL Server CE
 * database, feeds them to the chart, and passes on to PDF generation and the message log.
 * getLightboxWrapDetails and getLightboxBodyDetails must run first, because every other method
 * draws into or hides the two shared grids they store. showDialogReport creates a fresh Model on
 * each opening and puts it, as a one-element array, in the Tag of each interactive control so the
 * handlers can recover it. getsourceFile picks the output path and then runs generuj, which ends
 * in showInfo; anuluj only closes the lightbox.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Data;
using System.Windows.Controls.DataVisualization.Charting;
using Program01.Produkt;

namespace Program01.Szczegoly {
    partial class Repository : Program01.Produkt.Repository {


        //Klasy

        public Grid getLightboxWrapDetails(Grid root) {
            // Keeps the overlay grid in the inherited LightBoxWrap field and returns it;
            // showDialogReport, showInfo and anuluj all dereference it, so this must be called
            // before any of them.
            LightBoxWrap = root; return LightBoxWrap;
        }


        /// <summary>
        /// Stores the grid that hosts the dialog content in LightBoxBody and returns the same
        /// instance; generuj adds alerts and a progress bar to it, and showInfo and anuluj clear
        /// it.
        /// </summary>
        public Grid getLightboxBodyDetails(Grid gridroot) {
            LightBoxBody = gridroot; return LightBoxBody;
        }

        /// <summary>
        /// PreviewTextInput filter for both time boxes: the pattern matches any run of characters
        /// other than digits and ':'. Marking the event Handled stops that input from reaching the
        /// TextBox, so typing "a" is rejected while "7" or ":" goes through.
        /// </summary>
        public void ValidationtxtDetails(object sender, TextCompositionEventArgs e) {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9:]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Expects sender to be a Button whose Tag is a Model array with the chosen item at index
        /// 0. Only its ID and NrCzujnika are copied into a new Model, whose own controls make up
        /// the dialog, so each opening starts with fresh controls and fresh handler subscriptions.
        /// </summary>
        public void showDialogReport(object sender, RoutedEventArgs e) {
            Window window = Application.Current.MainWindow;
            Model[] table = (Model[])((Button)sender).Tag;
            Model detale = table[0];

            // Stretching the overlay to the window, raising it above its siblings and making it
            // half-transparent dims the page behind the dialog. This also restores the width that
            // showInfo and anuluj set to 0 when closing.
            LightBoxWrap.Height = window.ActualHeight;
            LightBoxWrap.Width = window.ActualWidth;
            Panel.SetZIndex(LightBoxWrap, 999);
            LightBoxWrap.Opacity = 0.5;

            // Clearing first drops whatever the previous dialog or alert left in the body before
            // the new content goes in.
            LightBoxBody.Children.Clear();
            LightBoxBody.Margin = new Thickness(0, 100, 0, 0);

            // Each background image is read from an application resource by relative URI and
            // decoded into an ImageBrush; image1, image11 and image2 go to the confirm, cancel and
            // save buttons, and image3 goes to the top bar.
            Uri uri = new Uri("images/edit_btn_zatwierdz.png", UriKind.Relative);
            StreamResourceInfo sr = Application.GetResourceStream(uri);
            BitmapFrame frame = BitmapFrame.Create(sr.Stream);
            ImageBrush image1 = new ImageBrush();
            image1.ImageSource = frame;

            Uri uri11 = new Uri("images/btnAnulujKonfig.png", UriKind.Relative);
            StreamResourceInfo sr11 = Application.GetResourceStream(uri11);
            BitmapFrame frame11 = BitmapFrame.Create(sr11.Stream);
            ImageBrush image11 = new ImageBrush();
            image11.ImageSource = frame11;

            Uri uri2 = new Uri("images/list_btn_Szczegoly.png", UriKind.Relative);
            StreamResourceInfo sr2 = Application.GetResourceStream(uri2);
            BitmapFrame frame2 = BitmapFrame.Create(sr2.Stream);
            ImageBrush image2 = new ImageBrush();
            image2.ImageSource = frame2;

            LightBoxBody.Height = 300;
            LightBoxBody.Opacity = 1;
            LightBoxBody.Background = Brushes.White;
            LightBoxBody.Width = 570;

            // All controls below share the single cell of this Grid and are placed by their left
            // and top margins, so changing one margin moves that control without shifting the
            // others.
            Grid rootEditShow = new Grid();
            rootEditShow.Width = 570;
            rootEditShow.Margin = new Thickness(0, 0, 0, 0);
            rootEditShow.VerticalAlignment = VerticalAlignment.Top;
            rootEditShow.HorizontalAlignment = HorizontalAlignment.Center;

            Uri uri3 = new Uri("images/TopProgress.png", UriKind.Relative);
            StreamResourceInfo sr3 = Application.GetResourceStream(uri3);
            BitmapFrame frame3 = BitmapFrame.Create(sr3.Stream);
            ImageBrush image3 = new ImageBrush();
            image3.ImageSource = frame3;

            //pasek
            Grid groot1 = new Grid();
            groot1.Height = 36;
            groot1.Width = 570;
            groot1.Background = image3;
            groot1.Margin = new Thickness(0, 0, 0, 0);
            groot1.VerticalAlignment = VerticalAlignment.Top;
            groot1.HorizontalAlignment = HorizontalAlignment.Left;

            rootEditShow.Children.Add(groot1);
            

            Model modelDetale = new Model();
            modelDetale.ID = detale.ID;

            Label lbltop = new Label();
            lbltop.Height = 45;
            lbltop.Width = 170;
            lbltop.Content = gettranslate_desc("top_raport");
            lbltop.FontSize = 16;
            lbltop.Margin = new Thickness(10, 3, 0, 0);
            lbltop.VerticalAlignment = VerticalAlignment.Top;
            lbltop.HorizontalAlignment = HorizontalAlignment.Left;

            rootEditShow.Children.Add(lbltop);

            modelDetale.NrCzujnika = detale.NrCzujnika;

            modelDetale.GrupaOd.Height = 120;
            modelDetale.GrupaOd.Width = 250;
            modelDetale.GrupaOd.Header = gettranslate_desc("od");
            modelDetale.GrupaOd.Margin = new Thickness(10, 40, 0, 0);
            modelDetale.GrupaOd.VerticalAlignment = VerticalAlignment.Top;
            modelDetale.GrupaOd.HorizontalAlignment = HorizontalAlignment.Left;

            rootEditShow.Children.Add(modelDetale.GrupaOd);

            modelDetale.LblOd.Height = 30;
            modelDetale.LblOd.Width = 100;
            modelDetale.LblOd.Content = gettranslate_desc("data")+": ";
            modelDetale.LblOd.FontSize = 14;
            modelDetale.LblOd.Margin = new Thickness(20, 70, 0, 0);
            modelDetale.LblOd.VerticalAlignment = VerticalAlignment.Top;
            modelDetale.LblOd.HorizontalAlignment = HorizontalAlignment.Left;

            rootEditShow.Children.Add(modelDetale.LblOd);

            modelDetale.lblHours1.Height = 50;
            modelDetale.lblHours1.Width = 100;
            modelDetale.lblHours1.Content = gettranslate_desc("godz")+": ";
            modelDetale.lblHours1.FontSize = 14;
            modelDetale.lblHours1.Margin = new Thickness(20, 110, 0, 0);
            modelDetale.lblHours1.VerticalAlignment = VerticalAlignment.Top;
            modelDetale.lblHours1.HorizontalAlignment = HorizontalAlignment.Left;

            rootEditShow.Children.Add(modelDetale.lblHours1);

            modelDetale.LblDo.Height = 30;
            modelDetale.LblDo.Width = 100;
            modelDetale.LblDo.Content = gettranslate_desc("data") + ": ";
            modelDetale.LblDo.FontSize = 14;
            modelDetale.LblDo.Margin = new Thickness(320, 70, 0, 0);
            modelDetale.LblDo.VerticalAlignment = VerticalAlignment.Top;
            modelDetale.LblDo.HorizontalAlignment = HorizontalAlignment.Left;

            rootEditShow.Children.Add(modelDetale.LblDo);

            modelDetale.DataStart.Height = 30;
            modelDetale.DataStart.Width = 120;
            modelDetale.DataStart.Margin = new Thickness(102,70,0,0);
            modelDetale.DataStart.Tag = new Model[] { modelDetale };
            modelDetale.DataStart.VerticalAlignment = VerticalAlignment.Top;
            modelDetale.DataStart.HorizontalAlignment = HorizontalAlignment.Left;
            
            rootEditShow.Children.Add(modelDetale.DataStart);

            // hoursStart is set as the content of the GrupaOd group box below, so its margin is
            // measured inside that box rather than inside rootEditShow; the same holds for
            // hoursEnd in GrupaDo.
            modelDetale.hoursStart.Height = 25;
            modelDetale.hoursStart.Width = 120;
            modelDetale.hoursStart.Margin = new Thickness(85, 60, 0, 0);
            modelDetale.hoursStart.VerticalAlignment = VerticalAlignment.Top;
            modelDetale.hoursStart.VerticalContentAlignment = VerticalAlignment.Center;
            modelDetale.hoursStart.HorizontalContentAlignment = HorizontalAlignment.Center;
            modelDetale.hoursStart.HorizontalAlignment = HorizontalAlignment.Left;
            modelDetale.hoursStart.Tag = new Model[] { modelDetale };
            modelDetale.hoursStart.ToolTip = "Format HH:mm";
            // The default "00:00" is cleared on the first mouse press by hourStartClick, while the
            // PreviewTextInput filter and the TextChanged handler push typed input toward HH:mm
            // form.
            modelDetale.hoursStart.Text = "00:00";
            modelDetale.hoursStart.PreviewTextInput += ValidationtxtDetails;
            modelDetale.hoursStart.PreviewMouseDown += hourStartClick;
            modelDetale.hoursStart.TextChanged += new TextChangedEventHandler(hoursStartTextChanged);
            modelDetale.GrupaOd.Content = modelDetale.hoursStart;

            modelDetale.GrupaDo.Height = 120;
            modelDetale.GrupaDo.Width = 250;
            modelDetale.GrupaDo.Header = gettranslate_desc("do")+": ";
            modelDetale.GrupaDo.Margin = new Thickness(310, 40, 0, 0);
            modelDetale.GrupaDo.VerticalAlignment = VerticalAlignment.Top;
            modelDetale.GrupaDo.HorizontalAlignment = HorizontalAlignment.Left;

            rootEditShow.Children.Add(modelDetale.GrupaDo);

            modelDetale.lblHours2.Height = 50;
            modelDetale.lblHours2.Width = 100;
            modelDetale.lblHours2.Content = gettranslate_desc("godz") + ": ";
            modelDetale.lblHours2.FontSize = 14;
            modelDetale.lblHours2.Margin = new Thickness(320, 110, 0, 0);
            modelDetale.lblHours2.VerticalAlignment = VerticalAlignment.Top;
            modelDetale.lblHours2.HorizontalAlignment = HorizontalAlignment.Left;

            rootEditShow.Children.Add(modelDetale.lblHours2);

            modelDetale.DataCel.Height = 30;
            modelDetale.DataCel.Width = 120;
            modelDetale.DataCel.Margin = new Thickness(400, 70, 0, 0);
            modelDetale.DataCel.Tag = new Model[] { modelDetale };
            modelDetale.DataCel.VerticalAlignment = VerticalAlignment.Top;
            modelDetale.DataCel.HorizontalAlignment = HorizontalAlignment.Left;

            rootEditShow.Children.Add(modelDetale.DataCel);

            modelDetale.hoursEnd.Height = 25;
            modelDetale.hoursEnd.Width = 120;
            modelDetale.hoursEnd.PreviewTextInput += ValidationtxtDetails;
            modelDetale.hoursEnd.Margin = new Thickness(85, 60, 0, 0);
            modelDetale.hoursEnd.VerticalAlignment = VerticalAlignment.Top;
            modelDetale.hoursEnd.VerticalContentAlignment = VerticalAlignment.Center;
            modelDetale.hoursEnd.HorizontalContentAlignment = HorizontalAlignment.Center;
            modelDetale.hoursEnd.HorizontalAlignment = HorizontalAlignment.Left;
            modelDetale.hoursEnd.ToolTip = "Format HH:mm";
            // Defaults to the last minute of the end day, "23:59", which hourEndClick clears on
            // mouse press.
            modelDetale.hoursEnd.Text = "23:59";
            modelDetale.hoursEnd.Tag = new Model[] { modelDetale };
            modelDetale.hoursEnd.PreviewMouseDown += hourEndClick;
            modelDetale.hoursEnd.TextChanged += new TextChangedEventHandler(hoursEndTextChanged);
            modelDetale.GrupaDo.Content = modelDetale.hoursEnd;

            modelDetale.Anuluj.Height = 44;
            modelDetale.Anuluj.Width = 118;
            modelDetale.Anuluj.Content = gettranslate_desc("btn_anuluj");
            modelDetale.Anuluj.FontSize = 14;
            modelDetale.Anuluj.Background = image11;
            modelDetale.Anuluj.BorderThickness = new Thickness(0.5);
            // anuluj only hides the lightbox; this Model and its controls are dropped when the
            // body is next cleared.
            modelDetale.Anuluj.Click += new RoutedEventHandler(anuluj);
            modelDetale.Anuluj.Tag = new Model[] { modelDetale };
            modelDetale.Anuluj.Margin = new Thickness(33, 240, 0, 10);
            modelDetale.Anuluj.VerticalAlignment = VerticalAlignment.Center;
            modelDetale.Anuluj.HorizontalAlignment = HorizontalAlignment.Left;
            modelDetale.Anuluj.Style = staticbtnStyle;
            rootEditShow.Children.Add(modelDetale.Anuluj);


            modelDetale.Generuj.Height = 44;
            modelDetale.Generuj.Width = 118;
            modelDetale.Generuj.FontSize = 14;
            modelDetale.Generuj.Content = gettranslate_desc("btn_zatwierdz");
            modelDetale.Generuj.Background = image1;
            modelDetale.Generuj.BorderThickness = new Thickness(0);
            modelDetale.Generuj.Foreground = Brushes.White;
            // generuj and getsourceFile both read the Model from the clicked button's Tag, which
            // is why Generuj and btnZapisz carry the same one-element array.
            modelDetale.Generuj.Click += new RoutedEventHandler(generuj);
            modelDetale.Generuj.Tag = new Model[] { modelDetale };
            modelDetale.Generuj.Margin = new Thickness(420, 240, 0, 10);
            modelDetale.Generuj.VerticalAlignment = VerticalAlignment.Center;
            modelDetale.Generuj.HorizontalContentAlignment = HorizontalAlignment.Center;
            modelDetale.Generuj.Style = staticbtnStyle;
            modelDetale.Generuj.HorizontalAlignment = HorizontalAlignment.Left;
            rootEditShow.Children.Add(modelDetale.Generuj);

            modelDetale.btnZapisz.Height = 40;
            modelDetale.btnZapisz.Width = 118;
            modelDetale.btnZapisz.FontSize = 14;
            modelDetale.btnZapisz.Content = gettranslate_desc("zapisz_do");
            modelDetale.btnZapisz.Background = image2;
            modelDetale.btnZapisz.BorderThickness = new Thickness(0);
            modelDetale.btnZapisz.Foreground = Brushes.Black;
            // btnZapisz first asks for a target file through getsourceFile and then runs the same
            // generuj path as Generuj.
            modelDetale.btnZapisz.Click += new RoutedEventHandler(getsourceFile);
            modelDetale.btnZapisz.Tag = new Model[] { modelDetale };
            modelDetale.btnZapisz.Margin = new Thickness(33, 100, 0, 0);
            modelDetale.btnZapisz.VerticalAlignment = VerticalAlignment.Center;
            modelDetale.btnZapisz.HorizontalContentAlignment = HorizontalAlignment.Left;
            modelDetale.btnZapisz.HorizontalAlignment = HorizontalAlignment.Left;
            modelDetale.btnZapisz.Style = btn_styl_no_img;
            rootEditShow.Children.Add(modelDetale.btnZapisz);

            // The dialog becomes visible only when this composed grid is added to the body.
            LightBoxBody.Children.Add(rootEditShow);

        }

        /// <summary>
        /// Offers a save dialog prefilled with the Model's RaportName and a .PDF extension. Only
        /// when ShowDialog returns true is the chosen path stored in source and generuj called with
        /// the same sender, so cancelling leaves source unchanged and generates nothing.
        /// </summary>
        public void getsourceFile(object sender, RoutedEventArgs e) {
           
            Model[] table = (Model[])((Button)sender).Tag;
            Model detale = table[0];

            Microsoft.Win32.SaveFileDialog fd = new Microsoft.Win32.SaveFileDialog();
            fd.FileName = detale.RaportName;
            fd.DefaultExt = ".PDF";
            fd.Filter = "Documents (.PDF)|*.PDF";
            if (fd.ShowDialog() == true) {
                detale.source = fd.FileName;

                generuj(sender, e);
            }

        }

        //Sprawdzanie w textBox'ach tylko wpisywanie liczb i ":"
        private void hoursEndTextChanged(object sender, EventArgs e)
        {
            // The Tag array set in showDialogReport gives back the Model that owns this box;
            // detale.hoursEnd is the sender itself.
            Model[] table = (Model[])((TextBox)sender).Tag;
            Model detale = table[0];
            // int.Parse throws on empty or non-numeric parts, for example after hourEndClick
            // empties the box; the empty catch then leaves the text as it is.
            try
            {
                int ho = 0, mi = 0;
                string hoursText = detale.hoursEnd.Text;
                string[] hourSplit = new string[2];//dwa elementy

                hourSplit = hoursText.Split(':');//"12:00" -> hourSplit[0] = "12"  hourSplit[1] = "00"
                ho = int.Parse(hourSplit[0]);

                // The clamp to 23 reaches the text only when the formatted branch below rewrites
                // it; the other branches keep the typed hour.
                if (ho > 23)
                    ho = 23;

                // Setting Text inside this handler raises TextChanged again, so each rewrite below
                // is followed by another pass. Trace: typing "12" has no colon and hour 12 > 9, so
                // the text becomes "12:00"; the next pass sees minutes "00" and puts the caret at
                // 3, just after the colon.
                if (hoursText.IndexOf(':') != -1)//gdy jest dwukropek
                {
                    if (hourSplit[1].Equals("00"))
                    {
                        detale.hoursEnd.SelectionStart = 3;//ustawienie kursora
                    }
                    else
                    {
                        // Continuing that trace, typing "3" at the caret gives "12:300". Since 300
                        // > 59, the last digit is dropped to give "30", and the text is rewritten
                        // as "12:30" with the caret at 4. Dropping one digit can still leave more
                        // than 59, as "12:999" → "99", hence the second clamp to 59.
                        mi = int.Parse(hourSplit[1]);
                        if (mi > 59)//np. "12:767"
                        {
                            hourSplit[1] = hourSplit[1].Remove(hourSplit[1].Length - 1);//usuniecie ostatniej cyfry
                            mi = int.Parse(hourSplit[1]);
                            if (mi > 59)
                                mi = 59;
                        }

                        // The format pads both parts to two digits, so hour 7 and minute 5 become
                        // "07:05".
                        detale.hoursEnd.Text = String.Format("{0:00}:{1:00}", ho, mi);
                        detale.hoursEnd.SelectionStart = 4;
                    }
                }
                else//gdy nie wpisano jeszcze ":" a juz sa liczby na textBox
                {//wpisano "1"
                    // A single digit such as "1" is left alone so a second digit can follow; from
                    // 10 upwards ":00" is appended to move on to the minutes.
                    if (ho > 9)
                        detale.hoursEnd.Text = hoursText + ":00";
                    else
                        detale.hoursEnd.Text = hoursText;
                }
            }
            catch (Exception) {  }
        }
        //usuniecie "23:59" z textBox'a
        private void hourEndClick(object sender, EventArgs e)
        {
            // Empties the box only while it still holds the default "23:59", so an edited time is
            // kept when the box is clicked again.
            Model[] table = (Model[])((TextBox)sender).Tag;
            Model detale = table[0];
            if (detale.hoursEnd.Text.Equals("23:59"))
                detale.hoursEnd.Text = "";
        }
        //usuniecie "00:00" z textBox'a
        private void hourStartClick(object sender, EventArgs e)
        {
            // Same as hourEndClick, for the start box and its default "00:00".
            Model[] table = (Model[])((TextBox)sender).Tag;
            Model detale = table[0];
            if (detale.hoursStart.Text.Equals("00:00"))
                detale.hoursStart.Text = "";
        }

        //Sprawdzanie w textBox'ach tylko wpisywanie liczb i ":"
        private void hoursStartTextChanged(object sender, EventArgs e)
        {
            // Mirrors hoursEndTextChanged for hoursStart: the same splitting, clamping to 23 and
            // 59, caret placement and swallowing of parse errors, so a change to one should be
            // made to both.
            Model[] table = (Model[])((TextBox)sender).Tag;
            Model detale = table[0];
            try
            {
                int ho = 0, mi = 0;
                string hoursText = detale.hoursStart.Text;
                string[] hourSplit = new string[2];//dwa elementy

                hourSplit = hoursText.Split(':');//"12:00" -> hourSplit[0] = "12"  hourSplit[1] = "00"
                ho = int.Parse(hourSplit[0]);

                if (ho > 23)
                    ho = 23;

                if (hoursText.IndexOf(':') != -1)//gdy jest dwukropek
                {
                    if (hourSplit[1].Equals("00"))
                    {
                        detale.hoursStart.SelectionStart = 3;//ustawienie kursora
                    }
                    else
                    {
                        mi = int.Parse(hourSplit[1]);
                        if (mi > 59)//np. "12:767"
                        {
                            hourSplit[1] = hourSplit[1].Remove(hourSplit[1].Length - 1);//usuniecie ostatniej cyfry
                            mi = int.Parse(hourSplit[1]);
                            if (mi > 59)
                                mi = 59;
                        }

                        detale.hoursStart.Text = String.Format("{0:00}:{1:00}", ho, mi);
                        detale.hoursStart.SelectionStart = 4;
                    }
                }
                else//gdy nie wpisano jeszcze ":" a juz sa liczby na textBox
                {//wpisano "1"
                    if (ho > 9)
                        detale.hoursStart.Text = hoursText + ":00";
                    else
                        detale.hoursStart.Text = hoursText;
                }
            }
            catch (Exception) { }
        }

        private void txtInputTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
              
            }
        }

        //Zatwierdzanie raportu, dodanie wiadomosci o raporcie i wygenerowanie raportu
        public void generuj(object sender, RoutedEventArgs e) {
            // Entry point for Generuj and, through getsourceFile, btnZapisz; sender must be a
            // Button whose Tag holds the dialog's Model. The checks below run in order, and the
            // first one that fails shows its message in detale.Alert and stops.
            Model[] table = (Model[])((Button)sender).Tag;
            Model detale = table[0];

            // The single Alert label is reused for every message. Removing it from the body first
            // is needed because WPF throws when an element that already has a parent is added
            // again.
            LightBoxBody.Children.Remove(detale.Alert);
            detale.Alert.Content = null;
            // If either date is empty, zakres_raportu is shown; the else-if tests the opposite
            // condition, so exactly one of the two branches runs.
            if (detale.DataStart.Text == "" || detale.DataCel.Text == "")
            {
                detale.Alert.Height = 60;
                detale.Alert.Width = 550;
                detale.Alert.Content = gettranslate_desc("zakres_raportu");
                detale.Alert.FontSize = 15;
                detale.Alert.Foreground = Brushes.Black;
                detale.Alert.Margin = new Thickness(170, 180, 0, 0);
                detale.Alert.VerticalAlignment = VerticalAlignment.Top;
                detale.Alert.HorizontalAlignment = HorizontalAlignment.Left;
                Panel.SetZIndex(detale.Alert, 999);

                
                LightBoxBody.Children.Add(detale.Alert);
            }
            else if (detale.DataStart.Text != "" && detale.DataCel.Text != "")
            {

                DateTime dateStart, dateEnd;


                // Date and time are joined with a space and parsed by DateTime.TryParse with the
                // current culture, e.g. the DataStart text followed by " 08:30".
                string strDateStart = detale.DataStart.Text + " " + detale.hoursStart.Text;
                string strDateEnd = detale.DataCel.Text + " " + detale.hoursEnd.Text;


                if (DateTime.TryParse(strDateStart, out dateStart) && DateTime.TryParse(strDateEnd, out dateEnd))
                {

                    detale.ReportStartTime = dateStart;
                    detale.ReportEndTime = dateEnd;

                    // The connection string points at an .sdf file in the folder held by
                    // Plik_Repository.pathProdukt; the connection is opened only in the generation
                    // branch.
                    SqlCeConnection connectionDevice = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf");



                    // Ranges are rejected in this order: start after end or start in the future;
                    // end more than one day ahead of now; whole-day span above 7.
                    if (dateStart > dateEnd || dateStart > DateTime.Now)
                    {
                        detale.Alert.Content = "";
                        detale.Alert.Height = 60;
                        detale.Alert.Width = 500;
                        detale.Alert.Content = gettranslate_desc("blad_zakresu_czasu");
                        detale.Alert.FontSize = 16;
                        detale.Alert.Foreground = Brushes.Black;
                        detale.Alert.Margin = new Thickness(170, 180, 0, 0);
                        detale.Alert.VerticalAlignment = VerticalAlignment.Top;
                        detale.Alert.HorizontalAlignment = HorizontalAlignment.Left;
                        Panel.SetZIndex(detale.Alert, 999);


                        LightBoxBody.Children.Add(detale.Alert);
                    }
                    else if (dateEnd > (DateTime.Now.AddDays(1)))
                    {
                        // AddDays(1) lets the end reach up to 24 hours past the current time, so
                        // today's default end of 23:59 is accepted.
                        detale.Alert.Content = "";
                        detale.Alert.Height = 60;
                        detale.Alert.Width = 400;
                        detale.Alert.Content = gettranslate_desc("zly_zakres_czasu");
                        detale.Alert.FontSize = 16;
                        detale.Alert.Foreground = Brushes.Black;
                        detale.Alert.Margin = new Thickness(170, 180, 0, 0);
                        detale.Alert.VerticalAlignment = VerticalAlignment.Top;
                        detale.Alert.HorizontalAlignment = HorizontalAlignment.Left;
                        Panel.SetZIndex(detale.Alert, 999);

                        LightBoxBody.Children.Add(detale.Alert);
                    }
                    else if (dateEnd.Subtract(dateStart).Days > 7)
                    {
                        // TimeSpan.Days counts only whole days, so a span of 7 days 23 hours 59
                        // minutes gives 7 and passes, while 8 days 0 minutes gives 8 and lands
                        // here.
                        detale.Alert.Content = "";
                        detale.Alert.Height = 60;
                        detale.Alert.Width = 400;
                        detale.Alert.Content = gettranslate_desc("raport_7dni");
                        detale.Alert.FontSize = 16;
                        detale.Alert.Foreground = Brushes.Black;
                        detale.Alert.Margin = new Thickness(170, 180, 0, 0);
                        detale.Alert.VerticalAlignment = VerticalAlignment.Top;
                        detale.Alert.HorizontalAlignment = HorizontalAlignment.Left;
                        Panel.SetZIndex(detale.Alert, 999);

                        LightBoxBody.Children.Add(detale.Alert);
                    }
                    else
                    {
                        try
                        {

                            // Reuses Alert as a status line (generowanie_raportu) and adds a
                            // progress bar; both stay in the body until showInfo clears it.
                            detale.Alert.Content = null;
                            detale.Alert.Height = 60;
                            detale.Alert.Width = 550;
                            detale.Alert.Content = gettranslate_desc("generowanie_raportu");
                            detale.Alert.FontSize = 16;
                            detale.Alert.HorizontalContentAlignment = HorizontalAlignment.Center;
                            detale.Alert.Foreground = Brushes.Black;
                            detale.Alert.Margin = new Thickness(20, 160, 0, 0);
                            detale.Alert.VerticalAlignment = VerticalAlignment.Top;
                            detale.Alert.HorizontalAlignment = HorizontalAlignment.Left;
                            Panel.SetZIndex(detale.Alert, 999);
                            ProgressBar progres = new ProgressBar();
                            progres.Height = 30;
                            progres.Width = 200;
                            progres.Margin = new Thickness(20, 210, 0, 0);
                            progres.VerticalAlignment = VerticalAlignment.Top;
                            LightBoxBody.Children.Add(progres);


                            // The chart's old series are removed before the new points are
                            // collected.
                            wykres.Series.Clear();
                            List<Wykres> temperatura = new List<Wykres>();
                            connectionDevice.Open();

                            // The lower bound is exclusive and moved back two minutes, while the
                            // upper bound is inclusive. With a start of 08:30, rows stamped after
                            // 08:28 up to and including the end are read, and only for this item's
                            // ID.
                            SqlCeCommand commandView = new SqlCeCommand("SELECT Temp, Data, Alarm FROM Parametry WHERE (Data > @DataStart) AND (Data <= @DataEnd) AND (IdProd = @IdProd)", connectionDevice);
                            commandView.Parameters.Add("@DataStart", SqlDbType.DateTime).Value = dateStart.AddMinutes(-2);
                            commandView.Parameters.Add("@DataEnd", SqlDbType.DateTime).Value = dateEnd;
                            commandView.Parameters.Add("@IdProd", SqlDbType.Int).Value = detale.ID.ToString();

                            SqlCeDataAdapter adapterSql = new SqlCeDataAdapter(commandView);
                            DataTable dataTable = new DataTable("Parametry");
                            adapterSql.Fill(dataTable);

                            // array has one slot per row and j tracks the row index; an Alarm
                            // value that cannot be cast to int shows a message and leaves that
                            // slot at 0 while the loop goes on.
                            int[] array = new int[dataTable.Rows.Count]; 
                            int j = 0;
                            foreach (DataRow row in dataTable.Rows)
                            {
                                
                                // Key comes from UnixSystemTime and is read back below as minutes
                                // since 1970-01-01; Temp is parsed from its string form as a
                                // float, so an unparsable value throws to the outer catch.
                                temperatura.Add(new Wykres { Key = UnixSystemTime(Convert.ToDateTime(row[1])), Value = float.Parse(row[0].ToString()) });
                                try
                                {
                                    array[j] = (int)row[2];
                                }
                                catch (Exception loopEx)
                                {
                                    MessageBox.Show("loop: " + loopEx.Message);
                                }
                                j++;
                            }
                            // With no rows, a single zero-valued point at the current time is
                            // added and brak_logow is shown; in that case no chart, PDF or message
                            // is produced and the dialog stays open.
                            if (temperatura.Count == 0)
                            {
                                temperatura.Add(new Wykres { Key = UnixSystemTime(DateTime.Now), Value = 0 });


                                detale.Alert.Content = null;
                                detale.Alert.Content = gettranslate_desc("brak_logow");
                                LightBoxBody.Children.Add(detale.Alert);
                            }
                            else
                            {
                                LightBoxBody.Children.Add(detale.Alert);


                                // With two or more points, three axis labels come from the first,
                                // middle and last Key, e.g. 5 points give center 2; a single point
                                // skips this step.
                                if (temperatura.Count > 1)
                                {
                                    int center = temperatura.Count / 2;
                                    ObservableCollection<KeyValuePair<string, int>> chartValues1 = new ObservableCollection<KeyValuePair<string, int>>();
                                    DateTime firstDate = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(temperatura[0].Key);
                                    DateTime centerDate = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(temperatura[center].Key);
                                    DateTime lastDate = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(temperatura[temperatura.Count - 1].Key);
                                    chartValues1.Add(new KeyValuePair<string, int>(firstDate.ToString(), 0));
                                    chartValues1.Add(new KeyValuePair<string, int>(centerDate.ToString(), 0));
                                    chartValues1.Add(new KeyValuePair<string, int>(lastDate.ToString(), 0));

                                    liniowy.DataContext = chartValues1;

                                }
                                // The finally runs even if wykresRaportu throws, so the PDF and
                                // message steps still run before the exception reaches the outer
                                // catch.
                                try
                                {

                                    wykresRaportu(UnixSystemTime(dateStart), UnixSystemTime(dateEnd), temperatura);//FUNKCJA WYKRESU RAPORTU

                                }
                                finally
                                {
                                    connectionDevice.Close();
                                    // Math.Min(30, 100) evaluates to 30, which becomes the
                                    // progress bar's value.
                                    progres.Value = Math.Min(30, 100);
                                    
                                    // showInfo builds the PDF and closes the lightbox, so the
                                    // dialog's controls and Alert are removed from the body after
                                    // this call.
                                    showInfo(detale);

                                    Console.WriteLine("raport - pobrano z bazy "+detale.source);
                                    Program01.Produkt.Repository.Wiadomosci_Repository.getFileName(detale.source);
                                    // The last element returned by parsujPath is used as the file
                                    // name in the log text, with the Model's ID and full source
                                    // path stored alongside; LicznikWiadomosci then goes up by
                                    // one.
                                    string[] name = Baza_Repository.parsujPath(detale.source);
                                    Program01.Produkt.Repository.Wiadomosci_Repository.addMessage(DateTime.Now, gettranslate_desc("wygenerowano_raport") + " " + name[name.Length -1], 0, detale.ID, detale.source);
                                    Program01.Produkt.Repository.LicznikWiadomosci++;
                                }
                            }
                        }
                        catch (Exception ex) {
                            // Any exception in generation, whether from the query, the row loop,
                            // the chart or the PDF step, first shows its raw message in a
                            // MessageBox and then blad_raportu in the dialog.
                            MessageBox.Show("bład generowania raportu (Szczegóły.Repository - funkcja 'generuj': "+ex.Message);
                            detale.Alert.Content = "";
                            detale.Alert.Height = 60;
                            detale.Alert.Width = 500;
                            detale.Alert.Content = gettranslate_desc("blad_raportu");
                            detale.Alert.FontSize = 16;
                            detale.Alert.Foreground = Brushes.Black;
                            detale.Alert.Margin = new Thickness(170, 180, 0, 0);
                            detale.Alert.VerticalAlignment = VerticalAlignment.Top;
                            detale.Alert.HorizontalAlignment = HorizontalAlignment.Left;
                            Panel.SetZIndex(detale.Alert, 999);

                            LightBoxBody.Children.Add(detale.Alert);
                        }
                        finally
                        {
                            // Closes the connection on every outcome of the generation branch,
                            // including the empty-result path that skips the inner finally.
                            connectionDevice.Close();
                        }
                    }

                }
                else
                {
                    // Reached when either joined date-and-time string fails DateTime.TryParse;
                    // nothing is stored on the Model in that case.
                    detale.Alert.Content = null;
                    detale.Alert.Height = 60;
                    detale.Alert.Width = 550;
                    detale.Alert.Content = gettranslate_desc("bledny_format_czasu");
                    detale.Alert.FontSize = 16;
                    detale.Alert.Foreground = Brushes.Black;
                    detale.Alert.Margin = new Thickness(170, 180, 0, 0);
                    detale.Alert.VerticalAlignment = VerticalAlignment.Top;
                    detale.Alert.HorizontalAlignment = HorizontalAlignment.Left;
                    Panel.SetZIndex(detale.Alert, 999);

                    LightBoxBody.Children.Add(detale.Alert);
                }
            }
        }

        /// <summary>
        /// Runs once the report data is loaded. It shows an auto-closing message box, looks up the
        /// full Produkt.Model by ID with findById, and passes both models to genrePdf. It then
        /// hides the lightbox the same way anuluj does.
        /// </summary>
        public void showInfo(Model detale)
        {
         
            AutoClosingMessageBox.Show(" ", "Caption", 500);
            Produkt.Model selected = findById(detale.ID);
            genrePdf(detale, selected);
            LightBoxBody.Width = 0;
            LightBoxWrap.Width = 0;
            LightBoxBody.Children.Clear();
        }

 
        public void anuluj(object sender, RoutedEventArgs e) {
            // Closing shrinks both grids to width 0 and clears the body; showDialogReport restores
            // the widths the next time it opens.
            LightBoxBody.Width = 0;
            LightBoxWrap.Width = 0;
            LightBoxBody.Children.Clear();
        }

    
    }
}
