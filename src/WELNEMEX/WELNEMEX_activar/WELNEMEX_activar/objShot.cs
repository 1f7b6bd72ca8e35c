/*
 * Loads and saves a shot file: the first line is the transmitter record, the second the remote
 * station, and each further line one station, all held in objLstEst. Opening parses each line with
 * the matching objEstaciones reader and passes the record to listEstaciones.Agregar with 1, 2 or 3
 * for those three kinds. Writing emits objLstEst.Transmisor, EstacionRemota and each Estaciones
 * element in the same order. The plain and 3D variants differ only in the station-line layout, so
 * a file is read with the variant that wrote it.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace EMdasArray
{
   public class objShot
    {
       public string filename;
        public string shotFile;
        public listEstaciones objLstEst;
      
       private string filterFile;
        private string stackFile;
        /// <summary>
        /// No method here sets Tini or Tfin after the constructor.
        /// </summary>
        public DateTime Tini;
        public DateTime Tfin;

        public objShot()
        {
            filename = "";
            shotFile = "";
            objLstEst = new listEstaciones();
            filterFile = "";
            stackFile = "";
            Tini = new DateTime(2000,1,1,0,0,0);
            Tfin = new DateTime(2000,1,1,0,0,0);
        }

        /// <summary>
        /// Returns 1 after every line has parsed, or -1 as soon as one line fails. objLstEst is
        /// replaced by a new list first, so after a failure it holds only the records added before
        /// the bad line. filename is the last '\\'-separated path segment without its last four
        /// characters: C:\shots\S01.stn gives S01.
        /// </summary>
        public int abrirShot(string file)
        {
            objEstaciones EstTr = new objEstaciones();
            objEstaciones EstEr = new objEstaciones();
            // The same Est instance is parsed and passed to Agregar for every station line, and
            // fields a line does not set keep the values from the previous line.
            objEstaciones Est = new objEstaciones();
            string linea;
            string[] nombres = file.Split('\\');

            objLstEst = new listEstaciones();
            shotFile = file;
            filename = nombres[nombres.Length - 1].Substring(0, nombres[nombres.Length - 1].Length - 4);

            //Cargo el archivo
            StreamReader archivo = new StreamReader(file);
            //Transmisor
            linea = archivo.ReadLine();
            if (EstTr.ToEstacionesTrans(linea) < 0)
            {
                return -1;
            }
            objLstEst.Agregar(EstTr, 1);

            //Estación remota
            linea = archivo.ReadLine();
            if (EstEr.ToEstacionesRem(linea) < 0)
            {
                return -1;
            }
            objLstEst.Agregar(EstEr, 2);
            //Resto de las estaciones
            linea = archivo.ReadLine();
            while (linea != null)
            {
                // ToEstaciones returns only 1 or -1, so testing below 1 matches the below-0 tests
                // used for the first two lines.
                if (Est.ToEstaciones(linea) < 1)
                {
                    return -1;
                }
                objLstEst.Agregar(Est, 3);

                linea = archivo.ReadLine();
            }
            archivo.Close();
            return 1;
        }


        //Abre shots de ARray
        public int abrirShot3D(string file)
        {
            // Same flow as abrirShot, except that station lines are parsed with ToEstaciones3D,
            // the layout escribirShot3D writes.
            objEstaciones EstTr = new objEstaciones();
            objEstaciones EstEr = new objEstaciones();
            objEstaciones Est = new objEstaciones();
            string linea;
            string[] nombres = file.Split('\\');

            objLstEst = new listEstaciones();
            shotFile = file;
            filename = nombres[nombres.Length - 1].Substring(0, nombres[nombres.Length - 1].Length - 4);
            Console.WriteLine(filename);
            //Cargo el archivo
            StreamReader archivo = new StreamReader(file);
            //Transmisor
            linea = archivo.ReadLine();
            if (EstTr.ToEstacionesTrans(linea) < 0)
            {
                return -1;
            }
            objLstEst.Agregar(EstTr, 1);

            //Estación remota
            linea = archivo.ReadLine();
            if (EstEr.ToEstacionesRem(linea) < 0)
            {
                return -1;
            }
            objLstEst.Agregar(EstEr, 2);
            //Resto de las estaciones
            linea = archivo.ReadLine();
            while (linea != null)
            {
                if (Est.ToEstaciones3D(linea) < 1)
                {
                    return -1;
                }
                objLstEst.Agregar(Est, 3);

                linea = archivo.ReadLine();
            }
            archivo.Close();
            return 1;
        }
 
        /// <summary>
        /// Writes to the path exactly as given and stores it in shotFile. filename is the last path
        /// segment up to its last dot: C:\out\S01.v2.stn gives S01.v2, and for C:\out\S01 the .stn
        /// appended to the segment here gives S01.
        /// </summary>
        public void escribirShot(string file)
        {
            int i;
            string[] nombre;
            i = file.LastIndexOf('.');
            nombre = file.Split('\\');
            shotFile = file;
            Console.WriteLine(file);
            i = nombre[nombre.Length - 1].LastIndexOf('.');
            if (i < 0)
            {
//Voy a agregar la extensión .stn
                nombre[nombre.Length-1] = nombre[nombre.Length-1] + ".stn";
            }
            i = nombre[nombre.Length - 1].LastIndexOf('.');
            filename = nombre[nombre.Length - 1].Substring(0, i);

            StreamWriter archivo = new StreamWriter(file);
          
        
            //Transmisora
            archivo.WriteLine(objLstEst.Transmisor.toStringTrans());
            
            //Estacion Remota
            archivo.WriteLine(objLstEst.EstacionRemota.toStringRem());
            //Estaciones
            for (long e = 0; e < objLstEst.Estaciones.Length; e++)
            {
                // Station lines use toString, which ToEstaciones in abrirShot reads back.
                archivo.WriteLine(objLstEst.Estaciones[e].toString());
            }
            archivo.Close();
        }




        //Lo mismo que el anterior, pero usando el formato 3D para escribir (toString3d()) 
      public void escribirShot3D(string file)
        {
            // Same as escribirShot except for the station lines, which use toString3D so that
            // abrirShot3D can read them.
            int i;
            string[] nombre;
            i = file.LastIndexOf('.');
            nombre = file.Split('\\');
            shotFile = file;
            Console.WriteLine(nombre[nombre.Length - 1]);

            i = nombre[nombre.Length - 1].LastIndexOf('.');
            if (i < 0)
            {
//Voy a agregar la extensión .stn
                nombre[nombre.Length-1] = nombre[nombre.Length-1] + ".stn";
            }
            i = nombre[nombre.Length - 1].LastIndexOf('.');
            filename = nombre[nombre.Length - 1].Substring(0, i);
            StreamWriter archivo = new StreamWriter(file);
          
        
            //Transmisora
            archivo.WriteLine(objLstEst.Transmisor.toStringTrans());
            //Estacion Remota
            archivo.WriteLine(objLstEst.EstacionRemota.toStringRem());
            //Estaciones
            //toString3d, porque son estaciones tipo 3d
            for (long e = 0; e < objLstEst.Estaciones.Length; e++)
            {
                archivo.WriteLine(objLstEst.Estaciones[e].toString3D());
            }
            archivo.Close();
        }
    }
}
