/*
 * Builds one device row of a WPF list view from a Model. It first loads picture files from the
 * application's resources into image brushes. It then sizes, styles and positions the model's own
 * controls and nests them in the model's 1024×210 container grid, which goes into the shared
 * Repository.WrapGrid. Each control is placed by fixed margin offsets rather than grid rows. Every
 * button and the setpoint box carry the model in their Tag. The online flag decides whether the
 * plus/minus buttons or the text box can be used, and the sign of the first temperature value
 * decides which of two pie charts is visible.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

namespace Program01.Produkt
{
    partial class Controler : Repository
    {
        /// <summary>
        /// Lays out the row for produkt, pushed down by marginTop pixels; for example, a marginTop
        /// of 220 starts the row 220 pixels below the top of its slot. The model's controls are not
        /// created here: every control field it touches must already exist on produkt. Every image
        /// listed below must be packaged as a resource. The View objects from setStyle must supply
        /// four margin values. After the call, the controller's model field refers to produkt.
        /// </summary>
        public void ViewStyle1(Model produkt, int marginTop)
        {
            // Placeholder text for the temperature label at the end of the method; the spaces
            // around the dash pad it inside the centred label.
            String objectName = "   -  ";
            float tempscale;

            // Every image block repeats the same steps. The relative URI is resolved against the
            // application's resources, decoded into a BitmapFrame and wrapped in an ImageBrush,
            // which later becomes a control's background.
            Uri btn_plus_Image = new Uri("images/btnPlusLista.png", UriKind.Relative);
            StreamResourceInfo btn_plus_ImageStreamInfo = Application.GetResourceStream(btn_plus_Image);
            BitmapFrame btn_plus_ImageDecoder = BitmapFrame.Create(btn_plus_ImageStreamInfo.Stream);
            ImageBrush btn_plus_ImageimgBrush = new ImageBrush();
            btn_plus_ImageimgBrush.ImageSource = btn_plus_ImageDecoder;

            Uri btn_minus_Image = new Uri("images/btnMinusLista.png", UriKind.Relative);
            StreamResourceInfo btn_minus_ImageStreamInfo = Application.GetResourceStream(btn_minus_Image);
            BitmapFrame btn_minus_ImageDecoder = BitmapFrame.Create(btn_minus_ImageStreamInfo.Stream);
            ImageBrush btn_minus_ImageimgBrush = new ImageBrush();
            btn_minus_ImageimgBrush.ImageSource = btn_minus_ImageDecoder;

            Uri btnEdit_gif = new Uri("images/List_top_btn_Edytuj.gif", UriKind.Relative);
            StreamResourceInfo btnEdit_gifStreamInfo = Application.GetResourceStream(btnEdit_gif);
            BitmapFrame btnEdit_gifDecoder = BitmapFrame.Create(btnEdit_gifStreamInfo.Stream);
            ImageBrush imageBtnEdit_gifDecoder = new ImageBrush();
            imageBtnEdit_gifDecoder.ImageSource = btnEdit_gifDecoder;

            Uri btnUp = new Uri("images/List_top_btn_Up.png", UriKind.Relative);
            StreamResourceInfo btnUpStreamInfo = Application.GetResourceStream(btnUp);
            BitmapFrame btnUpDecoder = BitmapFrame.Create(btnUpStreamInfo.Stream);
            ImageBrush btnUpimgBrush = new ImageBrush();
            btnUpimgBrush.ImageSource = btnUpDecoder;

            Uri btnDown = new Uri("images/List_top_btnDown.png", UriKind.Relative);
            StreamResourceInfo btnDownStreamInfo = Application.GetResourceStream(btnDown);
            BitmapFrame btnDownDecoder = BitmapFrame.Create(btnDownStreamInfo.Stream);
            ImageBrush btnDownimgBrush = new ImageBrush();
            btnDownimgBrush.ImageSource = btnDownDecoder;

            Uri btnSzczegoly = new Uri("images/list_btn_Szczegoly.png", UriKind.Relative);
            StreamResourceInfo btnSzczegolyStreamInfo = Application.GetResourceStream(btnSzczegoly);
            BitmapFrame btnSzczegolyDecoder = BitmapFrame.Create(btnSzczegolyStreamInfo.Stream);
            ImageBrush btnSzczegolyimgBrush = new ImageBrush();
            btnSzczegolyimgBrush.ImageSource = btnSzczegolyDecoder;

            // The two indicator brushes are fields, not locals, so each call replaces their image
            // source and every control holding them shares the change. Only the off brush is
            // applied in this method.
            Uri diodaBuzzerOff = new Uri("images/list_buzzer_diodaOff.png", UriKind.Relative);
            StreamResourceInfo diodaBuzzerOffStreamInfo = Application.GetResourceStream(diodaBuzzerOff);
            BitmapFrame diodaBuzzerOffDecoder = BitmapFrame.Create(diodaBuzzerOffStreamInfo.Stream);
            brushdiodaBuzzerOff.ImageSource = diodaBuzzerOffDecoder;

            Uri diodaBuzzerOn = new Uri("images/list_buzzer_diodaOn.png", UriKind.Relative);
            StreamResourceInfo diodaBuzzerOnStreamInfo = Application.GetResourceStream(diodaBuzzerOn);
            BitmapFrame diodaBuzzerOnDecoder = BitmapFrame.Create(diodaBuzzerOnStreamInfo.Stream);
            brushdiodaBuzzerOn.ImageSource = diodaBuzzerOnDecoder;

            Uri Image = new Uri("images/TopList.png", UriKind.Relative);
            StreamResourceInfo ImageStreamInfo = Application.GetResourceStream(Image);
            BitmapFrame ImageDecoder = BitmapFrame.Create(ImageStreamInfo.Stream);
            ImageBrush brushTopList = new ImageBrush();
            brushTopList.ImageSource = ImageDecoder;

            //Tempscale Calcualte:
            tempscale = Math.Abs(produkt.getTempValue_1());

            Int32 tempmax, tempmin, tempminmax;
            double tempval;
            tempmax = Math.Abs(produkt.getMaxTemp());
            tempmin = Math.Abs(produkt.getMintemp());
            tempminmax = tempmin + tempmax;
            tempval = ((tempscale * 100) / (tempminmax));

            // The rotation starts at −30° around the point (90, 30), but its angle is set to −90
            // before use. The same instance is then given to both charts, so changing it turns
            // both.
            ScaleTransform transformS = new ScaleTransform();
            TransformGroup group = new TransformGroup();
            RotateTransform rotate = new RotateTransform(-30, 90, 30);

            //General contener:
            model = new Model();
            // model is a controller field, and this makes it the caller's produkt, so every
            // setting below changes produkt's own controls. It also makes produkt.PieChart and
            // model.PieChart the same object.
            model = produkt;
            // Empties the row grid so that the children added below are the only ones in it.
            model.Contener.Children.Clear();
            model.Contener.Height = 210;
            model.Contener.Width = 1024;
            model.Contener.Background = new SolidColorBrush(Colors.White);
            model.Contener.Margin = new Thickness(0, marginTop, 0, 0);
            // No rows or columns are defined here, so all children share one cell. Each is
            // positioned by margin and alignment: with Left/Top alignment, Margin.Left and
            // Margin.Top act as x and y.
            model.Contener.ShowGridLines = true;
            model.Contener.VerticalAlignment = VerticalAlignment.Top;
            // The row is added to the shared list host; its place among the other rows comes from
            // the top margin set above.
            Repository.WrapGrid.Children.Add(model.Contener);

            //Top contener
            model.TopContener.Name = "Grid_" + model.getSlaveIdParam() + "_naglowek";
            model.TopContener.Height = 36;
            model.TopContener.Width = 1024;
            model.TopContener.Background = brushTopList;
            model.TopContener.Margin = new Thickness(0, 0, 0, 0);
            model.TopContener.VerticalAlignment = VerticalAlignment.Top;
            model.TopContener.ShowGridLines = true;
            model.Contener.Children.Add(model.TopContener);


            model.Nazwa.Name = "Label_" + model.getSlaveIdParam() + "_Nazwa";
            model.Nazwa.Height = 30;
            model.Nazwa.Width = 150;
            // Header caption, e.g. slave id 3 and name "Pump" give "#3 Pump".
            model.Nazwa.Content = "#" + model.getSlaveIdParam() + " " + model.getName();
            model.Nazwa.FontSize = 14;
            model.Nazwa.Margin = new Thickness(10, 0, 0, 0);
            model.Nazwa.VerticalAlignment = VerticalAlignment.Center;
            model.Nazwa.HorizontalAlignment = HorizontalAlignment.Left;
            model.TopContener.Children.Add(model.Nazwa);

            //btnUp:
            model.btnUp.Name = "btn_" + model.getSlaveIdParam() + "_Up";
            model.btnUp.Height = 36;
            model.btnUp.Width = 32;

            model.btnUp.Background = btnUpimgBrush;
            model.btnUp.Click += new RoutedEventHandler(moveUp);
            model.btnUp.BorderThickness = new Thickness(0);
            // The Tag holds this row's model in a one-element Model array, the same shape used for
            // every button and the setpoint box below.
            model.btnUp.Tag = new Model[] { model };
            model.setbtnUp(model.btnUp, model.getSlaveIdParam());
            // With Width 32 and the default Stretch alignment, the button is centred in the space
            // the margin leaves: 1024−864 = 160, (160−32)/2 = 64, so its left edge is at 928. The
            // bottom margin of 170 leaves 210−170 = 40 pixels, enough for the 36-pixel height.
            model.btnUp.Margin = new Thickness(864, 0, 0, 170);
            model.btnUp.VerticalAlignment = VerticalAlignment.Top;
            model.btnUp.Style = btn_styl;
            model.Contener.Children.Add(model.btnUp);

            //btnDown:
            model.btnDown.Name = "btn_" + model.getSlaveIdParam() + "_Down";
            model.btnDown.Height = 36;
            model.btnDown.Width = 32;
            model.btnDown.Background = btnDownimgBrush;
            model.btnDown.BorderThickness = new Thickness(0);
            model.btnDown.Click += new RoutedEventHandler(moveDown);
            model.btnDown.Tag = new Model[] { model };
            model.setbtnDown(model.btnDown, model.SlaveIdParam);
            // Same centring as Up: 1024−925 = 99, (99−32)/2 = 33.5, so the left edge is at 958.5,
            // right after the Up button, which ends at 960.
            model.btnDown.Margin = new Thickness(925, 0, 0, 170);
            model.btnDown.VerticalAlignment = VerticalAlignment.Top;
            model.btnDown.Style = btn_styl;
            model.Contener.Children.Add(model.btnDown);

            //buzzerDiodaOff:
            model.Sygnal.Height = 20;
            model.Sygnal.Width = 20;
            model.Sygnal.BorderThickness = new Thickness(0);
            model.Sygnal.Background = brushdiodaBuzzerOff;
            model.Sygnal.VerticalAlignment = VerticalAlignment.Top;
            model.Sygnal.Margin = new Thickness(360, 105, 0, 0);
            model.Sygnal.HorizontalAlignment = HorizontalAlignment.Left;
            model.Sygnal.Foreground = new SolidColorBrush(Colors.Black);
            model.Sygnal.IsReadOnly = true;
            model.Contener.Children.Add(model.Sygnal);

            model.OutputLabel1.Height = 30;
            model.OutputLabel1.Width = 170;
            // Label texts come from gettranslate_desc by key, not from literals.
            model.OutputLabel1.Content = gettranslate_desc("list_buzzer");
            model.OutputLabel1.FontSize = 14;
            model.OutputLabel1.BorderThickness = new Thickness(0);
            model.OutputLabel1.Margin = new Thickness(390, 100, 0, 0);
            model.OutputLabel1.HorizontalAlignment = HorizontalAlignment.Left;
            model.OutputLabel1.VerticalAlignment = VerticalAlignment.Top;
            model.Contener.Children.Add(model.OutputLabel1);


            //sygnal2
            model.Sygnal2.Height = 20;
            model.Sygnal2.Width = 20;
            model.Sygnal2.BorderThickness = new Thickness(0);
            model.Sygnal2.Background = brushdiodaBuzzerOff;
            model.Sygnal2.VerticalAlignment = VerticalAlignment.Top;
            model.Sygnal2.Margin = new Thickness(360, 135, 0, 0);
            model.Sygnal2.HorizontalAlignment = HorizontalAlignment.Left;
            model.Sygnal2.Foreground = new SolidColorBrush(Colors.Black);
            model.Sygnal2.IsReadOnly = true;
            model.Contener.Children.Add(model.Sygnal2);

            model.OutputLabel3.Height = 30;
            model.OutputLabel3.Width = 170;
            model.OutputLabel3.Content = gettranslate_desc("list_sensor");
            model.OutputLabel3.FontSize = 14;
            model.OutputLabel3.HorizontalAlignment = HorizontalAlignment.Left;
            model.OutputLabel3.Margin = new Thickness(390, 130, 0, 0);
            model.OutputLabel3.VerticalAlignment = VerticalAlignment.Top;
            model.Contener.Children.Add(model.OutputLabel3);

            //uruchomienie:
            model.Working.Height = 36;
            model.Working.Width = 5;
            model.Working.BorderThickness = new Thickness(0);
            model.Working.Background = Brushes.LightGray;
            model.Working.BorderBrush = new SolidColorBrush(Colors.LightGray);
            model.Working.VerticalAlignment = VerticalAlignment.Top;
            model.Working.Margin = new Thickness(0, 0, 0, 0);
            model.Working.HorizontalAlignment = HorizontalAlignment.Left;
            model.Working.Foreground = new SolidColorBrush(Colors.LightGray);
            model.Working.IsReadOnly = true;
            model.Contener.Children.Add(model.Working);

            model.Etykieta.Height = 30;
            model.Etykieta.Width = 80;
            model.Etykieta.Margin = new Thickness(355, 35, 0, 0);
            model.Etykieta.VerticalAlignment = VerticalAlignment.Top;
            model.Etykieta.HorizontalAlignment = HorizontalAlignment.Left;
            model.Etykieta.Content = gettranslate_desc("list_lblNastawa");
            model.Etykieta.FontSize = 14;
            model.Contener.Children.Add(model.Etykieta);

            model.txt_Nastawa.Name = "txt_" + model.getSlaveIdParam() + "_Nastawa";
            model.txt_Nastawa.Height = 33;
            model.txt_Nastawa.Width = 136;
            // When the flag equals 1, the setpoint is divided by 10 and written back into the
            // model, not only into the displayed text. Later readers of getTempSetVal therefore
            // get the scaled value.
            if (model.getSepEnabParam() == 1)
            {
                model.setTempSetVal(model.getTempSetVal() / 10);
            }

            model.txt_Nastawa.Text = model.getTempSetVal().ToString();
            // Order matters here. These routed handlers run in subscription order, and a handler
            // added with += is skipped once an earlier one marks the event handled.
            model.txt_Nastawa.PreviewTextInput += ValidationTextBox;
            model.txt_Nastawa.PreviewTextInput += downloadFromTxtBox;
            model.txt_Nastawa.KeyUp += TextBox_KeyUp;
            model.txt_Nastawa.Tag = new Model[] { model };

            model.txt_Nastawa.FontSize = 14;
            model.txt_Nastawa.VerticalContentAlignment = VerticalAlignment.Center;
            model.txt_Nastawa.Foreground = new SolidColorBrush(Colors.Black);
            model.txt_Nastawa.BorderBrush = new SolidColorBrush(Repository.ColorBorder);
            // Left/Top alignment makes the box span x 393–529 and y 60–93; the right and bottom
            // margins do not move it.
            model.txt_Nastawa.Margin = new Thickness(393, 60, 100, 50);
            model.setTxt_Nastawa(model.txt_Nastawa);
            model.txt_Nastawa.HorizontalContentAlignment = HorizontalAlignment.Center;
            model.txt_Nastawa.VerticalAlignment = VerticalAlignment.Top;
            model.txt_Nastawa.HorizontalAlignment = HorizontalAlignment.Left;
            model.Contener.Children.Add(model.txt_Nastawa);


            //btn plus
            model.btnPlus.Name = "btn_" + model.getSlaveIdParam() + "_Plus";
            model.btnPlus.Height = 33;
            model.btnPlus.Width = 34;

            model.btnPlus.Background = btn_plus_ImageimgBrush;
            model.btnPlus.BorderThickness = new Thickness(0);
            model.btnPlus.Click += new RoutedEventHandler(zwiekszNast);
            model.btnPlus.Tag = new Model[] { model };
            // No HorizontalAlignment is set, so the button is centred in 1024−167−100 = 757
            // pixels: (757−34)/2 = 361.5 puts it at 528.5, flush with the text box's right edge.
            // Changing the right margin of 100 moves this button.
            model.btnPlus.Margin = new Thickness(167, 60, 100, 70);
            model.btnPlus.VerticalAlignment = VerticalAlignment.Top;
            model.btnPlus.Style = btn_styl_no_img;
            model.Contener.Children.Add(model.btnPlus);

            //btn minus
            model.btnMinus.Name = "btn_" + model.getSlaveIdParam() + "_Minus";
            model.btnMinus.Height = 33;
            model.btnMinus.Width = 34;

            model.btnMinus.Background = btn_minus_ImageimgBrush;
            model.btnMinus.BorderThickness = new Thickness(0);
            model.btnMinus.Click += new RoutedEventHandler(zmniejszNast);
            model.btnMinus.Tag = new Model[] { model };
            // Left-aligned at x 360–394, so the minus button sits on the text box's left edge and
            // mirrors the plus button.
            model.btnMinus.Margin = new Thickness(360, 60, 100, 10);
            model.btnMinus.VerticalAlignment = VerticalAlignment.Top;
            model.btnMinus.HorizontalAlignment = HorizontalAlignment.Left;
            model.btnMinus.Style = btn_styl_no_img;
            model.Contener.Children.Add(model.btnMinus);
            
            // USTAWIENIE TRYBU (ZDALNY/AUTO) -  offline / online

            if (model.isOnLine)
            {
                model.btnPlus.IsEnabled = true;
                model.btnMinus.IsEnabled = true;
                model.txt_Nastawa.IsEnabled = false;
            }
            else if (!model.isOnLine)
            {
                model.btnPlus.IsEnabled = false;
                model.btnMinus.IsEnabled = false;
                model.txt_Nastawa.IsEnabled = true;
            }

            
            // btnSzczegoly
            ESCO4.Produkt.View vSzczegoly = setStyle("list_btndetails");

            model.btnSzczgoly.Name = "btn_" + model.getSlaveIdParam() + "_Szczegoly";
            model.btnSzczgoly.Height = vSzczegoly.height;
            model.btnSzczgoly.Width = vSzczegoly.width;
            
            model.btnSzczgoly.Background = btnSzczegolyimgBrush;
            model.btnSzczgoly.Content = gettranslate_desc("list_btndetails");
            model.btnSzczgoly.FontSize = 12;
            model.btnSzczgoly.BorderThickness = new Thickness(0);
            model.btnSzczgoly.Click += new RoutedEventHandler(detailsList);
            model.btnSzczgoly.Tag = new Model[] { model };
            model.btnSzczgoly.Margin = new Thickness(vSzczegoly.margin[0], vSzczegoly.margin[1], vSzczegoly.margin[2], vSzczegoly.margin[3]);
            model.btnSzczgoly.HorizontalAlignment = HorizontalAlignment.Left;
            model.btnSzczgoly.VerticalAlignment = VerticalAlignment.Top;
            model.btnSzczgoly.Padding = new Thickness(vSzczegoly.padding, 0, 0, 0);
            model.btnSzczgoly.Style = btn_styl_no_img;
            model.Contener.Children.Add(model.btnSzczgoly);
            

            Style style1 = new Style();

            var mouseOverTrigger1 = new Trigger { Property = Button.IsMouseOverProperty, Value = true };
            mouseOverTrigger1.Setters.Add(new Setter(Control.BackgroundProperty, System.Windows.Media.Brushes.Black));

            var mouseOverTrigger2 = new Trigger { Property = Button.IsFocusedProperty, Value = true };
            mouseOverTrigger2.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Black));

            var mouseOverTrigger3 = new Trigger { Property = Border.IsVisibleProperty, Value = true, SourceName = "border" };
            mouseOverTrigger3.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Black));

            style1.Triggers.Add(mouseOverTrigger3);


            //btnEdit
            ESCO4.Produkt.View vbtnEdit = setStyle("list_btnEdit");

            model.btnEdycja.Style = Repository.btn_styl;
            model.btnEdycja.Name = "btn_" + model.getSlaveIdParam() + "_EditParam";
            model.btnEdycja.Height = vbtnEdit.height;
            model.btnEdycja.Width = vbtnEdit.width;
            model.btnEdycja.FontSize = 12;
            
            model.btnEdycja.Background = imageBtnEdit_gifDecoder;
            model.btnEdycja.BorderThickness = new Thickness(0);
            model.btnEdycja.Content = gettranslate_desc("list_btnEdit");
            model.btnEdycja.HorizontalContentAlignment = HorizontalAlignment.Right;
            model.btnEdycja.Click += new RoutedEventHandler(listEdit);
            model.btnEdycja.Tag = new Model[] { model };
            model.btnEdycja.Margin = new Thickness(vbtnEdit.margin[0], vbtnEdit.margin[1], vbtnEdit.margin[2], vbtnEdit.margin[3]);
            model.btnEdycja.VerticalAlignment = VerticalAlignment.Top;
            model.btnEdycja.Padding = new Thickness(vbtnEdit.padding, 0, 40, 0);
            model.Contener.Children.Add(model.btnEdycja);
            
            //status
            model.StatusParam.Height = 30;
            model.StatusParam.Width = 200;
            model.StatusParam.Content = gettranslate_desc("list_statusParam");
            model.StatusParam.FontSize = 14;
            model.StatusParam.Background = new SolidColorBrush(Repository.StatusColor);
            model.StatusParam.BorderBrush = new SolidColorBrush(Colors.Violet);
            model.StatusParam.HorizontalContentAlignment = HorizontalAlignment.Center;
            model.StatusParam.Margin = new Thickness(670, 60, 0, 10);
            model.setStatusParam(model.StatusParam);
            model.StatusParam.VerticalAlignment = VerticalAlignment.Top;
            model.StatusParam.HorizontalAlignment = HorizontalAlignment.Center;
            model.Contener.Children.Add(model.StatusParam);

            // A 5-pixel marker centred in 1024−470 = 554 pixels: (554−5)/2 = 274.5 puts it at x
            // 744.5–749.5, on the status label's left edge.
            model.ListStatus.Height = 30;
            model.ListStatus.Width = 5;
            model.ListStatus.Background = Brushes.SandyBrown;
            model.ListStatus.BorderThickness = new Thickness(0);
            model.ListStatus.IsReadOnly = true;
            model.ListStatus.Margin = new Thickness(470, 60, 0, 10);
            model.ListStatus.VerticalAlignment = VerticalAlignment.Top;
            model.ListStatus.HorizontalAlignment = HorizontalAlignment.Center;
            model.Contener.Children.Add(model.ListStatus);


            // Two more status rows repeat the label-and-marker pair at tops 107 and 155, with
            // opacity falling from 1 to 0.6 and then 0.3. All of their parts start hidden, so
            // after this method only the first status row shows.
            model.ListStatus_1.Height = 30;
            model.ListStatus_1.Width = 200;
            model.ListStatus_1.Content = "";
            model.ListStatus_1.FontSize = 14;
            model.ListStatus_1.Background = new SolidColorBrush(Repository.StatusColor);
            model.ListStatus_1.BorderBrush = new SolidColorBrush(Colors.Violet);
            model.ListStatus_1.HorizontalContentAlignment = HorizontalAlignment.Center;
            model.ListStatus_1.Margin = new Thickness(670, 107, 0, 10);
            model.ListStatus_1.VerticalAlignment = VerticalAlignment.Top;
            model.ListStatus_1.HorizontalAlignment = HorizontalAlignment.Center;
            model.ListStatus_1.Opacity = 0.6;
            model.ListStatus_1.Visibility = Visibility.Hidden;
            model.Contener.Children.Add(model.ListStatus_1);

            model.ListStatus2.Height = 30;
            model.ListStatus2.Width = 5;
            model.ListStatus2.Background = Brushes.SandyBrown;
            model.ListStatus2.BorderThickness = new Thickness(0);
            model.ListStatus2.IsReadOnly = true;
            model.ListStatus2.Margin = new Thickness(470, 107, 0, 10);
            model.ListStatus2.VerticalAlignment = VerticalAlignment.Top;
            model.ListStatus2.HorizontalAlignment = HorizontalAlignment.Center;
            model.ListStatus2.Opacity = 0.6;
            model.ListStatus2.Visibility = Visibility.Hidden;
            model.Contener.Children.Add(model.ListStatus2);


            // Centred in 1024−330 = 694 pixels: (694−120)/2 = 287 gives x 617–737. Its
            // right-aligned text ends just before the marker at 744.5.
            model.lblTimeStatus_1.Height = 30;
            model.lblTimeStatus_1.Width = 120;
            model.lblTimeStatus_1.Content = "";
            model.lblTimeStatus_1.BorderThickness = new Thickness(0);
            model.lblTimeStatus_1.Margin = new Thickness(330, 107, 0, 10);
            model.lblTimeStatus_1.VerticalAlignment = VerticalAlignment.Top;
            model.lblTimeStatus_1.HorizontalAlignment = HorizontalAlignment.Center;
            model.lblTimeStatus_1.HorizontalContentAlignment = HorizontalAlignment.Right;
            model.lblTimeStatus_1.Visibility = Visibility.Hidden;
            model.Contener.Children.Add(model.lblTimeStatus_1);


            // Third status row, 48 pixels below the second and fainter at 0.3 opacity; it also
            // starts hidden and empty.
            model.ListStatus_2.Height = 30;
            model.ListStatus_2.Width = 200;
            model.ListStatus_2.Content = "";
            model.ListStatus_2.FontSize = 14;
            model.ListStatus_2.Background = new SolidColorBrush(Repository.StatusColor);
            model.ListStatus_2.BorderBrush = new SolidColorBrush(Colors.Violet);
            model.ListStatus_2.HorizontalContentAlignment = HorizontalAlignment.Center;
            model.ListStatus_2.Margin = new Thickness(670, 155, 0, 10);
            model.ListStatus_2.VerticalAlignment = VerticalAlignment.Top;
            model.ListStatus_2.HorizontalAlignment = HorizontalAlignment.Center;
            model.ListStatus_2.Opacity = 0.3;
            model.ListStatus_2.Visibility = Visibility.Hidden;
            model.Contener.Children.Add(model.ListStatus_2);


            model.ListStatus3.Height = 30;
            model.ListStatus3.Width = 5;
            model.ListStatus3.Background = Brushes.SandyBrown;
            model.ListStatus3.BorderThickness = new Thickness(0);
            model.ListStatus3.IsReadOnly = true;
            model.ListStatus3.Margin = new Thickness(470, 155, 0, 10);
            model.ListStatus3.VerticalAlignment = VerticalAlignment.Top;
            model.ListStatus3.HorizontalAlignment = HorizontalAlignment.Center;
            model.ListStatus3.Opacity = 0.3;
            model.ListStatus3.Visibility = Visibility.Hidden;
            model.Contener.Children.Add(model.ListStatus3);


            // Time label for the third row, at the same x as the second row's time label, 617–737
            // by the same centring.
            model.lblTimeStatus_2.Height = 30;
            model.lblTimeStatus_2.Width = 120;
            model.lblTimeStatus_2.Content = "";
            model.lblTimeStatus_2.BorderThickness = new Thickness(0);
            model.lblTimeStatus_2.Margin = new Thickness(330, 155, 0, 10);
            model.lblTimeStatus_2.VerticalAlignment = VerticalAlignment.Top;
            model.lblTimeStatus_2.HorizontalAlignment = HorizontalAlignment.Center;
            model.lblTimeStatus_2.HorizontalContentAlignment = HorizontalAlignment.Right;
            model.lblTimeStatus_2.Visibility = Visibility.Hidden;
            model.Contener.Children.Add(model.lblTimeStatus_2);

            //pieChart do wartości dodatnich
            model.PieChart.Height = 150;
            model.PieChart.Width = 130;
            model.PieChart.Margin = new Thickness(40, 60, 0, 0);
            model.PieChart.VerticalAlignment = VerticalAlignment.Center;
            model.PieChart.HorizontalAlignment = HorizontalAlignment.Left;
            model.PieChart.BorderBrush = System.Windows.Media.Brushes.SkyBlue;

            // FgBrush, FontBrush, BgBrush and HoleBrush are properties of the chart control
            // itself, not standard WPF brushes; the background colour matches the setpoint box's
            // border colour.
            model.PieChart.FgBrush = new SolidColorBrush(Colors.Red);
            model.PieChart.FontBrush = new SolidColorBrush(Colors.Blue);
            model.PieChart.BgBrush = new SolidColorBrush(Repository.ColorBorder);

            // Because model and produkt are the same object, the hole is painted with this chart's
            // own background.
            model.PieChart.HoleBrush = produkt.PieChart.Background;
            // Rotated −90° using the shared rotation, so the chart's start point turns a quarter
            // turn counter-clockwise.
            rotate.Angle = -90;
            model.PieChart.RenderTransform = rotate;

            //PieChart 'do wartości ujemnych'
            model.ChartSing.Height = 150;
            model.ChartSing.Width = 130;
            model.ChartSing.FgBrush = new SolidColorBrush(Repository.ColorSignedChart);
            model.ChartSing.FontBrush = new SolidColorBrush(Repository.ColorSignedChart);
            model.ChartSing.BgBrush = new SolidColorBrush(Repository.ColorBorder);
            model.ChartSing.VerticalAlignment = VerticalAlignment.Center;
            model.ChartSing.HorizontalAlignment = HorizontalAlignment.Left;
            model.ChartSing.HoleBrush = produkt.PieChart.Background;
            model.ChartSing.Margin = new Thickness(-64, 7, 0, 0);
            model.ChartSing.RenderTransformOrigin = new Point(0.6, -0.2);
            rotate.Angle = -90;
            // The group applies the horizontal flip first and then the shared −90° rotation, so
            // this chart runs in the opposite direction to the first one. Swapping the order of
            // the two children changes the result.
            transformS.ScaleX = -1;
            transformS.ScaleY = 1;
            group.Children.Add(transformS);
            group.Children.Add(rotate);
            model.ChartSing.RenderTransform = group;

            // The sign selects the chart, and zero counts as positive. For example, −4.5 shows the
            // mirrored chart and hides the first one, while 0 shows the first chart.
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

            // setPieChartList receives the model after the chart visibility is chosen and before
            // both charts are added to the row; both stay in the row, and only their visibility
            // differs.
            setPieChartList(model);
            model.Contener.Children.Add(model.PieChart);
            model.Contener.Children.Add(model.ChartSing);

            //temp
            model.EllipseImg.Height = 100;
            model.EllipseImg.Width = 100;

            model.EllipseImg.HorizontalAlignment = HorizontalAlignment.Left;
            model.EllipseImg.VerticalAlignment = VerticalAlignment.Top;

            //Define the Ellipse shape and attach the Brush objects.
            SolidColorBrush mySolidColorBrush = new SolidColorBrush();
            mySolidColorBrush.Color = Colors.White;
            SolidColorBrush mySolidColorBrush1 = new SolidColorBrush();
            mySolidColorBrush1.Color = Colors.Black;

            model.EllipseImg.StrokeThickness = 0;
            model.EllipseImg.Stroke = mySolidColorBrush1;
            model.EllipseImg.Fill = mySolidColorBrush;

            model.EllipseImg.Margin = new Thickness(115, 75, 0, 0);
            model.Contener.Children.Add(model.EllipseImg);

            // The 80×50 temperature label at (125, 100) spans x 125–205 and y 100–150, inside the
            // disc's box; its white background blends with the disc.
            model.TempLabel.Height = 50;
            model.TempLabel.Width = 80;
            // Shows the padded dash from objectName.
            model.TempLabel.Content = objectName;
            model.TempLabel.FontSize = 22;
            model.TempLabel.Foreground = new SolidColorBrush(Repository.ColorTempValue);
            model.TempLabel.Background = new SolidColorBrush(Colors.White);
            model.TempLabel.BorderBrush = new SolidColorBrush(Colors.Violet);
            model.TempLabel.Margin = new Thickness(125, 100, 0, 0);
            model.TempLabel.HorizontalAlignment = HorizontalAlignment.Left;
            model.TempLabel.VerticalAlignment = VerticalAlignment.Top;
            model.TempLabel.HorizontalContentAlignment = HorizontalAlignment.Center;
            model.Contener.Children.Add(model.TempLabel);
        }
    }
}
