/*
 * Resolves program folders from the executable's location and performs the file reads and writes
 * used by the Log and Conf code. Static path fields are found by walking up parent folders, and
 * instance path fields join those with fixed subfolders. The read, save and listing methods turn
 * files into strings, or into string arrays parsed by Baza.Repository.parsuj. Write failures of
 * type IOException are shown in a message box and not rethrown, while read and delete failures
 * reach the caller.
 */
using Program01.Baza;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Reflection;
using Program01.Log;
using System.IO;
using Program01.Conf;
using System.IO.Ports;

namespace Program01.Plik
{
    class Repository : GlobalElements
    {
        private string executable = Assembly.GetExecutingAssembly().Location;
        /// <summary>
        /// Points to the Produkty folder two levels above the entry executable's folder.
        /// </summary>
        public string path_Produkt = Path.Combine(pathFromProgram01, @"Produkty\");
        /// <summary>
        /// Uses the executing-assembly chain and points three levels above that assembly's folder.
        /// </summary>
        public string path_Config = Path.Combine(pathToProgram1, @"Config\");
        /// <summary>
        /// The Produkty folder beside the executable; checkID lists and reads product files here.
        /// </summary>
        public string paths = pathFromexe + "\\Produkty\\";
        public string pathSort = pathFromexe + "\\Sort\\sort" + ".txt";
        public string pathTyp = pathFromexe + "\\Produkty\\Typ\\";
        private Baza.Repository Baza_Repository = new Baza.Repository();
        public string pathProdukt = pathFromexe;
        public string PathExe = pathFromexe;
        public string pathAlarm = Path.Combine(pathFromProgram01, "Alarmy.txt");
        public string pathEmkoLog = Path.Combine(pathFromEmko, "Logi\\");
        /// <summary>
        /// getNameFile replaces this array with one sized to the folder's file count plus one.
        /// </summary>
        public string[] NamesFilesArray = new string[50];
        public int[] IdFormFile = new int[50];
        /// <summary>
        /// Static initializers run in text order, so each parent-folder field below can use the one
        /// above it. The instance fields above are set later, at construction, after all statics
        /// exist.
        /// </summary>
        public static String pathFromexe = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        public static string pathFromBin = Path.GetDirectoryName(pathFromexe);
        public static string pathFromProgram01 = Path.GetDirectoryName(pathFromBin);
        public static string pathFromProgram1 = Path.GetDirectoryName(pathFromProgram01);
        /// <summary>
        /// Same value as pathFromexe, so pathEmkoLog is the Logi folder beside the executable.
        /// </summary>
        public static string pathFromEmko = pathFromexe;

        /// <summary>
        /// This chain starts from the assembly containing this code rather than the entry assembly.
        /// The two chains match when both are the same executable.
        /// </summary>
        public static string pathsetup = System.Reflection.Assembly.GetExecutingAssembly().Location;
        public static string pathToexe = System.IO.Path.GetDirectoryName(pathsetup);
        public static string pathToBin = Path.GetDirectoryName(pathToexe);
        public static string pathToProgram01 = Path.GetDirectoryName(pathToBin);
        public static string pathToProgram1 = Path.GetDirectoryName(pathToProgram01);
        public static string pathToEmko = Path.GetDirectoryName(pathToProgram1);

        /// <summary>
        /// Rewrites pathFromexe with forward slashes by splitting on backslashes and rejoining, so
        /// C:\app\bin becomes C:/app/bin. Conf.Controler appends /Config/setup.txt to the result.
        /// </summary>
        public string getpathRelese()
        {

            string pathD = pathFromexe;
            Regex rx = new Regex(@"\\");
            String[] charsv = rx.Split(pathD.Trim());
            string[] tabv = new string[charsv.Length];
            for (int k = 0; k < charsv.Length; k++)
            {
                tabv[k] = charsv[k];
            }
            string result = string.Join("/", tabv);

            return result;
        }

        /// <summary>
        /// Produces the same result as getpathRelese.
        /// </summary>
        public string Spliter()
        {
            string pathD = pathFromexe;
            Regex rx = new Regex(@"\\");
            String[] charsv = rx.Split(pathD.Trim());
            string[] tabv = new string[charsv.Length];
            for (int k = 0; k < charsv.Length; k++)
            {
                tabv[k] = charsv[k];
            }
            string result = string.Join("/", tabv);

            return result;
        }

        /// <summary>
        /// Reads the whole file as text. FileMode.Open throws if the file does not exist, and that
        /// exception reaches the caller.
        /// </summary>
        public string readFile(string path)
        {
            string dane;
            FileStream plik = new FileStream(path, FileMode.Open);
            StreamReader odczyt = new StreamReader(plik);
            dane = odczyt.ReadToEnd();
            plik.Close();
            return dane;
        }

        /// <summary>
        /// Replaces the file's contents with data plus a line break, creating the file if needed.
        /// </summary>
        public void saveFile(String path, String data)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(path))
                {
                    writer.WriteLine(data);
                }
            }
            catch (IOException e)
            {
                System.Windows.MessageBox.Show("Wystąpił wyjątek: " + e.Message, "Błąd", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Overwrites rather than appends, so the file ends up holding exactly the given lines, one
        /// element per line.
        /// </summary>
        public void saveFileAppend(String path, String[] data)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(path))
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        writer.WriteLine(data[i]);
                    }
                }
            }
            catch (IOException e)
            {
                System.Windows.MessageBox.Show("Wystąpił wyjątek: " + e.Message, "Błąd", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Opens the file with append set, so data is added as a new line after the existing
        /// content. A missing file is created.
        /// </summary>
        public void saveFileCreate(String path, String data)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(path, true))
                {
                        writer.WriteLine(data);
                }
            }
            catch (IOException e)
            {
                System.Windows.MessageBox.Show("Wystąpił wyjątek: " + e.Message, "Błąd", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// FileInfo.Delete does nothing if the file is missing. Other failures, such as access
        /// denied, reach the caller.
        /// </summary>
        public void usunPlik(String path)
        {
            FileInfo Fi = new FileInfo(path);
            Fi.Delete();
        }

        /// <summary>
        /// Names the file from element 18, so data needs at least 19 entries. checkID reads that
        /// same index back as the ID.
        /// </summary>
        public void saveFileArray1(String path, String[] data)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(path + data[18] + ".txt"))
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        writer.WriteLine(data[i]);
                    }
                    writer.Close();
                }
            }
            catch (IOException e)
            {
                System.Windows.MessageBox.Show("Wystąpił wyjątek: " + e.Message, "Błąd", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Writes one line per element to path followed by id and .csv, so id 7 gives path7.csv.
        /// </summary>
        public void saveFileArray(String path, String[] data, int id)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(path + id + ".csv"))
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        writer.WriteLine(data[i]);
                    }
                    writer.Close();
                }
            }
            catch (IOException e)
            {
                System.Windows.MessageBox.Show("Wystąpił wyjątek: " + e.Message, "Błąd", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Writes the lines to pathSort, which is Sort\sort.txt beside the executable.
        /// </summary>
        public void saveSortArray(String path, String[] data)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(pathSort))
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        writer.WriteLine(data[i]);
                    }
                    writer.Close();
                }
            }
            catch (IOException e)
            {
                System.Windows.MessageBox.Show("Wystąpił wyjątek: " + e.Message, "Błąd", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public void saveConfArray(String path, String[] data)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(path))
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        writer.WriteLine(data[i]);
                    }
                    writer.Close();
                }
            }
            catch (IOException e)
            {
                System.Windows.MessageBox.Show("Wystąpił wyjątek: " + e.Message, "Błąd", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Writes a single line to path plus name plus .txt, overwriting any existing file. The Log
        /// code passes the run count as name.
        /// </summary>
        public void createFile(string path, string data, string name)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(path+name+".txt"))
                {
                    writer.WriteLine(data);
                }
            }
            catch (IOException e)
            {
                System.Windows.MessageBox.Show("Wystąpił wyjątek: " + e.Message, "Błąd", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The extra final slot stays null and marks the end of the names, which checkID relies on
        /// to stop its loop. For example, three files give a four-slot array.
        /// </summary>
        public String[] getNameFile(string path_Produkt)
        {
            int k = 0;
            string fileName;

            DirectoryInfo HDD = new DirectoryInfo(path_Produkt);
            NamesFilesArray = new String[HDD.GetFiles().Length + 1];

            foreach (FileInfo files in HDD.GetFiles())
            {
               
                fileName = files.Name;
                NamesFilesArray[k] = fileName;
                k++;
            }
            
            return NamesFilesArray;
        }

        /// <summary>
        /// Reads every product file, parses it and takes element 18 as its ID, storing each ID in
        /// IdFormFile by position. Returns the last file's ID, or 0 when the folder is empty.
        /// </summary>
        public int checkID()
        {
            int ID = 0;
            string[] NamesFilesArray = getNameFile(paths);
            IdFormFile = new int[NamesFilesArray.Length];
            
            // The null terminator from getNameFile ends the loop when k equals the file count,
            // before the bound is reached.
            for (int k = 0; k <= NamesFilesArray.Length; k++)
            {
                if(NamesFilesArray[k] == null)
                {
                    break;
                }
                string content = readFile(paths + NamesFilesArray[k]);
                string[] tabv = Baza_Repository.parsuj(content);

                ID = Convert.ToInt32(tabv[18]);
                IdFormFile[k] = ID; 
            }
            return ID;
        }

        /// <summary>
        /// Adds dane as one more entry after the parsed contents and rewrites the whole file, so
        /// three entries become four lines with dane last.
        /// </summary>
        public void nadpiszPlik(string path, string dane)
        {
            string odczyt = readFile(path);
            string[] Nastawy = Baza_Repository.parsuj(odczyt);
            int size = Nastawy.Length + 1;
            string[] data = new string[size];

            for (int i = 0; i < Nastawy.Length; i++)
            {
                data[i] = Nastawy[i];
            }
            data[size - 1] = dane;

            saveFileAppend(path, data);
        }
    }
}
