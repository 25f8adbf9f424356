/*
 * Builds one line series per call from a list of Key/Value items and adds it to a chart, with each
 * method targeting its own chart: getListSeriesFromDb adds to wykres, and getListSeriesLiniowy_2
 * to getListSeriesLiniowy_5 add to Liniowy2 to Liniowy5. The option argument picks how the points
 * look: 9 is black, 0 sets the point brushes to null, 1 is red and 2 is green. Any other value
 * builds the series but adds it to no chart. Series.Add only appends, so repeated calls stack new
 * lines on top of the old ones instead of replacing them. Every method returns a new empty list,
 * so the real result is the change to the chart.
 */
using Program01.Produkt;
using System.Collections.Generic;
using System.Management;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls.DataVisualization.Charting;

namespace Program01.Szczegoly
{
    partial class Repository: Program01.Produkt.Repository
    {
        //wykres rodzaj produktu
        public List<Wykres> getListSeriesFromDb(List<Wykres> lista1, int option)
        {
            // Nothing is added to this list below, so callers always get an empty list back; they
            // must read the chart itself to see the series.
            List<Wykres> _wykresList = new List<Wykres>();
            // Only the four handled cases assign this style, so an option outside 0, 1, 2 and 9
            // never creates one.
            Style dataPointStyleFromDB;

            Style myStyle = new Style(typeof(LineSeries));
            myStyle.Setters.Add(new Setter(LineSeries.IndependentAxisProperty, Visibility.Hidden));

            SolidColorBrush mySolidColorBrush;
           
            // Each call makes a new series, so two calls with the same list draw two separate
            // lines on top of each other.
            LineSeries series = new LineSeries();
            // These paths are resolved by name on each item of lista1 at runtime. Key gives the
            // horizontal position and Value the vertical one, so the item type must expose both
            // properties under exactly these names.
            series.DependentValuePath = "Value";
            series.IndependentValuePath = "Key";
            // Each of the four handled cases replaces this with dataPointStyleFromDB. It stays on
            // the series only when option matches no case, and then the series is never added to a
            // chart.
            series.DataPointStyle = myStyle;
            // The series keeps a reference to lista1, not a snapshot of it. List<T> raises no
            // change notifications, so items added to lista1 after this call do not show up on
            // their own.
            series.ItemsSource = lista1;
            // Every series from all five methods gets this same fixed title, so a legend showing
            // several of them repeats one name.
            series.Title = "Pet Preference";
            
           
                // Example: option 1 gives red point brushes with a black series background, option
                // 2 gives green for both, and option 5 matches no case, leaving wykres unchanged.
                switch (option)
              {
                    
                    // Case 9 sets the point background and foreground to black and gives the
                    // series a black background.
                    case 9: 
                         // A null Template leaves each LineDataPoint control with no visual tree,
                         // so no marker is drawn at the points. The brush setters below still
                         // apply to the point controls.
                         dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        // A new SolidColorBrush has no useful colour until Color is set on the
                        // next line. Each case builds its own brush, so no two series share one.
                        mySolidColorBrush = new SolidColorBrush();
                        
                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(
                            new Setter(LineDataPoint.BackgroundProperty, Brushes.Black));
                        dataPointStyleFromDB.Setters.Add(
                        new Setter(LineDataPoint.ForegroundProperty, Brushes.Black));
                        // The per-point style must be set before the series goes into the chart.
                        // If it were set afterwards, points already created would have to be
                        // restyled.
                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        // Adding the series to wykres's Series collection is what puts the line on
                        // screen; the return value does not carry it.
                        wykres.Series.Add(series);
                        
                       
                        break;

                 // Case 0 passes null to both point brush setters, so the points get no brush.
                 // With the template also removed, only the black series background is set.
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
                        
                        
                     
                    // Case 1 sets the point background and foreground to red, while the series
                    // background stays black as in cases 9 and 0.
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

                    // Case 2 is the only case that sets no Foreground, so the points keep whatever
                    // foreground they would have without this style. It is also the only case
                    // whose series background is not black.
                    case 2:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        // Green here matches the point Background setter below, so the point
                        // brushes and the series background use one colour.
                        mySolidColorBrush.Color = Colors.Green;

                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, Brushes.Green));

                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;
                        wykres.Series.Add(series);

                        break;

                  
                }

            

         

            // Always the empty list created at the top of the method, whichever case ran.
            return _wykresList;
        }

        //wykres jednostka
        public List<Wykres> getListSeriesLiniowy_2(List<Wykres> lista1, int option)
        {
            // Same steps as getListSeriesFromDb; only the target chart differs. A change to one
            // colour scheme has to be repeated in all five methods to keep the charts alike.
            List<Wykres> _wykresList = new List<Wykres>();
            Style dataPointStyleFromDB;

            Style myStyle = new Style(typeof(LineSeries));
            myStyle.Setters.Add(new Setter(LineSeries.IndependentAxisProperty, Visibility.Hidden));

            SolidColorBrush mySolidColorBrush;

            // A new series on every call: calling this twice with option 1 leaves two red lines on
            // Liniowy2.
            LineSeries series = new LineSeries();
            series.DependentValuePath = "Value";
            series.IndependentValuePath = "Key";
            // Overwritten in cases 9, 0, 1 and 2. For any other option this style stays, but the
            // series is dropped because nothing adds it.
            series.DataPointStyle = myStyle;
            series.ItemsSource = lista1;
            series.Title = "Pet Preference";


            // Same mapping as getListSeriesFromDb: 9 is black, 0 gives null point brushes, 1 is
            // red, 2 is green, and anything else changes nothing.
            switch (option)
            {


                        case 9:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        // As in the first method, a null template hides the point markers, and the
                        // colour setters only affect the point controls.
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        dataPointStyleFromDB.Setters.Add(
                            new Setter(LineDataPoint.BackgroundProperty, Brushes.Black));
                        dataPointStyleFromDB.Setters.Add(
                        new Setter(LineDataPoint.ForegroundProperty, Brushes.Black));
                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;

                        // The only place the series leaves this method; it goes into Liniowy2's
                        // Series collection.
                        Liniowy2.Series.Add(series);


                        break;

                    case 0:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        // Null values clear both brushes in this style instead of leaving the
                        // setters out.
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

                        // Only Background is set for case 2; Foreground is left unstyled, unlike
                        // cases 9, 0 and 1.
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.BackgroundProperty, Brushes.Green));

                        series.DataPointStyle = dataPointStyleFromDB;
                        series.Background = mySolidColorBrush;
                        Liniowy2.Series.Add(series);

                        break;


                }





            // The returned list is empty; Liniowy2 holds the new series.
            return _wykresList;
        }


        //wykres odpowiedezialnosc producenta
        public List<Wykres> getListSeriesLiniowy_3(List<Wykres> lista1, int option)
        {
            // Same construction again, this time targeting Liniowy3. The cases and their colours
            // match the other four methods line for line.
            List<Wykres> _wykresList = new List<Wykres>();
            Style dataPointStyleFromDB;

            Style myStyle = new Style(typeof(LineSeries));
            myStyle.Setters.Add(new Setter(LineSeries.IndependentAxisProperty, Visibility.Hidden));

            SolidColorBrush mySolidColorBrush;

            // Building the series in full before the switch lets every case just swap the point
            // style and background and then add it.
            LineSeries series = new LineSeries();
            series.DependentValuePath = "Value";
            series.IndependentValuePath = "Key";
            series.DataPointStyle = myStyle;
            // Items are read through Key and Value when Liniowy3 renders them, not at this
            // assignment, so a wrongly named property shows up only when the chart displays.
            series.ItemsSource = lista1;
            series.Title = "Pet Preference";


            // An option outside 0, 1, 2 and 9 skips every case, so Liniowy3 gets no new series
            // from this call.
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

                        // Appends to Liniowy3, keeping the series added by earlier calls.
                        Liniowy3.Series.Add(series);


                        break;

                    case 0:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        // Case 0 again nulls both point brushes, leaving the black series
                        // background as the only colour set.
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

                        // Red for both point brushes in case 1; the series background stays black.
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
                        // Case 2 adds a series whose background and point background are both
                        // green.
                        Liniowy3.Series.Add(series);

                        break;


                }





            // Empty on every path through the switch.
            return _wykresList;
        }

        //wykres srednia ocena
        public List<Wykres> getListSeriesLiniowy_4(List<Wykres> lista1, int option)
        {
            // Same construction, targeting Liniowy4; the options and their colours are the same as
            // in the other methods.
            List<Wykres> _wykresList = new List<Wykres>();
            Style dataPointStyleFromDB;

            Style myStyle = new Style(typeof(LineSeries));
            myStyle.Setters.Add(new Setter(LineSeries.IndependentAxisProperty, Visibility.Hidden));

            SolidColorBrush mySolidColorBrush;

            LineSeries series = new LineSeries();
            series.DependentValuePath = "Value";
            series.IndependentValuePath = "Key";
            series.DataPointStyle = myStyle;
            // lista1 is bound by reference, so later changes to the same list object go to the
            // chart only if it is rebound.
            series.ItemsSource = lista1;
            series.Title = "Pet Preference";


            // The four cases each build a new point style and brush, so no Style or brush object
            // is shared between series or calls.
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

                        // Liniowy4 gains one series per call that reaches a case; nothing here
                        // removes earlier ones.
                        Liniowy4.Series.Add(series);


                        break;

                    case 0:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        // Null point brushes for case 0.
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

                        // Red point brushes for case 1, set as two separate setters on one new
                        // style.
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
                        // After this add, Liniowy4 shows the green series on top of any series
                        // added before.
                        Liniowy4.Series.Add(series);

                        break;


                }





            // The list is new and empty on every call; the series lives only in Liniowy4.
            return _wykresList;
        }

        //wykres ilosc ocen
        public List<Wykres> getListSeriesLiniowy_5(List<Wykres> lista1, int option)
        {
            // Last copy of the same steps, targeting Liniowy5.
            List<Wykres> _wykresList = new List<Wykres>();
            Style dataPointStyleFromDB;

            Style myStyle = new Style(typeof(LineSeries));
            myStyle.Setters.Add(new Setter(LineSeries.IndependentAxisProperty, Visibility.Hidden));

            SolidColorBrush mySolidColorBrush;

            // Key and Value, set just below, are the same binding paths as in the other four
            // methods, so one list type serves all five charts.
            LineSeries series = new LineSeries();
            series.DependentValuePath = "Value";
            series.IndependentValuePath = "Key";
            series.DataPointStyle = myStyle;
            series.ItemsSource = lista1;
            series.Title = "Pet Preference";


            // Same option mapping as above; with an unmatched option this method has no visible
            // effect.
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

                        // Case 9 ends by adding the black-styled series to Liniowy5.
                        Liniowy5.Series.Add(series);


                        break;

                    case 0:
                        dataPointStyleFromDB = new Style(typeof(LineDataPoint));
                        dataPointStyleFromDB.Setters.Add(new Setter(LineDataPoint.TemplateProperty, null));
                        mySolidColorBrush = new SolidColorBrush();

                        mySolidColorBrush.Color = Colors.Black;

                        // As in the other methods, case 0 clears both point brushes with null.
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

                        // Red series added to Liniowy5 for case 1.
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
                        // Green series added to Liniowy5 for case 2.
                        Liniowy5.Series.Add(series);

                        break;


                }





            // Returns the empty list; callers see the change only on Liniowy5.
            return _wykresList;
        }
    }
}
