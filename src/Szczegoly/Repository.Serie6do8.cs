/*
 * Draws time-keyed points as line series on charts and handles leaving the details view or opening
 * a product's parameter editor. drawIfOff walks a list of Wykres points and splits it into runs
 * wherever the next key is more than 60 above the current one. It passes each run, with option 2,
 * to the series builder of the chart chosen by its option, then passes the background list with
 * option 0. Each builder here binds a LineSeries to its input and appends it to Liniowy6, Liniowy7
 * or Liniowy8. The two button handlers set shared fields (option, editprod, TypProd,
 * BackFromDetails, inDetails) before handing control on to the message or parameter loading code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Program01.Szczegoly
{
    partial class Repository : Produkt.Repository
    {
        #region add src
        /// <summary>
        /// Builds one LineSeries bound to lista1, with Key on the independent axis and Value on the
        /// dependent axis, and appends it to Liniowy6. Option 9 gives black points, 0 adds null
        /// colour setters, 1 gives red and 2 gives green. Any other value builds the series but
        /// adds nothing to the chart. The result is a new empty list, not lista1, so a caller that
        /// assigns it gets a list with no points.
        /// </summary>
        public List<Wykres> getListSeriesLiniowy_6(List<Wykres> lista1, int option)
        {
            List<Wykres> lista5 = new List<Wykres>();
            Style newStyle;
            // This style is only the starting DataPointStyle; each case handled below replaces it
            // with a LineDataPoint style.
            var newStyleLine = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineSeries));
            newStyleLine.Setters.Add(new Setter(System.Windows.Controls.DataVisualization.Charting.LineAreaBaseSeries<System.Windows.Controls.DataVisualization.Charting.LineDataPoint>.IndependentAxisProperty, Visibility.Hidden));

            SolidColorBrush bgrbrush;
            var p1 = new System.Windows.Controls.DataVisualization.Charting.LineSeries()
            {
                DependentValuePath = "Value",
                IndependentValuePath = "Key",
                DataPointStyle = newStyleLine,
                ItemsSource = lista1,
                Title = "Pet Preference"

            };
            switch (option)
            {
                case (9):
                    newStyle = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineDataPoint));
                    // A null template gives each LineDataPoint nothing to render, so the line is
                    // drawn without point markers.
                    newStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
                    bgrbrush = new SolidColorBrush(Colors.Black);
                    newStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Black));
                    newStyle.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.Black));
                    p1.DataPointStyle = newStyle;
                    p1.Background = bgrbrush;
                    Liniowy6.Series.Add(p1);
                    break;
                case (0):// clor black
                    newStyle = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineDataPoint));
                    newStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
                    bgrbrush = new SolidColorBrush(Colors.Black);
                    // Option 0 puts null into Background and Foreground rather than a brush, so
                    // this style gives the points no explicit colour.
                    newStyle.Setters.Add(new Setter(Control.BackgroundProperty, null));
                    newStyle.Setters.Add(new Setter(Control.ForegroundProperty, null));
                    p1.DataPointStyle = newStyle;
                    p1.Background = bgrbrush;
                    Liniowy6.Series.Add(p1);
                    break;
                case (1):// clor red
                    newStyle = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineDataPoint));
                    newStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
                    // In option 1 the series background brush stays black while the points are
                    // red.
                    bgrbrush = new SolidColorBrush(Colors.Black);
                    newStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Red));
                    newStyle.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.Red));
                    p1.DataPointStyle = newStyle;
                    p1.Background = bgrbrush;
                    Liniowy6.Series.Add(p1);
                    break;

                case (2)://color green
                    newStyle = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineDataPoint));
                    newStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
                    bgrbrush = new SolidColorBrush(Colors.Green);
                    // Option 2 sets only Background; unlike the other cases, Foreground gets no
                    // setter.
                    newStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Green));
                    p1.DataPointStyle = newStyle;
                    p1.Background = bgrbrush;
                    Liniowy6.Series.Add(p1);
                    break;

            }
            // drawIfOff assigns this empty list to its segment buffer, so the next segment starts
            // with no points.
            return lista5;
        }
        /// <summary>
        /// Copy of getListSeriesLiniowy_6 that targets Liniowy7; the case blocks are duplicated, so
        /// a style change must be repeated in every builder.
        /// </summary>
        public List<Wykres> getListSeriesLiniowy_7(List<Wykres> lista1, int option)
        {
            List<Wykres> lista5 = new List<Wykres>();
            Style newStyle;
            var newStyleLine = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineSeries));
            newStyleLine.Setters.Add(new Setter(System.Windows.Controls.DataVisualization.Charting.LineAreaBaseSeries<System.Windows.Controls.DataVisualization.Charting.LineDataPoint>.IndependentAxisProperty, Visibility.Hidden));

            SolidColorBrush bgrbrush;
            var p1 = new System.Windows.Controls.DataVisualization.Charting.LineSeries()
            {
                DependentValuePath = "Value",
                IndependentValuePath = "Key",
                DataPointStyle = newStyleLine,
                ItemsSource = lista1,
                Title = "Pet Preference"

            };
            switch (option)
            {
                case (9):
                    newStyle = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineDataPoint));
                    newStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
                    bgrbrush = new SolidColorBrush(Colors.Black);
                    newStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Black));
                    newStyle.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.Black));
                    p1.DataPointStyle = newStyle;
                    p1.Background = bgrbrush;
                    Liniowy7.Series.Add(p1);
                    break;
                case (0):// clor black
                    newStyle = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineDataPoint));
                    newStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
                    bgrbrush = new SolidColorBrush(Colors.Black);
                    newStyle.Setters.Add(new Setter(Control.BackgroundProperty, null));
                    newStyle.Setters.Add(new Setter(Control.ForegroundProperty, null));
                    p1.DataPointStyle = newStyle;
                    p1.Background = bgrbrush;
                    Liniowy7.Series.Add(p1);
                    break;
                case (1):// clor red
                    newStyle = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineDataPoint));
                    newStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
                    bgrbrush = new SolidColorBrush(Colors.Black);
                    newStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Red));
                    newStyle.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.Red));
                    p1.DataPointStyle = newStyle;
                    p1.Background = bgrbrush;
                    Liniowy7.Series.Add(p1);
                    break;

                case (2)://color green
                    newStyle = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineDataPoint));
                    newStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
                    bgrbrush = new SolidColorBrush(Colors.Green);
                    newStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Green));
                    p1.DataPointStyle = newStyle;
                    p1.Background = bgrbrush;
                    Liniowy7.Series.Add(p1);
                    break;

            }
            return lista5;
        }
        /// <summary>
        /// Copy of getListSeriesLiniowy_6 that targets Liniowy8, with the same options and the same
        /// empty return value.
        /// </summary>
        public List<Wykres> getListSeriesLiniowy_8(List<Wykres> lista1, int option)
        {
            List<Wykres> lista5 = new List<Wykres>();
            Style newStyle;
            var newStyleLine = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineSeries));
            newStyleLine.Setters.Add(new Setter(System.Windows.Controls.DataVisualization.Charting.LineAreaBaseSeries<System.Windows.Controls.DataVisualization.Charting.LineDataPoint>.IndependentAxisProperty, Visibility.Hidden));

            SolidColorBrush bgrbrush;
            var p1 = new System.Windows.Controls.DataVisualization.Charting.LineSeries()
            {
                DependentValuePath = "Value",
                IndependentValuePath = "Key",
                DataPointStyle = newStyleLine,
                ItemsSource = lista1,
                Title = "Pet Preference"

            };
            switch (option)
            {
                case (9):
                    newStyle = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineDataPoint));
                    newStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
                    bgrbrush = new SolidColorBrush(Colors.Black);
                    newStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Black));
                    newStyle.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.Black));
                    p1.DataPointStyle = newStyle;
                    p1.Background = bgrbrush;
                    Liniowy8.Series.Add(p1);
                    break;
                case (0):// clor black
                    newStyle = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineDataPoint));
                    newStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
                    bgrbrush = new SolidColorBrush(Colors.Black);
                    newStyle.Setters.Add(new Setter(Control.BackgroundProperty, null));
                    newStyle.Setters.Add(new Setter(Control.ForegroundProperty, null));
                    p1.DataPointStyle = newStyle;
                    p1.Background = bgrbrush;
                    Liniowy8.Series.Add(p1);
                    break;
                case (1):// clor red
                    newStyle = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineDataPoint));
                    newStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
                    bgrbrush = new SolidColorBrush(Colors.Black);
                    newStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Red));
                    newStyle.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.Red));
                    p1.DataPointStyle = newStyle;
                    p1.Background = bgrbrush;
                    Liniowy8.Series.Add(p1);
                    break;

                case (2)://color green
                    newStyle = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineDataPoint));
                    newStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
                    bgrbrush = new SolidColorBrush(Colors.Green);
                    newStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Green));
                    p1.DataPointStyle = newStyle;
                    p1.Background = bgrbrush;
                    Liniowy8.Series.Add(p1);
                    break;

            }
            return lista5;
        }
        /// <summary>
        /// Returns the same list instance it was given, so the caller and any later user share one
        /// list.
        /// </summary>
        public List<KeyValuePair<string, int>> getnListBreak(List<KeyValuePair<string, int>> list)
        {
            return list;
        }
        /// <summary>
        /// Splits list into segments at gaps above 60 between neighbouring keys and draws each
        /// segment separately, which leaves the gaps unconnected. Example with keys 0, 30, 120,
        /// 150: 0 is appended (gap 30). 30 is appended and then flushed as [0,30] (gap 90). 120 is
        /// appended (gap 30). 150 is appended, because its gap comes out as 0, and the final flush
        /// draws [120,150].
        /// </summary>
        public void drawIfOff(List<Wykres> list, List<Wykres> listbackground, int option)
        {
            //przerwy chart line corrected

            List<Wykres> tempList = new List<Wykres>();
            // a carries over between iterations. At the last index it is not updated, so it still
            // holds that same last key and the gap is 0. With a single point a stays 0 and the gap
            // is minus the key.
            long i = 0; long a = 0; long sumaMinut = 0;
            // The option selects the chart builder, and values outside 1 to 8 draw nothing. Option
            // 1 sends segments to getListSeriesFromDb, and options 2 to 8 send them to the
            // matching getListSeriesLiniowy_N.
            if (option == 1)
            {
                for (int j = 0; j < list.Count; j = j + 1)
                {
                    i = list[j].Key;
                    if ((j + 1) < list.Count) a = list[j + 1].Key;
                    sumaMinut = a - i;
                    // A gap above 60 ends the current segment. The point is added as the segment's
                    // last point, the segment is drawn with option 2, and tempList is replaced by
                    // the builder's return value.
                    if (sumaMinut > 60)
                    {
                        tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value });
                        // Whatever getListSeriesFromDb returns becomes the start of the next
                        // segment.
                        tempList = getListSeriesFromDb(tempList, 2);//2 opcja z linią
                        continue;
                    }
                    tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value });
                }
                // Flushes the last open segment. With an empty input list the loop never runs, so
                // an empty list is passed on.
                tempList = getListSeriesFromDb(tempList, 2);//2 opcja z linią
                // The background is drawn last as one series with option 0 and is not split at
                // gaps.
                getListSeriesFromDb(listbackground, 0);
            }
            if (option == 2)
            {
                for (int j = 0; j < list.Count; j = j + 1)
                {
                    i = list[j].Key;
                    if ((j + 1) < list.Count) a = list[j + 1].Key;
                    sumaMinut = a - i;
                    if (sumaMinut > 60)
                    {
                        tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value });
                        tempList = getListSeriesLiniowy_2(tempList, 2);//2 opcja z linią
                        continue;
                    }
                    // Always true at this point because the branch above ends with continue;
                    // option 1 appends without this check and behaves the same.
                    if (sumaMinut <= 60)
                    { tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value }); }
                }
                tempList = getListSeriesLiniowy_2(tempList, 2);//2 opcja z linią
                getListSeriesLiniowy_2(listbackground, 0);
            }
            if (option == 3)
            {
                for (int j = 0; j < list.Count; j = j + 1)
                {
                    i = list[j].Key;
                    if ((j + 1) < list.Count) a = list[j + 1].Key;
                    sumaMinut = a - i;
                    if (sumaMinut > 60)
                    {
                        tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value });
                        tempList = getListSeriesLiniowy_3(tempList, 2);//2 opcja z linią
                        continue;
                    }
                    if (sumaMinut <= 60)
                    { tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value }); }
                }
                tempList = getListSeriesLiniowy_3(tempList, 2);//2 opcja z linią
                getListSeriesLiniowy_3(listbackground, 0);
            }
            if (option == 4)
            {
                for (int j = 0; j < list.Count; j = j + 1)
                {
                    i = list[j].Key;
                    if ((j + 1) < list.Count) a = list[j + 1].Key;
                    sumaMinut = a - i;
                    if (sumaMinut > 60)
                    {
                        tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value });
                        tempList = getListSeriesLiniowy_4(tempList, 2);//2 opcja z linią
                        continue;
                    }
                    if (sumaMinut <= 60)
                    { tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value }); }
                }
                tempList = getListSeriesLiniowy_4(tempList, 2);//2 opcja z linią
                getListSeriesLiniowy_4(listbackground, 0);
            }
            if (option == 5)
            {
                for (int j = 0; j < list.Count; j = j + 1)
                {
                    i = list[j].Key;
                    if ((j + 1) < list.Count) a = list[j + 1].Key;
                    sumaMinut = a - i;
                    if (sumaMinut > 60)
                    {
                        tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value });
                        tempList = getListSeriesLiniowy_5(tempList, 2);//2 opcja z linią
                        continue;
                    }
                    if (sumaMinut <= 60)
                    { tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value }); }
                }
                tempList = getListSeriesLiniowy_5(tempList, 2);//2 opcja z linią
                getListSeriesLiniowy_5(listbackground, 0);
            }
            if (option == 6)
            {
                for (int j = 0; j < list.Count; j = j + 1)
                {
                    i = list[j].Key;
                    if ((j + 1) < list.Count) a = list[j + 1].Key;
                    sumaMinut = a - i;
                    if (sumaMinut > 60)
                    {
                        tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value });
                        // The builders in this file return a new empty list, so for options 6 to 8
                        // each segment starts from nothing.
                        tempList = getListSeriesLiniowy_6(tempList, 2);//2 opcja z linią
                        continue;
                    }
                    if (sumaMinut <= 60)
                    { tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value }); }
                }
                tempList = getListSeriesLiniowy_6(tempList, 2);//2 opcja z linią
                getListSeriesLiniowy_6(listbackground, 0);
            }
            if (option == 7)
            {
                for (int j = 0; j < list.Count; j = j + 1)
                {
                    i = list[j].Key;
                    if ((j + 1) < list.Count) a = list[j + 1].Key;
                    sumaMinut = a - i;
                    if (sumaMinut > 60)
                    {
                        tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value });
                        tempList = getListSeriesLiniowy_7(tempList, 2);//2 opcja z linią
                        continue;
                    }
                    if (sumaMinut <= 60)
                    { tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value }); }
                }
                tempList = getListSeriesLiniowy_7(tempList, 2);//2 opcja z linią
                getListSeriesLiniowy_7(listbackground, 0);
            }
            if (option == 8)
            {
                for (int j = 0; j < list.Count; j = j + 1)
                {
                    i = list[j].Key;
                    if ((j + 1) < list.Count) a = list[j + 1].Key;
                    sumaMinut = a - i;
                    if (sumaMinut > 60)
                    {
                        tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value });
                        tempList = getListSeriesLiniowy_8(tempList, 2);//2 opcja z linią
                        continue;
                    }
                    if (sumaMinut <= 60)
                    { tempList.Add(new Wykres { Key = list[j].Key, Value = list[j].Value }); }
                }
                tempList = getListSeriesLiniowy_8(tempList, 2);//2 opcja z linią
                getListSeriesLiniowy_8(listbackground, 0);
            }
        }

        /// <summary>
        /// Older array-based gap handling. It checks ten one-minute slot labels against the list's
        /// string keys and fills square key and value tables. Each row of the tables collects one
        /// run of missing slots. The rows are then passed to getListFromArrays.
        /// </summary>
        public void drawIfOffOld(List<KeyValuePair<string, int>> list)
        {
            int k = 0; int o = 0; int r = 0; int sumaMinut = 0;
            int switchoff = 0;
            int number = -1;

            int breakPoint = 0;
            // Starts as the number of slots checked (10); the first pass reduces it, and it is
            // then reused as the table size.
            int iloscMinut = 10;

            string[] data = new string[iloscMinut];
            // Slot labels come from this fixed start time via ToShortTimeString, so whether a key
            // matches depends on the current culture's short time format.
            DateTime firstTime = new DateTime(2015, 2, 2, 11, 0, 0);
            string[] jeden = new string[list.Count];
            for (int i = 0; i < list.Count; i++) { jeden[i] = list[i].Key; }
            int[] dwa = new int[list.Count];
            for (int i = 0; i < list.Count; i++) { dwa[i] = list[i].Value; }
            bool ifOff = false;
            int getPoint = 0;
            // First pass. Each slot found among the keys lowers iloscMinut. getPoint counts runs
            // of missing slots and increases only on a missing slot that follows a found one, or
            // on the first slot. Example: slots 1–3 found, 4–5 missing, 6–9 found, 10 missing
            // gives iloscMinut 3 and getPoint 2.
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = firstTime.AddMinutes(1.0).ToShortTimeString();
                firstTime = firstTime.AddMinutes(1.0);
                number = -1;
                number = Array.IndexOf(jeden, data[i]);
                if (number != -1)
                {
                    iloscMinut--;
                    ifOff = false;
                    continue;
                }
                else
                {
                    if (!ifOff) { getPoint++; }
                    ifOff = true; continue;
                }

            }
            // Both counts get 2 added; in the example above the tables become 5 by 5, with two
            // rows read at the end.
            getPoint = getPoint + 2;
            iloscMinut = iloscMinut + 2;
            string[,] tabKey = new string[iloscMinut, iloscMinut];
            int[,] tabValue = new int[iloscMinut, iloscMinut];
            bool ifOffLine = false;
            // Row 0 is seeded with the first point. An empty list makes jeden[0] throw
            // IndexOutOfRangeException.
            tabKey[0, 0] = jeden[0];
            tabValue[0, 0] = dwa[0];
            // Second pass. switchoff is 0 until the first found slot, 1 while slots are found and
            // 2 inside a run of missing slots. sumaMinut holds the value of the last found slot.
            for (int i = 0; i < data.Length; i++)
            {
                string list_i = data[i];
                number = -1;
                number = Array.IndexOf(jeden, data[i]);
                if (number != -1)
                {
                    // When a found slot follows earlier found data, the held value is written one
                    // cell past the last position r used in the current row.
                    if (i != 0 && switchoff == 1)
                    {
                        tabValue[breakPoint, r + 1] = sumaMinut;
                    }
                    switchoff = 1;
                    sumaMinut = dwa[number];
                    if (number >= 0)
                        o = number;
                    ifOffLine = false;
                }
                else
                {
                    ifOffLine = true;
                }
                if (switchoff != 0 & ifOffLine)
                {
                    if (switchoff == 1)
                    {
                        // breakPoint moves to a new row when a gap starts, except on the first gap
                        // while k is 0, so the first gap fills row 0 next to the seed.
                        if ((breakPoint == 0 && k == 1) || breakPoint != 0) breakPoint++;
                        k = 1; switchoff = 2;
                    }
                    else if (switchoff != 0) switchoff = 2;
                    if (switchoff == 2)
                    {
                        r = GetStaticTimeCount(tabKey, breakPoint, iloscMinut);
                        // Each missing slot writes its label and the last found value into the
                        // first free cell of row breakPoint.
                        tabKey[breakPoint, r] = list_i;
                        tabValue[breakPoint, r] = sumaMinut;
                        if (o < breakPoint && breakPoint != 0)
                        {
                            // o is the list index of the last found key, but it is compared with a
                            // row number. When it is smaller, r becomes the first free column of
                            // row o.
                            r = GetStaticTimeCount(tabKey, o, iloscMinut);
                        }
                    }
                }
            }
            for (int h = 0; h < getPoint; h++)
            {
                // The list built for each row is assigned to a local and not used further.
                var sampleList = getListFromArrays(tabValue, tabKey, h, iloscMinut);
            }
        }
        #endregion
        #region get Method
        /// <summary>
        /// Returns the index of the first null cell in row key, scanning at most iloscMinut
        /// columns. A full row returns iloscMinut. Example: a row holding "a", "b", null returns 2,
        /// which callers use as the next free column.
        /// </summary>
        public int GetStaticTimeCount(string[,] tabKey, int key, int iloscMinut)
        {
            int count = 0;
            for (count = 0; count < iloscMinut; count++)
            {
                if (tabKey[key, count] == null)
                {
                    break;
                }
            }
            return count;
        }

        /// <summary>
        /// Whole minutes from timeStart to timeEnd, truncated toward zero by the cast. For example,
        /// 90 minutes 40 seconds gives 90, and an end 1.5 minutes before the start gives -1.
        /// </summary>
        public long getInterwalTime(DateTime timeStart, DateTime timeEnd)
        {
            long time = 0;
            time = (long)((timeEnd - timeStart).TotalMinutes);
            return time;
        }

        /// <summary>
        /// Grows a 2D array row by row in its flattened row-major layout. newCoNum is the new row
        /// count and newRoNum the new column count. Row i is copied from offset i*columnCount to
        /// offset i*newRoNum; for 2×3 to 4×5, row 1 moves from offset 3 to offset 5. New cells get
        /// default values. Sizes smaller than the original make Array.Copy throw.
        /// </summary>
        public void ResizeArray<T>(ref T[,] original, int newCoNum, int newRoNum)
        {
            var newArray = new T[newCoNum, newRoNum];
            int columnCount = original.GetLength(1);
            int columnCount2 = newRoNum;
            // GetUpperBound(0) is the last row index, which is why the loop uses <=.
            int columns = original.GetUpperBound(0);
            for (int i = 0; i <= columns; i++)
                Array.Copy(original, i * columnCount, newArray, i * columnCount2, columnCount);
            original = newArray;
        }
        #endregion
        /// <summary>
        /// Button handler that leaves the details view. It hides the details grid, clears messages,
        /// covers the window with a loading overlay and reloads the message list.
        /// </summary>
        public void wrocdoListyControler(object sender, RoutedEventArgs e)
        {

            SzczegolyGrid.Height = 0;
            Window Parent = System.Windows.Application.Current.MainWindow;
            clearArrayMessage();
            // Blocks the UI thread for 10 ms before the overlay is built.
            Thread.Sleep(10);
            //Animation drawing loading lightbox
            option = 11;
            // Clearing the overlay first ensures it holds a single loading label, even when the
            // handler runs again.
            LightBoxBody.Children.Clear();
            Label lblLightBoxBody = new Label();
            lblLightBoxBody.Height = 40;
            lblLightBoxBody.Width = 180;
            lblLightBoxBody.Content = gettranslate_desc("ladowanie") + "...";
            lblLightBoxBody.FontSize = 20;
            lblLightBoxBody.FontStyle = FontStyles.Italic;
            lblLightBoxBody.Foreground = Brushes.White;
            lblLightBoxBody.Margin = new Thickness(0, 0, 0, 0);
            lblLightBoxBody.HorizontalContentAlignment = HorizontalAlignment.Center;
            lblLightBoxBody.HorizontalAlignment = HorizontalAlignment.Center;
            lblLightBoxBody.VerticalAlignment = VerticalAlignment.Center;
            LightBoxBody.Margin = new Thickness(0, 0, 0, 0);
            LightBoxBody.Background = Brushes.Black;
            LightBoxBody.Children.Add(lblLightBoxBody);
            LightBoxBody.Width = 1040;
            // In formMode 1 the overlay takes the work-area height when WrapGrid is shorter than
            // the work area, otherwise the main window height. Other modes always use the main
            // window height.
            if (formMode == 1)
            {
                if (WrapGrid.Height < SystemParameters.WorkArea.Height)
                    LightBoxBody.Height = SystemParameters.WorkArea.Height;
                else
                    LightBoxBody.Height = Parent.Height;
            }
            else
            {
                LightBoxBody.Height = Parent.Height;
            }
            // Half opacity lets the content beneath show through the black overlay.
            LightBoxBody.Visibility = Visibility.Visible; LightBoxBody.Opacity = 0.5;
            //end animation

            BackFromDetails = 1;
            // BackFromDetails is 1 only while getMessageFromDb runs and is reset to 0 right after,
            // before inDetails is cleared.
            Wiadomosci_Repository.getMessageFromDb();
            BackFromDetails = 0;
            inDetails = 0;
        }
        /// <summary>
        /// Button handler for editing a product's parameters. The button's Tag must hold a Model[]
        /// whose first element is the product, or the cast or index throws. The product's ID and
        /// type are stored in editprod and TypProd.
        /// </summary>
        public void goToEditParams(object sender, RoutedEventArgs e)
        {
            Model[] param = (Model[])((Button)sender).Tag;
            Model sel = param[0];
            editprod = sel.ID;
            TypProd = sel.TypProduktu;
            // A z-index of 990 draws LightBoxWrap above siblings in the same panel that have lower
            // indexes.
            System.Windows.Controls.Panel.SetZIndex(LightBoxWrap, 990);
            // For an online product, the view scrolls to the top, option is set to 2 and a
            // progress bar built with 0 is shown inside dialog kind 7, using translated title and
            // text.
            if (sel.isOnLine)
            {
                scrollBody.ScrollToTop();
                option = 2;
                Grid gr = createProgressBar(0);
                showDialog(editprod, 7, gettranslate_desc("load_settings_produkt"), gettranslate_desc("pobieranie_parametrow"), gr);
            }
            else if (!sel.isOnLine)
            {
                SzczegolyGrid.Height = 0;
                IgnoreAndOpenFromFile(sel.ID);
            }

        }

    }
}
