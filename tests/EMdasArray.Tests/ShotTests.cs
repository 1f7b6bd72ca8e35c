/*
 * Checks that objShot reads station lists written as "\t;\t"-separated lines and gets the same
 * values back after saving. The first line is the transmitter, the second the remote station, and
 * each later line one array station. Estacion builds a line with a fixed field order, with y1 and
 * y2 holding either numbers or calibration names. The round trip covers the 2D format
 * (abrirShot/escribirShot) and the 3D format (abrirShot3D/escribirShot3D), which adds a second
 * component at the end of each line.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace EMdasArray.Tests
{
    public class ShotTests
    {
        static string Linea(params object[] campos)
        {
            return string.Join("\t;\t", campos);
        }

        //Estación como la escriben toStringTrans, toStringRem y toString: calibraciones (o Yt1 y Yt2), calHy, res, carg y corte antes de los archivos
        static string Estacion(string nombre, int serie, string y1, string y2)
        {
            // In this field order, 3 is read as tipo and the 2 near the end as QC. The slots "ff"
            // to "fr" become the filtered, stacked and telluric-noise file names, among others.
            return Linea(nombre, nombre + ".TS3", serie, 3, 1, 2, 0, 10, 0, 0, 0, 1, "0.5",
                y1, y2, "calHy", 0, 0, 0, "ff", "fs", "fi", "fm", "fr", 2, "0.5");
        }

        //Los campos de texto se leen con los tabuladores del separador "\t;\t"
        static string[] Limpios(params string[] campos)
        {
            // The separator is split only on ';', so the text fields keep the tab on each side and
            // are trimmed before comparing.
            return Array.ConvertAll(campos, c => c.Trim());
        }

        [Fact]
        public void abrirShot_lee_lo_que_escribirShot_guarda()
        {
            string file = Archivos.Ruta("shot.stn");
            // Four lines give a transmitter, a remote station and two array stations. Station e1
            // puts names where the others put numbers, so its "cal" must come back in calibracion
            // and not as Yt1.
            File.WriteAllLines(file, new[] { Estacion("tx", 100, "2.5", "3.5"), Estacion("rem", 200, "2.5", "3.5"), Estacion("e1", 301, "cal", "calHx"), Estacion("e2", 302, "2.5", "3.5") });
            objShot shot = new objShot();

            Assert.Equal(1, shot.abrirShot(file));
            Assert.Equal(new[] { "ff", "ff", "ff" }, Limpios(shot.objLstEst.Transmisor.fileFiltrada, shot.objLstEst.EstacionRemota.fileFiltrada, shot.objLstEst.Estaciones[0].fileFiltrada));
            Assert.Equal(2, shot.objLstEst.Estaciones.Length);
            Assert.Equal(3, shot.objLstEst.Estaciones[0].tipo);
            Assert.Equal(2, shot.objLstEst.Estaciones[0].QC);

            //Guarda con coma decimal en la cultura del equipo
            string guardado = Archivos.Ruta("guardado.stn");
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            // Under de-DE the decimal separator is a comma. Reading 2.5 and 3.5 back after saving
            // shows the writer and reader agree on the format. The previous culture is restored in
            // finally so later tests run in the original culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try { shot.escribirShot(guardado); }
            finally { Thread.CurrentThread.CurrentCulture = cultura; }

            Assert.Equal(1, shot.abrirShot(guardado));
            Assert.Equal(100, shot.objLstEst.Transmisor.serie);
            Assert.Equal(new[] { 2.5, 3.5, 2.5 }, new[] { shot.objLstEst.Transmisor.Yt1, shot.objLstEst.EstacionRemota.Yt2, shot.objLstEst.Estaciones[1].Yt1 });
            Assert.Equal(new[] { "cal", "fs", "fr" }, Limpios(shot.objLstEst.Estaciones[0].calibracion, shot.objLstEst.EstacionRemota.fileStackeada, shot.objLstEst.Estaciones[1].fileRuidoTelurico));
            Assert.Equal(302, shot.objLstEst.Estaciones[1].serie);
        }

        [Fact]
        public void abrirShot_con_pocos_campos_regresa_menos_uno()
        {
            string file = Archivos.Ruta("corto.stn");
            // The third line stops after five fields, so abrirShot must return -1 rather than read
            // beyond the end of the line.
            File.WriteAllLines(file, new[] { Estacion("tx", 100, "cal", "calHx"), Estacion("rem", 200, "cal", "calHx"), Linea("e1", "e1.TS3", 301, 3, 1) });
            Assert.Equal(-1, new objShot().abrirShot(file));
        }

        [Fact]
        public void abrirShot3D_lee_lo_que_escribirShot3D_guarda()
        {
            //Como la escribe toString3D: Yt1, Yt2, calHy, res, carg y canal2 antes de los archivos; QC, SP y V; luego la segunda componente
            string estacion3D = Linea("e1", "e1.TS3", 301, 3, 1, 2, 0, 10, 0, 0, 0, 1, "0.5",
                5, 6, "calHy", 0, 0, 7, "ff", "fs", "fi", "fm", "fr", 2, "0.5", 0, "e1b", "e1b.TS3", 401, 7);
            string file = Archivos.Ruta("array.stn");
            File.WriteAllLines(file, new[] { Estacion("tx", 100, "cal", "calHx"), Estacion("rem", 200, "cal", "calHx"), estacion3D });
            objShot shot = new objShot();

            Assert.Equal(1, shot.abrirShot3D(file));
            string guardado = Archivos.Ruta("array_guardado.stn");
            shot.escribirShot3D(guardado);

            Assert.Equal(1, shot.abrirShot3D(guardado));
            objEstaciones e = shot.objLstEst.Estaciones[0];
            Assert.Equal(new[] { "calHy", "ff", "fr", "e1b", "e1b.TS3" }, Limpios(e.calibracionHy, e.fileFiltrada, e.fileRuidoTelurico, e.filename2, e.file2));
            // The second-component serial and channel, and QC, must survive the 3D save and
            // reload.
            Assert.Equal(new long[] { 2, 401, 7 }, new[] { e.QC, e.serie2, e.canal2 });
            Assert.Equal(6, e.Yt2);
        }
    }
}
