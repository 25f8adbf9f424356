/*
 * Two tests of Program01.Plik.Repository. The first writes 51 product files into a new temp folder
 * and checks that checkID collects the id of every one. The second checks that pathToexe is the
 * program's folder and that both log paths lie under pathFromexe.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Telvovel.Tests
{
    public class PlikiTests
    {
        // checkID czyta id (linia 18, jedna wartosc w linii, jak zapisuje saveFileArray1) z kazdego pliku, takze gdy jest ich wiecej niz 50
        [Fact]
        public void CheckIdReadsEveryProductFileBeyondFifty()
        {
            string katalog = Path.Combine(Path.GetTempPath(), "telvovel-produkty-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            try
            {
                for (int id = 1; id <= 51; id++)
                {
                    // Each file has nineteen lines of "0", and the nineteenth line (index 18)
                    // carries the id, one value per line with Windows line endings.
                    string[] linie = Enumerable.Repeat("0", 19).ToArray();
                    linie[18] = id.ToString();
                    File.WriteAllText(Path.Combine(katalog, id + ".txt"), string.Join("\r\n", linie) + "\r\n");
                }

                var plik = new Program01.Plik.Repository();
                plik.paths = katalog + Path.DirectorySeparatorChar;
                plik.checkID();

                // Zero entries are dropped and the ids sorted, so the check holds whatever the
                // size of IdFormFile and whatever order the files are read in.
                Assert.Equal(Enumerable.Range(1, 51), plik.IdFormFile.Where(id => id != 0).OrderBy(id => id));
            }
            finally
            {
                Directory.Delete(katalog, true);
            }
        }

        // sciezki liczone od pathsetup i sciezki logow leza w katalogu programu
        [Fact]
        public void SetupAndLogPathsLieInTheProgramFolder()
        {
            string katalogProgramu = Path.GetDirectoryName(typeof(Program01.Plik.Repository).Assembly.Location);
            // The program folder is taken from the assembly that holds Repository.
            Assert.Equal(katalogProgramu, Program01.Plik.Repository.pathToexe);

            var log = new Program01.Log.Repository();
            Assert.StartsWith(Program01.Plik.Repository.pathFromexe, log.pathLogsCOM);
            Assert.StartsWith(Program01.Plik.Repository.pathFromexe, log.pathLogsProd);
        }
    }
}
