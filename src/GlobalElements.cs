/*
 * Static state shared by every subclass: a one-slot serial port array, alarm and report queues, a
 * 255 × 120 table of which parameter codes each unit has, and a mapping from parameter codes to
 * register indices.
 */
using System.Collections.Generic;
using System.IO.Ports;

namespace Program01
{
    class GlobalElements
    {
        public static SerialPort[] SerialPortArray = new SerialPort[1];
        public static bool OpenPort;
        public static string URL;
        public static string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public static List<Alarm> Kolejka_Alarmow = new List<Alarm>();
        public static List<Raport> Kolejka_Raportow = new List<Raport>();
        public static int[] IdsArray = new int[255];
        public static int IloscUruchomien;
        public static int MarginLostMessage;

        public void change_Port(string port)
        {
            // Slot 0 starts out null, so a port must be stored there before this is called.
            SerialPortArray[0].PortName = port;
        }

        public static bool[,] KodyProduktow = new bool[255, 120];

        public bool existParam(int uid, int code)
        {
            // Both indices are used as they come, so uid must be 0–254 and code 0–119 or the array
            // access throws.
            return KodyProduktow[uid, code];
        }

        public int select_rejestr(int uid, int code)
        {
            // kody 1-19: rejestry 0x00-0x12, kody 84-90: nastawy czujnikow 2-8 zaraz za nimi
            if (code >= 1 && code <= 19) return code - 1;
            // Example: code 84 gives 19 and code 100 gives 5; any code outside the four ranges
            // gives -1.
            if (code >= 84 && code <= 90) return code - 65;
            // kody 20-24: rejestry wejsciowe 0-4, kody 25-26 i 100-106: temperatury czujnikow 2-8 zaraz za nimi
            if (code >= 20 && code <= 26) return code - 20;
            if (code >= 100 && code <= 106) return code - 95;
            return -1;
        }
    }
}
