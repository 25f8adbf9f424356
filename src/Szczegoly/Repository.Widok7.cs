/*
 * Builds the details panel for sensor 7. It sizes the chart containers, turns the sensor's reading
 * into a fraction of the configured temperature range, and lays out labels, a report button, a
 * status box and two ring gauges inside View7. View7 is then placed in SzczegolyGrid. The widgets
 * come from the passed DetailsModel and are styled and re-parented here. New GridKolowy, TopRow
 * and Params grids are created on each call and stored in class fields. Both the gauge value and
 * the displayed temperature text depend on whether the product is online and on its separator
 * parameter, which marks readings kept in tenths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization;
using System.Windows.Media.Effects;
using System.Web.UI;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Linq;
using System.Windows.Threading;
using Program01.Produkt;
using System.Data.SqlServerCe;
namespace Program01.Szczegoly
{
    partial class Repository : Program01.Produkt.Repository
    {
        /// <summary>
        /// Returns the same DetailsModel instance it receives, after setting its controls' content,
        /// layout and visibility. The margin argument shifts View7 and the line-chart grid downward
        /// by the same amount.
        /// </summary>
        public Model detailsView7(Program01.Produkt.Model prod, Model DetailsModel, int max, int min, int LiczbaAlarmow, int typTemp, string status, int margin)
        {
            // Each image is read from the application's resources and wrapped in an ImageBrush.
            // Only imageBrushTop is later assigned, as the report button background.
            Uri Uritop = new Uri(@"images/top_Static_Btn_Help.png", UriKind.Relative);
            StreamResourceInfo sriTop = Application.GetResourceStream(Uritop);
            BitmapFrame bitmapFrame = BitmapFrame.Create(sriTop.Stream);
            ImageBrush imageBrushTop = new ImageBrush();
            imageBrushTop.ImageSource = bitmapFrame;

            Uri uri = new Uri(@"images/List_top_btn_Edytuj.gif", UriKind.Relative);
            StreamResourceInfo sri = Application.GetResourceStream(uri);
            BitmapFrame temp = BitmapFrame.Create(sri.Stream);
            ImageBrush brush = new ImageBrush();
            brush.ImageSource = temp;

            Uri backlist = new Uri(@"images/btn_Wroc_ListEdit.png", UriKind.Relative);
            StreamResourceInfo sribackLIst = Application.GetResourceStream(backlist);
            BitmapFrame bitmapFrame2 = BitmapFrame.Create(sribackLIst.Stream);
            ImageBrush imageBrush2 = new ImageBrush();
            imageBrush2.ImageSource = bitmapFrame2;

            Uri topList = new Uri(@"images/TopList.png", UriKind.Relative);
            StreamResourceInfo sritopList = Application.GetResourceStream(topList);
            BitmapFrame bitmapframesTop = BitmapFrame.Create(sritopList.Stream);
            ImageBrush imagebrushTop = new ImageBrush();
            imagebrushTop.ImageSource = bitmapframesTop;

            // One RotateTransform instance is used both inside the pie chart's TransformGroup and
            // directly as ChartSing's RenderTransform. A later change to its Angle therefore
            // affects both gauges. The constructor's -50 degree angle is overwritten with -90
            // before either gauge is drawn.
            RotateTransform rotate = new RotateTransform(-50, 110, 80);
            ScaleTransform scale = new ScaleTransform();
            TransformGroup tg = new TransformGroup();

            wykres.BorderThickness = new Thickness(0);
            chartLiniowy.BorderThickness = new Thickness(0);
            liniowy.BorderThickness = new Thickness(0);

            GridLiniowy7.Height = 250;
            GridLiniowy7.Width = 540;
            // The extra 20 pixels place the line-chart grid just below the top edge of View7,
            // which itself starts at margin.
            GridLiniowy7.Margin = new Thickness(90, margin + 20, 0, 0);
            GridLiniowy7.VerticalAlignment = VerticalAlignment.Top;
            GridLiniowy7.HorizontalAlignment = HorizontalAlignment.Center;
            GridLiniowy7.Background = Brushes.White;

            Liniowy7.Height = 280;
            Liniowy7.Width = 540;
            Liniowy7.Margin = new Thickness(5, 5, 0, 0);
            Liniowy7.VerticalAlignment = VerticalAlignment.Top;
            Liniowy7.HorizontalAlignment = HorizontalAlignment.Left;
          
            View7.Height = 330;
            View7.Width = 1024;
            View7.Background = Brushes.White;
            View7.Margin = new Thickness(0, margin, 0, 0);
            View7.HorizontalAlignment = HorizontalAlignment.Left;
            View7.VerticalAlignment = VerticalAlignment.Top;

            int temp7;
            // When the product is offline, the stored reading is reset to zero. Both gauges are
            // emptied and the pie chart is shown, so the panel displays an empty gauge instead of
            // a stale value.
            if (!prod.isOnLine)
            {
                prod.setTempValue_7(0);
                temp7 = 0;
                DetailsModel.PieChart.Value = 0;
                DetailsModel.ChartSing.Value = 0;
                DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                DetailsModel.PieChart.Visibility = Visibility.Visible;
            }
            else { temp7 = Math.Abs(prod.getTempValue_7()); }
            // The full scale is the sum of the absolute limits, so a range from -50 to 150 spans
            // 200. Because temp7 is also taken as an absolute value, the percentage is never
            // negative. The sign of the reading is shown instead by which gauge is visible.
            // Example: temp7 = 100 with that range gives 100 * 100.0 / 200 = 50.
            int maxTemp = Math.Abs(prod.getMaxTemp());
            int minTemp = Math.Abs(prod.getMintemp());
            int wartoscModulu = minTemp + maxTemp;
            // A zero span would divide by zero, so the percentage falls back to 0 when both limits
            // are 0.
            double value = wartoscModulu != 0 ? (temp7 * 100.0) / wartoscModulu : 0;
            // With the separator parameter at 1, readings are stored in tenths of a degree. The
            // percentage is scaled down by 10, so 50 becomes 5.
            if (prod.getSepEnabParam() == 1)
            {
                value = value / 10;
            }
            // A fresh Model is filled in with this details model's name and ID. The Max, Min and
            // Alarmy labels are attached to it further down.
            produkt = new Model();
            produkt.Name = DetailsModel.Name;
            id = DetailsModel.ID;
            produkt.ID = DetailsModel.ID;
            // Any typTemp other than 0 or 1 keeps the Celsius suffix.
            string typ = " °C";
            if (typTemp == 0)
            {
                typ = " °C";
            }
            else if (typTemp == 1)
            {
                typ = " °F";
            }
            // The three grids are recreated on every call, so their child collections start empty.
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
            // View7 is detached from SzczegolyGrid here so that it can be added again at the end
            // of the method. WPF throws if an element is added to a panel while it still has a
            // parent.
            Produkt.Repository.SzczegolyGrid.Children.Remove(View7);
            Produkt.Repository.SzczegolyGrid.Children.Remove(TopRow);
            Produkt.Repository.SzczegolyGrid.Children.Remove(Params);
            GridKolowy.Children.Clear();
            Params.Children.Clear();
            TopRow.Children.Clear();
            Params.Height = 200;
            Params.Width = 200;
            Params.Margin = new Thickness(720, 100, 0, 0);
            Params.VerticalAlignment = VerticalAlignment.Top;

            // TopRow is a 1-pixel-high, full-width strip in the border colour and works as a
            // separator line at the top of View7.
            TopRow.Height = 1;
            TopRow.Width = 1024;
            TopRow.Background = new SolidColorBrush(ColorBorder);
            TopRow.Margin = new Thickness(0, 0, 0, 0);
            TopRow.VerticalAlignment = VerticalAlignment.Top;
            TopRow.ShowGridLines = true;
            // The high ZIndex draws the separator above the other children of View7 that keep the
            // default ZIndex.
            Panel.SetZIndex(TopRow, 990);
            DetailsModel.Czujnik_7.Height = 33;
            DetailsModel.Czujnik_7.Width = 120;
            DetailsModel.Czujnik_7.Content = prod.getCzujnik_7();
            DetailsModel.Czujnik_7.FontSize = 17;
            DetailsModel.Czujnik_7.Margin = new Thickness(90, 30, 0, 0);
            DetailsModel.Czujnik_7.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Czujnik_7.HorizontalContentAlignment = HorizontalAlignment.Center;
            DetailsModel.Czujnik_7.HorizontalAlignment = HorizontalAlignment.Left;
            // Records which sensor this model now displays.
            DetailsModel.NrCzujnika = 7;
            // The time labels may still belong to GridLiniowy7. They must be removed from it
            // before they are added to View7 below, because an element can have only one parent
            // panel.
            GridLiniowy7.Children.Remove(DetailsModel.TimeStart);
            GridLiniowy7.Children.Remove(DetailsModel.TimeMiddle);
            GridLiniowy7.Children.Remove(DetailsModel.TimeEnd);
            // The three time labels sit on one row at y = 270, at x offsets of 300, 500 and 700.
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
            View7.Children.Add(TopRow);
            DetailsModel.Max.Height = 30;
            DetailsModel.Max.Width = 100;
            // The text comes from the class field Max_7 and the unit suffix, for example "Max: 30
            // °C". The label is also registered on DetailsModel and shared with produkt.
            DetailsModel.Max.Content = "Max: " + Max_7 + typ;
            DetailsModel.Max.FontSize = 14;
            DetailsModel.Max.Margin = new Thickness(20, 20, 0, 0);
            DetailsModel.setMax(DetailsModel.Max);
            DetailsModel.Max.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Max);
            produkt.Max = DetailsModel.Max;
            DetailsModel.Min.Height = 30;
            DetailsModel.Min.Width = 100;
            DetailsModel.Min.Content = "Min: " + Min_7 + typ;
            DetailsModel.Min.FontSize = 14;
            DetailsModel.Min.Margin = new Thickness(20, 50, 0, 0);
            DetailsModel.setMin(DetailsModel.Min);
            DetailsModel.Min.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Min);
            produkt.Min = DetailsModel.Min;
            DetailsModel.Alarmy.Height = 30;
            DetailsModel.Alarmy.Width = 150;
            // The count shown is the Rekordy field, prefixed with the translated caption.
            DetailsModel.Alarmy.Content = gettranslate_desc("liczba_alarmow") + ": " +Rekordy;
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
            DetailsModel.Raport.Background = imageBrushTop;
            DetailsModel.Raport.BorderThickness = new Thickness(0);
            DetailsModel.Raport.FontSize = 12;
            DetailsModel.Raport.Margin = new Thickness(60, 130, 0, 0);
            DetailsModel.setRaport(DetailsModel.Raport);
            // The report handler is attached on each call. The Tag carries a one-element array
            // holding this DetailsModel, so showDialogReport can recover the model from the
            // sender.
            DetailsModel.Raport.Click += new RoutedEventHandler(showDialogReport);
            DetailsModel.Raport.Tag = new Model[] { DetailsModel };
            DetailsModel.Raport.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Raport);
            DetailsModel.Status1.Height = 30;
            DetailsModel.Status1.Width = 205;
            DetailsModel.Status1.Content = status;
            DetailsModel.Status1.FontSize = 15;
            // The status box takes its background from the product's own status control, so its
            // colour matches that control.
            DetailsModel.Status1.Background = prod.StatusParam.Background;
            DetailsModel.Status1.BorderBrush = new SolidColorBrush(Colors.Violet);
            DetailsModel.Status1.Margin = new Thickness(40, 285, 0, 0);
            DetailsModel.setStatus(DetailsModel.Status1);
            DetailsModel.Status1.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.Status1.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Status1.HorizontalContentAlignment = HorizontalAlignment.Center;
            DetailsModel.Status1.VerticalContentAlignment = VerticalAlignment.Center;

            GridKolowy.Background = Brushes.White;
            GridKolowy.Children.Remove(DetailsModel.ChartSing);
            GridKolowy.Children.Remove(DetailsModel.PieChart);
            // The gauges take a fraction, so the percentage is divided by 100. With a span of 200
            // and temp7 = 100, 50 becomes 0.5 (0.05 with the separator enabled).
            DetailsModel.PieChart.Value = value / 100;
            DetailsModel.PieChart.Height = 168;
            DetailsModel.PieChart.Width = 188;
            DetailsModel.PieChart.BorderThickness = new Thickness(0);
            DetailsModel.PieChart.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.PieChart.VerticalAlignment = VerticalAlignment.Center;
            DetailsModel.PieChart.FgBrush = new System.Windows.Media.SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.FontBrush = new System.Windows.Media.SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.BgBrush = new System.Windows.Media.SolidColorBrush(ColorBorder);
            DetailsModel.PieChart.HoleBrush = produkt.PieChart.Background;
            DetailsModel.PieChart.Margin = new Thickness(-144, 0, 0, 0);
            // The pie chart is first mirrored horizontally and then rotated -90 degrees. Its arc
            // therefore starts at the top and grows in the opposite direction to ChartSing, which
            // is only rotated. The order of the group's children matters, since the scale is
            // applied before the rotation.
            DetailsModel.PieChart.RenderTransformOrigin = new Point(1, 0.1);
            rotate.Angle = -90;
            scale.ScaleX = -1;
            scale.ScaleY = 1;
            tg.Children.Add(scale);
            tg.Children.Add(rotate);
            DetailsModel.PieChart.RenderTransform = tg;

            // Only one gauge is visible at a time. A zero or negative reading uses the mirrored
            // pie chart, and a positive reading uses ChartSing. Both are still added to GridKolowy
            // below.
            if (prod.getTempValue_7() <= 0)
            {
                DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                DetailsModel.PieChart.Visibility = Visibility.Visible;
            }
            else if (prod.getTempValue_7() > 0)
            {
                DetailsModel.PieChart.Visibility = Visibility.Hidden;
                DetailsModel.ChartSing.Visibility = Visibility.Visible;                
            }
           // ChartSing gets the same fraction as the pie chart, so whichever gauge is visible
           // shows the same fill.
           DetailsModel.ChartSing.Value = value / 100;
            DetailsModel.ChartSing.Height = 168;
                DetailsModel.ChartSing.Width = 188;
                DetailsModel.ChartSing.BorderThickness = new Thickness(0);
                DetailsModel.ChartSing.HorizontalAlignment = HorizontalAlignment.Left;
                DetailsModel.ChartSing.VerticalAlignment = VerticalAlignment.Center;
                DetailsModel.ChartSing.FgBrush = new SolidColorBrush(Colors.Red);
                DetailsModel.ChartSing.FontBrush = new SolidColorBrush(Colors.Blue);
                DetailsModel.ChartSing.BgBrush = new SolidColorBrush(ColorBorder);
                // Both gauges take their hole colour from the new produkt's PieChart background.
                DetailsModel.ChartSing.HoleBrush = produkt.PieChart.Background;
                DetailsModel.ChartSing.Margin = new Thickness(25, 35, 0, 0);
                rotate.Angle = -90;
                DetailsModel.ChartSing.RenderTransform = rotate;


            GridKolowy.Children.Add(DetailsModel.PieChart);
            GridKolowy.Children.Add(DetailsModel.ChartSing);
            // A white circle with no stroke covers the centre of the gauge ring. The temperature
            // label placed after it sits on top.
            DetailsModel.EllipseImg.Height = 155;
            DetailsModel.EllipseImg.Width = 155;
            DetailsModel.EllipseImg.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.EllipseImg.VerticalAlignment = VerticalAlignment.Top;
            SolidColorBrush fillEllip = new System.Windows.Media.SolidColorBrush();
            fillEllip.Color = System.Windows.Media.Colors.White;
            SolidColorBrush border = new System.Windows.Media.SolidColorBrush();
            border.Color = System.Windows.Media.Colors.Black;
            DetailsModel.EllipseImg.StrokeThickness = 0;
            DetailsModel.EllipseImg.Stroke = border;
            DetailsModel.EllipseImg.Fill = fillEllip;
            DetailsModel.EllipseImg.Margin = new Thickness(71, 108, 0, 0);
            View7.Children.Add(GridKolowy);
            View7.Children.Add(DetailsModel.EllipseImg);
            DetailsModel.Temp.FontSize = 28;
            DetailsModel.Temp.Foreground = new System.Windows.Media.SolidColorBrush(ColorTempValue);
            DetailsModel.Temp.Background = new System.Windows.Media.SolidColorBrush(Colors.White);
            DetailsModel.Temp.BorderBrush = new System.Windows.Media.SolidColorBrush(Colors.Violet);
            DetailsModel.Temp.Margin = new Thickness(115, 160, 0, 0);
            DetailsModel.Temp.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.Temp.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Temp.HorizontalContentAlignment = HorizontalAlignment.Center;
            // Offline products show a dash. With the separator enabled, the stored tenths are
            // formatted with one decimal, so 253 becomes "25.3 °C". Otherwise the raw integer and
            // the suffix are shown.
            if (!prod.isOnLine) { DetailsModel.Temp.Content = "   -    "; }
            else if (prod.getSepEnabParam() == 1)
            {
                value = value / 10;
                DetailsModel.Temp.Content = (prod.getTempValue_7() / 10f).ToString("#0.0") + typ;
            }
            else DetailsModel.Temp.Content = (prod.getTempValue_7() + typ);
            View7.Children.Add(DetailsModel.Status1);
            View7.Children.Add(DetailsModel.Temp);
            View7.Children.Add(Params);
            // ListStatus is a 5-pixel read-only strip at the same margin as Status1. Because it is
            // added after Status1, it draws over that box's left edge as a coloured marker.
            DetailsModel.ListStatus.Height = 30;
            DetailsModel.ListStatus.Width = 5;
            DetailsModel.ListStatus.Background = Brushes.SandyBrown;
            DetailsModel.ListStatus.BorderThickness = new Thickness(0);
            DetailsModel.ListStatus.IsReadOnly = true;
            DetailsModel.ListStatus.Margin = new Thickness(40, 285, 0, 0);
            DetailsModel.ListStatus.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.ListStatus.HorizontalAlignment = HorizontalAlignment.Left;
            View7.Children.Add(DetailsModel.ListStatus);
            View7.Children.Add(DetailsModel.Czujnik_7);
            View7.Children.Add(DetailsModel.TimeStart);
            View7.Children.Add(DetailsModel.TimeMiddle);
            View7.Children.Add(DetailsModel.TimeEnd);
            // View7 is attached to the details grid last, after all of its children are in place.
            SzczegolyGrid.Children.Add(View7);
            SzczegolyGrid.Background = Brushes.White;
            return DetailsModel;
        }

    }
}
