/*
 * Writes a product file of kod|wartosc lines with Windows line endings and reads it back through
 * readFile, parsuj and parsujDane, checking the line count and the split pairs.
 */
using System;
using System.IO;
using Xunit;

namespace Telvovel.Tests
{
    public class ProduktPlikTests
    {
        // Produkty/<id>.csv zapisany przez zatwierdz (linie kod|wartosc, koniec linii Windows) czytany tak jak getConf
        [Fact]
        public void ProductFileReadsAsGetConfReadsIt()
        {
            string katalog = Path.Combine(Path.GetTempPath(), "telvovel-produkty-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            try
            {
                string sciezka = Path.Combine(katalog, "7.csv");
                // The file has eight pairs, each ended by \r\n. The count of 8 checks that the
                // final line ending adds no ninth, empty line.
                File.WriteAllText(sciezka, "83|Chlodnia 1\r\n25|1\r\n26|1\r\n1|4\r\n18|7\r\n35|1\r\n37|8\r\n91|1\r\n");

                var plik = new Program01.Plik.Repository();
                var baza = new Program01.Baza.Repository();
                string[] linie = baza.parsuj(plik.readFile(sciezka));

                Assert.Equal(8, linie.Length);
                // The name keeps its inner space, so parsujDane splits at '|' and not at spaces.
                Assert.Equal(new[] { "83", "Chlodnia 1" }, baza.parsujDane(linie[0]));
                Assert.Equal(1, Convert.ToInt32(baza.parsujDane(linie[1])[1]));
                Assert.Equal(new[] { "18", "7" }, baza.parsujDane(linie[4]));
                Assert.Equal(new[] { "91", "1" }, baza.parsujDane(linie[7]));
            }
            finally
            {
                Directory.Delete(katalog, true);
            }
        }
    }
}
