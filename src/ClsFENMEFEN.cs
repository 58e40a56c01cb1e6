/*
 * Plain data holder for an address as text and integer, a byte count, and two byte buffers.
 */
using System.Collections.Generic;

namespace FENMEFEN
{
    public class ClsFENMEFEN
    {
        public  string  AddressStart;
        public int AddressStart1;
        public   int byteNumber;
        public List<byte> C = new List<byte>();
        public byte[] B = new byte[4];
    }
}
