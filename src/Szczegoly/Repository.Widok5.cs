/*
 * Builds the WPF detail panel for the fifth sensor channel of a product. It loads image brushes
 * from application resources, sizes the chart grids, and turns the channel reading into a fraction
 * of the product's temperature span. That fraction drives two ring gauges, and a side grid shows
 * max, min, the alarm count and a report button. Controls are taken from the passed DetailsModel,
 * detached from any earlier parent, restyled and attached to View5, which is then put back into
 * SzczegolyGrid. The class-level produkt and id fields are replaced on every call, so they always
 * refer to the channel built last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Resources;
using System.Windows.Resources;
using System.Windows.Threading;

namespace Program01.Szczegoly
{
    partial class Repository : Program01.Produkt.Repository
    {

        /// <summary>
        /// Configures the controls held by DetailsModel for channel 5 and returns that same
        /// instance; margin shifts both View5 and the line-chart grid down by the same amount,
        /// typTemp picks the unit suffix and status becomes the status label's text.
        /// </summary>
        public Szczegoly.Model detailsView5(Program01.Produkt.Model prod,Szczegoly.Model DetailsModel,int max, int min, int LiczbaAlarmow, int typTemp,string status, int margin ) 
        {


            // Each image is read as a stream from the application's embedded resources through a
            // relative URI, decoded into a BitmapFrame and wrapped in an ImageBrush so it can be
            // used as a control background.
            Uri uri = new Uri("images/top_Static_Btn_Help.png", UriKind.Relative);
            StreamResourceInfo resourceInfo = Application.GetResourceStream(uri);
            BitmapFrame tempHelp = BitmapFrame.Create(resourceInfo.Stream);
            var brush = new ImageBrush();
            brush.ImageSource = tempHelp;

            Uri uriPng = new Uri("images/List_top_btn_Edytuj.gif", UriKind.Relative);
            StreamResourceInfo resourceInfoPng = Application.GetResourceStream(uriPng);
            BitmapFrame tempGif = BitmapFrame.Create(resourceInfoPng.Stream);
            var brushGif = new ImageBrush();
            brushGif.ImageSource = tempGif;

            Uri uriWroc = new Uri("images/btn_Wroc_ListEdit.png", UriKind.Relative);
            StreamResourceInfo resourceInfoWroc = Application.GetResourceStream(uriWroc);
            BitmapFrame resourceWroc = BitmapFrame.Create(resourceInfoWroc.Stream);
            var brushWroc = new ImageBrush();
            brushWroc.ImageSource = resourceWroc;

            Uri uriTopList = new Uri("images/TopList.png", UriKind.Relative);
            StreamResourceInfo resourceTopList = Application.GetResourceStream(uriTopList);
            BitmapFrame resourceTopList2 = BitmapFrame.Create(resourceTopList.Stream);
            var brushTopList = new ImageBrush();
            brushTopList.ImageSource = resourceTopList2;

            // Clears the chart borders and sets the line-chart grid to a fixed 540 by 250 area
            // below the top edge; with margin 30 its top offset becomes 50.
            Repository.wykres.BorderThickness = new Thickness(0);
            Repository.chartLiniowy.BorderThickness = new Thickness(0);
            liniowy.BorderThickness = new Thickness(0);
            GridLiniowy5.Height = 250;
            GridLiniowy5.Width = 540;
            GridLiniowy5.Margin = new Thickness(90, 20 + margin, 0, 0);
            GridLiniowy5.VerticalAlignment = VerticalAlignment.Top;
            GridLiniowy5.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            GridLiniowy5.Background = System.Windows.Media.Brushes.White;
      
            Liniowy5.Height = 280;
            Liniowy5.Width = 540;
            Liniowy5.Margin = new Thickness(5, 5, 0, 0);
            Liniowy5.VerticalAlignment = VerticalAlignment.Top;
            Liniowy5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // View5 is the 1024 by 330 container that every control built below is added to before
            // it is placed in SzczegolyGrid.
            View5.Height = 330;
            View5.Width = 1024;
            View5.Background = System.Windows.Media.Brushes.White;
            View5.Margin = new Thickness(0,margin, 0, 0);
              View5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
              View5.VerticalAlignment = VerticalAlignment.Top;
            int temp;

            // When the product is offline, the stored channel-5 reading is set to 0 and both
            // gauges are zeroed, so the later visibility check sees a non-positive value and shows
            // PieChart.
            if (prod.isOnLine == false)
            {
                prod.setTempValue_5(0);
                temp = 0;
                DetailsModel.PieChart.Value = 0;
                DetailsModel.ChartSing.Value = 0;
                DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                DetailsModel.PieChart.Visibility = Visibility.Visible;

            }
            else { temp = Math.Abs(prod.getTempValue_5()); }

            // The gauge span is the sum of the absolute limits, so a range from -20 to 40 gives
            // 60. The reading's absolute value is expressed as a percentage of it: 15 becomes
            // 25.0. A zero span yields 0 instead of dividing by zero.
            int tempMax = Math.Abs(prod.getMaxTemp());
            int tempMin = Math.Abs(prod.getMintemp());
            int tempBarMax = tempMin + tempMax;
            double tempKolowa = tempBarMax != 0 ? temp * 100.0 / tempBarMax : 0;

            // When this product parameter is 1, readings are stored in tenths of a degree, so the
            // percentage is scaled down as well: 25.0 becomes 2.5.
            if(prod.getSepEnabParam()==1)
               tempKolowa /= 10;

            // A new Model replaces the class-level produkt on every call; it receives the name, ID
            // and, further down, references to the Max, Min and alarm labels.
            produkt = new Model();

            produkt.Name = DetailsModel.Name;
            id = DetailsModel.ID;
            produkt.ID = DetailsModel.ID;

            string temperatura = " °C";

            // Only the unit suffix changes; no value is converted. Any typTemp other than 1 keeps
            // the Celsius suffix.
            if (typTemp == 0)
                temperatura = " °C";

            else if (typTemp == 1)
                temperatura = " °F";

            // Fresh grids hold the ring gauges (GridKolowy), a thin top divider (TopRow) and the
            // side parameter panel (Params) for this build.
            GridKolowy = new Grid();
            TopRow = new Grid();
            Params = new Grid();
            GridKolowy.Height = 250;
            GridKolowy.Width = 250;
            GridKolowy.ShowGridLines = false;
            GridKolowy.Background = System.Windows.Media.Brushes.Red;
            GridKolowy.Margin = new Thickness(0, 40, 0, 0);
            GridKolowy.VerticalAlignment = VerticalAlignment.Top;
            GridKolowy.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // View5 is detached from SzczegolyGrid so it can be rebuilt and added again at the end
            // of the method.
            SzczegolyGrid.Children.Remove(View5);
            SzczegolyGrid.Children.Remove(TopRow);
            SzczegolyGrid.Children.Remove(Params);
            GridKolowy.Children.Clear();
            Params.Children.Clear();
            TopRow.Children.Clear();
            // Params sits at a fixed offset of 720 from the left, to the right of the chart area.
            Params.Height = 200;
            Params.Width = 200;
            Params.Margin = new Thickness(720, 100, 0, 0);
            Params.VerticalAlignment = VerticalAlignment.Top;

            // TopRow is a 1-pixel line across the full 1024-pixel width in the border color. Its
            // high Z-index keeps it drawn above the other children of View5.
            TopRow.Height = 1;
            TopRow.Width = 1024;
            TopRow.Background = new SolidColorBrush(ColorBorder);
            TopRow.Margin = new Thickness(0, 0, 0, 0);
            TopRow.VerticalAlignment = VerticalAlignment.Top;
            TopRow.ShowGridLines = true;
            Panel.SetZIndex(TopRow, 990);


            // The channel-5 sensor label shows the product's sensor name, and NrCzujnika records
            // which channel this DetailsModel now represents.
            DetailsModel.Czujnik_5.Height = 33;
            DetailsModel.Czujnik_5.Width = 120;
            DetailsModel.Czujnik_5.Content = prod.getCzujnik_5();
            DetailsModel.Czujnik_5.FontSize = 17;
            DetailsModel.Czujnik_5.Margin = new Thickness(90, 30, 0, 0);
            DetailsModel.Czujnik_5.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Czujnik_5.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            DetailsModel.Czujnik_5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.NrCzujnika = 5;

            // The time labels are removed from the line-chart grid before being added to View5. A
            // WPF element can only have one parent, and adding it while still attached elsewhere
            // throws.
            GridLiniowy5.Children.Remove(DetailsModel.TimeStart);
            GridLiniowy5.Children.Remove(DetailsModel.TimeMiddle);
            GridLiniowy5.Children.Remove(DetailsModel.TimeEnd);

            // The three axis time labels sit on one row at x offsets 300, 500 and 700. Their text
            // comes from the shared StaticTimeStart, StaticTimeMiddle and StaticTimeEnd values.
            DetailsModel.TimeStart.Content = StaticTimeStart;
            DetailsModel.TimeStart.Height = 30;
            DetailsModel.TimeStart.FontSize = 12;
            DetailsModel.TimeStart.Width = 120;
            DetailsModel.TimeStart.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeStart.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.TimeStart.Margin = new Thickness(300, 270, 0, 0);

             DetailsModel.TimeMiddle.Content = StaticTimeMiddle;
            DetailsModel.TimeMiddle.Height = 30;
            DetailsModel.TimeMiddle.FontSize = 12;
            DetailsModel.TimeMiddle.Width = 120;
            DetailsModel.TimeMiddle.VerticalAlignment = VerticalAlignment.Top;
             DetailsModel.TimeMiddle.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
             DetailsModel.TimeMiddle.Margin = new Thickness(500, 270, 0, 0);

            DetailsModel.TimeEnd.Content = StaticTimeEnd;
            DetailsModel.TimeEnd.Height = 30;
            DetailsModel.TimeEnd.FontSize = 12;
            DetailsModel.TimeEnd.Width = 120;
            DetailsModel.TimeEnd.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeEnd.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.TimeEnd.Margin = new Thickness(700, 270, 0, 0);
      

            View5.Children.Add(TopRow);

            // The Max and Min labels take their numbers from the Max_5 and Min_5 fields, not from
            // the max and min arguments. Each is registered on DetailsModel and also stored on
            // produkt.
            DetailsModel.Max.Height = 30;
            DetailsModel.Max.Width = 100;
            DetailsModel.Max.Content = "Max: " + Max_5 + temperatura;
            DetailsModel.Max.FontSize = 14;
            DetailsModel.Max.Margin = new Thickness(20, 20, 0, 0);
            DetailsModel.setMax(DetailsModel.Max);
            DetailsModel.Max.VerticalAlignment = VerticalAlignment.Top;

            Params.Children.Add(DetailsModel.Max);
            produkt.Max = DetailsModel.Max;

            DetailsModel.Min.Height = 30;
            DetailsModel.Min.Width = 100;
            DetailsModel.Min.Content = "Min: " + Min_5 + temperatura;
            DetailsModel.Min.FontSize = 14;
            DetailsModel.Min.Margin = new Thickness(20, 50, 0, 0);
            DetailsModel.setMin(DetailsModel.Min);
            DetailsModel.Min.VerticalAlignment = VerticalAlignment.Top;

            Params.Children.Add(DetailsModel.Min);
            produkt.Min = DetailsModel.Min;

            // The alarm label joins the translated "liczba_alarmow" text with the Rekordy value;
            // the LiczbaAlarmow argument is not used for it.
            DetailsModel.Alarmy.Height = 30;
            DetailsModel.Alarmy.Width = 150;
            DetailsModel.Alarmy.Content = gettranslate_desc("liczba_alarmow") + ": " + Rekordy;
            DetailsModel.Alarmy.FontSize = 14;
            DetailsModel.Alarmy.Margin = new Thickness(60, 80, 0, 0);
            DetailsModel.setAlarmLab(DetailsModel.Alarmy);
            DetailsModel.Alarmy.VerticalAlignment = VerticalAlignment.Top;

            Params.Children.Add(DetailsModel.Alarmy);
            produkt.Alarmy = DetailsModel.Alarmy;

            // The report button uses the help image as its background. It stores DetailsModel in
            // its Tag as a one-element array so that showDialogReport can recover which detail
            // view was clicked.
            DetailsModel.Raport.Height = 40;
            DetailsModel.Raport.Width = 96;
            DetailsModel.Raport.Content = "   " + gettranslate_desc("raport");
            DetailsModel.Raport.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            DetailsModel.Raport.VerticalContentAlignment = VerticalAlignment.Center;
            DetailsModel.Raport.Background = brush;
            DetailsModel.Raport.BorderThickness = new System.Windows.Thickness(0, 0, 0, 0);
            DetailsModel.Raport.FontSize = 12;
            DetailsModel.Raport.Margin = new Thickness(60, 130, 0, 0);
            DetailsModel.setRaport(DetailsModel.Raport);
            DetailsModel.Raport.Click += new RoutedEventHandler(showDialogReport);
            DetailsModel.Raport.Tag = new Szczegoly.Model[] { DetailsModel };
            DetailsModel.Raport.VerticalAlignment = VerticalAlignment.Top;

            Params.Children.Add(DetailsModel.Raport);

            // The status label takes its background from the product's StatusParam control and
            // shares its position with the ListStatus strip added later.
            DetailsModel.Status1.Height = 30;
            DetailsModel.Status1.Width = 205;
            DetailsModel.Status1.Content = status;
            DetailsModel.Status1.FontSize = 15;
            DetailsModel.Status1.Background = prod.StatusParam.Background;
            DetailsModel.Status1.BorderBrush= new SolidColorBrush(System.Windows.Media.Colors.Violet);
            DetailsModel.Status1.Margin = new Thickness(40, 285, 0, 0);
            DetailsModel.setStatus(DetailsModel.Status1);
            DetailsModel.Status1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.Status1.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Status1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            DetailsModel.Status1.VerticalContentAlignment = VerticalAlignment.Center;

            GridKolowy.Background = System.Windows.Media.Brushes.White;
            GridKolowy.Children.Remove(DetailsModel.ChartSing);
           GridKolowy.Children.Remove(DetailsModel.PieChart);

            // Both gauges receive the percentage as a 0 to 1 fraction: 25.0 percent becomes 0.25.
            DetailsModel.PieChart.Value = tempKolowa / 100;
            DetailsModel.PieChart.Height = 168;
            DetailsModel.PieChart.Width = 188;
            DetailsModel.PieChart.BorderThickness = new Thickness(0, 0, 0, 0);
            DetailsModel.PieChart.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.PieChart.VerticalAlignment = VerticalAlignment.Center;
            DetailsModel.PieChart.FgBrush = new SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.FontBrush = new SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.BgBrush = new SolidColorBrush(ColorBorder);
            DetailsModel.PieChart.HoleBrush = produkt.PieChart.Background;
            DetailsModel.PieChart.Margin = new Thickness(-144,0,0, 0);
            // PieChart is mirrored horizontally (ScaleX -1) and then rotated -90 degrees around
            // point (110, 80). The mirror makes its arc grow in the opposite direction to
            // ChartSing, which is only rotated.
            DetailsModel.PieChart.RenderTransformOrigin = new Point(1, 0.1);


            RotateTransform rt = new System.Windows.Media.RotateTransform(-90, 110, 80);

            ScaleTransform scale1 = new ScaleTransform();
            scale1.ScaleY = 1;
            scale1.ScaleX = -1;
            TransformGroup transformGroup = new TransformGroup();
            transformGroup.Children.Add(scale1);
            transformGroup.Children.Add(rt);
            DetailsModel.PieChart.RenderTransform = transformGroup;
            // The sign of the raw reading picks the gauge. Zero or below shows the mirrored
            // PieChart, and above zero shows ChartSing. Both carry the same absolute-value
            // fraction, so only the direction and colors tell the sign apart.
            if (prod.getTempValue_5() <= 0)
            {
                DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                DetailsModel.PieChart.Visibility = Visibility.Visible;
            }
            else if (prod.getTempValue_5() > 0)
            {
                DetailsModel.PieChart.Visibility = Visibility.Hidden;
              DetailsModel.ChartSing.Visibility = Visibility.Visible;
            }


            

            // ChartSing draws its arc in red and its text in blue, while PieChart uses
            // ColorSignedChart for both.
            DetailsModel.ChartSing.Value = tempKolowa / 100;
            DetailsModel.ChartSing.Height = 168;
            DetailsModel.ChartSing.Width = 188;
            DetailsModel.ChartSing.BorderThickness = new Thickness(0, 0, 0, 0);
            DetailsModel.ChartSing.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.ChartSing.VerticalAlignment = VerticalAlignment.Center;
            DetailsModel.ChartSing.FgBrush = new SolidColorBrush(System.Windows.Media.Colors.Red);
            DetailsModel.ChartSing.FontBrush = new SolidColorBrush(System.Windows.Media.Colors.Blue);
            DetailsModel.ChartSing.BgBrush = new SolidColorBrush(ColorBorder);
            DetailsModel.ChartSing.HoleBrush = produkt.PieChart.Background;
            DetailsModel.ChartSing.Margin = new Thickness(25,35,0,0);
            // The same RotateTransform instance used inside PieChart's transform group is also
            // assigned to ChartSing, so both rotate by the same -90 degrees.
            rt.Angle = -90;
            DetailsModel.ChartSing.RenderTransform = rt;

            // Both gauges are always added to the grid, and only their Visibility decides which
            // one is seen.
            GridKolowy.Children.Add(DetailsModel.PieChart);
            GridKolowy.Children.Add(DetailsModel.ChartSing);



            // A white 155-pixel circle with zero stroke thickness is placed at (71, 108) in View5.
            // It is added after GridKolowy, so it draws over the gauge area, and the temperature
            // label added later draws on top of it.
            DetailsModel.EllipseImg.Height = 155;
            DetailsModel.EllipseImg.Width = 155;
            DetailsModel.EllipseImg.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.EllipseImg.VerticalAlignment = VerticalAlignment.Top;
            SolidColorBrush whiteBrush = new System.Windows.Media.SolidColorBrush();
            whiteBrush.Color = System.Windows.Media.Colors.White;
            SolidColorBrush blackBrush = new System.Windows.Media.SolidColorBrush();
            blackBrush.Color = System.Windows.Media.Colors.Black;
            DetailsModel.EllipseImg.StrokeThickness = 0;
            DetailsModel.EllipseImg.Stroke = blackBrush;
            DetailsModel.EllipseImg.Fill = whiteBrush;
            DetailsModel.EllipseImg.Margin = new Thickness(71, 108, 0, 0);


            View5.Children.Add(GridKolowy);

            View5.Children.Add(DetailsModel.EllipseImg);
          
            DetailsModel.Temp.FontSize = 28;
            DetailsModel.Temp.Foreground = new SolidColorBrush(ColorTempValue);
            DetailsModel.Temp.Background = new SolidColorBrush(System.Windows.Media.Colors.White);
            DetailsModel.Temp.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Violet);
            DetailsModel.Temp.Margin = new Thickness(115, 160, 0, 0);
            DetailsModel.Temp.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.Temp.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Temp.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;

            // The displayed text keeps the reading's sign, unlike the gauge fraction. An offline
            // product shows a dash. In tenths mode a stored 235 is shown as "23.5" with the
            // suffix. Otherwise the integer is shown as it is.
            if (prod.isOnLine == false)
            {
                DetailsModel.Temp.Content = "   -    ";
            }
            else if (prod.getSepEnabParam() == 1)
            {
                // This second division by 10 comes after the gauge values were set, so it does not
                // change what the gauges show.
                tempKolowa /= 10;
                DetailsModel.Temp.Content = (prod.getTempValue_5()/10f).ToString("#0.0")+temperatura;
            }
            else DetailsModel.Temp.Content = prod.getTempValue_5() + temperatura;
            // The order of adding matters for overlap inside View5: later children draw above
            // earlier ones with equal Z-index.
            View5.Children.Add(DetailsModel.Status1);
            View5.Children.Add(DetailsModel.Temp);
            View5.Children.Add(Params);
            // ListStatus is a read-only 5-pixel strip at the same position as Status1. Because it
            // is added after the status label, it appears as a colored bar over that label's left
            // edge.
            DetailsModel.ListStatus.Height = 30;
            DetailsModel.ListStatus.Width = 5;
         DetailsModel.ListStatus.Background = System.Windows.Media.Brushes.SandyBrown;
            DetailsModel.ListStatus.BorderThickness = new System.Windows.Thickness(0, 0, 0, 0);
            DetailsModel.ListStatus.IsReadOnly = true;
            DetailsModel.ListStatus.Margin = new Thickness(40, 285, 0, 0);
            DetailsModel.ListStatus.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.ListStatus.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            View5.Children.Add(DetailsModel.ListStatus);

            View5.Children.Add(DetailsModel.Czujnik_5);

            View5.Children.Add(DetailsModel.TimeStart);
            View5.Children.Add(DetailsModel.TimeMiddle);
            View5.Children.Add(DetailsModel.TimeEnd);

            // View5 goes back into SzczegolyGrid only after all its children are attached. The
            // same DetailsModel that came in is returned, now holding the configured controls.
            SzczegolyGrid.Children.Add(View5);
            SzczegolyGrid.Background = System.Windows.Media.Brushes.White;
            return DetailsModel;

        }
    }

}
