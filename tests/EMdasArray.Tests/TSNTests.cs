/*
 * Checks TSNFiles on files built by Archivos.TSN: windowed page loading, copying a window, header
 * reading and sample-by-sample subtraction of two recordings. Both subtraction methods,
 * copy_substract_TSN and copy_substract_Nodes, are run through the same theories. Out-of-range
 * windows must return -1 and leave both the source and the output path free for the next call.
 */
using System;
using Xunit;

namespace EMdasArray.Tests
{
    public class TSNTests
    {
        static readonly DateTime t0 = new DateTime(2024, 3, 5, 10, 20, 30);

        //Canal 0 positivo, canal 1 negativo
        static int Muestra(int p, int m, int c)
        {
            // The +1 keeps every sample nonzero, and channel 1 is the negative of channel 0. Page
            // 2, sample 3 is 2004 on channel 0 and -2004 on channel 1.
            return (c == 0 ? 1 : -1) * (1000 * p + m + 1);
        }

        [Fact]
        public void open_TSN_all_page_carga_las_paginas_de_la_ventana()
        {
            string file = Archivos.TSN("ver.ts3", t0, 5, 4, 2, Muestra);
            TSNFiles tsn = new TSNFiles();

            // The window includes both ends, so pages 1, 2 and 3 load: three pages of 4 samples
            // make 12 columns, and column k comes from page 1 + k/4.
            Assert.Equal(1, tsn.open_TSN_all_page(file, t0.AddSeconds(1), t0.AddSeconds(3)));
            Assert.Equal(12, tsn.datos.GetLength(1));
            for (int k = 0; k < 12; k++)
            {
                Assert.Equal(Muestra(1 + k / 4, k % 4, 0), tsn.datos[0, k]);
                Assert.Equal(Muestra(1 + k / 4, k % 4, 1), tsn.datos[1, k]);
            }

            //Ventana después del final: regresa -1, cierra el avance y el registro
            Assert.Equal(-1, tsn.open_TSN_all_page(file, t0.AddSeconds(10), t0.AddSeconds(12)));
            // No progress form may remain open after the failed read.
            Assert.Empty(System.Windows.Forms.Application.OpenForms);
            // FileShare.None throws if the source is still open after the failed call.
            System.IO.File.Open(file, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None).Close();
        }

        [Fact]
        public void copy_TSN_deja_solo_las_paginas_de_la_ventana()
        {
            string file = Archivos.TSN("cortar.ts3", t0, 5, 4, 2, Muestra);
            string destino = Archivos.Ruta("corte.ts3");
            TSNFiles tsn = new TSNFiles();

            Assert.Equal(1, tsn.copy_TSN(file, destino, t0.AddSeconds(1), t0.AddSeconds(2)));
            // Two pages of 32 header bytes plus 4 samples × 2 channels × 3 bytes each give 2 × 56
            // = 112 bytes.
            Assert.Equal(2 * (32 + 4 * 2 * 3), new System.IO.FileInfo(destino).Length);
            Assert.Equal(1, tsn.getinfo(destino));
            Assert.Equal(t0.AddSeconds(1), tsn.ini);
            Assert.Equal(t0.AddSeconds(2), tsn.fin);

            //Ventana después del final: regresa -1 y deja libre el destino para el siguiente intento
            Assert.Equal(-1, tsn.copy_TSN(file, Archivos.Ruta("fuera.ts3"), t0.AddSeconds(10), t0.AddSeconds(12)));
            // The same output path is reused right after a failed copy, so the failure must not
            // leave that file locked or half-written in a way that blocks the next copy.
            Assert.Equal(1, tsn.copy_TSN(file, Archivos.Ruta("fuera.ts3"), t0.AddSeconds(1), t0.AddSeconds(2)));
        }

        [Fact]
        public void getinfo_lee_la_frecuencia_de_los_bytes_18_y_19()
        {
            string file = Archivos.TSN("info.ts3", t0, 5, 1000, 1, Muestra);
            TSNFiles tsn = new TSNFiles();

            Assert.Equal(1, tsn.getinfo(file));
            Assert.Equal(1000, tsn.header.f_muestreo);
            Assert.Equal(t0, tsn.ini);
            // Five pages from t0 give fin = t0+4, the start of the last page and not the end of
            // the recording.
            Assert.Equal(t0.AddSeconds(4), tsn.fin);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void la_resta_da_file1_menos_file0_en_cada_pagina(bool nodos)
        {
            // The expected difference is 4·Muestra - 3000. Page 0, sample 0, channel 0 gives -2995
            // - 1 = -2996.
            Func<int, int, int, int> muestra1 = (p, m, c) => 5 * Muestra(p, m, c) - 3000;
            string file0 = Archivos.TSN("resta0.ts3", t0, 3, 4, 2, Muestra);
            string file1 = Archivos.TSN("resta1.ts3", t0, 3, 4, 2, muestra1);
            string destino = Archivos.Ruta("resta.ts3");
            TSNFiles tsn = new TSNFiles();

            int r = nodos ? tsn.copy_substract_Nodes(file0, file1, destino, t0, t0.AddSeconds(2))
                          : tsn.copy_substract_TSN(file0, file1, destino, t0, t0.AddSeconds(2));
            Assert.Equal(1, r);
            Assert.Equal(1, tsn.open_TSN_all_page(destino, t0, t0.AddSeconds(2)));
            for (int k = 0; k < 12; k++)
                for (int c = 0; c < 2; c++)
                    Assert.Equal(muestra1(k / 4, k % 4, c) - Muestra(k / 4, k % 4, c), tsn.datos[c, k]);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void la_resta_termina_donde_termina_el_registro_mas_corto(bool nodos)
        {
            string file0 = Archivos.TSN("largo0.ts3", t0, 5, 4, 2, Muestra);
            string file1 = Archivos.TSN("corto1.ts3", t0, 3, 4, 2, Muestra);
            string destino = Archivos.Ruta("resta_corta.ts3");
            TSNFiles tsn = new TSNFiles();
            Func<DateTime, DateTime, int> restar = (inicio, final) => nodos ? tsn.copy_substract_Nodes(file0, file1, destino, inicio, final)
                                                                            : tsn.copy_substract_TSN(file0, file1, destino, inicio, final);

            //Ventanas después del final de file0 y de file1: regresa -1 y deja libre el destino
            Assert.Equal(-1, restar(t0.AddSeconds(10), t0.AddSeconds(12)));
            // file1 has only pages t0 to t0+2, so a window starting at t0+3 lies after its end and
            // fails even though file0 still covers it.
            Assert.Equal(-1, restar(t0.AddSeconds(3), t0.AddSeconds(4)));
            // The window runs to t0+4, but the output stops at file1's last page, so fin is t0+2.
            Assert.Equal(1, restar(t0, t0.AddSeconds(4)));
            Assert.Equal(1, tsn.getinfo(destino));
            Assert.Equal(t0.AddSeconds(2), tsn.fin);
        }
    }
}
