/*
 * Builds the complete panel for one product inside the Controler partial class. It is a 1024×280
 * grid appended to WrapGrid, holding a header bar with the product name, move up/down and edit
 * buttons, a setpoint text box with plus/minus buttons, two buzzer indicators with labels, status
 * labels, a pair of circular gauges and a current-temperature label. Every control is an existing
 * member of the passed model; ViewStyle4 only sizes, positions, styles and wires them, and hands
 * several back to the model through its set methods. The product travels with each interactive
 * control as a one-element Model array in Tag, so the event handlers can reach it from the sender.
 * setTimeOut separately hooks powtorz to the timer's Tick and starts the timer.
 */
using System;
using System.Windows.Media;

using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Windows.Resources;

namespace Program01.Produkt
{
    partial class Controler:Repository
    {

        //konstruoje wszystkie lementy UI dla danego produktu

        public void ViewStyle4(Model produkt, int marginTop)
        {
            // stringRepeat is the placeholder text first shown in TempLabel; tempValue holds the
            // absolute current reading that drives the gauge fill.
            string stringRepeat = "   -  ";
            float tempValue;
            #region brush

            // Each block opens an image from the application's resources by relative URI, decodes
            // it with BitmapFrame.Create and wraps it in an ImageBrush. The local brushes are
            // created anew on every call, so each product panel gets its own brush instances.
            Uri resourceUri = new Uri("images/btnPlusLista.png", UriKind.Relative);
            StreamResourceInfo streamInfo1 = Application.GetResourceStream(resourceUri);
            BitmapFrame temp1 = BitmapFrame.Create(streamInfo1.Stream);
            ImageBrush brush1 = new ImageBrush();
            brush1.ImageSource = temp1;

            resourceUri = new Uri("images/btnMinusLista.png", UriKind.Relative);
            streamInfo1 = Application.GetResourceStream(resourceUri);
            temp1 = BitmapFrame.Create(streamInfo1.Stream);
            ImageBrush brush2 = new ImageBrush();
            brush2.ImageSource = temp1;

            resourceUri = new Uri("images/List_top_btn_Edytuj.gif", UriKind.Relative);   //btn_Edycja
            streamInfo1 = Application.GetResourceStream(resourceUri);
            temp1 = BitmapFrame.Create(streamInfo1.Stream);
            ImageBrush brush_btn_Edycja = new ImageBrush();
            brush_btn_Edycja.ImageSource = temp1;

            resourceUri = new Uri("images/List_top_btn_Up.png", UriKind.Relative);   //btn_Up
            streamInfo1 = Application.GetResourceStream(resourceUri);
            temp1 = BitmapFrame.Create(streamInfo1.Stream);
            ImageBrush brush_btnUp = new ImageBrush();
            brush_btnUp.ImageSource = temp1;

            resourceUri = new Uri("images/List_top_btnDown.png", UriKind.Relative);   //btn_Down
            streamInfo1 = Application.GetResourceStream(resourceUri);
            temp1 = BitmapFrame.Create(streamInfo1.Stream);
            ImageBrush brush_btnDown = new ImageBrush();
            brush_btnDown.ImageSource = temp1;

            resourceUri = new Uri("images/list_btn_Szczegoly.png", UriKind.Relative);   //btn_Szczegoly
            streamInfo1 = Application.GetResourceStream(resourceUri);
            temp1 = BitmapFrame.Create(streamInfo1.Stream);
            ImageBrush brush_btnSzczgoly = new ImageBrush();
            brush_btnSzczgoly.ImageSource = temp1;

            // Unlike the local brushes, brushdiodaBuzzerOff and brushdiodaBuzzerOn are class
            // fields. Their ImageSource is replaced on each call, and the same two brush objects
            // serve the buzzer indicators of every product built here, so assigning either one to
            // an indicator's Background shows the matching image.
            resourceUri = new Uri("images/list_buzzer_diodaOff.png", UriKind.Relative);   //brush_btnBuzzerOff
            streamInfo1 = Application.GetResourceStream(resourceUri);
            temp1 = BitmapFrame.Create(streamInfo1.Stream);
            brushdiodaBuzzerOff.ImageSource = temp1;

            resourceUri = new Uri("images/list_buzzer_diodaOn.png", UriKind.Relative);  //brush_btnBuzzerOn
            streamInfo1 = Application.GetResourceStream(resourceUri);
            temp1 = BitmapFrame.Create(streamInfo1.Stream);
            brushdiodaBuzzerOn.ImageSource = temp1;

            resourceUri = new Uri("images/TopList.png", UriKind.Relative);   //TopListProgbtn
            streamInfo1 = Application.GetResourceStream(resourceUri);
            temp1 = BitmapFrame.Create(streamInfo1.Stream);
            ImageBrush brush_TopBarList = new ImageBrush();
            brush_TopBarList.ImageSource = temp1;
            #endregion

            // Gauge fill is the reading as a percentage of the span between the two limits, all
            // taken as absolute values, so a negative minimum widens the span. Example: min -20
            // and max 80 give range 20+80=100, and a reading of 25 gives ileFill 25*100/100=25,
            // later stored as Value 0.25; a reading of -10 is taken as 10 and gives 0.1. The
            // division is done in float because tempValue is float, so when both limits are 0 the
            // result is infinity or NaN rather than an exception.
            tempValue = Math.Abs(produkt.getTempValue_1());
            int max = Math.Abs(produkt.getMaxTemp());
            int min = Math.Abs(produkt.getMintemp());
            int range = min + max;
            double ileFill = (tempValue * 100) / range;

            #region Matma
            // The rotation is created at -30 degrees about (90,30), but its Angle is set to -90
            // before either gauge uses it. The same RotateTransform object ends up applied to both
            // PieChart and ChartSing.
            ScaleTransform _tr_Scale = new ScaleTransform();
            TransformGroup _tr_Group = new TransformGroup();
            System.Windows.Media.RotateTransform _tr_Rotation = new RotateTransform(-(360 / 12), 90, 30);
            #endregion

            // model is a class field, not a local, so after these lines it refers to the passed
            // product until the next call; the freshly created Model is replaced at once.
            model = new Model();
            model = produkt;

            // Clearing first means a rebuilt panel does not stack a second set of children in
            // Contener.
            model.Contener.Children.Clear();

            // Contener is a Grid and every child below is placed with left/top margins and Top
            // vertical alignment, so the Thickness values work as coordinates inside the 1024×280
            // area. marginTop shifts the whole panel down inside WrapGrid.
            model.Contener.Height = 280;
            model.Contener.Width = 1024;
            model.Contener.Background = new SolidColorBrush(Colors.Gold);
            model.Contener.Margin = new Thickness(0, marginTop, 0, 0);
            model.Contener.ShowGridLines = true;
            model.Contener.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            WrapGrid.Children.Add(model.Contener);

            #region TopContener
            // Control names embed the slave id so each product's controls get distinct names, e.g.
            // Grid_5_naglowek for slave id 5.
            model.TopContener.Name = "Grid_" + model.getSlaveIdParam() + "_naglowek";
            model.TopContener.Height = 36;
            model.TopContener.Width = 1024;
            model.TopContener.Background = brush_TopBarList;
            model.TopContener.Margin = new Thickness(0, 0, 0, 0);
            model.TopContener.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.TopContener.ShowGridLines = true;
            model.Contener.Children.Add(model.TopContener);
            #endregion

            #region nazwa
            model.Nazwa.Name = "Label_" + model.getSlaveIdParam() + "_Nazwa";
            model.Nazwa.Height = 30;
            model.Nazwa.Width = 150;
            // Header text is "#", the slave id, a space and the product name, e.g. "#5 Name" for
            // id 5.
            model.Nazwa.Content = "#" + model.getSlaveIdParam() + " " + model.getName();
            model.Nazwa.FontSize = 14;
            model.Nazwa.Margin = new Thickness(10, 0, 0, 0);
            model.Nazwa.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            model.Nazwa.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.TopContener.Children.Add(model.Nazwa);

            #endregion

            #region btnUp
            model.btnUp.Name = "btn_" + model.getSlaveIdParam() + "_Up";
            model.btnUp.Height = 36;
            model.btnUp.Width = 32;
            model.btnUp.Background = brush_btnUp;

            // The Tag carries the product as a one-element Model array; the same pattern is used
            // for every button and for the setpoint box, so any of their handlers can get the
            // product back from the sender.
            model.btnUp.Click += this.moveUp;
            model.btnUp.BorderThickness = new Thickness(0);
            model.btnUp.Tag = new Model[] { model };
            // setbtnUp and setbtnDown hand the buttons to the model along with the slave id. The
            // first reads it through getSlaveIdParam() and the second through the SlaveIdParam
            // member.
            model.setbtnUp(model.btnUp, model.getSlaveIdParam());
            // Up and Down sit at left offsets 864 and 925 within the top 36 pixels, on top of the
            // header strip.
            model.btnUp.Margin = new Thickness(864, 0, 0, 170);
            model.btnUp.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.btnUp);
            #endregion

            #region btnDown
            model.btnDown.Name = "btn_" + model.getSlaveIdParam() + "_Down";
            model.btnDown.Height = 36;
            model.btnDown.Width = 32;
            model.btnDown.Background = brush_btnDown;

            model.btnDown.BorderThickness = new Thickness(0);
            model.btnDown.Click += this.moveDown;
            model.btnDown.Tag = new Model[] { model };
            model.setbtnDown(model.btnDown, model.SlaveIdParam);
            model.btnDown.Margin = new Thickness(925, 0, 0, 170);
            model.btnDown.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.btnDown);
            #endregion

            #region Buzzer1
            // Both buzzer indicators are read-only 20×20 controls whose image is their Background.
            // They start with the off image, at top offsets 105 and 135, each with its label 30
            // pixels to the right.
            model.Sygnal.Height = 20;
            model.Sygnal.Width = 20;
            model.Sygnal.BorderThickness = new Thickness(0);
            model.Sygnal.Background = brushdiodaBuzzerOff;
            model.Sygnal.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Sygnal.Margin = new Thickness(460, 105, 0, 0);
            model.Sygnal.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.Sygnal.Foreground = new SolidColorBrush(Colors.Black);
            model.Sygnal.IsReadOnly = true;
            model.Contener.Children.Add(model.Sygnal);
            #endregion

            #region Buzzer1 Label

            model.OutputLabel1.Height = 30;
            model.OutputLabel1.Width = 170;
            // Letters outside ASCII, here and in the details button, are inserted as UTF-16 code
            // values cast to char.
            model.OutputLabel1.Content = "Sygnalizacja d" + (char)378 + "wi" + (char)281 + "kowa";
            model.OutputLabel1.FontSize = 14;
            model.OutputLabel1.BorderThickness = new Thickness(0);
            model.OutputLabel1.Margin = new Thickness(490, 100, 0, 0);
            model.OutputLabel1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.OutputLabel1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.OutputLabel1);
            #endregion

            #region Buzzer2
            model.Sygnal2.Height = 20;
            model.Sygnal2.Width = 20;
            model.Sygnal2.BorderThickness = new Thickness(0);
            model.Sygnal2.Background = brushdiodaBuzzerOff;
            model.Sygnal2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Sygnal2.Margin = new Thickness(460, 135, 0, 0);
            model.Sygnal2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.Sygnal2.Foreground = new SolidColorBrush(Colors.Black);
            model.Sygnal2.IsReadOnly = true;
            model.Contener.Children.Add(model.Sygnal2);
            #endregion

            #region Buzzer2 Label

            model.OutputLabel3.Height = 30;
            model.OutputLabel3.Width = 170;
            model.OutputLabel3.Content = "B" + (char)322 + (char)261 + "d czujnika";
            model.OutputLabel3.FontSize = 14;
            model.OutputLabel3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.OutputLabel3.Margin = new Thickness(490, 130, 0, 0);
            model.OutputLabel3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.OutputLabel3);
            #endregion

            #region Status Parametru
            // Working is a 5-pixel light gray read-only strip at the panel's top-left corner, as
            // tall as the 36-pixel header.
            model.Working.Height = 36;
            model.Working.Width = 5;
            model.Working.BorderThickness = new Thickness(0);
            model.Working.Background = Brushes.LightGray;
            model.Working.BorderBrush = new SolidColorBrush(Colors.LightGray);
            model.Working.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Working.Margin = new Thickness(0, 0, 0, 0);
            model.Working.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.Working.Foreground = new SolidColorBrush(Colors.LightGray);
            model.Working.IsReadOnly = true;
            model.Contener.Children.Add(model.Working);
            #endregion

            #region Nastawa labely
            model.Etykieta.Height = 30;
            model.Etykieta.Width = 80;
            model.Etykieta.Margin = new Thickness(355, 35, 0, 0);
            model.Etykieta.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Etykieta.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.Etykieta.Content = "Nastawa:";
            model.Etykieta.FontSize = 14;
            model.Contener.Children.Add(model.Etykieta);

            #endregion

            #region txt_Nastawa

            model.txt_Nastawa.Name = "txt_" + model.getSlaveIdParam() + "_Nastawa";
            model.txt_Nastawa.Height = 33;
            model.txt_Nastawa.Width = 136;

            // When getSepEnabParam() returns 1, the stored setpoint is divided by 10 and written
            // back into the model before display, e.g. 235 becomes 23.5. The model keeps the
            // divided value, so a later call with the same flag divides it again.
            if (model.getSepEnabParam() == 1)
            {
                model.setTempSetVal(model.getTempSetVal() / 10.0F);
            }
            model.txt_Nastawa.Text = (model.getTempSetVal()).ToString();

            // Both handlers run for each text input in subscription order: ValidationTextBox
            // first, then downloadFromTxtBox.
            model.txt_Nastawa.PreviewTextInput += new TextCompositionEventHandler(ValidationTextBox);
            model.txt_Nastawa.PreviewTextInput += new TextCompositionEventHandler(downloadFromTxtBox);

            model.txt_Nastawa.Tag = new Model[] { model };
            model.txt_Nastawa.FontSize = 14;
            model.txt_Nastawa.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            model.txt_Nastawa.Foreground = new SolidColorBrush(Colors.Black);
            model.txt_Nastawa.BorderBrush = new SolidColorBrush(ColorBorder);
            model.txt_Nastawa.Margin = new Thickness(393, 60, 100, 50);
            // setTxt_Nastawa hands the configured box to the model after its Tag and handlers are
            // in place.
            model.setTxt_Nastawa(model.txt_Nastawa);
            model.txt_Nastawa.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            model.txt_Nastawa.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.txt_Nastawa.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.Contener.Children.Add(model.txt_Nastawa);
            #endregion

            #region btnPlus
            model.btnPlus.Name = "btn_" + model.getSlaveIdParam() + "_Plus";
            model.btnPlus.Height = 33;
            model.btnPlus.Width = 34;
            model.btnPlus.Background = brush1;

            model.btnPlus.BorderThickness = new Thickness(0);
            // zwiekszNast and zmniejszNast handle the plus and minus clicks; each button carries
            // the product in Tag like the others.
            model.btnPlus.Click += zwiekszNast;
            model.btnPlus.Tag = new Model[] { model };

            // Unlike Minus, Plus sets no HorizontalAlignment, so its horizontal position comes
            // from its left and right margins combined with the alignment it already has.
            model.btnPlus.Margin = new Thickness(167, 60, 100, 70);
            model.btnPlus.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.btnPlus);
            #endregion

            #region btnMinus
            model.btnMinus.Name = "btn_" + model.getSlaveIdParam() + "_Minus";
            model.btnMinus.Height = 33;
            model.btnMinus.Width = 34;
            model.btnMinus.Background = brush2;
            model.btnMinus.BorderThickness = new Thickness(0);
            model.btnMinus.Click += zmniejszNast;
            model.btnMinus.Tag = new Model[] { model };

            model.btnMinus.Margin = new Thickness(360, 60, 100, 10);
            model.btnMinus.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.btnMinus.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.Contener.Children.Add(model.btnMinus);
            // Online products get working plus/minus buttons and a disabled text box; offline ones
            // get the reverse, so the setpoint can be typed only while the product is offline.
            if (model.isOnLine == true)
            {
                model.btnPlus.IsEnabled = true;
                model.btnMinus.IsEnabled = true;
                model.txt_Nastawa.IsEnabled = false;
            }
            else if (model.isOnLine == false)
            {
                model.btnPlus.IsEnabled = false;
                model.btnMinus.IsEnabled = false;
                model.txt_Nastawa.IsEnabled = true;
            }
            #endregion btnMinus

            #region btnSzczegoly
            // The details button text ends in two letters built from char codes, and detailsList
            // handles its click.
            model.btnSzczgoly.Name = "btn_" + model.getSlaveIdParam() + "_Szczegoly";
            model.btnSzczgoly.Height = 32;
            model.btnSzczgoly.Width = 87;
            model.btnSzczgoly.Background = brush_btnSzczgoly;
            model.btnSzczgoly.Content = "Szczeg" + (char)243 + "" + (char)322 + "y";
            model.btnSzczgoly.FontSize = 12;

            model.btnSzczgoly.BorderThickness = new Thickness(0);
            model.btnSzczgoly.Click += detailsList;
            model.btnSzczgoly.Tag = new Model[] { model };

            model.btnSzczgoly.Margin = new Thickness(360, 168, 0, 10);
            model.btnSzczgoly.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            model.btnSzczgoly.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.btnSzczgoly);
            #endregion button Szczegoly

            #region btnEdycja
            model.btnEdycja.Name = "btn_" + model.getSlaveIdParam() + "_EditParam";
            model.btnEdycja.Height = 34;
            model.btnEdycja.Width = 125;
            model.btnEdycja.FontSize = 12;
            // Only the edit button gets MouseEnter/MouseLeave handlers. Its text is right-aligned,
            // and the trailing spaces keep it away from the right edge.
            model.btnEdycja.MouseEnter += button1_MouseEnter;
            model.btnEdycja.MouseLeave += button1_MouseLeave;
            model.btnEdycja.Background = brush_btn_Edycja;

            model.btnEdycja.BorderThickness = new Thickness(0);
            model.btnEdycja.Content = "Edytuj Produkt   ";
            model.btnEdycja.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
            model.btnEdycja.Click += this.listEdit;
            model.btnEdycja.Tag = new Model[] { model };

            model.btnEdycja.Margin = new Thickness(709, 1, 0, 170);
            model.btnEdycja.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.Contener.Children.Add(model.btnEdycja);
            #endregion

            #region Status Parametru
            // StatusParam starts with the text "Produkt Offline " and is handed to the model
            // through setStatusParam.
            model.StatusParam.Height = 30;
            model.StatusParam.Width = 180;
            model.StatusParam.Content = @"Produkt Offline ";
            model.StatusParam.FontSize = 14;
            model.StatusParam.Background = new SolidColorBrush(StatusColor);
            model.StatusParam.BorderBrush = new SolidColorBrush(Colors.Violet);
            model.StatusParam.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            model.StatusParam.Margin = new Thickness(650, 60, 0, 10);
            model.setStatusParam(model.StatusParam);
            model.StatusParam.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.StatusParam.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            model.Contener.Children.Add(model.StatusParam);

            // Two more status rows follow the StatusParam row, at top offsets 107 and 155. Each
            // has a 180-wide label with a StatusColor background, a 5-wide SandyBrown strip at
            // left 470 and a right-aligned time label at left 330. The labels and strips start
            // hidden and the time labels start empty; the second row is fainter, with opacity 0.3
            // against 0.6.
            model.ListStatus.Height = 30;
            model.ListStatus.Width = 5;
            model.ListStatus.Background = System.Windows.Media.Brushes.SandyBrown;
            model.ListStatus.BorderThickness = new Thickness(0);
            model.ListStatus.IsReadOnly = true;
            model.ListStatus.Margin = new Thickness(470, 60, 0, 10);
            model.ListStatus.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.ListStatus.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            model.Contener.Children.Add(model.ListStatus);

            model.ListStatus_1.Height = 30;
            model.ListStatus_1.Width = 180;
            model.ListStatus_1.Content = "";
            model.ListStatus_1.FontSize = 14;
            model.ListStatus_1.Background = new SolidColorBrush(StatusColor);
            model.ListStatus_1.BorderBrush = new SolidColorBrush(Colors.Violet);
            model.ListStatus_1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            model.ListStatus_1.Margin = new Thickness(650, 107, 0, 10);
            model.ListStatus_1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.ListStatus_1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            model.ListStatus_1.Opacity = 0.6;
            model.ListStatus_1.Visibility = System.Windows.Visibility.Hidden;
            model.Contener.Children.Add(model.ListStatus_1);

            model.ListStatus2.Height = 30;
            model.ListStatus2.Width = 5;
            model.ListStatus2.Background = System.Windows.Media.Brushes.SandyBrown;
            model.ListStatus2.BorderThickness = new Thickness(0);
            model.ListStatus2.IsReadOnly = true;
            model.ListStatus2.Margin = new Thickness(470, 107, 0, 10);
            model.ListStatus2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.ListStatus2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            model.ListStatus2.Opacity = 0.6;
            model.ListStatus2.Visibility = System.Windows.Visibility.Hidden;
            model.Contener.Children.Add(model.ListStatus2);

            model.lblTimeStatus_1.Height = 30;
            model.lblTimeStatus_1.Width = 120;
            model.lblTimeStatus_1.Content = @"";
            model.lblTimeStatus_1.BorderThickness = new Thickness(0);
            model.lblTimeStatus_1.Margin = new Thickness(330, 107, 0, 10);
            model.lblTimeStatus_1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.lblTimeStatus_1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            model.lblTimeStatus_1.HorizontalContentAlignment = HorizontalAlignment.Right;
            model.Contener.Children.Add(model.lblTimeStatus_1);

            model.ListStatus_2.Height = 30;
            model.ListStatus_2.Width = 180;
            model.ListStatus_2.Content = "";
            model.ListStatus_2.FontSize = 14;
            model.ListStatus_2.Background = new SolidColorBrush(StatusColor);
            model.ListStatus_2.BorderBrush = new SolidColorBrush(Colors.Violet);
            model.ListStatus_2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            model.ListStatus_2.Margin = new Thickness(650, 155, 0, 10);
            model.ListStatus_2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.ListStatus_2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            model.ListStatus_2.Opacity = 0.3;
            model.ListStatus_2.Visibility = System.Windows.Visibility.Hidden;
            model.Contener.Children.Add(model.ListStatus_2);

            model.ListStatus3.Height = 30;
            model.ListStatus3.Width = 5;
            model.ListStatus3.Background = System.Windows.Media.Brushes.SandyBrown;
            model.ListStatus3.BorderThickness = new Thickness(0);
            model.ListStatus3.IsReadOnly = true;
            model.ListStatus3.Margin = new Thickness(470, 155, 0, 10);
            model.ListStatus3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.ListStatus3.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            model.ListStatus3.Opacity = 0.3;
            model.ListStatus3.Visibility = System.Windows.Visibility.Hidden;
            model.Contener.Children.Add(model.ListStatus3);

            model.lblTimeStatus_2.Height = 30;
            model.lblTimeStatus_2.Width = 120;
            model.lblTimeStatus_2.Content = "";
            model.lblTimeStatus_2.BorderThickness = new Thickness(0);
            model.lblTimeStatus_2.Margin = new Thickness(330, 155, 0, 10);
            model.lblTimeStatus_2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.lblTimeStatus_2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            model.lblTimeStatus_2.HorizontalContentAlignment = HorizontalAlignment.Right;
            model.Contener.Children.Add(model.lblTimeStatus_2);
            #endregion

            #region PieChart
            // PieChart shows non-negative readings. Its Value is the 0–1 fraction derived from
            // ileFill, and the shared transform turns it a quarter turn counterclockwise.
            model.PieChart.Height = 150;
            model.PieChart.Width = 130;
            model.PieChart.Margin = new Thickness(40, 60, 0, 0);
            model.PieChart.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            model.PieChart.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.PieChart.BorderBrush = System.Windows.Media.Brushes.SkyBlue;
            model.PieChart.Value = ileFill / 100;
            model.PieChart.FgBrush = new SolidColorBrush(Colors.Red);
            model.PieChart.FontBrush = new SolidColorBrush(Colors.Blue);
            model.PieChart.BgBrush = new SolidColorBrush(ColorBorder);
            // HoleBrush comes from produkt.PieChart.Background, which is the same control as
            // model.PieChart, so the hole matches the gauge's own background; ChartSing uses the
            // same brush.
            model.PieChart.HoleBrush = produkt.PieChart.Background;
            _tr_Rotation.Angle = -90;
            model.PieChart.RenderTransform = _tr_Rotation;


            // ChartSing shows negative readings with the same fraction. Its transform group first
            // mirrors it with ScaleX -1 and then applies the shared -90 degree rotation, so its
            // fill runs the opposite way from PieChart. The origin (0.6, -0.2) and the left margin
            // of -64 decide where the mirrored and rotated gauge lands.
            model.ChartSing.Height = 150;
            model.ChartSing.Width = 130;
            model.ChartSing.FgBrush = new SolidColorBrush(ColorSignedChart);
            model.ChartSing.FontBrush = new SolidColorBrush(ColorSignedChart);
            model.ChartSing.BgBrush = new SolidColorBrush(ColorBorder);
            model.ChartSing.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            model.ChartSing.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.ChartSing.HoleBrush = produkt.PieChart.Background;
            model.ChartSing.Margin = new Thickness(-64, 7, 0, 0);
            model.ChartSing.RenderTransformOrigin = new Point(0.6, -0.2);
            _tr_Rotation.Angle = -90;
            _tr_Scale.ScaleX = -1;
            _tr_Scale.ScaleY = 1;
            _tr_Group.Children.Add(_tr_Scale);
            _tr_Group.Children.Add(_tr_Rotation);
            model.ChartSing.RenderTransform = _tr_Group;

            model.ChartSing.Value = ileFill / 100;

            // A reading of 0 or above shows PieChart and a negative one shows ChartSing. Both
            // gauges are still added to Contener, so switching between them needs only a
            // Visibility change.
            if (model.getTempValue_1() >= 0)
            {
                model.PieChart.Visibility = System.Windows.Visibility.Visible;
                model.ChartSing.Visibility = System.Windows.Visibility.Hidden;
            }
            else if (model.getTempValue_1() < 0)
            {
                model.ChartSing.Visibility = System.Windows.Visibility.Visible;
                model.PieChart.Visibility = System.Windows.Visibility.Hidden;
            }
            // setPieChartList receives the model after the visible gauge is chosen and before the
            // gauges are added to Contener.
            setPieChartList(model);
            model.Contener.Children.Add(model.PieChart);
            model.Contener.Children.Add(model.ChartSing);
            #endregion

            #region EllipseImg
            // The white 100×100 ellipse has zero stroke thickness and sits at (115,107). It is
            // added before TempLabel at (125,130), so the label is drawn on top of it.
            model.EllipseImg.Height = 100;
            model.EllipseImg.Width = 100;
            model.EllipseImg.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.EllipseImg.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            SolidColorBrush fillBrush = new SolidColorBrush();
            fillBrush.Color = Colors.White;

            SolidColorBrush strokeBrush = new SolidColorBrush();
            strokeBrush.Color = Colors.Black;

            model.EllipseImg.StrokeThickness = 0;
            model.EllipseImg.Stroke = strokeBrush;
            model.EllipseImg.Fill = fillBrush;

            model.EllipseImg.Margin = new Thickness(115, 107, 0, 0);
            model.Contener.Children.Add(model.EllipseImg);

            #endregion

            #region TempValCurrent
            // TempLabel starts with the dash placeholder from stringRepeat rather than the
            // reading.
            model.TempLabel.Height = 50;
            model.TempLabel.Width = 80;
            model.TempLabel.Content = stringRepeat;
            model.TempLabel.FontSize = 22;
            model.TempLabel.Foreground = new SolidColorBrush(ColorTempValue);
            model.TempLabel.Background = new SolidColorBrush(Colors.White);
            model.TempLabel.BorderBrush = new SolidColorBrush(Colors.Violet);
            model.TempLabel.Margin = new Thickness(125, 130, 0, 0);
            model.TempLabel.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            model.TempLabel.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            model.TempLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            model.Contener.Children.Add(model.TempLabel);
            #endregion
        }
        /// <summary>
        /// Each call adds powtorz to the timer's Tick again and starts the timer, so after two
        /// calls powtorz runs twice per tick.
        /// </summary>
        public void setTimeOut()
        {
            DisPatcherTimer.Tick += powtorz;
            DisPatcherTimer.Start();
        }
    }
}
