/*
 * Reads single-channel recordings of 24-bit samples. Each file is laid out as a 512-byte text
 * header, then pages of 1000 three-byte samples, with a 72-byte page header between consecutive
 * pages. Samples become doubles with a time axis in seconds, either for the whole file or for a
 * requested time window, or are copied into blocks headed by a 32-byte TSNheader2. Each page
 * reader first calls get_fm, which infers the sampling rate and replaces the shared header field,
 * so the main header is read again afterwards. datos, tiempo, ini, fin and header are instance
 * state that getX reads, so an open method must run before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
namespace EMdasArray
{    
    class DLDFiles
    {
        /// <summary>
        /// Decodes the main header and the page headers, whose dates and serial number are ASCII
        /// digit characters at fixed byte offsets.
        /// </summary>
        public class NodeHeader
        {
            public byte[] Buff;
            public byte[] Buff2;
            /// <summary>
            /// These are overwritten by every decode: after leer_header they hold the second (end)
            /// timestamp, and after leer_header2 they hold the page's start time.
            /// </summary>
            public int seg, min, hor, dia, mes, ano;
            public DateTime dat;
            public DateTime dat2;
            public int serie;
            public long n_muestras;
            public long f_muestreo;
            public int header_length = 512;
            public int header_length2 = 72;

            public NodeHeader()
            {
                Buff = new byte[header_length];
                Buff2 = new byte[header_length2];
            }

            /// <summary>
            /// Reads from the reader's current position, so the stream must be at the start of the
            /// file; Buff keeps the raw bytes for write.
            /// </summary>
            public void leer_header(BinaryReader fid)
            {
                fid.Read(Buff, 0, header_length);
                arr2header(Buff);
            }

            public void leer_header2(BinaryReader fid)
            {
                fid.Read(Buff2, 0, header_length2);
                arr2header2(Buff2);
            }

            /// <summary>
            /// Writes back the raw bytes last read by leer_header, since decoded fields are never
            /// encoded into Buff.
            /// </summary>
            public void write(BinaryWriter fid)
            {
                fid.Write(Buff, 0, header_length);
            }

            /// <summary>
            /// Each field joins two or four digit characters into a string and parses it, e.g.
            /// '1','4' at bytes 144-145 give hor 14. A non-digit byte throws FormatException, and
            /// an impossible date throws from the DateTime constructor.
            /// </summary>
            private void arr2header(byte[] arr)
            {
                string my = "";
                seg = Convert.ToInt32(my + (char)arr[148] + (char)arr[149]);
                min = Convert.ToInt32(my + (char)arr[146] + (char)arr[147]);
                hor = Convert.ToInt32(my + (char)arr[144] + (char)arr[145]);
                dia = Convert.ToInt32(my + (char)arr[166] + (char)arr[167]);
                mes = Convert.ToInt32(my + (char)arr[164] + (char)arr[165]);
                ano = Convert.ToInt32(my + (char)arr[160] + (char)arr[161] + (char)arr[162] + (char)arr[163]);
                dat = new DateTime(ano, mes, dia, hor, min, seg);

                // The second timestamp uses the same layout shifted 32 bytes; since it is decoded
                // last, seg through ano end up holding its values.
                seg = Convert.ToInt32(my + (char)arr[180] + (char)arr[181]);
                min = Convert.ToInt32(my + (char)arr[178] + (char)arr[179]);
                hor = Convert.ToInt32(my + (char)arr[176] + (char)arr[177]);
                dia = Convert.ToInt32(my + (char)arr[198] + (char)arr[199]);
                mes = Convert.ToInt32(my + (char)arr[196] + (char)arr[197]);
                ano = Convert.ToInt32(my + (char)arr[192] + (char)arr[193] + (char)arr[194] + (char)arr[195]);
                dat2 = new DateTime(ano, mes, dia, hor, min, seg);

                // Nine digit characters at bytes 32-40 always fit in an int.
                serie = Convert.ToInt32(my + (char)arr[32] + (char)arr[33] + (char)arr[34] + (char)arr[35] + (char)arr[36] + (char)arr[37] + (char)arr[38] +
                                            (char)arr[39] + (char)arr[40]);
                // The per-page sample count is fixed at 1000 rather than read from the file, and
                // buffers elsewhere are sized from it.
                n_muestras = 1000;
            }

            /// <summary>
            /// Decodes only the page start time into dat and seg through ano; serie and dat2 keep
            /// the values from the main header.
            /// </summary>
            private void arr2header2(byte[] arr)
            {
                string my = "";
                seg = Convert.ToInt32(my + (char)arr[16] + (char)arr[17]);
                min = Convert.ToInt32(my + (char)arr[14] + (char)arr[15]);
                hor = Convert.ToInt32(my + (char)arr[12] + (char)arr[13]);
                dia = Convert.ToInt32(my + (char)arr[29] + (char)arr[30]);
                mes = Convert.ToInt32(my + (char)arr[27] + (char)arr[28]);
                ano = Convert.ToInt32(my + (char)arr[23] + (char)arr[24] + (char)arr[25] + (char)arr[26]);
                dat = new DateTime(ano, mes, dia, hor, min, seg);
                n_muestras = 1000;
            }
        }

        public int hsize = 3584;
        public int h2size = 72;
        public DateTime ini, fin;
        public double[] datos;
        public double[] tiempo;
        public long largo;
        public long n_paginas;
        
        /// <summary>
        /// Samples per page and bytes per sample; together with h2size they give a page stride of 3
        /// * 1000 + 72 = 3072 bytes.
        /// </summary>
        public int NL = 1000;
        public int nbytes = 3;
        public NodeHeader header = null;
        public TSNheader2 tsn_header = null;

        /// <summary>
        /// Reads only the main header to set ini and fin; returns 1, or -1 if opening or parsing
        /// throws anything.
        /// </summary>
        public int getinfo(string file)
        {
            try
            {
                using (BinaryReader fid = new BinaryReader(File.OpenRead(file)))
                {
                    header = new NodeHeader();
                    header.leer_header(fid);
                    // ToFileTime treats these unspecified-kind dates as local and FromFileTime
                    // converts back, so ini and fin come out as local-kind DateTimes.
                    long datestart = header.dat.ToFileTime();
                    long dateend = header.dat2.ToFileTime();
                    ini = DateTime.FromFileTime(datestart);
                    fin = DateTime.FromFileTime(dateend);
                }
                return 1;
            }
            catch { return -1; }
        }

        /// <summary>
        /// Loads every whole page into datos and tiempo; unlike getinfo, it lets exceptions
        /// propagate.
        /// </summary>
        public int open_DLD_all(string file)
        {
            byte[] Buffer2 = new byte[h2size];
            int n = 0;
            long fm = get_fm(file);
            using (BinaryReader fid = new BinaryReader(File.OpenRead(file)))
            {
                FileInfo fi = new FileInfo(file);
                long n_bytes = fi.Length;
                header = new NodeHeader();
                header.leer_header(fid);
                header.f_muestreo = fm;
                long datestart = header.dat.ToFileTime();
                long dateend = header.dat2.ToFileTime();
                ini = DateTime.FromFileTime(datestart);
                // fin is set to the end timestamp minus one second.
                long correccion = TimeSpan.TicksPerSecond;
                fin = DateTime.FromFileTime(dateend-correccion);

                // Integer division drops any partial page: a 9728-byte file gives (9728 - 3584) /
                // 3072 = 2 pages.
                long n_pages = (n_bytes - hsize) / (nbytes * NL + h2size);
                n_paginas = n_pages;
                datos = new double[NL * n_pages];
                tiempo = new double[NL * n_pages];
                largo = NL * n_pages;
                // The first page follows the 512-byte header directly; before each later page, the
                // 72-byte page header is read into Buffer2 and skipped.
                byte[] page = fid.ReadBytes(NL * nbytes);
                // The integer division happens before the conversion to double, so the axis starts
                // on a whole second counted from the FILETIME epoch; sample k sits at tii + k /
                // fm.
                double tii = ini.ToFileTime() / TimeSpan.TicksPerSecond;
                double ts = 1.0 / header.f_muestreo;
                int np0 = 0;
                int paq;
                int n2 = 0;
                long dato;
                for (paq = 0; paq < n_pages - 0; paq++)
                {
                    np0 = 0;
                    for (n2 = 0; n2 < NL; n2++)
                    {
                        // Little-endian 24-bit value; anything above 8388608 is shifted negative
                        // by 16777216, e.g. bytes 255, 255, 255 give 16777215 - 16777216 = -1.
                        dato = ((page[np0 + 2] * (65536)) + (page[np0 + 1] * 256) + page[np0]);
                        if (dato > 8388608)
                        {
                            dato = dato - 16777216;                             
                        }
                        datos[n + n2] = dato;
                        tiempo[n + n2] = tii + ts * (n + n2);                        
                        np0 += nbytes;
                    }
                    n += NL;
                    // Skipping the read after the last page keeps the stream within the computed
                    // page count.
                    if (paq < n_pages - 1)
                    {
                        fid.Read(Buffer2, 0, Buffer2.Length);
                        page = fid.ReadBytes(NL * nbytes);
                    }
                }
                return 1 ;          
            }
        }

         /// <summary>
         /// Reads the main header, page 1 and the next page header, then page 2 and the header
         /// after it, and compares those two page start times. With 1000 samples per page, a
         /// 2-second gap means 500 Hz.
         /// </summary>
         private long get_fm(string file)
        {
            long fm = 1000;
            int nbytes = 3;
            header = new NodeHeader();
            BinaryReader fid = new BinaryReader(File.OpenRead(file));
            header.leer_header(fid);
            long nm = header.n_muestras;
            int canal = 1;
            long tam_mm = nbytes * nm * canal;
            byte[] Bufferd = new byte[tam_mm];
            fid.Read(Bufferd, 0, (int)tam_mm);
            header.leer_header2(fid);
            DateTime d0 = header.dat;
            fid.Read(Bufferd, 0, (int)tam_mm);
            header.leer_header2(fid);
            DateTime test = header.dat;
            TimeSpan elapsed = test.Subtract(d0);
            // TimeSpan.Seconds is the seconds component, not the total, so a 62 s gap reads as 2;
            // any gap other than 2, 4 or 8 keeps 1000.
            int Ts100 = elapsed.Seconds;
            fm = 1000;
            if (Ts100 == 2) fm = 500;
            if (Ts100 == 4) fm = 250;
            if (Ts100 == 8) fm = 125;
            fid.Close();
            return fm;
        }

        /// <summary>
        /// Copies the stretch from inicio to final into destino as blocks of a 32-byte TSNheader2
        /// plus 3000 sample bytes. Returns -1 if the first page header read is already later than
        /// inicio, or if the end of the file comes before inicio is reached; destino has already
        /// been created by then.
        /// </summary>
        public int Copy_Node(string file, string destino, DateTime inicio, DateTime final)
        {
            int nbytes = 3, canal = 1;
            header = new NodeHeader();
            tsn_header = new TSNheader2();
            long fm = get_fm(file);
            BinaryReader fid = new BinaryReader(File.OpenRead(file));
            FileInfo fi = new FileInfo(file);
            long n_bytes = fi.Length;
            header.leer_header(fid);
            header.f_muestreo = fm;
            long nm = header.n_muestras;
            long n_pages = (n_bytes - hsize) / (nbytes * NL + h2size);
            n_paginas = n_pages;
            
            long tam_mm = nbytes * nm * canal;
            largo = NL * n_pages;
            byte[] Bufferd = new byte[tam_mm];
            byte[] Bufferd2 = new byte[tam_mm];
            fid.Close();

            fid = new BinaryReader(File.OpenRead(file));
            BinaryWriter wid = new BinaryWriter(File.Create(destino));
            header.leer_header(fid);
            fid.Read(Bufferd, 0, (int)tam_mm);
            header.leer_header2(fid);

            // header.dat is the time in the page header read just after the bytes now in Bufferd,
            // and Bufferd2 holds the block read before that.
            long mtg = inicio.ToFileTime();
            if (header.dat.ToFileTime() > mtg)
            {
                fid.Close();
                wid.Close();
                return -1;
            }
            while (header.dat.ToFileTime() < mtg)
            {
                Bufferd.CopyTo(Bufferd2, 0);
                fid.Read(Bufferd, 0, (int)tam_mm);
                header.leer_header2(fid);
                if (fid.BaseStream.Position >= fid.BaseStream.Length)
                {
                    fid.Close();
                    wid.Close();
                    return -1;
                }
            }
            // Samples between inicio and that header time, converted to bytes: with fm 500 and a 1
            // s gap, 10,000,000 * 500 / 10,000,000 * 3 = 1500. The multiplication runs before the
            // division, so the result is truncated to whole samples.
            long dif = (header.dat.ToFileTime() - mtg) * header.f_muestreo / TimeSpan.TicksPerSecond * nbytes;

            // n1 + dif equals tam_mm, so each block written is 1500 bytes from the end of Bufferd2
            // followed by 1500 from the start of Bufferd.
            long n1 = nm * nbytes - dif;

            long mtf = final.ToFileTime();
            while (header.dat.ToFileTime() < mtf)
            {      
                tsn_header.seg = header.seg;
                tsn_header.min = header.min;
                tsn_header.hor = header.hor;
                tsn_header.dia = header.dia;
                tsn_header.mes = header.mes;
                tsn_header.ano = header.ano;
                tsn_header.n_muestras = header.n_muestras;
                tsn_header.f_muestreo = header.f_muestreo;
                tsn_header.serie = header.serie;
                tsn_header.canales = 1;
                // write sends Buff as it is, so Buff must be rebuilt from the fields first; the
                // time fields are those of the current page header, not inicio.
                tsn_header.Buff = tsn_header.header2arr();
                tsn_header.write(wid);
                if (dif > 0)
                {
                    wid.Write(Bufferd2, (int)n1, (int)dif);
                }
                wid.Write(Bufferd, 0, (int)n1);
                Bufferd.CopyTo(Bufferd2, 0);
                // Stops at the end of the file even if final has not been reached.
                if (fid.BaseStream.Position == fid.BaseStream.Length) break;
                fid.Read(Bufferd, 0, (int)tam_mm);
                header.leer_header2(fid);
                Console.WriteLine(dif.ToString() + " " + n1.ToString());
            }
            fid.Close();
            wid.Close();

            return 1;
        }
        //para dibujar
        public TSNFiles getX()
        {
            // Needs datos and header set by an open method, otherwise this throws
            // NullReferenceException. The samples are copied, but tiempo is the same array object.
            // The header date fields are the last timestamp decoded: the end time after
            // open_DLD_all, or the last page header after Open_DLD_all_page.
            TSNFiles tsn = new TSNFiles();
            tsn.datos = new double[1, datos.Length];
            for (long i = 0; i < datos.Length; i++)
            {
                tsn.datos[0, i] = datos[i];
            }
            tsn.tiempo = tiempo;
            tsn.fin = fin;
            tsn.ini = ini;
            tsn.largo = largo;
            tsn.header = new TSNheader();
            tsn.header.canales = 1;
            tsn.header.ano = header.ano;
            tsn.header.dia = header.dia;
            tsn.header.f_muestreo = header.f_muestreo;
            tsn.header.hor = header.hor;
            tsn.header.mes = header.mes;
            tsn.header.min = header.min;
            tsn.header.seg = header.seg;
            tsn.header.serie = header.serie;
            tsn.header.n_muestras = header.n_muestras;
            tsn.n_paginas = n_paginas;
            return tsn;
        }

        /// <summary>
        /// Loads samples from inicio up to final; returns -1 if inicio lies beyond the last page
        /// header, and 1 otherwise.
        /// </summary>
        public int Open_DLD_all_page(string file, DateTime inicio, DateTime final)
        {            
            int n = 0;
            int nbytes = 3;
            header = new NodeHeader();
            long fm = get_fm(file);
            BinaryReader fid = new BinaryReader(File.OpenRead(file));
            header.leer_header(fid);
            header.f_muestreo = fm;
            long nm = header.n_muestras;
            int canal = 1;

            byte[] Bufferd;
            byte[] Bufferd2;
            // Window length in samples: 10 s at 500 Hz gives 500 * 100,000,000 / 10,000,000 =
            // 5000; a final before inicio makes the size negative and the allocation throws.
            long dtfm = header.f_muestreo*(final.ToFileTime() - inicio.ToFileTime())/TimeSpan.TicksPerSecond;
            long tam_mm = nbytes * nm * canal;
            Bufferd = new byte[tam_mm];
            Bufferd2 = new byte[tam_mm];
            datos = new double[dtfm];
            tiempo = new double[dtfm];
            fid.Close();

            long ti = inicio.ToFileTime();
            // Whole seconds since the FILETIME epoch, truncated before the conversion to double;
            // tiempo counts up from inicio rather than from any page time.
            double tii = ti / TimeSpan.TicksPerSecond;
            double ts = 1.0 / header.f_muestreo;
            fid = new BinaryReader(File.OpenRead(file));
            header.leer_header(fid);
            header.f_muestreo = fm;
            long mtg = inicio.ToFileTime();
            ini = inicio;
            fid.Read(Bufferd, 0, (int)tam_mm);
            header.leer_header2(fid);
            while (header.dat.ToFileTime() < mtg)
            {
                Bufferd.CopyTo(Bufferd2, 0);
                fid.Read(Bufferd, 0, (int)tam_mm);
                header.leer_header2(fid);
                if (fid.BaseStream.Position >= fid.BaseStream.Length)
                {
                    fid.Close();
                    return -1;
                }
            }
            // Ticks from inicio to the first page-header time at or after it.
            long dif = header.dat.ToFileTime() - mtg;
            int r = 0;
            if (dif > 0)
            {
                // dif is truncated to whole seconds before scaling, so a 1.5 s gap at 500 Hz takes
                // 500 samples from the end of Bufferd2, starting at n0 = 3000 - 1500 = 1500.
                long nps = header.f_muestreo * (dif / TimeSpan.TicksPerSecond);
                int n0 = (int)(tam_mm - nps * nbytes);
                for (n = 0; n < nps; n++)
                {
                    datos[n] = Byte24toDouble(Bufferd2[n0], Bufferd2[n0 + 1], Bufferd2[n0 + 2]);
                    tiempo[n] = tii + ts * n;
                    n0 += nbytes;
                }
                r = (int)nps;
            }

            long mtf = final.ToFileTime();
            while (header.dat.ToFileTime() <= mtf)
            {                
                int n0 = 0;
                // Each pass appends up to nm samples from Bufferd, capped by the room left in
                // datos; r counts the entries filled so far.
                long np_entrar = dtfm - r;
                long mini = Math.Min(nm, np_entrar);
                for (n = 0; n < mini; n++)
                {
                    datos[r + n] = Byte24toDouble(Bufferd[n0], Bufferd[n0 + 1], Bufferd[n0 + 2]);
                    tiempo[r + n] = tii + ts * (r + n);
                    n0 += nbytes;
                }
                r += n;
                // Stops once the page header reaches final or the file ends; if the file ends
                // first, entries beyond r stay 0.
                if (header.dat.ToFileTime() >= mtf) break;
                if (fid.BaseStream.Position == fid.BaseStream.Length) break;
                fid.Read(Bufferd, 0, (int)tam_mm);
                header.leer_header2(fid);

            }
            // fin is the last page-header time read, not final.
            fin = header.dat;
            fid.Close();
            return 1;
        }

        /// <summary>
        /// Uses the same conversion as open_DLD_all: a0 is the lowest byte, and values above
        /// 8388608 are shifted down by 16777216.
        /// </summary>
        public double Byte24toDouble(byte a0, byte a1, byte a2)
        {            
            long dato = ((a2 * (65536)) + (a1 * 256) + a0);
            if (dato > 8388608)
            {
                dato = dato - 16777216;
            }
            return dato;
        }
    }
}
