/*
 * Checks DLDFiles against files built by Archivos.DLD: header times and serial, conversion to a
 * TSN node file, windowed reading and full reading. Each sample value is unique for its block and
 * position, so a dropped, repeated or misplaced sample fails the comparison.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace EMdasArray.Tests
{
    public class DLDTests
    {
        static readonly DateTime t0 = new DateTime(2024, 3, 5, 10, 20, 30);

        static int Muestra(int b, int m)
        {
            // Signs alternate within a block and the magnitude encodes the position. Block 2,
            // sample 5 gives -2005; block 2, sample 4 gives 2004.
            return (m % 2 == 0 ? 1 : -1) * (1000 * b + m);
        }

        [Fact]
        public void getinfo_da_inicio_y_fin_del_encabezado()
        {
            string file = Archivos.DLD("info.dld", t0, 3, Muestra);
            DLDFiles dld = new DLDFiles();

            Assert.Equal(1, dld.getinfo(file));
            Assert.Equal(t0, dld.ini);
            Assert.Equal(t0.AddSeconds(3), dld.fin);
            Assert.Equal(123456789, dld.header.serie);
        }

        [Fact]
        public void Copy_Node_se_lee_como_TSN_con_su_frecuencia()
        {
            // The serial "000012345" has leading zeros so the test can check that it is read as
            // the number 12345.
            string file = Archivos.DLD("convertir.dld", t0, 6, Muestra, "000012345");
            string destino = Archivos.Ruta("nodo.ts3");

            //Ventanas fuera del registro: regresa -1 y deja libre el destino para el siguiente intento
            Assert.Equal(-1, new DLDFiles().Copy_Node(file, destino, t0.AddSeconds(-5), t0.AddSeconds(1)));
            Assert.Equal(-1, new DLDFiles().Copy_Node(file, destino, t0.AddSeconds(10), t0.AddSeconds(12)));
            // Window t0+2 to t0+4 on a six-block file. The node file that results reports 1000 Hz,
            // and its ini and fin are t0+2 and t0+3, fin being the start of the last page. So two
            // pages, 2000 samples, are read back.
            Assert.Equal(1, new DLDFiles().Copy_Node(file, destino, t0.AddSeconds(2), t0.AddSeconds(4)));
            TSNFiles tsn = new TSNFiles();
            Assert.Equal(1, tsn.getinfo(destino));
            Assert.Equal(1000, tsn.header.f_muestreo);
            Assert.Equal(12345, tsn.header.serie);
            Assert.Equal(t0.AddSeconds(2), tsn.ini);
            Assert.Equal(t0.AddSeconds(3), tsn.fin);

            Assert.Equal(1, tsn.open_TSN_all_page(destino, t0.AddSeconds(2), t0.AddSeconds(3)));
            for (int k = 0; k < 2000; k++)
                Assert.Equal(Muestra(2 + k / 1000, k % 1000), tsn.datos[0, k]);
        }

        [Fact]
        public void Open_DLD_all_page_en_la_ventana_de_getinfo_lee_todos_los_bloques()
        {
            string file = Archivos.DLD("ver.dld", t0, 6, Muestra);
            DLDFiles dld = new DLDFiles();
            dld.getinfo(file);

            // The read runs on a worker task with a 20-second limit, so a reader that never
            // finishes fails this test instead of hanging the whole run.
            Task<int> lectura = Task.Run(() => dld.Open_DLD_all_page(file, dld.ini, dld.fin));
            Assert.True(lectura.Wait(20000), "Open_DLD_all_page no termina");
            Assert.Equal(1, lectura.Result);

            TSNFiles x = dld.getX();
            Assert.Equal(1, x.datos.GetLength(0));
            Assert.Equal(6000, x.datos.GetLength(1));
            for (int k = 0; k < 6000; k++)
                Assert.Equal(Muestra(k / 1000, k % 1000), x.datos[0, k]);

            //Ventana después del final: regresa -1 y cierra el registro
            Assert.Equal(-1, dld.Open_DLD_all_page(file, t0.AddSeconds(10), t0.AddSeconds(12)));
            // Opening the file with FileShare.None throws if the failed call above still holds it
            // open.
            File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        }

        [Fact]
        public void open_DLD_all_lee_cada_pagina_y_getX_la_entrega()
        {
            string file = Archivos.DLD("todo.dld", t0, 6, Muestra);
            DLDFiles dld = new DLDFiles();

            Assert.Equal(1, dld.open_DLD_all(file));
            TSNFiles x = dld.getX();
            Assert.Equal(1000, x.header.f_muestreo);
            Assert.Equal(dld.largo, x.datos.GetLength(1));
            for (int k = 0; k < dld.largo; k++)
                Assert.Equal(Muestra(k / 1000, k % 1000), x.datos[0, k]);
            // Consecutive time values must differ by 1/1000 s, matching 1000 samples per second;
            // the comparison uses 4 decimal places.
            Assert.Equal(0.001, x.tiempo[1] - x.tiempo[0], 4);
        }
    }
}
