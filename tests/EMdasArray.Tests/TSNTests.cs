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
            return (c == 0 ? 1 : -1) * (1000 * p + m + 1);
        }

        [Fact]
        public void open_TSN_all_page_carga_las_paginas_de_la_ventana()
        {
            string file = Archivos.TSN("ver.ts3", t0, 5, 4, 2, Muestra);
            TSNFiles tsn = new TSNFiles();

            Assert.Equal(1, tsn.open_TSN_all_page(file, t0.AddSeconds(1), t0.AddSeconds(3)));
            Assert.Equal(12, tsn.datos.GetLength(1));
            for (int k = 0; k < 12; k++)
            {
                Assert.Equal(Muestra(1 + k / 4, k % 4, 0), tsn.datos[0, k]);
                Assert.Equal(Muestra(1 + k / 4, k % 4, 1), tsn.datos[1, k]);
            }
        }

        [Fact]
        public void copy_TSN_deja_solo_las_paginas_de_la_ventana()
        {
            string file = Archivos.TSN("cortar.ts3", t0, 5, 4, 2, Muestra);
            string destino = Archivos.Ruta("corte.ts3");
            TSNFiles tsn = new TSNFiles();

            Assert.Equal(1, tsn.copy_TSN(file, destino, t0.AddSeconds(1), t0.AddSeconds(2)));
            Assert.Equal(2 * (32 + 4 * 2 * 3), new System.IO.FileInfo(destino).Length);
            Assert.Equal(1, tsn.getinfo(destino));
            Assert.Equal(t0.AddSeconds(1), tsn.ini);
            Assert.Equal(t0.AddSeconds(2), tsn.fin);

            Assert.Equal(-1, tsn.copy_TSN(file, Archivos.Ruta("fuera.ts3"), t0.AddSeconds(10), t0.AddSeconds(12)));
        }
    }
}
