/*
 * Packs and unpacks a 32-byte binary header: one byte per date and time field, 16-bit
 * low-byte-first counts and a 24-bit TE value. Copy_Node fills the public fields and stores
 * header2arr's result in Buff before calling write, which sends Buff unchanged. insertarHeader
 * decodes an existing array into the fields without touching Buff.
 */
using System;
using System.Text;
using System.IO;

namespace EMdasArray
{
    public class TSNheader2
    {

        public byte[] Buff;
        public int seg, min, hor, dia, mes, ano;
        public DateTime dat;
        public int serie;
        public long n_muestras;
        public int canales, TG, ST, SA, Flag, BY, CK, TE;
        public long f_muestreo;

        public void insertarHeader(byte[] arreglo)
        {
            arr2header(arreglo);
        }

        /// <summary>
        /// The year byte is an offset from 2000, so 19 gives 2019, and an invalid date throws from
        /// the DateTime constructor; serie reads only bytes 8-9, low byte first.
        /// </summary>
        private void arr2header(byte[] arr)
        {
            seg = arr[0];
            min = arr[1];
            hor = arr[2];
            dia = arr[3];
            mes = arr[4];
            ano = arr[5];
            dat = new DateTime(2000 + ano, mes, dia, hor, min, seg);
            serie = arr[8] + arr[9] * 256;
            n_muestras = arr[10] + arr[11] * 256;
            canales = arr[12];
            TG = arr[13];
            ST = arr[14];
            SA = arr[15];
            Flag = arr[16];
            BY = arr[17];
            f_muestreo = arr[18] + arr[19] * 256;
            CK = arr[21];
            TE = arr[22] + arr[23] * 256 + arr[24] * 65536;
        }

        /// <summary>
        /// This initializer runs before the constructor body, so Buff is 32 bytes.
        /// </summary>
        public int header_length = 32;

        public TSNheader2()
        {
            Buff = new byte[header_length];
        }

        public void write(BinaryWriter fid)
        {
            fid.Write(Buff, 0, header_length);
        }

        /// <summary>
        /// Convert.ToByte throws OverflowException for any single-byte field outside 0-255, so the
        /// date fields must be in range; only ano % 100 is stored.
        /// </summary>
        public byte[] header2arr()
        {
            byte[] arr = new byte[header_length];

            arr[0] = Convert.ToByte(seg);
            arr[1] = Convert.ToByte(min);
            arr[2] = Convert.ToByte(hor);
            arr[3] = Convert.ToByte(dia);
            arr[4] = Convert.ToByte(mes);

            int auxanoo = ano % 100;
            arr[5] = Convert.ToByte(auxanoo);
            // BitConverter uses the machine's byte order, so by[0] is the low byte only on
            // little-endian machines, which matches how arr2header reads it.
            byte[] by = BitConverter.GetBytes(serie);
            arr[8] = by[0];
            arr[9] = by[1];
            // Serial numbers above 65535 do not fit in bytes 8-9, so those bytes are zeroed and
            // all four bytes go to 28-31.
            if (serie > 65535)
            {
                arr[8] = 0;
                arr[9] = 0;
                arr[28] = by[0];
                arr[29] = by[1];
                arr[30] = by[2];
                arr[31] = by[3];
            }
            by = BitConverter.GetBytes(n_muestras);
            arr[10] = by[0];
            arr[11] = by[1];
            arr[12] = Convert.ToByte(canales);
            arr[13] = Convert.ToByte(TG);
            arr[14] = Convert.ToByte(ST);
            arr[15] = Convert.ToByte(SA);
            arr[16] = Convert.ToByte(Flag);
            arr[17] = Convert.ToByte(BY);
            by = BitConverter.GetBytes(f_muestreo);
            arr[18] = by[0];
            arr[19] = by[1];
            arr[21] = Convert.ToByte(CK);
            by = BitConverter.GetBytes(TE);
            arr[22] = by[0];
            arr[23] = by[1];
            arr[24] = by[2];

            return arr;
        }
    }
}
