/*
 * Builds the scrollable WPF edit form for one device and the overlay dialogs around it, plus byte
 * helpers for the device protocol. IgnoreAndOpenFromFile and getSetupEditParameter follow the same
 * path: load the model by id, read its model CSV and its type CSV, add parameter rows, then one
 * alarm block per sensor the product type has, an auto-report row and a confirm button, and
 * finally pass the rows to getArrayEditProd, which inserts the type and view rows. They differ in
 * where parameter values come from: the stored model file, or entries read through
 * Communication_Repository. messageId opens a lightbox whose buttons close it through potwierdz or
 * anulujBackToEdit.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Program01.Baza;
using Program01.Communication;
using System.Windows.Media;
using System.IO;
using System.Timers;
using System.Data.SqlServerCe;

namespace Program01.Produkt
{
    partial class Repository : GlobalElements
    {
        /// <summary>
        /// Editing Product following Name in each type Product
        /// </summary>
        /// <param name="slave">slave id </param>
        /// <returns>ViewEdit object</returns>
        public ViewEdit[] IgnoreAndOpenFromFile(int slave)
        {
            // Every later step reads this model's name, product type, sensor names and Widok.
            Model tempModel;

            tempModel = findById(slave);
            String fileName = tempModel.getName();

            TypProduktu = tempModel.getTypProduktu();
            String[] fileTypeParam = Plik_Repository.getNameFile(Plik_Repository.pathTyp);
            // Slots are positions, not a packed list: parameter rows keep their type-file index,
            // slots 1 and 2 stay empty, and alarm and report rows follow from typeRead.Length on.
            // The 100 slots cap the total.
            ViewEdit[] virtualEditProduk = new ViewEdit[100];
            int sizeModelVirtual = 0;
            TypProduktu = tempModel.getTypProduktu();

            String[] parametrs= null;
            // Per-device model file named after the slave id, e.g. slave 12 reads paths +
            // "12.csv"; the type file below is shared by every model of the same product type.
            String pathModelFileParam = Plik_Repository.paths + slave + ".csv";
            String readFileModel = Plik_Repository.readFile(pathModelFileParam);
            // parsuj splits the file into records, and parsujDane later splits each record into
            // its code ([0]) and value ([1]), the "code|value" layout that getSetupEditParameter
            // also builds.
            String[] CodeRead = Baza_Repository.parsuj(readFileModel);
            //    ------------------------------------------------------------      
            String pathTypeFileParam = Plik_Repository.pathTyp + tempModel.getTypProduktu() + ".csv";
            String readFileType = Plik_Repository.readFile(pathTypeFileParam);
            String[] typeRead = Baza_Repository.parsuj(readFileType);
            
            showTopTitle(fileName);

            // Pairs record i of the type file with record i of the model file, so the model file
            // needs at least as many records as the type file. Rows are built only for product
            // types 1 and 2; other types get no parameter rows here.
            for (int i = 0; i < typeRead.Length; i++)
            {
                parametrs = Baza_Repository.parsujDane(CodeRead[i]);
                String[] host = Baza_Repository.parsujDane(typeRead[i]);
                if (tempModel.getTypProduktu() == 1 || tempModel.getTypProduktu() == 2)
                {
                    // Index 0 and indices from 3 up become rows; 1 and 2 are skipped because
                    // getArrayEditProd fills those slots with its own type (code 25) and view
                    // (code 26) rows.
                    if (i > 2 || i == 0)
                    {
                        // sizeModelVirtual is the number of rows built so far, and it also drives
                        // the vertical offset of every block added below.
                        virtualEditProduk[i] = ViewEditParameter(host, slave, parametrs[0], parametrs[1], fileName, i, sizeModelVirtual);
                        sizeModelVirtual++;
                    }
                }
            }

            // POBIERAM Z PLIKU.CSV
            int count1 = typeRead.Length;

            // Extra vertical offset added on top of 100 per row; it grows by 36 with every further
            // sensor block.
            int magrginContentMoveAlarm = 36;
            // Copies every model record into the shared CodeArrayParam and ValueArrayParam arrays,
            // which the AlarmParams and setAutoReport calls below read, so this must run before
            // them.
            for (int i = 0; i < CodeRead.Length; i++)
            {
                parametrs = Baza_Repository.parsujDane(CodeRead[i]);
                CodeArrayParam[i] = parametrs[0];
                ValueArrayParam[i] = parametrs[1];
            }
            // -------------------------------
            if (tempModel.getTypProduktu() == 1
                || tempModel.getTypProduktu() == 2
                || tempModel.getTypProduktu() == 3
                || tempModel.getTypProduktu() == 4
                || tempModel.getTypProduktu() == 5
                || tempModel.getTypProduktu() == 6
                || tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8) { 
            // The cascade of conditions gives product type N the sensor blocks 1 to N, so type 8
            // gets all eight, while a type outside 1–8 gets none but still gets the auto-report
            // row. Each block draws a header with that sensor's name, then an alarm row for that
            // sensor number. Example: with 4 parameter rows, sensor 1 sits at 4 * 100 + 36 = 436.
            showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_1(), 1);
            virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 1);
            sizeModelVirtual++;
            count1++;
            }
            if (tempModel.getTypProduktu() == 2
                || tempModel.getTypProduktu() == 3
                || tempModel.getTypProduktu() == 4
                || tempModel.getTypProduktu() == 5
                || tempModel.getTypProduktu() == 6
                || tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8){
                // From the second sensor on, 36 is added before placing, so for type 2 with 4
                // parameter rows sensor 2 sits at 5 * 100 + 72 = 572.
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;

            showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_2(), 2);
            virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 2);
            sizeModelVirtual++;
            count1++;
            }
            if (tempModel.getTypProduktu() == 3
                || tempModel.getTypProduktu() == 4
                || tempModel.getTypProduktu() == 5
                || tempModel.getTypProduktu() == 6
                || tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8)
            {
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;

                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_3(), 3);

                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 3);
                sizeModelVirtual++;
                count1++;
            }
            if (tempModel.getTypProduktu() == 4
                || tempModel.getTypProduktu() == 5
                || tempModel.getTypProduktu() == 6
                || tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8)
            {
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;

                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_4(), 4);
                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 4);
                sizeModelVirtual++;
                count1++;
            }
            if (tempModel.getTypProduktu() == 5
                || tempModel.getTypProduktu() == 6
                || tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8)
            {
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;

                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_5(), 5);
                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 5);
                sizeModelVirtual++;
                count1++;
            }
            if (tempModel.getTypProduktu() == 6
                || tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8)
            {
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;
                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_6(), 6);
                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 6);
                sizeModelVirtual++;
                count1++;
            }
            //7,8
            if (tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8){
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;
                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_7(), 7);
                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 7);
                sizeModelVirtual++;
                count1++;
            }
            // Only type 8 reaches this block; by then the extra offset is 8 * 36 = 288 on top of
            // the row heights.
            if (tempModel.getTypProduktu() == 8){
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;
                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_8(), 8);
                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 8);
                sizeModelVirtual++;
                count1++;
            }
            //AUTO REPORT
        
            virtualEditProduk[count1] = setAutoReport((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam);
            sizeModelVirtual++;
            count1++;

            // Wrapper height counts every row plus Widok, e.g. 7 rows and Widok 1 give 800.
            LightBoxWrap.Height = ((sizeModelVirtual + tempModel.Widok) * 100) + 0;

            // Places the confirm button 5 units above where the next row would start.
            magrginContentMoveAlarm = magrginContentMoveAlarm - 5;

            //  BUTTON CONFIRM PARAMETER

            confirmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.Widok);

            // The final array, with the type and view rows inserted, is also kept in
            // ArrayEditProdukt for code that reads the form after it is built.
            ViewEdit[] virtual2 = getArrayEditProd(virtualEditProduk, tempModel);
            ArrayEditProdukt = virtual2;


            // TO CLOSE THE REAR BACKGROUND FOR BLOCKING SCROLLWINDOW NAVIGATION
            LightBoxBody.Height = 0;
            // With the body height cleared just above, both lightbox panels end at zero size,
            // replacing the wrapper height computed earlier; getSetupEditParameter leaves its
            // lightbox at that computed height.
            LightBoxBody.Width = 0;
            LightBoxWrap.Height = 0;
            LightBoxWrap.Width = 0;
            return virtual2;
        }
        /// <summary>
        ///  to display window with set query in Menu_page_return_model page
        /// </summary>
        /// <param name="margin"> height of this message to be displayed</param>
        /// <param name="option">variable to message  </param>
        /// <param name="title">bold caption message </param>
        /// <param name="description">caption message </param>
        public void messageId(int margin, int option, string title, string description)
        {
            
            // Scrolls to the bottom first; the dialog grid is then placed margin units down from
            // the top of LightBoxBody.
            scrollBody.ScrollToEnd();
            //  BACKGROUND WINDOW TO CLOSE
            viewEdit = new ViewEdit();
            Grid marginSet = new Grid();
            marginSet.Height = 200;
            marginSet.Width = 1024;
            marginSet.Background = new SolidColorBrush(Colors.LightCyan);
            marginSet.Margin = new Thickness(0, margin, 0, 0);
            marginSet.VerticalAlignment = VerticalAlignment.Top;

            // Only the body height is set here; both close handlers later reset height and width
            // to zero.
            LightBoxBody.Height = 200;
            viewEdit.Contener.Height = 200;
            viewEdit.Contener.Width = 1024;
            viewEdit.Contener.Background = new SolidColorBrush(Colors.Blue);
            viewEdit.Contener.Margin = new Thickness(0, 0, 0, 0);
            viewEdit.Contener.ShowGridLines = true;
            viewEdit.Contener.VerticalAlignment = VerticalAlignment.Center;
            marginSet.Children.Add(viewEdit.Contener);
            viewEdit.Contener.Opacity = 1;
            viewEdit.TopContener.Height = 200;
            viewEdit.TopContener.Width = 700;
            viewEdit.TopContener.Background = new SolidColorBrush(Colors.Gold);
            viewEdit.TopContener.Margin = new Thickness(0, 0, 325, 0);
            viewEdit.TopContener.VerticalAlignment = VerticalAlignment.Center;


            marginSet.Children.Add(viewEdit.TopContener);
            viewEdit.TopContener.Opacity = 1;

            viewEdit.Nazwa.Height = 100;
            viewEdit.Nazwa.Width = 700;
            viewEdit.Nazwa.Content = title;
            viewEdit.Nazwa.FontSize = 20;
            viewEdit.Nazwa.Margin = new Thickness(140, 20, 0, 0);
            viewEdit.Nazwa.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.TopContener.Children.Add(viewEdit.Nazwa);

            viewEdit.Etykieta.Height = 100;
            viewEdit.Etykieta.Width = 700;
            viewEdit.Etykieta.Content = description;
            viewEdit.Etykieta.FontSize = 15;
            viewEdit.Etykieta.Margin = new Thickness(130, 70, 0, 20);
            viewEdit.Etykieta.VerticalAlignment = VerticalAlignment.Top;
            viewEdit.TopContener.Children.Add(viewEdit.Etykieta);

            // PICTURE - Next 
            Uri iconUri = new Uri("images/top_Static_Btn_Help.png", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo iconStreamInfo = Application.GetResourceStream(iconUri);
            System.Windows.Media.Imaging.BitmapFrame icon =
                System.Windows.Media.Imaging.BitmapFrame.Create(iconStreamInfo.Stream);
            ImageBrush image = new ImageBrush();
            image.ImageSource = icon;
            // option 1 shows confirm and cancel buttons, option 2 a single OK button; any other
            // value adds nothing to LightBoxBody, so no dialog appears although the body height
            // was set to 200.
            switch (option)
            {
                case 1:
                    #region MyRegion
                    // BUTTON CONFIRM
                    viewEdit.BtnZatwiedz.Name = "btn__Zatwierdz";
                    viewEdit.BtnZatwiedz.Height = 30;
                    viewEdit.BtnZatwiedz.Width = 150;
                    viewEdit.BtnZatwiedz.Content = gettranslate_desc("btn_zatwierdz_lightbox");
                    // Confirm only closes the overlay through potwierdz; nothing here saves or
                    // applies anything.
                    viewEdit.BtnZatwiedz.Click += new RoutedEventHandler(potwierdz);
                    // Tag carries this dialog's ViewEdit in a one-element array; both buttons
                    // store the same instance.
                    viewEdit.BtnZatwiedz.Tag = new ViewEdit[] { viewEdit };
                    viewEdit.BtnZatwiedz.Margin = new Thickness(80, 120, 250, 10);
                    viewEdit.BtnZatwiedz.VerticalAlignment = VerticalAlignment.Center;
                    viewEdit.TopContener.Children.Add(viewEdit.BtnZatwiedz);

                    // BUTTON CANCEL
                    viewEdit.BtnAnuluj.Name = "btn__Anuluj";
                    viewEdit.BtnAnuluj.Height = 30;
                    viewEdit.BtnAnuluj.Width = 150;
                    viewEdit.BtnAnuluj.Content = gettranslate_desc("btn_anuluj_msg_id");
                    viewEdit.BtnAnuluj.Click += new RoutedEventHandler(anulujBackToEdit);
                    viewEdit.BtnAnuluj.Tag = new ViewEdit[] { viewEdit };
                    viewEdit.BtnAnuluj.Margin = new Thickness(380, 120, 0, 10);
                    viewEdit.BtnAnuluj.VerticalAlignment = VerticalAlignment.Center;
                    viewEdit.TopContener.Children.Add(viewEdit.BtnAnuluj);

                    LightBoxBody.Children.Add(marginSet);
                    #endregion
                    break;
                case 2:
                    #region MyRegion
                    // BUTTON CONFIRM
                    viewEdit.BtnZatwiedz.Name = "btn__Ok";
                    viewEdit.BtnZatwiedz.Height = 30;
                    viewEdit.BtnZatwiedz.Width = 150;
                    viewEdit.BtnZatwiedz.Content = gettranslate_desc("btn_ok");
                    viewEdit.BtnZatwiedz.Click += new RoutedEventHandler(potwierdz);
                    viewEdit.BtnZatwiedz.Tag = new ViewEdit[] { viewEdit };
                    viewEdit.BtnZatwiedz.Margin = new Thickness(520, 130, 0, 0);
                    viewEdit.BtnZatwiedz.VerticalAlignment = VerticalAlignment.Top;
                    viewEdit.BtnZatwiedz.HorizontalAlignment = HorizontalAlignment.Left;
                    viewEdit.TopContener.Children.Add(viewEdit.BtnZatwiedz);
                    LightBoxBody.Children.Add(marginSet);
                    #endregion
                    break;
                default:

                    break;
            }
        }
        /// <summary>
        /// revert to change parameter, close maximize window 
        /// </summary>
        /// <param name="sender">The object on whith it's action </param>
        /// <param name="e">The ledout data  for parameters</param>
        public void anulujBackToEdit(object sender, RoutedEventArgs e)
        {
            //SCROLL BODY VISIBILITY
            scrollBody.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            // The overlay is hidden by giving both lightbox panels zero size; their children are
            // not removed here.
            LightBoxBody.Height = 0;

            LightBoxBody.Width = 0;
            LightBoxWrap.Height = 0;
            LightBoxWrap.Width = 0;

            //RETURN TO POSITION
            scrollBody.ScrollToEnd();
        }
        /// <summary>
        /// close maximize window 
        /// </summary>
        /// <param name="sender">The object on whith it's action. thisactiion will trigger the event</param>
        /// <param name="e">The ledout data  for parameters</param>
        public void potwierdz(object sender, RoutedEventArgs e)
        {
            //SCROLL BODY VISIBILITY
            scrollBody.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            // Same steps as anulujBackToEdit; the two handlers differ only in which button they
            // are wired to.
            LightBoxBody.Height = 0;
            LightBoxBody.Width = 0;
            LightBoxWrap.Height = 0;
            LightBoxWrap.Width = 0;
            //RETURN TO POSITION
            scrollBody.ScrollToEnd();
        }

        /// <summary>
        /// Edit product following the download parameters device with PCCOMMUNICATION
        /// </summary>
        /// <param name="uid"></param>
        /// <returns>ViewEdit array</returns>
        public ViewEdit[] getSetupEditParameter(int uid)
        {
            // Same slot layout as IgnoreAndOpenFromFile: parameter rows at their type-file index
            // with slots 1 and 2 left for getArrayEditProd, and alarm rows from typeRead.Length
            // on.
            ViewEdit[] virtualEditProduk = new ViewEdit[100];
            // temporary memory to fill in
            Model tempModel;
            tempModel = findById(uid);
            int sizeModelVirtual = 0;
            String fileName = tempModel.getName();
            //  -----------------------------------------------  TYPE PRODUKTU
            TypProduktu = tempModel.getTypProduktu();
            //  -----------------------------------------------
            String[] parametrs = null;
            
           // FROM MODEL
            // Load from model file
            String pathModelFileParam = Plik_Repository.paths + uid + ".csv";
            // read correctly data from file
            String readFileModel = Plik_Repository.readFile(pathModelFileParam);
            // parse data to code
            String[] CodeRead = Baza_Repository.parsuj(readFileModel);
            // STRUCT COM
            String[] CodeCom = Communication_Repository.readAll();
            // SET NAME, TYPE AND VIEW
            CodeCom[0] = "83|" + fileName;
            // Together with the name entry above, the first three entries are overwritten with the
            // model's name (code 83), type (code 25) and Widok (code 26), so those come from the
            // model rather than from readAll; CodeCom needs at least three entries.
            CodeCom[1] = "25|" + tempModel.getTypProduktu().ToString();
            CodeCom[2] = "26|" + tempModel.Widok.ToString();
            // REMOVE Czujnik_1 NAME
            if (tempModel.getTypProduktu() == 1 || tempModel.getTypProduktu() == 2)
            {
                // Where drops every entry equal to "27|Czujnik_1" and shifts later entries down,
                // so for types 1 and 2 the pairing with type-file records below uses the shortened
                // list.
                CodeCom = CodeCom.Where(val => val != "27|Czujnik_1").ToArray();
            }
            // FROM TYPE
            //    ------------------------------------------------------------      
            String pathTypeFileParam = Plik_Repository.pathTyp + tempModel.getTypProduktu() + ".csv";
            // The type file's record count decides how many CodeCom entries the loop below reads.
            String readFileType = Plik_Repository.readFile(pathTypeFileParam);
            String[] typeRead = Baza_Repository.parsuj(readFileType);
            /* ------------------------------------------------------------- */
            showTopTitle(fileName);
            // Same pairing as the file-based loop, but values come from CodeCom, so CodeCom must
            // still hold at least typeRead.Length entries after the removal above.
            for (int i = 0; i < typeRead.Length; i++)
            {
                parametrs = Baza_Repository.parsujDane(CodeCom[i]);
                String[] host = Baza_Repository.parsujDane(typeRead[i]);
                if (tempModel.getTypProduktu() == 1 || tempModel.getTypProduktu() == 2)
                {
                    if (i > 2 || i == 0)
                    {
                        virtualEditProduk[i] = ViewEditParameter(host, uid, parametrs[0], parametrs[1], fileName, i, sizeModelVirtual);
                        sizeModelVirtual++;
                    }
                }
            }
            // POBIERAM Z PLIKU.CSV
            int count1 = typeRead.Length;
            int magrginContentMoveAlarm = 36;
            // The sensor blocks below read ValueArrayParam, which is filled from the model file
            // here, not from the CodeCom entries.
            for (int i = 0; i < CodeRead.Length; i++)
            {
                parametrs = Baza_Repository.parsujDane(CodeRead[i]);
                CodeArrayParam[i] = parametrs[0];
                ValueArrayParam[i] = parametrs[1];
            }
            // -------------------------------
            if (tempModel.getTypProduktu() == 1
                || tempModel.getTypProduktu() == 2
                || tempModel.getTypProduktu() == 3
                || tempModel.getTypProduktu() == 4
                || tempModel.getTypProduktu() == 5
                || tempModel.getTypProduktu() == 6
                || tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8)
            {
                // Same cascade as IgnoreAndOpenFromFile: type N gets sensor blocks 1 to N, at 100
                // per row plus 36 per sensor.
                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_1(), 1);
                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 1);
                sizeModelVirtual++;
                count1++;
            }
            if (tempModel.getTypProduktu() == 2
                || tempModel.getTypProduktu() == 3
                || tempModel.getTypProduktu() == 4
                || tempModel.getTypProduktu() == 5
                || tempModel.getTypProduktu() == 6
                || tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8)
            {
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;
                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_2(), 2);
                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 2);
                sizeModelVirtual++;
                count1++;
            }
            if (tempModel.getTypProduktu() == 3
                || tempModel.getTypProduktu() == 4
                || tempModel.getTypProduktu() == 5
                || tempModel.getTypProduktu() == 6
                || tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8)
            {
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;

                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_3(), 3);

                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 3);
                sizeModelVirtual++;
                count1++;
            }
            if (tempModel.getTypProduktu() == 4
                || tempModel.getTypProduktu() == 5
                || tempModel.getTypProduktu() == 6
                || tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8)
            {
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;
                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_4(), 4);
                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 4);
                sizeModelVirtual++;
                count1++;
            }
            if (tempModel.getTypProduktu() == 5
                || tempModel.getTypProduktu() == 6
                || tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8)
            {
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;

                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_5(), 5);
                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 5);
                sizeModelVirtual++;
                count1++;
            }
            if (tempModel.getTypProduktu() == 6
                || tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8)
            {
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;
                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_6(), 6);
                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 6);
                sizeModelVirtual++;
                count1++;
            }
            //7,8
            if (tempModel.getTypProduktu() == 7
                || tempModel.getTypProduktu() == 8)
            {
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;
                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_7(), 7);
                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 7);
                sizeModelVirtual++;
                count1++;
            }
            if (tempModel.getTypProduktu() == 8)
            {
                magrginContentMoveAlarm = magrginContentMoveAlarm + 36;
                showTopAlarms((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.getCzujnik_8(), 8);
                virtualEditProduk[count1] = AlarmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam, 8);
                sizeModelVirtual++;
                count1++;
            }
            //AUTO RAPORT
            virtualEditProduk[count1] = setAutoReport((sizeModelVirtual) * 100 + magrginContentMoveAlarm, ValueArrayParam);
            sizeModelVirtual++;
            count1++;
            // This height stays in place when the method returns, e.g. 9 rows and Widok 2 leave
            // the wrapper at 1100.
            LightBoxWrap.Height = ((sizeModelVirtual + tempModel.Widok) * 100) + 0;
            
            magrginContentMoveAlarm = magrginContentMoveAlarm - 5;
            //  BUTTON CONFIRM PARAMETER
            confirmParams((sizeModelVirtual) * 100 + magrginContentMoveAlarm, tempModel.Widok);
            // getArrayEditProd puts fresh type and view rows built from the model into slots 1 and
            // 2.
            ViewEdit[] virtual2 = getArrayEditProd(virtualEditProduk, tempModel);
            ArrayEditProdukt = virtual2;
            
            return virtual2;
        }
        /// <summary>
        /// Create new array with edit product default value 
        /// </summary>
        /// <param name="VirtualEditProd"></param>
        /// <param name="produkt"></param>
        /// <returns></returns>
        public ViewEdit[] getArrayEditProd(ViewEdit[] VirtualEditProd, Model produkt)
        {
            // Counts non-null rows from the start. A null at indices 0 to 3 is passed over, so the
            // empty slots 1 and 2 do not end the count; the first null past index 3 does.
            int heightPosition = 0;
            for (int i = 0; !(i > VirtualEditProd.Length); i++)
            {
                if (VirtualEditProd[i] != null)
                    heightPosition++;
                if (VirtualEditProd[i] == null)
                    if (i > 3)
                        break;
            }
            // Adds two for the type and view rows placed at 1 and 2. Example: rows at 0, 3, 4, 5,
            // an alarm at 6, the auto-report at 7 and a null at 8 give 6 + 2 = 8, so newTab has 9
            // slots.
            heightPosition = heightPosition + 2;
            ViewEdit[] newTab = new ViewEdit[heightPosition + 1];
            ViewEdit device = new ViewEdit();
            ViewEdit device2 = new ViewEdit();
            // Fresh rows for code 25 (product type) and code 26 (Widok), filled with the model's
            // values; they take the place of whatever sat in source slots 1 and 2.
            device.setCode(25);
            device.txt_Nastawa.Text = produkt.getTypProduktu().ToString();
            device2.setCode(26);
            device2.txt_Nastawa.Text = produkt.Widok.ToString();
            newTab[0] = VirtualEditProd[0];
            newTab[1] = device;
            newTab[2] = device2;
            // Slots from 3 on are copied to the same index, up to and including heightPosition; in
            // the example above that is source slots 3 to 8.
            for (int i = 3; i <= heightPosition; i++)
            {
                newTab[i] = VirtualEditProd[i];
            }
            return newTab;
        }
        /// <summary>
        /// check unique identification
        /// </summary>
        /// <param name="id">device ID</param>
        /// <returns>Return TRUE If id is unique or FALSE if id is the same</returns>
        public bool checkUniqueId(int id)
        {
            // Compares against the slave id currently being edited, not against every stored
            // model.
            int item = ProduktEdit.getSlaveIdParam();
            model = new Model();
             // Overwrites the shared model field with the model for that id.
             model = findById(item);
            bool returnValue = true;
            // Returns true when the loaded model has SlaveIdParam 0 or the requested id is the one
            // being edited, false when the edited id equals the loaded model's SlaveIdParam, and
            // true in any other case; id matters only in the first test.
            if (model.SlaveIdParam == 0 || id == item)
            {
                returnValue = true;
                return returnValue;
            }
            else if (item == model.SlaveIdParam)
            {
                returnValue = false;
                return returnValue;
            }
            return returnValue;
        }
        /// <summary>
        /// Sets the query counter in the request frame
        /// </summary>
        /// <param name="array">Read byte[] response data from device</param>
        /// <param name="counter">The counter of queries</param>
        /// <returns></returns>
        public byte[] queriesToProduct(Byte[] array, Byte counter)
        {
            // No copy is made: byte 5 of the caller's array is changed in place and the same array
            // is returned, so the array needs at least 6 bytes.
            byte[] arr = array;
            arr[5] = counter;
            return arr;
        }
        /// <summary>
        /// Sorting of bits taken from the response record
        /// data for the led
        /// </summary>
        /// <param name="tab">Received byte is bitwise sorted</param>
        /// <returns> bits in string[]is parsed</returns>
        public string[] readLedStatus(Byte[] tab)
        {
            // The base-2 string padded to 8 characters puts the most significant bit first, so
            // character k holds bit 7 − k.
            string byte1 = Convert.ToString(tab[0], 2).PadLeft(8, '0');
            string byte2 = Convert.ToString(tab[1], 2).PadLeft(8, '0');
            // st[0] is bit 0 of byte 0, st[1] bit 5 of byte 1, st[2] bit 5 of byte 0 and st[3] bit
            // 6 of byte 0, each as "0" or "1". Example: tab[0] = 0x41 (01000001) gives st[0] =
            // "1", st[2] = "0", st[3] = "1".
            string[] st = new string[4];
            st[0] = byte1[7].ToString();
            st[1] = byte2[2].ToString();
            st[2] = byte1[2].ToString();
            st[3] = byte1[1].ToString();
            return st;
        }
        /// <summary>
        /// Bits sorting taken from the response record  
        /// for status of the device
        /// </summary>
        /// <param name="tab">Received byte is bitwise sorted</param>
        /// <returns> bits in string[]is parsed</returns>
        public string[] readDeviceStatus(Byte[] tab)
        {
            string byte1 = Convert.ToString(tab[0], 2).PadLeft(8, '0');
            string byte2 = Convert.ToString(tab[1], 2).PadLeft(8, '0');
            // st[0] is bit 1 and st[1] bit 2 of byte 0, e.g. tab[0] = 0x06 (00000110) gives "1"
            // and "1"; tab must hold at least two bytes because byte 1 is converted too.
            string[] st = new string[2];
            st[0] = byte1[6].ToString();
            st[1] = byte1[5].ToString();
            return st;
        }
    }
}
