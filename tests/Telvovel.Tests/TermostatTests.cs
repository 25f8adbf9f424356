/*
 * Drives the program's Modbus code against a Python thermostat script that runs on a
 * pseudo-terminal. TermostatFixture starts the script, opens the serial port the script announces
 * and puts it in GlobalElements.SerialPortArray[0]. The tests pass that slot to Repository calls,
 * while the ModBus calls take no port at all. One fixture instance serves the whole class, so a
 * register written by one test stays changed for the tests that run after it. The tests read and
 * write registers through the Repository request tables, read input registers with function 4, and
 * check what happens when a reply is missing or slow.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using Program01;
using Xunit;

namespace Telvovel.Tests
{
    // The thermostat stand-in (stubs/device/thermostat.py, slaves 1 and 5) on a pseudo-terminal, opened
    // as Communication.Controler.connect opens the port of setup.txt (9600, None, 8, One, ReadTimeout 100).
    public class TermostatFixture : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can stop the script once the port is closed.
        /// </summary>
        public Process Termostat;
        public SerialPort Port;

        public TermostatFixture()
        {
            Port = Otworz("1 5", 9600, out Termostat);
            // Filling the shared slot and setting OpenPort lets program code that takes no port
            // argument use this port. Dispose undoes both before it closes the port.
            GlobalElements.SerialPortArray[0] = Port;
            GlobalElements.OpenPort = true;
        }

        /// <summary>
        /// Starts the script with the given arguments and blocks on its first output line, which
        /// must be the pseudo-terminal path, because the port can only be opened once that device
        /// exists. The slow-line test calls this directly with its own arguments and baud rate.
        /// </summary>
        public static SerialPort Otworz(string argumenty, int baud, out Process termostat)
        {
            // The script is looked up beside the test assembly, so it has to be copied into the
            // build output.
            string skrypt = Path.Combine(Path.GetDirectoryName(typeof(TermostatFixture).Assembly.Location), "thermostat.py");
            termostat = Process.Start(new ProcessStartInfo("python3", "\"" + skrypt + "\" " + argumenty)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            string pty = termostat.StandardOutput.ReadLine();
            SerialPort port = new SerialPort(pty, baud, Parity.None, 8, StopBits.One);
            // A read that gets nothing within 100 ms times out, and the slow-line test depends on
            // that.
            port.ReadTimeout = 100;
            port.Open();
            return port;
        }

        /// <summary>
        /// Closes the port before killing the script, then waits for the exit so the process has
        /// ended before its handle is disposed.
        /// </summary>
        public static void Zamknij(SerialPort port, Process termostat)
        {
            port.Close();
            termostat.Kill();
            termostat.WaitForExit();
            termostat.Dispose();
        }

        public void Dispose()
        {
            GlobalElements.OpenPort = false;
            GlobalElements.SerialPortArray[0] = null;
            Zamknij(Port, Termostat);
        }
    }

    public class TermostatTests : IClassFixture<TermostatFixture>
    {
        private readonly Program01.Communication.Repository repo = new Program01.Communication.Repository();

        /// <summary>
        /// The unused fixture parameter makes xUnit create the shared fixture, and with it the open
        /// port, before the first test runs.
        /// </summary>
        public TermostatTests(TermostatFixture fixture)
        {
        }

        /// <summary>
        /// Sends a read table after setSlaveId has put the slave id into it, then decodes the value
        /// from the reply with HexToBit over bytes 3 and 4. The -55 read back in the setpoint test
        /// shows that the result comes back signed.
        /// </summary>
        private int czytaj(byte[] tabela, int slave)
        {
            byte[] odpowiedz = repo.SendToProdukt(GlobalElements.SerialPortArray[0], repo.setSlaveId(tabela, slave));
            return repo.HexToBit(odpowiedz, 3, 4);
        }

        [Fact]
        public void PollReadsSetpointUnitTenthsAndTemperature()
        {
            Assert.Equal(40, czytaj(repo.tabTempSetVal, 1));
            Assert.Equal(0, czytaj(repo.tabSelectParam, 1));
            Assert.Equal(1, czytaj(repo.tabSepEnabParam, 1));

            var modbus = new Program01.Communication.ModBus();
            // select_rejestr(1, 20) gives the register number, and the first byte of the reply is
            // the id of the slave that answered.
            byte[] temperatura = modbus.sendSingleParam(1, (ushort)repo.select_rejestr(1, 20), true);
            Assert.Equal(1, temperatura[0]);
            Assert.Equal(52, repo.HexToBit(temperatura, 3, 4));
        }

        [Fact]
        public void SetpointSentWithTabSetTempSetValChangesTheRegister()
        {
            // -55 is split into two bytes: -55 >> 8 is -1, which casts to 255 (0xFF), and -55 &
            // 0xff is 201 (0xC9). The frame therefore carries 0xFFC9, the 16-bit two's complement
            // of -55.
            int wartosc = -55;
            byte[] ramka = repo.setSignedParam(repo.setSlaveId(repo.tabSetTempSetVal, 5), (byte)(wartosc >> 8), (byte)(wartosc & 0xff));
            byte[] echo = repo.SendToProdukt(GlobalElements.SerialPortArray[0], ramka);

            // A write is answered with an exact copy of the request frame.
            Assert.Equal(ramka, echo);
            Assert.Equal(-55, czytaj(repo.tabTempSetVal, 5));
            // Slave 1 still reads 40, so the write reached only slave 5. The new value stays in
            // place for later tests because the fixture is shared.
            Assert.Equal(40, czytaj(repo.tabTempSetVal, 1));
        }

        [Fact]
        public void IdNotHeldReadsAsOffline()
        {
            // Slave 7 is not served, so neither call gets a reply, and each result starts with 0
            // instead of a slave id.
            byte[] nastawa = repo.SendToProdukt(GlobalElements.SerialPortArray[0], repo.setSlaveId(repo.tabTempSetVal, 7));
            byte[] temperatura = new Program01.Communication.ModBus().sendSingleParam(7, 0, true);

            Assert.Equal(0, nastawa[0]);
            Assert.Equal(0, temperatura[0]);

            // no answer leaves no earlier reply and no zeros as values
            Assert.Equal(1, repo.CommandToProduct(GlobalElements.SerialPortArray[0], repo.setSlaveId(repo.tabTempSetVal, 1)));
            Assert.Equal(0, repo.CommandToProduct(GlobalElements.SerialPortArray[0], repo.setSlaveId(repo.tabTempSetVal, 7)));
            // Pre-filled with slave 1's input values, so any overwrite, whether by zeros or by
            // that earlier reply, would change the array.
            short[] wartosci = { 52, 1, 0, 1, 1, 0, 0, 0 };
            byte[] fn4 = new Program01.Communication.ModBus().WyslijFn4all(7, 0, 5, ref wartosci);
            Assert.Equal(0, fn4[0]);
            Assert.Equal(new short[] { 52, 1, 0, 1, 1, 0, 0, 0 }, wartosci);
        }

        [Fact]
        public void ReadAndSetDataTakeParametersFromTheReply()
        {
            // Writes offset 3 to slave 5 (high byte 0, low byte 3), so the offset read back below
            // comes from this write.
            repo.SendToProdukt(GlobalElements.SerialPortArray[0], repo.setSignedParam(repo.setSlaveId(repo.tabSetSenOffsetParam, 5), 0, 3));
            var odczyt = new Program01.Communication.Repository();
            // The read path and the set path run for the same four options on two separate
            // Repository objects, and both must end with the same properties. SlaveIdParam 5 shows
            // that the values come from slave 5's replies.
            foreach (int opcja in new[] { 4, 7, 13, 18 })
            {
                repo.ReadDataFromProduct(opcja, 5);
                odczyt.setDataToProduct(opcja, 5);
            }

            foreach (var r in new[] { repo, odczyt })
            {
                Assert.Equal(20, r.Hysteresis);
                Assert.Equal(3, r.SenOffsetParam);
                Assert.Equal(10, r.CompresIsActive);
                Assert.Equal(5, r.SlaveIdParam);
            }
        }

        [Fact]
        public void ModBusFunction4WaitsForTheRestOfASlowReply()
        {
            // the same thermostat on a 600 baud line: after the first wait most of the reply is still coming
            Process wolny;
            // A second script instance answers only slave 1, at 600 baud. With 8N1 each byte costs
            // 10 bits, about 16.7 ms. A function 4 reply of slave, function, byte count, ten data
            // bytes and two CRC bytes is 15 bytes, about 250 ms, well past the 100 ms read
            // timeout.
            SerialPort port = TermostatFixture.Otworz("--baud 600 1", 600, out wolny);
            SerialPort szybki = GlobalElements.SerialPortArray[0];
            // The global slot is swapped because WyslijFn4all takes no port. The finally block
            // puts the fast port back before closing this one, so later tests still find an open
            // port.
            GlobalElements.SerialPortArray[0] = port;
            try
            {
                short[] wartosci = new short[8];
                byte[] odpowiedz = new Program01.Communication.ModBus().WyslijFn4all(1, 0, 5, ref wartosci);

                Assert.Equal(new short[] { 52, 1, 0, 1, 1, 0, 0, 0 }, wartosci);
                Assert.Equal(1, odpowiedz[0]);
            }
            finally
            {
                GlobalElements.SerialPortArray[0] = szybki;
                TermostatFixture.Zamknij(port, wolny);
            }
        }

        [Fact]
        public void ModBusFunction4ReadsAllInputRegisters()
        {
            short[] wartosci = new short[8];
            byte[] odpowiedz = new Program01.Communication.ModBus().WyslijFn4all(1, 0, 5, ref wartosci);

            // Slave 1, function 4 and byte count 10, which is five two-byte registers for the
            // count of 5 requested.
            Assert.Equal(new byte[] { 1, 4, 10 }, new[] { odpowiedz[0], odpowiedz[1], odpowiedz[2] });
            Assert.Equal(new short[] { 52, 1, 0, 1, 1, 0, 0, 0 }, wartosci);
        }

        [Fact]
        public void AddedProductParamsKeepTenthsAndAlarmDefaults()
        {
            // Slave 9 is given product codes 1 to 19 plus a set of added codes. Code 84 is left
            // unmarked, so readAll must not list it.
            int slave = 9;
            foreach (int kod in new[] { 25, 26, 27, 35, 36, 37, 38, 39, 40, 91 })
                GlobalElements.KodyProduktow[slave, kod] = true;
            for (int kod = 1; kod <= 19; kod++)
                GlobalElements.KodyProduktow[slave, kod] = true;
            // Nineteen register values in code order. 45 shows for code 1 as 4.5 and -405 for code
            // 5 as -40.5, so those codes are kept in tenths, while the eighteenth value, 9, shows
            // unscaled as 18|9.
            int[] rejestry = { 45, 0, 1, 20, -405, 400, 0, 0, 1, 3, 3, 0, 10, 5, 1, 0, 1, 9, 0 };

            repo.getparams(rejestry, slave, 7);
            // readAll returns lines of the form code|value.
            string[] linie = repo.readAll();

            // The expected text is formatted under the current culture, so it uses the same
            // decimal separator as the program's output on this machine.
            Assert.Contains("1|" + 4.5f.ToString("#0.0"), linie);
            Assert.Contains("5|" + (-40.5f).ToString("#0.0"), linie);
            Assert.Contains("18|9", linie);
            // Added codes 27, 40 and 91 have no register value here, yet they still appear, with a
            // default text or 0.
            Assert.Contains("27|Czujnik_1", linie);
            Assert.Contains("40|0", linie);
            Assert.Contains("91|0", linie);
            Assert.DoesNotContain("84|0", linie);
        }
    }
}
