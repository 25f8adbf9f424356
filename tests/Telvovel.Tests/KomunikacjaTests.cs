/*
 * Checks that SendToProdukt writes the Modbus RTU CRC of the first six bytes into the last two,
 * low byte first.
 */
using Xunit;

namespace Telvovel.Tests
{
    public class KomunikacjaTests
    {
        [Fact]
        public void SendToProduktSetsModbusCrc()
        {
            var repo = new Program01.Communication.Repository();
            byte[] ramka = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01, 0x00, 0x00 };

            repo.SendToProdukt(null, ramka);

            Assert.Equal(0x84, ramka[6]);
            Assert.Equal(0x0A, ramka[7]);
        }
    }
}
