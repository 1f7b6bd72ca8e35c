/*
 * Test helper that builds synthetic TSN and DLD recordings on disk for the reader tests. Every
 * file goes into one folder named with a new GUID under the system temp path; the folder is
 * created once, when the class is first used. TSN writes one-second pages, each a 32-byte binary
 * header followed by channel-interleaved 24-bit samples. DLD writes a 512-byte ASCII header and
 * then blocks of 1000 samples, each followed by a 72-byte ASCII trailer. The caller supplies the
 * sample values through a delegate, so each test controls exactly what a reader should get back.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EMdasArray.Tests
{
    //Escribe archivos de prueba TSN y DLD, con los formatos que leen TSNFiles y DLDFiles, en una carpeta temporal
    static class Archivos
    {
        static readonly string carpeta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "EMdasArray-" + Guid.NewGuid())).FullName;

        public static string Ruta(string nombre)
        {
            return Path.Combine(carpeta, nombre);
        }

        //Muestra de 24 bits, little-endian, con signo
        static void Escribir24(Stream s, int valor)
        {
            // Writes the low three bytes of the two's-complement value, lowest byte first. For
            // example, -1 becomes FF FF FF and 1000 becomes E8 03 00. Any bits above bit 23 are
            // dropped.
            s.WriteByte((byte)valor);
            s.WriteByte((byte)(valor >> 8));
            s.WriteByte((byte)(valor >> 16));
        }

        //Páginas de un segundo (n_muestras = f_muestreo) desde t0
        public static string TSN(string nombre, DateTime t0, int paginas, int fm, int canales, Func<int, int, int, int> muestra)
        {
            string ruta = Ruta(nombre);
            using (FileStream s = File.Create(ruta))
            {
                for (int p = 0; p < paginas; p++)
                {
                    DateTime t = t0.AddSeconds(p);
                    byte[] h = new byte[32];
                    // The start time is stored one byte per field, with the year as an offset from
                    // 2000, so only years 2000 to 2255 fit.
                    h[0] = (byte)t.Second; h[1] = (byte)t.Minute; h[2] = (byte)t.Hour;
                    h[3] = (byte)t.Day; h[4] = (byte)t.Month; h[5] = (byte)(t.Year - 2000);
                    // The sampling rate is written little-endian at bytes 10–11 and again at
                    // 18–19; fm = 1000 gives E8 03. The channel count gets one byte.
                    h[8] = 7; h[10] = (byte)fm; h[11] = (byte)(fm >> 8);
                    h[12] = (byte)canales; h[18] = (byte)fm; h[19] = (byte)(fm >> 8);
                    s.Write(h, 0, 32);
                    // Samples are written in time order, and within each instant every channel is
                    // written in turn. A page is therefore 32 + fm·canales·3 bytes long; with fm =
                    // 4 and 2 channels that is 56 bytes.
                    for (int m = 0; m < fm; m++)
                        for (int c = 0; c < canales; c++)
                            Escribir24(s, muestra(p, m, c));
                }
            }
            return ruta;
        }

        static void Poner(byte[] arr, int pos, string texto)
        {
            // Overwrites the bytes in place starting at pos, so each field lands at a fixed offset
            // in a space-filled buffer.
            Encoding.ASCII.GetBytes(texto, 0, texto.Length, arr, pos);
        }

        //Bloques de 1000 muestras, cada uno seguido de su encabezado de 72 bytes, a 1000 muestras por segundo
        public static string DLD(string nombre, DateTime t0, int bloques, Func<int, int, int> muestra, string serie = "123456789")
        {
            string ruta = Ruta(nombre);
            using (FileStream s = File.Create(ruta))
            {
                // Every header byte that no field sets stays an ASCII space.
                byte[] h = Encoding.ASCII.GetBytes(new string(' ', 512));
                Poner(h, 32, serie);
                Poner(h, 144, t0.ToString("HHmmss")); Poner(h, 160, t0.ToString("yyyyMMdd"));
                // The end stamp is t0 plus one second per block; 3 blocks starting at 10:20:30
                // give 10:20:33.
                DateTime tf = t0.AddSeconds(bloques);
                Poner(h, 176, tf.ToString("HHmmss")); Poner(h, 192, tf.ToString("yyyyMMdd"));
                s.Write(h, 0, 512);
                for (int b = 0; b < bloques; b++)
                {
                    for (int m = 0; m < 1000; m++)
                        Escribir24(s, muestra(b, m));
                    byte[] h2 = Encoding.ASCII.GetBytes(new string(' ', 72));
                    // Block b's trailer comes after its 1000 samples and carries t0 + b seconds,
                    // time at offset 12 and date at offset 23.
                    Poner(h2, 12, t0.AddSeconds(b).ToString("HHmmss")); Poner(h2, 23, t0.AddSeconds(b).ToString("yyyyMMdd"));
                    s.Write(h2, 0, 72);
                }
            }
            return ruta;
        }
    }
}
