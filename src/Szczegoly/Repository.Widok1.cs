/*
 * Builds the details screen for one product inside the shared View1 panel, fills the controls held
 * by a details Model, and returns that same model. showdetails first detaches View1 from
 * SzczegolyGrid and creates fresh TopRow, Params and GridKolowy grids. It then fills them with
 * three groups: a header bar holding the name and the edit and back buttons, a parameter block
 * holding max, min, alarm count and a report button, and a gauge area holding two charts, a white
 * ellipse and the temperature text. The gauge fill is the product's current reading as a share of
 * the span between the absolute max and min limits. The three static time strings must be set
 * before the call, because each build copies them into the time labels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Data.SqlServerCe;
using System.Windows.Controls.DataVisualization.Charting;


namespace Program01.Szczegoly
{
    partial class Repository : Produkt.Repository 
    {
         
        /// <summary>
        /// Shared by every Repository instance. showdetails copies these three strings into the
        /// TimeStart, TimeMiddle and TimeEnd labels, so a value still null gives an empty label.
        /// </summary>
        public static string StaticTimeStart = null;
        public static string StaticTimeMiddle = null;
        public static string StaticTimeEnd = null;

        /// <summary>
        /// Lays out the details view for prod using the controls owned by DetailsModel, then
        /// returns DetailsModel itself. The limit and alarm labels read the class members Max, Min
        /// and Rekordy. typTemp picks the unit suffix, and status becomes the text of the status
        /// label.
        /// </summary>
        public Model showdetails(Produkt.Model prod,Model DetailsModel, int max, int min, int LiczbaAlarmow, int typTemp, string status)
        {
            // Each of the four brushes wraps an image decoded from an application resource at a
            // relative path, so every image must be present as a resource. Brush1 backs the report
            // button, Brush2 the edit button, Brush3 the back button and Brush4 the header strip.
            Uri relUri = new Uri("images/top_Static_Btn_Help.png", System.UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo st = System.Windows.Application.GetResourceStream(relUri);
            System.Windows.Media.Imaging.BitmapFrame frame = System.Windows.Media.Imaging.BitmapFrame.Create(st.Stream);
            System.Windows.Media.ImageBrush Brush1 = new System.Windows.Media.ImageBrush();
            Brush1.ImageSource = frame;

            Uri relUri1 = new Uri("images/List_top_btn_Edytuj.gif", System.UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo st1 = System.Windows.Application.GetResourceStream(relUri1);
            System.Windows.Media.Imaging.BitmapFrame frame1 = System.Windows.Media.Imaging.BitmapFrame.Create(st1.Stream);
            System.Windows.Media.ImageBrush Brush2 = new System.Windows.Media.ImageBrush();
            Brush2.ImageSource = frame1;


            Uri relUri2 = new Uri("images/btn_Wroc_ListEdit.png", System.UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo st2 = System.Windows.Application.GetResourceStream(relUri2);
            System.Windows.Media.Imaging.BitmapFrame frame2 = System.Windows.Media.Imaging.BitmapFrame.Create(st2.Stream);
            System.Windows.Media.ImageBrush Brush3 = new System.Windows.Media.ImageBrush();
            Brush3.ImageSource = frame2;

            Uri relUri3 = new Uri("images/TopList.png", System.UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo st3 = System.Windows.Application.GetResourceStream(relUri3);
            System.Windows.Media.Imaging.BitmapFrame frame3 = System.Windows.Media.Imaging.BitmapFrame.Create(st3.Stream);
            System.Windows.Media.ImageBrush Brush4 = new System.Windows.Media.ImageBrush();
            Brush4.ImageSource = frame3;

            // The centre (110,80) is kept, but the angle of -50 is replaced by -90 before use. The
            // same RotateTransform object goes into the pie chart's group and is also set directly
            // on the signed chart, so changing its angle or centre moves both charts.
            RotateTransform myRotateTransform = new RotateTransform(-50,110,80);
            System.Windows.Media.ScaleTransform myScaleXFlipTransform = new System.Windows.Media.ScaleTransform();
            System.Windows.Media.TransformGroup transGroup = new System.Windows.Media.TransformGroup();


            wykres.BorderThickness = new System.Windows.Thickness(0);
            Repository.chartLiniowy.BorderThickness = new System.Windows.Thickness(0);

            liniowy.BorderThickness = new System.Windows.Thickness(0);
           
            // New grids are created on every call, so the controls built below are added to empty
            // containers.
            GridKolowy = new Grid();       
            TopRow = new Grid();
            Params = new Grid();

            // View1 is detached here and added back to SzczegolyGrid near the end. A WPF element
            // may have only one parent, so adding it while it is still attached would throw.
            SzczegolyGrid.Children.Remove(View1);
          
            View1.Height = 330;
            View1.Width = 1024;
            View1.Margin = new Thickness(0, 0, 0, 0);
            
            View1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            View1.VerticalAlignment = System.Windows.VerticalAlignment.Top;

            float val; 
            // For an offline product the stored reading is reset to zero. This makes val 0, leaves
            // the gauge empty, and makes the later sign check choose the pie chart.
            if(!prod.isOnLine)
            {
                prod.setTempValue_1(0);
                val = 0;
                DetailsModel.PieChart.Value = 0;
                DetailsModel.ChartSing.Value = 0;
                DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                DetailsModel.PieChart.Visibility = Visibility.Visible;

            }
            else
            val = Math.Abs(prod.getTempValue_1());
                
            // Both limits enter as magnitudes, so range is the full span across zero. For example,
            // max 50 and min -20 give a range of 70.
            int maxVal = Math.Abs(prod.getMaxTemp());
            int minVal = Math.Abs(prod.getMintemp());
            int range = minVal + maxVal;
            double percentage;
            // When getSepEnabParam returns 1, the reading is treated as tenths, matching the
            // division by 10 when the temperature text is built. Multiplying by 10 instead of 100
            // then gives the same percentage: val 350 over range 70 gives 50, just as val 35 does
            // on the other branch. A range of zero yields 0 instead of dividing by zero.
            if (prod.getSepEnabParam() == 1)
            {
                percentage = range != 0 ? val * 10 / range : 0;
            }
            else
                percentage = range != 0 ? val * 100 / range : 0;

    
            // A new produkt model is created on each call. It receives the name, the ID and
            // references to the same Max, Min and Alarmy labels, so a change made through produkt
            // changes what is displayed.
            produkt = new Model();

            produkt.Name = DetailsModel.Name;
            id = DetailsModel.ID;
            produkt.ID = DetailsModel.ID;

            // A value of 0 selects Celsius and 1 selects Fahrenheit. Any other value keeps the
            // Celsius default.
            String typ = " °C";
            if (typTemp == 0)
            {
                typ = " °C";
            }
            else if (typTemp == 1)
            {
                typ = " °F";
            }

            GridKolowy.Height = 250;
            GridKolowy.Width = 250;
            GridKolowy.ShowGridLines = false;
            // This red background is replaced by white further down, before the grid is added to
            // the view.
            GridKolowy.Background = Brushes.Red;

            GridKolowy.Margin = new Thickness(0, 20, 0, 0);
            GridKolowy.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            GridKolowy.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            View1.Children.Remove(TopRow);
            View1.Children.Remove(Params);
            View1.Children.Remove(GridKolowy);
         
            GridKolowy.Children.Clear();
            Params.Children.Clear();
            TopRow.Children.Clear();
            
            Params.Height = 200;
            Params.Width = 230;
            // The left margin of 720 places the parameter block on the right side of the 1024-wide
            // view.
            Params.Margin = new Thickness(720, 55, 0, 0);
            Params.VerticalAlignment = System.Windows.VerticalAlignment.Top;
           
            TopRow.Height = 36;
            TopRow.Width = 1024;
            TopRow.Background = Brush4;
            TopRow.Margin = new Thickness(0, 0, 0, 0);
            TopRow.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            TopRow.ShowGridLines = true;

            // A z-index of 990 draws the header above the other children of View1, except the time
            // labels, which use 995 and 1000.
            Panel.SetZIndex(TopRow, 990);

            // The details view always reports sensor number 1. Working is a 5-pixel, read-only
            // grey strip at the left end of the header.
            DetailsModel.NrCzujnika = 1;
            DetailsModel.Working.Height = 36;
            DetailsModel.Working.Width = 5;
            DetailsModel.Working.BorderThickness = new System.Windows.Thickness(0);
            DetailsModel.Working.Background = Brushes.LightGray;
            DetailsModel.Working.BorderBrush = new SolidColorBrush(Colors.LightGray);
            DetailsModel.Working.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            DetailsModel.Working.Margin = new Thickness(0, 0, 0, 0);
            DetailsModel.Working.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.Working.Foreground = new SolidColorBrush(Colors.LightGray);
            DetailsModel.Working.IsReadOnly = true;
            TopRow.Children.Add(DetailsModel.Working);

            DetailsModel.Nazwa.Height = 33;
            DetailsModel.Nazwa.Width = 150;
            DetailsModel.Nazwa.Content = DetailsModel.Name;
            DetailsModel.Nazwa.FontSize = 14;
            DetailsModel.Nazwa.Margin = new Thickness(85, 2, 0, 0);
            DetailsModel.Nazwa.VerticalAlignment = VerticalAlignment.Center;
            DetailsModel.Nazwa.HorizontalAlignment = HorizontalAlignment.Left;
            TopRow.Children.Add(DetailsModel.Nazwa);

            produkt.Name = DetailsModel.Name;
            
            // setStyle supplies height, width, padding and a margin array that is read at indexes
            // 0 to 3, so that array must hold at least four values.
            ESCO4.Produkt.View viewStyle1 = setStyle("details_btnEdit");
            DetailsModel.Edycja.Height = viewStyle1.height;
            DetailsModel.Edycja.Width = viewStyle1.width;
            DetailsModel.Edycja.FontSize = 12;
            DetailsModel.Edycja.Background = Brush2;
            DetailsModel.Edycja.BorderThickness = new Thickness(0);
            DetailsModel.Edycja.Content = gettranslate_desc("list_btnEdit");
            DetailsModel.Edycja.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
            DetailsModel.Edycja.Click += new RoutedEventHandler(goToEditParams);
            DetailsModel.Edycja.Margin = new Thickness(viewStyle1.margin[0], viewStyle1.margin[1], viewStyle1.margin[2], viewStyle1.margin[3]);
            // The model reaches the click handler through Tag, wrapped in a one-element array. The
            // back and report buttons use the same pattern.
            DetailsModel.Edycja.Tag = new Model[] { DetailsModel };
            DetailsModel.Edycja.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            DetailsModel.Edycja.Style = btn_styl;
            DetailsModel.Edycja.Padding = new Thickness(viewStyle1.padding, 0, 0, 0);
            TopRow.Children.Add(DetailsModel.Edycja);

            ESCO4.Produkt.View viewStyle2 = setStyle("btn_wroc_alert");
            DetailsModel.Wroc.Height = viewStyle2.height;
            DetailsModel.Wroc.Width = viewStyle2.width;
            DetailsModel.Wroc.Content = gettranslate_desc("btn_wroc");
            DetailsModel.Wroc.FontSize = 12;
            DetailsModel.Wroc.Background = Brush3;
            DetailsModel.Wroc.BorderThickness = new Thickness(0);
            // The back button calls wrocdoListyControler. Its text sits at the left, indented by
            // the padding taken from the style.
            DetailsModel.Wroc.Click += new RoutedEventHandler(wrocdoListyControler);
            DetailsModel.Wroc.Margin = new Thickness(viewStyle2.margin[0], viewStyle2.margin[1], viewStyle2.margin[2], viewStyle2.margin[3]);
            DetailsModel.Wroc.Tag = new Model[] { DetailsModel };
            DetailsModel.Wroc.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            DetailsModel.Wroc.HorizontalContentAlignment = HorizontalAlignment.Left;
            DetailsModel.Wroc.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.Wroc.Style = btn_styl;
            DetailsModel.Wroc.Padding = new Thickness(viewStyle2.padding, 0, 0, 0);
            TopRow.Children.Add(DetailsModel.Wroc);
           
            View1.Children.Add(TopRow);

            DetailsModel.Max.Height = 30;
            DetailsModel.Max.Width = 100;
            // The text joins the Max member with the unit suffix, giving "Max: " followed by the
            // value and " °C" or " °F". setMax hands the label to the model.
            DetailsModel.Max.Content = "Max: " + Max + typ;
            DetailsModel.Max.FontSize = 14;
            DetailsModel.Max.Margin = new Thickness(70, 20, 0, 0);
            DetailsModel.setMax(DetailsModel.Max);
            DetailsModel.Max.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Max);
            produkt.Max = DetailsModel.Max;
            
            
            DetailsModel.Min.Height = 30;
            DetailsModel.Min.Width = 100;
            DetailsModel.Min.Content = "Min: " + Min + typ;
            DetailsModel.Min.FontSize = 14;
            DetailsModel.Min.Margin = new Thickness(70, 50, 0, 0);
            DetailsModel.setMin(DetailsModel.Min);
            DetailsModel.Min.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Min);
            produkt.Min = DetailsModel.Min;
            
            DetailsModel.Alarmy.Height = 30;
            DetailsModel.Alarmy.Width = 180;
            // The count shown comes from the Rekordy member, after the translated caption and a
            // colon.
            DetailsModel.Alarmy.Content = gettranslate_desc("liczba_alarmow") + ": " + Rekordy;
            DetailsModel.Alarmy.FontSize = 14;
            DetailsModel.Alarmy.Margin = new Thickness(100, 80, 0, 0);
            DetailsModel.setAlarmLab(DetailsModel.Alarmy);
            DetailsModel.Alarmy.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Alarmy.HorizontalAlignment = HorizontalAlignment.Left;
            Params.Children.Add(DetailsModel.Alarmy);
            produkt.Alarmy = DetailsModel.Alarmy;
            
            ESCO4.Produkt.View viewStyle3 = setStyle("details_raport");
            DetailsModel.Raport.Height = viewStyle3.height;
            DetailsModel.Raport.Width = viewStyle3.width;
            DetailsModel.Raport.Content = gettranslate_desc("raport");
            DetailsModel.Raport.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            DetailsModel.Raport.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            DetailsModel.Raport.Background = Brush1;
            DetailsModel.Raport.BorderThickness = new Thickness(0);
            DetailsModel.Raport.FontSize = 12;
            DetailsModel.Raport.Margin = new Thickness(viewStyle3.margin[0], viewStyle3.margin[1], viewStyle3.margin[2], viewStyle3.margin[3]);
            DetailsModel.setRaport(DetailsModel.Raport);
            // The report button calls showDialogReport with the model in Tag. It sits in Params
            // below the three labels.
            DetailsModel.Raport.Click += new RoutedEventHandler(showDialogReport);
            DetailsModel.Raport.Tag = new Model[] { DetailsModel };
            DetailsModel.Raport.VerticalAlignment =VerticalAlignment.Top;
            DetailsModel.Raport.Style = btn_styl;
            DetailsModel.Raport.Padding = new Thickness(viewStyle3.padding, 0, 0, 0);
        
            Params.Children.Add(DetailsModel.Raport);
            
            DetailsModel.Status1.Height = 30;
            DetailsModel.Status1.Width = 205;
            DetailsModel.Status1.Content = status;
            DetailsModel.Status1.FontSize = 15;
            // The background colour is copied from prod.StatusParam, and the text comes from the
            // status argument.
            DetailsModel.Status1.Background = prod.StatusParam.Background;
            DetailsModel.Status1.BorderBrush = new SolidColorBrush(Colors.Violet);
            // Status1 and ListStatus share the margin (45,285). ListStatus is added to View1
            // later, so its 5-pixel strip is drawn over the left edge of the status label.
            DetailsModel.Status1.Margin = new Thickness(45, 285, 0, 0);
            DetailsModel.setStatus(DetailsModel.Status1);
            DetailsModel.Status1.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.Status1.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Status1.HorizontalContentAlignment = HorizontalAlignment.Center;
            DetailsModel.Status1.VerticalContentAlignment = VerticalAlignment.Center;
            
            GridKolowy.Background = Brushes.White;
            // Both charts are detached before being added to GridKolowy, because a control may
            // have only one parent panel.
            GridKolowy.Children.Remove(DetailsModel.ChartSing);
            GridKolowy.Children.Remove(DetailsModel.PieChart);
            
       

            // The chart value is the percentage as a fraction, so 50 becomes 0.5. The signed chart
            // receives the same fraction below.
            DetailsModel.PieChart.Value = percentage/100;
            DetailsModel.PieChart.Height = 168;
            DetailsModel.PieChart.Width = 188;
            DetailsModel.PieChart.BorderThickness = new Thickness(0);
            DetailsModel.PieChart.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.PieChart.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            DetailsModel.PieChart.FgBrush = new SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.FontBrush = new SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.BgBrush = new SolidColorBrush(ColorBorder);
            // The hole takes the background of the PieChart inside the produkt model created
            // earlier in this call.
            DetailsModel.PieChart.HoleBrush = produkt.PieChart.Background;
            DetailsModel.PieChart.Margin = new Thickness(-144, 0, 0, 0);
            DetailsModel.PieChart.RenderTransformOrigin = new Point(1.0, 0.1);

            // The pie chart is first mirrored horizontally with ScaleX -1, then rotated by -90
            // degrees about (110,80). The order of the group's children matters because they are
            // applied in sequence.
            myRotateTransform.Angle = -90;
            myScaleXFlipTransform.ScaleX = -1;
            myScaleXFlipTransform.ScaleY = 1;
            transGroup.Children.Add(myScaleXFlipTransform);
            transGroup.Children.Add(myRotateTransform);

            DetailsModel.PieChart.RenderTransform = transGroup;
            // The sign of the raw reading picks which chart shows: zero or below shows the pie
            // chart, above zero shows the signed chart. Only one of the two is visible at a time,
            // and this choice replaces the visibility set in the offline branch.
            if (prod.getTempValue_1() <= 0)
            {
                DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                DetailsModel.PieChart.Visibility = Visibility.Visible;
            }
            else if (prod.getTempValue_1() > 0)
            {
                DetailsModel.PieChart.Visibility = Visibility.Hidden;
                DetailsModel.ChartSing.Visibility = Visibility.Visible;
            }  

            DetailsModel.ChartSing.Value = percentage/100;
            DetailsModel.ChartSing.Height = 168;
            DetailsModel.ChartSing.Width = 188;
            DetailsModel.ChartSing.BorderThickness = new Thickness(0);
            DetailsModel.ChartSing.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.ChartSing.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            // The signed chart uses fixed red and blue brushes, while the pie chart uses the
            // configured ColorSignedChart.
            DetailsModel.ChartSing.FgBrush = new SolidColorBrush(Colors.Red);
            DetailsModel.ChartSing.FontBrush = new SolidColorBrush(Colors.Blue);
            DetailsModel.ChartSing.BgBrush = new SolidColorBrush(ColorBorder);
            DetailsModel.ChartSing.HoleBrush = produkt.PieChart.Background;
            DetailsModel.ChartSing.Margin = new Thickness(25, 35, 0, 0);

           
            myRotateTransform.Angle = -90;
            // This is the same RotateTransform object as in transGroup, so the signed chart gets
            // the rotation without the mirroring.
            DetailsModel.ChartSing.RenderTransform = myRotateTransform;
      
            
            GridKolowy.Children.Add(DetailsModel.PieChart);
            GridKolowy.Children.Add(DetailsModel.ChartSing);
            
            // A white circle with no stroke, drawn over the gauge grid. It is added to View1 after
            // GridKolowy, so it appears above the charts and below the temperature text added
            // later.
            DetailsModel.EllipseImg.Height = 155;
            DetailsModel.EllipseImg.Width = 155;
            DetailsModel.EllipseImg.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.EllipseImg.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            SolidColorBrush mySolidColorBrush = new SolidColorBrush();
            mySolidColorBrush.Color = Colors.White;
            SolidColorBrush mySolidColorBrush2 = new SolidColorBrush();
            mySolidColorBrush2.Color = Colors.Black;
            DetailsModel.EllipseImg.StrokeThickness = 0;
            DetailsModel.EllipseImg.Stroke = mySolidColorBrush2;
            DetailsModel.EllipseImg.Fill = mySolidColorBrush;
            DetailsModel.EllipseImg.Margin = new Thickness(72, 88, 0, 0);
            
            View1.Children.Add(GridKolowy);
            View1.Children.Add(DetailsModel.EllipseImg);  

            DetailsModel.Temp.Width = 130;
            DetailsModel.Temp.FontSize = 28;
            DetailsModel.Temp.Foreground = new SolidColorBrush(ColorTempValue);
            DetailsModel.Temp.Background = new SolidColorBrush(Colors.White);
            DetailsModel.Temp.BorderBrush = new SolidColorBrush(Colors.Violet);
            DetailsModel.Temp.Margin = new Thickness(85, 140, 0, 0);
            DetailsModel.Temp.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.Temp.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            DetailsModel.Temp.HorizontalContentAlignment = HorizontalAlignment.Center;
            // Offline products show a dash. When getSepEnabParam returns 1, the reading is divided
            // by 10 before the unit is appended; otherwise it is shown as stored.
            if (!prod.isOnLine)
            {
                DetailsModel.Temp.Content = "   -    ";
            }
            else if (prod.getSepEnabParam() == 1)
            {
                
                DetailsModel.Temp.Content = prod.getTempValue_1()/10 + typ;
            }else
            DetailsModel.Temp.Content = prod.getTempValue_1()+ typ;
      
            View1.Children.Add(DetailsModel.Status1);
            View1.Children.Add(DetailsModel.Temp);

            View1.Children.Add(Params);

            DetailsModel.ListStatus.Height = 30;
            DetailsModel.ListStatus.Width = 5;
            // The colour of the thin list-status strip is copied from prod.ListStatus.
            DetailsModel.ListStatus.Background = prod.ListStatus.Background;
            DetailsModel.ListStatus.BorderThickness = new Thickness(0);
            DetailsModel.ListStatus.IsReadOnly = true;
            DetailsModel.ListStatus.Margin = new Thickness(45, 285, 0, 0);
            DetailsModel.ListStatus.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.ListStatus.HorizontalAlignment = HorizontalAlignment.Left;
            View1.Children.Add(DetailsModel.ListStatus);


            // The sensor name label is added only when the product's Widok value is greater than
            // 1.
            if (prod.Widok > 1)
            {
                DetailsModel.Czujnik_1.Height = 33;
                DetailsModel.Czujnik_1.Width = 120;
                DetailsModel.Czujnik_1.Content = prod.getCzujnik_1();
                DetailsModel.Czujnik_1.FontSize = 17;
                DetailsModel.Czujnik_1.Margin = new Thickness(90, 45, 0, 0);
                DetailsModel.Czujnik_1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                DetailsModel.Czujnik_1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                DetailsModel.Czujnik_1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                View1.Children.Add(DetailsModel.Czujnik_1);
            }

            // The three time labels sit at y 295 and x 300, 500 and 700. TimeStart has z-index
            // 1000 and the other two have 995, so all of them draw above the header's 990.
            DetailsModel.TimeStart.Content = StaticTimeStart;
            DetailsModel.TimeStart.Height = 30;
            DetailsModel.TimeStart.FontSize = 12;
            DetailsModel.TimeStart.Width = 120;
            DetailsModel.TimeStart.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            DetailsModel.TimeStart.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.TimeStart.Margin = new Thickness(300, 295, 0, 0);
            Panel.SetZIndex(DetailsModel.TimeStart, 1000);

            DetailsModel.TimeMiddle.Content = StaticTimeMiddle;
            DetailsModel.TimeMiddle.Height = 30;
            DetailsModel.TimeMiddle.FontSize = 12;
            DetailsModel.TimeMiddle.Width = 120;
            DetailsModel.TimeMiddle.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            DetailsModel.TimeMiddle.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.TimeMiddle.Margin = new Thickness(500, 295, 0, 0);
            Panel.SetZIndex(DetailsModel.TimeMiddle, 995);

            DetailsModel.TimeEnd.Content = StaticTimeEnd;
            DetailsModel.TimeEnd.Height = 30;
            DetailsModel.TimeEnd.FontSize = 12;
            DetailsModel.TimeEnd.Width = 120;
            DetailsModel.TimeEnd.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            DetailsModel.TimeEnd.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.TimeEnd.Margin = new Thickness(700, 295, 0, 0);
            Panel.SetZIndex(DetailsModel.TimeEnd, 995);

            // View1 is added back to SzczegolyGrid only after most of its layout is built. The
            // time labels are added to View1 afterwards and still appear with it.
            Repository.SzczegolyGrid.Children.Add(View1);
            Repository.SzczegolyGrid.Margin = new Thickness(0, 100, 0, 30);

            View1.Children.Add(DetailsModel.TimeStart);
            View1.Children.Add(DetailsModel.TimeMiddle);
            View1.Children.Add(DetailsModel.TimeEnd);

            // The instance passed in is returned, now filled and placed in the view.
            return DetailsModel;
        }
    }

}
