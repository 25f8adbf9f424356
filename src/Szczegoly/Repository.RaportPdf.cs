/*
 * Builds a temperature-log report as a PDF and writes it to disk, as part of the partial Szczegoly
 * Repository that derives from the Produkt Repository. buildPDF parses the report range from the
 * detail model and asks findUniqueName for a name that does not clash with PDFs already in the
 * Raporty folder. It loads the product to learn its sensor layout (Widok), reads log rows from the
 * database, and lays out a summary table, a min/max table, one chart image per sensor and a full
 * data table. The document is assembled in a MemoryStream and copied to a file only after it
 * closes. Shared state flows both ways: buildPDF mutates the caller's detale and reads the
 * inherited static Min/Max fields after getList runs.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Program01.Plik;
using Program01.Produkt;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Media;

namespace Program01.Szczegoly
{
    partial class Repository : Produkt.Repository
    {
        /// <summary>
        /// Produces the report for detale in a fixed order: name, title and logo, log query,
        /// summary, chart capture, min/max table, per-sensor chart sections, then the full data
        /// table. Each row's cell count must equal the column count chosen from Widok, so every
        /// Widok switch below has to stay in step with the others. Any exception is caught at the
        /// end and shown to the user, so the method never throws to its caller, and a failure
        /// before the file write leaves detale.source unchanged.
        /// </summary>
        public void buildPDF(Szczegoly.Model detale)
        {
           
            // One 10-point font is shared by all summary and min/max cells; headings are styled
            // through their own paragraph fonts instead.
            iTextSharp.text.Font font = new iTextSharp.text.Font();
            font.Size = 10f;
            try
            {
               
                // Both dates are parsed from the text shown in the detail model using the current
                // culture. Text that does not parse throws FormatException, which lands in the
                // catch before anything is written. The ddMMyy strings only feed the report file
                // name.
                DateTime Start = Convert.ToDateTime(detale.DataStart.Text);
                DateTime End = Convert.ToDateTime(detale.DataCel.Text);
                string sttart = Start.ToString("ddMMyy");
                string endd = End.ToString("ddMMyy");

                // The result has the form id_start_end, or a counter-prefixed variant when that
                // PDF already exists in the Raporty folder; findUniqueName explains the retry
                // rule.
                string nazwaRaportu = findUniqueName(Plik_Repository.pathProdukt + @"\Raporty", sttart, endd, detale.ID);

                // model2.Widok drives every layout choice below: the values 1 to 4 and 8 select
                // column counts, and 1 to 4 also select how many chart images are captured and
                // added.
                Produkt.Model model2 = this.findById(detale.ID);
                // The PDF is built in memory first, and the file on disk is created only after
                // document.Close, so an exception during layout creates or truncates no file.
                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
                {
                    // PdfWriter must be bound to the document before Open so added content has an
                    // output; the Document uses iText's default page size and margins.
                    Document document = new Document();
                    PdfWriter writer = PdfWriter.GetInstance(document, memoryStream);
                    document.Open();
                    // The chosen name is stored on detale, passed to
                    // Wiadomosci_Repository.getFileName, and its default path placed in the first
                    // slot of the inherited file array, all before any content is added, so these
                    // side effects remain even if the build fails later.
                    detale.RaportName = nazwaRaportu;
                 
                    Wiadomosci_Repository.getFileName(nazwaRaportu);
                    file[0] = Plik_Repository.pathProdukt + @"\Raporty\" + nazwaRaportu + ".pdf";
                    // The title line is a translated label followed by DateTime.Now in the current
                    // culture's default format, bold italic and centred.
                    Paragraph paragraph = new Paragraph(gettranslate_desc("raport_z_dnia") + Convert.ToString(DateTime.Now));
                    paragraph.Font.Color = iTextSharp.text.BaseColor.BLACK;
                    paragraph.Font.IsBold();
                    paragraph.Alignment = Element.ALIGN_CENTER;
                    paragraph.Font.SetStyle(Font.BOLDITALIC);
                    paragraph.IndentationLeft = 1f;
                    document.Add(paragraph);
                    // The logo is loaded from the product's images folder and forced to 180 by 60
                    // points regardless of its aspect ratio; a missing file throws and ends the
                    // report through the catch.
                    Image image = Image.GetInstance(Plik_Repository.pathProdukt + @"\images\ReportLogo.png");
                    image.ScaleAbsoluteHeight(60f);
                    image.ScaleAbsoluteWidth(180f);
                    image.Alignment = Image.ALIGN_RIGHT;
                    document.Add(image);
                    Paragraph paragraph2 = new Paragraph(gettranslate_desc("info_ogolne"));
                    paragraph2.Font.Color = iTextSharp.text.BaseColor.BLACK;
                    paragraph2.Font.IsBold();
                    paragraph2.Alignment = Element.ALIGN_LEFT;
                    paragraph2.Font.Size = 16f;
                    paragraph2.IndentationLeft = 50f;
                    document.Add(paragraph2);

                    // The data table starts as a plain three-column table. For Widok 1, 2, 3, 4 or
                    // 8 it is replaced by one with a 90-wide date column plus one 55-wide column
                    // per sensor and one for the alarm, and it gets its header row. The widths are
                    // relative, so for Widok 2 the date column takes 90 of 255 parts of the table
                    // width.
                    PdfPTable pdfPTable = new PdfPTable(3);
                    switch (model2.Widok)
                    {
                        case 1:
                            pdfPTable = new PdfPTable(new float[] { 90f, 55f, 55f });
                            pdfPTable.AddCell("Data");
                            pdfPTable.AddCell("T_1 °C");
                            pdfPTable.AddCell("Alarm");
                            break;
                        case 2:
                            pdfPTable = new PdfPTable(new float[] { 90f, 55f, 55f, 55f });
                            pdfPTable.AddCell("Data");
                            pdfPTable.AddCell("T_1 °C");
                            pdfPTable.AddCell("T_2 °C");
                            pdfPTable.AddCell("Alarm");
                            break;
                        case 3:
                            pdfPTable = new PdfPTable(new float[] { 90f, 55f, 55f, 55f, 55f });
                            pdfPTable.AddCell("Data");
                            pdfPTable.AddCell("T_1 °C");
                            pdfPTable.AddCell("T_2 °C");
                            pdfPTable.AddCell("T_3 °C");
                            pdfPTable.AddCell("Alarm");
                            break;
                        case 4:
                            pdfPTable = new PdfPTable(new float[] { 90f, 55f, 55f, 55f, 55f, 55f });
                            pdfPTable.AddCell("Data");
                            pdfPTable.AddCell("T_1 °C");
                            pdfPTable.AddCell("T_2 °C");
                            pdfPTable.AddCell("T_3 °C");
                            pdfPTable.AddCell("T_4 °C");
                            pdfPTable.AddCell("Alarm");
                            break;
                        case 8:
                            pdfPTable = new PdfPTable(new float[] { 90f, 55f, 55f, 55f, 55f, 55f, 55f, 55f, 55f, 55f });
                            pdfPTable.AddCell("Data");
                            pdfPTable.AddCell("T_1 °C");
                            pdfPTable.AddCell("T_2 °C");
                            pdfPTable.AddCell("T_3 °C");
                            pdfPTable.AddCell("T_4 °C");
                            pdfPTable.AddCell("T_5 °C");
                            pdfPTable.AddCell("T_6 °C");
                            pdfPTable.AddCell("T_7 °C");
                            pdfPTable.AddCell("T_8 °C");
                            pdfPTable.AddCell("Alarm");
                            break;
                    }

                    // ReportStartTime is moved back one day before getLogsFromDb receives detale.
                    // The change stays on the caller's object, so building twice from the same
                    // detale moves it back two days in total.
                    detale.ReportStartTime = detale.ReportStartTime.AddDays(-1);
                    // Each row is read by position: column 0 is a timestamp, columns 1 to 4 are
                    // sensor values and column 5 is the alarm value, so the query result must have
                    // at least six columns.
                    DataTable logsFromDb = getLogsFromDb(detale);
                    List<ReportValue> list = new List<ReportValue>();
                    List<ReportValue> listC = new List<ReportValue>();
                    List<KeyValuePair<string, string>> listS = new List<KeyValuePair<string, string>>();
                    List<KeyValuePair<string, string>> listAlarm = new List<KeyValuePair<string, string>>();

                    foreach (DataRow dataRow in logsFromDb.Rows)
                    {
                        // Timestamps are normalised to yyyy-MM-dd HH:mm strings, which drops
                        // seconds. This string is what later appears in the data table and under
                        // the charts.
                        list.Add(new ReportValue
                        {
                            data = Convert.ToDateTime(dataRow[0].ToString()).ToString("yyyy-MM-dd HH:mm"),
                            Temp_1 = dataRow[1].ToString(),
                            Temp_2 = dataRow[2].ToString(),
                            Temp_3 = dataRow[3].ToString(),
                            Temp_4 = dataRow[4].ToString(),
                            Alarm = dataRow[5].ToString()

                        });
                        listAlarm.Add(new KeyValuePair<string, string>(DateTime.Parse(dataRow[0].ToString()).ToString("yyyy-MM-dd HH:mm"), dataRow[5].ToString()));

                    }

                    // listParams turns the raw rows and the Start to End range into listC, which
                    // supplies every printed data row and the first, middle and last dates shown
                    // under each chart.
                    listC = listParams(Start, End, list);
                    foreach (DataRow dataRow in logsFromDb.Rows)
                    {

                        // Only rows whose alarm text is not exactly "0" count as alarms. A
                        // database NULL becomes an empty string here and is therefore counted as
                        // well.
                        if (dataRow[5].ToString() != "0")
                            listS.Add(new KeyValuePair<string, string>(DateTime.Parse(dataRow[0].ToString()).ToString("yyyy-MM-dd HH:mm"), dataRow[5].ToString()));
                        listAlarm.Add(new KeyValuePair<string, string>(DateTime.Parse(dataRow[0].ToString()).ToString("yyyy-MM-dd HH:mm"), dataRow[2].ToString()));
                    }
                    // listParamsReport builds listParam_2 from the alarm rows and the range. Its
                    // Count is printed as the sample count, and its Value at index i fills the
                    // last cell of data row i. It must therefore hold at least listC.Count
                    // entries, or the row loop throws and the catch reports the error.
                    List<KeyValuePair<string, string>> listParam_2 = listParamsReport(Start, End, listS, 2);

                    // The hour count from UnixTimeNowHours(Start, End) is printed with an H suffix
                    // as the sampling period.
                    long unixTimeNowHours = UnixTimeNowHours(Start, End);
                    // The summary table has three columns and receives six cells, so it renders as
                    // two rows: name, logging start, alarm count, then sample count, logging stop,
                    // sampling period.
                    PdfPTable pdfPTable2 = new PdfPTable(3);
                    font.Size = 10f;
                    pdfPTable2.DefaultCell.Phrase = new Phrase
                    {
                        Font = font
                    };
                    // Each cell joins a translated label to its value. The alarm count is the
                    // number of non-"0" alarm rows in listS, not the length of listParam_2, so the
                    // two figures can differ.
                    pdfPTable2.AddCell(new Phrase(gettranslate_desc("lbl_nazwa_produktu") + ": " + model2.Name.ToString(), font));
                    pdfPTable2.AddCell(new Phrase(gettranslate_desc("start_logowania") + ": " + Start.ToShortDateString(), font));
                    pdfPTable2.AddCell(new Phrase(gettranslate_desc("liczba_alarmow") + ": " + listS.Count.ToString(), font));
                    pdfPTable2.AddCell(new Phrase(gettranslate_desc("liczba_probek") + ": " + listParam_2.Count(), font));
                    pdfPTable2.AddCell(new Phrase(gettranslate_desc("stop_logowania") + ": " + End.ToShortDateString(), font));
                    pdfPTable2.AddCell(new Phrase(gettranslate_desc("okres_probkowania") + ": " + unixTimeNowHours + " H", font));
                    pdfPTable2.SpacingBefore = 30f;
                    pdfPTable2.SpacingAfter = 40f;
                    // The chart bitmaps and the static Min/Max fields of Produkt.Repository are
                    // read only after this call. It receives the range both as Unix times and as
                    // DateTime values, plus the product's SlaveIdParam and model.
                    getList(UnixSystemTime(Start), UnixSystemTime(End), model2.SlaveIdParam, model2, Start, End);

                    Repository.AutoClosingMessageBox.Show(".", "Caption", 400);


                    // For Widok n from 1 to 4, charts 1 to n are captured into Temp_1.bmp through
                    // Temp_n.bmp. These names are the ones later loaded from the images folder, so
                    // they must stay in step with the Image.GetInstance paths further down. Widok
                    // 8 captures no charts.
                    if (model2.Widok == 1)
                    {
                        Chart selected_chart = selectChart(1);
                        CreateSaveBitmap(selected_chart, "Temp_1.bmp");
                    }
                    if (model2.Widok == 2)
                    {
                        Chart selected_chart = selectChart(1);
                        CreateSaveBitmap(selected_chart, "Temp_1.bmp");
                        Chart selected_chart_2 = selectChart(2);
                        CreateSaveBitmap(selected_chart_2, "Temp_2.bmp");
                    }
                    if (model2.Widok == 3)
                    {
                        Chart selected_chart = selectChart(1);
                        CreateSaveBitmap(selected_chart, "Temp_1.bmp");
                        Chart selected_chart_2 = selectChart(2);
                        CreateSaveBitmap(selected_chart_2, "Temp_2.bmp");
                        Chart selected_chart_3 = selectChart(3);
                        CreateSaveBitmap(selected_chart_3, "Temp_3.bmp");
                    }
                    if (model2.Widok == 4)
                    {
                        Chart selected_chart = selectChart(1);
                        CreateSaveBitmap(selected_chart, "Temp_1.bmp");
                        Chart selected_chart_2 = selectChart(2);
                        CreateSaveBitmap(selected_chart_2, "Temp_2.bmp");
                        Chart selected_chart_3 = selectChart(3);
                        CreateSaveBitmap(selected_chart_3, "Temp_3.bmp");
                        Chart selected_chart_4 = selectChart(4);
                        CreateSaveBitmap(selected_chart_4, "Temp_4.bmp");
                    }

                    Image image2 = Image.GetInstance(Plik_Repository.pathProdukt + @"\images\Temp_1.bmp");
                    // The summary table is added only after chart capture. Until now the document
                    // holds just the title, the logo and the general-info heading.
                    document.Add(pdfPTable2);
                    Paragraph paragraph3 = new Paragraph(gettranslate_desc("maxs_temp"));
                    paragraph3.Font.Color = iTextSharp.text.BaseColor.BLACK;
                    paragraph3.Font.IsBold();
                    paragraph3.Alignment = Element.ALIGN_LEFT;
                    paragraph3.Font.Size = 15f;
                    paragraph3.IndentationLeft = 50f;
                    document.Add(paragraph3);
                    // The min/max table has a header row with a blank corner cell and one column
                    // per sensor, then a Min row and a Max row, each led by its label. Widok 1
                    // keeps the two-column table created here. The other listed values replace it
                    // with one column per sensor plus the label column, for example 9 for Widok 8.
                    PdfPTable pdfPTable3 = new PdfPTable(2);
                    pdfPTable.DefaultCell.NoWrap = true;
                    switch (model2.Widok)
                    {
                        case 1:
                            pdfPTable3.AddCell(new Phrase("", font));
                            pdfPTable3.AddCell(new Phrase("Temp °C", font));
                            pdfPTable3.AddCell(new Phrase("Min Temp: ", font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min, font));
                            pdfPTable3.AddCell(new Phrase("Max Temp: ", font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max, font));
                            break;
                        case 2:
                            pdfPTable3 = new PdfPTable(3);
                            pdfPTable3.AddCell(new Phrase("", font));
                            pdfPTable3.AddCell(new Phrase("Temp °C", font));
                            pdfPTable3.AddCell(new Phrase("Temp_2 °C", font));
                            pdfPTable3.AddCell(new Phrase("Min Temp: ", font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min_2, font));
                            pdfPTable3.AddCell(new Phrase("Max Temp: ", font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max_2, font));
                            break;
                        case 3:
                            pdfPTable3 = new PdfPTable(4);
                            pdfPTable3.AddCell(new Phrase("", font));
                            pdfPTable3.AddCell(new Phrase("Temp °C", font));
                            pdfPTable3.AddCell(new Phrase("Temp_2 °C", font));
                            pdfPTable3.AddCell(new Phrase("Temp_3 °C", font));
                            pdfPTable3.AddCell(new Phrase("Min Temp: ", font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min_2, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min_3, font));
                            pdfPTable3.AddCell(new Phrase("Max Temp: ", font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max_2, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max_3, font));
                            break;
                        case 4:
                            pdfPTable3 = new PdfPTable(5);
                            pdfPTable3.AddCell(new Phrase("", font));
                            pdfPTable3.AddCell(new Phrase("Temp °C", font));
                            pdfPTable3.AddCell(new Phrase("Temp_2 °C", font));
                            pdfPTable3.AddCell(new Phrase("Temp_3 °C", font));
                            pdfPTable3.AddCell(new Phrase("Temp_4 °C", font));
                            pdfPTable3.AddCell(new Phrase("Min Temp: ", font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min_2, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min_3, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min_4, font));
                            pdfPTable3.AddCell(new Phrase("Max Temp: ", font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max_2, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max_3, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max_4, font));

                            break;
                        case 8:
                            pdfPTable3 = new PdfPTable(9);
                            pdfPTable3.AddCell(new Phrase("", font));
                            pdfPTable3.AddCell(new Phrase("Temp °C", font));
                            pdfPTable3.AddCell(new Phrase("Temp_2 °C", font));
                            pdfPTable3.AddCell(new Phrase("Temp_3 °C", font));
                            pdfPTable3.AddCell(new Phrase("Temp_4 °C", font));
                            pdfPTable3.AddCell(new Phrase("Temp_5 °C", font));
                            pdfPTable3.AddCell(new Phrase("Temp_6 °C", font));
                            pdfPTable3.AddCell(new Phrase("Temp_7 °C", font));
                            pdfPTable3.AddCell(new Phrase("Temp_8 °C", font));
                            pdfPTable3.AddCell(new Phrase("Min Temp: ", font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min_2, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min_3, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min_4, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min_5, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min_6, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min_7, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Min_8, font));
                            pdfPTable3.AddCell(new Phrase("Max Temp: ", font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max_2, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max_3, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max_4, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max_5, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max_6, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max_7, font));
                            pdfPTable3.AddCell(new Phrase(Produkt.Repository.Max_8, font));
                            break;
                    }

                    pdfPTable3.SpacingBefore = 20f;
                    pdfPTable3.SpacingAfter = 30f;
                    document.Add(pdfPTable3);
                    // Each data row gets the date, one cell per sensor for Widok 1 to 4, and then
                    // the listParam_2 value. That makes n + 2 cells for Widok n, matching the n +
                    // 2 column widths set earlier, and iText starts a new row once a row is full.
                    int widok = model2.Widok;
                    int i = 0;
                    while (i < listC.Count)
                    {
                        switch (widok)
                        {
                            case 1:
                                pdfPTable.AddCell(listC[i].data.ToString());
                                pdfPTable.AddCell(listC[i].Temp_1.ToString());
                                break;
                            case 2:
                                pdfPTable.AddCell(listC[i].data.ToString());
                                pdfPTable.AddCell(listC[i].Temp_1.ToString());
                                pdfPTable.AddCell(listC[i].Temp_2.ToString());
                                break;
                            case 3:
                                pdfPTable.AddCell(listC[i].data.ToString());
                                pdfPTable.AddCell(listC[i].Temp_1.ToString());
                                pdfPTable.AddCell(listC[i].Temp_2.ToString());
                                pdfPTable.AddCell(listC[i].Temp_3.ToString());
                                break;
                            case 4:
                                pdfPTable.AddCell(listC[i].data.ToString());
                                pdfPTable.AddCell(listC[i].Temp_1.ToString());
                                pdfPTable.AddCell(listC[i].Temp_2.ToString());
                                pdfPTable.AddCell(listC[i].Temp_3.ToString());
                                pdfPTable.AddCell(listC[i].Temp_4.ToString());
                                break;
                        }
                        // Index i pairs listC and listParam_2 by position, not by matching
                        // timestamps.
                        pdfPTable.AddCell(listParam_2[i].Value.ToString());
                        i++;
                    }
                    // There is one section per captured chart: a sensor heading with its number
                    // and the name from getCzujnik_n, the chart image, then three date lines from
                    // listC. An empty listC makes listC[0] throw here, which ends in the catch.
                    switch (widok)
                    {
                        case 1:
                            // text_convert_DPF builds each paragraph. Headings pass 0 and 14, and
                            // the three date lines pass 0, 1 and 2 with the same 14.
                            Paragraph paragraph4 = this.text_convert_DPF(gettranslate_desc("sensor_nr") + " : 1 " + gettranslate_desc("nazwa") + ": " + model2.getCzujnik_1(), 0, 14);
                            paragraph4.SpacingBefore = 20f;
                            paragraph4.SpacingAfter = 3f;
                            document.Add(paragraph4);
                            Image image3 = Image.GetInstance(Plik_Repository.pathProdukt + @"\images\Temp_1.bmp");
                            image3.SpacingBefore = 2f;
                            image3.SpacingAfter = 3f;
                            document.Add(image3);
                            Paragraph paragraph5 = this.text_convert_DPF(listC[0].data, 0, 14);
                            // The date lines come from the first, middle and last entries of
                            // listC. With 9 entries these are indices 0, 4 and 8; with 10 entries
                            // they are 0, 5 and 9.
                            Paragraph paragraph6 = this.text_convert_DPF(listC[listC.Count / 2].data, 1, 14);
                            Paragraph paragraph7 = this.text_convert_DPF(listC[listC.Count - 1].data, 2, 14);
                            document.Add(paragraph5);
                            document.Add(paragraph6);
                            paragraph7.SpacingAfter = 145f;
                            document.Add(paragraph7);
                            break;
                        case 2:
                            Paragraph paragraph8 = this.text_convert_DPF(gettranslate_desc("sensor_nr") + " : 1 " + gettranslate_desc("nazwa") + ": " + model2.getCzujnik_1(), 0, 14);
                            paragraph8.SpacingBefore = 20f;
                            paragraph8.SpacingAfter = 3f;
                            document.Add(paragraph8);
                            Image image4 = Image.GetInstance(Plik_Repository.pathProdukt + @"\images\Temp_1.bmp");
                            image4.SpacingBefore = 2f;
                            image4.SpacingAfter = 3f;
                            document.Add(image4);
                            Paragraph paragraph9 = this.text_convert_DPF(listC[0].data, 0, 14);
                            Paragraph paragraph10 = this.text_convert_DPF(listC[listC.Count / 2].data, 1, 14);
                            Paragraph paragraph11 = this.text_convert_DPF(listC[listC.Count - 1].data, 2, 14);
                            document.Add(paragraph9);
                            document.Add(paragraph10);
                            paragraph11.SpacingAfter = 125f;
                            document.Add(paragraph11);
                            Paragraph paragraph12 = this.text_convert_DPF(gettranslate_desc("sensor_nr") + " : 2 " + gettranslate_desc("nazwa") + ": " + model2.getCzujnik_2(), 0, 14);
                            paragraph12.SpacingBefore = 50f;
                            paragraph12.SpacingAfter = 3f;
                            document.Add(paragraph12);
                            Image image5 = Image.GetInstance(Plik_Repository.pathProdukt + @"\images\Temp_2.bmp");
                            image5.SpacingBefore = 2f;
                            image5.SpacingAfter = 3f;
                            document.Add(image5);
                            // The same three date paragraph objects are added again under the
                            // second chart. Only the SpacingAfter of the last one is changed
                            // before each reuse, and the spacing values shape the page layout.
                            document.Add(paragraph9);
                            document.Add(paragraph10);
                            paragraph11.SpacingAfter = 50f;
                            document.Add(paragraph11);
                            break;
                        case 3:
                            Paragraph paragraph13 = this.text_convert_DPF(gettranslate_desc("sensor_nr") + " : 1 " + gettranslate_desc("nazwa") + ": " + model2.getCzujnik_1(), 0, 14);
                            paragraph13.SpacingBefore = 20f;
                            paragraph13.SpacingAfter = 3f;
                            document.Add(paragraph13);
                            Image image6 = Image.GetInstance(Plik_Repository.pathProdukt + @"\images\Temp_1.bmp");
                            image6.SpacingBefore = 2f;
                            image6.SpacingAfter = 3f;
                            document.Add(image6);
                            Paragraph paragraph14 = this.text_convert_DPF(listC[0].data, 0, 14);
                            Paragraph paragraph15 = this.text_convert_DPF(listC[listC.Count / 2].data, 1, 14);
                            Paragraph paragraph16 = this.text_convert_DPF(listC[listC.Count - 1].data, 2, 14);
                            document.Add(paragraph14);
                            document.Add(paragraph15);
                            paragraph16.SpacingAfter = 125f;
                            document.Add(paragraph16);
                            Paragraph paragraph17 = this.text_convert_DPF(gettranslate_desc("sensor_nr") + " : 2 " + gettranslate_desc("nazwa") + ": " + model2.getCzujnik_2(), 0, 14);
                            paragraph17.SpacingBefore = 50f;
                            paragraph17.SpacingAfter = 3f;
                            document.Add(paragraph17);
                            Image image7 = Image.GetInstance(Plik_Repository.pathProdukt + @"\images\Temp_2.bmp");
                            image7.SpacingBefore = 2f;
                            image7.SpacingAfter = 3f;
                            document.Add(image7);
                            document.Add(paragraph14);
                            document.Add(paragraph15);
                            paragraph16.SpacingAfter = 10f;
                            document.Add(paragraph16);
                            Paragraph paragraph18 = this.text_convert_DPF(gettranslate_desc("sensor_nr") + " : 3 " + gettranslate_desc("nazwa") + ": " + model2.getCzujnik_3(), 0, 14);
                            paragraph18.SpacingBefore = 100f;
                            paragraph18.SpacingAfter = 3f;
                            document.Add(paragraph18);
                            Image image8 = Image.GetInstance(Plik_Repository.pathProdukt + @"\images\Temp_3.bmp");
                            image8.SpacingBefore = 2f;
                            image8.SpacingAfter = 3f;
                            document.Add(image8);
                            document.Add(paragraph14);
                            document.Add(paragraph15);
                            paragraph16.SpacingAfter = 100f;
                            document.Add(paragraph16);
                            break;
                        case 4:
                            Paragraph paragraph19 = this.text_convert_DPF(gettranslate_desc("sensor_nr") + " : 1 " + gettranslate_desc("nazwa") + ": " + model2.getCzujnik_1(), 0, 14);
                            paragraph19.SpacingBefore = 20f;
                            paragraph19.SpacingAfter = 3f;
                            document.Add(paragraph19);
                            Image image9 = Image.GetInstance(Plik_Repository.pathProdukt + @"\images\Temp_1.bmp");
                            image9.SpacingBefore = 2f;
                            image9.SpacingAfter = 3f;
                            document.Add(image9);
                            Paragraph paragraph20 = this.text_convert_DPF(listC[0].data, 0, 14);
                            Paragraph paragraph21 = this.text_convert_DPF(listC[listC.Count / 2].data, 1, 14);
                            Paragraph paragraph22 = this.text_convert_DPF(listC[listC.Count - 1].data, 2, 14);
                            document.Add(paragraph20);
                            document.Add(paragraph21);
                            paragraph22.SpacingAfter = 125f;
                            document.Add(paragraph22);
                            Paragraph paragraph23 = this.text_convert_DPF(gettranslate_desc("sensor_nr") + " : 2 " + gettranslate_desc("nazwa") + ": " + model2.getCzujnik_2(), 0, 14);
                            paragraph23.SpacingBefore = 50f;
                            paragraph23.SpacingAfter = 3f;
                            document.Add(paragraph23);
                            Image image10 = Image.GetInstance(Plik_Repository.pathProdukt + @"\images\Temp_2.bmp");
                            image10.SpacingBefore = 2f;
                            image10.SpacingAfter = 3f;
                            document.Add(image10);
                            document.Add(paragraph20);
                            document.Add(paragraph21);
                            paragraph22.SpacingAfter = 10f;
                            document.Add(paragraph22);
                            Paragraph paragraph24 = this.text_convert_DPF(gettranslate_desc("sensor_nr") + " : 3  " + gettranslate_desc("nazwa") + ": " + model2.getCzujnik_3(), 0, 14);
                            paragraph24.SpacingBefore = 100f;
                            paragraph24.SpacingAfter = 3f;
                            document.Add(paragraph24);
                            Image image11 = Image.GetInstance(Plik_Repository.pathProdukt + @"\images\Temp_3.bmp");
                            image11.SpacingBefore = 2f;
                            image11.SpacingAfter = 3f;
                            document.Add(image11);
                            document.Add(paragraph20);
                            document.Add(paragraph21);
                            paragraph22.SpacingAfter = 100f;
                            document.Add(paragraph22);
                            Paragraph paragraph25 = this.text_convert_DPF(gettranslate_desc("sensor_nr") + " : 4  " + gettranslate_desc("nazwa") + ": " + model2.getCzujnik_4(), 0, 14);
                            paragraph25.SpacingBefore = 20f;
                            paragraph25.SpacingAfter = 3f;
                            document.Add(paragraph25);
                            Image image12 = Image.GetInstance(Plik_Repository.pathProdukt + @"\images\Temp_4.bmp");
                            image12.SpacingBefore = 2f;
                            image12.SpacingAfter = 3f;
                            document.Add(image12);
                            document.Add(paragraph20);
                            document.Add(paragraph21);
                            document.Add(paragraph22);
                            break;
                    }
                    // The full data table goes last, after its heading, so every chart section
                    // comes before the raw rows.
                    pdfPTable.SpacingBefore = 20f;
                    pdfPTable.SpacingAfter = 30f;
                    Paragraph paragraph26 = new Paragraph(gettranslate_desc("zalogowane_dane"));
                    paragraph26.Font.Color = iTextSharp.text.BaseColor.BLACK;
                    paragraph26.Font.IsBold();
                    paragraph26.Alignment = Element.ALIGN_LEFT;
                    paragraph26.Font.Size = 15f;
                    paragraph26.IndentationLeft = 50f;
                    document.Add(paragraph26);
                    document.Add(pdfPTable);
                    // Close finishes writing the PDF into memoryStream; the bytes form a complete
                    // file only after this call.
                    document.Close();
                    // MemoryStream.ToArray still returns the contents after the stream has been
                    // closed, so reading it after document.Close works.
                    byte[] array = memoryStream.ToArray();
                    string path = null;
                    // A caller-supplied detale.source takes precedence over the generated name.
                    // Otherwise the report goes into the Raporty folder under the unique name.
                    if (detale.source == null)
                        path = Plik_Repository.pathProdukt + @"\Raporty\" + nazwaRaportu + ".pdf";
                    else
                        path = detale.source;
                    // File.Create truncates any existing file at that path, so a supplied source
                    // path is overwritten with the new report.
                    using (FileStream fileStream = System.IO.File.Create(path))
                    {
                        fileStream.Write(array, 0, array.Length);
                    }
                    // Storing the path back means the next build from the same detale writes to
                    // this file again instead of picking a new unique name.
                    detale.source = path;

                }
            }
            catch (Exception ex)
            {
                // Every failure above, from date parsing to file writing, ends here as a message
                // box with the exception text, and the method then returns normally.
                MessageBox.Show(gettranslate_desc("blad_raportu") + ": " + ex.Message, gettranslate_desc("blad"));
            }
        }
      

        /// <summary>
        /// Picks a report base name, without extension, for a product and date range by checking
        /// which PDFs are already listed in path. The candidate starts as id_start_end, and while
        /// candidate.pdf is among the listed names it becomes count_id_start_end for count 0, 1, 2
        /// and so on. For example, with id 7 and strings S and E: if 7_S_E.pdf is listed it tries
        /// 0_7_S_E, and if 0_7_S_E.pdf is listed too, it tries 1_7_S_E.
        /// </summary>
        public string findUniqueName(string path,string start, string end ,int id)
        {
            // If listing fails, the user is told and the array stays as two null entries, so no
            // name matches and the unprefixed base name is returned.
            string[] fileNames = new string[2];

            try
            {
                fileNames = Plik_Repository.getNameFile(path);
            }
            catch(Exception ex) { MessageBox.Show("NamesFile: "+ex.Message); }
            // dataReport is the current candidate, while dataReport_2 keeps the unprefixed form so
            // each retry applies the counter exactly once instead of stacking prefixes.
            string dataReport = id + "_" + start + "_" + end;

            int count = 0;
            string dataReport_2 = id + "_" + start + "_" + end;
            // The loop runs at most once per listed file name, so after that many clashes the last
            // candidate tried is returned. With an empty listing the base name is returned at
            // once.
            while(count < fileNames.Length)
            {

                // The match is an exact, case-sensitive string comparison against whatever entries
                // getNameFile returned, with .pdf appended to the candidate.
                if (Array.IndexOf(fileNames, dataReport + ".pdf") != -1)
                    dataReport = count + "_" + dataReport_2;
                else
                    break;
                      
                count++;
            }
            return dataReport;
        }
    }
}
