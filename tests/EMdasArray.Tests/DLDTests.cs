using System;
using System.Threading.Tasks;
using Xunit;

namespace EMdasArray.Tests
{
    public class DLDTests
    {
        static readonly DateTime t0 = new DateTime(2024, 3, 5, 10, 20, 30);

        static int Muestra(int b, int m)
        {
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
    }
}
