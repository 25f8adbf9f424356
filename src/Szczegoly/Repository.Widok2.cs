/*
 * Builds the detail panel for a product's second sensor inside SzczegolyGrid, laying out a
 * circular gauge, a temperature readout, min/max/alarm labels, a report button, a status bar and
 * three time-axis labels. The gauge fill is the sensor's absolute reading as a percentage of the
 * span between the absolute maximum and minimum temperatures. The controls come from the
 * DetailsModel passed in and are restyled and placed into View2, with the labels and button
 * grouped in a fresh Params grid and the charts in a fresh GridKolowy. View2 is detached from
 * SzczegolyGrid at the start and attached again at the end.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows.Controls.DataVisualization.Charting;
using System.Collections.Generic;

namespace Program01.Szczegoly
{
    partial class Repository : Produkt.Repository
    {
        /// <summary>
        /// Returns the same DetailsModel it received, after its controls are sized, filled and
        /// parented; margin shifts both View2 and the line-chart grid downward, the latter by an
        /// extra 10 pixels.
        /// </summary>
        public Model detailsView2(Program01.Produkt.Model prod, Model DetailsModel, int max, int min, int LiczbaAlarmow, int typTemp, string status, int margin)
        {
            ///////////// tworzenie grafik //////////////////////////
            BitmapFrame tt = BitmapFrame.Create(System.Windows.Application.GetResourceStream(new Uri("images/top_Static_Btn_Help.png", UriKind.Relative)).Stream);
            ImageBrush raportImage = new ImageBrush();
            raportImage.ImageSource = tt;



            BitmapFrame btn_Edit = BitmapFrame.Create(System.Windows.Application.GetResourceStream(new Uri("images/List_top_btn_Edytuj.gif", UriKind.Relative)).Stream);
            ImageBrush editBtnIMG = new ImageBrush();
            editBtnIMG.ImageSource = btn_Edit;



            BitmapFrame btn_Back = BitmapFrame.Create(System.Windows.Application.GetResourceStream(new Uri("images/btn_Wroc_ListEdit.png", UriKind.Relative)).Stream);
            ImageBrush btn_back = new ImageBrush();
            btn_back.ImageSource = btn_Back;

            BitmapFrame btn_List = BitmapFrame.Create(System.Windows.Application.GetResourceStream(new Uri("images/TopList.png", UriKind.Relative)).Stream);
            ImageBrush btn_list = new ImageBrush();
            btn_list.ImageSource = btn_List;


            // Angle -50 around (110, 80); the angle is set to -90 before use, and this one
            // instance is shared by both gauge charts.
            RotateTransform rotate = new RotateTransform(-50, 110d, 80);
            ScaleTransform flip = new ScaleTransform();

            TransformGroup tran_grp = new TransformGroup();

            // Removes the borders of the chart controls held by the class.
            wykres.BorderThickness = new Thickness(0d);
            chartLiniowy.BorderThickness = new Thickness(0d);
            liniowy.BorderThickness = new Thickness(0d);

            // Emptied here and refilled from the StaticTime values once the labels are
            // repositioned further down.
            DetailsModel.TimeStart.Content = null;
            DetailsModel.TimeEnd.Content = null;
            DetailsModel.TimeMiddle.Content = null;






            // Area for the second line chart, indented 90 pixels and placed 10 pixels below the
            // top of View2's offset.
            GridLiniowy2.Height = 250d;
            GridLiniowy2.Width = 540d;
            GridLiniowy2.Margin = new Thickness(90d, margin + 10, 0d, 0d);
            GridLiniowy2.VerticalAlignment = VerticalAlignment.Top;
            GridLiniowy2.HorizontalAlignment = HorizontalAlignment.Center;
            GridLiniowy2.Background = Brushes.White;
            Liniowy2.Height = 280d;
            Liniowy2.Width = 540d;
            Liniowy2.Margin = new Thickness(5d, 5d, 0d, 0d);
            Liniowy2.VerticalAlignment = VerticalAlignment.Top;
            Liniowy2.HorizontalAlignment = HorizontalAlignment.Left;

            // View2 spans 1024 pixels wide and holds every control added below; its top margin is
            // the caller's margin.
            View2.Height = 330;
            View2.Width = 1024;
            View2.Background = Brushes.White;
            View2.Margin = new Thickness(0d, margin, 0d, 0d);
            View2.HorizontalAlignment = HorizontalAlignment.Left;

            View2.VerticalAlignment = VerticalAlignment.Top;
            int tempValue_2;
            // Offline: the stored reading is reset to 0, both gauges are zeroed and the plain
            // PieChart is shown in place of ChartSing.
            if (!prod.isOnLine)
            {
                prod.setTempValue_2(0);
                tempValue_2 = 0;
                DetailsModel.PieChart.Value = 0;
                DetailsModel.ChartSing.Value = 0;
                DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                DetailsModel.PieChart.Visibility = Visibility.Visible;
            }
            else
            {
                // The gauge uses the magnitude of the reading, so -20 and 20 fill the gauge
                // equally.
                tempValue_2 = Math.Abs(prod.getTempValue_2());
            }
            int maxtemp = Math.Abs(prod.getMaxTemp());
            int mintemp = Math.Abs(prod.getMintemp());
            // The span adds the magnitudes of both bounds, e.g. max 50 and min -30 give 80.
            int RangeDegree = mintemp + maxtemp;
            // Percentage of the span, guarded against a zero span; reading 20 over span 80 gives
            // 25. When getSepEnabParam is 1 the reading is taken to be in tenths, so 200 gives 250
            // and the next line divides by 10 to reach 25.
            double valueToPie = RangeDegree != 0 ? tempValue_2 * 100.0 / RangeDegree : 0;
            if (prod.getSepEnabParam() == 1)
                valueToPie = valueToPie / 10;

            // A fresh Model replaces produkt on each call; it receives the name and ID and later
            // the Max, Min and Alarmy labels, and its PieChart background supplies the gauge hole
            // colour.
            produkt = new Model();
            produkt.Name = DetailsModel.Name;
            this.id = DetailsModel.ID;
            produkt.ID = DetailsModel.ID;

            // Unit suffix; any typTemp other than 0 or 1 keeps °C.
            string typ = " °C";
            if (typTemp == 0)
            {
                typ = " °C";
            }
            else if (typTemp == 1)
            {
                typ = " °F";
            }

            // New grids replace the previous references on each call, so the removals and clears
            // below act on these new instances.
            this.GridKolowy = new Grid();
            this.TopRow = new Grid();
            this.Params = new Grid();


            GridKolowy.Height = 250d;
            GridKolowy.Width = 250d;
            GridKolowy.ShowGridLines = false;
            GridKolowy.Background = Brushes.Red;
            GridKolowy.Margin = new Thickness(0, 40d, 0d, 0d);
            GridKolowy.VerticalAlignment = VerticalAlignment.Top;
            GridKolowy.HorizontalAlignment = HorizontalAlignment.Left;











            // View2 is taken out of SzczegolyGrid and added back at the end once its contents are
            // rebuilt.
            SzczegolyGrid.Children.Remove(View2);
            SzczegolyGrid.Children.Remove(this.TopRow);
            SzczegolyGrid.Children.Remove(Params);


            GridKolowy.Children.Clear();

            Params.Children.Clear();
            this.TopRow.Children.Clear();

            // Params is a 200x200 column placed at x 720, to the right of the gauge.
            this.Params.Height = 200d;
            this.Params.Width = 200d;
            this.Params.Margin = new Thickness(720d, 100d, 0d, 0d);
            this.Params.VerticalAlignment = VerticalAlignment.Top;
            // TopRow is a 1-pixel strip in the border colour across the full width, acting as a
            // divider line above the other View2 content.
            this.TopRow.Height = 1d;
            this.TopRow.Width = 1024;
            TopRow.Background = new SolidColorBrush(ColorBorder);
            this.TopRow.Margin = new Thickness(0d, 0d, 0d, 0d);
            this.TopRow.VerticalAlignment = VerticalAlignment.Top;
            this.TopRow.ShowGridLines = true;
            // High z-index keeps the divider drawn over overlapping siblings.
            Panel.SetZIndex(TopRow, 990);


            DetailsModel.Czujnik_2.Height = 33;
            DetailsModel.Czujnik_2.Width = 120d;
            // Sensor caption shown above the gauge at x 90.
            DetailsModel.Czujnik_2.Content = prod.getCzujnik_2();
            DetailsModel.Czujnik_2.FontSize = 17d;
            DetailsModel.Czujnik_2.Margin = new Thickness(90d, 30d, 0d, 0d);
            DetailsModel.Czujnik_2.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Czujnik_2.HorizontalContentAlignment = HorizontalAlignment.Center;
            DetailsModel.Czujnik_2.HorizontalAlignment = HorizontalAlignment.Left;
            // Marks the model as describing sensor number 2.
            DetailsModel.NrCzujnika = 2;
            // The time labels may still belong to GridLiniowy2; a WPF element can have only one
            // parent, and they are added to View2 further down.
            GridLiniowy2.Children.Remove(DetailsModel.TimeStart);
            GridLiniowy2.Children.Remove(DetailsModel.TimeMiddle);
            GridLiniowy2.Children.Remove(DetailsModel.TimeEnd);
            DetailsModel.TimeStart.Content = StaticTimeStart;
            DetailsModel.TimeStart.Height = 30;
            DetailsModel.TimeStart.FontSize = 12;
            DetailsModel.TimeStart.Width = 120d;
            DetailsModel.TimeStart.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeStart.HorizontalAlignment = HorizontalAlignment.Left;
            // The three time labels share y 270 and sit at x 300, 500 and 700 under the chart
            // area; only TimeStart is raised in z-order.
            DetailsModel.TimeStart.Margin = new Thickness(300d, 270d, 0d, 0d);
            Panel.SetZIndex(DetailsModel.TimeStart, 1100);

            DetailsModel.TimeMiddle.Content = StaticTimeMiddle;
            DetailsModel.TimeMiddle.Height = 30;
            DetailsModel.TimeMiddle.FontSize = 12;
            DetailsModel.TimeMiddle.Width = 120d;
            DetailsModel.TimeMiddle.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeMiddle.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.TimeMiddle.Margin = new Thickness(500d, 270d, 0d, 0d);
            DetailsModel.TimeEnd.Content = StaticTimeEnd;
            DetailsModel.TimeEnd.Height = 30;
            DetailsModel.TimeEnd.FontSize = 12;
            DetailsModel.TimeEnd.Width = 120d;
            DetailsModel.TimeEnd.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeEnd.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.TimeEnd.Margin = new Thickness(700d, 270d, 0d, 0d);


            View2.Children.Add(this.TopRow);
            DetailsModel.Max.Height = 30;
            DetailsModel.Max.Width = 100;
            // Text comes from the Max_2 member and the unit suffix, e.g. "Max: 50 °C".
            DetailsModel.Max.Content = "Max: " + Max_2 + typ;
            DetailsModel.Max.FontSize = 14;
            DetailsModel.Max.Margin = new Thickness(20d, 20d, 0d, 0d);
            // The label is registered back on DetailsModel and also stored on produkt.
            DetailsModel.setMax(DetailsModel.Max);
            DetailsModel.Max.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Max);
            produkt.Max = DetailsModel.Max;
            DetailsModel.Min.Height = 30;
            DetailsModel.Min.Width = 100;
            DetailsModel.Min.Content = "Min: " + Min_2 + typ;
            DetailsModel.Min.FontSize = 14;
            DetailsModel.Min.Margin = new Thickness(20d, 50d, 0d, 0d);
            DetailsModel.setMin(DetailsModel.Min);
            DetailsModel.Min.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Min);
            produkt.Min = DetailsModel.Min;
            DetailsModel.Alarmy.Height = 30;
            DetailsModel.Alarmy.Width = 150d;
            // Alarm count text is the translated caption followed by Rekordy.
            DetailsModel.Alarmy.Content = gettranslate_desc("liczba_alarmow") + ": " + Rekordy;
            DetailsModel.Alarmy.FontSize = 14;
            DetailsModel.Alarmy.Margin = new Thickness(60d, 80d, 0d, 0d);
            DetailsModel.setAlarmLab(DetailsModel.Alarmy);
            DetailsModel.Alarmy.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Alarmy);
            produkt.Alarmy = DetailsModel.Alarmy;

            DetailsModel.Raport.Height = 40;
            DetailsModel.Raport.Width = 96;
            DetailsModel.Raport.Content = ("   " + gettranslate_desc("raport"));
            DetailsModel.Raport.HorizontalContentAlignment = HorizontalAlignment.Center;
            DetailsModel.Raport.VerticalContentAlignment = VerticalAlignment.Center;
            // Uses the help image brush loaded at the top as the button face; the leading spaces
            // push the caption past the icon.
            DetailsModel.Raport.Background = raportImage;
            DetailsModel.Raport.BorderThickness = new Thickness(0d);
            DetailsModel.Raport.FontSize = 12d;
            DetailsModel.Raport.Margin = new Thickness(60d, 130d, 0d, 0d);
            DetailsModel.setRaport(DetailsModel.Raport);
            // showDialogReport is attached here; Tag carries the model inside a one-element array
            // so the handler can reach it from the sender.
            DetailsModel.Raport.Click += new RoutedEventHandler(showDialogReport);
            DetailsModel.Raport.Tag = new Model[] { DetailsModel };
            DetailsModel.Raport.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Raport);

            DetailsModel.Status1.Height = 30;
            DetailsModel.Status1.Width = 205d;
            DetailsModel.Status1.Content = status;
            DetailsModel.Status1.FontSize = 15;
            // Status bar background is copied from the product's own status control.
            DetailsModel.Status1.Background = prod.StatusParam.Background;
            DetailsModel.Status1.BorderBrush = new SolidColorBrush(Colors.Violet);
            DetailsModel.Status1.Margin = new Thickness(40d, 285d, 0d, 0d);
            DetailsModel.setStatus(DetailsModel.Status1);
            DetailsModel.Status1.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.Status1.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Status1.HorizontalContentAlignment = HorizontalAlignment.Center;
            DetailsModel.Status1.VerticalContentAlignment = VerticalAlignment.Center;
            // GridKolowy was given a red background above; white is what is finally shown.
            GridKolowy.Background = Brushes.White;

            // Both gauges are detached first so they can be added to the fresh GridKolowy below.
            GridKolowy.Children.Remove(DetailsModel.ChartSing);
            GridKolowy.Children.Remove(DetailsModel.PieChart);
            // The chart value is a fraction: 25 percent becomes 0.25.
            DetailsModel.PieChart.Value = (valueToPie / 100);
            DetailsModel.PieChart.Height = 168;
            DetailsModel.PieChart.Width = 188d;
            DetailsModel.PieChart.BorderThickness = new Thickness(0);
            DetailsModel.PieChart.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.PieChart.VerticalAlignment = VerticalAlignment.Center;
            DetailsModel.PieChart.FgBrush = new SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.FontBrush = new SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.BgBrush = new SolidColorBrush(ColorBorder);
            DetailsModel.PieChart.HoleBrush = produkt.PieChart.Background;
            DetailsModel.PieChart.Margin = new Thickness(-144d, 0d, 0d, 0d);
            // The mirrored pie rotates about an origin near its top-right corner; combined with
            // the -144 left margin this shifts it into view.
            DetailsModel.PieChart.RenderTransformOrigin = new Point(1.0d, 0.1d);
            /////////////ustawnienie transformacji (rotacji) /////////////////
            rotate.Angle = -90d;
            // TransformGroup applies children in order, so the pie is mirrored horizontally first
            // and then rotated -90 degrees.
            flip.ScaleX = -1d;
            flip.ScaleY = 1d;
            tran_grp.Children.Add(flip);
            tran_grp.Children.Add(rotate);
            DetailsModel.PieChart.RenderTransform = tran_grp;
            // The raw signed reading picks the gauge: zero or below shows PieChart, above zero
            // shows ChartSing.
            if (prod.getTempValue_2() <= 0)
            {
                DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                DetailsModel.PieChart.Visibility = Visibility.Visible;
            }
            else
            {
                if (prod.getTempValue_2() > 0)
                {
                    DetailsModel.PieChart.Visibility = Visibility.Hidden;
                    DetailsModel.ChartSing.Visibility = Visibility.Visible;
                }
            }
            // Same fraction as PieChart, but in red with a blue font and without the mirror, so it
            // sweeps in the opposite direction.
            DetailsModel.ChartSing.Value = (valueToPie / 100);
            DetailsModel.ChartSing.Height = 168;
            DetailsModel.ChartSing.Width = 188d;
            DetailsModel.ChartSing.BorderThickness = new Thickness(0);
            DetailsModel.ChartSing.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.ChartSing.VerticalAlignment = VerticalAlignment.Center;
            DetailsModel.ChartSing.FgBrush = new SolidColorBrush(Colors.Red);
            DetailsModel.ChartSing.FontBrush = new SolidColorBrush(Colors.Blue);
            DetailsModel.ChartSing.BgBrush = new SolidColorBrush(ColorBorder);
            DetailsModel.ChartSing.HoleBrush = produkt.PieChart.Background;
            DetailsModel.ChartSing.Margin = new Thickness(25d, 35d, 0d, 0d);
            rotate.Angle = -90d;
            // Shares the rotate instance already used inside PieChart's transform group.
            DetailsModel.ChartSing.RenderTransform = rotate;

            // Both gauges occupy the same grid; only the visibility set above decides which one is
            // seen.
            GridKolowy.Children.Add(DetailsModel.PieChart);
            GridKolowy.Children.Add(DetailsModel.ChartSing);


            // The white circle at (71, 108) covers the gauge centre so the charts appear as a ring
            // behind the temperature text.
            DetailsModel.EllipseImg.Height = 155;
            DetailsModel.EllipseImg.Width = 155;
            DetailsModel.EllipseImg.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.EllipseImg.VerticalAlignment = VerticalAlignment.Top;
            SolidColorBrush whiteBrush = new SolidColorBrush();
            whiteBrush.Color = Colors.White;
            SolidColorBrush blackBrush2 = new SolidColorBrush();
            blackBrush2.Color = Colors.Black;

            DetailsModel.EllipseImg.StrokeThickness = 0;
            DetailsModel.EllipseImg.Stroke = blackBrush2;
            DetailsModel.EllipseImg.Fill = whiteBrush;
            DetailsModel.EllipseImg.Margin = new Thickness(71d, 108d, 0d, 0d);

            // Children added later draw on top when z-index is equal, so the circle covers the
            // gauge and the temperature label covers the circle.
            View2.Children.Add(GridKolowy);
            View2.Children.Add(DetailsModel.EllipseImg);

            DetailsModel.Temp.FontSize = 28d;
            DetailsModel.Temp.Foreground = new SolidColorBrush(ColorTempValue);
            DetailsModel.Temp.Background = new SolidColorBrush(Colors.White);
            DetailsModel.Temp.BorderBrush = new SolidColorBrush(Colors.Violet);
            DetailsModel.Temp.Margin = new Thickness(115d, 160d, 0d, 0d);
            DetailsModel.Temp.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.Temp.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Temp.HorizontalContentAlignment = HorizontalAlignment.Center;
            // The readout uses the signed raw value, unlike the gauge: offline shows a dash,
            // tenths mode turns 253 into "25.3 °C", otherwise the integer is shown as is, e.g. "25
            // °C".
            if (!prod.isOnLine)
            {
                DetailsModel.Temp.Content = "   -    ";
            }
            else if (prod.getSepEnabParam() == 1)
            {
                DetailsModel.Temp.Content = (prod.getTempValue_2() / 10f).ToString("#0.0") + typ;
            }
            else
                DetailsModel.Temp.Content = (prod.getTempValue_2()) + typ;


            View2.Children.Add(DetailsModel.Status1);

            View2.Children.Add(DetailsModel.Temp);
            View2.Children.Add(this.Params);
            // A 5-pixel read-only SandyBrown strip at the same position as Status1; added after
            // it, so it sits over the status bar's left edge.
            DetailsModel.ListStatus.Height = 30;
            DetailsModel.ListStatus.Width = 5;
            DetailsModel.ListStatus.Background = Brushes.SandyBrown;
            DetailsModel.ListStatus.BorderThickness = new Thickness(0);
            DetailsModel.ListStatus.IsReadOnly = true;
            DetailsModel.ListStatus.Margin = new Thickness(40d, 285d, 0d, 0d);
            DetailsModel.ListStatus.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.ListStatus.HorizontalAlignment = HorizontalAlignment.Left;
            View2.Children.Add(DetailsModel.ListStatus);



            View2.Children.Add(DetailsModel.Czujnik_2);



            // Time labels go into View2 rather than GridLiniowy2, placed by their own margins.
            View2.Children.Add(DetailsModel.TimeStart);
            View2.Children.Add(DetailsModel.TimeMiddle);
            View2.Children.Add(DetailsModel.TimeEnd);

            // Reattaches the rebuilt panel.
            SzczegolyGrid.Children.Add(View2);
            SzczegolyGrid.Background = Brushes.White;
            return DetailsModel;
        }
    }
}
