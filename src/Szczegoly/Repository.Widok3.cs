/*
 * Builds the detail panel for a product's third sensor and mounts it in the shared SzczegolyGrid.
 * detailsView3 reads the product's online state, current reading, limits and scaling flag, and
 * turns them into a gauge percentage. It then sizes, styles and positions the controls held by the
 * passed DetailsModel and adds them to View3 in a fixed order: top border line, gauge grid, centre
 * ellipse, status, temperature, parameter block, status strip, sensor name and time labels. It
 * also reads repository fields such as Max_3, Min_3, Rekordy, the StaticTime values and the colour
 * settings, and overwrites the produkt and id fields.
 */
namespace Program01.Szczegoly
{
    using Program01;
    using Program01.Produkt;
    using System;
    using System.Windows.Resources;
    using System.IO;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    using System.Runtime.Remoting.Messaging;
    using System.Net.Sockets;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Windows.Media.Animation;
    using System.Diagnostics.Eventing.Reader;
    using System.Data.SqlServerCe;
    using iTextSharp.text.pdf;
    using iTextSharp.text;
    using System.Management;
    using System.Runtime.InteropServices.ComTypes;
    using Pechkin;


    partial class Repository : Program01.Produkt.Repository
    {
        #region View3
        /// <summary>
        /// Returns the same DetailsModel instance it received, after changing its controls in
        /// place. The margin argument shifts the whole view and the line chart grid down. When the
        /// product is offline, it also writes 0 back into the product's stored sensor 3 reading.
        /// </summary>
        public Model detailsView3(Program01.Produkt.Model prod, Model DetailsModel, int max, int min, int LiczbaAlarmow, int typTemp, string status, int margin)
        {
            #region Static Images
            //Images
            Uri uriPath2 = new Uri("images/top_Static_Btn_Help.png", UriKind.Relative);
            // Each image is loaded the same way: a relative resource URI is read from the
            // application's resources, decoded into a BitmapFrame and wrapped in an ImageBrush;
            // btnRaport later becomes the report button's background.
            StreamResourceInfo streamInfo1 = System.Windows.Application.GetResourceStream(uriPath2);
            BitmapFrame PNGIconImage1 = BitmapFrame.Create(streamInfo1.Stream);
            ImageBrush btnRaport = new ImageBrush();
            btnRaport.ImageSource = PNGIconImage1;

            //Images
            Uri uriPath3 = new Uri("images/List_top_btn_Edytuj.gif", UriKind.Relative);
            StreamResourceInfo streamInfo2 = System.Windows.Application.GetResourceStream(uriPath3);
            BitmapFrame PNGIconImage2 = BitmapFrame.Create(streamInfo2.Stream);
            ImageBrush btnEdit = new ImageBrush();
            btnEdit.ImageSource = PNGIconImage2;


            //Images
            Uri uriPath5 = new Uri("images/btn_Wroc_ListEdit.png", UriKind.Relative);
            StreamResourceInfo streamInfo4 = System.Windows.Application.GetResourceStream(uriPath5);
            BitmapFrame PNGIconImage4 = BitmapFrame.Create(streamInfo4.Stream);
            ImageBrush btnBack = new ImageBrush();
            btnBack.ImageSource = PNGIconImage4;

            //Images
            Uri uriPath4 = new Uri("images/TopList.png", UriKind.Relative);
            StreamResourceInfo streamInfo3 = System.Windows.Application.GetResourceStream(uriPath4);
            BitmapFrame PNGIconImage3 = BitmapFrame.Create(streamInfo3.Stream);
            ImageBrush logo = new ImageBrush();
            logo.ImageSource = PNGIconImage3;

            // The constructor angle of -50 is replaced by -90 before use, so only the centre point
            // (110, 80) remains from it; this one transform instance is shared by the PieChart
            // group and by ChartSing.
            RotateTransform RotateMyArrow = new RotateTransform(-50, 110, 80);
            ScaleTransform flipTrans = new ScaleTransform();
            TransformGroup transformGroup = new TransformGroup();

            #endregion
            #region Stopki
             //stopki do wykresów
            wykres.BorderThickness = new Thickness(0);
            chartLiniowy.BorderThickness = new Thickness(0);
            liniowy.BorderThickness = new Thickness(0);
            #endregion

            // The top margin is margin + 20, so this grid always sits 20 pixels below the top of
            // View3, which uses margin unchanged.
            GridLiniowy3.Height = 250;
            GridLiniowy3.Width = 540;
            GridLiniowy3.Margin = new Thickness(90, margin+20, 0, 0);
            GridLiniowy3.VerticalAlignment = VerticalAlignment.Top;
            GridLiniowy3.HorizontalAlignment = HorizontalAlignment.Center;
            GridLiniowy3.Background = Brushes.White;

            Liniowy3.Height = 280;
            Liniowy3.Width = 540;
            Liniowy3.Margin = new Thickness(5, 5, 0, 0);
            Liniowy3.VerticalAlignment = VerticalAlignment.Top;
            Liniowy3.HorizontalAlignment = HorizontalAlignment.Left;
            
            View3.Height = 330;
            View3.Width = 1024;

            View3.Background = Brushes.White;
            View3.Margin = new Thickness(0, margin, 0, 0);
            View3.HorizontalAlignment = HorizontalAlignment.Left;
            View3.VerticalAlignment = VerticalAlignment.Top;


            int Temp;
            // Offline products get a zero reading, so the later percentage is 0 and the sign check
            // further down keeps the PieChart visible rather than ChartSing.
            if (prod.isOnLine == false)
            {
                prod.setTempValue_3(0);
                Temp = 0;
                DetailsModel.PieChart.Value = 0;
                DetailsModel.ChartSing.Value = 0;
                DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                DetailsModel.PieChart.Visibility = Visibility.Visible;
            }

            else
            {
                // The absolute value lets a negative reading fill the gauge by its distance from
                // zero: -10 and 10 both give 10.
                Temp = Math.Abs(prod.getTempValue_3());
                
            }


            int Max = Math.Abs(prod.getMaxTemp());
            int Min = Math.Abs(prod.getMintemp());
            // Range is the sum of the absolute limits, which is the full span when min is below
            // zero: max 30 and min -20 give Range 50, and a reading of -10 then gives 10 * 100 /
            // 50 = 20 percent; a zero range gives 0 instead of a NaN or infinite value.
            int Range = Min + Max;
            double valueToPie = Range != 0 ? Temp * 100.0 / Range : 0;

            // With this flag set to 1, readings are kept in tenths (the label below divides by
            // 10), so the percentage is scaled down too: a raw 255 over Range 50 gives 510, then
            // 51.
            if(prod.getSepEnabParam()==1)
            {
                valueToPie= valueToPie / 10;
            }

            // produkt is recreated on every call; it only receives the name, ID and the Max, Min
            // and Alarmy labels, and its PieChart background becomes the hole brush of both
            // gauges.
            produkt = new Model();
            produkt.Name = DetailsModel.Name;
            id = DetailsModel.ID;

            produkt.ID = DetailsModel.ID;

            //czy fahrenheit
            string Suffix = " °C";
            // Only the unit text changes; the values are not converted. Any typTemp other than 0
            // or 1 keeps the Celsius default.
            if (typTemp == 0)
            {
                Suffix = " °C";
            }
            else if (typTemp == 1)
            {
                Suffix = " °F";
            
            }

            // The three grids are new on every call, so they start with no children.
            GridKolowy = new Grid();
            TopRow = new Grid();
            Params = new Grid();

            GridKolowy.Height = 250;
            GridKolowy.Width = 250;

            GridKolowy.ShowGridLines = false;
            GridKolowy.Background = Brushes.Red;
            GridKolowy.Margin = new Thickness(0, 40, 0, 0);
            GridKolowy.VerticalAlignment = VerticalAlignment.Top;
            GridKolowy.HorizontalAlignment = HorizontalAlignment.Left;


            // View3 is detached from the shared grid here because it is added back at the end of
            // the method.
            Program01.Produkt.Repository.SzczegolyGrid.Children.Remove(View3);
            Program01.Produkt.Repository.SzczegolyGrid.Children.Remove(TopRow);
            Program01.Produkt.Repository.SzczegolyGrid.Children.Remove(Params);
            GridKolowy.Children.Clear();
            Params.Children.Clear();
            TopRow.Children.Clear();

            Params.Height = 200;
            Params.Width = 200;

            Params.Margin = new Thickness(720, 100, 0, 0);
            Params.VerticalAlignment = VerticalAlignment.Top;

            // A 1-pixel-tall grid in ColorBorder across the full 1024 width acts as a top border
            // line; ZIndex 990 keeps it above its siblings in View3.
            TopRow.Height =1;
            TopRow.Width = 1024;
            TopRow.Background = new SolidColorBrush(ColorBorder);
            TopRow.Margin = new Thickness(0, 0, 0, 0);
            TopRow.VerticalAlignment = VerticalAlignment.Top;
            TopRow.ShowGridLines = true;
            Panel.SetZIndex(TopRow, 990);

            #region MOJE
            DetailsModel.Czujnik_3.Height = 33;
            DetailsModel.Czujnik_3.Width = 120;
            // The label shows the product's name for sensor 3, and NrCzujnika = 3 records which
            // sensor this model now represents.
            DetailsModel.Czujnik_3.Content = prod.getCzujnik_3();
            DetailsModel.Czujnik_3.FontSize = 17;
            DetailsModel.Czujnik_3.Margin = new Thickness(90, 30, 0, 0);
            DetailsModel.Czujnik_3.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Czujnik_3.HorizontalContentAlignment = HorizontalAlignment.Center;
            DetailsModel.Czujnik_3.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.NrCzujnika = 3;
            #endregion

            // The time labels are taken out of GridLiniowy3 because they are added to View3
            // further down; they share row 270 at x offsets 300, 500 and 700.
            GridLiniowy3.Children.Remove(DetailsModel.TimeStart);
            GridLiniowy3.Children.Remove(DetailsModel.TimeMiddle);
            GridLiniowy3.Children.Remove(DetailsModel.TimeEnd);
            DetailsModel.TimeStart.Content = StaticTimeStart;
            DetailsModel.TimeStart.Height = 30;
            DetailsModel.TimeStart.FontSize = 12;
            DetailsModel.TimeStart.Width = 120;
            DetailsModel.TimeStart.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeStart.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.TimeStart.Margin = new Thickness(300, 270, 0, 0);
            DetailsModel.TimeMiddle.Content = StaticTimeMiddle;
            DetailsModel.TimeMiddle.Height = 30;
            DetailsModel.TimeMiddle.FontSize = 12;
            DetailsModel.TimeMiddle.Width = 120;
            DetailsModel.TimeMiddle.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeMiddle.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.TimeMiddle.Margin = new Thickness(500, 270, 0, 0);
            DetailsModel.TimeEnd.Content = StaticTimeEnd;
            DetailsModel.TimeEnd.Height = 30;
            DetailsModel.TimeEnd.FontSize = 12;
            DetailsModel.TimeEnd.Width = 120;
            DetailsModel.TimeEnd.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeEnd.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.TimeEnd.Margin = new Thickness(700, 270, 0, 0);

             
            #region TOP ROW
            View3.Children.Add(TopRow); // pasek góra


            DetailsModel.Max.Height = 30;
            DetailsModel.Max.Width = 100;
            // The Max and Min labels show the repository fields Max_3 and Min_3, while the gauge
            // range above comes from the product's getMaxTemp and getMintemp.
            DetailsModel.Max.Content = "Max: " + Max_3 + Suffix;
            DetailsModel.Max.FontSize = 14;
            DetailsModel.Max.Margin = new Thickness(20, 20, 0, 0);
            DetailsModel.setMax(DetailsModel.Max);
            DetailsModel.Max.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Max);
            produkt.Max = DetailsModel.Max;



            DetailsModel.Min.Height = 30;
            DetailsModel.Min.Width = 100;
            DetailsModel.Min.Content = "Min: " + Min_3 + Suffix;
            DetailsModel.Min.FontSize = 14;
            DetailsModel.Min.Margin = new Thickness(20, 50, 0, 0);
            DetailsModel.setMin(DetailsModel.Min);
            DetailsModel.Min.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Min);
            produkt.Min = DetailsModel.Min;

            DetailsModel.Alarmy.Height = 30;
            DetailsModel.Alarmy.Width = 150;
            // The label joins the translated caption with the repository's Rekordy value.
            DetailsModel.Alarmy.Content = gettranslate_desc("liczba_alarmow") + ": " + Rekordy;
            DetailsModel.Alarmy.FontSize = 14;
            DetailsModel.Alarmy.Margin = new Thickness(60, 80, 0, 0);
            DetailsModel.setAlarmLab(DetailsModel.Alarmy);
            DetailsModel.Alarmy.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Alarmy);
            produkt.Alarmy = DetailsModel.Alarmy;

            DetailsModel.Raport.Height = 40;
            DetailsModel.Raport.Width = 96;
            DetailsModel.Raport.Content = "   " + gettranslate_desc("raport");
            DetailsModel.Raport.HorizontalContentAlignment = HorizontalAlignment.Center;
            DetailsModel.Raport.VerticalContentAlignment = VerticalAlignment.Center;
            DetailsModel.Raport.Background = btnRaport;
            DetailsModel.Raport.BorderThickness = new Thickness(0);
            DetailsModel.Raport.FontSize = 12;
            DetailsModel.Raport.Margin = new Thickness(60, 130, 0, 0);
            DetailsModel.setRaport(DetailsModel.Raport);
            // The Tag holds a one-element array with this DetailsModel, so the report dialog
            // handler can tell which sensor model the click came from.
            DetailsModel.Raport.Click += new RoutedEventHandler(showDialogReport);
            DetailsModel.Raport.Tag = new Model[] { DetailsModel};
            DetailsModel.Raport.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Raport);

            DetailsModel.Status1.Height = 30;
            DetailsModel.Status1.Width = 205;
            DetailsModel.Status1.Content = status;
            DetailsModel.Status1.FontSize = 15;
            // The status label copies the background brush of the product's StatusParam control,
            // so both show the same status colour.
            DetailsModel.Status1.Background = prod.StatusParam.Background;
            DetailsModel.Status1.BorderBrush = new SolidColorBrush(Colors.Violet);
            DetailsModel.Status1.Margin = new Thickness(40, 285, 0, 0);
            DetailsModel.setStatus(DetailsModel.Status1);
            DetailsModel.Status1.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.Status1.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Status1.HorizontalContentAlignment = HorizontalAlignment.Center;
            DetailsModel.Status1.VerticalContentAlignment = VerticalAlignment.Center;
            #endregion

            #region Wykres Kołowy
            GridKolowy.Background = Brushes.White;

            GridKolowy.Children.Remove(DetailsModel.ChartSing);
            GridKolowy.Children.Remove(DetailsModel.PieChart);
            // The gauge value is a fraction, not a percentage: 20 percent becomes 0.2.
            DetailsModel.PieChart.Value = valueToPie / 100;
            DetailsModel.PieChart.Height = 168;
            DetailsModel.PieChart.Width = 188;

            DetailsModel.PieChart.BorderThickness = new Thickness(0);
            DetailsModel.PieChart.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.PieChart.VerticalAlignment = VerticalAlignment.Center;
            DetailsModel.PieChart.FgBrush = new SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.FontBrush = new SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.BgBrush = new SolidColorBrush(ColorBorder);
            DetailsModel.PieChart.HoleBrush = produkt.PieChart.Background;
            // The PieChart is mirrored horizontally and then rotated by -90 degrees; the flip is
            // added to the group first, so it is applied before the rotation. The negative left
            // margin pulls it back into place after the transform.
            DetailsModel.PieChart.Margin =new Thickness(-144, 0, 0, 0);
            DetailsModel.PieChart.RenderTransformOrigin = new Point(1, 0.1);
            RotateMyArrow.Angle = -90;
            flipTrans.ScaleX = -1;
            flipTrans.ScaleY = 1;
            transformGroup.Children.Add(flipTrans);
            transformGroup.Children.Add(RotateMyArrow);
            DetailsModel.PieChart.RenderTransform = transformGroup;


            // The sign of the raw reading picks which of the two stacked gauges is visible: zero
            // or below shows the PieChart in ColorSignedChart, above zero shows ChartSing in red.
            // For example, -5 shows the PieChart and 12 shows ChartSing. Both gauges get the same
            // value.
            if (prod.getTempValue_3() <= 0)
            {
                DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                DetailsModel.PieChart.Visibility = Visibility.Visible;
            }
            else if (prod.getTempValue_3() > 0)
            {
                DetailsModel.PieChart.Visibility = Visibility.Hidden;
                DetailsModel.ChartSing.Visibility = Visibility.Visible;
            }
            DetailsModel.ChartSing.Value = valueToPie / 100; //ustawianie temperatury
            DetailsModel.ChartSing.Height = 168;
            DetailsModel.ChartSing.Width = 188;
            DetailsModel.ChartSing.BorderThickness = new Thickness(0);
            DetailsModel.ChartSing.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.ChartSing.VerticalAlignment = VerticalAlignment.Center;
            DetailsModel.ChartSing.FgBrush = new SolidColorBrush(Colors.Red); // zmiana koloru czujnika
            DetailsModel.ChartSing.FontBrush = new SolidColorBrush(Colors.Blue); // KOLOR CYFER NA WYKRESIE
            DetailsModel.ChartSing.BgBrush = new SolidColorBrush(ColorBorder);
            DetailsModel.ChartSing.HoleBrush = produkt.PieChart.Background;
            DetailsModel.ChartSing.Margin = new Thickness(25, 35, 0, 0);
            RotateMyArrow.Angle = -90;
            // ChartSing gets only the rotation, without the flip, so it is drawn as the mirror
            // image of the PieChart.
            DetailsModel.ChartSing.RenderTransform = RotateMyArrow;

             GridKolowy.Children.Add(DetailsModel.PieChart);
            GridKolowy.Children.Add(DetailsModel.ChartSing);

            //Ellipse image
            DetailsModel.EllipseImg.Height = 155;
            // The white, stroke-free ellipse is added to View3 after GridKolowy, so it is drawn
            // over the middle of the gauges. The temperature label, added later still, sits on top
            // of it.
            DetailsModel.EllipseImg.Width = 155;
            DetailsModel.EllipseImg.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.EllipseImg.VerticalAlignment = VerticalAlignment.Top;
            SolidColorBrush colors = new SolidColorBrush();
            colors.Color = Colors.White;
            SolidColorBrush colors1 = new SolidColorBrush();
            colors1.Color = Colors.Black;
            DetailsModel.EllipseImg.StrokeThickness = 0;
            DetailsModel.EllipseImg.Stroke = colors1;
            DetailsModel.EllipseImg.Fill = colors;
            DetailsModel.EllipseImg.Margin = new Thickness(71, 108, 0, 0);

            View3.Children.Add(GridKolowy);
            View3.Children.Add(DetailsModel.EllipseImg);

            #endregion


            DetailsModel.Temp.FontSize = 28;
            DetailsModel.Temp.Foreground = new SolidColorBrush(ColorTempValue);
            DetailsModel.Temp.Background = new SolidColorBrush(Colors.White);
            DetailsModel.Temp.BorderBrush = new SolidColorBrush(Colors.Violet);
            DetailsModel.Temp.Margin = new Thickness(115, 160, 0, 0);
            DetailsModel.Temp.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.Temp.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Temp.HorizontalContentAlignment = HorizontalAlignment.Center;
            // Offline shows a dash placeholder. With the tenths flag the raw reading is divided by
            // 10 and shown with one decimal (255 becomes "25.5 °C"). Otherwise the raw integer is
            // shown with the unit.
            if(prod.isOnLine ==false)
            {
                DetailsModel.Temp.Content = "   -    ";
            }
            else if(prod.getSepEnabParam()==1)
            {
                valueToPie = valueToPie/10;
                DetailsModel.Temp.Content = (prod.getTempValue_3() / 10f).ToString("#0.0") + Suffix;
            }
            else DetailsModel.Temp.Content = prod.getTempValue_3() + Suffix;



            // Children added later are drawn above earlier ones, so this order sets the layering
            // of status, temperature and parameter block.
            View3.Children.Add(DetailsModel.Status1);
            View3.Children.Add(DetailsModel.Temp);

            View3.Children.Add(Params); // statystyki

            #region Listy
            DetailsModel.ListStatus.Height = 30;
            // The 5-pixel-wide, read-only strip uses the same margin as Status1 (40, 285), so it
            // overlays the status label's left edge as a coloured marker.
            DetailsModel.ListStatus.Width = 5;
            DetailsModel.ListStatus.Background = Brushes.SandyBrown;
            DetailsModel.ListStatus.BorderThickness = new Thickness(0);
            DetailsModel.ListStatus.IsReadOnly = true;
            DetailsModel.ListStatus.Margin = new Thickness(40, 285, 0, 0);
            DetailsModel.ListStatus.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.ListStatus.HorizontalAlignment = HorizontalAlignment.Left;

            View3.Children.Add(DetailsModel.ListStatus);
            #endregion

            #region Nazwa produktu


            View3.Children.Add(DetailsModel.Czujnik_3);
            View3.Children.Add(DetailsModel.TimeStart);
            View3.Children.Add(DetailsModel.TimeMiddle);
            View3.Children.Add(DetailsModel.TimeEnd);
            #endregion


            // SzczegolyGrid is a static member of the base Repository, so the view is mounted in
            // the grid shared with the other detail views.
            Program01.Produkt.Repository.SzczegolyGrid.Children.Add(View3);
            Program01.Produkt.Repository.SzczegolyGrid.Background = Brushes.White;


            // The caller gets back the same model it passed in, now holding the configured
            // controls.
            return DetailsModel;
        }

        #endregion
    }
}
