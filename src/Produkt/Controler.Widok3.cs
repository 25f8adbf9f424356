/*
 * Builds the on-screen panel for one product in the list. ViewStyle3 loads button and indicator
 * pictures from the application's resources, then clears and sizes the product's own container
 * grid and places it in the shared WrapGrid at the given top offset. It then fills the grid with
 * the header, move and edit buttons, the setpoint box with plus and minus buttons, status rows,
 * buzzer and sensor-error indicators, and a ring chart with the temperature readout. All controls
 * belong to the passed product and are reached through the class field model, so the method edits
 * them in place rather than creating new ones. The product is attached to each interactive control
 * through Tag, so the click, text and hover handlers can act on it.
 */
using Program01;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO.Ports;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Controls.DataVisualization.Charting;


/**
 * Kontroler odpowiadajacy za sterowanie warstwa wizualna oraz warstwa zaawansowanego modelu logiki biznesowej
 */
namespace Program01.Produkt
{
    partial class Controler: Repository
    {
        /**
         * Metoda odpowiadajaca za wyglad i budowe kontrolera produktow
         * @param    Model   model
         * @param    System.Int32    grid top Margin
         * @return   void     
         */
        public void ViewStyle3(Model produkt, int marginTop)
        {
            // Placeholder shown in TempLabel. Nothing in this method replaces it, so the numeric
            // reading appears here only through the ring chart.
            string temperature = "   -  ";
            // Holds only the magnitude of the current reading. The sign is dropped here and is
            // used only further down, to decide which of the two charts is visible.
            float temperature2;

            //-----btndodaj---------------------------------
            Uri resourceUriPlus = new Uri("images/btnPlusLista.png", UriKind.Relative);
            // Each picture follows the same steps: a relative URI, a resource stream, a decoded
            // frame and an image brush. Every brush is built anew on each call.
            StreamResourceInfo StreamInfoPlus = Application.GetResourceStream(resourceUriPlus);
            // BitmapFrame.Create decodes the stream into the image source that the brush paints
            // across the whole button background.
            BitmapFrame temp2Plus = BitmapFrame.Create(StreamInfoPlus.Stream);
            var myBrushPlus = new ImageBrush();
            myBrushPlus.ImageSource = temp2Plus;
            //-----przycisk minus---------------------------------
            Uri resourceUriMinus = new Uri("images/btnMinusLista.png", UriKind.Relative);
            StreamResourceInfo StreamInfoMinus = Application.GetResourceStream(resourceUriMinus);
            BitmapFrame temp2Minus = BitmapFrame.Create(StreamInfoMinus.Stream);
            var myBrushMinus = new ImageBrush();
            myBrushMinus.ImageSource = temp2Minus;
            //-----przycisk edycji---------------------------------
            Uri resourceUriSzczegoly = new Uri("images/List_top_btn_Edytuj.gif", UriKind.Relative);
            // Picture painted behind the "Edytuj Produkt" text of the edit button.
            StreamResourceInfo StreamInfoSzczegoly = Application.GetResourceStream(resourceUriSzczegoly);
            BitmapFrame temp2Szczegoly = BitmapFrame.Create(StreamInfoSzczegoly.Stream);
            var myBrushSzczegoly = new ImageBrush();
            myBrushSzczegoly.ImageSource = temp2Szczegoly;
            ///---------------
            Uri resourceUri66 = new Uri("images/List_top_btn_Up.png", UriKind.Relative);
            StreamResourceInfo rozmiarToptemp366 = Application.GetResourceStream(resourceUri66);
            // Arrow pictures for the two move buttons in the header strip.
            BitmapFrame temp3Up = BitmapFrame.Create(rozmiarToptemp366.Stream);
            var rozmiarTopBxrushup = new ImageBrush();
            rozmiarTopBxrushup.ImageSource = temp3Up;
            Uri resourceUri77 = new Uri("images/List_top_btnDown.png", UriKind.Relative);
            StreamResourceInfo rozmiarToptemp377 = Application.GetResourceStream(resourceUri77);
            BitmapFrame temp3Down = BitmapFrame.Create(rozmiarToptemp377.Stream);
            var rozmiarTopBxrushdown = new ImageBrush();
            rozmiarTopBxrushdown.ImageSource = temp3Down;
            Uri resourceUri88 = new Uri("images/list_btn_Szczegoly.png", UriKind.Relative);
            StreamResourceInfo rozmiarToptemp388 = Application.GetResourceStream(resourceUri88);
            // Background picture for the details button.
            BitmapFrame temp3Sz = BitmapFrame.Create(rozmiarToptemp388.Stream);
            var rozmiarTopBxrushSz = new ImageBrush();
            rozmiarTopBxrushSz.ImageSource = temp3Sz;
            ///---------------
            Uri resourceUri = new Uri("images/list_buzzer_diodaOff.png", UriKind.Relative);
            StreamResourceInfo rozmiarToptemp = Application.GetResourceStream(resourceUri);
            BitmapFrame temp31 = BitmapFrame.Create(rozmiarToptemp.Stream);
            // The buzzer pictures go into shared fields rather than locals, so both the off and on
            // images remain on the class after this call. Here only the off image is applied, to
            // both indicators.
            brushdiodaBuzzerOff.ImageSource = temp31;
            //----
            Uri resourceUri11 = new Uri("images/list_buzzer_diodaOn.png", UriKind.Relative);
            StreamResourceInfo rozmiarToptemp11 = Application.GetResourceStream(resourceUri11);
            BitmapFrame temp311 = BitmapFrame.Create(rozmiarToptemp11.Stream);
            brushdiodaBuzzerOn.ImageSource = temp311;
            //----kolor nagłowka listy
            Uri resourceUrii = new Uri("images/TopList.png", UriKind.Relative);
            StreamResourceInfo tlo = Application.GetResourceStream(resourceUrii);
            // Background picture for the 36-high header strip.
            BitmapFrame img = BitmapFrame.Create(tlo.Stream);
            var grdbrush = new ImageBrush();
            grdbrush.ImageSource = img;
            temperature2 = Math.Abs(produkt.getTempValue_1());
            // Both limits are taken by magnitude before they are added. A range of -20 to 80
            // therefore spans 20 + 80 = 100 units, and a range of 20 to 80 also counts as 100
            // rather than 60.
            int Max = Math.Abs(produkt.getMaxTemp());
            int Min = Math.Abs(produkt.getMintemp());
            int sum = Min + Max;
            // Reading as a percentage of that span. Example: reading -5, min -20, max 80 gives 5 *
            // 100 / 100 = 5, which later becomes 0.05 of the ring. The division is done in float,
            // so a sum of zero yields infinity or NaN instead of throwing.
            double x = (((temperature2 * 100) / (sum)));
            // Scale and rotation are combined in group for the mirrored chart used with negative
            // readings.
            ScaleTransform scale = new ScaleTransform();
            TransformGroup group = new TransformGroup();
            // This one rotation object is shared. PieChart uses it directly and ChartSing uses it
            // through group, so any later change to its angle turns both charts. It starts at -30
            // degrees around point (90, 30), but its angle is set to -90 before either chart is
            // used.
            RotateTransform rotation1 = new RotateTransform(-30, 90, 30);

            model = new Model();
            // From here the field model refers to the passed product. Every assignment below
            // changes produkt's own controls, and the field keeps pointing at the last product
            // built.
            model = produkt;
            //zerowanie zawartosci contenera 
            model.Contener.Children.Clear();

            //ustawienie contenera - jego wysokosc, szerokosc, kolor tla i margines
            model.Contener.Height = 280;
            model.Contener.Width = 1024;
            model.Contener.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Blue);
            // marginTop is the only per-product vertical offset set in this method.
            model.Contener.Margin = new System.Windows.Thickness(0, marginTop, 0, 0);
            model.Contener.ShowGridLines = true;
            model.Contener.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            // The container itself must not still be a child of another panel, or WPF throws here.
            Repository.WrapGrid.Children.Add(model.Contener);
             
            //dodawanie obiektu top do obiektu glownego i ustawienie jej wartosci parametryzujacych
            model.TopContener.Name = "Grid_" + model.getSlaveIdParam() + "_naglowek";
            model.TopContener.Height = 36;
            model.TopContener.Width = 1024;
            model.TopContener.Background = grdbrush ;
            model.TopContener.Margin = new System.Windows.Thickness(0, 0, 0, 0);
            model.TopContener.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.TopContener.ShowGridLines = true;
            // The header is added before the arrows, edit button and side strip, so those
            // controls, which also sit at the top, are drawn over it.
            model.Contener.Children.Add(model.TopContener);

            //dodawanie obiektu Nazwa - nazwa produktu do obiektu top i ustawienie jej wartosci parametryzujacych
            model.Nazwa.Name = "Label_" + model.getSlaveIdParam() + "_Nazwa";
            model.Nazwa.Height = 30;
            model.Nazwa.Width = 150;
            // Header text is a hash sign, the slave id and the product name, for example "#3 "
            // followed by the name.
            model.Nazwa.Content = "#" + model.getSlaveIdParam() + " " + model.getName();
            model.Nazwa.FontSize = 14;
            model.Nazwa.Margin = new System.Windows.Thickness(10, 0, 0, 0);
            model.Nazwa.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            model.Nazwa.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.TopContener.Children.Add(model.Nazwa);

            //dodawanie obiektu btnUp = - przyciski galki

            model.btnUp.Name = "btn_" + model.getSlaveIdParam() + "_Up";
            model.btnUp.Height = 36;
            model.btnUp.Width = 32;
            model.btnUp.Background = rozmiarTopBxrushup;
            // Each call adds another Click subscription to this same button, so building the panel
            // twice makes moveUp run twice per click.
            model.btnUp.Click += moveUp;
            model.btnUp.BorderThickness = new System.Windows.Thickness(0);
            // The product travels with the button in a one-element array, so the handler can get
            // it back from the sender.
            model.btnUp.Tag = new Model[] { model };
            model.setbtnUp(model.btnUp, model.getSlaveIdParam());
            // With the default Stretch alignment and a fixed width, WPF centres the button in the
            // slot left by its margins. That slot is 1024 - 864 = 160 wide, so the arrow starts at
            // 864 + (160 - 32) / 2 = 928.
            model.btnUp.Margin = new System.Windows.Thickness(864, 0, 0, 170);
            model.btnUp.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.btnUp);

            //dodawanie obiektu btnDown - przycisk w dol

            model.btnDown.Name = "btn_" + model.getSlaveIdParam() + "_Down";
            model.btnDown.Height = 36;
            model.btnDown.Width = 32;
            model.btnDown.Background = rozmiarTopBxrushdown;
            model.btnDown.BorderThickness = new System.Windows.Thickness(0);
            model.btnDown.Click += moveDown;
            model.btnDown.Tag = new Model[] { model };
            model.setbtnDown(model.btnDown, model.SlaveIdParam);
            // The same centring puts the down arrow at 925 + (99 - 32) / 2 = 958.5.
            model.btnDown.Margin = new System.Windows.Thickness(925, 0, 0, 170);
            model.btnDown.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.btnDown);


            // First indicator box, read-only and 20 square, painted with the off picture. Its row
            // is centred at 105 + 10 = 115.
            model.Sygnal.Height = 20;
            model.Sygnal.Width = 20;
            model.Sygnal.BorderThickness = new System.Windows.Thickness(0);
            model.Sygnal.Background = brushdiodaBuzzerOff;
            model.Sygnal.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Sygnal.Margin = new System.Windows.Thickness(460, 105, 0, 0);
            model.Sygnal.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.Sygnal.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            model.Sygnal.IsReadOnly = true;
            model.Contener.Children.Add(model.Sygnal);


            model.OutputLabel1.Height = 30;
            model.OutputLabel1.Width = 170;
            model.OutputLabel1.Content = "Sygnalizacja dźwiękowa";
            model.OutputLabel1.FontSize = 14;
            model.OutputLabel1.BorderThickness = new System.Windows.Thickness(0);
            // The 30-high caption starts 5 units above the 20-high box (100 against 105), so both
            // are centred on 115. It also starts 30 units to the right of the box.
            model.OutputLabel1.Margin = new System.Windows.Thickness(490, 100, 0, 0);
            model.OutputLabel1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.OutputLabel1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.OutputLabel1);


            // Second indicator, one row lower at 135. Its caption at 130 is centred on the same
            // 145.
            model.Sygnal2.Height = 20;
            model.Sygnal2.Width = 20;
            model.Sygnal2.BorderThickness = new System.Windows.Thickness(0);
            model.Sygnal2.Background = brushdiodaBuzzerOff;
            model.Sygnal2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Sygnal2.Margin = new System.Windows.Thickness(460, 135, 0, 0);
            model.Sygnal2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.Sygnal2.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            model.Sygnal2.IsReadOnly = true;
            model.Contener.Children.Add(model.Sygnal2);


            model.OutputLabel3.Height = 30;
            model.OutputLabel3.Width = 170;
            model.OutputLabel3.Content = "Błąd czujnika";
            model.OutputLabel3.FontSize = 14;
            model.OutputLabel3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.OutputLabel3.Margin = new System.Windows.Thickness(490, 130, 0, 0);
            model.OutputLabel3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.OutputLabel3);


            //Label include working icon
            model.Working.Height = 36;
            model.Working.Width = 5;
            model.Working.BorderThickness = new System.Windows.Thickness(0);
            model.Working.Background = Brushes.LightGray;
            model.Working.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.LightGray);
            model.Working.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Working.Margin = new System.Windows.Thickness(0, 0, 0, 0);
            model.Working.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.Working.Foreground = new SolidColorBrush(System.Windows.Media.Colors.LightGray);
            model.Working.IsReadOnly = true;
            model.Contener.Children.Add(model.Working);

            //dodawanie obiektu nastawa do obiektu glownego i ustawienie jej wartosci parametryzujacych
            model.Etykieta.Height = 30;
            model.Etykieta.Width = 80;
            model.Etykieta.Margin = new System.Windows.Thickness(355, 35, 0, 0);
            model.Etykieta.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Etykieta.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.Etykieta.Content = "Nastawa:";
            model.Etykieta.FontSize = 14;
            model.Contener.Children.Add(model.Etykieta);
            //dodawanie obiektu txt do obiektu glownego i ustawienie jej wartosci parametryzujacych
            
            model.txt_Nastawa.Name = "txt_" + model.getSlaveIdParam() + "_Nastawa";
            model.txt_Nastawa.Height = 33;
            model.txt_Nastawa.Width = 136;
            // When this flag is 1, the stored setpoint is divided by 10 and written back before
            // display; for example, 250 becomes 25. Because the result replaces the stored value,
            // each further call divides again.
            if (model.getSepEnabParam() == 1)
            {
                model.setTempSetVal(model.getTempSetVal() / 10);
            }
            model.txt_Nastawa.Text = model.getTempSetVal().ToString();
            
            // Both handlers run in the order added. If ValidationTextBox marks the input event
            // handled, WPF skips downloadFromTxtBox for that input.
            model.txt_Nastawa.PreviewTextInput += ValidationTextBox;
            model.txt_Nastawa.PreviewTextInput += downloadFromTxtBox;
            model.txt_Nastawa.Tag = new Model[] { model };
            model.txt_Nastawa.FontSize = 14;
            model.txt_Nastawa.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            model.txt_Nastawa.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            model.txt_Nastawa.BorderBrush = new SolidColorBrush(ColorBorder);
            // The box spans 393 to 529 horizontally, and the minus and plus buttons sit at its two
            // ends.
            model.txt_Nastawa.Margin = new System.Windows.Thickness(393, 60, 100, 50);
            model.setTxt_Nastawa(model.txt_Nastawa);
            model.txt_Nastawa.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            model.txt_Nastawa.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.txt_Nastawa.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            model.Contener.Children.Add(model.txt_Nastawa);
            //dodawanie obiektu plus do obiektu glownego i ustawienie jej wartosci parametryzujacych
            model.btnPlus.Name = "btn_" + model.getSlaveIdParam() + "_Plus";
            model.btnPlus.Height = 33;
            model.btnPlus.Width = 34;
            model.btnPlus.Background = myBrushPlus;
            model.btnPlus.BorderThickness = new System.Windows.Thickness(0);
            // Each call adds another Click subscription here as well.
            model.btnPlus.Click += zwiekszNast;
            model.btnPlus.Tag = new Model[] { model };
            // No horizontal alignment is set, so the fixed-width button is centred in a slot 1024
            // - 167 - 100 = 757 wide. It lands at 167 + (757 - 34) / 2 = 528.5, the right end of
            // the setpoint box.
            model.btnPlus.Margin = new System.Windows.Thickness(167, 60, 100, 70);
            model.btnPlus.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.btnPlus);

            //dodawanie obiektu minus do obiektu glownego i ustawienie jej wartosci parametryzujacych    
            model.btnMinus.Name = "btn_" + model.getSlaveIdParam() + "_Minus";
            model.btnMinus.Height = 33;
            model.btnMinus.Width = 34;
            model.btnMinus.Background = myBrushMinus;
            model.btnMinus.BorderThickness = new System.Windows.Thickness(0);
            model.btnMinus.Click += zmniejszNast;
            model.btnMinus.Tag = new Model[] { model };
            // Left alignment places minus at 360, overlapping the box's left edge at 393 only by
            // its last pixel.
            model.btnMinus.Margin = new System.Windows.Thickness(360, 60, 100, 10);
            model.btnMinus.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.btnMinus.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            
            model.Contener.Children.Add(model.btnMinus);

            // Online products are changed only through plus and minus, and the text box is locked.
            // Offline, the buttons are disabled and the setpoint can be typed instead.
            if (model.isOnLine)
            {
                model.btnPlus.IsEnabled = true;
                model.btnMinus.IsEnabled = true;
                model.txt_Nastawa.IsEnabled = false;

            }
            else
            {
                if(true != model.isOnLine)
                {
                    model.btnPlus.IsEnabled = false;
                    model.btnMinus.IsEnabled = false;
                    model.txt_Nastawa.IsEnabled = true;

                }
            }
            
            //dodawanie obiektu btnSzczeglgoly do obiektu glownego i ustawienie jej wartosci parametryzujacych


            //---
            model.btnSzczgoly.Name = "btn_" + model.getSlaveIdParam() + "_Szczegoly";
            model.btnSzczgoly.Height = 32;
            model.btnSzczgoly.Width = 87;
            model.btnSzczgoly.Background = rozmiarTopBxrushSz;

            model.btnSzczgoly.Content = "Szczegóły";
            model.btnSzczgoly.FontSize = 12;
            model.btnSzczgoly.BorderThickness = new System.Windows.Thickness(0);
            // Opens the details view for the product carried in Tag.
            model.btnSzczgoly.Click += detailsList;
            model.btnSzczgoly.Tag = new Model[] { model };
            model.btnSzczgoly.Margin = new System.Windows.Thickness(360, 208, 0, 10);
            model.btnSzczgoly.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.btnSzczgoly.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.btnSzczgoly);

            model.btnEdycja.Name = "btn_" + model.getSlaveIdParam() + "_EditParam";
            model.btnEdycja.Height = 34;
            model.btnEdycja.Width = 125;
            model.btnEdycja.FontSize = 12;
            // The hover handlers are attached alongside Click. Like Click, they are added again on
            // every call.
            model.btnEdycja.MouseEnter += button1_MouseEnter;
            model.btnEdycja.MouseLeave += button1_MouseLeave;
            model.btnEdycja.Background = myBrushSzczegoly;
            model.btnEdycja.BorderThickness = new System.Windows.Thickness(0);
            model.btnEdycja.Content = "Edytuj Produkt   ";
            // Right-aligned text with trailing spaces keeps the caption off the right edge of the
            // button picture.
            model.btnEdycja.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
            model.btnEdycja.Click += listEdit;
            model.btnEdycja.Tag = new Model[] { model };
            // Default Stretch centring puts this 125-wide button at 709 + (315 - 125) / 2 = 804.
            model.btnEdycja.Margin = new System.Windows.Thickness(709, 1, 0, 170);
            model.btnEdycja.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.btnEdycja);

 
               //dodawanie obiektu ListStatus - Status produktu do obiektu glownego i ustawienie jej wartosci parametryzujacych
                            
                model.StatusParam.Height = 30;
                model.StatusParam.Width = 180;
                // The status text is set to the offline wording on every build, whatever isOnLine
                // holds.
                model.StatusParam.Content = "Produkt Offline ";
                model.StatusParam.FontSize = 14;
                model.StatusParam.Background = new SolidColorBrush(StatusColor);
                model.StatusParam.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Violet);
                model.StatusParam.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                // Centre alignment inside a slot 1024 - 650 = 374 wide puts the 180-wide label at
                // 650 + (374 - 180) / 2 = 747. The two status rows below use the same left margin
                // and therefore the same position.
                model.StatusParam.Margin = new System.Windows.Thickness(650, 60, 0, 10);
                model.setStatusParam(model.StatusParam);
                model.StatusParam.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                model.StatusParam.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                model.Contener.Children.Add(model.StatusParam);

                // Centring the 5-wide strip in a slot 1024 - 470 = 554 wide puts it at 470 + 549 /
                // 2 = 744.5. It sits just at the left edge of the status label on the same row.
                model.ListStatus.Height = 30;
                model.ListStatus.Width = 5;
                model.ListStatus.Background = Brushes.SandyBrown;
                model.ListStatus.BorderThickness = new System.Windows.Thickness(0);
                model.ListStatus.IsReadOnly = true;
                model.ListStatus.Margin = new System.Windows.Thickness(470, 60, 0, 10);
                model.ListStatus.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                model.ListStatus.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                model.Contener.Children.Add(model.ListStatus);

                // The second status row at top 107 starts hidden and half-faded; only the first
                // row and its strip are shown after building.
                model.ListStatus_1.Height = 30;
                model.ListStatus_1.Width = 180;
                model.ListStatus_1.Content = "";
                model.ListStatus_1.FontSize = 14;
                model.ListStatus_1.Background = new SolidColorBrush(StatusColor);
                model.ListStatus_1.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Violet);
                model.ListStatus_1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                model.ListStatus_1.Margin = new System.Windows.Thickness(650, 107, 0, 10);
                model.ListStatus_1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                model.ListStatus_1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                model.ListStatus_1.Opacity = 0.6;
                model.ListStatus_1.Visibility = Visibility.Hidden;
                model.Contener.Children.Add(model.ListStatus_1);

                // The strip for the second row is hidden with it.
                model.ListStatus2.Height = 30;
                model.ListStatus2.Width = 5;
                model.ListStatus2.Background = Brushes.SandyBrown;
                model.ListStatus2.BorderThickness = new System.Windows.Thickness(0);
                model.ListStatus2.IsReadOnly = true;
                model.ListStatus2.Margin = new System.Windows.Thickness(470, 107, 0, 10);
                model.ListStatus2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                model.ListStatus2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                model.ListStatus2.Opacity = 0.6;
                model.ListStatus2.Visibility = Visibility.Hidden;
                model.Contener.Children.Add(model.ListStatus2);




                // The 120-wide time label is centred at 330 + (694 - 120) / 2 = 617 and ends at
                // 737. Its right-aligned text therefore sits just left of the row's strip.
                model.lblTimeStatus_1.Height = 30;
                model.lblTimeStatus_1.Width = 120;
                model.lblTimeStatus_1.Content = "" ;
                model.lblTimeStatus_1.BorderThickness = new System.Windows.Thickness(0);
                model.lblTimeStatus_1.Margin = new System.Windows.Thickness(330, 107, 0, 10);
                model.lblTimeStatus_1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                model.lblTimeStatus_1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                model.lblTimeStatus_1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
                model.Contener.Children.Add(model.lblTimeStatus_1);

                // The third status row at top 155 starts hidden, with a stronger fade of 0.3.
                model.ListStatus_2.Height = 30;
                model.ListStatus_2.Width = 180;
                model.ListStatus_2.Content = "" ;
                model.ListStatus_2.FontSize = 14;
                model.ListStatus_2.Background = new SolidColorBrush(StatusColor);
                model.ListStatus_2.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Violet);
                model.ListStatus_2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                model.ListStatus_2.Margin = new System.Windows.Thickness(650, 155, 0, 10);
                model.ListStatus_2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                model.ListStatus_2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                model.ListStatus_2.Opacity = 0.3;
                model.ListStatus_2.Visibility = Visibility.Hidden;
                model.Contener.Children.Add(model.ListStatus_2);

                model.ListStatus3.Height = 30;
                model.ListStatus3.Width = 5;
                model.ListStatus3.Background = Brushes.SandyBrown;
                model.ListStatus3.BorderThickness = new System.Windows.Thickness(0);
                model.ListStatus3.IsReadOnly = true;
                model.ListStatus3.Margin = new System.Windows.Thickness(470, 155, 0, 10);
                model.ListStatus3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                model.ListStatus3.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                model.ListStatus3.Opacity = 0.3;
                model.ListStatus3.Visibility = Visibility.Hidden;
                model.Contener.Children.Add(model.ListStatus3);




                // Time label for the third row, placed like the one above.
                model.lblTimeStatus_2.Height = 30;
                model.lblTimeStatus_2.Width = 120;
                model.lblTimeStatus_2.Content = "" ; 
                model.lblTimeStatus_2.BorderThickness = new System.Windows.Thickness(0);
                model.lblTimeStatus_2.Margin = new System.Windows.Thickness(330, 155, 0, 10);
                model.lblTimeStatus_2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                model.lblTimeStatus_2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                model.lblTimeStatus_2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right; 
                model.Contener.Children.Add(model.lblTimeStatus_2);
      
            
           
                model.PieChart.Height = 150;
                model.PieChart.Width = 130;
                model.PieChart.Margin = new System.Windows.Thickness(40, 60, 0, 0);
                model.PieChart.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                model.PieChart.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                model.PieChart.BorderBrush = Brushes.SkyBlue;
                // The chart takes a fraction, so the percentage is divided back by 100. A reading
                // of 5 in a 100-unit span fills 0.05 of the ring.
                model.PieChart.Value = (x / 100);
                model.PieChart.FgBrush = new SolidColorBrush(System.Windows.Media.Colors.Red);
                model.PieChart.FontBrush = new SolidColorBrush(System.Windows.Media.Colors.Blue);
                model.PieChart.BgBrush = new SolidColorBrush(ColorBorder);
                // Because model and produkt are the same object, the hole is painted with this
                // chart's own background.
                model.PieChart.HoleBrush = produkt.PieChart.Background;
                // The shared rotation is set to -90 here, and ChartSing reuses the same angle.
                rotation1.Angle = -90;
                model.PieChart.RenderTransform = rotation1;


                model.ChartSing.Height = 150;
                model.ChartSing.Width = 130;

                model.ChartSing.FgBrush = new SolidColorBrush(ColorSignedChart);
                model.ChartSing.FontBrush = new SolidColorBrush(ColorSignedChart);
                model.ChartSing.BgBrush = new SolidColorBrush(ColorBorder);
                model.ChartSing.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                model.ChartSing.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                model.ChartSing.HoleBrush = produkt.PieChart.Background;
                model.ChartSing.Margin = new System.Windows.Thickness(-64, 7, 0, 0);
                // ChartSing is pulled left by its negative margin and given its own render origin.
                // This lines it up with PieChart once it is mirrored and rotated.
                model.ChartSing.RenderTransformOrigin = new System.Windows.Point(0.6, -0.2);
                                rotation1.Angle = -90;
                // TransformGroup applies its children in order, so the chart is first flipped
                // horizontally and then turned by the shared rotation. This makes its arc run the
                // opposite way to PieChart's.
                scale.ScaleX = -1;
                scale.ScaleY = 1;
                group.Children.Add(scale);
                group.Children.Add(rotation1);
                model.ChartSing.RenderTransform = group;
                // Both charts always get the same fraction; only their visibility differs.
                model.ChartSing.Value = (x / 100);

                // A reading of exactly zero counts as non-negative and shows the normal chart.
                if (model.getTempValue_1() >= 0)
                {
                    model.PieChart.Visibility = Visibility.Visible;
                    model.ChartSing.Visibility = Visibility.Hidden;
                    
                }
                else if (model.getTempValue_1() < 0)
                {
                    model.ChartSing.Visibility = Visibility.Visible;
                    model.PieChart.Visibility = Visibility.Hidden;
                    
                }
                // Called once both charts have their values and visibility set and the ring
                // fraction is known, but before they are added to the container.
                setPieChartList(model);
                // Both charts are always added, and only the visibility set above decides which
                // one shows. The ellipse and label added afterwards are drawn over them.
                model.Contener.Children.Add(model.PieChart);
                model.Contener.Children.Add(model.ChartSing);
            

            //dodawanie obiektu EllipseImg - tlo wskazania temperatury do obiektu glownego i ustawienie jej wartosci parametryzujacych
            model.EllipseImg.Height = 100;
            model.EllipseImg.Width = 100;
            model.EllipseImg.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.EllipseImg.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            SolidColorBrush ellipseColorFill = new SolidColorBrush();
            ellipseColorFill.Color = System.Windows.Media.Colors.White;
            SolidColorBrush ellipseColorStroke = new SolidColorBrush();
            ellipseColorStroke.Color = System.Windows.Media.Colors.Black;
            model.EllipseImg.StrokeThickness = 0;
            model.EllipseImg.Stroke = ellipseColorStroke;
            model.EllipseImg.Fill = ellipseColorFill;
            model.EllipseImg.Margin = new System.Windows.Thickness(115, 110, 0, 0);
            model.Contener.Children.Add(model.EllipseImg);

            //dodawanie obiektu TempLabel - wskazanie temperatury do obiektu glownego i ustawienie jej wartosci parametryzujacych
            model.TempLabel.Height = 50;
            model.TempLabel.Width = 80;
            // Shows the dash placeholder rather than the reading computed at the top.
            model.TempLabel.Content = temperature;
            model.TempLabel.FontSize = 22;
            model.TempLabel.Foreground = new SolidColorBrush(ColorTempValue);
            model.TempLabel.Background = new SolidColorBrush(System.Windows.Media.Colors.White);
            model.TempLabel.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Violet);
            model.TempLabel.Margin = new System.Windows.Thickness(125, 130, 0, 0);
            model.TempLabel.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.TempLabel.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.TempLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;

            model.Contener.Children.Add(model.TempLabel);

            }

    }

}
