/*
 * Reads controller values over Modbus into a fixed string array for display, handles the setpoint
 * buttons and typed input, and encodes new setpoints as write frames. Setpoint frames are not sent
 * at once: QueryParamsCount parks each one in the first free row of the shared QueryParams table,
 * and getParamsToProd sends and clears one row per call, so the queue drains only as often as that
 * method runs. Alarm texts are queued in GlobalElements.Kolejka_Alarmow and posted, like reports
 * from Kolejka_Raportow, by the select_Activ methods until the server accepts them. The remaining
 * helpers convert between DateTime and epoch counts.
 */
using Program01.Communication;
using Program01.Plik;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Program01.Produkt
{
    internal partial class Repository : GlobalElements
    {
        /// <summary>
        /// Returns 17 slots; any slot a branch does not fill stays null, and if checkConnection
        /// fails every slot is null. Type 2 products take one bulk read and pick fields out of it
        /// at fixed byte offsets. Other types read one register per value through select_rejestr,
        /// and Widok adds extra slots from 10 upward.
        /// </summary>
        public String[] readMultiParams(Model produkt)
        {
            String[] tabVal = new String[17];

            // The port name is loaded lazily from the first parsed value of Config/setup.txt and
            // then kept in PortName, so later calls skip the file read.
            if (this.PortName == null)
            {
                String path_PortName = Plik_Repository.Spliter() + "/Config/setup.txt";
                String value = Plik_Repository.readFile(path_PortName);
                String[] temp_value = Baza_Repository.parsuj(value);
                this.PortName = temp_value[0];
            }

            if (this.checkConnection(this.PortName))
            {
                // Two-byte buffers passed to readLedStatus and readDeviceStatus; both branches
                // fill them from the response bytes that follow the frame header.
                byte[] temp_control_bit = new byte[2];
                byte[] temp_status = new byte[2];
                Int16[] tmp = new Int16[8];

                if (produkt.getTypProduktu() == 2)
                {
                    /* odczytj te statusy */
                    byte[] data11 = Modbus.WyslijFn4all(produkt.getSlaveIdParam(), 0, 5, ref tmp);
                    // Only element 0 is used: the value HexToBit builds from response bytes 3 and
                    // 4.
                    int[] p11 = new int[(data11.Length / 2)];
                    p11[0] = Communication_Repository.HexToBit(data11, 3, 4);
                    // Bytes 5-6 hold the LED/control word and bytes 7-8 the device status word,
                    // each passed on as a pair to the matching decoder.
                    temp_control_bit[0] = data11[5];
                    temp_control_bit[1] = data11[6];
                    temp_status[0] = data11[7];
                    temp_status[1] = data11[8];
                    string[] ledSts = readLedStatus(temp_control_bit);
                    string[] devSts = readDeviceStatus(temp_status);

                    /* logical status */
                    tabVal[0] = ledSts[0];
                    /* highlight on */
                    tabVal[1] = ledSts[1];
                    /* flash */
                    tabVal[2] = ledSts[2];
                    /* high press*/
                    tabVal[3] = ledSts[3];
                    /* actual temp value*/
                    tabVal[4] = p11[0].ToString();
                    /* pv relay sum */
                    tabVal[5] = devSts[0];
                    /* compr on sum */
                    tabVal[6] = devSts[1];
                    /* auxiliary relay on sum */
                    tabVal[7] = data11[10].ToString();
                    /* defrost end count */
                    tabVal[8] = data11[12].ToString();
                    /* any led means 1, before led, after led, contr, state */
                    tabVal[9] = data11[0].ToString();
                    // Slots 10 to 12 all repeat the bytes 3-4 value for this product type, so
                    // views that read those slots still get a number.
                    tabVal[10] = p11[0].ToString();
                    tabVal[11] = p11[0].ToString();
                    tabVal[12] = p11[0].ToString();
                }
                else
                {
                    // select_rejestr maps the logical index (20 here, 21 to 26 and 100 to 106
                    // below) to a register address for this slave; the address is sent as ushort.
                    int additional = select_rejestr(produkt.getSlaveIdParam(), 20);
                    byte[] data21 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)additional, true);
                    int[] p21 = new int[(data21.Length / 2)];
                    p21[0] = Communication_Repository.HexToBit(data21, 3, 4);
                    tabVal[4] = p21[0].ToString();

                    // Widok picks how many extra values are shown. Each extra read repeats the
                    // pattern: resolve the register, send a single read, combine response bytes
                    // 3-4, add a fixed offset, and store it as a string.
                    if (produkt.Widok == 2)
                    {
                        int addit = select_rejestr(produkt.getSlaveIdParam(), 20);
                        byte[] data21_1 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit, true);
                        int[] p21_1 = new int[(data21_1.Length / 2)];
                        p21_1[0] = Communication_Repository.HexToBit(data21_1, 3, 4);
                        // This write to slot 4 is replaced near the end of the branch by p21[0]
                        // from the first read.
                        tabVal[4] = p21_1[0].ToString();

                        int addit_1 = select_rejestr(produkt.getSlaveIdParam(), 25);
                        byte[] data21_2 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit_1, true);
                        int[] p21_2 = new int[(data21_2.Length / 2)];
                        p21_2[0] = Communication_Repository.HexToBit(data21_2, 3, 4);
                        // A fixed offset of 5 is added before display; for example, a raw value of
                        // 20 is shown as "25".
                        p21_2[0] = p21_2[0] + 5;
                        tabVal[10] = p21_2[0].ToString(); //temp target value
                    }
                    if (produkt.Widok == 3)
                    {
                        int addit = select_rejestr(produkt.getSlaveIdParam(), 20);
                        byte[] data21_1 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit, true);
                        int[] p21_1 = new int[(data21_1.Length / 2)];
                        p21_1[0] = Communication_Repository.HexToBit(data21_1, 3, 4);
                        tabVal[4] = p21_1[0].ToString();

                        int addit_1 = select_rejestr(produkt.getSlaveIdParam(), 25);
                        byte[] data21_2 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit_1, true);
                        int[] p21_2 = new int[(data21_2.Length / 2)];
                        p21_2[0] = Communication_Repository.HexToBit(data21_2, 3, 4);
                        p21_2[0] = p21_2[0] + 5;
                        tabVal[10] = p21_2[0].ToString(); //temp target value

                        int addit_2 = select_rejestr(produkt.getSlaveIdParam(), 26);
                        byte[] data21_3 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit_2, true);
                        int[] p21_3 = new int[(data21_3.Length / 2)];
                        p21_3[0] = Communication_Repository.HexToBit(data21_3, 3, 4);
                        // The second extra value gets an offset of 15, so a raw 10 is shown as
                        // "25".
                        p21_3[0] = p21_3[0] + 15;
                        tabVal[11] = p21_3[0].ToString(); /*alarm*/
                    }

                    if (produkt.Widok == 4)
                    {
                        int addit = select_rejestr(produkt.getSlaveIdParam(), 20);
                        byte[] data21_1 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit, true);
                        int[] p21_1 = new int[(data21_1.Length / 2)];
                        p21_1[0] = Communication_Repository.HexToBit(data21_1, 3, 4);
                        tabVal[4] = p21_1[0].ToString();

                        int addit_1 = select_rejestr(produkt.getSlaveIdParam(), 100);
                        byte[] data21_2 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit_1, true);
                        int[] p21_2 = new int[(data21_2.Length / 2)];
                        p21_2[0] = Communication_Repository.HexToBit(data21_2, 3, 4);
                        p21_2[0] = p21_2[0] + 5;
                        tabVal[10] = p21_2[0].ToString();

                        int addit_2 = select_rejestr(produkt.getSlaveIdParam(), 101);
                        byte[] data21_3 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit_2, true);
                        int[] p21_3 = new int[(data21_3.Length / 2)];
                        p21_3[0] = Communication_Repository.HexToBit(data21_3, 3, 4);
                        p21_3[0] = p21_3[0] + 15;
                        tabVal[11] = p21_3[0].ToString(); /*alarm*/

                        int addit_3 = select_rejestr(produkt.getSlaveIdParam(), 102);
                        byte[] data21_4 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit_3, true);
                        int[] p21_4 = new int[(data21_4.Length / 2)];
                        p21_4[0] = Communication_Repository.HexToBit(data21_4,3,4);
                        // The third value for Widok 4 gets an offset of 25; Widok 8 below reads
                        // the same indices 100-102 but adds 0.
                        p21_4[0] = p21_4[0] + 25;
                        tabVal[12] = p21_4[0].ToString();

                    }

                    // Widok 8 fills the most slots, 10 through 16, from indices 100 to 106, all
                    // without offset.
                    if (produkt.Widok == 8)
                    {
                        int addit = select_rejestr(produkt.getSlaveIdParam(), 20);
                        byte[] data21_1 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit, true);
                        int[] p21_1 = new int[(data21_1.Length / 2)];
                        p21_1[0] = Communication_Repository.HexToBit(data21_1, 3, 4);
                        tabVal[4] = p21_1[0].ToString();

                        int addit_1 = select_rejestr(produkt.getSlaveIdParam(), 100);
                        byte[] data21_2 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit_1, true);
                        int[] p21_2 = new int[(data21_2.Length / 2)];
                        p21_2[0] = Communication_Repository.HexToBit(data21_2, 3, 4);
                        p21_2[0] = p21_2[0] + 5;
                        tabVal[10] = p21_2[0].ToString();

                        int addit_2 = select_rejestr(produkt.getSlaveIdParam(), 101);
                        byte[] data21_3 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit_2, true);
                        int[] p21_3 = new int[(data21_3.Length / 2)];
                        p21_3[0] = Communication_Repository.HexToBit(data21_3, 3, 4);
                        p21_3[0] = p21_3[0] + 0;
                        tabVal[11] = p21_3[0].ToString();

                        int addit_3 = select_rejestr(produkt.getSlaveIdParam(), 102);
                        byte[] data21_4 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit_3, true);
                        int[] p21_4 = new int[(data21_4.Length / 2)];
                        p21_4[0] = Communication_Repository.HexToBit(data21_4, 3, 4);
                        p21_4[0] = p21_4[0] + 0;
                        tabVal[12] = p21_4[0].ToString();

                        int addit_4 = select_rejestr(produkt.getSlaveIdParam(), 103);
                        byte[] data21_5 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit_4, true);
                        int[] p21_5 = new int[(data21_5.Length / 2)];
                        p21_5[0] = Communication_Repository.HexToBit(data21_5, 3, 4);
                        p21_5[0] = p21_5[0] + 0;
                        tabVal[13] = p21_5[0].ToString();

                        int addit_5 = select_rejestr(produkt.getSlaveIdParam(), 104);
                        byte[] data21_6 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit_5, true);
                        int[] p21_6 = new int[(data21_6.Length / 2)];
                        p21_6[0] = Communication_Repository.HexToBit(data21_6, 3, 4);
                        p21_6[0] = p21_6[0] + 0;
                        tabVal[14] =p21_6[0].ToString();

                        int addit_6 = select_rejestr(produkt.getSlaveIdParam(), 105);
                        byte[] data21_7 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit_6, true);
                        int[] p21_7 = new int[(data21_7.Length / 2)];
                        p21_7[0] = Communication_Repository.HexToBit(data21_7, 3, 4);
                        p21_7[0] = p21_7[0] + 0;
                        tabVal[15] =p21_7[0].ToString();

                        int addit_7 = select_rejestr(produkt.getSlaveIdParam(), 106);
                        byte[] data21_8 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)addit_7, true);
                        int[] p21_8 = new int[(data21_8.Length / 2)];
                        p21_8[0] = Communication_Repository.HexToBit(data21_8, 3, 4);
                        p21_8[0] = p21_8[0] + 0;
                        tabVal[16] = p21_8[0].ToString();
                    }

                    // LED, status, aux and defrost are read for every non-type-2 product, whatever
                    // Widok is. Only bytes 3 and 4 of each reply are used.
                    int registerLed = select_rejestr(produkt.getSlaveIdParam(), 21);
                    byte[] data22 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)registerLed, true);
                    temp_control_bit[0] = data22[3];
                    temp_control_bit[1] = data22[4];
                    string[] ledSt = readLedStatus(temp_control_bit);

                    int registerStatus = select_rejestr(produkt.getSlaveIdParam(), 22);
                    byte[] data23 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)registerStatus, true);
                    temp_status[0] = data23[3];
                    temp_status[1] = data23[4];

                    string[] devSt = readDeviceStatus(temp_status);

                    int registerAux = select_rejestr(produkt.getSlaveIdParam(), 23);
                    byte[] data24 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)registerAux, true);
                    int[] p24 = new int[(data24.Length / 2)];
                    p24[0] = Communication_Repository.HexToBit(data24, 3, 4);

                    int registerDefrost = select_rejestr(produkt.getSlaveIdParam(), 24);
                    byte[] data25 = Modbus.sendSingleParam(produkt.getSlaveIdParam(), (ushort)registerDefrost, true);
                    int[] p25 = new int[(data25.Length / 2)];
                    p25[0] = Communication_Repository.HexToBit(data25, 3, 4);

                    /* logical status */
                    tabVal[0] = ledSt[0];
                    /* highlight on */
                    tabVal[1] = ledSt[1];
                    /* flash */
                    tabVal[2] = ledSt[2];
                    /* high press*/
                    tabVal[3] = ledSt[3];
                    /* actual temp value*/
                    tabVal[4] = p21[0].ToString();
                    /* pv relay sum */
                    tabVal[5] = devSt [0];
                    /* compr on sum */
                    tabVal[6] = devSt [1];
                    /* auxiliary relay on sum */
                    tabVal[7] = p24[0].ToString(); /*wincja rejestr aux*/
                    /* defrost end count */
                    tabVal[8] = p25[0].ToString(); /* wincja rejestr deff*/
                    /* any led means 1, before led, after led, contr, state */
                    tabVal[9] = data21[0].ToString();
                }
            }
            return tabVal;
        }

        /// <summary>
        /// The sender's Tag must hold a Model[] whose first element is the product bound to this
        /// button; the cast throws if it holds anything else.
        /// </summary>
        public void zwiekszNast(object sender, RoutedEventArgs e)
        {
            Model[] o = (Model[])((Button)sender).Tag;
            Model prod = o[0];

            float tmin = prod.getMintemp();
            float tmax = prod.getMaxTemp();

            float liczba1;
            // Text that is empty or fails float.TryParse does nothing at all, with no message.
            bool checkIsNumeric = float.TryParse(prod.txt_Nastawa.Text, out liczba1);
            if (prod.txt_Nastawa.Text != "" & checkIsNumeric)
            {
                float liczba2 = float.Parse(prod.txt_Nastawa.Text);
                // The bound is checked before stepping, so the stored value can pass tmax by less
                // than one step; at tmax or above, a message shows the allowed range instead.
                if (liczba2 < tmax)
                {
                    // With SepEnab set to 1 the step is 0.1 (e.g. 21.5 becomes 21.6), otherwise 1.
                    if (prod.getSepEnabParam() == 1)
                    {
                        liczba2 = liczba2 + 0.1f;
                    }
                    else
                    {
                        liczba2++;
                    }
                    prod.txt_Nastawa.Text = liczba2.ToString();
                    prod.setTempSetVal(liczba2);
                    prod.txt_Nastawa.Background = new SolidColorBrush(this.ColorOnLine);
                    prod.txt_Nastawa.BorderBrush = new SolidColorBrush(this.ColorOnLine);
                    // The change flag and NastawaTime record a pending setpoint change. The
                    // deadline is the current epoch second plus 5 when more than three products
                    // exist, otherwise plus 10.
                    prod.NastawaIsChange = 1;
                    if (countProdukt > 3)
                    {
                        prod.NastawaTime = this.UnixTimeNow() + 5;
                    }
                    else
                    {
                        prod.NastawaTime = this.UnixTimeNow() + 10;
                    }
                }
                else
                {
                    MessageBox.Show(gettranslate_desc("input_wartosci_od") + ": " + tmin + gettranslate_desc("do") + " : " + tmax, gettranslate_desc("informacja"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Mirror of zwiekszNast: same Tag contract, same step sizes and deadline rule, but it
        /// steps down only while the value is above tmin.
        /// </summary>
        public void zmniejszNast(object sender, RoutedEventArgs e)
        {
            Model[] o = (Model[])((Button)sender).Tag;
            Model prod = o[0];
            float tmin = prod.getMintemp();
            float tmax = prod.getMaxTemp();

            if (prod.txt_Nastawa.Text != "" && float.TryParse(prod.txt_Nastawa.Text, out float liczba1))
            {
                float liczba = float.Parse(prod.txt_Nastawa.Text);
                if (liczba > tmin)
                {
                    if (prod.getSepEnabParam() == 1)
                    {
                        liczba = liczba - 0.1f;
                    }
                    else
                    {
                        liczba--;
                    }
                    prod.txt_Nastawa.Text = liczba.ToString();
                    prod.setTempSetVal(liczba);
                    prod.txt_Nastawa.Background = new SolidColorBrush(this.ColorOnLine);
                    prod.txt_Nastawa.BorderBrush = new SolidColorBrush(this.ColorOnLine);
                    prod.NastawaIsChange = 1;
                    if (countProdukt > 3)
                    {
                        prod.NastawaTime = this.UnixTimeNow() + 5;
                    }
                    else
                        prod.NastawaTime = this.UnixTimeNow() + 10;
                }
                else MessageBox.Show(gettranslate_desc("input_wartosci_od") + ": " + tmin + gettranslate_desc("do") + " : " + tmax, gettranslate_desc("informacja"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        /// <summary>
        /// Encodes a setpoint as a signed 16-bit frame and queues it. With SepEnab 1 the value is
        /// scaled by 10 first: 21.5 becomes 215, giving msb 0 and lsb 215. Convert.ToInt32 rounds
        /// to nearest, with halves to even. Negative values come out in two's complement: -50 gives
        /// msb 255 and lsb 206.
        /// </summary>
        public void sendTempSetVal(Model produkt, float value)
        {
            int rez;
            if (produkt.getSepEnabParam() == 1)
            {
                value = value * 10;
            }
            rez = Convert.ToInt32(value);
            byte msb = (byte)(rez >> 8);
            byte lsb = (byte)(rez & 0xff);

            // The frame is built from the tabSetTempSetVal template with the slave id and value
            // inserted, then only queued; getParamsToProd sends it later.
            byte[] temp = this.Communication_Repository.tabSetTempSetVal;
            byte[] data = this.Communication_Repository.setSlaveId(temp, produkt.SlaveIdParam);
            byte[] querLoad = this.Communication_Repository.setSignedParam(data, msb, lsb);

            QueryParamsCount(querLoad);
        }

        /// <summary>
        /// Rejects a typed chunk by setting Handled when it holds any character other than digits,
        /// dot or minus; with SepEnab 1 a comma is allowed as well. For other SepEnab values no
        /// filter is applied.
        /// </summary>
        public void ValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            Model[] o = (Model[])((TextBox)sender).Tag;
            Model prod = o[0];
            if (prod.getSepEnabParam() == 0)
            {
                System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("[^0-9.-]+");
                e.Handled = rx.IsMatch(e.Text);
            }
            else if (prod.getSepEnabParam() == 1)
            {
                System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("[^0-9.,-]+");
                e.Handled = rx.IsMatch(e.Text);
            }
        }
        /// <summary>
        /// Edit-view filter: only digits and minus get through.
        /// </summary>
        public void ValidationForEditView(object sender, TextCompositionEventArgs e)
        {
            ViewEdit[] e1 = (ViewEdit[])((TextBox)sender).Tag;
            ViewEdit viewEdit = e1[0];
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("[^0-9-]+");
            e.Handled = rx.IsMatch(e.Text);
        }
        public void ValidationWhiteSpace(object sender, TextCompositionEventArgs e)
        {
            ViewEdit[] e1 = (ViewEdit[])((TextBox)sender).Tag;
            ViewEdit viewEdit = e1[0];
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"^\\d+$");
            e.Handled = rx.IsMatch(e.Text);
        }

        /// <summary>
        /// Split on a single space gives more than one part exactly when the text contains a space;
        /// "12 5" gives two parts and fails. An empty string yields one part and passes.
        /// </summary>
        public bool checkWhiteSpace(string data, ViewEdit editProd)
        {
            String[] splt = System.Text.RegularExpressions.Regex.Split(data, " ");
            if (splt.Length > 1)
            {
                // On failure the user is told which product is affected, its field turns red, and
                // the scroll view jumps to the product container's top margin so the field is in
                // view.
                MessageBox.Show(gettranslate_desc("wprowadzono_spacje") + ": " + editProd.Nazwa.Content.ToString());
                editProd.txt_Nastawa.Background = Brushes.Red;
                scrollBody.ScrollToVerticalOffset(editProd.Contener.Margin.Top);

                return false;
            }
            else
            {
                editProd.txt_Nastawa.Background = Brushes.WhiteSmoke;
                return true;
            }
        }
        /// <summary>
        /// Time fields accept only digits and dots.
        /// </summary>
        public void ValidationTimeEditView(object sender, TextCompositionEventArgs e)
        {
            ViewEdit[] e1 = (ViewEdit[])((TextBox)sender).Tag;
            ViewEdit viewEdit = e1[0];
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"[^0-9.]");
            e.Handled = rx.IsMatch(e.Text);
        }

        /// <summary>
        /// Same digit-and-dot filter as the time fields, without a product lookup.
        /// </summary>
        public void validationtxt_ID(object sender, TextCompositionEventArgs e)
        {
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("[^0-9.]");
            e.Handled = rx.IsMatch(e.Text);
        }
        /// <summary>
        /// Besides filtering input, this marks the field as being edited: a thick orange border and
        /// isChange set to 3, which countChanges lowers by one per call until it reaches 0.
        /// </summary>
        public void downloadFromTxtBox(object sender, TextCompositionEventArgs e)
        {
            Model[] o = (Model[])((TextBox)sender).Tag;
            Model prod = o[0];

            prod.txt_Nastawa.Focus();
            if (prod.getSepEnabParam() == 0)
            {
                System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("[^0-9.,]+-");
                e.Handled = rx.IsMatch(e.Text);
            }
            else if (prod.getSepEnabParam() == 1)
            {
                System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("[^0-9.]+-");
                e.Handled = rx.IsMatch(e.Text);
            }
            prod.txt_Nastawa.BorderThickness = new Thickness(3, 3, 3, 3);
            prod.txt_Nastawa.BorderBrush = new SolidColorBrush(Colors.Orange);
            prod.isChange = 3;
        }
        /// <summary>
        /// Enter sends the typed value through CheckIsNumeric and sets option to 9. The GreenYellow
        /// background set afterwards replaces whatever color CheckIsNumeric applied, even when it
        /// rejected the input.
        /// </summary>
        public void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            Model[] o = (Model[])((TextBox)sender).Tag;
            Model prod = o[0];

            if (e.Key == Key.Return)
            {
                e.Handled = true;
                CheckIsNumeric((TextBox)sender, prod);
                prod.txt_Nastawa.Background = new SolidColorBrush(Colors.GreenYellow);
                option = 9;
            }

        }
        /// <summary>
        /// With SepEnab 0 the text must be a plain integer: Convert.ToInt32 on "21.5" throws, so
        /// the field is marked with a red border and a tooltip and nothing is queued. Any other
        /// SepEnab value parses a float and scales it by 10, so "-3.5" becomes -35, sent as msb 255
        /// and lsb 221.
        /// </summary>
        public void CheckIsNumeric(TextBox sender, Model prod)
        {
            String tempSetVal = sender.Text;
            int value = 0;
            if (prod.getSepEnabParam() == 0)
            {
                try
                {
                    value = Convert.ToInt32(tempSetVal);
                }
                catch (Exception)
                {
                    prod.txt_Nastawa.Background = new SolidColorBrush(Colors.LightSeaGreen);
                    prod.txt_Nastawa.BorderBrush = new SolidColorBrush(Colors.Red);
                    prod.txt_Nastawa.ToolTip = gettranslate_desc("input_calkowite");
                    return;
                }
                prod.txt_Nastawa.Background = new SolidColorBrush(Colors.LightSeaGreen);
                // The text has already passed the integer parse, so float.Parse followed by
                // rounding gives the same number.
                value = Convert.ToInt32(float.Parse(tempSetVal));
                byte msb_val = (byte)(value >> 8);
                byte lsb_val = (byte)(value & 0xff);

                byte[] temp = this.Communication_Repository.tabSetTempSetVal;
                byte[] data = this.Communication_Repository.setSlaveId(temp, prod.SlaveIdParam);
                byte[] querLoad = this.Communication_Repository.setSignedParam(data, msb_val, lsb_val);

                QueryParamsCount(querLoad);
                // The model keeps the unscaled value, while the queued frame carries the wire
                // value.
                prod.setTempSetVal(value);
            }
            else
            {
                prod.txt_Nastawa.Background = new SolidColorBrush(Colors.LightSeaGreen);
                try
                {
                    float temp = float.Parse(tempSetVal) * 10;

                    value = Convert.ToInt32(temp);
                    byte msb_tempsetval = (byte)(value >> 8);
                    byte lsb_tempsetval = (byte)(value & 0xff);
                    Console.WriteLine("value: " + temp + " liczba:  " + value + " upper: " + msb_tempsetval + " lower: " + lsb_tempsetval);

                    byte[] temp3 = this.Communication_Repository.tabSetTempSetVal;
                    byte[] data = this.Communication_Repository.setSlaveId(temp3, prod.SlaveIdParam);
                    byte[] querLoad = this.Communication_Repository.setSignedParam(data, msb_tempsetval, lsb_tempsetval);
                    QueryParamsCount(querLoad);
                    prod.setTempSetVal(float.Parse(tempSetVal));
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        /// <summary>
        /// Column 0 of each row marks it as occupied, so a row is free while that byte is 0. The
        /// frame is copied into the first free row and that row's index is returned. When every row
        /// is taken it returns the row count and stores nothing. The frame must not be longer than
        /// a row.
        /// </summary>
        public int QueryParamsCount(byte[] array)
        {
            int i = 0;
            for (i = 0; i < QueryParams.GetLength(0); i++)
            {
                if (this.QueryParams[i, 0] == 0)
                {
                    for (int j = 0; j < array.Length; j++)
                    {
                        this.QueryParams[i, j] = array[j];
                    }
                    break;
                }
            }
            return i;
        }
        /// <summary>
        /// Sends one queued frame per call: the first occupied row, taken as 8 bytes, goes out on
        /// SerialPortArray[0]. Then those 8 bytes are zeroed, which frees the row for
        /// QueryParamsCount.
        /// </summary>
        public void getParamsToProd()
        {
            byte[] temp = new byte[8];
            for (int i = 0; i < this.QueryParams.GetLength(0); i++)
            {
                if (this.QueryParams[i, 0] != 0)
                {
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j] = this.QueryParams[i, j];
                    }
                    byte[] response = this.Communication_Repository.SendToProdukt(GlobalElements.SerialPortArray[0], temp);

                    for (int k = 0; k < temp.Length; k++)
                    {
                        this.QueryParams[i, k] = 0;
                    }

                    break;
                }
            }
        }
        /// <summary>
        /// Recounts from zero on every call, so CountOnLine reflects only the current isOnLine
        /// flags.
        /// </summary>
        public void countOnline()
        {
            this.CountOnLine = 0;
            Model[] produkty = this.findAll();
            for (int i = 0; i < produkty.Length; i++)
            {
                if (produkty[i].isOnLine)
                {
                    this.CountOnLine++;
                }
            }
        }
        /// <summary>
        /// Counts each nonzero isChange down by one per call; a field marked with 3 by
        /// downloadFromTxtBox returns to 0 after three calls.
        /// </summary>
        public void countChanges()
        {
            Model[] produkty = this.findAll();
            for (int i = 0; i < produkty.Length; i++)
            {
                if (produkty[i].isChange != 0)
                {
                    produkty[i].isChange = produkty[i].isChange - 1;
                }
            }
        }
        /// <summary>
        /// Builds an alarm query string and queues it, but only when license_vers is 1 and Tel or
        /// Email is set; Config/setup.txt is re-read on each call, using its sixth and seventh
        /// parsed values. Any exception, such as fewer than seven parsed values, is swallowed and
        /// returns an Alarm that was never queued.
        /// </summary>
        public Alarm sendSMS(Model produkt, string rodzaj, int nr_czujnika)
        {
            String path_Setup = Plik_Repository.Spliter() + "/Config/setup.txt";
            String value = Plik_Repository.readFile(path_Setup);
            String[] temp_value = Baza_Repository.parsuj(value);
            String[] data = new String[4];

            String scond = null;
            String getUrl = null;

            Alarm curMess = new Alarm();
            try
            {
                Tel = temp_value[5];
                Email = temp_value[6];

                if ((Tel != null || Email != null) && license_vers == 1)
                {

                    String name = "(" + produkt.SlaveIdParam.ToString() + ") " + produkt.Name;

                    data[0] = name;
                    data[1] = rodzaj;
                    data[2] = nr_czujnika.ToString();
                    data[3] = Tel;

                    // The raw field values go into scomdGen before the array is reused for the
                    // key=value pairs. For slave 7 named X, the message becomes "name=(7)
                    // X&kat=...&opt=...&phone=...&mcom=..." followed by the scmed part.
                    scond = "&scmed=" + scomdGen(data);

                    data[0] = "name=" + name;
                    data[1] = "kat=" + rodzaj;
                    data[2] = "opt=" + nr_czujnika;
                    data[3] = "phone=" + Tel;

                    getUrl = String.Join("&", data);
                    getUrl = getUrl + "&mcom=" + mcom + scond;

                    // Id_Msg is incremented before use, so each queued alarm gets the next id.
                    Id_Msg++;
                    curMess.message = getUrl;
                    curMess.id = Id_Msg;
                    curMess.send = 0;
                    GlobalElements.Kolejka_Alarmow.Add(curMess);
                }
            }
            catch (Exception)
            {

            }
            return curMess;
        }
        /// <summary>
        /// Posts every unsent report in turn. An entry is marked sent only when the reply is
        /// exactly "OK", so failed ones are tried again on the next call. One result object is
        /// reused, so the return value describes the last report tried, or is a blank Raport when
        /// nothing was pending.
        /// </summary>
        public Raport select_ActivMssage()
        {
            var query = from kolekcja in GlobalElements.Kolejka_Raportow
                        where kolekcja.send == 0
                        select kolekcja;
            Raport curMess = new Raport();
            foreach (var kolekcja in query)
            {
                curMess.sgetArray = kolekcja.sgetArray;
                curMess.odpowiedz = this.Baza_Repository.sendArrayPOST(GlobalElements.URL, null, curMess);
                curMess.id = kolekcja.id;
                if (curMess.odpowiedz.Equals("OK"))
                {
                    curMess.send = 1;
                    kolekcja.send = 1;
                }
            }
            return curMess;
        }
        /// <summary>
        /// Same retry loop for alarms; Equals is case-sensitive and here only the exact reply "Ok"
        /// marks an entry as sent.
        /// </summary>
        public Alarm select_ActivAlarm()
        {
            var query = from kolekcja in GlobalElements.Kolejka_Alarmow
                        where kolekcja.send == 0
                        select kolekcja;
            Alarm curMess = new Alarm();
            foreach (var kolekcja in query)
            {
                curMess.message = kolekcja.message;
                curMess.odpowiedz = this.Baza_Repository.sendArrayPOST(GlobalElements.URL, curMess, null);
                curMess.id = kolekcja.id;
                if (curMess.odpowiedz.Equals("Ok"))
                {
                    curMess.send = 1;
                    kolekcja.send = 1;
                }
            }
            return curMess;
        }
        /// <summary>
        /// The argument is ignored; the static Login is returned.
        /// </summary>
        public string getLog(String log)
        {
            return Repository.Login;
        }
        /// <summary>
        /// The argument is ignored; the static Pass is returned.
        /// </summary>
        public string getPass(String pass)
        {
            return Repository.Pass;
        }
        /// <summary>
        /// Hashes the UTF-8 bytes of the message with MD5 and writes each of the 16 bytes as two
        /// lowercase hex digits, giving 32 characters.
        /// </summary>
        public String GetMd5Hash(String message)
        {
            var md5 = System.Security.Cryptography.MD5.Create();

            var hashAsByteArray = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(message));

            var sBuilder = new System.Text.StringBuilder();

            for (int i = 0; i < hashAsByteArray.Length; i++)
            {
                sBuilder.Append(hashAsByteArray[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }
        /// <summary>
        /// Reads the current max-temperature value, then probes which limit the device accepts by
        /// trying 1000, then 800, then 400. Each try writes the candidate, reads it back and
        /// restores the original value. The search stops at the first candidate that reads back
        /// unchanged.
        /// </summary>
        public void exploreProdukt(Model produkt)
        {
            int odczyt_temp = 0;
            int ust_temp = 0;

            byte[] maxTempSet = Communication_Repository.setSlaveId(Communication_Repository.tabMaxTempSet, produkt.getSlaveIdParam());

            byte[] val = queriesToProduct(maxTempSet, 2);
            byte[] data = Communication_Repository.SendToProduktUpdate(GlobalElements.SerialPortArray[0], val, 2);
            int[] tab = new int[data.Length / 2];
            int tabsize = 0;
            // Reply values are 16-bit pairs starting after the 3-byte header: bytes 3-4 go to
            // tab[0], bytes 5-6 to tab[1], and so on; only tab[0] is used.
            for (int i = 3; i < data.Length; i = i + 2)
            {
                tab[tabsize] = Communication_Repository.HexToBit(data, i, i + 1);
                tabsize++;
            }
            odczyt_temp = tab[0];
            ust_temp = checkMaxTemp(1000, odczyt_temp, produkt);

            if (ust_temp != 1000)
            {
                ust_temp = checkMaxTemp(800, odczyt_temp, produkt);
                if (ust_temp != 800)
                {
                    ust_temp = checkMaxTemp(400, odczyt_temp, produkt);
                    if (ust_temp != 400)
                    {
                        /*nieobsługiwany model*/
                    }
                }
            }
        }
        /// <summary>
        /// Writes a candidate maximum directly on the serial port, bypassing the QueryParams queue,
        /// and returns the value read back. 800, for example, is sent as msb 3 and lsb 32. The 100
        /// ms pauses space the write and the read-back apart. The final write puts ActualMax back,
        /// so the device ends with its previous setting.
        /// </summary>
        public int checkMaxTemp(int temp, int ActualMax, Model produkt)
        {
            int odczyt_temp;
            byte msb_oper = (byte)(temp >> 8);
            byte lsb_oper = (byte)(temp & 0xff);
            byte[] maxTempSet_oper = Communication_Repository.tabSetMaxTempSet;

            byte[] cTempSet_Oper = Communication_Repository.setSlaveId(maxTempSet_oper, produkt.SlaveIdParam);
            byte[] send_oper = Communication_Repository.setSignedParam(cTempSet_Oper, msb_oper, lsb_oper);
            System.Threading.Thread.Sleep(100);
            byte[] response_oper = Communication_Repository.SendToProdukt(GlobalElements.SerialPortArray[0], send_oper);

            System.Threading.Thread.Sleep(100);

            byte[] maxTempSet = Communication_Repository.setSlaveId(Communication_Repository.tabMaxTempSet, produkt.getSlaveIdParam());

            byte[] val = queriesToProduct(maxTempSet, 2);
            byte[] data = Communication_Repository.SendToProduktUpdate(GlobalElements.SerialPortArray[0], val, 2);
            int[] tab = new int[response_oper.Length / 2];
            int tabsize = 0;
            for (int i = 3; i < response_oper.Length; i = i + 2)
            {
                tab[tabsize] = Communication_Repository.HexToBit(data, i, i + 1);
                tabsize++;
            }
            odczyt_temp = tab[0];

            msb_oper = (byte)(ActualMax >> 8);
            lsb_oper = (byte)(ActualMax & 0xff);

            byte[] cTempSet_Oper_1 = Communication_Repository.setSignedParam(cTempSet_Oper, msb_oper, lsb_oper);
            byte[] request_2_2 = Communication_Repository.SendToProdukt(GlobalElements.SerialPortArray[0], cTempSet_Oper_1);

            return odczyt_temp;
        }
        /// <summary>
        /// The gauge fraction is the absolute reading over the sum of the absolute limits: a raw
        /// 215 with SepEnab 1 is 21.5, and with min -30 and max 50 the range is 80, giving 0.26875.
        /// A range of 0 divides in floating point, giving Infinity or NaN rather than an exception.
        /// </summary>
        public void setPieChartList(Model produkt)
        {
            float temp = Math.Abs(produkt.getTempValue_1());
            int tmax = Math.Abs(produkt.getMaxTemp());
            int tmin = Math.Abs(produkt.getMintemp());
            int range = tmin + tmax;
            if (produkt.getSepEnabParam() == 1)
            {
                temp = temp / 10;
            }
            double procent = (temp * 100) / range;


            // A positive reading shows PieChart and a negative one shows ChartSing; at exactly 0
            // both keep their current visibility. Both charts get the same value.
            if (produkt.getTempValue_1() > 0f)
            {
                produkt.ChartSing.Visibility = Visibility.Hidden;
                produkt.PieChart.Visibility = Visibility.Visible;
            }
            else if (produkt.getTempValue_1() < 0f)
            {
                produkt.PieChart.Visibility = Visibility.Hidden;
                produkt.ChartSing.Visibility = Visibility.Visible;
            }

            Console.WriteLine("zakres temp dla wukresu kołowego: " + procent / 100 + " wartośc temp: " + temp + " min: " + tmin + " max: " + tmax);
            produkt.PieChart.Value = procent / 100;
            produkt.ChartSing.Value = procent / 100;
            if (produkt.DifferntStatus == 1)
            {
                /*obsa  topnienie*/
            }
            else if (produkt.DifferntStatus == 0)
            {
                if (produkt.isOnLine)
                {
                    /*obsa zamrażanie*/
                }
            }

        }
        /// <summary>
        /// Whole seconds since 1970-01-01 UTC; the cast truncates any fraction.
        /// </summary>
        public long UnixTimeNow()
        {
            var timeSpan = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0));
            return (long)timeSpan.TotalSeconds;
        }
        /// <summary>
        /// Whole minutes since the epoch, the unit LongToDateTimeMin reads back.
        /// </summary>
        public long UnixTimeNowMM()
        {
            var timeSpan = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0));
            return (long)timeSpan.TotalMinutes;
        }
        /// <summary>
        /// DateTime subtraction ignores Kind, so a local time passed in gives minutes counted on
        /// local clock time, not UTC.
        /// </summary>
        public long UnixSystemTime(DateTime czasSystemowy)
        {
            var timeSpan = (czasSystemowy - new DateTime(1970, 1, 1, 0, 0, 0));
            return (long)timeSpan.TotalMinutes;
        }
        public long UnixSysTimeSec(DateTime czasSystemowy)
        {
            var timeSpan = (czasSystemowy - new DateTime(1970, 1, 1, 0, 0, 0));
            return (long)timeSpan.TotalSeconds;
        }
        /// <summary>
        /// Returns Start minus End, positive when Start is later; UnixTimeNowHours uses the
        /// opposite order.
        /// </summary>
        public long UnixTimeNowMinutes(DateTime Start, DateTime End)
        {
            return (long)(Start - End).TotalMinutes;
        }
        /// <summary>
        /// Returns End minus Start in whole hours, truncated toward zero; 90 minutes gives 1.
        /// </summary>
        public long UnixTimeNowHours(DateTime Start, DateTime End)
        {
            Console.WriteLine("unix time convert " + Start.ToLongTimeString() + " " + End.ToLongTimeString());
            var timeSpan = (End - Start);
            Console.WriteLine("timeSpan " + timeSpan);
            return (long)timeSpan.TotalHours;
        }
        /// <summary>
        /// Treats the argument as milliseconds since the epoch, unlike the seconds from
        /// UnixTimeNow, and converts the result to local time.
        /// </summary>
        public DateTime convertLongToDateTime(long unixDate)
        {
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime conVal = dt.AddMilliseconds(unixDate).ToLocalTime();
            return conVal;
        }
        /// <summary>
        /// Counterpart of UnixTimeNowMM: minutes since the epoch back to a local DateTime.
        /// </summary>
        public DateTime LongToDateTimeMin(long unixDate)
        {
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime conVal = dt.AddMinutes(unixDate).ToLocalTime();

            return conVal;
        }
    }
}
