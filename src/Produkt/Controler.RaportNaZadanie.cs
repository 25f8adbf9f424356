/*
 * Builds a temperature report PDF for one product over the period held in a Szczegoly model, then,
 * when an email is configured and license_vers is 1, puts the finished file on a global upload
 * queue and calls sendArrayPOST. The method looks up the product model by ID, names and opens the
 * file, then writes the document top to bottom: title, logo, summary table, min/max table, one
 * chart section per sensor, and finally the per-sample log table. DataModel.Widok (1 to 4 in most
 * switches) sets how many sensor columns, charts and sections appear. The method also changes the
 * caller's object: it sets its RaportName and moves its ReportStartTime back one day. Only
 * DocumentException is handled while the PDF is built; any failure in the upload stage is
 * swallowed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
namespace Program01.Produkt {
    internal partial class Controler : Repository {

        /// <summary>
        /// Writes the report for detale and returns nothing; its outputs are the PDF file on disk,
        /// the new RaportName and earlier ReportStartTime left on detale, and possibly a new entry
        /// in GlobalElements.Kolejka_Raportow.
        /// </summary>
        public void buildPDF(Program01.Szczegoly.Model detale)
        {
            #region Konstruktor

            // DataModel is the stored product looked up by the report's ID; it supplies Widok, the
            // sensor names, SlaveIdParam and, for Widok 1, the min/max strings.
            Model DataModel = findById(detale.ID);

            // The document stays empty until a PdfWriter is bound to it and Open is called;
            // content added earlier would not be written.
            iTextSharp.text.Document document = new iTextSharp.text.Document();
            iTextSharp.text.Font czcionka = new iTextSharp.text.Font();
            // This local array receives the finished PDF's bytes in the upload stage; it is a
            // different variable from the class member this.file cleared at the end.
            byte[] file = null;
            // Slots are filled in order: 0 the email from get_Email, 1 the start time in Unix
            // seconds, 2 the end time in Unix seconds; commendGen and the POST body both read them
            // by index.
            string[] arrayToSend = new string[3];

            #endregion Konstruktor

            // czcionka is the 10-point font passed to every table cell built with an explicit
            // Phrase; cells added as plain strings do not use it.
            czcionka.Size = 10;

            #region declare

            string RaportName = null;
            string RaportName2 = null;
            string dataKoncaUnix = null;
            string dataStartuUnix = null;
            DateTime dEnd;
            DateTime dStart;
            string dstart2;
            string dEnd2;
            #endregion declare

            #region docdeclation

            try
            {
                dEnd = detale.ReportEndTime;
                dStart = detale.ReportStartTime;
                // Both times are formatted "ddMMyy HHmm", with a space between date and time, and
                // in that form go to findUniqueName.
                dstart2 = dStart.ToString("ddMMyy HHmm");
                dEnd2 = dEnd.ToString("ddMMyyHHmm");
                // The Unix values are taken here, from the unshifted times, before ReportStartTime
                // is moved back one day below; the upload metadata therefore carries the requested
                // range, while the PDF contents use the widened one.
                dataKoncaUnix = UnixSysTimeSec(dEnd).ToString();
                dataStartuUnix = UnixSysTimeSec(dStart).ToString();

                dEnd2 = dEnd.ToString("ddMMyy HHmm");

                RaportName = detale.ID + "_" + dstart2 + "_" + dEnd2;

                // The file name actually used is the one findUniqueName returns for the Raporty
                // folder, the two formatted times and the ID; it has no folder and no extension.
                RaportName = Szczegoly_Repository.findUniqueName(Plik_Repo.pathProdukt + "\\Raporty", dstart2, dEnd2, detale.ID);

                // RaportName2 keeps that bare name for the upload metadata, because RaportName is
                // turned into a full path on the next line.
                RaportName2 = RaportName;
                // Full path is Plik_Repo.pathProdukt + "\Raporty\" + name + ".pdf"; a name N gives
                // <pathProdukt>\Raporty\N.pdf.
                RaportName = Plik_Repo.pathProdukt + "\\Raporty\\" + RaportName + ".pdf";

                // GetInstance ties a writer to the document and a FileStream opened with
                // FileMode.Create, so an existing file of the same name is truncated and replaced.
                // This must happen before document.Open.
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, new System.IO.FileStream(RaportName, System.IO.FileMode.Create));
                document.Open();

                // The caller's model receives the full path, so after the call it can locate the
                // file that was written.
                detale.RaportName = RaportName;

                Wiadomosci_Repository.getFileName(RaportName);

                // arrayToSend is filled inside the try block; if a DocumentException is caught
                // before this point, the upload stage later reads its empty slots.
                arrayToSend[0] = get_Email();
                arrayToSend[1] = dataStartuUnix;
                arrayToSend[2] = dataKoncaUnix;
                #endregion docdeclation

                #region paragraph
                // The title joins the translated "raport_z_dnia" text with the current local time
                // converted to a string, so its format follows the machine's culture.
                iTextSharp.text.Paragraph time = new iTextSharp.text.Paragraph(gettranslate_desc("raport_z_dnia") + Convert.ToString(DateTime.Now));
                time.Font.Color = iTextSharp.text.BaseColor.BLACK;
                time.Font.IsBold();
                time.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                // SetStyle with BOLDITALIC is what gives the title its bold italic look.
                time.Font.SetStyle(iTextSharp.text.Font.BOLDITALIC);
                time.IndentationLeft = 1;
                document.Add(time);

                #endregion paragraphs

                #region loadimageandrePing

                // The logo is read from images\ReportLogo.png under pathProdukt; if the file
                // cannot be loaded, the exception thrown here is not a DocumentException and
                // leaves the method without closing the document.
                iTextSharp.text.Image Logo = iTextSharp.text.Image.GetInstance(Plik_Repo.pathProdukt + "\\images\\ReportLogo.png");
                // The logo is scaled to fixed absolute sizes, 167 wide by 72 high in PDF points,
                // whatever the image's own pixel size, and aligned right.
                Logo.ScaleAbsoluteHeight(72);
                Logo.ScaleAbsoluteWidth(167);
                Logo.Alignment = iTextSharp.text.Image.ALIGN_RIGHT;
                document.Add(Logo);
                #endregion loadimageandrePing

                #region generalprameter
                iTextSharp.text.Paragraph generalParameters = new iTextSharp.text.Paragraph(gettranslate_desc("info_ogolne"));
                generalParameters.Font.Color = iTextSharp.text.BaseColor.BLACK;
                generalParameters.Font.IsBold();
                generalParameters.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                generalParameters.Font.Size = 16;
                generalParameters.IndentationLeft = 50;

                document.Add(generalParameters);

                // This 3-column table is a default; each Widok from 1 to 4 replaces it with Widok
                // + 2 columns: date, one per sensor, and alarm. For any other Widok it keeps 3
                // columns and gets no header row.
                iTextSharp.text.pdf.PdfPTable dataTable = new iTextSharp.text.pdf.PdfPTable(3);

                #region showHidesensors
                switch (DataModel.Widok)
                {
                    case 1:
                        // The float array gives relative column widths: the date column 75 and
                        // each other column 58, so a 3-column table splits its width 75:58:58.
                        dataTable = new iTextSharp.text.pdf.PdfPTable(new float[] { 75.0f,
                                                                                    58f,
                                                                                    58f});
                        dataTable.AddCell("Data");
                        dataTable.AddCell("T_1 °C");
                        dataTable.AddCell("Alarm");
                        break;

                    case 2:
                        dataTable = new iTextSharp.text.pdf.PdfPTable(new float[] { 75.0f,
                                                                                    58f,
                                                                                    58f,
                                                                                    58f});
                        dataTable.AddCell("Data");
                        dataTable.AddCell("T_1 °C");
                        dataTable.AddCell("T_2 °C");
                        dataTable.AddCell("Alarm");
                        break;

                    case 3:
                        dataTable = new iTextSharp.text.pdf.PdfPTable(new float[] { 75.0f,
                                                                                    58f,
                                                                                    58f,
                                                                                    58f,
                                                                                    58f});
                        dataTable.AddCell("Data");
                        dataTable.AddCell("T_1 °C");
                        dataTable.AddCell("T_2 °C");
                        dataTable.AddCell("T_3 °C");
                        dataTable.AddCell("Alarm");
                        break;

                    case 4:
                        dataTable = new iTextSharp.text.pdf.PdfPTable(new float[] { 75.0f,
                                                                                    58f,
                                                                                    58f,
                                                                                    58f,
                                                                                    58f,
                                                                                    58f});
                        dataTable.AddCell("Data");
                        dataTable.AddCell("T_1 °C");
                        dataTable.AddCell("T_2 °C");
                        dataTable.AddCell("T_3 °C");
                        dataTable.AddCell("T_4 °C");
                        dataTable.AddCell("Alarm");
                        break;
                }
                #endregion showHidesensors

                // The start moves back one day on the caller's object itself; the log query, the
                // sampling helpers, the summary table's start date and the getList call all see
                // this earlier start.
                detale.ReportStartTime = detale.ReportStartTime.AddDays(-1);

                // Columns are read by position below: 0 the timestamp, 1 to 4 the four
                // temperatures, 5 the alarm value; the query must return them in that order.
                DataTable dt2 = getLogsFromDb(detale);

                List<ReportValue> Wartosci = new List<ReportValue>();
                List<ReportValue> sample = new List<ReportValue>();

                List<KeyValuePair<string, string>> Report_Temperatura = new List<KeyValuePair<string, string>>();
                List<KeyValuePair<string, string>> Report_Wszystko = new List<KeyValuePair<string, string>>();
                List<KeyValuePair<string, string>> Report_Probki = new List<KeyValuePair<string, string>>();
                // First pass: each row becomes a ReportValue whose date is parsed with the current
                // culture and reformatted as "yyyy-MM-dd HH:mm", with the temperatures kept as
                // strings.
                foreach (DataRow dr in dt2.Rows)
                {
                    Wartosci.Add(new ReportValue
                    {
                        data = Convert.ToDateTime(dr[0].ToString()).ToString("yyyy-MM-dd HH:mm"),
                        Temp_1 = dr[1].ToString(),
                        Temp_2 = dr[2].ToString(),
                        Temp_3 = dr[3].ToString(),
                        Temp_4 = dr[4].ToString(),
                        Alarm = dr[5].ToString()

                    });
                    Report_Wszystko.Add(new KeyValuePair<string, string>(DateTime.Parse(dr[0].ToString()).ToString("yyyy-MM-dd HH:mm"), dr[5].ToString()));
                }

                // sample, returned by listParams for the widened range, decides the rows of the
                // log table and which timestamps are printed under each chart.
                sample = listParams(detale.ReportStartTime, detale.ReportEndTime, Wartosci);

                // Second pass: only rows whose column 5 text is not exactly "0" go into
                // Report_Temperatura. For alarm values "0", "1", "0", "3" it gets two entries, and
                // the summary shows 2 alarms. The comparison is on text, so "0.0" would also be
                // counted.
                foreach (DataRow dr in dt2.Rows)
                {
                    if (dr[5].ToString() != "0")
                        Report_Temperatura.Add(new KeyValuePair<string, string>(DateTime.Parse(dr[0].ToString()).ToString("yyyy-MM-dd HH:mm"), dr[5].ToString()));
                    Report_Wszystko.Add(new KeyValuePair<string, string>(DateTime.Parse(dr[0].ToString()).ToString("yyyy-MM-dd HH:mm"), dr[2].ToString()));
                }
                // Report_Probki is built only from the alarm rows. Its Count is printed as the
                // number of samples, and its entry i fills the alarm cell of log row i, so it
                // needs at least sample.Count entries or the indexing below throws
                // ArgumentOutOfRangeException.
                Report_Probki = listParamsReport(detale.ReportStartTime, detale.ReportEndTime, Report_Temperatura, 2);

                // The sampling period is what UnixTimeNowHours returns for the widened range,
                // printed with an " H" suffix.
                long samplehours = UnixTimeNowHours(detale.ReportStartTime, detale.ReportEndTime);

                // Six cells in three columns make two rows: name, start date, alarm count; then
                // sample count, stop date, sampling period. Adding cells in another order moves
                // them between rows and columns.
                iTextSharp.text.pdf.PdfPTable dataTable1 = new iTextSharp.text.pdf.PdfPTable(3);

                czcionka.Size = 10;
                dataTable1.DefaultCell.Phrase = new iTextSharp.text.Phrase() { Font = czcionka };

                dataTable1.AddCell(new iTextSharp.text.Phrase(gettranslate_desc("lbl_nazwa_produktu") + ": " + detale.Name.ToString(), czcionka));
                // ToShortDateString uses the current culture, and the date shown is the already
                // shifted start.
                dataTable1.AddCell(new iTextSharp.text.Phrase((gettranslate_desc("start_logowania") + ": " + detale.ReportStartTime.ToShortDateString()), czcionka));
                dataTable1.AddCell(new iTextSharp.text.Phrase(gettranslate_desc("liczba_alarmow") + ": " + Report_Temperatura.Count, czcionka));
                dataTable1.AddCell(new iTextSharp.text.Phrase(gettranslate_desc("liczba_probek") + ": " + Report_Probki.Count, czcionka));
                dataTable1.AddCell(new iTextSharp.text.Phrase(gettranslate_desc("stop_logowania") + ": " + detale.ReportEndTime.ToShortDateString(), czcionka));
                dataTable1.AddCell(new iTextSharp.text.Phrase(gettranslate_desc("okres_probkowania") + ": " + samplehours + " H", czcionka));
                // SpacingBefore and SpacingAfter set the vertical gaps, in points, around the
                // summary table once it is added below.
                dataTable1.SpacingBefore = 30f;
                dataTable1.SpacingAfter = 40f;
                // getList gets the start and end both as Unix time and as DateTime, both taken
                // after the one-day shift, together with the model and its SlaveIdParam; it runs
                // before the charts are read through selectChart below.
                Szczegoly_Repository.getList(UnixSystemTime(detale.ReportStartTime), UnixSystemTime(detale.ReportEndTime), DataModel.SlaveIdParam, DataModel, detale.ReportStartTime, detale.ReportEndTime);
                AutoClosingMessageBox.Show(".", "Caption", 400);

                #endregion generalprameter

                #region chart
                // For Widok n from 1 to 4, charts 1 to n are saved as Temp_1.bmp to Temp_n.bmp;
                // the sensor sections below load images with these names from pathProdukt\images.
                if (DataModel.Widok == 1)
                {
                    var chart = Szczegoly_Repository.selectChart(1);
                    Szczegoly_Repository.CreateSaveBitmap(chart, "Temp_1" + ".bmp");
                }
                if (DataModel.Widok == 2)
                {
                    var chart = Szczegoly_Repository.selectChart(1);
                    Szczegoly_Repository.CreateSaveBitmap(chart, "Temp_1" + ".bmp");

                    var chart1 = Szczegoly_Repository.selectChart(2);
                    Szczegoly_Repository.CreateSaveBitmap(chart1, "Temp_2" + ".bmp");
                }
                if (DataModel.Widok == 3)
                {
                    var chart = Szczegoly_Repository.selectChart(1);
                    Szczegoly_Repository.CreateSaveBitmap(chart, "Temp_1" + ".bmp");

                    var chart1 = Szczegoly_Repository.selectChart(2);
                    Szczegoly_Repository.CreateSaveBitmap(chart1, "Temp_2" + ".bmp");

                    var chart2 = Szczegoly_Repository.selectChart(3);
                    Szczegoly_Repository.CreateSaveBitmap(chart2, "Temp_3" + ".bmp");
                }
                if (DataModel.Widok == 4)
                {
                    var chart = Szczegoly_Repository.selectChart(1);
                    Szczegoly_Repository.CreateSaveBitmap(chart, "Temp_1" + ".bmp");

                    var chart1 = Szczegoly_Repository.selectChart(2);
                    Szczegoly_Repository.CreateSaveBitmap(chart1, "Temp_2" + ".bmp");

                    var chart2 = Szczegoly_Repository.selectChart(3);
                    Szczegoly_Repository.CreateSaveBitmap(chart2, "Temp_3" + ".bmp");

                    var chart3 = Szczegoly_Repository.selectChart(4);
                    Szczegoly_Repository.CreateSaveBitmap(chart3, "Temp_4" + ".bmp");
                }

                // Temp_1.bmp is loaded here for every Widok, so this line throws if that image is
                // missing.
                iTextSharp.text.Image Temp_1 = iTextSharp.text.Image.GetInstance(Plik_Repo.pathProdukt + "\\images\\Temp_1" + ".bmp");
                // The summary table is added only now, after the chart export, so in the PDF it
                // follows the logo and the "info_ogolne" heading.
                document.Add(dataTable1);

                iTextSharp.text.Paragraph Min_Max = new iTextSharp.text.Paragraph(gettranslate_desc("maxs_temp"));
                Min_Max.Font.Color = iTextSharp.text.BaseColor.BLACK;
                Min_Max.Font.IsBold();
                Min_Max.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                Min_Max.Font.Size = 15;
                Min_Max.IndentationLeft = 50;

                document.Add(Min_Max);

                // The min/max table has Widok + 1 columns: a label column, then one per sensor.
                // Widok 1 takes its values from DataModel.ReportMinTemp and ReportMaxTemp; the
                // other cases read the class members Min, Min_2 and so on and Max, Max_2 and so
                // on.
                iTextSharp.text.pdf.PdfPTable min_max_table = new iTextSharp.text.pdf.PdfPTable(2);
                // Any Widok other than 1, 2, 3, 4 or 8 keeps the 2-column table with no cells.
                switch (DataModel.Widok)
                {
                    case 1:

                        min_max_table.AddCell(new iTextSharp.text.Phrase("", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Min Temp: ", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(DataModel.ReportMinTemp, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Max Temp: ", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(DataModel.ReportMaxTemp, czcionka));

                        break;

                    case 2:
                        min_max_table = new iTextSharp.text.pdf.PdfPTable(3);

                        min_max_table.AddCell(new iTextSharp.text.Phrase("", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp_2 °C", czcionka));

                        min_max_table.AddCell(new iTextSharp.text.Phrase("Min Temp: ", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min_2, czcionka));

                        min_max_table.AddCell(new iTextSharp.text.Phrase("Max Temp: ", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max_2, czcionka));

                        break;

                    case 3:
                        min_max_table = new iTextSharp.text.pdf.PdfPTable(4);

                        min_max_table.AddCell(new iTextSharp.text.Phrase("", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp_2 °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp_3 °C", czcionka));

                        min_max_table.AddCell(new iTextSharp.text.Phrase("Min Temp: ", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min_2, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min_3, czcionka));

                        min_max_table.AddCell(new iTextSharp.text.Phrase("Max Temp: ", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max_2, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max_3, czcionka));

                        break;

                    case 4:
                        min_max_table = new iTextSharp.text.pdf.PdfPTable(5);

                        min_max_table.AddCell(new iTextSharp.text.Phrase("", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp_2 °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp_3 °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp_4 °C", czcionka));

                        min_max_table.AddCell(new iTextSharp.text.Phrase("Min Temp: ", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min_2, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min_3, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min_4, czcionka));

                        min_max_table.AddCell(new iTextSharp.text.Phrase("Max Temp: ", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max_2, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max_3, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max_4, czcionka));
                        break;

                    // Widok 8 has a nine-column layout here, but the log table and sensor switches
                    // have no case 8. For it the log table keeps 3 headerless columns and gets one
                    // alarm cell per sample, and no chart sections are written.
                    case 8:
                        min_max_table = new iTextSharp.text.pdf.PdfPTable(9);

                        min_max_table.AddCell(new iTextSharp.text.Phrase("", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp_2 °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp_3 °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp_4 °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp_5 °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp_6 °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp_7 °C", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase("Temp_8 °C", czcionka));

                        min_max_table.AddCell(new iTextSharp.text.Phrase("Min Temp: ", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min_2, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min_3, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min_4, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min_5, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min_6, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min_7, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Min_8, czcionka));

                        min_max_table.AddCell(new iTextSharp.text.Phrase("Max Temp: ", czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max_2, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max_3, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max_4, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max_5, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max_6, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max_7, czcionka));
                        min_max_table.AddCell(new iTextSharp.text.Phrase(Max_8, czcionka));

                        break;
                }

                min_max_table.SpacingBefore = 20f;
                min_max_table.SpacingAfter = 30f;
                document.Add(min_max_table);

                // ilecz is a copy of Widok that drives the log rows and the sensor sections, so
                // both follow the same column count as the headers.
                int ilecz = DataModel.Widok;

                #endregion chart

                // NoWrap on the default cell keeps each cell's text on one line; cells added as a
                // Phrase or string take their settings from this default cell.
                dataTable.DefaultCell.NoWrap = true;
                // Each row adds the date and Widok temperatures in the switch, then the alarm cell
                // after it, giving Widok + 2 cells to match the header row. For Widok 2, a row is
                // date, T_1, T_2, alarm.
                for (int i = 0; i < sample.Count; i++)
                {
                    switch (ilecz)
                    {
                        case 1:
                            // Case 1 adds plain strings, so these cells use the table's default
                            // font rather than czcionka.
                            dataTable.AddCell(sample[i].data.ToString());
                            dataTable.AddCell(sample[i].Temp_1.ToString());
                            break;

                        case 2:
                            dataTable.AddCell(new iTextSharp.text.Phrase(sample[i].data.ToString(), czcionka));
                            dataTable.AddCell(new iTextSharp.text.Phrase(sample[i].Temp_1.ToString(), czcionka));
                            dataTable.AddCell(new iTextSharp.text.Phrase(sample[i].Temp_2.ToString(), czcionka));

                            break;

                        case 3:
                            dataTable.AddCell(new iTextSharp.text.Phrase(sample[i].data.ToString(), czcionka));
                            dataTable.AddCell(new iTextSharp.text.Phrase(sample[i].Temp_1.ToString(), czcionka));
                            dataTable.AddCell(new iTextSharp.text.Phrase(sample[i].Temp_2.ToString(), czcionka));
                            dataTable.AddCell(new iTextSharp.text.Phrase(sample[i].Temp_3.ToString(), czcionka));
                            break;

                        case 4:
                            dataTable.AddCell(new iTextSharp.text.Phrase(sample[i].data.ToString(), czcionka));
                            dataTable.AddCell(new iTextSharp.text.Phrase(sample[i].Temp_1.ToString(), czcionka));
                            dataTable.AddCell(new iTextSharp.text.Phrase(sample[i].Temp_2.ToString(), czcionka));
                            dataTable.AddCell(new iTextSharp.text.Phrase(sample[i].Temp_3.ToString(), czcionka));
                            dataTable.AddCell(new iTextSharp.text.Phrase(sample[i].Temp_4.ToString(), czcionka));
                            break;
                    }
                    // The alarm value is taken by index from Report_Probki, not from
                    // sample[i].Alarm, so the two lists are matched only by position.
                    dataTable.AddCell(new iTextSharp.text.Phrase(Report_Probki[i].Value.ToString(), czcionka));
                }

                #region sensor1
                // Each sensor section is a heading with the sensor number and name, that sensor's
                // chart image, then three timestamps. These are the first, middle and last sample
                // dates, passed to text_convert_DPF with 0, 1 and 2 as the second argument.
                switch (ilecz)
                {
                    case 1:

                        iTextSharp.text.Paragraph packageDetails = text_convert_DPF(gettranslate_desc("sensor_nr") + " : " + "1" + "  " + gettranslate_desc("nazwa") + ": " + DataModel.getCzujnik_1(), 0, 14);
                        packageDetails.SpacingBefore = 20;
                        packageDetails.SpacingAfter = 3;
                        document.Add(packageDetails);

                        iTextSharp.text.Image temp_2 = iTextSharp.text.Image.GetInstance(Plik_Repo.pathProdukt + "\\images\\Temp_1" + ".bmp");
                        temp_2.SpacingBefore = 2;
                        temp_2.SpacingAfter = 3;
                        document.Add(temp_2);

                        iTextSharp.text.Paragraph packageDetails1 = text_convert_DPF(sample[0].data, 0, 14);
                        // The middle index is sample.Count / 2 with integer division: 7 samples
                        // give indices 0, 3 and 6, and 1 sample gives 0 three times. An empty
                        // sample list throws ArgumentOutOfRangeException on the first index, which
                        // the DocumentException handler does not catch.
                        iTextSharp.text.Paragraph packageDetails2 = text_convert_DPF(sample[sample.Count / 2].data, 1, 14);
                        iTextSharp.text.Paragraph packageDetails3 = text_convert_DPF(sample[sample.Count - 1].data, 2, 14);
                        document.Add(packageDetails1);
                        document.Add(packageDetails2);
                        // The SpacingAfter values set in these sections fix the vertical gap after
                        // each chart's timestamp block.
                        packageDetails3.SpacingAfter = 145;
                        document.Add(packageDetails3);
                        break;

                    #endregion sensor1

                    #region sensor2
                    case 2:
                        iTextSharp.text.Paragraph packageDetails_1 = text_convert_DPF(gettranslate_desc("sensor_nr") + " : " + "1" + "  " + gettranslate_desc("nazwa") + ": " + DataModel.getCzujnik_1(), 0, 14);

                        packageDetails_1.SpacingBefore = 20;
                        packageDetails_1.SpacingAfter = 3;
                        document.Add(packageDetails_1);

                        iTextSharp.text.Image temp_3 = iTextSharp.text.Image.GetInstance(Plik_Repo.pathProdukt + "\\images\\Temp_1" + ".bmp");
                        temp_3.SpacingBefore = 2;
                        temp_3.SpacingAfter = 3;
                        document.Add(temp_3);

                        iTextSharp.text.Paragraph packageDetails4 = text_convert_DPF(sample[0].data, 0, 14);
                        iTextSharp.text.Paragraph packageDetails5 = text_convert_DPF(sample[sample.Count / 2].data, 1, 14);
                        iTextSharp.text.Paragraph packageDetails6 = text_convert_DPF(sample[sample.Count - 1].data, 2, 14);
                        document.Add(packageDetails4);
                        document.Add(packageDetails5);
                        packageDetails6.SpacingAfter = 125;
                        document.Add(packageDetails6);

                        iTextSharp.text.Paragraph packageDetails_2 = text_convert_DPF(gettranslate_desc("sensor_nr") + " " + " : " + "2" + "  " + gettranslate_desc("nazwa") + ": " + DataModel.getCzujnik_2(), 0, 14);
                        packageDetails_2.SpacingBefore = 50;
                        packageDetails_2.SpacingAfter = 3;
                        document.Add(packageDetails_2);

                        iTextSharp.text.Image temp_4 = iTextSharp.text.Image.GetInstance(Plik_Repo.pathProdukt + "\\images\\Temp_2" + ".bmp");
                        temp_4.SpacingBefore = 2;
                        temp_4.SpacingAfter = 3;
                        document.Add(temp_4);

                        // The same three timestamp paragraphs are added again under the second
                        // chart. Each Add lays the paragraph out with its spacing at that moment,
                        // so SpacingAfter on the last one is reset before every reuse.
                        document.Add(packageDetails4);
                        document.Add(packageDetails5);
                        packageDetails6.SpacingAfter = 50;
                        document.Add(packageDetails6);
                        break;

                    #endregion sensor2

                    #region sensor3
                    case 3:
                        iTextSharp.text.Paragraph packageDetails_A = text_convert_DPF(gettranslate_desc("sensor_nr") + " " + " : " + "1" + "  " + gettranslate_desc("nazwa") + ": " + DataModel.getCzujnik_1(), 0, 14);

                        packageDetails_A.SpacingBefore = 20;
                        packageDetails_A.SpacingAfter = 3;
                        document.Add(packageDetails_A);

                        iTextSharp.text.Image temp_5 = iTextSharp.text.Image.GetInstance(Plik_Repo.pathProdukt + "\\images\\Temp_1" + ".bmp");
                        temp_5.SpacingBefore = 2;
                        temp_5.SpacingAfter = 3;
                        document.Add(temp_5);

                        iTextSharp.text.Paragraph packageDetails7 = text_convert_DPF(sample[0].data, 0, 14);
                        iTextSharp.text.Paragraph packageDetails8 = text_convert_DPF(sample[sample.Count / 2].data, 1, 14);
                        iTextSharp.text.Paragraph packageDetails9 = text_convert_DPF(sample[sample.Count - 1].data, 2, 14);
                        document.Add(packageDetails7);
                        document.Add(packageDetails8);
                        packageDetails9.SpacingAfter = 125;
                        document.Add(packageDetails9);

                        iTextSharp.text.Paragraph packageDetails_B = text_convert_DPF(gettranslate_desc("sensor_nr") + " " + " : " + "2" + "  " + gettranslate_desc("nazwa") + ": " + DataModel.getCzujnik_2(), 0, 14);
                        packageDetails_B.SpacingBefore = 50;
                        packageDetails_B.SpacingAfter = 3;
                        document.Add(packageDetails_B);

                        iTextSharp.text.Image temp_6 = iTextSharp.text.Image.GetInstance(Plik_Repo.pathProdukt + "\\images\\Temp_2" + ".bmp");
                        temp_6.SpacingBefore = 2;
                        temp_6.SpacingAfter = 3;
                        document.Add(temp_6);

                        document.Add(packageDetails7);
                        document.Add(packageDetails8);
                        packageDetails9.SpacingAfter = 10;
                        document.Add(packageDetails9);

                        iTextSharp.text.Paragraph packageDetails_C = text_convert_DPF(gettranslate_desc("sensor_nr") + " " + " : " + "3" + "  " + gettranslate_desc("nazwa") + ": " + DataModel.getCzujnik_3(), 0, 14);
                        packageDetails_C.SpacingBefore = 100;
                        packageDetails_C.SpacingAfter = 3;
                        document.Add(packageDetails_C);

                        iTextSharp.text.Image temp_7 = iTextSharp.text.Image.GetInstance(Plik_Repo.pathProdukt + "\\images\\Temp_3" + ".bmp");
                        temp_7.SpacingBefore = 2;
                        temp_7.SpacingAfter = 3;
                        document.Add(temp_7);

                        document.Add(packageDetails7);
                        document.Add(packageDetails8);
                        packageDetails9.SpacingAfter = 100;
                        document.Add(packageDetails9);
                        break;

                    #endregion sensor3

                    #region sensor4
                    case 4:
                        // Widok 4 follows the same pattern for four sensors, reusing one set of
                        // three timestamp paragraphs under every chart. The last add keeps the
                        // spacing of 100 set for the third chart.
                        iTextSharp.text.Paragraph packageDetails_a = text_convert_DPF(gettranslate_desc("sensor_nr") + " " + " : " + "1" + " " + gettranslate_desc("nazwa") + ": " + DataModel.getCzujnik_1(), 0, 14);
                        packageDetails_a.SpacingBefore = 20;
                        packageDetails_a.SpacingAfter = 3;
                        document.Add(packageDetails_a);

                        iTextSharp.text.Image temp_8 = iTextSharp.text.Image.GetInstance(Plik_Repo.pathProdukt + "\\images\\Temp_1" + ".bmp");
                        temp_8.SpacingBefore = 2;
                        temp_8.SpacingAfter = 3;
                        document.Add(temp_8);

                        iTextSharp.text.Paragraph packageDetails10 = text_convert_DPF(sample[0].data, 0, 14);
                        iTextSharp.text.Paragraph packageDetails11 = text_convert_DPF(sample[sample.Count / 2].data, 1, 14);
                        iTextSharp.text.Paragraph packageDetails12 = text_convert_DPF(sample[sample.Count - 1].data, 2, 14);
                        document.Add(packageDetails10);
                        document.Add(packageDetails11);
                        packageDetails12.SpacingAfter = 125;
                        document.Add(packageDetails12);

                        iTextSharp.text.Paragraph packageDetails_b = text_convert_DPF(gettranslate_desc("sensor_nr") + " " + " : " + "2" + "  " + gettranslate_desc("nazwa") + ": " + DataModel.getCzujnik_2(), 0, 14);
                        packageDetails_b.SpacingBefore = 50;
                        packageDetails_b.SpacingAfter = 3;
                        document.Add(packageDetails_b);

                        iTextSharp.text.Image temp_9 = iTextSharp.text.Image.GetInstance(Plik_Repo.pathProdukt + "\\images\\Temp_2" + ".bmp");
                        temp_9.SpacingBefore = 2;
                        temp_9.SpacingAfter = 3;
                        document.Add(temp_9);

                        document.Add(packageDetails10);
                        document.Add(packageDetails11);
                        packageDetails12.SpacingAfter = 10;
                        document.Add(packageDetails12);

                        iTextSharp.text.Paragraph packageDetails_c = text_convert_DPF(gettranslate_desc("sensor_nr") + " " + " : " + "3" + "  " + gettranslate_desc("nazwa") + ": " + DataModel.getCzujnik_3(), 0, 14);
                        packageDetails_c.SpacingBefore = 100;
                        packageDetails_c.SpacingAfter = 3;
                        document.Add(packageDetails_c);

                        iTextSharp.text.Image temp_10 = iTextSharp.text.Image.GetInstance(Plik_Repo.pathProdukt + "\\images\\Temp_3" + ".bmp");
                        temp_10.SpacingBefore = 2;
                        temp_10.SpacingAfter = 3;
                        document.Add(temp_10);

                        document.Add(packageDetails10);
                        document.Add(packageDetails11);
                        packageDetails12.SpacingAfter = 100;
                        document.Add(packageDetails12);

                        iTextSharp.text.Paragraph packageDetails_d = text_convert_DPF(gettranslate_desc("sensor_nr") + " " + " : " + "4" + " " + gettranslate_desc("nazwa") + ": " + DataModel.getCzujnik_4(), 0, 14);
                        packageDetails_d.SpacingBefore = 20;
                        packageDetails_d.SpacingAfter = 3;
                        document.Add(packageDetails_d);

                        iTextSharp.text.Image temp_11 = iTextSharp.text.Image.GetInstance(Plik_Repo.pathProdukt + "\\images\\Temp_4" + ".bmp");
                        temp_11.SpacingBefore = 2;
                        temp_11.SpacingAfter = 3;
                        document.Add(temp_11);

                        document.Add(packageDetails10);
                        document.Add(packageDetails11);
                        document.Add(packageDetails12);
                        break;

                        #endregion sensor4
                }
                // Spacing is set now because the log table, filled above, is added last, after its
                // heading, so the per-sample data closes the document.
                dataTable.SpacingBefore = 20;
                dataTable.SpacingAfter = 30;

                iTextSharp.text.Paragraph logData = new iTextSharp.text.Paragraph(gettranslate_desc("zalogowane_dane"));
                logData.Font.Color = iTextSharp.text.BaseColor.BLACK;
                logData.Font.IsBold();
                logData.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                logData.Font.Size = 15;
                logData.IndentationLeft = 50;

                document.Add(logData);
                document.Add(dataTable);
            }
            //Jezeli Email nie zostanie wprowadzony do konfiguracji to plik nie zostanie wysyłany
            #region returnexception
            catch (iTextSharp.text.DocumentException de)
            {
                // Only DocumentException is handled: the user sees the translated error and its
                // message, and the method goes on to close the document and try the upload with
                // whatever was written.
                MessageBox.Show(gettranslate_desc("blad_raportu") + ": " + de.Message, gettranslate_desc("blad"));
            }
            #endregion returnexception


            // Close finishes writing the PDF to disk; the upload stage reads the file afterwards,
            // so this call must stay before ReadAllBytes.
            document.Close();
            // The upload runs only when the Email member is not empty and license_vers equals 1;
            // arrayToSend[0] comes from get_Email, a separate call.
            if (Email != "" && license_vers == 1)
            {
                // Any exception from here to the end of the block, whether in reading the file,
                // number conversion, commendGen or sending, is caught and ignored. The PDF stays
                // on disk, and the queue may or may not have received the entry.
                try
                {
                    #region network
                    using (System.Net.WebClient wc = new System.Net.WebClient())
                    {
                    }
                    #endregion network

                    string[] array = null;

                    file = System.IO.File.ReadAllBytes(RaportName);
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(RaportName);

                    // The metadata array holds the bare report name, the file length in bytes as
                    // text, and the type "PDF"; commendGen gets it with arr, arrayToSend,
                    // Repository.mcom and the end time.
                    array = new string[3];
                    array[0] = RaportName2;
                    array[1] = fileInfo.Length.ToString();
                    array[2] = "PDF";

                    // The string returned by commendGen is sent as the scom field of the POST
                    // body.
                    string check = commendGen(arr, arrayToSend, array, Repository.mcom, dataKoncaUnix);

                    String[] daneWysylki = new string[2];
                    // The end time text is parsed as Int32 and then widened to long; a value
                    // outside the Int32 range throws OverflowException, which ends up in the empty
                    // catch.
                    long dateEndValue = Convert.ToInt32(dataKoncaUnix);

                    // The size field is not the file length: it is file[1], the file's second byte
                    // as 0 to 255, plus the end time plus 203. With file[1] = 10 and an end value
                    // of 1000 it is 1213. The fields are joined into the body without
                    // URL-encoding.
                    String sendData = "email=" + arrayToSend[0] + "&datestart=" + arrayToSend[1] + "&dateend=" + arrayToSend[2] + "&size=" + ((Convert.ToInt32(file[1]) + dateEndValue) + 203).ToString() + "&mcom=" + Repository.mcom + "&scom=" + check;
                    // daneWysylki pairs the POST body with the full path of the PDF, and the
                    // queued Raport carries both.
                    daneWysylki[0] = sendData;
                    daneWysylki[1] = RaportName;
                    // Id_Report is a static counter on Repository, raised before each new queue
                    // entry so that entry takes the new value as its id.
                    Repository.Id_Report++;

                    Raport kolejka = new Raport();
                    kolejka.sgetArray = daneWysylki;
                    kolejka.id = Repository.Id_Report;
                    // A new entry starts with send set to 0 and is added to
                    // GlobalElements.Kolejka_Raportow before sendArrayPOST is called, so it is in
                    // the list even if that call throws.
                    kolejka.send = 0;
                    GlobalElements.Kolejka_Raportow.Add(kolejka);
                    // sendArrayPOST gets GlobalElements.URL, null for its second argument, and the
                    // queue entry.
                    Baza_Repo.sendArrayPOST(GlobalElements.URL, null, kolejka);
                }
                catch (Exception)
                {
                }
                // clearArrayString receives this.file, the class member, not the local byte array
                // holding the PDF that was read above.
                clearArrayString(this.file);
            }
        }
    }
}
