/*
 * Builds one product's 1024×250 panel and appends it to the shared WrapGrid. The panel holds a
 * header with the name and move buttons, a setpoint editor, signal lamps, status rows and a ring
 * chart of the current temperature. ViewStyle2 first loads image resources into brushes, then
 * derives the chart fill from the reading and the limits. It then clears the product's container
 * and configures the product's own control instances, adding each one to the container. Every
 * interactive control carries the product in its Tag and is wired to a handler of this class. The
 * sign of the reading picks between a normal chart and a mirrored chart.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Program01.Produkt
{
    partial class Controler : Repository
    {

        /// <summary>
        /// Mutates the controls of the passed produkt in place rather than creating new ones, and
        /// uses marginTop only as the panel's top margin inside WrapGrid.
        /// </summary>
        public void ViewStyle2(Model produkt, int marginTop)
        {
            // This text is what TempLabel shows once the panel is built; the measured temperature
            // is not formatted into the label by this method.
            var temp = "   -  ";
            float tempVal;
            //OBSLUGA GRAFIK produktu

            var btnPlusImage = new Uri("images/btnPlusLista.png", UriKind.Relative);
            // Each image goes through the same chain: a relative Uri, a resource stream from the
            // application's resources, a decoded BitmapFrame, and an ImageBrush used later as a
            // control background.
            var resPlusBitmap = Application.GetResourceStream(btnPlusImage);
            var img_btnPlus = BitmapFrame.Create(resPlusBitmap.Stream);
            var imbrushBtnPlus = new ImageBrush();
            imbrushBtnPlus.ImageSource = img_btnPlus;


            var btnMinusImage = new Uri("images/btnMinusLista.png", UriKind.Relative);
            var resMinusBitmap = Application.GetResourceStream(btnMinusImage);
            var Img_btnMinus = BitmapFrame.Create(resMinusBitmap.Stream);
            var imbrushBtnMinus = new ImageBrush();
            imbrushBtnMinus.ImageSource = Img_btnMinus;


            var btnEditImage = new Uri("images/List_top_btn_Edytuj.gif", UriKind.Relative);
            var resEditBitmap = Application.GetResourceStream(btnEditImage);
            var img_btnEdit = BitmapFrame.Create(resEditBitmap.Stream);
            var imbrushBtnEdit = new ImageBrush();
            imbrushBtnEdit.ImageSource = img_btnEdit;

            var btnUpImage = new Uri("images/List_top_btn_Up.png", UriKind.Relative);
            var resUpBitmap = Application.GetResourceStream(btnUpImage);
            var img_btnUp = BitmapFrame.Create(resUpBitmap.Stream);
            var imbrushBtnUp = new ImageBrush();
            imbrushBtnUp.ImageSource = img_btnUp;

            var btnDownImage = new Uri("images/List_top_btnDown.png", UriKind.Relative);
            var resDownBitmap = Application.GetResourceStream(btnDownImage);
            var img_btnDown = BitmapFrame.Create(resDownBitmap.Stream);
            var imbrushBtnDown = new ImageBrush();
            imbrushBtnDown.ImageSource = img_btnDown;

            var btnSzczegolyImage = new Uri("images/list_btn_Szczegoly.png", UriKind.Relative);
            var resSzczegolyBitmap = Application.GetResourceStream(btnSzczegolyImage);
            var img_btnSzczegoly = BitmapFrame.Create(resSzczegolyBitmap.Stream);
            var imbrushBtnSzczegoly = new ImageBrush();
            imbrushBtnSzczegoly.ImageSource = img_btnSzczegoly;

            var buzzerOffImage = new Uri("images/list_buzzer_diodaOff.png", UriKind.Relative);
            var resOffBitmap = Application.GetResourceStream(buzzerOffImage);
            var img_OffBitmap = BitmapFrame.Create(resOffBitmap.Stream);
            // The two lamp brushes are class fields, not locals, so every panel shares them and
            // each call replaces their image. Both lamps below start on the same Off instance, so
            // editing that brush itself would change every lamp using it. The On brush is not
            // assigned to any control in this method.
            brushdiodaBuzzerOff.ImageSource = img_OffBitmap;

            var buzzerOnImage = new Uri("images/list_buzzer_diodaOn.png", UriKind.Relative);
            var resOnBitmap = Application.GetResourceStream(buzzerOnImage);
            var img_OnBitmap = BitmapFrame.Create(resOnBitmap.Stream);
            brushdiodaBuzzerOn.ImageSource = img_OnBitmap;

            var bgImage = new Uri("images/TopList.png", UriKind.Relative);
            var resBitmap = Application.GetResourceStream(bgImage);
            var img_bg = BitmapFrame.Create(resBitmap.Stream);
            var imbrushbg = new ImageBrush();
            imbrushbg.ImageSource = img_bg;

            // Only magnitudes feed the chart fill: the reading and both limits pass through
            // Math.Abs, and the reading's sign is handled later by choosing which chart is
            // visible.
            tempVal = Math.Abs(produkt.getTempValue_1());
            int maxValue = Math.Abs(produkt.getMaxTemp());
            int minValue = Math.Abs(produkt.getMintemp());


            // The span is |min| + |max|, which equals the true range only when the minimum is at
            // or below zero and the maximum at or above zero. For example, limits -20 and 40 give
            // 60, while limits 10 and 40 give 50.
            int sumAllTemp = minValue + maxValue;


            // Percentage of the span, computed in float because tempVal is float. A reading of -12
            // with limits -20 and 40 gives 12 * 100 / 60 = 20. With both limits at zero the
            // division yields infinity or NaN instead of throwing.
            double od100 = tempVal * 100 / sumAllTemp;


            // skala and groupTrasform are used only by the mirrored chart ChartSing further down.
            var skala = new ScaleTransform();

            TransformGroup groupTrasform = new TransformGroup();
            // This rotation pivots around the point (90, 30). Its -30 angle is replaced with -90
            // before use. The same instance goes into both PieChart's transform and ChartSing's
            // group, so a later change to it turns both charts.
            var newObrot = new RotateTransform(-30, 90, 30);
                    





            model = new Model();
            // From here the field model refers to the caller's produkt, so every setting below
            // changes that object. After the call, model points at the last product built.
            model = produkt;

            // Clearing removes children left from an earlier build of this product before the
            // child controls are added again below.
            model.Contener.Children.Clear();
            model.Contener.Height = 250;
            model.Contener.Width = 1024;
            model.Contener.Background = new SolidColorBrush(Colors.White);
            // Only the top margin varies between calls; width and height are fixed, so every panel
            // is 1024 by 250.
            model.Contener.Margin = new Thickness(0, marginTop, 0, 0);
            model.Contener.ShowGridLines = true;
            model.Contener.VerticalAlignment = VerticalAlignment.Top;
            WrapGrid.Children.Add(model.Contener);

            // Control names embed the slave id, e.g. id 3 gives Grid_3_naglowek. WPF rejects a
            // Name that is not a valid identifier, so an id containing a character such as '-'
            // would make this assignment throw.
            model.TopContener.Name = "Grid_" + model.getSlaveIdParam() + "_naglowek";
            model.TopContener.Height = 36;
            model.TopContener.Width = 1024;
            model.TopContener.Background = imbrushbg;
            model.TopContener.Margin = new Thickness(0, 0, 0, 0);
            model.TopContener.VerticalAlignment = VerticalAlignment.Top;
            model.TopContener.ShowGridLines = true;
            model.Contener.Children.Add(model.TopContener);


            model.Nazwa.Name = "Label_" + model.getSlaveIdParam() + "_Nazwa";
            model.Nazwa.Height = 30;
            model.Nazwa.Width = 150;
            // Header text is "#", the slave id, a space and the product name, e.g. "#3 " followed
            // by the name.
            model.Nazwa.Content = "#" + model.getSlaveIdParam() + " " + model.getName();
            model.Nazwa.FontSize = 14;
            model.Nazwa.Margin = new Thickness(10, 0, 0, 0);
            model.Nazwa.VerticalAlignment = VerticalAlignment.Center;
            model.Nazwa.HorizontalAlignment = HorizontalAlignment.Left;
            model.TopContener.Children.Add(model.Nazwa);
          
            model.btnUp.Name = "btn_" + model.getSlaveIdParam() + "_Up";
            model.btnUp.Height = 36;
            model.btnUp.Width = 32;
            model.btnUp.Background = imbrushBtnUp;
            // Handlers are attached with +=, so passing the same Model here again adds one more
            // subscription per call and the handler then runs once per subscription.
            model.btnUp.Click += moveUp;
            model.btnUp.BorderThickness = new Thickness(0);
            // The Tag is a one-element Model array holding this product; it ties the button to its
            // product for any handler that reads the sender's Tag.
            model.btnUp.Tag = new[] { model };
            // setbtnUp hands this button to the product together with its slave id.
            model.setbtnUp(model.btnUp, model.getSlaveIdParam());
            // No HorizontalAlignment is set, so with WPF's default Stretch and a fixed Width the
            // button is centred in the width left after its margins; 864 is therefore not its x
            // position. The same holds for btnDown.
            model.btnUp.Margin = new Thickness(864, 0, 0, 170);
            model.btnUp.VerticalAlignment = VerticalAlignment.Top;
            model.Contener.Children.Add(model.btnUp);

            model.btnDown.Name = "btn_" + model.getSlaveIdParam() + "_Down";
            model.btnDown.Height = 36;
            model.btnDown.Width = 32;
            model.btnDown.Background = imbrushBtnDown;
            model.btnDown.BorderThickness = new Thickness(0);
            model.btnDown.Click += moveDown;
            model.btnDown.Tag = new[] { model };
            model.setbtnDown(model.btnDown, model.SlaveIdParam);
            model.btnDown.Margin = new Thickness(925, 0, 0, 170);
            model.btnDown.VerticalAlignment = VerticalAlignment.Top;
            model.Contener.Children.Add(model.btnDown);



            // Sygnal and Sygnal2 are read-only, borderless 20×20 text boxes used as lamps, with
            // their image background showing the state. Each lamp sits 5 px lower than its 30 px
            // label, so both centres land at 115 on the first row and at 145 on the second.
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
            // Text for the audible-signal lamp; OutputLabel3 below labels the sensor-error lamp.
            model.OutputLabel1.Content = "Sygnalizacja dźwiękowa";
            model.OutputLabel1.FontSize = 14;
            model.OutputLabel1.BorderThickness = new Thickness(0);
            model.OutputLabel1.Margin = new Thickness(390, 100, 0, 0);
            model.OutputLabel1.HorizontalAlignment = HorizontalAlignment.Left;
            model.OutputLabel1.VerticalAlignment = VerticalAlignment.Top;
            model.Contener.Children.Add(model.OutputLabel1);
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
            model.OutputLabel3.Content = "Błąd czujnika";
            model.OutputLabel3.FontSize = 14;
            model.OutputLabel3.HorizontalAlignment = HorizontalAlignment.Left;
            model.OutputLabel3.Margin = new Thickness(390, 130, 0, 0);
            model.OutputLabel3.VerticalAlignment = VerticalAlignment.Top;
            model.Contener.Children.Add(model.OutputLabel3);

          
            // Working is a 5 px wide, 36 px tall light-gray read-only strip at the left edge of
            // the header row.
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
            // The caption sits just above and to the left of the setpoint box at (393, 60).
            model.Etykieta.Margin = new Thickness(355, 35, 0, 0);
            model.Etykieta.VerticalAlignment = VerticalAlignment.Top;
            model.Etykieta.HorizontalAlignment = HorizontalAlignment.Left;
            model.Etykieta.Content = "Nastawa:";
            model.Etykieta.FontSize = 14;
            model.Contener.Children.Add(model.Etykieta);

            model.txt_Nastawa.Name = "txt_" + model.getSlaveIdParam() + "_Nastawa";
            model.txt_Nastawa.Height = 33;
            model.txt_Nastawa.Width = 136;
            //jesli mamy separator to w txt nie wyswietlamy separatora
            if (model.getSepEnabParam() == 1) model.setTempSetVal(model.getTempSetVal() / 10);
            // When the separator flag is 1, the stored setpoint is divided by ten and written back
            // into the product before display. A stored 235 becomes 23 with integer arithmetic or
            // 23.5 with floating point. Because the result is saved, each call on the same product
            // divides it by ten again.
            model.txt_Nastawa.Text = model.getTempSetVal().ToString();
            // Handlers run in subscription order, validation first. If ValidationTextBox marks the
            // input as handled, WPF skips downloadFromTxtBox for that input.
            model.txt_Nastawa.PreviewTextInput += ValidationTextBox;
            model.txt_Nastawa.PreviewTextInput += downloadFromTxtBox;
            model.txt_Nastawa.Tag = new[] { model };
            model.txt_Nastawa.FontSize = 14;
            model.txt_Nastawa.VerticalContentAlignment = VerticalAlignment.Center;
            model.txt_Nastawa.Foreground = new SolidColorBrush(Colors.Black);
            model.txt_Nastawa.BorderBrush = new SolidColorBrush(ColorBorder);
            model.txt_Nastawa.Margin = new Thickness(393, 60, 100, 50);
            // setTxt_Nastawa hands the text box to the product, so the product holds the same box
            // that is shown here.
            model.setTxt_Nastawa(model.txt_Nastawa);
            model.txt_Nastawa.HorizontalContentAlignment = HorizontalAlignment.Center;
            model.txt_Nastawa.VerticalAlignment = VerticalAlignment.Top;
            model.txt_Nastawa.HorizontalAlignment = HorizontalAlignment.Left;
            model.Contener.Children.Add(model.txt_Nastawa);
           
            model.btnPlus.Name = "btn_" + model.getSlaveIdParam() + "_Plus";
            model.btnPlus.Height = 33;
            model.btnPlus.Width = 34;
            model.btnPlus.Background = imbrushBtnPlus;
            model.btnPlus.BorderThickness = new Thickness(0);
            // Plus raises the setpoint through zwiekszNast and minus lowers it through
            // zmniejszNast, each finding the product through its Tag.
            model.btnPlus.Click += zwiekszNast;
            model.btnPlus.Tag = new[] { model };
            // btnPlus keeps the default Stretch alignment, so WPF centres it in the space left by
            // its margins, while btnMinus is Left-aligned and sits at x 360.
            model.btnPlus.Margin = new Thickness(167, 60, 100, 70);
            model.btnPlus.VerticalAlignment = VerticalAlignment.Top;
            model.Contener.Children.Add(model.btnPlus);

            model.btnMinus.Name = "btn_" + model.getSlaveIdParam() + "_Minus";
            model.btnMinus.Height = 33;
            model.btnMinus.Width = 34;
            model.btnMinus.Background = imbrushBtnMinus;
            model.btnMinus.BorderThickness = new Thickness(0);
            model.btnMinus.Click += zmniejszNast;
            model.btnMinus.Tag = new[] { model };
            model.btnMinus.Margin = new Thickness(360, 60, 100, 10);
            model.btnMinus.VerticalAlignment = VerticalAlignment.Top;
            model.btnMinus.HorizontalAlignment = HorizontalAlignment.Left;
            model.Contener.Children.Add(model.btnMinus);


            // Online, the setpoint can be changed only with the plus and minus buttons and the
            // text box is disabled. Offline it is the reverse: only typing is possible.
            if(model.isOnLine==true)
            {
                model.btnPlus.IsEnabled =true;
                model.btnMinus.IsEnabled = true;
                model.txt_Nastawa.IsEnabled = false;
            }
            else if (model.isOnLine == false)
            {
                model.btnPlus.IsEnabled = false;
                model.btnMinus.IsEnabled = false;
                model.txt_Nastawa.IsEnabled = true;
            }
            // The details button opens detailsList for this product; its label is drawn over the
            // Szczegoly image brush.
            model.btnSzczgoly.Name = "btn_" + model.getSlaveIdParam() + "_Szczegoly";
            model.btnSzczgoly.Height = 32;
            model.btnSzczgoly.Width = 87;
            model.btnSzczgoly.Background = imbrushBtnSzczegoly;
            model.btnSzczgoly.Content = "Szczegóły";
            model.btnSzczgoly.FontSize = 12;
           
            model.btnSzczgoly.BorderThickness = new Thickness(0);
            model.btnSzczgoly.Click += detailsList;
            model.btnSzczgoly.Tag = new[] { model };
            model.btnSzczgoly.Margin = new Thickness(660, 168, 0, 10);
            model.btnSzczgoly.HorizontalAlignment = HorizontalAlignment.Left;
            model.btnSzczgoly.VerticalAlignment = VerticalAlignment.Top;



            
            model.Contener.Children.Add(model.btnSzczgoly);

            Style buttonStyle = new Style();

            //set up a mouseenter event
            Trigger myMouseEnterTrigger = new Trigger();
            myMouseEnterTrigger.Property = UIElement.IsMouseOverProperty;
            myMouseEnterTrigger.Value = true;
            myMouseEnterTrigger.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Black));


            //Ustaw wyzwalanie focusa
            Trigger myFocusTrigger = new Trigger();
            myFocusTrigger.Property = UIElement.IsFocusedProperty;
            myFocusTrigger.Value = true;
            myFocusTrigger.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Black));


            Trigger myVisibleTrigger = new Trigger();
            myVisibleTrigger.Property = UIElement.IsVisibleProperty;
            myVisibleTrigger.SourceName = "border";
            myVisibleTrigger.Value = true;
            myVisibleTrigger.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Black));
            buttonStyle.Triggers.Add(myVisibleTrigger);
            // The edit button uses MouseEnter and MouseLeave handlers for hover feedback, and
            // listEdit on click.
            model.btnEdycja.Name = "btn_" + model.getSlaveIdParam() + "_EditParam";
            model.btnEdycja.Height = 34;
            model.btnEdycja.Width = 125;
            model.btnEdycja.FontSize = 12;
            model.btnEdycja.MouseEnter += button1_MouseEnter;
            model.btnEdycja.MouseLeave += button1_MouseLeave;
            model.btnEdycja.Background = imbrushBtnEdit;
            model.btnEdycja.BorderThickness = new Thickness(0);
            // The trailing spaces in the right-aligned content keep the text clear of the button's
            // right edge.
            model.btnEdycja.Content = "Edytuj Produkt   ";
            model.btnEdycja.HorizontalContentAlignment = HorizontalAlignment.Right;
            model.btnEdycja.Click += listEdit;
            model.btnEdycja.Tag = new[] { model };
            model.btnEdycja.Margin = new Thickness(709, 1, 0, 170);
            model.btnEdycja.VerticalAlignment = VerticalAlignment.Top;


            model.Contener.Children.Add(model.btnEdycja);


            model.StatusParam.Height = 30;
            model.StatusParam.Width = 180;
            // The status label starts as offline text whatever isOnLine holds. It is handed to the
            // product through setStatusParam, which lets its text be changed after the panel is
            // built.
            model.StatusParam.Content = "Produkt Offline ";
            model.StatusParam.FontSize = 14;
            model.StatusParam.Background = new SolidColorBrush(StatusColor);
            model.StatusParam.BorderBrush = new SolidColorBrush(Colors.Violet);
            model.StatusParam.HorizontalContentAlignment = HorizontalAlignment.Center;
            model.StatusParam.Margin = new Thickness(650, 60, 0, 10);
            model.setStatusParam(model.StatusParam);
            model.StatusParam.VerticalAlignment = VerticalAlignment.Top;
            model.StatusParam.HorizontalAlignment = HorizontalAlignment.Center;
            model.Contener.Children.Add(model.StatusParam);


            // The status area has three rows at top 60, 107 and 155, each with a 5 px SandyBrown
            // strip at left margin 470. The lower two rows add a 180 px label at 650 and a time
            // label at 330. All strips and row labels start Hidden, and the lower rows use opacity
            // 0.6 and 0.3.
            model.ListStatus.Height = 30;
            model.ListStatus.Width = 5;
            model.ListStatus.Background = Brushes.SandyBrown;
            model.ListStatus.BorderThickness = new Thickness(0);
            model.ListStatus.IsReadOnly = true;
            model.ListStatus.Margin = new Thickness(470, 60, 0, 10);
            model.ListStatus.VerticalAlignment = VerticalAlignment.Top;
            model.ListStatus.HorizontalAlignment = HorizontalAlignment.Center;
            model.ListStatus.Visibility = Visibility.Hidden;
            model.Contener.Children.Add(model.ListStatus);

            model.ListStatus_1.Height = 30;
            model.ListStatus_1.Width = 180;
            model.ListStatus_1.Content = "";
            model.ListStatus_1.FontSize = 14;
            model.ListStatus_1.Background = new SolidColorBrush(StatusColor);
            model.ListStatus_1.BorderBrush = new SolidColorBrush(Colors.Violet);
            model.ListStatus_1.HorizontalContentAlignment = HorizontalAlignment.Center;
            model.ListStatus_1.Margin = new Thickness(650, 107, 0, 10);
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

            // The time labels stay visible but empty, with right-aligned content so later text
            // lines up against the strip side.
            model.lblTimeStatus_1.Height = 30;
            model.lblTimeStatus_1.Width = 120;
            model.lblTimeStatus_1.Content = "";
            model.lblTimeStatus_1.BorderThickness = new Thickness(0);
            model.lblTimeStatus_1.Margin = new Thickness(330, 107, 0, 10);
            model.lblTimeStatus_1.VerticalAlignment = VerticalAlignment.Top;
            model.lblTimeStatus_1.HorizontalAlignment = HorizontalAlignment.Center;
            model.lblTimeStatus_1.HorizontalContentAlignment = HorizontalAlignment.Right;
            model.Contener.Children.Add(model.lblTimeStatus_1);

            model.ListStatus_2.Height = 30;
            model.ListStatus_2.Width = 180;
            model.ListStatus_2.Content = "";
            model.ListStatus_2.FontSize = 14;
            model.ListStatus_2.Background = new SolidColorBrush(StatusColor);
            model.ListStatus_2.BorderBrush = new SolidColorBrush(Colors.Violet);
            model.ListStatus_2.HorizontalContentAlignment = HorizontalAlignment.Center;
            model.ListStatus_2.Margin = new Thickness(650, 155, 0, 10);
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


            model.lblTimeStatus_2.Height = 30;
            model.lblTimeStatus_2.Width = 120;
            model.lblTimeStatus_2.Content = "";
            model.lblTimeStatus_2.BorderThickness = new Thickness(0);
            model.lblTimeStatus_2.Margin = new Thickness(330, 155, 0, 10);
            model.lblTimeStatus_2.VerticalAlignment = VerticalAlignment.Top;
            model.lblTimeStatus_2.HorizontalAlignment = HorizontalAlignment.Center;
            model.lblTimeStatus_2.HorizontalContentAlignment = HorizontalAlignment.Right;
            model.Contener.Children.Add(model.lblTimeStatus_2);


            model.PieChart.Height = 150;
            model.PieChart.Width = 130;
            model.PieChart.Margin = new Thickness(40, 25, 0, 0);
            model.PieChart.VerticalAlignment = VerticalAlignment.Center;
            model.PieChart.HorizontalAlignment = HorizontalAlignment.Left;
            model.PieChart.BorderBrush = Brushes.SkyBlue;
            // Value is the percentage turned into a fraction: 20 becomes 0.2.
            model.PieChart.Value = od100 / 100;
            model.PieChart.FgBrush = new SolidColorBrush(Colors.Red);
            model.PieChart.FontBrush = new SolidColorBrush(Colors.Blue);
            model.PieChart.BgBrush = new SolidColorBrush(ColorBorder);
            // produkt and model are the same object here, so the hole is painted with the chart's
            // own Background.
            model.PieChart.HoleBrush = produkt.PieChart.Background;
            newObrot.Angle = -90;
            // The chart is turned by -90 degrees about (90, 30) through the shared rotation
            // instance.
            model.PieChart.RenderTransform = newObrot;






            // ChartSing is the mirrored twin of PieChart that is shown for negative readings,
            // using the signed-chart colour.
            model.ChartSing.Height = 150;
            model.ChartSing.Width = 130;

            model.ChartSing.FgBrush = new SolidColorBrush(ColorSignedChart);
            model.ChartSing.FontBrush = new SolidColorBrush(ColorSignedChart);
            model.ChartSing.BgBrush = new SolidColorBrush(ColorBorder);
            model.ChartSing.VerticalAlignment = VerticalAlignment.Center;
            model.ChartSing.HorizontalAlignment = HorizontalAlignment.Left;
            model.ChartSing.HoleBrush = produkt.PieChart.Background;
            model.ChartSing.Margin = new Thickness(-64, -30, 0, 0);
            // The relative origin (0.6, -0.2) shifts where the mirrored and rotated group is
            // applied, so ChartSing lines up with PieChart despite the flip.
            model.ChartSing.RenderTransformOrigin = new Point(0.6, -0.2);


            


            newObrot.Angle = -90;
            // ScaleX -1 mirrors the chart horizontally. A TransformGroup applies its children in
            // order, so the chart is mirrored first and then rotated by -90. Swapping the two
            // would turn the mirrored chart the other way.
            skala.ScaleX =- 1;
            skala.ScaleY = 1;
            groupTrasform.Children.Add(skala);
            groupTrasform.Children.Add(newObrot);
            
         
            model.ChartSing.RenderTransform = groupTrasform;
            // Both charts get the same fraction, since it comes from the absolute reading.
            model.ChartSing.Value = od100 / 100;

            // The sign of the raw reading picks the chart, and zero counts as positive. A reading
            // of -12 shows ChartSing at 0.2 while PieChart stays hidden.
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
            // setPieChartList receives the product after both chart values and visibilities are
            // set and before the charts join the container.
            setPieChartList(model);
            // Both charts are always added. Only Visibility decides which one shows, and a Hidden
            // chart still takes layout space.
            model.Contener.Children.Add(model.PieChart);
            model.Contener.Children.Add(model.ChartSing);




            //Kolo za temp
            model.EllipseImg.Height = 100;
            // A white 100×100 circle sits behind the temperature label. It is added after both
            // charts, and with no ZIndex set a Grid draws later children on top, so it covers
            // whatever part of the charts it overlaps.
            model.EllipseImg.Width = 100;
            model.EllipseImg.HorizontalAlignment = HorizontalAlignment.Left;
            model.EllipseImg.VerticalAlignment = VerticalAlignment.Top;
            var mySolidColorBrush = new SolidColorBrush();
            mySolidColorBrush.Color = Colors.White;
            var mySolid2ColorBrush = new SolidColorBrush();
            mySolid2ColorBrush.Color = Colors.Black;
            // With StrokeThickness 0 the black stroke is never drawn, so only the white fill
            // shows.
            model.EllipseImg.StrokeThickness = 0;
            model.EllipseImg.Stroke = mySolid2ColorBrush;
            model.EllipseImg.Fill = mySolidColorBrush;
            model.EllipseImg.Margin = new Thickness(115, 75, 0, 0);
            model.Contener.Children.Add(model.EllipseImg);



            model.TempLabel.Height = 50;
            model.TempLabel.Width = 80;
            // TempLabel is added last, so it draws above the white circle.
            model.TempLabel.Content = temp;
            model.TempLabel.FontSize = 22;
            model.TempLabel.Foreground = new SolidColorBrush(ColorTempValue);
            model.TempLabel.Background = new SolidColorBrush(Colors.White);
            model.TempLabel.BorderBrush = new SolidColorBrush(Colors.Violet);
            model.TempLabel.Margin = new Thickness(125, 105, 0, 0);
            model.TempLabel.HorizontalAlignment = HorizontalAlignment.Left;
            model.TempLabel.VerticalAlignment = VerticalAlignment.Top;
            model.TempLabel.HorizontalContentAlignment = HorizontalAlignment.Center;
            model.Contener.Children.Add(model.TempLabel);

        }

    }
}
