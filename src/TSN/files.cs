/*
 * Reads and writes paged binary recordings in which each page is a 32-byte header followed by
 * n_muestras × canales samples. Each sample is a 3-byte little-endian signed integer, and the
 * channels of one sample sit next to each other. TSNheader parses a header into date and layout
 * fields and keeps its raw bytes, so the copy methods can write it back unchanged. TSNFiles sizes
 * its page buffers from a file's first header, then walks pages in order, skipping those timed
 * before a start and stopping after the last page at or before an end. The pages are either
 * copied, turned into per-sample differences of two files, or decoded into the datos and tiempo
 * arrays.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace EMdasArray
{
    /// <summary>
    /// Each public method creates a new header (and header2), so header fields describe the last
    /// page read by the most recent call.
    /// </summary>
    public class TSNFiles
    {
        /// <summary>
        /// Start time of the file, set by getinfo; fin is the start time of its last page.
        /// </summary>
        public DateTime ini;
        public DateTime fin;
        /// <summary>
        /// Decoded samples indexed [channel, sample column], filled by open_TSN_all_page; columns
        /// past the last page read stay 0.
        /// </summary>
        public double[,] datos;
        /// <summary>
        /// Time of each sample column of datos, in seconds on the file-time scale (counted from
        /// 1601), spaced 1/f_muestreo apart.
        /// </summary>
        public double[] tiempo;
        public Int64 n_paginas;

        public TSNheader header;
        public TSNheader header2;

        /// <summary>
        /// Reader for file0 in the subtraction methods; copy_TSN and open_TSN_all_page use a local
        /// of the same name instead.
        /// </summary>
        public BinaryReader fid;
        public Int64 largo;

        public int hot = 0;



        /// <summary>
        /// Reads the first header and derives the time span from the file length, assuming every
        /// page has the first page's layout. Example: 150 samples and 3 channels give pages of
        /// 150*3*3+32 = 1382 bytes; a 13820-byte file has 10 pages, npagesI = 9, and at 150 Hz fin
        /// = ini + 9 s. Returns +1 on success and -1 on any exception, such as a missing file or an
        /// invalid header date.
        /// </summary>
        public int getinfo(string file)
        {
            int header_length = 32;
            int blength = 3;

            header = new TSNheader();
            try { 
                using (BinaryReader fid = new BinaryReader(File.OpenRead(file)))
                {
                    FileInfo fi = new FileInfo(file);
                    Int64 length0 = fi.Length;


                    header.leer_header(fid);

                    Int64 npagesI = length0 / (header.n_muestras * header.canales * blength + header_length) - 1;
                    fid.Close();

                    // The arithmetic is in file-time ticks of 100 ns; dividing by the double
                    // f_muestreo keeps the fractional page duration before it is scaled and cast
                    // back.
                    Int64 time0RAW = header.dat.ToFileTime();
                    Int64 timeFRAW = (Int64)(time0RAW + npagesI * header.n_muestras / header.f_muestreo * TimeSpan.TicksPerSecond);
                    ini = DateTime.FromFileTime(time0RAW);
                    fin = DateTime.FromFileTime(timeFRAW);


                    return (+1);
                }
            }
            catch(Exception)
            {
                return (-1);
            }



        }

        

        /// <summary>
        /// Copies the pages whose header time lies from inicio to final, both inclusive, from file
        /// to destino with their bytes unchanged. Returns -1, leaving destino created but empty, if
        /// the file ends during the skip; I/O errors are not caught and reach the caller.
        /// </summary>
        public int copy_TSN(string file, string destino, DateTime inicio, DateTime final)
        {
            int blength = 3;
            Int64 time_o;

            byte[] bytepage;
            header = new TSNheader();

         
            // The first open only reads the header to size the page buffer; the file is then
            // reopened so reading starts again at the first page.
            BinaryReader fid = new BinaryReader(File.OpenRead(file));


            header.leer_header(fid);


            Int64 bpage = header.n_muestras * header.canales * blength;
            fid.Close();
            bytepage = new byte[bpage];




            Int64 timeF = final.ToFileTime();




            fid = new BinaryReader(File.OpenRead(file));
            BinaryWriter sid = new BinaryWriter(File.Create(destino));
            header.leer_header(fid);
            // Loads the first page so the skip loop can test its header before reading more.
            fid.Read(bytepage, 0, (int)bpage);


            time_o = inicio.ToFileTime();



       
            // The end check follows each read, so reaching the end here returns -1 even if the
            // page just read is at or after inicio.
            while (header.dat.ToFileTime() < time_o)
            {

                header.leer_header(fid);
                fid.Read(bytepage, 0, (int)bpage);

                if (fid.BaseStream.Position >= fid.BaseStream.Length)
                { fid.Close(); sid.Close(); return -1; }
            }


            timeF = final.ToFileTime();

            // Each pass writes the page already in memory and only then reads the next, so the
            // first page timed after final is read but never written.
            while (header.dat.ToFileTime() <=timeF)
            {

                
                header.write(sid);
                sid.Write(bytepage, 0, (int)bpage);



                // Stops after writing the last page when the file ends before final.
                if (fid.BaseStream.Position == fid.BaseStream.Length)
                { break; }

               
                header.leer_header(fid);
                fid.Read(bytepage, 0, (int)bpage);

            }

            fid.Close();
            sid.Close();


            return +1;
        }


        /// <summary>
        /// Writes a file with file0's headers and, for every sample, file1's value minus file0's
        /// value. Each file independently skips to its first page at or after inicio. After that,
        /// pages are paired one-to-one in order without checking header2's time, and the loop ends
        /// when file0's page time passes final or either file runs out. Page size comes from file0
        /// and is also used for file1's reads inside the loop, so file1's pages must be at least as
        /// long.
        /// </summary>
        public int copy_substract_TSN(string file0, string file1, string destino, DateTime inicio, DateTime final)
        {
            int blength = 3;
            Int64 time_o;

            byte[] bytepage0;
            byte[] bytepage1;


            header = new TSNheader();
            header2= new TSNheader();

            BinaryReader fid0 = new BinaryReader(File.OpenRead(file0));


            header.leer_header(fid0);


            Int64 bpage = header.n_muestras * header.canales * blength;
            fid0.Close();
            bytepage0 = new byte[bpage];





            Int64 timeF = final.ToFileTime();




            

            // This reader goes into the fid field and is closed at the end of the method.
            fid = new BinaryReader(File.OpenRead(file0));
            BinaryWriter sid = new BinaryWriter(File.Create(destino));
            header.leer_header(fid);
            fid.Read(bytepage0, 0, (int)bpage);


            time_o = inicio.ToFileTime();



            //Discard initial pages

            while (header.dat.ToFileTime() < time_o)
            {

                header.leer_header(fid);
                fid.Read(bytepage0, 0, (int)bpage);

                if (fid.BaseStream.Position >= fid.BaseStream.Length)
                { fid.Close(); sid.Close(); return -1; }
            }


            // file1 is sized and reopened the same way, only after file0 is positioned.
            BinaryReader fid0F = new BinaryReader(File.OpenRead(file1));


            header2.leer_header(fid0F);


            Int64 bpage1 = header2.n_muestras * header2.canales * blength;
            fid0F.Close();
            bytepage1 = new byte[bpage1];




      




            fid0F = new BinaryReader(File.OpenRead(file1));
            header2.leer_header(fid0F);
            fid0F.Read(bytepage1, 0, (int)bpage1);


            time_o = inicio.ToFileTime();



            //Discard initial pages

            while (header2.dat.ToFileTime() < time_o)
            {

                header2.leer_header(fid0F);
                fid0F.Read(bytepage1, 0, (int)bpage1);

                if (fid0F.BaseStream.Position >= fid0F.BaseStream.Length)
                { fid.Close(); fid0F.Close(); sid.Close(); return -1; }
            }


            timeF = final.ToFileTime();

            byte[] bufferedpage = new byte[bpage];
            Int64 valu;




            while (header.dat.ToFileTime() <= timeF)
            {



                header.write(sid);

                valu = 0;


       

                // Each 3-byte sample goes into bytes 1..3 with byte 0 zero, so on a little-endian
                // machine ToInt32 gives the signed 24-bit value times 256, sign-extended. The
                // difference is (b - a) * 256, whose bytes 1..3 are b - a wrapped to 24 bits;
                // unchecked int overflow leaves those bytes the same. Example: a = 16 (10 00 00)
                // and b = 5 (05 00 00) give 1280 - 4096 = -2816, bytes 00 F5 FF FF, written as F5
                // FF FF, which is -11.
                byte[] temparry = new byte[4];
               

                for (Int64 muestra = 0; muestra < bpage / blength; muestra++)
                {
                    temparry[1] = bytepage0[valu];
                    temparry[2] = bytepage0[valu+1];
                    temparry[3] = bytepage0[valu+2];
                    temparry[0] = 0x00;
                    int valuetemparray = System.BitConverter.ToInt32(temparry, 0);

                    temparry[1] = bytepage1[valu];
                    temparry[2] = bytepage1[valu + 1];
                    temparry[3] = bytepage1[valu + 2];
                    temparry[0] = 0x00;

                    temparry = System.BitConverter.GetBytes(System.BitConverter.ToInt32(temparry, 0)-valuetemparray);



                    bufferedpage[valu] = temparry[1];
                    bufferedpage[1 + valu] = temparry[2];
                    bufferedpage[2 + valu] = temparry[3];

                    valu = valu + blength;


                }


                sid.Write(bufferedpage, 0, (int)bpage);


                // Checked before reading, so the last paired page is written once and the loop
                // stops as soon as either file is exhausted.
                if (fid.BaseStream.Position == fid.BaseStream.Length || fid0F.BaseStream.Position == fid0F.BaseStream.Length)
                { break; }


                header.leer_header(fid);
                fid.Read(bytepage0, 0, (int)bpage);

                header2.leer_header(fid0F);
                fid0F.Read(bytepage1, 0, (int)bpage);

            }




            fid.Close();
            fid0F.Close();
            sid.Close();


            return +1;
        }



        /// <summary>
        /// Performs the same steps as copy_substract_TSN, with the same pairing, page-size and
        /// return rules: file1 minus file0 per sample, file0's headers, pages from inicio to final.
        /// </summary>
        public int copy_substract_Nodes(string file0, string file1, string destino, DateTime inicio, DateTime final)
        {
            int blength = 3;
            Int64 time_o;

            byte[] bytepage0;
            byte[] bytepage1;


            header = new TSNheader();
            header2 = new TSNheader();

            BinaryReader fid0 = new BinaryReader(File.OpenRead(file0));


            header.leer_header(fid0);


            Int64 bpage = header.n_muestras * header.canales * blength;
            fid0.Close();
            bytepage0 = new byte[bpage];





            Int64 timeF = final.ToFileTime();






            fid = new BinaryReader(File.OpenRead(file0));
            BinaryWriter sid = new BinaryWriter(File.Create(destino));
            header.leer_header(fid);
            fid.Read(bytepage0, 0, (int)bpage);


            time_o = inicio.ToFileTime();



            //Discard initial pages

            while (header.dat.ToFileTime() < time_o)
            {

                header.leer_header(fid);
                fid.Read(bytepage0, 0, (int)bpage);

                if (fid.BaseStream.Position >= fid.BaseStream.Length)
                { fid.Close(); sid.Close(); return -1; }
            }


            BinaryReader fid0F = new BinaryReader(File.OpenRead(file1));


            header2.leer_header(fid0F);


            Int64 bpage1 = header2.n_muestras * header2.canales * blength;
            fid0F.Close();
            bytepage1 = new byte[bpage1];








            fid0F = new BinaryReader(File.OpenRead(file1));
            header2.leer_header(fid0F);
            fid0F.Read(bytepage1, 0, (int)bpage1);


            time_o = inicio.ToFileTime();



            //Discard initial pages

            while (header2.dat.ToFileTime() < time_o)
            {

                header2.leer_header(fid0F);
                fid0F.Read(bytepage1, 0, (int)bpage1);

                if (fid0F.BaseStream.Position >= fid0F.BaseStream.Length)
                { fid.Close(); fid0F.Close(); sid.Close(); return -1; }
            }


            timeF = final.ToFileTime();

            byte[] bufferedpage = new byte[bpage];
            Int64 valu;




            while (header.dat.ToFileTime() <= timeF)
            {



                header.write(sid);

                valu = 0;



                byte[] temparry = new byte[4];


                // bpage / 3 equals n_muestras * canales, so every channel of every sample is
                // covered.
                for (Int64 muestra = 0; muestra < bpage / blength; muestra++)
                {
                    temparry[1] = bytepage0[valu];
                    temparry[2] = bytepage0[valu + 1];
                    temparry[3] = bytepage0[valu + 2];
                    temparry[0] = 0x00;
                    int valuetemparray = System.BitConverter.ToInt32(temparry, 0);

                    temparry[1] = bytepage1[valu];
                    temparry[2] = bytepage1[valu + 1];
                    temparry[3] = bytepage1[valu + 2];
                    temparry[0] = 0x00;

                    temparry = System.BitConverter.GetBytes(System.BitConverter.ToInt32(temparry, 0) - valuetemparray);



                    bufferedpage[valu] = temparry[1];
                    bufferedpage[1 + valu] = temparry[2];
                    bufferedpage[2 + valu] = temparry[3];

                    valu = valu + blength;


                }


                sid.Write(bufferedpage, 0, (int)bpage);


                if (fid.BaseStream.Position == fid.BaseStream.Length || fid0F.BaseStream.Position == fid0F.BaseStream.Length)
                { break; }


                header.leer_header(fid);
                fid.Read(bytepage0, 0, (int)bpage);

                header2.leer_header(fid0F);
                fid0F.Read(bytepage1, 0, (int)bpage);

            }




            fid.Close();
            fid0F.Close();
            sid.Close();


            return +1;
        }




        /// <summary>
        /// Decodes every page from the first one at or after inicio through the last one at or
        /// before final into datos and tiempo, showing a Form4 progress window meanwhile. Returns
        /// -1, closing the window, when the file ends during the skip.
        /// </summary>
        public int open_TSN_all_page(string file, DateTime inicio, DateTime final)
        {

            int blength = 3;

            header = new TSNheader();
            BinaryReader fid;

            byte[] bytepage;

            byte[] bytepartial = new byte[4];




            Form4 progreso = new Form4();



            Int64 time0 = inicio.ToFileTime();
            Int64 timeF = final.ToFileTime();

            Int64 nP, bpage;
            int nC;



            fid = new BinaryReader(File.OpenRead(file));
            header.leer_header(fid);
            nP = header.n_muestras;
            nC = header.canales;

            Int64 max16 = 16777216;







            bpage = header.n_muestras * header.canales * blength;
            bytepage = new byte[bpage];



             time0 = inicio.ToFileTime();
             timeF = final.ToFileTime();


            // Capacity is one page per whole second of the interval, plus one; for example, a 60 s
            // span with 150 samples per page reserves 61 pages, or 9150 sample columns. This local
            // hides the n_paginas field, which stays unchanged.
            Int64 n_paginas = (timeF - time0) / TimeSpan.TicksPerSecond;
            


            this.datos = new double[header.canales, header.n_muestras * (n_paginas + 1)];
            this.tiempo = new double[header.n_muestras * (n_paginas + 1)];

            fid.Close();
            fid = new BinaryReader(File.OpenRead(file));

            header.leer_header(fid);


            fid.Read(bytepage, 0, (int)bpage);


            // tiempo starts at inicio rounded to whole seconds, not at the first page's header
            // time. It then advances by 1/f_muestreo per sample, with no allowance for gaps
            // between page headers.
            double coord = 1.0 / header.f_muestreo;
            double tiempocoord = Math.Round((double)time0 / TimeSpan.TicksPerSecond);



            Int64 canal = 0;

            progreso.Show();



            while (header.dat.ToFileTime() < time0)
            {


                header.leer_header(fid);
                fid.Read(bytepage, 0, (int)bpage);


                if (fid.BaseStream.Position >= fid.BaseStream.Length)
                { progreso.Close(); fid.Close(); return -1; }
            }
            Int64 muestra = 0;
            Console.WriteLine(muestra.ToString());
            while (header.dat.ToFileTime() <= timeF)
            {
                // Fraction of the reserved columns already filled, updated once per page.
                progreso.setProgress((double)muestra / (header.n_muestras * (n_paginas + 1)));

                Int64 muestraG = 0;

                // Within a page the bytes run sample by sample, with all channels of one sample
                // adjacent, so muestraG walks the page linearly.
                for (Int64 ss = 0; ss < nP; ss++)
                { 
                    

                    for (canal = 0; canal < nC; canal++)
                    {
                        bytepartial[3] = 0;
                        bytepartial[0] = bytepage[muestraG];
                        muestraG = muestraG + 1;
                        bytepartial[1] = bytepage[muestraG];
                        muestraG = muestraG + 1;
                        bytepartial[2] = bytepage[muestraG];
                        muestraG = muestraG + 1;

                        // Sign extension: with byte 3 zero the value is 0..16777215, and a set top
                        // bit means negative, so 2^24 is subtracted. Example: FF FF FF becomes
                        // 16777215 - 16777216 = -1.
                        if (bytepartial[2] >= 128)
                        {
                            datos[canal, muestra] = -max16 + BitConverter.ToInt32(bytepartial, 0);
                        }
                        else
                        {
                            datos[canal, muestra] = BitConverter.ToInt32(bytepartial, 0);
                        }


                    }
                    if (muestra > 0)
                    { tiempo[muestra] = tiempo[muestra - 1] + coord; }
                    else
                    { tiempo[muestra] = tiempocoord; }

                    muestra++;



                }




                // Ends after decoding the last page when the file runs out before final.
                if (fid.BaseStream.Position == fid.BaseStream.Length)
                { break; }


                header.leer_header(fid);
                fid.Read(bytepage, 0, (int)bpage);


            }

            // Prints the number of sample columns filled; the earlier print shows 0.
            Console.WriteLine(muestra.ToString());

            progreso.Close();

            fid.Close();
            return +1;
        }

    }



    /// <summary>
    /// Parses one 32-byte page header and keeps its raw bytes in Buff, so write reproduces exactly
    /// the last header read.
    /// </summary>
    public class TSNheader
    {
        public byte[] Buff;
        public int seg;
        public int min;
        public int hor;
        public int dia;
        public int mes;
        public int ano;
        public DateTime dat;

        public int serie;
        public Int64 n_muestras;
        public int canales;
        public int TG;
        public int ST;
        public int SA;
        public int Flag;
        public int BY;
        public double f_muestreo;
        public int CK;
        public int TE;

        public int header_length = 32;

     

        public TSNheader()
        {
            Buff = new byte[header_length];

        }

        public void write(BinaryWriter fid)
        {

            fid.Write(Buff, 0, header_length);


        }


        /// <summary>
        /// Reads the next 32 bytes of fid, which must be positioned at a page start, and parses
        /// them.
        /// </summary>
        public void leer_header(BinaryReader fid)
        {

            fid.Read(Buff, 0, header_length);
            arr2header(Buff);


        }

        /// <summary>
        /// Multi-byte fields are little-endian unsigned integers. Bytes 0-5 are seconds, minutes,
        /// hours, day, month and year after 2000; a value outside DateTime's ranges makes the
        /// constructor throw. Bytes 6, 7 and 20 are not parsed. Example: bytes 10-11 = 0x96 0x00
        /// give n_muestras = 150.
        /// </summary>
        void arr2header(byte[] arr)
        {
            seg = arr[0];
            min = arr[1];
            hor = arr[2];
            dia = arr[3];
            mes = arr[4];
            ano = arr[5];
            dat = new DateTime(ano + 2000, mes, dia, hor, min, seg);


            serie = arr[8] + arr[9] * 256;
            n_muestras = arr[10] + arr[11] * 256;

            canales = arr[12];
            TG = arr[13];
            ST = arr[14];
            SA = arr[15];
            Flag = arr[16];
            BY = arr[17];
            // A 16-bit integer rate, 0..65535, held as double so that divisions by it elsewhere
            // are floating-point.
            f_muestreo = arr[18] + arr[19] * 256;
            CK = arr[21];
            // 24-bit value from bytes 22-24.
            TE = arr[22] + arr[23] * 256 + arr[24] * 256 * 256;

        }


    }

}
