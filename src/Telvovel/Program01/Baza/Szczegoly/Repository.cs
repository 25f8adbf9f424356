using Program01.Produkt;
using System.Collections.Generic;
using System.Management;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls.DataVisualization.Charting;

namespace Program01.Szczegoly
{
    class Repository: Program01.Produkt.Repository
    {
        public static System.Windows.Controls.DataVisualization.Charting.Chart Liniowy2;
        public static System.Windows.Controls.DataVisualization.Charting.Chart Liniowy3;
        public static System.Windows.Controls.DataVisualization.Charting.Chart Liniowy4;
        public static System.Windows.Controls.DataVisualization.Charting.Chart Liniowy5;
        //wykres rodzaj produktu
        public List<Program01.Produkt.Wykres> getListSeriesFromDb(List<Program01.Produkt.Wykres> lista1, int option)
        {
            List<Program01.Produkt.Wykres> _wykresList = new List<Program01.Produkt.Wykres>();
            Style dataPointStyleFromDB;

            Style myStyle = new Style(typeof(LineSeries));
            myStyle.Setters.Add(new Setter(LineSeries.IndependentAxisProperty, Visibility.Hidden));

            SolidColorBrush mySolidColorBrush;
           
            LineSeries series = new LineSeries();
            series.DependentValuePath = "Value";
            series.IndependentValuePath = "Key";
            series.DataPointStyle = myStyle;
            series.ItemsSource = lista1;
            series.Title = "Pet Preference";
            
           
                switch (option)
              {
                    
                    case 9: 
                         dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();
                        
                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(
                            new Setter(LineDataPoint.BackgroundProperty, Brushes.Black));
                        dataPointStyleFromDB.Setters.Add(
                        new Setter(LineDataPoint.ForegroundProperty, Brushes.Black));
                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        wykres.Series.Add(series);
                        
                       
                        break;

                 case 0:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, null));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.ForegroundProperty,null));

                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        wykres.Series.Add(series);


                        break;
                        
                        
                     
                    case 1:
                       dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, Brushes.Red));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.ForegroundProperty,Brushes.Red));
                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        wykres.Series.Add(series);
                        break;

                    case 2:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Green;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, Brushes.Green));

                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;
                        wykres.Series.Add(series);

                        break;

                  
                }

            

         

            return _wykresList;
        }

        //wykres jednostka
        public List<Program01.Produkt.Wykres> getListSeriesLiniowy_2(List<Program01.Produkt.Wykres> lista1, int option)
        {
            List<Program01.Produkt.Wykres> _wykresList = new List<Program01.Produkt.Wykres>();
            Style dataPointStyleFromDB;

            Style myStyle = new Style(typeof(LineSeries));
            myStyle.Setters.Add(new Setter(LineSeries.IndependentAxisProperty, Visibility.Hidden));

            SolidColorBrush mySolidColorBrush;

            LineSeries series = new LineSeries();
            series.DependentValuePath = "Value";
            series.IndependentValuePath = "Key";
            series.DataPointStyle = myStyle;
            series.ItemsSource = lista1;
            series.Title = "Pet Preference";


            switch (option)
            {


                        case 9:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(
                            new Setter(LineDataPoint.BackgroundProperty, Brushes.Black));
                        dataPointStyleFromDB.Setters.Add(
                        new Setter(LineDataPoint.ForegroundProperty, Brushes.Black));
                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        Liniowy2.Series.Add(series);


                        break;

                    case 0:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, null));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.ForegroundProperty, null));

                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        Liniowy2.Series.Add(series);


                        break;




                    case 1:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, Brushes.Red));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.ForegroundProperty, Brushes.Red));
                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        Liniowy2.Series.Add(series);
                        break;

                    case 2:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Green;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, Brushes.Green));

                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;
                        Liniowy2.Series.Add(series);

                        break;


                }





            return _wykresList;
        }


        //wykres odpowiedezialnosc producenta
        public List<Program01.Produkt.Wykres> getListSeriesLiniowy_3(List<Program01.Produkt.Wykres> lista1, int option)
        {
            List<Program01.Produkt.Wykres> _wykresList = new List<Program01.Produkt.Wykres>();
            Style dataPointStyleFromDB;

            Style myStyle = new Style(typeof(LineSeries));
            myStyle.Setters.Add(new Setter(LineSeries.IndependentAxisProperty, Visibility.Hidden));

            SolidColorBrush mySolidColorBrush;

            LineSeries series = new LineSeries();
            series.DependentValuePath = "Value";
            series.IndependentValuePath = "Key";
            series.DataPointStyle = myStyle;
            series.ItemsSource = lista1;
            series.Title = "Pet Preference";


            switch (option)
            {


                        case 9:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(
                            new Setter(LineDataPoint.BackgroundProperty, Brushes.Black));
                        dataPointStyleFromDB.Setters.Add(
                        new Setter(LineDataPoint.ForegroundProperty, Brushes.Black));
                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        Liniowy3.Series.Add(series);


                        break;

                    case 0:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, null));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.ForegroundProperty, null));

                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        Liniowy3.Series.Add(series);


                        break;




                    case 1:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, Brushes.Red));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.ForegroundProperty, Brushes.Red));
                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        Liniowy3.Series.Add(series);
                        break;

                    case 2:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Green;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, Brushes.Green));

                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;
                        Liniowy3.Series.Add(series);

                        break;


                }





            return _wykresList;
        }

        //wykres srednia ocena
        public List<Program01.Produkt.Wykres> getListSeriesLiniowy_4(List<Program01.Produkt.Wykres> lista1, int option)
        {
            List<Program01.Produkt.Wykres> _wykresList = new List<Program01.Produkt.Wykres>();
            Style dataPointStyleFromDB;

            Style myStyle = new Style(typeof(LineSeries));
            myStyle.Setters.Add(new Setter(LineSeries.IndependentAxisProperty, Visibility.Hidden));

            SolidColorBrush mySolidColorBrush;

            LineSeries series = new LineSeries();
            series.DependentValuePath = "Value";
            series.IndependentValuePath = "Key";
            series.DataPointStyle = myStyle;
            series.ItemsSource = lista1;
            series.Title = "Pet Preference";


            switch (option)
            {


                        case 9:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(
                            new Setter(LineDataPoint.BackgroundProperty, Brushes.Black));
                        dataPointStyleFromDB.Setters.Add(
                        new Setter(LineDataPoint.ForegroundProperty, Brushes.Black));
                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        Liniowy4.Series.Add(series);


                        break;

                    case 0:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, null));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.ForegroundProperty, null));

                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        Liniowy4.Series.Add(series);


                        break;




                    case 1:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, Brushes.Red));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.ForegroundProperty, Brushes.Red));
                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        Liniowy4.Series.Add(series);
                        break;

                    case 2:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Green;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, Brushes.Green));

                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;
                        Liniowy4.Series.Add(series);

                        break;


                }





            return _wykresList;
        }

        //wykres ilosc ocen
        public List<Program01.Produkt.Wykres> getListSeriesLiniowy_5(List<Program01.Produkt.Wykres> lista1, int option)
        {
            List<Program01.Produkt.Wykres> _wykresList = new List<Program01.Produkt.Wykres>();
            Style dataPointStyleFromDB;

            Style myStyle = new Style(typeof(LineSeries));
            myStyle.Setters.Add(new Setter(LineSeries.IndependentAxisProperty, Visibility.Hidden));

            SolidColorBrush mySolidColorBrush;

            LineSeries series = new LineSeries();
            series.DependentValuePath = "Value";
            series.IndependentValuePath = "Key";
            series.DataPointStyle = myStyle;
            series.ItemsSource = lista1;
            series.Title = "Pet Preference";


            switch (option)
            {


                        case 9:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(
                            new Setter(LineDataPoint.BackgroundProperty, Brushes.Black));
                        dataPointStyleFromDB.Setters.Add(
                        new Setter(LineDataPoint.ForegroundProperty, Brushes.Black));
                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        Liniowy5.Series.Add(series);


                        break;

                    case 0:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, null));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.ForegroundProperty, null));

                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        Liniowy5.Series.Add(series);


                        break;




                    case 1:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, Brushes.Red));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.ForegroundProperty, Brushes.Red));
                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        Liniowy5.Series.Add(series);
                        break;

                    case 2:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Green;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, Brushes.Green));

                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;
                        Liniowy5.Series.Add(series);

                        break;


                }





            return _wykresList;
        }
    }
}
