using System;
using System.IO.Ports;
using System.Threading;
using System.Windows;
using Program01.Plik;
using Program01.Baza;
using Program01.Conf;
namespace Program01.Communication
{
    /// <summary>
    /// Holds both the request frames and the last decoded values as instance fields, so every frame
    /// passed through setSlaveId or a send method is changed in place and keeps its new slave id
    /// and CRC for later calls on the same instance.
    /// </summary>
    class Repository:GlobalElements
    {
        private Conf.Model Conf_Model = new Conf.Model();
        /// <summary>
        /// Static, so all instances share it. Slots 1 to 20 receive the text of the value read for
        /// the matching option of setDataToProduct or ReadDataFromProduct, and slot 0 is never
        /// written here.
        /// </summary>
        public static string[] parametry = new string[21];
       //-----------Registry touch-panel
        
        public byte[] tabSetTempSetVal = new byte[]{0x01,0x06, 0x00,0x00,0x00,0x01, 0x00,0x00};
        /// <summary>
        /// Like tabSetTempSetVal, every tabSet frame carries 0x06 in byte 1, which is the Modbus
        /// write-single-register function, and a register address in bytes 2–3. The addresses count
        /// up from 0x0000 to 0x0012. setParam or setSignedParam overwrite bytes 4–5 with the value
        /// to write, and bytes 6–7 stay zero until a send method stores the CRC there.
        /// </summary>
        public byte[] tabSetSelectParam = new byte[] { 0x01, 0x06, 0x00, 0x01, 0x00, 0x01, 0x00, 0x00 };
        public byte[] tabSetSepEnabParam = new byte[] { 0x01, 0x06, 0x00, 0x02, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSetHysteresis = new byte[] { 0x01, 0x06, 0x00, 0x03, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSetMinTempSet = new byte[] { 0x01, 0x06, 0x00, 0x04, 0x00, 0x01, 0x00, 0x00 };
        public byte[] tabSetMaxTempSet = new byte[] { 0x01, 0x06, 0x00, 0x05, 0x00, 0x01, 0x00, 0x00 };
        public byte[] tabSetSenOffsetParam = new byte[] { 0x01, 0x06, 0x00, 0x06, 0x00, 0x01, 0x00, 0x00 };
        public byte[] tabSetOperatingType = new byte[] { 0x01, 0x06, 0x00, 0x07, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSetCompresStartDelay = new byte[] { 0x01, 0x06, 0x00, 0x08, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSetCompresStopStart = new byte[] { 0x01, 0x06, 0x00, 0x09, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSetCompresStopStart1 = new byte[] { 0x01, 0x06, 0x00, 0x0A, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSetSensDefectParam = new byte[] { 0x01, 0x06, 0x00, 0x0B, 0x00, 0x01, 0x00, 0x00 };  
        public byte[] tabSetCompresIsActiv = new byte[] { 0x01, 0x06, 0x00, 0x0C, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSetCompresIsInActiv = new byte[] { 0x01, 0x06, 0x00, 0x0D, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSetBuzzerFun = new byte[] { 0x01, 0x06, 0x00, 0x0E, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSetBuzzerIsActiv = new byte[] { 0x01, 0x06, 0x00, 0x0F, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSetCommModSel = new byte[] { 0x01, 0x06, 0x00, 0x10, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSetSlaveIdParam = new byte[] { 0x01, 0x06, 0x00, 0x11, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSetProgSecAccPass = new byte[] { 0x01, 0x06, 0x00, 0x12, 0x00, 0x01, 0x00, 0x00 }; 

        
        
        /// <summary>
        /// The read frames use the same register addresses as the tabSet frames but carry 0x03 in
        /// byte 1 and a count of one register in bytes 4–5. setDataToProduct and
        /// ReadDataFromProduct send them for options 1 to 19.
        /// </summary>
        public byte[] tabTempSetVal = new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01, 0x00, 0x00 };
        public byte[] tabSelectParam = new byte[] { 0x01, 0x03, 0x00, 0x01, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSepEnabParam = new byte[] { 0x01, 0x03, 0x00, 0x02, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabHysteresis = new byte[] { 0x01, 0x03, 0x00, 0x03, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabMinTempSet = new byte[] { 0x01, 0x03, 0x00, 0x04, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabMaxTempSet = new byte[] { 0x01, 0x03, 0x00, 0x05, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSenOffsetParam = new byte[] { 0x01, 0x03, 0x00, 0x06, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabOperatingType = new byte[] { 0x01, 0x03, 0x00, 0x07, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabCompresStartDelay = new byte[] { 0x01, 0x03, 0x00, 0x08, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabCompresStopStart = new byte[] { 0x01, 0x03, 0x00, 0x09, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabCompresStopStart1 = new byte[] { 0x01, 0x03, 0x00, 0x0A, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabSensDefectParam = new byte[] { 0x01, 0x03, 0x00, 0x0B, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabCompresIsActiv = new byte[] { 0x01, 0x03, 0x00, 0x0C, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabCompresIsInActiv = new byte[] { 0x01, 0x03, 0x00, 0x0D, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabBuzzerFun = new byte[] { 0x01, 0x03, 0x00, 0x0E, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabBuzzerIsActiv = new byte[] { 0x01, 0x03, 0x00, 0x0F, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabCommModSel = new byte[] { 0x01, 0x03, 0x00, 0x10, 0x00, 0x01, 0x00, 0x00 };
        public byte[] tabSlaveIdParam = new byte[] { 0x01, 0x03, 0x00, 0x11, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabProgSecAccPass = new byte[] { 0x01, 0x03, 0x00, 0x12, 0x00, 0x01, 0x00, 0x00 }; 

        
        /// <summary>
        /// These frames carry 0x04 in byte 1 and are sent by getdataFromProduct without setSlaveId,
        /// so they go to whatever slave id byte 0 holds at that moment. The one exception is
        /// tabOutputStatus, whose byte 0 is rewritten by option 20 of setDataToProduct and
        /// ReadDataFromProduct.
        /// </summary>
        public byte[] tabTempValue = new byte[] { 0x01, 0x04, 0x00, 0x00, 0x00, 0x01, 0x00, 0x00 }; 
        /// <summary>
        /// Unlike the other frames, this one asks for two registers: bytes 4–5 are 0x0002.
        /// </summary>
        public byte[] tabLedStatus = new byte[] { 0x01, 0x04, 0x00, 0x01, 0x00, 0x02, 0x00, 0x00 }; 
        public byte[] tabDeviceStatus = new byte[] { 0x01, 0x04, 0x00, 0x02, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabOutputStatus = new byte[] { 0x01, 0x04, 0x00, 0x03, 0x00, 0x01, 0x00, 0x00 }; 
        public byte[] tabDevTypVers = new byte[] { 0x01, 0x04, 0x00, 0x04, 0x00, 0x01, 0x00, 0x00 };

        /// <summary>
        /// Holds the same bytes as tabDevTypVers.
        /// </summary>
        public byte[] tabCheckID = new byte[] { 0x01, 0x04, 0x00, 0x04, 0x00, 0x01, 0x00, 0x00 };
      
        /// <summary>
        /// CommandToProduct1 replaces this with a new zero-filled eight-byte array on each call, so
        /// it only ever holds the reply to the latest probe.
        /// </summary>
        public byte[] odebrano;
        /// <summary>
        /// Shared receive buffer filled by connectSport and CommandToProduct. It is read by
        /// readParameter(readingbytet), ReadTemp, readData, readDataProd, readIdFromProd,
        /// setSeperator, chceckDeviceStatus and checkOutputStatus. Its contents persist between
        /// calls, so any byte a short read does not overwrite keeps its earlier value.
        /// </summary>
        public byte[] readingbytet = new byte[8];
        /// <summary>
        /// Dash-separated hex text of readingbytet, stored by ReadTemp.
        /// </summary>
        public string reading;
        private DateTime start;
        /// <summary>
        /// A 200 ms pause, slept before and after writes in CommandToProduct and SendToProdukt and
        /// after the write in connectSport.
        /// </summary>
        private TimeSpan interval = new TimeSpan(0, 0, 0, 0, 200);
        /// <summary>
        /// crcHigh and crcLow are outputs of SumaKontrolna and only describe the frame it was last
        /// called on. Each send method copies them into bytes 6–7 straight after the call.
        /// </summary>
        public byte crcHigh;
        public byte crcLow;
        /// <summary>
        /// The low hex digit of byte 3 of the last reply decoded by ReadValue or ReadTemp.
        /// </summary>
        public int typZnaku;
       
        private Program01.Plik.Repository Plik_Repository = new Program01.Plik.Repository();
        private Program01.Baza.Repository Baza_Repository = new Program01.Baza.Repository();
        /// <summary>
        /// ReadTemp sets this, and so does ReadValue. Reading options 1, 5 or 6 therefore
        /// overwrites the last temperature as well.
        /// </summary>
        public int TempValue;
        /// <summary>
        /// Filled only by CheckDecimal when SepEnabParam is 1.
        /// </summary>
        public float TempValueDec;
        /// <summary>
        /// Besides holding the read value of option 3, this field decides how CheckDecimal shows
        /// the temperature.
        /// </summary>
        public int SepEnabParam;
        public int Hysteresis;
        /// <summary>
        /// MinTempSet and MaxTempSet are floats but only ever receive the integer result of
        /// ReadValue here.
        /// </summary>
        public float MinTempSet;
        public float MaxTempSet;
        public int SenOffsetParam;
        public int OperatingType;
        public int CompresStartDelay;
        public int CompresStopStart ;
        public int CompresStopStart1 ;
        public int SensDefectParam;
        public int CompresIsActive;
        public int CompresIsInActiv;
        public int BuzzerFun;
        public int BuzzerIsActive;
        public int CommModSel;
        public int SlaveIdParam;
        public int ProgSecAccPass;
        public int LedStatus;
        public int DeviceStatus;
        public int OutputStatus;
        public int DevTypVers;
        public int TempSetVal;
        public int SelectParam;
        //          
        // Metody
        //
    
        public void connectSport(SerialPort sport, byte[] tab)
        {
            // connectSport stores the CRC in the frame, writes all eight bytes, waits for interval
            // and reads up to eight bytes into readingbytet. It catches only COMException, which
            // it shows in a message box. A TimeoutException from Read or an
            // InvalidOperationException from a closed port reaches the caller. The CRC covers
            // bytes 0–5, so it is computed here after any change to the slave id or value bytes.
            SumaKontrolna(tab);
            tab[6] = crcLow;
            tab[7] = crcHigh;
            
          
            try
            {
                sport.Write(tab, 0, tab.Length);
               Thread.Sleep(interval);
               // The count returned by Read is not used, so a short reply overwrites only the
               // front of readingbytet.
               sport.Read(readingbytet, 0, readingbytet.Length); 
            }
            catch(System.Runtime.InteropServices.COMException e)
            {
                System.Windows.MessageBox.Show(e.Message); 
            }
        }

        /// <summary>
        /// Probes one slave: it returns the id in tab[0] when the first reply byte equals it, and 0
        /// otherwise. For example, with tab[0] = 5 a reply starting 0x05 gives 5, while no reply or
        /// a reply from slave 7 gives 0. Every failure path, including a closed port, ends in 0.
        /// </summary>
        public int CommandToProduct1(SerialPort sport, byte[] tab)
        {
            // Taken before any I/O so the reply's first byte can be compared with the id that was
            // addressed.
            byte slaveId = tab[0];
            SumaKontrolna(tab);
            tab[6] = crcLow;
            tab[7] = crcHigh;
            // A new zeroed buffer means no reply leaves odebrano[0] at 0, which never equals a
            // nonzero slaveId.
            odebrano = new byte[8];
            try
            {
                try
                {
                    // When the port is closed, no I/O happens, but the sleeps below still run and
                    // the result is 0.
                    if (sport.IsOpen)
                    {
                        sport.Write(tab, 0, tab.Length);
                        Thread.Sleep(100);
                        try
                        {
                            // A COMException from Read is dropped silently, while one from Write
                            // reaches the catch just below and is shown in a message box.
                            sport.Read(odebrano, 0, odebrano.Length);
                        }
                        catch (System.Runtime.InteropServices.COMException)
                        {
                        }
                    }
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    System.Windows.MessageBox.Show(e.Message);
                }
                // After the exchange the method waits 200 ms, then 200 ms more when a reply byte
                // arrived or 50 ms when it did not. A missing reply therefore costs 100 + 250 ms
                // plus the port's read timeout.
                Thread.Sleep(200);
                if (odebrano[0] != 0)
                    Thread.Sleep(200);
                else
                    Thread.Sleep(50);
                // Only the first byte is checked; the function code and CRC of the reply are not
                // examined.
                if (slaveId == odebrano[0]) return odebrano[0];
                return 0;
            }
            catch (TimeoutException)
            {
                // A read timeout skips the trailing sleeps and reports no device.
                return 0;
            }
        }

        /// <summary>
        /// Sends a frame and leaves the reply in readingbytet, sleeping interval before the write
        /// and again before the read, which is 400 ms per call. It returns readingbytet[0], the
        /// reply's first byte, or 0 after a timeout. The callers in this class ignore the return
        /// value and decode readingbytet instead. Exceptions other than TimeoutException propagate.
        /// </summary>
        public int CommandToProduct(SerialPort sport, byte[] tab)
        {
            SumaKontrolna(tab);
            tab[6] = crcLow;
            tab[7] = crcHigh;
            try
            {
                Thread.Sleep(interval);
                sport.Write(tab, 0, tab.Length);
                Thread.Sleep(interval);
                sport.Read(readingbytet, 0, readingbytet.Length);
            }
            catch (TimeoutException)
            {
                // Clearing the buffer after a timeout keeps the previous reply from being decoded
                // as this one, so readParameter(readingbytet) then yields 0.
                Array.Clear(readingbytet, 0, readingbytet.Length);
            }
            return readingbytet[0];
        }

        /// <summary>
        /// Sends a frame and returns a new eight-byte buffer holding the reply. It never returns
        /// null: when GlobalElements.OpenPort is false, on a timeout or on a COMException, the
        /// caller gets the bytes read so far, which are zeros if none arrived. With the flag set,
        /// one call sleeps 300 ms before the write and 300 ms after it.
        /// </summary>
        public byte[] SendToProdukt(SerialPort sport, byte[] tab)
        {
            SumaKontrolna(tab);
            tab[6] = crcLow;
            tab[7] = crcHigh;
            byte[] odpowiedz = new byte[8];
            try
            {
                Thread.Sleep(100);
                Thread.Sleep(interval);
                // The gate is the static GlobalElements.OpenPort flag rather than sport.IsOpen.
                if (GlobalElements.OpenPort)
                {
                    try
                    {
                        try
                        {
                            sport.Write(tab, 0, tab.Length);
                            Thread.Sleep(100);
                            Thread.Sleep(interval);
                            sport.Read(odpowiedz, 0, odpowiedz.Length);
                        }
                        catch (System.Runtime.InteropServices.COMException)
                        {
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // Write on a port that is not open throws InvalidOperationException. The
                        // port object is then disposed and the zero-filled reply buffer is
                        // returned.
                        sport.Dispose();
                        GlobalElements.OpenPort = true;
                    }
                }
            }
            catch (TimeoutException)
            {
            }
            return odpowiedz;
        }

        /// <summary>
        /// Variant of SendToProdukt for replies carrying ilosc registers. The reply holds the slave
        /// id, function code, byte count, two bytes per register and two CRC bytes, hence 5 + 2 *
        /// ilosc; for example, ilosc = 4 gives a 13-byte buffer. ilosc is not compared with the
        /// register count in bytes 4–5 of the request.
        /// </summary>
        public byte[] SendToProduktUpdate(SerialPort sport, byte[] tab, int ilosc)
        {
            SumaKontrolna(tab);
            tab[6] = crcLow;
            tab[7] = crcHigh;
            byte[] odpowiedz = new byte[5 + 2 * ilosc];
            try
            {
                Thread.Sleep(100);
                Thread.Sleep(interval);
                if (GlobalElements.OpenPort)
                {
                    try
                    {
                        try
                        {
                            sport.Write(tab, 0, tab.Length);
                            Thread.Sleep(100);
                            Thread.Sleep(interval);
                            int odczytane = 0;
                            // Read may return fewer bytes than asked for, so each call appends at
                            // offset odczytane. For 13 bytes arriving as 8 and then 5, the second
                            // call asks for 5 bytes at offset 8. The loop ends only when the
                            // buffer is full or an exception leaves it; after a timeout the partly
                            // filled buffer is returned.
                            while (odczytane < odpowiedz.Length)
                                odczytane += sport.Read(odpowiedz, odczytane, odpowiedz.Length - odczytane);
                        }
                        catch (System.Runtime.InteropServices.COMException e)
                        {
                            System.Windows.MessageBox.Show(e.Message);
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        sport.Dispose();
                        GlobalElements.OpenPort = true;
                    }
                }
            }
            catch (TimeoutException)
            {
            }
            return odpowiedz;
        }
        
        /// <summary>
        /// Output of getparams, returned by readAll. getparams replaces the reference rather than
        /// filling the old array.
        /// </summary>
        public static string[] ArrayParam = new string[120];
        /// <summary>
        /// Scratch array in which getparams builds its entries from index 1. It is cleared at the
        /// start of each call, so entries from a previous uid or option never remain.
        /// </summary>
        public static string[] tabb = new string[120];

       
        /// <summary>
        /// Sends the read request frame of one parameter to slave id and stores the decoded value
        /// in its field and in parametry[option]. Options 1–11 go through SendToProdukt and decode
        /// the returned buffer. Options 12–20 go through CommandToProduct and decode the shared
        /// readingbytet. Any other option does nothing, which makes option 0 from LoopSetData
        /// harmless. Each case matches the same case of ReadDataFromProduct.
        /// </summary>
        public void setDataToProduct(int option, int id)
        {
     
            byte[] result = null;
            byte[] d = null;
            switch (option)
            {
                case 1:
                    // setSlaveId returns the same array, so d is the field itself and keeps this
                    // id and the CRC computed in SendToProdukt.
                    d = setSlaveId(tabTempSetVal, id);

                    Thread.Sleep(200);
                    result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                    Thread.Sleep(200);
                    // ReadValue combines the low digit of byte 3 with byte 4, giving 0 to 4095,
                    // while readParameter keeps only byte 4. Only options 1, 5 and 6 use
                    // ReadValue.
                    TempSetVal = ReadValue(result); 
                    parametry[1] = TempSetVal.ToString(); 
                    break;
                case 2:
                    d = setSlaveId(tabSelectParam, id);
                    Thread.Sleep(100);
                    result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                    // For a one-register reply laid out as id, function, count, high, low, CRC,
                    // CRC, byte 4 is the low byte of the value. A register holding 0x0102
                    // therefore reads as 2.
                    SelectParam = readParameter(result);
                    parametry[2] = SelectParam.ToString();
                    break;
                case 3:
                    d = setSlaveId(tabSepEnabParam, id);
                    Thread.Sleep(100);
                    result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                    SepEnabParam = readParameter(result);

                    parametry[3] = SepEnabParam.ToString(); 
                    break;
                case 4:
                    d = setSlaveId(tabHysteresis, id);
                    result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                    Hysteresis =readParameter(result);
                    parametry[4] = Hysteresis.ToString(); 
                    break;
                case 5:
                    d = setSlaveId(tabMinTempSet, id);
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                     MinTempSet = ReadValue(result);
                     parametry[5] = MinTempSet.ToString(); 
                    break;
                case 6:
                    d = setSlaveId(tabMaxTempSet, id); 
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                     MaxTempSet = ReadValue(result); 
                     parametry[6] = MaxTempSet.ToString(); 
                    break;
                case 7:
                    d = setSlaveId(tabSenOffsetParam, id); 
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                     SenOffsetParam = readParameter(result);
                     parametry[7]= SenOffsetParam.ToString(); 
                    break;
                case 8:
                    d = setSlaveId(tabOperatingType, id);
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                     OperatingType = readParameter(result);
                     parametry[8] = OperatingType.ToString(); 
                    break;
                case 9:
                    d = setSlaveId(tabCompresStartDelay, id);
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                     CompresStartDelay = readParameter(result);
                     parametry[9] = CompresStartDelay.ToString(); 
                    break;
                case 10:
                    d = setSlaveId(tabCompresStopStart, id);
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                     CompresStopStart = readParameter(result); 
                      parametry[10] = CompresStopStart.ToString(); 
                    break;

                case 11:
                    d = setSlaveId(tabCompresStopStart1, id); 
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                     CompresStopStart1 = readParameter(result);
                     parametry[11] = CompresStopStart1.ToString(); 
                    break;
                case 12:
                    d = setSlaveId(tabSensDefectParam, id);
                     // From this case on, the reply is decoded from readingbytet, which
                     // CommandToProduct clears after a timeout, so a silent device gives 0.
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     SensDefectParam = readParameter(readingbytet); 
                 parametry[12] = SensDefectParam.ToString(); 
                    break;
                case 13:
                     d = setSlaveId(tabCompresIsActiv, id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     CompresIsActive =readParameter(readingbytet); 
                    parametry[13] = CompresIsActive.ToString(); 
                    break;

                case 14:
                    d = setSlaveId(tabCompresIsInActiv, id); 
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     CompresIsInActiv = readParameter(readingbytet); 
                parametry[14] = CompresIsInActiv.ToString(); 
                    break;
                case 15:
                    d = setSlaveId(tabBuzzerFun, id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d); 
                     BuzzerFun =readParameter(readingbytet);
                   parametry[15] = BuzzerFun.ToString(); 
                    break;
                case 16:
                    d = setSlaveId(tabBuzzerIsActiv, id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     BuzzerIsActive = readParameter(readingbytet);
                    parametry[16] = BuzzerIsActive.ToString(); 
                    break;
                case 17:
                    d = setSlaveId(tabCommModSel, id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     CommModSel = readParameter(readingbytet);
                    parametry[17] = CommModSel.ToString(); 
                    break;
                case 18:
                    d = setSlaveId(tabSlaveIdParam, id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     // readData ignores d and returns readingbytet[4], the same byte
                     // readParameter(readingbytet) would give.
                     SlaveIdParam = readData(d);
                   parametry[18] = SlaveIdParam.ToString(); 
                    break;
                case 19:
                    d = setSlaveId(tabProgSecAccPass, id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     ProgSecAccPass =readParameter(readingbytet);
                   parametry[19] = ProgSecAccPass.ToString(); 
                    break;
                case 20:
                    // Option 20 sends an input-register frame and also rewrites that frame's slave
                    // byte, so a later getdataFromProduct(23) addresses the same id.
                    d = setSlaveId(tabOutputStatus, id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     OutputStatus = readParameter(readingbytet);
                    parametry[20] = OutputStatus.ToString(); 
                    break;

            };
        }
        /// <summary>
        /// Maps options 1–20 to the same frames, decoders, fields and parametry slots as
        /// setDataToProduct, with identical delays. Other option values do nothing.
        /// </summary>
        public void ReadDataFromProduct(int option,int id)
        {
        
     
            byte[] result = null;
            byte[] d = null;
            switch (option)
            {
                case 1:
                    // The shared frame keeps id in byte 0 after this call, so later sends of
                    // tabTempSetVal go to the same slave until another setSlaveId changes it.
                    d = setSlaveId(tabTempSetVal,id);
                     
                    Thread.Sleep(200);
                    result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                    Thread.Sleep(200);
                     // Also changes TempValue and typZnaku as a side effect of ReadValue.
                     TempSetVal =  ReadValue(result);
                    parametry[1] = TempSetVal.ToString(); 
                    break;
                case 2:
                    d = setSlaveId(tabSelectParam,id);
                     Thread.Sleep(100);
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                     SelectParam = readParameter(result); 
               parametry[2] = SelectParam.ToString(); 
                    break;
                case 3:
                    d = setSlaveId(tabSepEnabParam,id);
                     Thread.Sleep(100);
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                     SepEnabParam = readParameter(result);

                    parametry[3] = SepEnabParam.ToString(); 
                    break;
                case 4:
                    d = setSlaveId(tabHysteresis,id);
                    result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                    Hysteresis = readParameter(result);
                    
                    parametry[4] = Hysteresis.ToString(); 
                    break;
                case 5:
                    d = setSlaveId(tabMinTempSet,id); 
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                      MinTempSet =ReadValue(result); 
                     parametry[5] = MinTempSet.ToString(); 
                    break;
                case 6:
                    d = setSlaveId(tabMaxTempSet,id); 
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                     MaxTempSet = ReadValue(result); 
                    parametry[6] = MaxTempSet.ToString(); 
                    break;
                case 7:
                    d = setSlaveId(tabSenOffsetParam,id);
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                     SenOffsetParam =readParameter(result);
                     parametry[7] = SenOffsetParam.ToString(); 
                    break;
                case 8:
                    d = setSlaveId(tabOperatingType,id);
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d);
                     OperatingType =readParameter(result); 
                     parametry[8] = OperatingType.ToString(); 
                    break;
                case 9:
                    d = setSlaveId(tabCompresStartDelay,id);
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d); 
                     CompresStartDelay = readParameter(result); 
                     parametry[9] = CompresStartDelay.ToString(); 
                    break;
                case 10:
                    d = setSlaveId(tabCompresStopStart,id);
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d); 
                     CompresStopStart = readParameter(result);
                      parametry[10] = CompresStopStart.ToString(); 
                    break;


                case 11:
                    d = setSlaveId(tabCompresStopStart1,id); 
                     result = SendToProdukt(GlobalElements.SerialPortArray[0], d); 
                     CompresStopStart1 =readParameter(result);
                     parametry[11] = CompresStopStart1.ToString(); 
                    break;
                case 12:
                    d = setSlaveId(tabSensDefectParam,id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                    // Returns 0 when the read timed out, because CommandToProduct cleared
                    // readingbytet.
                    SensDefectParam = readParameter(readingbytet);
                  parametry[12] = SensDefectParam.ToString();
                    break;
                case 13:
                    d = setSlaveId(tabCompresIsActiv,id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     CompresIsActive =readParameter(readingbytet);
                    parametry[13] = CompresIsActive.ToString();  
                    break;

                case 14:
                    d = setSlaveId(tabCompresIsInActiv,id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     CompresIsInActiv =readParameter(readingbytet); 
                    parametry[14] = CompresIsInActiv.ToString();   
                    break;
                case 15:
                    d = setSlaveId(tabBuzzerFun,id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     BuzzerFun = readParameter(readingbytet); 
                    parametry[15] = BuzzerFun.ToString(); 
                    break;
                case 16:
                    d = setSlaveId(tabBuzzerIsActiv,id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     BuzzerIsActive=readParameter(readingbytet); 
                    parametry[16] = BuzzerIsActive.ToString();    
                    break;
                case 17:
                    d = setSlaveId(tabCommModSel,id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     CommModSel = readParameter(readingbytet); 
                    parametry[17] = CommModSel.ToString();    
                    break;
                case 18:
                    d = setSlaveId(tabSlaveIdParam,id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     // The result comes from readingbytet, filled by the CommandToProduct call
                     // just above, not from d.
                     SlaveIdParam = readData(d);
                    parametry[18] = SlaveIdParam.ToString(); 
                    break;
                case 19:
                    d = setSlaveId(tabProgSecAccPass,id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     ProgSecAccPass =readParameter(readingbytet); 
                    parametry[19] = ProgSecAccPass.ToString();   
                    break;
                case 20:
                    d = setSlaveId(tabOutputStatus,id);
                     CommandToProduct(GlobalElements.SerialPortArray[0], d);
                     OutputStatus = readParameter(readingbytet);
                    parametry[20] = OutputStatus.ToString();    
                    break;
               
            };
        }
        /// <summary>
        /// Shows two bits of byte 4 of readingbytet, so it belongs right after CommandToProduct
        /// with tabDeviceStatus. PadLeft gives eight characters with the most significant bit
        /// first, so binary[6] is bit 1 and binary[5] is bit 2. For example, 0x02 gives "00000010",
        /// which shows Buzzer Status 1 and Sensor Lost Status 0.
        /// </summary>
        public void chceckDeviceStatus()
        { 
            string binary =Convert.ToString(readingbytet[4], 2).PadLeft(8, '0');

            System.Windows.MessageBox.Show("Buzzer Status: "+ binary[6]);
            System.Windows.MessageBox.Show("Sensor Lost Status: " + binary[5]);
        }
        /// <summary>
        /// Reads the status and input registers using its own option numbers, 20 to 24, which do
        /// not match those of setDataToProduct. Options 21 and 24 only leave the reply in
        /// readingbytet; any other option does nothing.
        /// </summary>
        public void getdataFromProduct(int option)
        {
          
          
            switch (option)
            {
                case 20:
                    CommandToProduct(GlobalElements.SerialPortArray[0], tabTempValue);
                    // CheckDecimal formats this with SepEnabParam, which is only as current as the
                    // last option 3 read or setSeperator call.
                    TempValue = ReadTemp();
                    CheckDecimal();
                    break;
                case 21:
                    CommandToProduct(GlobalElements.SerialPortArray[0],  tabLedStatus);
                    
                  
                    break;
                case 22:
                    CommandToProduct(GlobalElements.SerialPortArray[0], tabDeviceStatus); 
                    chceckDeviceStatus();
                    break;
                case 23:
                    CommandToProduct(GlobalElements.SerialPortArray[0],  tabOutputStatus);
                    checkOutputStatus();
                    break;
                case 24:
                    CommandToProduct(GlobalElements.SerialPortArray[0], tabDevTypVers);
                    break;

            }
        }
        /// <summary>
        /// i runs from 0 to 20, and 0 matches no case, so parameters 1 to 20 are read in order for
        /// one slave. With GlobalElements.OpenPort set, the built-in sleeps alone add up to 1000 ms
        /// for option 1, 700 ms each for options 2 and 3, 600 ms each for options 4–11 and 400 ms
        /// each for options 12–20. That is about 10.8 s of blocking before any read time.
        /// </summary>
        public void LoopSetData(int id)
        {
            for (int i = 0; i < 21; i++)
                setDataToProduct(i, id); 
        }
        /// <summary>
        /// Reads esmPTC.txt from Plik_Repository.paths, parses it with Baza_Repository.parsuj and
        /// writes the values back with entries 0–22 set from the current fields. Entries whose
        /// number already matches keep their original text. Indices 0–19 follow the field names in
        /// alphabetical order, and 20–22 hold DeviceStatus, DevTypVers and LedStatus. The parsed
        /// array needs at least 23 entries, and each must parse with Convert.ToInt32, or the method
        /// throws before anything is saved.
        /// </summary>
        public void updateProdukt()
        {
            
            string tekst = Plik_Repository.readFile(Plik_Repository.paths + "esmPTC.txt");
            string[] values = Baza_Repository.parsuj(tekst);

            if (BuzzerFun != Convert.ToInt32(values[0])) values[0] = Convert.ToString(BuzzerFun);
            if (BuzzerIsActive != Convert.ToInt32(values[1])) values[1] = Convert.ToString(BuzzerIsActive);
            if (CommModSel != Convert.ToInt32(values[2])) values[2] = Convert.ToString(CommModSel);
            if (CompresIsActive != Convert.ToInt32(values[3])) values[3] = Convert.ToString(CompresIsActive);
            if (CompresIsInActiv != Convert.ToInt32(values[4])) values[4] = Convert.ToString(CompresIsInActiv);
            if (CompresStartDelay != Convert.ToInt32(values[5])) values[5] = Convert.ToString(CompresStartDelay);
            if (CompresStopStart != Convert.ToInt32(values[6])) values[6] = Convert.ToString(CompresStopStart);
            if (CompresStopStart1 != Convert.ToInt32(values[7])) values[7] = Convert.ToString(CompresStopStart1);
            if (Hysteresis != Convert.ToInt32(values[8])) values[8] = Convert.ToString(Hysteresis);
            // MaxTempSet and MinTempSet are compared as floats with the parsed integer, and a
            // change is written with the float's ToString. Text with a decimal part, such as
            // "12.5", makes Convert.ToInt32 throw a FormatException.
            if (MaxTempSet != Convert.ToInt32(values[9])) values[9] = Convert.ToString(MaxTempSet);
            if (MinTempSet != Convert.ToInt32(values[10])) values[10] = Convert.ToString(MinTempSet);
            if (OperatingType != Convert.ToInt32(values[11])) values[11] = Convert.ToString(OperatingType);
            if (OutputStatus != Convert.ToInt32(values[12])) values[12] = Convert.ToString(OutputStatus);
            if (ProgSecAccPass != Convert.ToInt32(values[13])) values[13] = Convert.ToString(ProgSecAccPass);
            if (SelectParam != Convert.ToInt32(values[14])) values[14] = Convert.ToString(SelectParam);
            if (SenOffsetParam != Convert.ToInt32(values[15])) values[15] = Convert.ToString(SenOffsetParam);
            if (SensDefectParam != Convert.ToInt32(values[16])) values[16] = Convert.ToString(SensDefectParam);
            if (SepEnabParam != Convert.ToInt32(values[17])) values[17] = Convert.ToString(SepEnabParam);
            if (SlaveIdParam != Convert.ToInt32(values[18])) values[18] = Convert.ToString(SlaveIdParam);
            if (TempSetVal != Convert.ToInt32(values[19])) values[19] = Convert.ToString(TempSetVal);
            if (DeviceStatus != Convert.ToInt32(values[20]))values[20] = Convert.ToString(DeviceStatus); 
            if (DevTypVers != Convert.ToInt32(values[21])) values[21] = Convert.ToString(DevTypVers);
            if (LedStatus != Convert.ToInt32(values[22])) values[22] = Convert.ToString(LedStatus);
          
            // The whole array, including any entries past index 22, goes back to the same path.
            Plik_Repository.saveFileArray1(Plik_Repository.paths + "esmPTC.txt", values);

        }
      
        /// <summary>
        /// Returns byte 4 of any reply buffer, so the result always lies from 0 to 255.
        /// </summary>
        public int readParameter(byte[] tab)
        {
            int wynik = tab[4];
            return wynik;
        }
        /// <summary>
        /// Returns byte 5 of the buffer. In a frame filled by setParam, that is the low byte of the
        /// value.
        /// </summary>
        public int readParam5(byte[] tab)
        {
            int wynik = tab[5];
            return wynik;
        }
        /// <summary>
        /// Returns the ArrayParam reference itself, so changes the caller makes to it stay visible
        /// to later readAll calls until getparams replaces it.
        /// </summary>
        public string[] readAll()
        {
            
            return ArrayParam;
        }
        /// <summary>
        /// Formats an int array of register values for device uid into "number|value" strings. The
        /// position in tab of parameter n is the index that select_rejestr(uid, n) returns, and an
        /// entry is emitted only where existParam(uid, n) is true. Entries are added in a fixed
        /// order with no gaps, starting at index 1, and the result is stored in ArrayParam. Option
        /// 7 adds a further block of zero-valued entries.
        /// </summary>
        public void getparams(int[] tab, int uid, int option)
        {
            Array.Clear(tabb, 0, tabb.Length);
            // By default the four temperature-like values are the raw integers, so 235 shows as
            // "235.0".
            float MinTempSet = tab[select_rejestr(uid, 5)];
            float MaxTempSet = tab[select_rejestr(uid, 6)];
            float TempSetVal = tab[select_rejestr(uid, 1)];
            float Senoffsetparam = tab[select_rejestr(uid, 7)];
            // The flag is read from tab[2] directly, not through select_rejestr. When it equals 1,
            // parameters 1, 5, 6 and 7 are divided by ten, so 235 becomes 23.5. In this branch
            // TempSetVal comes from tab[0], not from select_rejestr(uid, 1).
            if (tab[2] == 1)
            {
                TempSetVal = tab[0] / 10f;
                MinTempSet = tab[select_rejestr(uid, 5)] / 10f;
                MaxTempSet = tab[select_rejestr(uid, 6)] / 10f;
                Senoffsetparam = tab[select_rejestr(uid, 7)] / 10f;
                // This uses integer division and writes back into the caller's array: 25 becomes
                // 2, and parameter 4 then shows as "2.0".
                tab[select_rejestr(uid, 4)] = tab[select_rejestr(uid, 4)] / 10;
            }
            
            // Index 0 stays null; getArrayParams counts from index 1 and stops at the first null,
            // so the entries must stay contiguous.
            int i=1;
            
            if (existParam(uid, 25))
            {
                // Parameters 25, 26 and 107–114 always carry the fixed value 1, while 27–34 carry
                // the fixed text labels below.
                tabb[i] = "25|1";
                i++;
            }
            
            if (existParam(uid, 26))
            {
                tabb[i] = "26|1";
                i++;
            } 
            if (existParam(uid, 27))
            {
                tabb[i] = "27|Czujnik_1";
                i++;
            } 
            if (existParam(uid, 28))
            {
                tabb[i] = "28|Czujnik_2";
                i++;
            } 
            if (existParam(uid, 29))
            {
                tabb[i] = "29|Czujnik_3";
                i++;
            } 
            if (existParam(uid, 30))
            {
                tabb[i] = "30|Czujnik_4";
                i++;
            } 
            if (existParam(uid, 31))
            {
                tabb[i] = "31|Czujnik_5";
                i++;
            } 
            if (existParam(uid, 32))
            {
                tabb[i] = "32|Czujnik_6";
                i++;
            } 
            if (existParam(uid, 33))
            {
                tabb[i] = "33|Czujnik_7";
                i++;
            } 
            if (existParam(uid, 34))
            {
                tabb[i] = "34|Czujnik_8";
                i++;
            }
            
            if (existParam(uid, 107))
            {
                tabb[i] = "107|1";
                i++;
            } 
            if (existParam(uid, 108))
            {
                tabb[i] = "108|1";
                i++;
            } 
            if (existParam(uid, 109))
            {
                tabb[i] = "109|1";
                i++;
            } 
            if (existParam(uid, 110))
            {
                tabb[i] = "110|1"; 
                i++;
            }
             if (existParam(uid, 111))
            {
                tabb[i] = "111|1"; 
                i++;
            }
             if (existParam(uid, 112))
            {
                tabb[i] = "112|1"; 
                i++;
            }
             if (existParam(uid, 113))
            {
                tabb[i] = "113|1"; 
                i++;
            }
             if (existParam(uid, 114))
            {
                tabb[i] = "114|1";
                i++;
            }
             if (existParam(uid, 84))
            {

                // Parameters 84 to 90 are copied as raw integers without scaling.
                tabb[i] = "84|" + Convert.ToString(tab[select_rejestr(uid, 84)]);
                i++;
            }
             if (existParam(uid, 85))
            {
                
                tabb[i] = "85|" + Convert.ToString(tab[select_rejestr(uid, 85)]);
                i++;
            }
             if (existParam(uid, 86))
            {

                tabb[i] = "86|" + Convert.ToString(tab[select_rejestr(uid, 86)]);
                i++;
            }
             if (existParam(uid, 87))
            {
                
                tabb[i] = "87|" + Convert.ToString(tab[select_rejestr(uid, 87)]);
                i++;
            }
             if (existParam(uid, 88))
            {

                tabb[i] = "88|" + Convert.ToString(tab[select_rejestr(uid, 88)]);
                i++;
            }
             if (existParam(uid, 89))
            {

                tabb[i] = "89|" + Convert.ToString(tab[select_rejestr(uid, 89)]);
                i++;
            }
             if (existParam(uid, 90))
            {
                
                tabb[i] = "90|" + Convert.ToString(tab[select_rejestr(uid, 90)]);
                i++;
            }
            
            if (existParam(uid, 1))
            {
                
                // The "#0.0" format uses the current culture's decimal separator, so 23.5 may
                // appear as "23.5" or "23,5".
                tabb[i] = "1|" + TempSetVal.ToString("#0.0"); 
                i++;
            }
            if (existParam(uid, 2))
            {
                tabb[i] = "2|" + Convert.ToString(tab[select_rejestr(uid, 2)]); 
                i++;
            }
             if (existParam(uid, 3))
            {
                
                tabb[i] = "3|" + Convert.ToString(tab[select_rejestr(uid, 3)]); 
                i++;
            }
             if (existParam(uid, 4))
            {
                
                // Formatting an int with "#0.0" always shows one zero decimal, for example "2.0"
                // or "25.0".
                tabb[i] = "4|" + tab[select_rejestr(uid, 4)].ToString("#0.0"); 
                i++;
            }
             if (existParam(uid, 5))
            {
                
                tabb[i] = "5|" + MinTempSet.ToString("#0.0"); 
                i++;
            }
             if (existParam(uid, 6))
            {
                
                tabb[i] = "6|" + MaxTempSet.ToString("#0.0");
                i++; 
            }
             if (existParam(uid, 7))
            {
                
                 tabb[i] = "7|" + Senoffsetparam.ToString("#0.0"); 
                i++;
            }
             if (existParam(uid, 8))
            {
               
                tabb[i] = "8|" + Convert.ToString(tab[select_rejestr(uid, 8)]); 
                i++;
            }
             if (existParam(uid, 9))
            {
                
                  tabb[i] = "9|" + Convert.ToString(tab[select_rejestr(uid, 9)]); 
                i++;
            }
             if (existParam(uid, 10))
            {
                
                tabb[i] = "10|" + Convert.ToString(tab[select_rejestr(uid, 10)]);
                i++; 
            }
             if (existParam(uid, 11))
            {
                
                tabb[i] = "11|" + Convert.ToString(tab[select_rejestr(uid, 11)]); 
                i++;
            }
             if (existParam(uid, 12))
            {
                
                tabb[i] = "12|" + Convert.ToString(tab[select_rejestr(uid, 12)]);
                i++; 
            }
             if (existParam(uid, 13))
            {
                
                 tabb[i] = "13|" + Convert.ToString(tab[select_rejestr(uid, 13)]); 
                i++;
            }
             if (existParam(uid, 14))
            {
                
                tabb[i] = "14|" + Convert.ToString(tab[select_rejestr(uid, 14)]);
                i++; 
            }
             if (existParam(uid, 15))
            {
                
                tabb[i] = "15|" + Convert.ToString(tab[select_rejestr(uid, 15)]); 
                i++;
            }
             if (existParam(uid, 16))
            {
               
                tabb[i] = "16|" + Convert.ToString(tab[select_rejestr(uid, 16)]); 
                i++;
            }
             if (existParam(uid, 17))
            {
                
                tabb[i] = "17|" + Convert.ToString(tab[select_rejestr(uid, 17)]);
                i++; 
            }  
             if (existParam(uid, 18))
            {
              
                tabb[i] = "18|" + Convert.ToString(tab[select_rejestr(uid, 18)]);
                i++; 
            } 
             if (existParam(uid, 19))
            {

                tabb[i] = "19|" + Convert.ToString(tab[select_rejestr(uid, 19)]);
                i++; 
            } 
             // Only option 7 adds parameters 35–82 and 91–99, each with value 0. With every
             // parameter present that makes 101 entries at indices 1 to 101, which fits in the 120
             // slots of tabb.
             if (option == 7)
            {
                if (existParam(uid, 35))
                {
                    
                    tabb[i] = "35|0";
                    i++;
                }
                if (existParam(uid, 36))
                {

                    tabb[i] = "36|0";
                    i++;
                }
                if (existParam(uid, 37))
                {
                    
                    tabb[i] = "37|0";
                    i++;
                }
                if (existParam(uid, 38))
                {

                    tabb[i] = "38|0";
                    i++;
                }
                if (existParam(uid, 39))
                {
                    
                    tabb[i] = "39|0";
                    i++;
                }
                if (existParam(uid, 40))
                {
                    
                    tabb[i] = "40|0";
                    i++;
                }
                if (existParam(uid, 41))
                {
                    
                    tabb[i] = "41|0";
                    i++;
                }
                if (existParam(uid, 42))
                {
                    
                    tabb[i] = "42|0";
                    i++;
                }
                if (existParam(uid, 43))
                {
                    
                    tabb[i] = "43|0";
                    i++;
                }
                if (existParam(uid, 44))
                {
                    
                    tabb[i] = "44|0"; 
                    i++;
                }
                if (existParam(uid, 45))
                {
                    
                    tabb[i] = "45|0";
                    i++;
                }
                if (existParam(uid, 46))
                {
                    
                    tabb[i] = "46|0";
                    i++;
                }
                if (existParam(uid, 47))
                {
                    
                    tabb[i] = "47|0";
                    i++;
                }
                if (existParam(uid, 48))
                {
                    
                    tabb[i] = "48|0";
                    i++;
                }
                if (existParam(uid, 49))
                {
                    
                    tabb[i] = "49|0";
                    i++;
                }
                if (existParam(uid, 50))
                {
                    
                    tabb[i] = "50|0";
                    i++;
                }
                if (existParam(uid, 51))
                {
                    
                    tabb[i] = "51|0";
                    i++;
                }
                if (existParam(uid, 52))
                {
                    
                    tabb[i] = "52|0";
                    i++;
                }
                if (existParam(uid, 53))
                {
                    
                    tabb[i] = "53|0";
                    i++;
                }
                if (existParam(uid, 54))
                {
                    
                    tabb[i] = "54|0";
                    i++;
                }
                if (existParam(uid, 55))
                {
                    
                    tabb[i] = "55|0";
                    i++;
                }
                if (existParam(uid, 56))
                {

                    tabb[i] = "56|0";
                    i++;
                }
                if (existParam(uid, 57))
                {

                    tabb[i] = "57|0";
                    i++;
                }
                if (existParam(uid, 58))
                {

                    tabb[i] = "58|0";
                    i++;
                }
                if (existParam(uid, 59))
                {

                    tabb[i] = "59|0";
                    i++;
                }
                if (existParam(uid, 60))
                {

                    tabb[i] = "60|0";
                    i++;
                }
                if (existParam(uid, 61))
                {

                    tabb[i] = "61|0";
                    i++;
                }
                if (existParam(uid, 62))
                {

                    tabb[i] = "62|0";
                    i++;
                }
                if (existParam(uid, 63))
                {

                    tabb[i] = "63|0";
                    i++;
                }
                if (existParam(uid, 64))
                {

                    tabb[i] = "64|0";
                    i++;
                }
                if (existParam(uid, 65))
                {

                    tabb[i] = "65|0";
                    i++;
                }
                if (existParam(uid, 66))
                {

                    tabb[i] = "66|0";
                    i++;
                }
                if (existParam(uid, 67))
                {

                    tabb[i] = "67|0";
                    i++;
                }
                if (existParam(uid, 68))
                {

                    tabb[i] = "68|0";
                    i++;
                }
                if (existParam(uid, 69))
                {

                    tabb[i] = "69|0";
                    i++;
                }
                if (existParam(uid, 70))
                {

                    tabb[i] = "70|0";
                    i++;
                }
                if (existParam(uid, 71))
                {

                    tabb[i] = "71|0";
                    i++;
                }
                if (existParam(uid, 72))
                {

                    tabb[i] = "72|0";
                    i++;
                }
                if (existParam(uid, 73))
                {

                    tabb[i] = "73|0";
                    i++;
                }
                if (existParam(uid, 74))
                {

                    tabb[i] = "74|0";
                    i++;
                }
                if (existParam(uid, 75))
                {

                    tabb[i] = "75|0";
                    i++;
                }
                if (existParam(uid, 76))
                {

                    tabb[i] = "76|0";
                    i++;
                }
                if (existParam(uid, 77))
                {

                    tabb[i] = "77|0";
                    i++;
                }
                if (existParam(uid, 78))
                {

                    tabb[i] = "78|0";
                    i++;
                }
                if (existParam(uid, 79))
                {

                    tabb[i] = "79|0";
                    i++;
                }
                if (existParam(uid, 80))
                {

                    tabb[i] = "80|0";
                    i++;
                }
                if (existParam(uid, 81))
                {

                    tabb[i] = "81|0";
                    i++;
                }
                if (existParam(uid, 82))
                {

                    tabb[i] = "82|0";
                    i++;
                }
                
                if (existParam(uid, 91))
                {
                    tabb[i] = "91|0";
                    i++;
                }
                if (existParam(uid, 92))
                {
                    tabb[i] = "92|0";
                    i++;
                }
                if (existParam(uid, 93))
                {
                    tabb[i] = "93|0";
                    i++;
                }
                if (existParam(uid, 94))
                {
                    tabb[i] = "94|0";
                    i++;
                }
                if (existParam(uid, 95))
                {
                    tabb[i] = "95|0";
                    i++;
                }
                if (existParam(uid, 96))
                {
                    tabb[i] = "96|0";
                    i++;
                }
                if (existParam(uid, 97))
                {
                    tabb[i] = "97|0";
                    i++;
                }
                if (existParam(uid, 98))
                {
                    tabb[i] = "98|0";
                    i++;
                }
                if (existParam(uid, 99))
                {
                    tabb[i] = "99|0";
                    i++;
                }

            }

             

            // ArrayParam gets a new array, so the next call to getparams does not change what
            // readAll returned earlier.
            ArrayParam = getArrayParams(tabb);
        }

  
        /// <summary>
        /// Copies the run of non-null entries that starts at index 1 into an array one slot longer
        /// than the run, with slot 0 left null. For example, Params[1..3] set and Params[4] null
        /// gives size 4. An empty run gives a one-element array holding null. Entries after the
        /// first null are dropped.
        /// </summary>
        public string[] getArrayParams(string[] Params)
        {
            int size = 1;
            for (int i = 1; i < Params.Length; i++)
            {
                if (Params[i] != null)
                    size++;
                if (Params[i] == null) break;
            }
         
            string[] ArrayParams = new string[size];
            for (int i = 1; i < size; i++)
            {
                ArrayParams[i] = Params[i];
            }

            return ArrayParams;
        }


        /// <summary>
        /// Stores value as a 16-bit big-endian number in bytes 4–5 of the frame, in place. For
        /// example, 300 becomes 0x01 0x2C, -10 becomes 0xFF 0xF6, and 70000 keeps only its low 16
        /// bits, 0x11 0x70. The CRC is not updated here; a send method recomputes it.
        /// </summary>
        public byte[] setParam(byte[] tab, int value)
        {
            byte upper = (byte)(value >> 8);
            byte lower = (byte)(value & 0xFF);

            tab[4] = upper;
            tab[5] = lower;
            return tab;
        }
        /// <summary>
        /// Each argument is cut to its low eight bits, so upper = -1 stores 0xFF.
        /// </summary>
        public byte[] setSignedParam(byte[] tab, int upper, int lower)
        {
            tab[4] = (byte)upper;
            tab[5] = (byte)lower; 
            return tab;
        }
        public void setSeperator()
        {

            // Byte 4 of readingbytet becomes the flag that CheckDecimal uses to choose between a
            // whole number and tenths.
            SepEnabParam = readingbytet[4];
        }

        /// <summary>
        /// Reads byte 4 of the shared buffer, like readParameter(readingbytet).
        /// </summary>
        public int readDataProd()
        {
            int wynik = readingbytet[4];
            return wynik;
        }
        /// <summary>
        /// Reads byte 5 of the shared buffer.
        /// </summary>
        public int readIdFromProd()
        {
            int wynik = readingbytet[5];
            return wynik;
        }
        /// <summary>
        /// The cast keeps only the low eight bits, so id 257 addresses slave 1. The frame is
        /// changed in place, so the new id also applies to later sends of the same field.
        /// </summary>
        public byte[] setSlaveId(byte[] tab, int id)
        {
            tab[0] = (byte)id;
            return tab;
        } 
       
        #region  to czyta tablicę bajtów pochodzących z urządzenia i wstawia jako wartości np. ostatni_komunikat

        /// <summary>
        /// BitConverter.ToString writes each byte as two hex digits followed by a dash, so byte k
        /// starts at character 3k. hex[10] is therefore the low digit of byte 3, and hex[12..13]
        /// are both digits of byte 4. The result is (byte3 &amp; 0x0F) * 256 + byte4: bytes 0x01
        /// and 0x2C give 300, and 0x12 and 0x2C give 556. The result is never negative and at most
        /// 4095. A buffer shorter than five bytes throws IndexOutOfRangeException.
        /// </summary>
        public int ReadValue(byte[] tab)
        {
           
            string hex = System.BitConverter.ToString(tab);
                string byte_4 = System.Convert.ToString(hex[10]);
                string byte_5 = System.Convert.ToString(hex[12]);
                string byte_6 = System.Convert.ToString(hex[13]);
                string byte_56 = byte_5 + byte_6;
                typZnaku = System.Convert.ToInt32(byte_4, 16);
                int inna = System.Convert.ToInt32(byte_56, 16);
                int code = typZnaku * 256 + inna;
                TempValue = code;
            return TempValue;
        
        }
        /// <summary>
        /// Joins two bytes big-endian and treats the result as signed 16-bit: 0x01 and 0x2C give
        /// 300, while 0xFF and 0xF6 give 65526 - 65536 = -10.
        /// </summary>
        public int HexToBit( byte[] tab, int position1, int position2)
        {
            int result = tab[position1] * 256 + tab[position2];
            if(result>=32768)
            {
                return result   -65536;
            }
            else return result;
        }
        
        /// <summary>
        /// Same decoding as ReadValue, but applied to readingbytet, with the hex text kept in
        /// reading. It follows CommandToProduct with tabTempValue.
        /// </summary>
        public int ReadTemp()
        {
            reading = System.BitConverter.ToString(readingbytet); 
            string byte_4 = System.Convert.ToString(reading[10]);
            string byte_5 = System.Convert.ToString(reading[12]);
            string byte_6 = System.Convert.ToString(reading[13]);
            string byte_56 = byte_5 + byte_6;
            typZnaku = System.Convert.ToInt32(byte_4, 16);
            int inna = System.Convert.ToInt32(byte_56, 16);
            int code = typZnaku * 256 + inna;
            TempValue =code;

            return TempValue;
        }
        /// <summary>
        /// Only shows a message: with SepEnabParam 0 a raw 235 shows as 235, with 1 it shows as
        /// 23.5, and any other value shows nothing.
        /// </summary>
        public void CheckDecimal()
        {
            if(SepEnabParam==0)
            {
                MessageBox.Show("Temp: "+Convert.ToString(TempValue));
            }
            else if(SepEnabParam==1)
            {
                TempValueDec = Convert.ToSingle(TempValue);
                TempValueDec = TempValueDec / 10;
                MessageBox.Show("Temp: " + Convert.ToString(TempValueDec));
            }
           
        }
        public void checkOutputStatus()
        {
            // Shows byte 4 of the last reply in readingbytet as a decimal number.
            System.Windows.MessageBox.Show("Output Status: " + readingbytet[4].ToString());
        }
        
        /// <summary>
        /// Ignores tab and returns byte 4 of readingbytet.
        /// </summary>
        public int readData(byte[] tab)
        {
            int wynik = readingbytet[4];
            return wynik;
            
        }
        /// <summary>
        /// Computes the Modbus RTU CRC-16 over every byte except the last two, starting from
        /// 0xFFFF. The result goes into crcHigh and crcLow rather than into tab. For example, 01 03
        /// 00 00 00 01 gives crcLow 0x84 and crcHigh 0x0A.
        /// </summary>
        public void SumaKontrolna(byte[] tab)
        {
            int ilosc = tab.Length;
            ushort crc = 0xFFFF;
            char bitlsb;
            int i, j;
            for (i = 0; i < (tab.Length - 2); i++)
            {
                crc ^= tab[i];
                // The bit loop runs tab.Length times, which is the usual eight shifts per byte for
                // the eight-byte frames in this class.
                for (j = 0; j < ilosc; j++)
                {
                    bitlsb = (char)(crc & 1);
                    crc = (ushort)((crc >> 1) & (0x7fff));
                    // 40961 is 0xA001, the reflected polynomial XORed in whenever a 1 bit is
                    // shifted out.
                    if (bitlsb == 1)
                        crc ^= (40961);
                }
            }
            // Callers store crcLow in byte 6 and crcHigh in byte 7, the low-byte-first order the
            // frames end with.
            crcHigh = (byte)((crc >> 8) & 0x00FF);
            crcLow = (byte)(crc & 0x00FF); 
        }

        
        #endregion
    }
}
