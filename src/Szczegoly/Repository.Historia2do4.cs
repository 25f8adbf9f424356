/*
 * Loads the stored history of the second, third and fourth temperature readings for one product
 * and prepares the chart state around it. Each selectTemp_N opens Emko.sdf under
 * Plik_Repository.pathProdukt. It reads Temp_N, Data and Alarm from Parametry for a time window
 * and product id, and turns each row into a Wykres point whose Key is UnixSystemTime of the row's
 * date. Along the way it clears the series of its Liniowy chart, puts three time labels (first,
 * middle and last point) on the shared liniowy chart, stores the extremes in Min_N and Max_N, and
 * counts rows with alarm 2 in Rekordy. The three methods share Rekordy, liniowy and the StaticTime
 * fields, so whichever call ran last decides their values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Baml2006;
using Program01.Plik;

namespace Program01.Szczegoly
{
    partial class Repository : Program01.Produkt.Repository
    {
        /// <summary>
        /// Number of rows with Alarm equal to 2 found by the latest selectTemp_2, selectTemp_3 or
        /// selectTemp_4 call. Each call resets it to 0 first, so it never adds up across calls. A
        /// call that throws before the counting loop leaves it at 0.
        /// </summary>
        public int Rekordy = 0;
              
        /// <summary>
        /// Returns the Temp_2 points for product param2 with Data after Tstrat and up to and
        /// including Tend, so a row stamped exactly at Tstrat is left out. On any error the message
        /// is shown in a MessageBox and the points gathered so far are returned, possibly none.
        /// Callers therefore cannot tell a failure from a window with no data.
        /// </summary>
        public List<Wykres> selectTemp_2 (string tabela, string param, string param2, DateTime Tstrat, DateTime Tend)
        {
            // Clears the series of the static Liniowy2 chart before reading.
            Liniowy2.Series.Clear();
            SqlCeConnection conn = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf");
            DateTime dateEnd = Tend;
            DateTime dateStrat = Tstrat;

            liniowy.Background = Brushes.White;
            liniowy.BorderThickness = new Thickness(0);
            wykres.DataContext = null;
            // Min_2 and Max_2 start as "-" and are overwritten only when at least one row is read.
            // An empty window or an early failure therefore leaves "-" for genrePdf to print in
            // the report's min/max section.
            Min_2 = "-";
            Max_2 = "-";
             
            Rekordy = 0;

            List<Wykres> newSerie = new List<Wykres>();       

            try
            {
                conn.Open();
                // The dates and the id go in as parameters, so the window bounds are compared as
                // DateTime values, not formatted text. A null param2 is sent as DBNull.
                SqlCeCommand cmd1 = new SqlCeCommand("SELECT Temp_2, Data, Alarm FROM Parametry WHERE (Data > @dataStart) AND (Data <= @dataEnd) AND (IdProd = @idProd)", conn);
                cmd1.Parameters.Add("@dataStart", SqlDbType.DateTime).Value = dateStrat;
                cmd1.Parameters.Add("@dataEnd", SqlDbType.DateTime).Value = dateEnd;
                cmd1.Parameters.AddWithValue("@idProd", (object)param2 ?? DBNull.Value);
                SqlCeDataAdapter da1 = new SqlCeDataAdapter(cmd1);

                DataTable dt = new DataTable(tabela);
                da1.Fill(dt);
                dt.Columns.Add("Value", typeof(string));
                dt.Columns.Add("Key", typeof(int));

                List<KeyValuePair<string, int>> dummyPoints = new List<KeyValuePair<string, int>>();
                // Holds each row's Alarm value at the same index as the row. It is sized from the
                // filled table, so count3 never runs past its end.
                int[] tabelka = new int[dt.Rows.Count];
                int count3= 0;
                foreach (DataRow row in dt.Rows)
                {
                    // Columns follow the SELECT order: 0 is Temp_2, 1 is Data, 2 is Alarm. The
                    // temperature goes through its string form and float.Parse under the current
                    // culture, and text that does not parse throws into the catch below. Further
                    // down, Key is turned back into a time with AddMinutes, so it is read as
                    // minutes since 1970-01-01.
                    newSerie.Add(new Wykres() { Key = UnixSystemTime(Convert.ToDateTime(row[1])), Value = float.Parse(row[0].ToString()) });
                    // The unboxing cast needs Alarm to come back as an int. Any other stored type
                    // throws InvalidCastException, which ends the read in the catch.
                    tabelka[count3] = (int)row[2];
                    count3++;
                }

                // With no rows, the shared liniowy chart still gets three zero-valued points,
                // labelled with short local times one hour ago, thirty minutes ago and now. Called
                // at 14:30, that gives 13:30, 14:00 and 14:30, so the axis is never left empty.
                // StaticTimeStart, StaticTimeMiddle and StaticTimeEnd are not touched in this
                // branch and keep their earlier values.
                if (newSerie.Count == 0)
                {
                    ObservableCollection<KeyValuePair<string, int>> values2 = new ObservableCollection<KeyValuePair<string, int>>();
                    values2.Add(new KeyValuePair<string, int>(DateTime.Now.AddHours(-1).ToShortTimeString(), 0));
                    values2.Add(new KeyValuePair<string, int>(DateTime.Now.AddMinutes(-30).ToShortTimeString(), 0));
                    values2.Add(new KeyValuePair<string, int>(DateTime.Now.ToShortTimeString(), 0));

                    liniowy.DataContext = values2;

                }
                else if (newSerie.Count > 0)
                {
                    // Index of the middle label, using integer division. Five points give index 2
                    // (the third point), and four points also give index 2. With a single point,
                    // all three labels show the same time.
                    int xx= newSerie.Count / 2;
                    ObservableCollection<KeyValuePair<string, int>> values = new ObservableCollection<KeyValuePair<string, int>>();               
                    // Rebuilds the first, middle and last timestamps from Key as minutes after
                    // midnight 1970-01-01. The query has no ORDER BY, so first and last are simply
                    // the first and last rows as returned.
                    DateTime t1 = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(newSerie[0].Key);
                    DateTime t2 = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(newSerie[xx].Key);
                    DateTime t3 = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(newSerie[newSerie.Count-1].Key);
                    values.Add(new KeyValuePair<string, int>(t1.ToString(), 0));
                    values.Add(new KeyValuePair<string, int>(t2.ToString(), 0));
                    values.Add(new KeyValuePair<string, int>(t3.ToString(), 0));
                    liniowy.DataContext = values;
                    // Unlike selectTemp_3 and selectTemp_4, these labels use DateTime.ToString()
                    // with the current culture's default format, not yyyy-MM-dd HH:mm.
                    StaticTimeStart = t1.ToString();
                    StaticTimeMiddle = t2.ToString();
                    StaticTimeEnd = t3.ToString();

                    Style lineStyle = new Style(typeof(LineDataPoint));//tworzy model markera
                    SolidColorBrush mySolidColorBrush = new SolidColorBrush(Colors.Black);
                    lineStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Green));

                    LineSeries lineSeries = new LineSeries();//tworzy serie liniowa
                    lineSeries.DependentValuePath = "Value";//wartosc zalezna
                    lineSeries.IndependentValuePath = "Key";//wartosc niezalezna
                    lineSeries.ItemsSource = dummyPoints;
                    lineSeries.Title = "emptyVal";//nazwa wyswietlana w serii
                    lineSeries.DataPointStyle = lineStyle;//tworzy znacznik (kropke)
                    lineSeries.Background = mySolidColorBrush;//wybiera kolor serii                   

                    int valueMax = 0;
                    int valueMin = 0;

                    // Seeds both extremes from the first point (i == 0), then widens them. Each
                    // stored value is cast to int, which truncates toward zero: 21.9 becomes 21
                    // and -3.6 becomes -3. The float is compared against the already truncated
                    // int; for example, points 21.7 then 21.9 leave valueMax at 21.
                    for (int i = 0; i < newSerie.Count; i++)
                    {
                        if (i == 0 || newSerie[i].Value > valueMax)
                            valueMax = (int)newSerie[i].Value;
                        if (i == 0 || valueMin > newSerie[i].Value)
                            valueMin = (int)newSerie[i].Value;
                    }
                    Max_2 = valueMax.ToString();
                    Min_2 = valueMin.ToString();

                    Style marker = new Style { };
                    marker.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Aqua));
                    marker.Setters.Add(new Setter(Control.WidthProperty, 0.00));
                    marker.Setters.Add(new Setter(Control.HeightProperty, 0.00));

                    conn.Close();
                }
                // Counts only rows whose Alarm equals 2; other codes such as 1 are ignored. The
                // loop runs after both branches, and an empty table leaves Rekordy at 0.
                for (int i = 0; i < tabelka.Length; i++)
                {
                    if (tabelka[i] == 2)
                    {
                        Rekordy++;
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors from opening the database, the query, float.Parse or the Alarm cast all
                // land here. The user sees only the exception message, and the method still
                // returns normally.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on every path, so the connection is closed after an exception as well.
                conn.Close();
            }

            return newSerie;
        }
        /// <summary>
        /// Same flow as selectTemp_2, but for the Temp_3 column: it clears Liniowy3 and sets Min_3
        /// and Max_3. It also overwrites the shared Rekordy count, the liniowy labels and the
        /// StaticTime fields left by any earlier selectTemp call.
        /// </summary>
        public List<Wykres> selectTemp_3(string tabela, string param, string param2, DateTime Tstrat, DateTime Tend)
        {
            Liniowy3.Series.Clear();
            SqlCeConnection conn = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf");

            DateTime dateEnd = Tend;
            DateTime dateStrat = Tstrat;

            liniowy.Background = Brushes.White;
            liniowy.BorderThickness = new Thickness(0);
            wykres.DataContext = null;
            Min_3 = "-";
            Max_3 = "-";

            // Reset here so the count below reflects only Temp_3's window.
            Rekordy = 0;
            
        List<Wykres> newSerie = new List<Wykres>();

            try
            {
                conn.Open();
                SqlCeCommand cmd1 = new SqlCeCommand("SELECT Temp_3, Data, Alarm FROM Parametry WHERE (Data > @dataStart) AND (Data <= @dataEnd) AND (IdProd = @idProd)", conn);
                cmd1.Parameters.Add("@dataStart", SqlDbType.DateTime).Value = dateStrat;
                cmd1.Parameters.Add("@dataEnd", SqlDbType.DateTime).Value = dateEnd;
                cmd1.Parameters.AddWithValue("@idProd", (object)param2 ?? DBNull.Value);
                SqlCeDataAdapter da1 = new SqlCeDataAdapter(cmd1);

                DataTable dt = new DataTable(tabela);
                da1.Fill(dt);
                dt.Columns.Add("Value", typeof(string));
                dt.Columns.Add("Key", typeof(int));

                List<KeyValuePair<string, int>> dummyPoints = new List<KeyValuePair<string, int>>();
                int[] tabelka = new int[dt.Rows.Count];
                int count3 = 0;
                // Same column positions as the SELECT: Temp_3, Data, Alarm. A non-numeric Temp_3
                // or a non-int Alarm ends the read in the catch with a partial list.
                foreach (DataRow row in dt.Rows)
                {
                    newSerie.Add(new Wykres() { Key = UnixSystemTime(Convert.ToDateTime(row[1])), Value = float.Parse(row[0].ToString()) });
                    tabelka[count3] = (int)row[2];
                    count3++;
                }

                // An empty window gives the three placeholder labels ending at the current time,
                // and leaves Min_3 and Max_3 as "-".
                if (newSerie.Count == 0)
                {
                    ObservableCollection<KeyValuePair<string, int>> values2 = new ObservableCollection<KeyValuePair<string, int>>();
                    values2.Add(new KeyValuePair<string, int>(DateTime.Now.AddHours(-1).ToShortTimeString(), 0));
                    values2.Add(new KeyValuePair<string, int>(DateTime.Now.AddMinutes(-30).ToShortTimeString(), 0));
                    values2.Add(new KeyValuePair<string, int>(DateTime.Now.ToShortTimeString(), 0));

                    liniowy.DataContext = values2;

                }
                else if (newSerie.Count > 0)
                {
                    int xx = newSerie.Count / 2;
                    ObservableCollection<KeyValuePair<string, int>> values = new ObservableCollection<KeyValuePair<string, int>>();
                    DateTime t1 = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(newSerie[0].Key);
                    DateTime t2 = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(newSerie[xx].Key);
                    DateTime t3 = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(newSerie[newSerie.Count - 1].Key);
                    values.Add(new KeyValuePair<string, int>(t1.ToString(), 0));
                    values.Add(new KeyValuePair<string, int>(t2.ToString(), 0));
                    values.Add(new KeyValuePair<string, int>(t3.ToString(), 0));
                    liniowy.DataContext = values;

                    // Formatted as yyyy-MM-dd HH:mm, so seconds are dropped from the labels kept
                    // in the StaticTime fields.
                    StaticTimeStart = t1.ToString("yyyy-MM-dd HH:mm");
                    StaticTimeMiddle = t2.ToString("yyyy-MM-dd HH:mm");
                    StaticTimeEnd = t3.ToString("yyyy-MM-dd HH:mm");

                    Style lineStyle = new Style(typeof(LineDataPoint));//tworzy model markera
                    SolidColorBrush mySolidColorBrush = new SolidColorBrush(Colors.Black);
                    lineStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Green));

                    LineSeries lineSeries = new LineSeries();//tworzy serie liniowa
                    lineSeries.DependentValuePath = "Value";//wartosc zalezna
                    lineSeries.IndependentValuePath = "Key";//wartosc niezalezna
                    lineSeries.ItemsSource = dummyPoints;
                    lineSeries.Title = "emptyVal";//nazwa wyswietlana w serii
                    lineSeries.DataPointStyle = lineStyle;//tworzy znacznik (kropke)
                    lineSeries.Background = mySolidColorBrush;//wybiera kolor serii

                    int valueMax = 0;
                    int valueMin = 0;

                    // Same truncating extremes as in selectTemp_2, so Min_3 and Max_3 end up as
                    // whole-number text such as "21".
                    for (int i = 0; i < newSerie.Count; i++)
                    {
                        if (i == 0 || newSerie[i].Value > valueMax)
                            valueMax = (int)newSerie[i].Value;
                        if (i == 0 || valueMin > newSerie[i].Value)
                            valueMin = (int)newSerie[i].Value;
                    }
                    Max_3 = valueMax.ToString();
                    Min_3 = valueMin.ToString();

                    Style marker = new Style { };
                    marker.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Aqua));
                    marker.Setters.Add(new Setter(Control.WidthProperty, 0.00));
                    marker.Setters.Add(new Setter(Control.HeightProperty, 0.00));

                    conn.Close();
                }
                for (int i = 0; i < tabelka.Length; i++)
                {
                    if (tabelka[i] == 2)
                    {
                        Rekordy++;
                    }
                }

            }
            catch (Exception ex)
            {
                // The message box is the only sign of failure; the caller gets whatever points
                // were read before the error.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
            return newSerie;
        }
        /// <summary>
        /// Temp_4 variant with the same window, placeholders and truncating extremes, writing to
        /// Liniowy4, Min_4 and Max_4.
        /// </summary>
        public List<Wykres> selectTemp_4(string tabela, string param, string param2, DateTime Tstrat, DateTime Tend)
        {
            Liniowy4.Series.Clear();
            SqlCeConnection conn = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf");
            DateTime dateEnd = Tend;
            DateTime dateStrat = Tstrat;

            liniowy.Background = Brushes.White;
            liniowy.BorderThickness = new Thickness(0);
            wykres.DataContext = null;
            Min_4 = "-";
            Max_4 = "-";

            Rekordy = 0;

            List<Wykres> newSerie = new List<Wykres>();

            try
            {
                conn.Open();
                SqlCeCommand cmd1 = new SqlCeCommand("SELECT Temp_4, Data, Alarm FROM Parametry WHERE (Data > @dataStart) AND (Data <= @dataEnd) AND (IdProd = @idProd)", conn);
                cmd1.Parameters.Add("@dataStart", SqlDbType.DateTime).Value = dateStrat;
                cmd1.Parameters.Add("@dataEnd", SqlDbType.DateTime).Value = dateEnd;
                // As in the other two methods, param2 selects the product and a null becomes
                // DBNull.
                cmd1.Parameters.AddWithValue("@idProd", (object)param2 ?? DBNull.Value);
                SqlCeDataAdapter da1 = new SqlCeDataAdapter(cmd1);

                DataTable dt = new DataTable(tabela);
                da1.Fill(dt);
                dt.Columns.Add("Value", typeof(string));
                dt.Columns.Add("Key", typeof(int));

                List<KeyValuePair<string, int>> dummyPoints = new List<KeyValuePair<string, int>>();
                int[] tabelka = new int[dt.Rows.Count];
                int count3 = 0;
                foreach (DataRow row in dt.Rows)
                {
                    newSerie.Add(new Wykres() { Key = UnixSystemTime(Convert.ToDateTime(row[1])), Value = float.Parse(row[0].ToString()) });
                    tabelka[count3] = (int)row[2];
                    count3++;
                }

                // An empty window gives the placeholder labels on liniowy and leaves Min_4 and
                // Max_4 as "-".
                if (newSerie.Count == 0)
                {
                    ObservableCollection<KeyValuePair<string, int>> values2 = new ObservableCollection<KeyValuePair<string, int>>();
                    values2.Add(new KeyValuePair<string, int>(DateTime.Now.AddHours(-1).ToShortTimeString(), 0));
                    values2.Add(new KeyValuePair<string, int>(DateTime.Now.AddMinutes(-30).ToShortTimeString(), 0));
                    values2.Add(new KeyValuePair<string, int>(DateTime.Now.ToShortTimeString(), 0));

                    liniowy.DataContext = values2;

                }
                else if (newSerie.Count > 0)
                {
                    int xx = newSerie.Count / 2;
                    ObservableCollection<KeyValuePair<string, int>> values = new ObservableCollection<KeyValuePair<string, int>>();
                    DateTime t1 = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(newSerie[0].Key);
                    DateTime t2 = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(newSerie[xx].Key);
                    DateTime t3 = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(newSerie[newSerie.Count - 1].Key);
                    values.Add(new KeyValuePair<string, int>(t1.ToString(), 0));
                    values.Add(new KeyValuePair<string, int>(t2.ToString(), 0));
                    values.Add(new KeyValuePair<string, int>(t3.ToString(), 0));
                    liniowy.DataContext = values;
                    // Same yyyy-MM-dd HH:mm label text as selectTemp_3.
                    StaticTimeStart = t1.ToString("yyyy-MM-dd HH:mm");
                    StaticTimeMiddle = t2.ToString("yyyy-MM-dd HH:mm");
                    StaticTimeEnd = t3.ToString("yyyy-MM-dd HH:mm");

                    Style lineStyle = new Style(typeof(LineDataPoint));//tworzy model markera
                    SolidColorBrush mySolidColorBrush = new SolidColorBrush(Colors.Black);
                    lineStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Green));

                    LineSeries lineSeries = new LineSeries();//tworzy serie liniowa
                    lineSeries.DependentValuePath = "Value";//wartosc zalezna
                    lineSeries.IndependentValuePath = "Key";//wartosc niezalezna
                    lineSeries.ItemsSource = dummyPoints;
                    lineSeries.Title = "emptyVal";//nazwa wyswietlana w serii
                    lineSeries.DataPointStyle = lineStyle;//tworzy znacznik (kropke)
                    lineSeries.Background = mySolidColorBrush;//wybiera kolor serii

                    int valueMax = 0;
                    int valueMin = 0;

                    for (int i = 0; i < newSerie.Count; i++)
                    {
                        if (i == 0 || newSerie[i].Value > valueMax)
                            valueMax = (int)newSerie[i].Value;
                        if (i == 0 || valueMin > newSerie[i].Value)
                            valueMin = (int)newSerie[i].Value;
                    }
                    Max_4 = valueMax.ToString();
                    Min_4 = valueMin.ToString();

                    Style marker = new Style { };
                    marker.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Aqua));
                    marker.Setters.Add(new Setter(Control.WidthProperty, 0.00));
                    marker.Setters.Add(new Setter(Control.HeightProperty, 0.00));

                    conn.Close();
                }
                // Rekordy ends up counting alarm-2 rows of the Temp_4 window only.
                for (int i = 0; i < tabelka.Length; i++)
                {
                    if (tabelka[i] == 2)
                    {
                        Rekordy++;
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
            return newSerie;

        }
    }
}
