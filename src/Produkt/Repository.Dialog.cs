/*
 * Shows modal dialogs for product work as an overlay on the main window: LightBoxWrap is a
 * half-transparent cover and LightBoxBody holds the dialog built on top of it. zatwierdz decides
 * which dialog a product gets (progress after saving, a duplicate-id message, or an offline
 * prompt), and showDialog assembles each dialog from a fresh Model: header image, text label, a
 * caller-supplied row and two buttons whose click handlers are chosen by an option number. The
 * host must first hand over its controls through getScrollBody, getLightboxWrap and
 * getLightboxBody, because every dialog method writes straight to those fields. The handlers close
 * the overlay by zeroing its size and clearing its children, and they share the static option
 * field, the current model and alertModel. Several handlers also rewrite Config/setup.txt,
 * replacing one entry by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.ComponentModel;
using System.IO;

namespace Program01.Produkt
{
    partial class Repository : GlobalElements
    {  
        /// <summary>
        /// Picks one of three dialogs for the product: if it is online and its id passes
        /// checkUniqueId, it saves and shows a progress dialog; if online but the id fails, it
        /// shows an error and marks the id fields red; if offline, it shows a confirmation prompt.
        /// </summary>
        public void zatwierdz(Model prod)
        {
            int _slave = prod.SlaveIdParam;
            // Read before any scrolling so it keeps the position the user was at; the overlay's
            // margins and height below are offset by it.
            double scrollpos = scrollBody.VerticalOffset;

            scrollBody.ScrollToTop();
            if (prod.isOnLine)
            {
                // Both branches below test this same value, so exactly one of them runs.
                bool _result = checkUniqueId(_slave);

                if (_result)
                {
                    // The settings are written before the dialog appears, so the progress dialog
                    // reflects data that is already saved.
                    Plik_Repository.saveFileArray(Plik_Repository.paths, ArrayParam, _slave);

                    setSizeForm();
                    Window window = App.Current.MainWindow;

                    LightBoxBody.Height = 700;
                    LightBoxBody.Width = 700;
                    LightBoxWrap.Opacity = 0.5;
                    LightBoxBody.Opacity = 1;
                    int checkHeight = Convert.ToInt32(LightBoxWrap.Height);
                    double mainHeight = window.ActualHeight;

                    LightBoxBody.Margin = new Thickness(0, 0, 0, 0);
                    LightBoxWrap.Margin = new Thickness(0, 0, 0, 0);

                    // createProgressBar stores its Model in alertModel, which is what
                    // bw_ProgressBarChanged updates; showDialog then replaces model but not
                    // alertModel, so this bar keeps receiving progress.
                    Grid row = createProgressBar(0);
                    // Option 2 wires cancel to Edytuj_AnulujProgressBarEdycji and back to
                    // backFromProgress; the dialog is tied to editprod, not to this product's
                    // _slave.
                    showDialog(editprod, 2, gettranslate_desc("aktualizacja"), gettranslate_desc("load_settings_to_prod"), row);
                    // Set after showDialog because showDialog overwrites LightBoxWrap.Height with
                    // its own value; here the cover is stretched by the scroll offset, e.g.
                    // scrollpos 300 gives 1100.
                    LightBoxWrap.Height = 800 + scrollpos;
                    // The static option is set last, after the dialog exists, and stays 4 until a
                    // handler resets it.
                    option = 4;
                    scrollBody.ScrollToTop();
                }
                if (!_result)
                {


                    setSizeForm();
                    Window window = App.Current.MainWindow;

                    int checkHeight = Convert.ToInt32(LightBoxWrap.Height);
                    double mainHeight = window.ActualHeight;
                    LightBoxBody.Height = 700;
                    LightBoxBody.Width = 700;
                    LightBoxWrap.Height = 800;
                    LightBoxWrap.Opacity = 0.5;
                    LightBoxBody.Opacity = 1;

                    // Both margins follow the saved scroll position so the dialog lands where the
                    // user was looking; with scrollpos 400 the body starts at 600 and the cover at
                    // 350.
                    LightBoxBody.Margin = new Thickness(0, scrollpos + 200, 0, 0);
                    LightBoxWrap.Margin = new Thickness(0, scrollpos - 50, 0, 0);
                    // The view is put back at the old position and the scrollbar hidden, so the
                    // user can't scroll away from the message.
                    scrollBody.ScrollToVerticalOffset(scrollpos);
                    scrollBody.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;

                    // This later assignment wins over the 800 set above, growing the cover with
                    // the scroll offset.
                    LightBoxWrap.Height = 800 + scrollpos;

                    // Translation keys for the two lines of the duplicate-id message passed to
                    // messageId.
                    string desc = gettranslate_desc("zle_id");
                    string desc2 = gettranslate_desc("zajete_id");
                    messageId(0, 2, desc, desc2);
                    scrollBody.ScrollToEnd();
                    // The setpoint boxes in both edit views get red borders to mark which input
                    // was rejected.
                    ProduktEdit.txt_Nastawa.BorderBrush = new SolidColorBrush(Colors.Red);
                    Edit.txt_Nastawa.BorderBrush = new SolidColorBrush(Colors.DarkRed);

                }


            }
            else
            {
                scrollBody.ScrollToTop();
                // The offline prompt is placed from this offset: with 0 the body starts at 150 and
                // the cover is 730 tall.
                double scrolpos = scrollBody.ContentVerticalOffset;
                setSizeForm();
                Window window = App.Current.MainWindow;

                int checkHeight = Convert.ToInt32(LightBoxWrap.Height);
                LightBoxBody.Height = 700;
                LightBoxBody.Width = 700;
                LightBoxWrap.Height = scrolpos + 730;
                LightBoxWrap.Opacity = 0.5;
                LightBoxBody.Opacity = 1;

                int checkHeight2 = Convert.ToInt32(LightBoxWrap.Height);

                LightBoxBody.Margin = new Thickness(0, scrolpos + 150, 0, 0);
                LightBoxWrap.Margin = new Thickness(0, 0, 0, 0);


                string desc = gettranslate_desc("produkt_offline");
                string desc2 = gettranslate_desc("podlacz_produkt");
                scrollBody.ScrollToTop();
                // The row from setDescription goes under the label; desc2 is passed as the title
                // and desc as the label text, and showDialog only displays the latter.
                Grid edytuj = setDescription(desc2);
                // Option 9 gives an OK button wired to potwierdz and an exit button wired to
                // backFromProgress.
                showDialog(_slave, 9, desc2, desc, edytuj);

            }

        }

        /// <summary>
        /// Stretches both overlay grids to the main window's current width and pins them to the
        /// top; heights are left to each caller.
        /// </summary>
        public void setSizeForm()
        {
            Window win = App.Current.MainWindow;

            LightBoxWrap.Width = win.ActualWidth;
            LightBoxWrap.VerticalAlignment = VerticalAlignment.Top;


            LightBoxBody.Width = win.ActualWidth;
            LightBoxBody.VerticalAlignment = VerticalAlignment.Top;
        }
        /// <summary>
        /// Despite its name this only stores the given height, width and scroll values in fields.
        /// </summary>
        public void getSizeForm(double wh, double wW, double scrol)
        {

            this.height = wh;
            this.width = wW;
            this.scrol = scrol;
        }

        /// <summary>
        /// Setter for the host's scroll viewer; returns what it stores so the caller can chain it.
        /// </summary>
        public ScrollViewer getScrollBody(ScrollViewer scroll)
        {
            scrollBody = scroll;
            return scrollBody;
        }
        /// <summary>
        /// Stores the host grid used as the dimming cover; must be called before any dialog is
        /// shown.
        /// </summary>
        public Grid getLightboxWrap(Grid root)
        {
            LightBoxWrap = root;
            return LightBoxWrap;
        }
        /// <summary>
        /// Stores the host grid that receives each dialog's content; showDialog clears and refills
        /// it.
        /// </summary>
        public Grid getLightboxBody(Grid gridroot)
        {
            LightBoxBody = gridroot;
            return LightBoxBody;
        }
        public void getSize(Window win)
        {
            this.window = win;
        }
        /// <summary>
        /// Completion handler of a BackgroundWorker: unless workerDown is set, it refreshes the
        /// found-products view and the product list.
        /// </summary>
        private void bw_finishProgressBar(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!workerDown)
            {
               ViewProductFound();
               showListProd();
            }
        }

        /// <summary>
        /// Writes to alertModel rather than model, because showDialog swaps model for a new
        /// instance after the bar is created; with 40 percent the label reads the translated
        /// "postep" text, then " : 40%".
        /// </summary>
        private void bw_ProgressBarChanged(object sender, ProgressChangedEventArgs e)
        {
            alertModel.progressBar.Value = e.ProgressPercentage;
            alertModel.Postep.Content = gettranslate_desc("postep") + " : " + e.ProgressPercentage +"%";
        }
        /// <summary>
        /// Builds a grid with a progress bar and a label from a new Model and records that Model in
        /// both model and alertModel; the value argument is the starting percentage.
        /// </summary>
        public Grid createProgressBar(int value)
        {
            Grid ElementWrapContentProgress = new Grid();

            model = new Model();
            model.progressBar.Name = "Pgb_1_ProgressBar";
            model.progressBar.Height = 30;
            model.progressBar.Width = 350;
            model.setProgressBar(model.progressBar);
            model.progressBar.Value = value;
            // The bar and the label share top margin 80 within one grid cell, so their left
            // margins (20 and 80) place the label over the bar.
            model.progressBar.Margin = new Thickness(20, 80, 0, 10);
            model.progressBar.VerticalAlignment = VerticalAlignment.Top;
            ElementWrapContentProgress.Children.Add(model.progressBar);

            model.Postep.Height = 35;
            model.Postep.Width = 150;
            model.Postep.Content = gettranslate_desc("postep");
            model.Postep.FontSize = 14;
            model.Postep.Margin = new Thickness(80, 80, 0, 100);
            model.Postep.VerticalAlignment = VerticalAlignment.Top;
            ElementWrapContentProgress.Children.Add(model.Postep);

            // This is the only lasting reference to the progress Model once showDialog replaces
            // model.
            alertModel = model;
            return ElementWrapContentProgress;

        }

        /// <summary>
        /// Resets the overlay, builds a new dialog in a fresh Model and attaches it to
        /// LightBoxBody; option picks the button texts and handlers, slave is stored in the Model
        /// for the handlers, and row is placed under the label.
        /// </summary>
        public void showDialog(int slave, int option, String title, String description, Grid row)
        {
            setSizeForm();

            model = new Model();

            // The cover height grows with the number of products, e.g. 3 products give 3 * 210 +
            // 420 = 1050.
            double height = countProdukt * 210 + 320 + 100;
            LightBoxWrap.Opacity = 0.5;
            if (formMode == 0)
            {
                LightBoxWrap.Height = height;
            }
            if (formMode == 1 && height < SystemParameters.WorkArea.Height)
            {
                LightBoxWrap.Height = SystemParameters.WorkArea.Height;
            }
            LightBoxWrap.Height = height;
            Console.WriteLine("rozmiar okna: "+formMode+ " " + SystemParameters.WorkArea.Height +" "+ height);
            LightBoxBody.Height = 250;
            LightBoxBody.Opacity = 1;
            LightBoxBody.Width = 500;
            LightBoxWrap.Margin = new Thickness(0, 0, 0, 0);
            LightBoxBody.VerticalAlignment = VerticalAlignment.Top;
            LightBoxBody.Margin = new Thickness(30, 200, 0, 0);
            // Any previous dialog is removed first, so only one dialog is in LightBoxBody at a
            // time.
            LightBoxBody.Children.Clear();

            model.content.Children.Remove(row);


            if (description == "")
            {
                model.Etykieta.Height = 0;

            }

            // Four packaged images are loaded into brushes: cancel, details, back and the header
            // strip; they come from the application's resources by relative URI.
            Uri dis_Btn_img = new Uri("images/btnAnuluj.png", UriKind.Relative);
            StreamResourceInfo sri_dis_Btn_img = Application.GetResourceStream(dis_Btn_img);
            BitmapFrame BFdis_Btn_img = BitmapFrame.Create(sri_dis_Btn_img.Stream);
            ImageBrush IBdis_Btn_img = new ImageBrush();
            IBdis_Btn_img.ImageSource = BFdis_Btn_img;


            Uri dis_Btn_img_1 = new Uri("images/list_btn_Szczegoly.png", UriKind.Relative);
            StreamResourceInfo sri_dis_Btn_img_1 = Application.GetResourceStream(dis_Btn_img_1);
            BitmapFrame BFdis_Btn_img_1 = BitmapFrame.Create(sri_dis_Btn_img_1.Stream);
            ImageBrush IBdis_Btn_img_1 = new ImageBrush();
            IBdis_Btn_img_1.ImageSource = BFdis_Btn_img_1;

            Uri dis_Btn_img_2 = new Uri("images/btn_Wroc.png", UriKind.Relative);
            StreamResourceInfo sri_dis_Btn_img_2 = Application.GetResourceStream(dis_Btn_img_2);
            BitmapFrame BFdis_Btn_img_2 = BitmapFrame.Create(sri_dis_Btn_img_2.Stream);
            ImageBrush IBdis_Btn_img_2 = new ImageBrush();
            IBdis_Btn_img_2.ImageSource = BFdis_Btn_img_2;

            Uri TopID = new Uri("images/TopProgress.png", UriKind.Relative);
            StreamResourceInfo sriTopID = Application.GetResourceStream(TopID);
            BitmapFrame BFtopID = BitmapFrame.Create(sriTopID.Stream);
            ImageBrush backImageID = new ImageBrush();
            backImageID.ImageSource = BFtopID;

            // The header strip sits at the top of the content grid; since the grid has no rows or
            // columns every child shares one cell and is placed only by its margins.
            Grid topDialog = new Grid();
            topDialog.Height = 36;
            topDialog.Width = 570;
            topDialog.Background = backImageID;
            topDialog.Margin = new Thickness(0, 0, 0, 0);
            topDialog.VerticalAlignment = VerticalAlignment.Top;
            topDialog.HorizontalAlignment = HorizontalAlignment.Left;
            model.content.Children.Add(topDialog);

            if (model.content == null) { }
            else

                model.content.Height = 250;

            model.content.Width = 500;
            model.content.Background = new SolidColorBrush(Colors.White);
            model.content.Margin = new Thickness(0, 0, 0, 0);
            model.content.VerticalAlignment = VerticalAlignment.Top;

            // The label holds the description text and sits just under the header.
            model.Etykieta.Height = 100;
            model.Etykieta.Width = 500;
            model.Etykieta.Content = description;
            model.Etykieta.FontSize = 15;
            model.Etykieta.Margin = new Thickness(10, 3, 0, 20);
            model.Etykieta.VerticalAlignment = VerticalAlignment.Top;
            model.Etykieta.HorizontalAlignment = HorizontalAlignment.Left;
            model.content.Children.Add(model.Etykieta);

            // The caller's row comes after the label and is positioned by its own margins inside
            // the same cell.
            model.content.Children.Add(row);


            // The name uses the id the fresh Model holds at this point; the slave argument is only
            // stored later in the switch.
            model.btn.Name = "btn_" + model.getSlaveIdParam() + "_anuluj";
            model.btn.Height = 32;
            model.btn.FontSize = 14;
            model.btn.Width = 78;
            model.btn.BorderThickness = new Thickness(0);
            model.btn.Background = IBdis_Btn_img;
            model.btn.HorizontalContentAlignment = HorizontalAlignment.Right;
            model.btn.VerticalContentAlignment = VerticalAlignment.Center;
            // Default spot for the first button: 290 from the left, 150 from the top; some options
            // move it.
            model.btn.Margin = new Thickness(290, 150, 0, 10);
            model.btn.VerticalAlignment = VerticalAlignment.Top;
            model.btn.Style = btn_styl;
            model.content.Children.Add(model.btn);

            model.btnBack.Name = "btn_" + model.getSlaveIdParam() + "_back";
            model.btnBack.Height = 32;
            model.btnBack.Width = 78;
            model.btnBack.FontSize = 14;
            model.btnBack.Background = IBdis_Btn_img_2;
            model.btnBack.BorderThickness = new Thickness(0);
            model.btnBack.HorizontalContentAlignment = HorizontalAlignment.Right;
            model.btnBack.VerticalContentAlignment = VerticalAlignment.Center;
            // The second button is anchored by a right margin of 250 at the same height as the
            // first.
            model.btnBack.Margin = new Thickness(0, 150, 250, 10);
            model.btnBack.VerticalAlignment = VerticalAlignment.Top;
            model.btnBack.Style = btn_styl;
            model.content.Children.Add(model.btnBack);



            // Each case fills the buttons' texts, handlers and Tag; the Tag is a one-element Model
            // array that the handlers cast back to reach this dialog's Model. A number with no
            // case leaves both buttons shown with images but no text or handler.
            switch (option)
            {
                // Option 0 hides both buttons, so the dialog can't be closed from inside it.
                case 0:
                    model.btnBack.Visibility = Visibility.Hidden;
                    model.btn.Visibility = Visibility.Hidden;
                    scrollBody.ScrollToTop();
                    // Qualified with the class name because the option parameter hides the static
                    // field here.
                    Repository.option = 1;
                    break;

                // Progress while editing: cancel resets option, back goes to backFromProgressEdit.
                case 1:

                    model.btn.Content = gettranslate_desc("btn_anuluj");
                    model.btn.Click += Edytuj_AnulujProgressBar;
                    model.setSlaveIdParam(slave);
                    model.btn.Tag = new Model[] { model };

                    model.btnBack.Content = gettranslate_desc("btn_wroc");
                    model.btnBack.Click += backFromProgressEdit;
                    model.btnBack.Tag = new Model[] { model };

                    break;
                case 2:
                    {
                        model.btn.Content = gettranslate_desc("btn_anuluj");
                        model.btn.Click += Edytuj_AnulujProgressBarEdycji;
                        model.setSlaveIdParam(slave);
                        model.btn.Tag = new Model[] { model };

                        model.btnBack.Content = gettranslate_desc("btn_wroc");
                        model.btnBack.Click += backFromProgress;
                        model.btnBack.Tag = new Model[] { model };

                    }
                    break;
                // COM scan progress: cancel ends the scan and rebuilds the product list.
                case 3:
                    {
                        model.btn.Content = gettranslate_desc("btn_anuluj");
                        model.btn.Click += zakonczProgressBarScannCOM;
                        model.setSlaveIdParam(slave);
                        model.btn.Tag = new Model[] { model };

                        model.btnBack.Content = gettranslate_desc("btn_wroc");
                        model.btnBack.Click += backFromProgress;
                        model.btnBack.Tag = new Model[] { model };

                    }
                    break;
                // Cancel leads to manualAddProduct, which closes the overlay and rebuilds the
                // list.
                case 4:
                    {

                        model.btn.Content = gettranslate_desc("btn_anuluj");
                        model.btn.Click += manualAddProduct;
                        model.setSlaveIdParam(slave);
                        model.btn.Tag = new Model[] { model };
                        model.btnBack.Content = gettranslate_desc("btn_wroc");
                        model.btnBack.Click += backFromProgress;
                        model.btnBack.Tag = new Model[] { model };

                    }
                    break;
                // Both buttons only close the overlay.
                case 5:
                    {

                        model.btn.Content = gettranslate_desc("btn_anuluj");
                        model.btn.Click += anulujDetails;
                        model.setSlaveIdParam(slave);
                        model.btn.Tag = new Model[] { model };

                        model.btnBack.Content = gettranslate_desc("btn_wroc");
                        model.btnBack.Click += anulujDetails;
                        model.btnBack.Tag = new Model[] { model };

                    }
                    break;
                // Cancel only; the back button is hidden.
                case 6:
                    {

                        model.btn.Content = gettranslate_desc("btn_anuluj");
                        model.btn.Click += Edytuj_AnulujProgressBarEdycji;
                        model.setSlaveIdParam(slave);
                        model.btn.Tag = new Model[] { model };
                        model.btnBack.Visibility = Visibility.Hidden;

                    }
                    break;
                // Cancel only, through the details handler, which clears and collapses the
                // overlay.
                case 7:
                    {

                        model.btn.Content = gettranslate_desc("btn_anuluj");
                        model.btn.Click += Edytuj_AnulujProgressBarSzczegoly;
                        model.setSlaveIdParam(slave);
                        model.btn.Tag = new Model[] { model };
                        model.btnBack.Visibility = Visibility.Hidden;
                    }
                    break;
                // The back button is wired but hidden, so cancel (manualAddProduct) is the only
                // way out.
                case 8:
                    {
                        model.btn.Content = gettranslate_desc("btn_anuluj");
                        model.btn.Click += manualAddProduct;
                        model.setSlaveIdParam(slave);
                        model.btn.Tag = new Model[] { model };
                        model.btnBack.Content = gettranslate_desc("btn_wroc");
                        model.btnBack.Click += backFromProgress;
                        model.btnBack.Tag = new Model[] { model };
                        model.btnBack.Visibility = Visibility.Hidden;
                    }
                    break;
                case 9:
                    {
                        model.btn.Content = gettranslate_desc("btn_ok");
                        model.btn.Click += potwierdz;
                        model.setSlaveIdParam(slave);
                        model.btn.Tag = new Model[] { model };
                        model.btnBack.Content = gettranslate_desc("btn_wyjdz");
                        model.btnBack.Click += backFromProgress;
                        model.btnBack.Tag = new Model[] { model };
                    }
                    break;
                // A single OK button, moved lower, that resets option and calls closeGrids.
                case 10:
                    {

                        model.btn.Content = gettranslate_desc("btn_ok");
                        model.btn.Click += alert_zle_id;
                        model.btn.Margin = new Thickness(300, 180, 0, 10);
                        model.setSlaveIdParam(slave);
                        model.btn.Tag = new Model[] { model };
                        model.btnBack.Visibility = Visibility.Hidden;

                    }
                    break;
                // The title is kept as the Model's link for pobierz_z_linku; both buttons save the
                // "don't ask" checkbox added here into the settings file.
                case 11:
                    {

                        model.btn.Content = gettranslate_desc("btn_anuluj");
                        model.btn.Click += ignore_dont_show;
                        model.setSlaveIdParam(slave);
                        model.link = title;

                        model.btn.HorizontalContentAlignment = HorizontalAlignment.Center;
                        model.btn.Tag = new Model[] { model };
                        model.btn.Margin = new Thickness(290, 180, 0, 10);
                        model.btn.Style = btn_styl;
                        model.btn.Height = 37;
                        model.btn.FontSize = 14;
                        model.btn.Width = 87;

                        model.btnBack.Style = btn_styl_no_img;
                        model.btnBack.Background = IBdis_Btn_img_1;
                        model.btnBack.Content = gettranslate_desc("btn_pobierz");

                        model.btnBack.Click += pobierz_z_linku;
                        model.btnBack.Tag = new Model[] { model };
                        model.btnBack.Margin = new Thickness(0, 180, 250, 10);
                        model.btnBack.Height = 37;
                        model.btnBack.Width = 87;

                        model.checkoption.Height = 20;
                        model.checkoption.Width = 140;
                        model.checkoption.Content = gettranslate_desc("dontask");
                        model.checkoption.Margin = new Thickness(30, 40, 0, 10);
                        model.checkoption.HorizontalContentAlignment = HorizontalAlignment.Right;
                        model.checkoption.VerticalContentAlignment = VerticalAlignment.Center;
                        model.content.Children.Add(model.checkoption);
                    }
                    break;
                // Here the title is a folder path read by pobierz_produkty; cancel goes to
                // scann_port.
                case 12:
                    {

                        model.btn.Content = gettranslate_desc("btn_anuluj");
                        model.btn.Click += scann_port;
                        model.setSlaveIdParam(slave);
                        model.link = title;

                        model.btn.HorizontalContentAlignment = HorizontalAlignment.Center;
                        model.btn.Tag = new Model[] { model };
                        model.btn.Margin = new Thickness(290, 190, 0, 10);
                        model.btn.Style = btn_styl;
                        model.btn.Height = 37;
                        model.btn.FontSize = 14;
                        model.btn.Width = 87;

                        model.btnBack.Style = btn_styl_no_img;
                        model.btnBack.Background = IBdis_Btn_img_1;
                        model.btnBack.Content = gettranslate_desc("btn_pobierz");

                        model.btnBack.Click += pobierz_produkty;
                        model.btnBack.Tag = new Model[] { model };
                        model.btnBack.Margin = new Thickness(0, 190, 250, 10);
                        model.btnBack.Height = 37;
                        model.btnBack.Width = 87;

                    }
                    break;
                // OK shuts the application down.
                case 13:
                    {

                        model.btn.Content = gettranslate_desc("btn_ok");
                        model.btn.Click += close_application;
                        model.btn.Tag = new Model[] { model };
                        model.btnBack.Visibility = Visibility.Hidden;

                    }
                    break;
                // OK starts hidden and is revealed by ListCominAlert_DropDownClosed once the
                // chosen text matches a list entry.
                case 14:
                    {

                        model.btn.Content = gettranslate_desc("btn_ok");
                        model.btn.Click += save_com_to_File;
                        model.btn.Tag = new Model[] { model };
                        model.btn.Visibility = Visibility.Hidden;
                        model.btnBack.Content = gettranslate_desc("btn_anuluj");
                        model.btnBack.Click += backFromProgress;
                        model.btnBack.Tag = new Model[] { model };
                        model.btnBack.Margin = new Thickness(67, 150, 0, 0);
                        model.btnBack.HorizontalAlignment = HorizontalAlignment.Left;

                    }
                    break;
                // OK goes to usun_produkt, cancel back to the edit view through wroc_do_topEdit.
                case 15:
                    {

                        model.btn.Content = gettranslate_desc("btn_ok");
                        model.btn.Click += usun_produkt;
                        model.btn.Tag = new Model[] { model };
                        model.btnBack.Content = gettranslate_desc("btn_anuluj");
                        model.btnBack.Click += wroc_do_topEdit;
                        model.btnBack.Tag = new Model[] { model };
                        model.btnBack.Margin = new Thickness(67, 150, 0, 0);
                        model.btnBack.HorizontalAlignment = HorizontalAlignment.Left;

                    }
                    break;
            }
            // The content grid is attached only after all its children and handlers are set.
            LightBoxBody.Children.Add(model.content);

        }


        public void close_application(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Saves the COM port picked in ListCominAlert as entry 0 of setup.txt, points the first
        /// serial port at it and connects, then replaces this dialog with the COM scan progress
        /// dialog.
        /// </summary>
        public void save_com_to_File(object sender, RoutedEventArgs e)
        {


            string path_setup = Plik_Repository.Spliter() + ("/Config/setup.txt");

            string dane_setup = Plik_Repository.readFile(path_setup);

            string[] setup = Baza_Repository.parsuj(dane_setup);

            int ilosc_setup = setup.Length;

            string[] setup_tablica = new string[ilosc_setup];

            for (int i = 0; i < setup.Length; i++)
            {
                setup_tablica[i] = setup[i];
            }
            // A selection is normally present because OK is only revealed after
            // ListCominAlert_DropDownClosed finds the text among the items.
            setup_tablica[0] = ListCominAlert.SelectedItem.ToString();

            SerialPortArray[0].PortName = ListCominAlert.SelectedItem.ToString();
            // The port name is set before connecting, so connectToPcom uses the newly chosen port.
            connectToPcom(1);

            Plik_Repository.saveConfArray(path_setup, setup_tablica);



            // The current dialog is closed before the scan dialog is built in the same grids.
            LightBoxBody.Width = 0;
            LightBoxWrap.Width = 0;
            LightBoxBody.Children.Clear();

            option = 6;

            Console.WriteLine("nazwa com ++++++++++++++++++++++++++ " + SerialPortArray[0].PortName);
            Grid progressBarRow = createProgressBar(0);
            string desc = gettranslate_desc("wyszukiwanie_produktow");
            // Option 8 leaves only the cancel button, wired to manualAddProduct.
            showDialog(editprod, 8, "Skanowanie portu COM", desc, progressBarRow);
            Window win = App.Current.MainWindow;

            // Set after showDialog, which had sized the cover from the product count; here it
            // covers the whole window.
            LightBoxWrap.Width = win.ActualWidth;
            LightBoxWrap.Height = win.ActualHeight;
            LightBoxWrap.Opacity = 0.5;

            WrapGrid.Width = 0;
        }
        /// <summary>
        /// Reveals the OK button of the current dialog (option 14) only when the combo box text
        /// equals one of its items.
        /// </summary>
        private void ListCominAlert_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox lista = (ComboBox)sender;

            if (lista.Items.Contains(lista.Text))
            {
                model.btn.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// The literal text "null" marks a port that was never chosen; in that case no scan starts,
        /// the dialog stays and the COM label and list turn red.
        /// </summary>
        public void scann_port(object sender, RoutedEventArgs e)
        {

            if (!SerialPortArray[0].PortName.Equals("null"))
            {
                // option is 6 while the scan dialog is shown, as in save_com_to_File.
                option = 6;

                Grid progressBarRow = createProgressBar(0);
                string desc = gettranslate_desc("wyszukiwanie_produktow");
                showDialog(editprod, 8, "Skanowanie portu COM", desc, progressBarRow);
                Window win = App.Current.MainWindow;

                LightBoxWrap.Width = win.ActualWidth;
                LightBoxWrap.Height = win.ActualHeight;
                LightBoxWrap.Opacity = 0.5;

                WrapGrid.Width = 0;
            }
            else
            {

                Window win = App.Current.MainWindow;

                LightBoxWrap.Width = win.ActualWidth;
                LightBoxWrap.Height = win.ActualHeight;
                LightBoxWrap.Opacity = 0.5;
                Label_com.Background = new SolidColorBrush(Colors.Red);
                ListCom.BorderBrush = new SolidColorBrush(Colors.Red);
            }

        }

        /// <summary>
        /// Opens the Model's link through Process.Start, then stores the "don't ask" checkbox state
        /// as entry 8 of setup.txt and closes the overlay.
        /// </summary>
        public void pobierz_z_linku(object sender, RoutedEventArgs e)
        {
            Model[] Tag = (Model[])((Button)sender).Tag;

            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(Tag[0].link));

            string path_setup = Plik_Repository.Spliter() + ("/Config/setup.txt");

            string dane_setup = Plik_Repository.readFile(path_setup);

            string[] setup = Baza_Repository.parsuj(dane_setup);

            int ilosc_setup = setup.Length;

            string[] setup_tablica = new string[ilosc_setup];

            for (int i = 0; i < setup.Length; i++)
            {
                setup_tablica[i] = setup[i];
            }
            // The file must already have at least nine entries; the value is written as "True" or
            // "False".
            setup_tablica[8] = Tag[0].checkoption.IsChecked.Value.ToString();

            Plik_Repository.saveConfArray(path_setup, setup_tablica);

            LightBoxBody.Width = 0;
            LightBoxWrap.Width = 0;
            LightBoxBody.Children.Clear();
        }

        /// <summary>
        /// Same settings update as pobierz_z_linku without opening the link: entry 8 gets the
        /// checkbox state, then the overlay closes.
        /// </summary>
        public void ignore_dont_show(object sender, RoutedEventArgs e)
        {
            Model[] Tag = (Model[])((Button)sender).Tag;

            string path_setup = Plik_Repository.Spliter() + ("/Config/setup.txt");

            string dane_setup = Plik_Repository.readFile(path_setup);

            string[] setup = Baza_Repository.parsuj(dane_setup);

            int ilosc_setup = setup.Length;

            string[] setup_tablica = new string[ilosc_setup];

            for (int i = 0; i < setup.Length; i++)
            {
                setup_tablica[i] = setup[i];
            }
            setup_tablica[8] = Tag[0].checkoption.IsChecked.Value.ToString();

            Plik_Repository.saveConfArray(path_setup, setup_tablica);

            LightBoxBody.Width = 0;
            LightBoxWrap.Width = 0;
            LightBoxBody.Children.Clear();

        }
        /// <summary>
        /// Treats the Model's link as a folder, copies its top-level files into
        /// Plik_Repository.paths, overwriting files with the same name, and appends their names to
        /// the sort file; afterwards the application restarts.
        /// </summary>
        public void pobierz_produkty(object sender, RoutedEventArgs e)
        {
            Model[] Tag = (Model[])((Button)sender).Tag;
            var file = Tag[0].link;
            string filename = null;
            string path = Plik_Repository.paths;
            var dir = new DirectoryInfo(file);

            DirectoryInfo[] dirs = dir.Exists ? dir.GetDirectories() : new DirectoryInfo[0];

            string filepath = null;

            if ((System.IO.Directory.Exists(file)))
            {

                // Only files directly in the folder are copied; subfolders are not searched.
                string[] files = System.IO.Directory.GetFiles(file);

                foreach (string s in files)
                {
                    // Use static Path methods to extract only the file name from the path.
                    filename = System.IO.Path.GetFileName(s);
                    filepath = System.IO.Path.Combine(path, filename);

                    System.IO.File.Copy(s, filepath, true);
                }
                // Only the name-list step is inside the try; errors from the copy loop above are
                // not caught here.
                try
                {
                    String[] array_unsorted_Products = new String[files.Length];
                    int i = 0;
                    foreach (string s in files)
                    {
                        // Names are stored without folder or extension, e.g. a file abc.txt is
                        // listed as abc.
                        array_unsorted_Products[i] = System.IO.Path.GetFileNameWithoutExtension(s);
                        i++;
                    }

                    // The names are appended to the existing list rather than replacing it.
                    Plik_Repository.saveFileAppend(Plik_Repository.pathSort, array_unsorted_Products);
                }
                catch (Exception)
                {
                    MessageBox.Show("Wystąpił błąd podczas pobierania produktów");
                }
            }
            else
            {
                MessageBox.Show("Ścieżka nie istnieje");
            }

            LightBoxBody.Width = 0;
            LightBoxWrap.Width = 0;
            LightBoxBody.Children.Clear();

            // A new instance of the running executable is started and this one shuts down,
            // whatever the copy did; a missing folder only shows the message first.
            System.Diagnostics.Process.Start(Application.ResourceAssembly.Location);
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Closes the overlay by zeroing both widths and removing the dialog.
        /// </summary>
        public void anulujDetails(object sender, RoutedEventArgs e)
        {
            LightBoxBody.Width = 0;
            LightBoxWrap.Width = 0;
            LightBoxBody.Children.Clear();
        }
        /// <summary>
        /// Closes the overlay and returns to the product list: option back to 0, the product grid
        /// cleared, set to width 1024 and refilled, the details grid collapsed, then the
        /// found-products view refreshed.
        /// </summary>
        public void manualAddProduct(object sender, RoutedEventArgs e)
        {
            option = 0;
            j = 254;
            WrapGrid.Children.Clear();
            LightBoxBody.Height = 0;
            LightBoxBody.Width = 0;
            LightBoxWrap.Height = 0;
            LightBoxWrap.Width = 0;
            WrapGrid.Width = 1024;

            showListProd();

            SzczegolyGrid.Height = 0;
            ViewProductFound();
        }

        /// <summary>
        /// Same reset as manualAddProduct but the found-products view is refreshed before the list
        /// is rebuilt, and the details grid is left as is.
        /// </summary>
        public void zakonczProgressBarScannCOM(object sender, RoutedEventArgs e)
        {
            WrapGrid.Children.Clear();
            ViewProductFound();
            showListProd();
            LightBoxBody.Height = 0;
            LightBoxBody.Width = 0;
            LightBoxWrap.Height = 0;
            LightBoxWrap.Width = 0;
            option = 0;
        }

        /// <summary>
        /// Only resets option; the overlay stays open.
        /// </summary>
        public void Edytuj_AnulujProgressBar(object sender, RoutedEventArgs e)
        {
            option = 0;
        }
        /// <summary>
        /// option is 0 while closeGrids runs and 1 once it returns.
        /// </summary>
        public void AnulujListEdit(object sender, RoutedEventArgs e)
        {
            option = 0;
            closeGrids();

            option = 1;
        }
        public void alert_zle_id(object sender, RoutedEventArgs e)
        {
            option = 0;
            closeGrids();
        }
        /// <summary>
        /// Holds option at 0 for about 50 ms and then sets 11; the Sleep blocks the calling thread,
        /// and code reading option from another thread can see 0 in that window.
        /// </summary>
        public void Edytuj_AnulujProgressBarEdycji(object sender, RoutedEventArgs e)
        {
            option = 0;


            Thread.Sleep(50);

            option = 11;
        }
        /// <summary>
        /// Removes the dialog and collapses both heights, leaving widths as they were, then sets
        /// option to 1.
        /// </summary>
        public void Edytuj_AnulujProgressBarSzczegoly(object sender, RoutedEventArgs e)
        {
            option = 0;

            LightBoxBody.Children.Clear();
            LightBoxBody.Height = 0;
            LightBoxWrap.Height = 0;

            option = 1;
        }
    }
}
