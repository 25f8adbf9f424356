/*
 * Checks that Baza.Repository.parsuj splits the setup file into the nine fields the program reads,
 * and that Conf.Repository.create turns the first five into port settings. One test uses the
 * shipped file; the other uses a file written the way the settings window saves it.
 */
using System;
using System.IO;
using System.IO.Ports;
using Xunit;

namespace Telvovel.Tests
{
    public class UstawieniaTests
    {
        [Fact]
        public void ShippedSetupGivesNineFieldsAsConfStartReadsThem()
        {
            var plik = new Program01.Plik.Repository();
            var baza = new Program01.Baza.Repository();

            // the shipped file, copied beside the tests (the program reads it beside its exe)
            string[] tabv = baza.parsuj(plik.readFile(Path.Combine(Path.GetDirectoryName(typeof(UstawieniaTests).Assembly.Location), "Config", "setup.txt")));

            // Fields 0 to 4 are port, baud, parity, data bits and stop bits, passed to create with
            // the two numeric ones converted. Fields 5 and 6 are phone and email, both empty in
            // the shipped file, followed by two more text fields.
            Assert.Equal(9, tabv.Length);
            var model = new Program01.Conf.Repository().create(tabv[0], Convert.ToInt32(tabv[1]), tabv[2], Convert.ToInt32(tabv[3]), tabv[4]);
            // The shipped file holds the literal text null as the port name.
            Assert.Equal("null", model.Port);
            Assert.Equal(9600, model.Baudrate);
            Assert.Equal(Parity.None, model.Parity);
            Assert.Equal(8, model.Databits);
            Assert.Equal(StopBits.One, model.Stopbits);
            Assert.Equal("", tabv[5]);
            Assert.Equal("", tabv[6]);
            Assert.Equal("PL", tabv[7]);
            Assert.Equal("False", tabv[8]);
        }

        [Fact]
        public void SavedSetupKeepsPhoneAndEmailOnLinesFiveAndSix()
        {
            // setup.txt as the settings window writes it on Windows: one WriteLine per field
            string path = Path.GetTempFileName();
            try
            {
                // Every field ends in CRLF, the last one included, so parsuj has to drop the line
                // endings and the trailing empty line to return exactly nine fields.
                File.WriteAllText(path, "COM3\r\n19200\r\nEven\r\n8\r\nTwo\r\n600100200\r\nserwis@example.com\r\nDE\r\nTrue\r\n");

                string[] tabv = new Program01.Baza.Repository().parsuj(new Program01.Plik.Repository().readFile(path));

                Assert.Equal(new[] { "COM3", "19200", "Even", "8", "Two", "600100200", "serwis@example.com", "DE", "True" }, tabv);
            }
            finally
            {
                // The temp file is removed even when an assertion fails.
                File.Delete(path);
            }
        }
    }
}
