/*
 * Main window: its menu handlers open and save shot files in single or 3D form, and read, cut,
 * subtract and view TSN and node records inside the time window set by the Inicio and Final
 * pickers. They also convert geographic coordinates to UTM. Results replace the text in
 * textBoxSalida and errors appear in a modal box. Data being viewed is stored in datosGrafica and
 * drawn only by the panel's Paint handler. The info handlers load a record's start and end into
 * the pickers, so running info first makes later actions use the whole record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EMdasArray
{
    public partial class Form1 : Form
    {
        const string filtroShot = "Shot (*.stn)|*.stn|Todos (*.*)|*.*";
        const string filtroTodos = "Todos (*.*)|*.*";
        const string formatoFecha = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Replaced only after a read succeeds, so a failed open leaves the previous shot available
        /// to guardar.
        /// </summary>
        objShot shot = null; //shot abierto
        /// <summary>
        /// Null means nothing is drawn. Otherwise GetLength(0) is the channel count and
        /// GetLength(1) the sample count.
        /// </summary>
        double[,] datosGrafica = null; //último registro leído: un renglón por canal

        public Form1()
        {
            InitializeComponent();
        }

        //Regresa el archivo elegido, o null si se cancela
        private string abrirArchivo(string titulo, string filtro)
        {
            // The same dialog instance is reused, so the title and filter are reset on every call.
            openFileDialog1.Title = titulo;
            openFileDialog1.Filter = filtro;
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK) return null;
            return openFileDialog1.FileName;
        }

        private string guardarArchivo(string titulo, string filtro)
        {
            // Save counterpart of abrirArchivo: returns the chosen path, or null if the dialog is
            // not confirmed.
            saveFileDialog1.Title = titulo;
            saveFileDialog1.Filter = filtro;
            if (saveFileDialog1.ShowDialog(this) != DialogResult.OK) return null;
            return saveFileDialog1.FileName;
        }

        private void escribir(params string[] lineas)
        {
            // Replaces the whole output rather than appending, putting each argument on its own
            // CRLF-separated line.
            textBoxSalida.Text = string.Join("\r\n", lineas);
        }

        private void fallo(string mensaje)
        {
            // Modal and owned by this form. Every caller returns right after it.
            MessageBox.Show(this, mensaje, "EMdasArray", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void dibujar(double[,] datos)
        {
            // Only stores the data and invalidates the panel, so panelGrafica_Paint does the
            // drawing on its next paint.
            datosGrafica = datos;
            panelGrafica.Invalidate();
        }

        //SHOT
        private void abrirShotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            abrir(false);
        }

        private void abrirShot3DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            abrir(true);
        }

        private void abrir(bool array)
        {
            // Cancelling the dialog returns before any object is created.
            string file = abrirArchivo("Abrir shot", filtroShot);
            if (file == null) return;
            objShot nuevo = new objShot();
            // array selects the 3D reader. A negative result from either reader counts as failure.
            int r = array ? nuevo.abrirShot3D(file) : nuevo.abrirShot(file);
            if (r < 0)
            {
                fallo("No se pudo leer el shot " + file);
                return;
            }
            shot = nuevo;
            List<string> lineas = new List<string>();
            // The +2 counts the transmitter and remote station, which are held outside the
            // Estaciones array.
            lineas.Add(shot.filename + ": " + (shot.objLstEst.Estaciones.Length + 2) + " estaciones");
            lineas.Add(describir("Transmisor", shot.objLstEst.Transmisor));
            lineas.Add(describir("Remota", shot.objLstEst.EstacionRemota));
            foreach (objEstaciones est in shot.objLstEst.Estaciones)
            {
                lineas.Add(describir("Estacion", est));
            }
            escribir(lineas.ToArray());
        }

        private string describir(string nombre, objEstaciones est)
        {
            // One tab-separated line with the station's file name, serial number and channel.
            return nombre + "\t" + est.filename + "\tserie " + est.serie + "\tcanal " + est.canal;
        }

        private void guardarShotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            guardar(false);
        }

        private void guardarShot3DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            guardar(true);
        }

        private void guardar(bool array)
        {
            // Saving needs a shot loaded earlier through abrir.
            if (shot == null)
            {
                fallo("No hay un shot abierto");
                return;
            }
            string file = guardarArchivo("Guardar shot", filtroShot);
            if (file == null) return;
            // array selects the 3D writer, mirroring the choice made in abrir.
            if (array) shot.escribirShot3D(file);
            else shot.escribirShot(file);
            escribir("Shot guardado en " + file);
        }

        //TSN
        private void infoTSNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string file = abrirArchivo("Registro TSN", filtroTodos);
            if (file == null) return;
            TSNFiles tsn = new TSNFiles();
            // A negative result from getinfo means the header could not be read, and the pickers
            // are left unchanged.
            if (tsn.getinfo(file) < 0)
            {
                fallo("No se pudo leer el registro TSN " + file);
                return;
            }
            // Copies the record's span into the window pickers, which copiar, restar and the view
            // handlers read.
            Inicio.Value = tsn.ini;
            Final.Value = tsn.fin;
            escribir("ini: " + tsn.ini.ToString(formatoFecha), "fin: " + tsn.fin.ToString(formatoFecha),
                "canales: " + tsn.header.canales, "f_muestreo: " + tsn.header.f_muestreo);
        }

        private void cortarTSNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The method group binds copy_TSN to a new TSNFiles and matches copiar's delegate:
            // source, destination, start, end.
            copiar("Registro TSN a cortar", new TSNFiles().copy_TSN);
        }

        //Copia la ventana de tiempo de un registro a un TSN nuevo
        private void copiar(string titulo, Func<string, string, DateTime, DateTime, int> copia)
        {
            // Asks for the source first, then the destination. Cancelling either one stops before
            // anything is written.
            string file = abrirArchivo(titulo, filtroTodos);
            if (file == null) return;
            string destino = guardarArchivo("Destino TSN", filtroTodos);
            if (destino == null) return;
            // A negative result is reported as the time window falling outside the source.
            if (copia(file, destino, Inicio.Value, Final.Value) < 0)
            {
                fallo("La ventana de tiempo no esta en " + file);
                return;
            }
            escribir("TSN guardado en " + destino);
        }

        private void restarTSNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            restar(false);
        }

        //Guarda file1 - file0 en la ventana de tiempo
        private void restar(bool nodos)
        {
            // Dialog order is file0 (subtracted), then file1, then the destination. nodos chooses
            // the node routine over the TSN one.
            string file0 = abrirArchivo("Registro TSN que se resta (file0)", filtroTodos);
            if (file0 == null) return;
            string file1 = abrirArchivo("Registro TSN (file1)", filtroTodos);
            if (file1 == null) return;
            string destino = guardarArchivo("Destino de la resta", filtroTodos);
            if (destino == null) return;
            TSNFiles tsn = new TSNFiles();
            int r = nodos ? tsn.copy_substract_Nodes(file0, file1, destino, Inicio.Value, Final.Value)
                          : tsn.copy_substract_TSN(file0, file1, destino, Inicio.Value, Final.Value);
            if (r < 0)
            {
                fallo("La ventana de tiempo no esta en los dos registros");
                return;
            }
            escribir("Resta guardada en " + destino);
        }

        private void verTSNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string file = abrirArchivo("Registro TSN", filtroTodos);
            if (file == null) return;
            TSNFiles tsn = new TSNFiles();
            // Loads only the samples between Inicio and Final into tsn.datos.
            if (tsn.open_TSN_all_page(file, Inicio.Value, Final.Value) < 0)
            {
                fallo("La ventana de tiempo no esta en " + file);
                return;
            }
            // The channel and sample counts come from the two dimensions of the datos array just
            // plotted.
            dibujar(tsn.datos);
            escribir(file, "canales: " + tsn.datos.GetLength(0), "muestras: " + tsn.datos.GetLength(1));
        }

        //NODOS
        private void infoNodosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string file = abrirArchivo("Registro de nodo", filtroTodos);
            if (file == null) return;
            DLDFiles dld = new DLDFiles();
            if (dld.getinfo(file) < 0)
            {
                fallo("No se pudo leer el registro de nodo " + file);
                return;
            }
            // Same role as in the TSN info handler: the node record's span becomes the default
            // window.
            Inicio.Value = dld.ini;
            Final.Value = dld.fin;
            escribir("ini: " + dld.ini.ToString(formatoFecha), "fin: " + dld.fin.ToString(formatoFecha),
                "serie: " + dld.header.serie);
        }

        private void convertirNodosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same copiar flow, with Copy_Node bound to a new DLDFiles as the copy step.
            copiar("Registro de nodo a convertir", new DLDFiles().Copy_Node);
        }

        private void restarNodosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            restar(true);
        }

        private void verNodosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string file = abrirArchivo("Registro de nodo", filtroTodos);
            if (file == null) return;
            DLDFiles dld = new DLDFiles();
            if (dld.Open_DLD_all_page(file, Inicio.Value, Final.Value) < 0)
            {
                fallo("La ventana de tiempo no esta en " + file);
                return;
            }
            // getX returns the node data as a TSNFiles, so it is plotted and reported the same way
            // as a TSN record.
            TSNFiles tsn = dld.getX();
            dibujar(tsn.datos);
            escribir(file, "serie: " + tsn.header.serie, "muestras: " + tsn.datos.GetLength(1));
        }

        //UTM
        private void convertirUTMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            double lon, lat;
            // The invariant culture makes the dot the decimal separator whatever the system locale
            // is.
            if (!double.TryParse(textBoxLon.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out lon)
                || !double.TryParse(textBoxLat.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out lat))
            {
                fallo("Longitud y latitud en grados decimales");
                return;
            }
            UTMtransform utm = new UTMtransform();
            // Semi-axes 6378137 and 6356752.314245 m. The last argument is 0 for negative
            // latitudes and 1 otherwise, so -19.4 passes 0.
            utm.GEOtoUTM(lon, lat, new Ellipsoid(6378137, 6356752.314245), lat < 0 ? 0 : 1); //WGS84
            // F2 with the invariant culture prints two decimals with a dot.
            escribir("E: " + utm.E.ToString("F2", CultureInfo.InvariantCulture),
                "N: " + utm.N.ToString("F2", CultureInfo.InvariantCulture));
        }

        //Cada canal en su franja, escalado entre su mínimo y su máximo
        private void panelGrafica_Paint(object sender, PaintEventArgs e)
        {
            // At least two samples are needed because x positions divide by n - 1.
            if (datosGrafica == null || datosGrafica.GetLength(1) < 2) return;
            int canales = datosGrafica.GetLength(0);
            int n = datosGrafica.GetLength(1);
            // The step grows with n/2000. Below 4000 samples every sample is drawn (3999 gives
            // paso 1). For n = 10000, paso is 5 and (9999)/5 + 1 = 2000 points.
            int paso = Math.Max(1, n / 2000);
            float ancho = panelGrafica.ClientSize.Width;
            // Each channel gets an equal horizontal strip, and channel c spans from alto*c to
            // alto*(c+1).
            float alto = (float)panelGrafica.ClientSize.Height / canales;
            for (int c = 0; c < canales; c++)
            {
                double min = double.MaxValue, max = double.MinValue;
                // Min and max scan every sample, not only the decimated ones, so the scale
                // reflects the full record.
                for (int i = 0; i < n; i++)
                {
                    min = Math.Min(min, datosGrafica[c, i]);
                    max = Math.Max(max, datosGrafica[c, i]);
                }
                // A flat channel would give zero range. Using 1 avoids dividing by zero and draws
                // the line on the strip's bottom edge.
                double rango = max > min ? max - min : 1;
                PointF[] puntos = new PointF[(n - 1) / paso + 1];
                for (int k = 0; k < puntos.Length; k++)
                {
                    int i = k * paso;
                    // x spreads sample indexes across the width. y puts the minimum at the strip
                    // bottom and the maximum at its top, so a value halfway lands at alto*(c+0.5).
                    puntos[k] = new PointF(ancho * i / (n - 1), alto * (c + 1) - (float)((datosGrafica[c, i] - min) / rango) * alto);
                }
                e.Graphics.DrawLines(Pens.Blue, puntos);
            }
        }
    }
}
