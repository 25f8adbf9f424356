/*
 * Takes values typed into a WPF parameter editor, stores them on two product models, and builds
 * the editor's rows. UpdateParamEdit is the write path. A numeric code picks the field, the row's
 * string is parsed and written to both the shared ProduktEdit model and the produkt argument, and
 * the bool result tells the caller whether every check passed. ViewEditParameter and ViewSensor
 * each build one 100-pixel row, add it to WrapGrid and leave the new ViewEdit in the shared
 * viewEdit field. ViewEditParameter then hands its row to RowOption. ValidationTimeFormat attaches
 * extra input filters to rows whose name label matches a fixed set of names.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Media;
using System.Data.SqlServerCe;
using System.Windows.Controls.Primitives;

namespace Program01.Produkt
{
    partial class Repository : GlobalElements
    {
        /// <summary>
        /// Applies one edited value, chosen by code, to both ProduktEdit and produkt. Returns false
        /// when a range or name check fails or when parsing throws. Most codes read only value,
        /// while codes 92–99 read the six alarm strings instead. Each case parses its input
        /// separately for each model, and a code not listed changes nothing and returns true.
        /// </summary>
        public bool UpdateParamEdit(int index, int code, string value, string valueOn, string valueOff, string valueUp, string valueDown, string valueUpH, string valueDownH, Model produkt, ViewEdit EditProdukt)
        {
            // Starts true and is cleared by any failed check. A failed check does not stop the
            // value from being stored, so the caller must act on the returned flag.
            bool poprawny = true;

            try
            {
                // Codes fall into groups: 83 name, 1–19 scalar settings, 27–34 sensor names 1–8,
                // 84–90 and 100–106 set-values 2–8 through the same setters, 91 auto report, 92–99
                // alarm groups 1–8, 107–114 on/off flags 1–8.
                switch (code)
                {
                    case 83:
                        // Only an exactly empty string is rejected, so a name made of spaces
                        // passes. The warning names row 0 of ArrayEditProdukt, paints that row's
                        // input red and scrolls the body to the row's top margin.
                        if (value == "")
                        {
                            MessageBox.Show(gettranslate_desc("brak_nazwy_produktu") + ArrayEditProdukt[0].Nazwa.Content.ToString());
                            ArrayEditProdukt[0].txt_Nastawa.Background = Brushes.Red;
                            scrollBody.ScrollToVerticalOffset(ArrayEditProdukt[0].Contener.Margin.Top);
                            poprawny = false;
                        }
                        // Assigned after the check, so an empty name still reaches both models
                        // even though the result is false.
                        ProduktEdit.Name = value;
                        produkt.Name = value;
                        break;
                    case 1:
                        // float.Parse follows the current culture, so which decimal separator is
                        // accepted depends on machine settings. A string it cannot read throws and
                        // ends in the catch below.
                        ProduktEdit.TempSetVal = float.Parse(value);
                        produkt.TempSetVal = float.Parse(value);
                        break;
                    case 2:
                        ProduktEdit.SelectParam = Convert.ToInt32(value);
                        produkt.SelectParam = Convert.ToInt32(value);
                        break;
                    case 3:
                        // Codes 4–7 and 92 read ProduktEdit.SepEnabParam to decide scaling, so
                        // this code has to be applied before them in one save pass for them to see
                        // the new value.
                        ProduktEdit.SepEnabParam = Convert.ToInt32(value);
                        produkt.SepEnabParam = Convert.ToInt32(value);
                        break;
                    case 4:
                        // With SepEnabParam 0 the hysteresis is stored as typed. With 1 it is
                        // multiplied by ten, e.g. "1.5" becomes 15 in both models. Any other
                        // SepEnabParam value leaves hysteresis unchanged.
                        if (ProduktEdit.SepEnabParam == 0)
                        {
                            ProduktEdit.Hysteresis = float.Parse(value); produkt.Hysteresis = float.Parse(value);
                        }
                        if (ProduktEdit.SepEnabParam == 1)
                        {
                            ProduktEdit.Hysteresis = float.Parse(value);
                            ProduktEdit.Hysteresis = ProduktEdit.Hysteresis * 10;
                            produkt.Hysteresis = ProduktEdit.Hysteresis;
                        }
                        break;
                    case 5:
                        // Unlike hysteresis and offset, the minimum is not scaled when
                        // SepEnabParam is 1: both branches store the parsed value, and any other
                        // SepEnabParam value stores nothing.
                        if (ProduktEdit.SepEnabParam == 0)
                        {
                            ProduktEdit.MinTempSet = float.Parse(value); produkt.MinTempSet = float.Parse(value);
                        }
                        if (ProduktEdit.SepEnabParam == 1)
                        {
                            ProduktEdit.MinTempSet = float.Parse(value); produkt.MinTempSet = ProduktEdit.MinTempSet;
                        }
                        // The minimum is already stored before this check, so an out-of-range
                        // value is kept but flagged. The comparison uses ProduktEdit.TempSetVal as
                        // it stands at this moment, e.g. set-value 4 with minimum "5" gives 4 < 5
                        // and a false result.
                        if (ProduktEdit.TempSetVal < float.Parse(value))
                        {
                            MessageBox.Show("Wartośc nastawy wykracza poza zakres : " + EditProdukt.Nazwa.Content.ToString());
                            poprawny = false;
                        }
                        break;
                    case 6:
                        if (ProduktEdit.SepEnabParam == 0)
                        { ProduktEdit.MaxTempSet = float.Parse(value); produkt.MaxTempSet = float.Parse(value); }
                        if (ProduktEdit.SepEnabParam == 1)
                        { ProduktEdit.MaxTempSet = float.Parse(value); produkt.MaxTempSet = ProduktEdit.MaxTempSet; }
                        // Mirrors the minimum check. Set-value 8 with maximum "6" gives 8 > 6 and
                        // a false result, after the maximum has been stored.
                        if (ProduktEdit.TempSetVal > float.Parse(value))
                        {
                            MessageBox.Show("Wartośc nastawy wykracza poza zakres : " + EditProdukt.Nazwa.Content.ToString());
                            poprawny = false;
                        }
                        // Writes the raw maximum string to console output.
                        Console.WriteLine("wartość max temp: " + value);
                        break;
                    case 7:
                        if (ProduktEdit.SepEnabParam == 0)
                        {
                            ProduktEdit.SenOffsetParam = float.Parse(value); produkt.SenOffsetParam = float.Parse(value);
                        }
                        if (ProduktEdit.SepEnabParam == 1)
                        {
                            // Offset follows the hysteresis rule, e.g. "-0.5" with SepEnabParam 1
                            // is stored as -5.
                            ProduktEdit.SenOffsetParam = float.Parse(value);
                            ProduktEdit.SenOffsetParam = ProduktEdit.SenOffsetParam * 10;
                            produkt.SenOffsetParam = ProduktEdit.SenOffsetParam;
                        }
                        break;
                    case 8:
                        // Codes 8–19 take whole numbers. Convert.ToInt32 throws on text such as
                        // "2.5" or letters, which ends in the catch.
                        ProduktEdit.OperatingType = Convert.ToInt32(value); produkt.OperatingType = Convert.ToInt32(value);
                        break;
                    case 9:
                        ProduktEdit.CompresStartDelay = Convert.ToInt32(value); produkt.CompresStartDelay = Convert.ToInt32(value);
                        break;
                    case 10:
                        ProduktEdit.CompresStopStart = Convert.ToInt32(value); produkt.CompresStopStart = Convert.ToInt32(value);
                        break;
                    case 11:
                        ProduktEdit.CompresStopStart1 = Convert.ToInt32(value); produkt.CompresStopStart1 = Convert.ToInt32(value);
                        break;
                    case 12:
                        ProduktEdit.SensDefectParam = Convert.ToInt32(value); produkt.SensDefectParam = Convert.ToInt32(value);
                        break;
                    case 13:
                        ProduktEdit.CompresIsActive = Convert.ToInt32(value); produkt.CompresIsActive = Convert.ToInt32(value);
                        break;
                    case 14:
                        ProduktEdit.CompresIsInActiv = Convert.ToInt32(value); produkt.CompresIsInActiv = Convert.ToInt32(value);
                        break;
                    case 15:
                        ProduktEdit.BuzzerFun = Convert.ToInt32(value); produkt.BuzzerFun = Convert.ToInt32(value);
                        break;
                    case 16:
                        ProduktEdit.BuzzerIsActive = Convert.ToInt32(value); produkt.BuzzerIsActive = Convert.ToInt32(value);
                        break;
                    case 17:
                        ProduktEdit.CommModSel = Convert.ToInt32(value); produkt.CommModSel = Convert.ToInt32(value);
                        break;
                    case 18:
                        ProduktEdit.SlaveIdParam = Convert.ToInt32(value); produkt.SlaveIdParam = Convert.ToInt32(value);
                        break;
                    case 19:
                        ProduktEdit.ProgSecAccPass = Convert.ToInt32(value); produkt.ProgSecAccPass = Convert.ToInt32(value);
                        break;
                    case 27:
                        // Sensor names 1–8 are passed through as strings without parsing or
                        // checks.
                        ProduktEdit.setCzujnik_1(value); produkt.setCzujnik_1(value);
                        break;
                    case 28:
                        ProduktEdit.setCzujnik_2(value); produkt.setCzujnik_2(value);
                        break;
                    case 29:
                        ProduktEdit.setCzujnik_3(value); produkt.setCzujnik_3(value);
                        break;
                    case 30:
                        ProduktEdit.setCzujnik_4(value); produkt.setCzujnik_4(value);
                        break;
                    case 31:
                        ProduktEdit.setCzujnik_5(value); produkt.setCzujnik_5(value);
                        break;
                    case 32:
                        ProduktEdit.setCzujnik_6(value); produkt.setCzujnik_6(value);
                        break;
                    case 33:
                        ProduktEdit.setCzujnik_7(value); produkt.setCzujnik_7(value);
                        break;
                    case 34:
                        ProduktEdit.setCzujnik_8(value); produkt.setCzujnik_8(value);
                        break;
                    case 84:
                        // Set-values 2–8 are parsed as floats and are never scaled by
                        // SepEnabParam, unlike TempSetVal in code 92.
                        ProduktEdit.setTempSetVal_2(float.Parse(value));
                        produkt.setTempSetVal_2(float.Parse(value));
                        break;
                    case 85:
                        ProduktEdit.setTempSetVal_3(float.Parse(value));
                        produkt.setTempSetVal_3(float.Parse(value));
                        break;
                    case 86:
                        ProduktEdit.setTempSetVal_4(float.Parse(value));
                        produkt.setTempSetVal_4(float.Parse(value));
                        break;
                    case 87:
                        ProduktEdit.setTempSetVal_5(float.Parse(value));
                        produkt.setTempSetVal_5(float.Parse(value));
                        break;
                    case 88:
                        ProduktEdit.setTempSetVal_6(float.Parse(value));
                        produkt.setTempSetVal_6(float.Parse(value));
                        break;
                    case 89:
                        ProduktEdit.setTempSetVal_7(float.Parse(value));
                        produkt.setTempSetVal_7(float.Parse(value));
                        break;
                    case 90:
                        ProduktEdit.setTempSetVal_8(float.Parse(value));
                        produkt.setTempSetVal_8(float.Parse(value));
                        break;
                    case 92:
                        // Alarm group 1 ignores value and parses all six alarm strings. produkt is
                        // written first, so if valueUp is not a number, setAlarmUpOn and
                        // setAlarmDownOn have already run on produkt while ProduktEdit is
                        // untouched when the catch reports the error.
                        produkt.setAlarmUpOn(Convert.ToInt32(valueOn)); produkt.setAlarmDownOn(Convert.ToInt32(valueOff));
                        produkt.setAlarmUp(Convert.ToInt32(valueUp)); produkt.setAlarmDown(Convert.ToInt32(valueDown));
                        produkt.setAlarmUpH(Convert.ToInt32(valueUpH)); produkt.setAlarmDownH(Convert.ToInt32(valueDownH));
                        // ProduktEdit then receives the same six values, each string parsed a
                        // second time.
                        ProduktEdit.setAlarmUpOn(Convert.ToInt32(valueOn));
                        ProduktEdit.setAlarmDownOn(Convert.ToInt32(valueOff));
                        ProduktEdit.setAlarmUp(Convert.ToInt32(valueUp));
                        ProduktEdit.setAlarmDown(Convert.ToInt32(valueDown));
                        ProduktEdit.setAlarmUpH(Convert.ToInt32(valueUpH));
                        ProduktEdit.setAlarmDownH(Convert.ToInt32(valueDownH));
                        // With SepEnabParam 1, only the set-value on ProduktEdit is multiplied by
                        // ten and its text copied to ArrayParam[1], e.g. 4.5 becomes 45 and "45".
                        // produkt.TempSetVal keeps the unscaled number, and each further call with
                        // code 92 scales again.
                        if (ProduktEdit.SepEnabParam == 1)
                        {
                            ProduktEdit.TempSetVal = ProduktEdit.TempSetVal * 10;
                            ArrayParam[1] = ProduktEdit.TempSetVal.ToString();
                        }
                        break;
                    case 93:
                        // Groups 2–8 (codes 93–99) repeat group 1 on their numbered setters,
                        // without the set-value scaling.
                        produkt.setAlarmUpOn_2(Convert.ToInt32(valueOn)); produkt.setAlarmDownOn_2(Convert.ToInt32(valueOff));
                        produkt.setAlarmUp_2(Convert.ToInt32(valueUp)); produkt.setAlarmDown_2(Convert.ToInt32(valueDown));
                        produkt.setAlarmUpH_2(Convert.ToInt32(valueUpH)); produkt.setAlarmDownH_2(Convert.ToInt32(valueDownH));
                        ProduktEdit.setAlarmUpOn_2(Convert.ToInt32(valueOn));
                        ProduktEdit.setAlarmDownOn_2(Convert.ToInt32(valueOff));
                        ProduktEdit.setAlarmUp_2(Convert.ToInt32(valueUp));
                        ProduktEdit.setAlarmDown_2(Convert.ToInt32(valueDown));
                        ProduktEdit.setAlarmUpH_2(Convert.ToInt32(valueUpH));
                        ProduktEdit.setAlarmDownH_2(Convert.ToInt32(valueDownH));
                        break;
                    case 94:
                        produkt.setAlarmUpOn_3(Convert.ToInt32(valueOn)); produkt.setAlarmDownOn_3(Convert.ToInt32(valueOff));
                        produkt.setAlarmUp_3(Convert.ToInt32(valueUp)); produkt.setAlarmDown_3(Convert.ToInt32(valueDown));
                        produkt.setAlarmUpH_3(Convert.ToInt32(valueUpH)); produkt.setAlarmDownH_3(Convert.ToInt32(valueDownH));
                        ProduktEdit.setAlarmUpOn_3(Convert.ToInt32(valueOn));
                        ProduktEdit.setAlarmDownOn_3(Convert.ToInt32(valueOff));
                        ProduktEdit.setAlarmUp_3(Convert.ToInt32(valueUp));
                        ProduktEdit.setAlarmDown_3(Convert.ToInt32(valueDown));
                        ProduktEdit.setAlarmUpH_3(Convert.ToInt32(valueUpH));
                        ProduktEdit.setAlarmDownH_3(Convert.ToInt32(valueDownH));
                        break;
                    case 95:
                        produkt.setAlarmUpOn_4(Convert.ToInt32(valueOn)); produkt.setAlarmDownOn_4(Convert.ToInt32(valueOff));
                        produkt.setAlarmUp_4(Convert.ToInt32(valueUp)); produkt.setAlarmDown_4(Convert.ToInt32(valueDown));
                        produkt.setAlarmUpH_4(Convert.ToInt32(valueUpH)); produkt.setAlarmDownH_4(Convert.ToInt32(valueDownH));
                        ProduktEdit.setAlarmUpOn_4(Convert.ToInt32(valueOn));
                        ProduktEdit.setAlarmDownOn_4(Convert.ToInt32(valueOff));
                        ProduktEdit.setAlarmUp_4(Convert.ToInt32(valueUp));
                        ProduktEdit.setAlarmDown_4(Convert.ToInt32(valueDown));
                        ProduktEdit.setAlarmUpH_4(Convert.ToInt32(valueUpH));
                        ProduktEdit.setAlarmDownH_4(Convert.ToInt32(valueDownH));
                        break;
                    case 96:
                        produkt.setAlarmUpOn_5(Convert.ToInt32(valueOn)); produkt.setAlarmDownOn_5(Convert.ToInt32(valueOff));
                        produkt.setAlarmUp_5(Convert.ToInt32(valueUp)); produkt.setAlarmDown_5(Convert.ToInt32(valueDown));
                        produkt.setAlarmUpH_5(Convert.ToInt32(valueUpH)); produkt.setAlarmDownH_5(Convert.ToInt32(valueDownH));
                        ProduktEdit.setAlarmUpOn_5(Convert.ToInt32(valueOn));
                        ProduktEdit.setAlarmDownOn_5(Convert.ToInt32(valueOff));
                        ProduktEdit.setAlarmUp_5(Convert.ToInt32(valueUp));
                        ProduktEdit.setAlarmDown_5(Convert.ToInt32(valueDown));
                        ProduktEdit.setAlarmUpH_5(Convert.ToInt32(valueUpH));
                        ProduktEdit.setAlarmDownH_5(Convert.ToInt32(valueDownH));
                        break;
                    case 97:
                        produkt.setAlarmUpOn_6(Convert.ToInt32(valueOn)); produkt.setAlarmDownOn_6(Convert.ToInt32(valueOff));
                        produkt.setAlarmUp_6(Convert.ToInt32(valueUp)); produkt.setAlarmDown_6(Convert.ToInt32(valueDown));
                        produkt.setAlarmUpH_6(Convert.ToInt32(valueUpH)); produkt.setAlarmDownH_6(Convert.ToInt32(valueDownH));
                        ProduktEdit.setAlarmUpOn_6(Convert.ToInt32(valueOn));
                        ProduktEdit.setAlarmDownOn_6(Convert.ToInt32(valueOff));
                        ProduktEdit.setAlarmUp_6(Convert.ToInt32(valueUp));
                        ProduktEdit.setAlarmDown_6(Convert.ToInt32(valueDown));
                        ProduktEdit.setAlarmUpH_6(Convert.ToInt32(valueUpH));
                        ProduktEdit.setAlarmDownH_6(Convert.ToInt32(valueDownH));
                        break;
                    case 98:
                        produkt.setAlarmUpOn_7(Convert.ToInt32(valueOn)); produkt.setAlarmDownOn_7(Convert.ToInt32(valueOff));
                        produkt.setAlarmUp_7(Convert.ToInt32(valueUp)); produkt.setAlarmDown_7(Convert.ToInt32(valueDown));
                        produkt.setAlarmUpH_7(Convert.ToInt32(valueUpH)); produkt.setAlarmDownH_7(Convert.ToInt32(valueDownH));
                        ProduktEdit.setAlarmUpOn_7(Convert.ToInt32(valueOn));
                        ProduktEdit.setAlarmDownOn_7(Convert.ToInt32(valueOff));
                        ProduktEdit.setAlarmUp_7(Convert.ToInt32(valueUp));
                        ProduktEdit.setAlarmDown_7(Convert.ToInt32(valueDown));
                        ProduktEdit.setAlarmUpH_7(Convert.ToInt32(valueUpH));
                        ProduktEdit.setAlarmDownH_7(Convert.ToInt32(valueDownH));
                        break;
                    case 99:
                        produkt.setAlarmUpOn_8(Convert.ToInt32(valueOn)); produkt.setAlarmDownOn_8(Convert.ToInt32(valueOff));
                        produkt.setAlarmUp_8(Convert.ToInt32(valueUp)); produkt.setAlarmDown_8(Convert.ToInt32(valueDown));
                        produkt.setAlarmUpH_8(Convert.ToInt32(valueUpH)); produkt.setAlarmDownH_8(Convert.ToInt32(valueDownH));
                        ProduktEdit.setAlarmUpOn_8(Convert.ToInt32(valueOn));
                        ProduktEdit.setAlarmDownOn_8(Convert.ToInt32(valueOff));
                        ProduktEdit.setAlarmUp_8(Convert.ToInt32(valueUp));
                        ProduktEdit.setAlarmDown_8(Convert.ToInt32(valueDown));
                        ProduktEdit.setAlarmUpH_8(Convert.ToInt32(valueUpH));
                        ProduktEdit.setAlarmDownH_8(Convert.ToInt32(valueDownH));
                        break;
                    case 91:
                        // Auto report takes an integer, and no range is checked here.
                        ProduktEdit.setAutoReport(Convert.ToInt32(value));
                        produkt.setAutoReport(Convert.ToInt32(value));
                        break;
                    case 100:
                        // Codes 100–106 call the same set-value setters as 84–90, with produkt
                        // first. Whichever code is applied last decides the stored value.
                        produkt.setTempSetVal_2(float.Parse(value));
                        ProduktEdit.setTempSetVal_2(float.Parse(value));
                        break;
                    case 101:
                        produkt.setTempSetVal_3(float.Parse(value));
                        ProduktEdit.setTempSetVal_3(float.Parse(value));
                        break;
                    case 102:
                        produkt.setTempSetVal_4(float.Parse(value));
                        ProduktEdit.setTempSetVal_4(float.Parse(value));
                        break;
                    case 103:
                        produkt.setTempSetVal_5(float.Parse(value));
                        ProduktEdit.setTempSetVal_5(float.Parse(value));
                        break;
                    case 104:
                        produkt.setTempSetVal_6(float.Parse(value));
                        ProduktEdit.setTempSetVal_6(float.Parse(value));
                        break;
                    case 105:
                        produkt.setTempSetVal_7(float.Parse(value));
                        ProduktEdit.setTempSetVal_7(float.Parse(value));
                        break;
                    case 106:
                        produkt.setTempSetVal_8(float.Parse(value));
                        ProduktEdit.setTempSetVal_8(float.Parse(value));
                        break;
                    case 107:
                        // On/off flags 1–8 are parsed as integers with no range check.
                        produkt.setOnOff_1(Convert.ToInt32(value));
                        ProduktEdit.setOnOff_1(Convert.ToInt32(value));
                        break;
                    case 108:
                        produkt.setOnOff_2(Convert.ToInt32(value));
                        ProduktEdit.setOnOff_2(Convert.ToInt32(value));
                        break;
                    case 109:
                        produkt.setOnOff_3(Convert.ToInt32(value));
                        ProduktEdit.setOnOff_3(Convert.ToInt32(value));
                        break;
                    case 110:
                        produkt.setOnOff_4(Convert.ToInt32(value));
                        ProduktEdit.setOnOff_4(Convert.ToInt32(value));
                        break;
                    case 111:
                        produkt.setOnOff_5(Convert.ToInt32(value));
                        ProduktEdit.setOnOff_5(Convert.ToInt32(value));
                        break;
                    case 112:
                        produkt.setOnOff_6(Convert.ToInt32(value));
                        ProduktEdit.setOnOff_6(Convert.ToInt32(value));
                        break;
                    case 113:
                        produkt.setOnOff_7(Convert.ToInt32(value));
                        ProduktEdit.setOnOff_7(Convert.ToInt32(value));
                        break;
                    case 114:
                        produkt.setOnOff_8(Convert.ToInt32(value));
                        ProduktEdit.setOnOff_8(Convert.ToInt32(value));
                        break;
                    // Unknown codes are ignored and leave the result true.
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Every exception from the switch, parse and overflow errors included, gets this
                // one generic dialog. The exception itself is not shown or logged, and anything
                // assigned before the throw stays assigned.
                MessageBox.Show("W formularzu wprowadzono błąd. Sprawdź format zmianionych danych", "Uwaga", MessageBoxButton.OK, MessageBoxImage.Information);
                poprawny = false;
            }

            // True only when no check in the chosen case flagged a problem and nothing threw.
            return poprawny;
        }

        /// <summary>
        /// Adds input filtering to a row whose name label reads exactly PoS, SPd, SŁd, P.on or
        /// P.oF. The match is case-sensitive and other rows are left alone. The label's Content
        /// must be set first, because ToString is called on it. Handlers are added with +=, so
        /// calling this twice on one row attaches each filter twice.
        /// </summary>
        public void ValidationTimeFormat(ViewEdit viewEdit)
        {
            if (viewEdit.Nazwa.Content.ToString() == "PoS" || viewEdit.Nazwa.Content.ToString() == "SPd" || viewEdit.Nazwa.Content.ToString() == "SŁd"
                  || viewEdit.Nazwa.Content.ToString() == "P.on" || viewEdit.Nazwa.Content.ToString() == "P.oF")
            {
                // Both handlers run on PreviewTextInput, before the text box accepts a character,
                // in the order they are added.
                viewEdit.txt_Nastawa.PreviewTextInput += ValidationTimeEditView;
                viewEdit.txt_Nastawa.PreviewTextInput += ValidationWhiteSpace;
            }
        }

        /// <summary>
        /// Builds a sensor row with the same frame as ViewEditParameter: a header showing name_1, a
        /// caption with the translated sensor text and number, and a text box holding ActualName.
        /// margin is used as a pixel offset as given, not multiplied by 100 as in
        /// ViewEditParameter. The new view replaces the shared viewEdit field and is returned.
        /// </summary>
        public ViewEdit ViewSensor(int margin, string name_1, string ActualName, int nrSensor)
        {
            // Each call overwrites viewEdit, so only the most recently built row is reachable
            // through that field.
            viewEdit = new ViewEdit();

            viewEdit.Contener.Height = 100;
            viewEdit.Contener.Width = 1024;
            viewEdit.Contener.Background = new SolidColorBrush(Colors.White);
            // Rows are positioned by top margin inside WrapGrid rather than stacked, and the extra
            // 36 pixels push every row down by the same amount.
            viewEdit.Contener.Margin = new Thickness(0, margin + 36, 0, 0);
            viewEdit.Contener.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.Contener.ShowGridLines = true;
            // The row is added to WrapGrid before its children; WPF lays out children added later
            // as well.
            WrapGrid.Children.Add(viewEdit.Contener);

            // A 1-pixel line along the row's top edge separates it from the row above.
            viewEdit.BorderParams.Height = 1;
            viewEdit.BorderParams.Width = 1024;
            viewEdit.BorderParams.Background = new SolidColorBrush(BorderEdit);
            viewEdit.BorderParams.Margin = new Thickness(0, 0, 0, 0);
            viewEdit.BorderParams.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.BorderParams.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.BorderParams);

            //ramka rozdzielająca
            viewEdit.BorderParams2.Height = 100;
            // A half-pixel-wide divider placed 870 pixels from the left, running the full
            // 100-pixel row height.
            viewEdit.BorderParams2.Width = 0.5;
            viewEdit.BorderParams2.Background = new SolidColorBrush(BorderEdit);
            viewEdit.BorderParams2.Margin = new Thickness(870, 0, 0, 0);
            viewEdit.BorderParams2.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.BorderParams2.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.BorderParams2);


            viewEdit.TopContener.Name = "Grid__naglowek";
            // Height 98 with a top margin of 1 fits the header below the 1-pixel line inside the
            // 100-pixel row.
            viewEdit.TopContener.Height = 98;
            viewEdit.TopContener.Width = 150;
            viewEdit.TopContener.Background = new SolidColorBrush(ColorBackground);
            viewEdit.TopContener.Margin = new Thickness(0, 1, 0, 0);
            viewEdit.TopContener.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.TopContener.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.TopContener.ShowGridLines = true;
            viewEdit.Contener.Children.Add(viewEdit.TopContener);

            // The name label is a local control, not viewEdit.Nazwa, so name_1 cannot be read back
            // through the returned view. ValidationTimeFormat, which reads viewEdit.Nazwa, does
            // not see it.
            Label Nazwa = new Label();
            Nazwa.Height = 30;
            Nazwa.Width = 80;
            Nazwa.Content = name_1;
            Nazwa.FontSize = 16;
            Nazwa.VerticalAlignment = VerticalAlignment.Center;
            Nazwa.VerticalContentAlignment = VerticalAlignment.Center;
            Nazwa.HorizontalContentAlignment = HorizontalAlignment.Center;
            Nazwa.HorizontalAlignment = HorizontalAlignment.Center;
            Nazwa.Margin = new Thickness(0, 0, 0, 0);
            viewEdit.TopContener.Children.Add(Nazwa);

            Label Etykieta = new Label();
            Etykieta.Height = 30;
            Etykieta.Width = 200;
            // The caption is the translated text followed directly by the number, e.g. nrSensor 3
            // appends "3" with no separator.
            Etykieta.Content = gettranslate_desc("nazwa_czujnika") + nrSensor;
            Etykieta.FontSize = 16;
            Etykieta.VerticalAlignment = VerticalAlignment.Center;
            Etykieta.VerticalContentAlignment = VerticalAlignment.Center;
            Etykieta.HorizontalContentAlignment = HorizontalAlignment.Center;
            Etykieta.HorizontalAlignment = HorizontalAlignment.Left;
            Etykieta.Margin = new Thickness(123, 0, 0, 0);
            viewEdit.Contener.Children.Add(Etykieta);

            viewEdit.txt_Parametr.Height = 30;
            viewEdit.txt_Parametr.Width = 90;
            viewEdit.txt_Parametr.Text = ActualName;
            viewEdit.txt_Parametr.VerticalAlignment = VerticalAlignment.Center;
            viewEdit.txt_Parametr.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.txt_Parametr.VerticalContentAlignment = VerticalAlignment.Center;
            // The text box starts 730 pixels from the left and is 90 wide, so it ends at 820, left
            // of the divider at 870.
            viewEdit.txt_Parametr.Margin = new Thickness(730, 0, 0, 0);
            viewEdit.Contener.Children.Add(viewEdit.txt_Parametr);

            return viewEdit;
        }

        /// <summary>
        /// Builds an editable parameter row from a template. szablon[0] is the edit kind as integer
        /// text, [1] the short name, [2] the caption and [3] a value handed to RowOption. The array
        /// needs at least four entries, and szablon[0] must parse, or an exception is thrown before
        /// anything is built. margin is a row index, e.g. row 3 starts at 3 × 100 + 36 = 336
        /// pixels.
        /// </summary>
        public ViewEdit ViewEditParameter(string[] szablon, int uid, string code, string param, string name, int index, int margin)
        {
            int odstep = margin * 100;
            int RodzajEdytcji = Convert.ToInt32(szablon[0]);
            string Nazwa = szablon[1];
            string Etykieta = szablon[2];
            string ptr = szablon[3];

            viewEdit = new ViewEdit();
            // code is parsed and stored on the view through setCode. Non-numeric text throws here,
            // before the row is added to WrapGrid.
            viewEdit.setCode(Convert.ToInt32(code));

            viewEdit.Contener.Height = 100;
            viewEdit.Contener.Width = 1024;
            viewEdit.Contener.Background = new SolidColorBrush(Colors.White);
            // odstep = margin × 100 matches the 100-pixel row height, so consecutive indexes tile
            // without gaps or overlap.
            viewEdit.Contener.Margin = new Thickness(0, odstep + 36, 0, 0);
            viewEdit.Contener.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.Contener.ShowGridLines = true;
            WrapGrid.Children.Add(viewEdit.Contener);

            viewEdit.BorderParams.Height = 1;
            viewEdit.BorderParams.Width = 1024;
            viewEdit.BorderParams.Background = new SolidColorBrush(BorderEdit);
            viewEdit.BorderParams.Margin = new Thickness(0, 0, 0, 0);
            viewEdit.BorderParams.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.BorderParams.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.BorderParams);

            //ramka rozdzielająca
            viewEdit.BorderParams2.Height = 100;
            viewEdit.BorderParams2.Width = 0.5;
            viewEdit.BorderParams2.Background = new SolidColorBrush(BorderEdit);
            viewEdit.BorderParams2.Margin = new Thickness(870, 0, 0, 0);
            viewEdit.BorderParams2.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.BorderParams2.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.Contener.Children.Add(viewEdit.BorderParams2);


            // Same header frame as in ViewSensor: 150 wide, filling the row below its top line.
            viewEdit.TopContener.Name = "Grid__naglowek";
            viewEdit.TopContener.Height = 98;
            viewEdit.TopContener.Width = 150;
            viewEdit.TopContener.Background = new SolidColorBrush(ColorBackground);
            viewEdit.TopContener.Margin = new Thickness(0, 1, 0, 0);
            viewEdit.TopContener.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.TopContener.HorizontalAlignment = HorizontalAlignment.Left;
            viewEdit.TopContener.ShowGridLines = true;
            viewEdit.Contener.Children.Add(viewEdit.TopContener);

            viewEdit.Nazwa.Height = 30;
            viewEdit.Nazwa.Width = 130;
            viewEdit.Nazwa.Content = Nazwa;
            viewEdit.Nazwa.FontSize = 16;
            viewEdit.Nazwa.Margin = new Thickness(0, 0, 0, 0);
            // Unlike ViewSensor, the name goes into viewEdit.Nazwa itself. ValidationTimeFormat
            // and the range warnings in UpdateParamEdit read it from there.
            viewEdit.setNazwa(viewEdit.Nazwa);
            viewEdit.Nazwa.VerticalAlignment = VerticalAlignment.Center;
            viewEdit.Nazwa.VerticalContentAlignment = VerticalAlignment.Center;
            viewEdit.Nazwa.HorizontalContentAlignment = HorizontalAlignment.Center;
            viewEdit.Nazwa.HorizontalAlignment = HorizontalAlignment.Center;
            viewEdit.TopContener.Children.Add(viewEdit.Nazwa);

            viewEdit.Etykieta.Height = 30;
            viewEdit.Etykieta.Width = 550;
            viewEdit.Etykieta.Content = Etykieta;
            viewEdit.Etykieta.FontSize = 15;
            viewEdit.Etykieta.Margin = new Thickness(140, 10, 300, 10);
            viewEdit.setEtykieta(viewEdit.Etykieta);
            viewEdit.Etykieta.VerticalAlignment = VerticalAlignment.Center;
            viewEdit.Contener.Children.Add(viewEdit.Etykieta);

            // uid and index are recorded on the view. Edit is set before RowOption runs, so any
            // code reached from RowOption that reads Edit sees this row.
            viewEdit.id = uid;
            viewEdit.numberCommand = index;
            Edit = viewEdit;
            // RowOption receives the edit kind, ptr, uid, param, name, the view and the whole
            // template. Its return value becomes both the shared viewEdit field and this method's
            // result, while Edit keeps the reference taken before the call.
            viewEdit = RowOption(RodzajEdytcji, ptr, uid, param, name, viewEdit, szablon);

            return viewEdit;
        }
    }
}
