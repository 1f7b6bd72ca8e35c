using System;
using System.IO;
using Xunit;

namespace EMdasArray.Tests
{
    public class ShotTests
    {
        static string Linea(params object[] campos)
        {
            return string.Join("\t;\t", campos);
        }

        //Estación con calibraciones (ToEstacionesTrans, ToEstacionesRem y ToEstaciones): 26 campos
        static string Estacion(string nombre, int serie, int canal)
        {
            return Linea(nombre, nombre + ".TS3", serie, canal, 1, 2, 0, 10, 0, 0, 0, 1, 0.5,
                "cal", "calHx", "calHy", "ff", "fs", "fi", "fm", "fr", 1, 0.5, 0, 0, 0);
        }

        static string[] Campos(string linea)
        {
            return Array.ConvertAll(linea.Split(';'), c => c.Trim());
        }

        [Fact]
        public void abrirShot_lee_cada_estacion_y_escribirShot_las_guarda()
        {
            string file = Archivos.Ruta("shot.stn");
            File.WriteAllLines(file, new[] { Estacion("tx", 100, 1), Estacion("rem", 200, 2), Estacion("e1", 301, 3), Estacion("e2", 302, 4) });
            objShot shot = new objShot();

            Assert.Equal(1, shot.abrirShot(file));
            Assert.Equal(100, shot.objLstEst.Transmisor.serie);
            Assert.Equal(200, shot.objLstEst.EstacionRemota.serie);
            Assert.Equal(2, shot.objLstEst.Estaciones.Length);
            Assert.Equal(301, shot.objLstEst.Estaciones[0].serie);
            Assert.Equal(302, shot.objLstEst.Estaciones[1].serie);
            Assert.Equal(3, shot.objLstEst.Estaciones[0].tipo);

            string guardado = Archivos.Ruta("guardado.stn");
            shot.escribirShot(guardado);
            string[] lineas = File.ReadAllLines(guardado);
            Assert.Equal(4, lineas.Length);
            Assert.Equal(new[] { "tx", "rem", "e1", "e2" }, Array.ConvertAll(lineas, l => Campos(l)[0]));
            Assert.Equal("302", Campos(lineas[3])[2]);
        }

        [Fact]
        public void abrirShot_con_pocos_campos_regresa_menos_uno()
        {
            string file = Archivos.Ruta("corto.stn");
            File.WriteAllLines(file, new[] { Estacion("tx", 100, 1), Estacion("rem", 200, 2), Linea("e1", "e1.TS3", 301, 3, 1) });
            Assert.Equal(-1, new objShot().abrirShot(file));
        }

        [Fact]
        public void shot3D_guarda_serie2_y_canal2()
        {
            string file = Archivos.Ruta("array.stn");
            string estacion3D = Linea("e1", "e1.TS3", 301, 3, 1, 2, 0, 10, 0, 0, 0, 1, 0.5,
                5, 6, "calHy", "ff", "fs", "fi", "fm", "fr", 1, 0.5, 0, "e1b", "e1b.TS3", 401, 7);
            File.WriteAllLines(file, new[] { Estacion("tx", 100, 1), Estacion("rem", 200, 2), estacion3D });
            objShot shot = new objShot();

            Assert.Equal(1, shot.abrirShot3D(file));
            string guardado = Archivos.Ruta("array_guardado.stn");
            shot.escribirShot3D(guardado);

            string[] campos = Campos(File.ReadAllLines(guardado)[2]);
            Assert.Equal("401", campos[15]);
            Assert.Equal("7", campos[18]);
            Assert.Equal(new[] { "e1b", "e1b.TS3", "401", "7" }, new[] { campos[26], campos[27], campos[28], campos[29] });
        }
    }
}
