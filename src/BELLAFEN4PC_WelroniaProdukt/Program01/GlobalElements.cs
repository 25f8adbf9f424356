using System.Collections.Generic;
using System.IO.Ports;

namespace Program01
{
    class GlobalElements
    {
        public static SerialPort[] SerialPortArray = new SerialPort[1];
        public static bool OpenPort;
        public static string URL;
        public static string version;
        public static List<Alarm> Kolejka_Alarmow = new List<Alarm>();
        public static List<Raport> Kolejka_Raportow = new List<Raport>();
        public static int[] IdsArray = new int[255];
        public static int IloscUruchomien;
        public static int MarginLostMessage;

        public void change_Port(string port)
        {
            SerialPortArray[0].PortName = port;
        }

        public bool existParam(int uid, int code)
        {
            throw new System.NotImplementedException();
        }

        public int select_rejestr(int uid, int code)
        {
            throw new System.NotImplementedException();
        }
    }
}
