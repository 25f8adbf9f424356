/*
 * Reports connection outcomes to the user and to text files, and keeps the program's run counter.
 * LogFromProdukt routes a type and option pair to a message box. The file methods write one status
 * line to a file named by the run number. countTimesOpten must run first so that IloscUruchomien
 * holds this run's number.
 */
using Program01.Plik;
using System;
using System.Windows;
using Program01.Baza;
using Program01.Conf;

namespace Program01.Log
{
 class Repository :GlobalElements
 {
     public string pathLogsCOM = Plik.Repository.pathFromexe + "\\Logi\\ConnectCom\\";

     public string pathLogsProd = Plik.Repository.pathFromexe + "\\Logi\\ConnectProdukt\\";

     public string pathCOM = Plik.Repository.pathFromexe + "\\Logi\\Log.txt";
     private Model Log = new Model();
     private Plik.Repository Plik_Repository = new Plik.Repository();
     private Baza.Repository Baza_Repository = new Baza.Repository();

     /// <summary>
     /// Type 1 shows an error, type 2 a success and type 3 calls the empty Message. Any other type
     /// does nothing.
     /// </summary>
     public void LogFromProdukt(int type,int option)
     {
         switch (type)
         {
             case 1:
                 Errors(option);
                 break;
             case 2:
                 Succes(option);
                 break;
             case 3:
                 Message();
                 break;
         }
     }

     public void Errors(int option)
     {
         // Options 1, 2 and 3 mean the COM connection, the product connection and the product
         // configuration download. Any other option shows nothing.
         switch (option)
         {
             case 1:
                 MessageBox.Show("Połaczenie z COM nie powiodło się", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                 break;
             case 2:
                 MessageBox.Show("Połaczenie z Produktem nie powiodło się", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                     break;
             case 3:
                 MessageBox.Show("Pobieranie konfiguracji produktu nie powiodło się", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                     break;
         }
     }

     public void Succes(int option)
     {
         switch (option)
         {
             case 1:
                 MessageBox.Show("Połaczono z COM", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                 break;
             case 2:
                 MessageBox.Show("Połaczono z produktem", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                 break;
             case 3:
                 MessageBox.Show("Pobrano konfigurację produktu", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                     break;
         }
     }

     public void Message()
     {
     
     }

     /// <summary>
     /// The file name is the run count, so run 5 writes Logi\ConnectCom\5.txt. createFile
     /// overwrites, so only the last status of a run remains.
     /// </summary>
     public void connectComLogToFile(String data, String opis)
     {
         String d=data + " Status: " + opis;
             Plik_Repository.createFile(pathLogsCOM, d,Convert.ToString(IloscUruchomien));
     }

     public void connectProdLogToFile(String data, String opis)
     {
             String d = data + " Status: " + opis;
             Plik_Repository.createFile(pathLogsProd, d, Convert.ToString(IloscUruchomien));
     }

     /// <summary>
     /// Reads the stored count from the first parsed entry of Log.txt, adds one and writes it back,
     /// so 4 becomes 5. A missing file or a non-numeric entry throws out of this method.
     /// </summary>
     public void countTimesOpten()
     {
         String odczyt = Plik_Repository.readFile(Plik_Repository.pathEmkoLog + "\\Log.txt");
         string[] codes = Baza_Repository.parsuj(odczyt);
         int time = System.Convert.ToInt32(codes[0]);
         time++;
         Plik_Repository.saveFile(Plik_Repository.pathEmkoLog + "\\Log.txt", System.Convert.ToString(time));
         IloscUruchomien = time;
     }
 }
}
