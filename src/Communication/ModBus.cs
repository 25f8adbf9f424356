/*
 * Reads Modbus RTU registers over the first port in GlobalElements.SerialPortArray. Each call
 * builds an 8-byte request frame: slave, function code, start register and count as big-endian
 * pairs, then two check bytes. WyslijFn4all fills the check bytes from the repository's
 * crcLow/crcHigh after SumaKontrolna, writes the frame, and reads the fixed-length reply. It then
 * unpacks each two-byte value as a signed short into the caller's array.
 */
using System;
using System.Threading;

namespace Program01.Communication
{
    class ModBus
    {
        private Repository Communication_Repository = new Repository();

        // odczyt jednego rejestru: funkcja 4 (wejsciowy) albo 3
        public byte[] sendSingleParam(int slave, ushort rejestr, bool wejsciowy)
        {
            // Function 4 is chosen when wejsciowy is true, otherwise 3. The count field is fixed
            // at one register. Register 0x0102 becomes bytes 0x01, 0x02.
            byte[] ramka = new byte[] { (byte)slave, (byte)(wejsciowy ? 0x04 : 0x03), (byte)(rejestr >> 8), (byte)(rejestr & 0xFF), 0x00, 0x01, 0x00, 0x00 };
            return Communication_Repository.SendToProdukt(GlobalElements.SerialPortArray[0], ramka);
        }

        // odczyt kilku rejestrow wejsciowych funkcja 4, wartosci ze znakiem do tablicy wartosci
        public byte[] WyslijFn4all(int slave, int start, int ilosc, ref short[] wartosci)
        {
            byte[] ramka = new byte[] { (byte)slave, 0x04, (byte)(start >> 8), (byte)(start & 0xFF), (byte)(ilosc >> 8), (byte)(ilosc & 0xFF), 0x00, 0x00 };
            Communication_Repository.SumaKontrolna(ramka);
            ramka[6] = Communication_Repository.crcLow;
            ramka[7] = Communication_Repository.crcHigh;
            // A reply carries slave, function and byte count, then 2 bytes per register and 2
            // check bytes. For ilosc = 4 that is 13 bytes.
            byte[] odpowiedz = new byte[5 + 2 * ilosc];
            try
            {
                if (GlobalElements.OpenPort)
                {
                    GlobalElements.SerialPortArray[0].Write(ramka, 0, ramka.Length);
                    Thread.Sleep(100);
                    int odczytane = 0;
                    // Read can return fewer bytes than asked, so the loop keeps going until the
                    // whole reply is in.
                    while (odczytane < odpowiedz.Length)
                        odczytane += GlobalElements.SerialPortArray[0].Read(odpowiedz, odczytane, odpowiedz.Length - odczytane);
                    for (int i = 0; i < ilosc; i++)
                    {
                        // Register i sits at bytes 3+2i and 4+2i. wartosci must hold at least
                        // ilosc entries, and it is written only after a full reply has been read.
                        wartosci[i] = (short)Communication_Repository.HexToBit(odpowiedz, 3 + 2 * i, 4 + 2 * i);
                    }
                }
            }
            catch (TimeoutException)
            {
                // brak (pelnej) odpowiedzi: zadnych wartosci, odpowiedz jak od urzadzenia offline
                Array.Clear(odpowiedz, 0, odpowiedz.Length);
            }
            return odpowiedz;
        }
    }
}
