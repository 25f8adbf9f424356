using System;

namespace Program01.Communication
{
    class ModBus
    {
        public byte[] sendSingleParam(int slave, ushort rejestr, bool wejsciowy)
        {
            throw new NotImplementedException();
        }

        public byte[] WyslijFn4all(int slave, int start, int ilosc, ref short[] wartosci)
        {
            throw new NotImplementedException();
        }
    }
}
