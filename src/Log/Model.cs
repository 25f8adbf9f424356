/*
 * A log entry holding a time string and a description. Its serial data handler stamps DataTime
 * with the current short time.
 */
using Program01.Plik;
using System;
using System.Windows;
using System.IO.Ports;

namespace Program01.Log
{
    class Model
    {
      public String DataTime;
      public String Opis;
        private void sport_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            DateTime myTime = DateTime.Now;
            String str = myTime.ToShortTimeString();
            DataTime = str;
        }
    }
}
