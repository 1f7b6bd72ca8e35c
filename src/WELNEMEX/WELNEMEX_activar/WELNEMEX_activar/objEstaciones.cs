/*
 * Holds one station's record (electrode positions, frequency, current, calibration names, result
 * values and the names of derived signal files) and converts it to and from a single text line.
 * The writers build a line with the "\t;\t" delimiter in a fixed field order. The readers split on
 * caracter_separacion and take fields by position, so each reader expects one writer's layout:
 * ToEstacionesTrans and ToEstacionesRem read what toStringTrans and toStringRem write,
 * ToEstaciones reads toString and ToEstaciones3D reads toString3D. A reader assigns only the
 * fields its layout holds, and every other field keeps whatever the instance already had.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace EMdasArray
{
    public class objEstaciones
    {
        //PROPIEDADES DE LAS ESTACIONES:
        public string filename = "c";
        public string file = "c";
        public string filename2 = "c";//Para el caso en que se usen las tres componentes
        public string file2 = "c";//Para el caso en que se usen las tres componentes
        /// <summary>
        /// Declared long, but every reader parses it with Convert.ToInt32, so a value outside the
        /// int range raises an OverflowException instead of being stored; canal is parsed the same
        /// way.
        /// </summary>
        public long serie;//EstacionRemota (en DAS1000->Serial 1)
        public long canal;
        /// <summary>
        /// No reader, writer or Copiar touches tipo, so it keeps whatever a caller assigns.
        /// </summary>
        public int tipo;
        /// <summary>
        /// Only ToEstaciones3D reads serie2, and only when a line has more than 27 fields; only
        /// toString3D writes it.
        /// </summary>
        public long serie2;//EstacionRemota 2
        /// <summary>
        /// toString3D writes canal2 twice: in field 18, where the other layouts keep corte, and
        /// again as the last field. ToEstaciones3D skips field 18 and takes canal2 from the last
        /// field.
        /// </summary>
        public long canal2;//Para el campo magnetico
        /// <summary>
        /// In every layout these are written as Yr1, ganancia, Xr1, Xr2, Yr2 in fields 4 to 8,
        /// which is not the declaration order.
        /// </summary>
        public double Yr1,Yr2,ganancia;
        public double Xr1, Xr2;
        /// <summary>
        /// Zr1, Zr2, Zt1 and Zt2 appear in no text layout, and Copiar does not copy them.
        /// </summary>
        public double Zr1, Zr2;
        public double Xt1, Xt2,//Posicion X electrodo transmisor
                       Yt1, Yt2, //Posicion Y electrodo transmisor
                       frecuencia, //Frecuencia en Hz
                       corriente;  //Corriente transmitida en Amperes
        public double Zt1, Zt2;
        /// <summary>
        /// The default "c" matters. When Yt1 is 0 the writers put calibracion and calibracionHx in
        /// fields 13 and 14, and the readers recognise that case only by a lowercase 'c' in field
        /// 13. A Yt1 written with the invariant culture never contains one. A calibration name with
        /// no 'c' would be parsed as a number instead and make Convert throw.
        /// </summary>
        public string calibracion = "c";
        public string calibracionHx = "c";
        public string calibracionHy = "c";
        public TSNFiles X;
        public string mini_stack = "c";
        public string mini_stackAnt = "c";
        public string fileMiniStackeada = "c";
        public string curva_IP = "c";
        public string curva_IPAnt = "c";
        public string fileIP = "c";
        public FilterList lstFiltros;
        public objStack stack;
        public string senalStackeadaAnt = "c";
        public string senalStackeada = "c";
        public string fileStackeada = "c";
        public string senalFiltrada = "c";
        public string fileFiltrada = "c";
        public string senalFiltradaAnt = "c";
        public string ruidoTelurico = "c";
        public string ruidoTeluricoAnt = "c";
        public string fileRuidoTelurico = "c";
        /// <summary>
        /// Every reader sets carg and res to 0 instead of taking fields 16 and 17, so the values a
        /// writer stores there are not restored when the line is read back.
        /// </summary>
        public double carg; //carg -> charge   - result values
        public double cargAnt;
        public double res; //rho
        public double resAnt;
        /// <summary>
        /// Each reader resets it to 0. Every writer except toString3D writes it as field 18;
        /// toString3D puts canal2 there.
        /// </summary>
        public long corte=0;//Dava error en escritura de estaciones
        public double SP;
        /// <summary>
        /// Starts at 1; only ToEstaciones and ToEstaciones3D replace it, taking it from field 24.
        /// </summary>
        public long QC = 1;
        /// <summary>
        /// Read from field 26 only when a line has more than 26 fields, and written only by
        /// toString3D.
        /// </summary>
        public double V;
        /// <summary>
        /// The readers split on this character alone, while every writer hard-codes ';' inside its
        /// "\t;\t" delimiter, so lines written here read back only while this stays ';'.
        /// </summary>
        public char caracter_separacion=';';
    

        /// <summary>
        /// Assigns every field from M except tipo, Zr1, Zr2, Zt1 and Zt2, which keep this
        /// instance's values.
        /// </summary>
        public void Copiar(objEstaciones M)
        {
            filename = M.filename;
            file = M.file;
            filename2 = M.filename2;
            file2 = M.file2;
            serie = M.serie;
            canal = M.canal;
            serie2 = M.serie2;
            canal2 = M.canal2;
            Yr1 = M.Yr1;
            ganancia = M.ganancia;
            Xr1 = M.Xr1;
            Xr2 = M.Xr2;
            Yr2 = M.Yr2;
            Xt1 = M.Xt1;
            Xt2 = M.Xt2;
            frecuencia = M.frecuencia;
            corriente = M.corriente;
            calibracion = M.calibracion;
            calibracionHx = M.calibracionHx;
            Yt1 = M.Yt1;
            Yt2 = M.Yt2;
            calibracionHy = M.calibracionHy;
            X = M.X;
            mini_stack = M.mini_stack;
            mini_stackAnt = M.mini_stackAnt;
            fileMiniStackeada = M.fileMiniStackeada;
            curva_IP = M.curva_IP;
            curva_IPAnt = M.curva_IPAnt;
            fileIP = M.fileIP;
            lstFiltros = M.lstFiltros;
            stack = M.stack;
            senalStackeadaAnt = M.senalStackeadaAnt;
            senalStackeada = M.senalStackeada;
            fileStackeada = M.fileStackeada;
            senalFiltrada = M.senalFiltrada;
            fileFiltrada = M.fileFiltrada;
            senalFiltradaAnt = M.senalFiltradaAnt;
            ruidoTelurico = M.ruidoTelurico;
            ruidoTeluricoAnt = M.ruidoTeluricoAnt;
            fileRuidoTelurico = M.fileRuidoTelurico;
            carg = M.carg;
            cargAnt = M.cargAnt;
            res = M.res;
            resAnt = M.resAnt;
            corte = M.corte;
            SP = M.SP;
            V = M.V;
            QC = M.QC;
            caracter_separacion = M.caracter_separacion;
        }

        //Para leer estaciones antiguas:mide campo eléctrico
        public int ToEstacionesRem(string linea)
        {
            // Field positions: 0 filename, 1 file, 2 serie, 3 canal, 4 Yr1, 5 ganancia, 6 Xr1, 7
            // Xr2, 8 Yr2, 9 Xt1, 10 Xt2, 11 frecuencia, 12 corriente, 13 and 14 either calibracion
            // and calibracionHx or Yt1 and Yt2, 15 calibracionHy, 16 to 18 skipped, 19
            // fileFiltrada, 20 fileStackeada; hence the minimum of 21. Returns 1 on success, or -1
            // when there are too few fields. A non-numeric value where a number is expected makes
            // Convert throw instead.
            string[] campos;
            char[] separador = { caracter_separacion };
            int cuenta;
            // RemoveEmptyEntries drops only truly empty pieces. The writers' "\t;\t" leaves a tab
            // on each side of every value, so none is empty: "S1\t;\tf1" splits into "S1\t" and
            // "\tf1". Two adjacent separators in edited input would be dropped, though, and shift
            // every later index down by one.
            campos = linea.Split(separador, StringSplitOptions.RemoveEmptyEntries);
            if (campos.Length < 21)
            {
                return -1;
            }
            cuenta = 0;
            filename = campos[cuenta];
            file = campos[++cuenta];
            // Only filename and file are stripped of newlines and tabs; the other string fields
            // are stored exactly as split.
            filename = filename.Replace("\n", "");
            file = file.Replace("\n", "");
            filename = filename.Replace("\t", "");
            file = file.Replace("\t", "");
            ++cuenta;
            // With the invariant culture, Convert accepts the surrounding tabs as leading and
            // trailing white space and always expects '.' as the decimal point, so "\t12.5\t"
            // gives 12.5 on any machine locale.
            serie = Convert.ToInt32(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            canal = Convert.ToInt32(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Yr1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            ganancia = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xr1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xr2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Yr2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xt1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xt2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            frecuencia = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            corriente = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);

            //fijensé si lo siguiente é valor calibración o posY1
            if (campos[++cuenta].Contains("c") == true)
            {
                // Field 13 contains a 'c' (the default calibracion is "c"), so fields 13 and 14
                // are the two calibration names, and Yt1 and Yt2 are left as they were.
                calibracion = campos[cuenta];
                calibracionHx = campos[++cuenta];
            }
            else
            { //posy1 y posy2: ya no existe calibracion, inicializo
                // Field 13 has no 'c', so fields 13 and 14 are read as positions; "\t150.5\t"
                // gives Yt1 = 150.5. calibracion and calibracionHx keep their previous values.
                Yt1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
                ++cuenta;
                Yt2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            }
            // Both branches leave cuenta at 14, so calibracionHy is always field 15.
            ++cuenta;
            calibracionHy = campos[cuenta];
            // res, carg and corte are zeroed rather than read. The jump of 3 steps over their
            // fields 16, 17 and 18, so the next ++cuenta lands on field 19.
            res = 0;
            carg = 0;
            corte = 0;
            cuenta += 3;//salta res, carg y corte
            fileFiltrada = campos[++cuenta];
            fileStackeada = campos[++cuenta];

            return 1;

            
        }
        //Para leer estacione antiguas:  mide campo magnético
        public int ToEstaciones(string linea)
        {
            // Uses the same layout as ToEstacionesRem for fields 0 to 20. It then reads 21 fileIP,
            // 22 fileMiniStackeada, 23 fileRuidoTelurico, 24 QC, 25 SP and an optional 26 V, which
            // is the layout toString produces. Returns 1, or -1 when a line has fewer than 26
            // fields.
            string[] campos;
            char[] separador = { caracter_separacion };
            int cuenta;
            campos = linea.Split(separador, StringSplitOptions.RemoveEmptyEntries);
            if (campos.Length < 26)
            {
                return -1;
            }
            cuenta = 0;
            filename = campos[cuenta];
            file = campos[++cuenta];
            filename = filename.Replace("\n", "");
            file = file.Replace("\n", "");
            filename = filename.Replace("\t", "");
            file = file.Replace("\t", "");
            ++cuenta;
            serie = Convert.ToInt32(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            canal = Convert.ToInt32(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Yr1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            ganancia = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xr1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xr2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Yr2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xt1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xt2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            frecuencia = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            corriente = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);

            //fijensé si lo siguiente es valor calibración o posY1
            if (campos[++cuenta].Contains("c") == true)
            {
                // Same test on field 13 to tell calibration names from positions as in
                // ToEstacionesRem.
                calibracion = campos[cuenta];
                calibracionHx = campos[++cuenta];
            }
            else
            { //posy1 y posy2: ya no existe calibracion, inicializo
                Yt1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
                ++cuenta;
                Yt2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            }
            ++cuenta;
            calibracionHy = campos[cuenta];
            res = 0;
            carg = 0;
            corte = 0;
            cuenta += 3;//salta res, carg y corte
            fileFiltrada = campos[++cuenta];
            fileStackeada = campos[++cuenta];
         //Los campos en caso de nuevo formato sacan de obj Est 21 esta inicializado el ++cuenta
            fileIP = campos[++cuenta];
            fileMiniStackeada = campos[++cuenta];
            fileRuidoTelurico = campos[++cuenta];
            // Since at least 26 fields are required above, the checks for more than 24 and more
            // than 25 always pass and QC and SP are always read. Only V depends on a 27th field,
            // which toString does not write.
            if (campos.Length > 24)
            {
                QC = Convert.ToInt32(campos[++cuenta], System.Globalization.CultureInfo.InvariantCulture);
            }
            if (campos.Length > 25)
            {
                SP = Convert.ToDouble(campos[++cuenta], System.Globalization.CultureInfo.InvariantCulture);
            }
            if (campos.Length > 26)
            {
                V = Convert.ToDouble(campos[++cuenta], System.Globalization.CultureInfo.InvariantCulture);
            }

            return 1;
        }

        //Lee archivo antiguo (.stn)
        public int ToEstacionesTrans(string linea)
        {
            // Reads the same 21-field layout as ToEstacionesRem, the one toStringTrans writes, and
            // returns 1 or -1 the same way.
            string[] campos;
            char[] separador = { caracter_separacion };
            int cuenta;
            campos = linea.Split(separador, StringSplitOptions.RemoveEmptyEntries);
            if (campos.Length < 21)
            {
                return -1;
            }
            cuenta = 0;
            filename = campos[cuenta];
            file = campos[++cuenta];
            filename = filename.Replace("\n", "");
            file = file.Replace("\n", "");
            filename = filename.Replace("\t", "");
            file = file.Replace("\t", "");
            ++cuenta;
            serie = Convert.ToInt32(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            canal = Convert.ToInt32(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Yr1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            ganancia = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xr1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xr2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Yr2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xt1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xt2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            frecuencia = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            corriente = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);

            //fijensé si lo siguiente es valor calibración o posY1
            if (campos[++cuenta].Contains("c") == true)
            {
                calibracion = campos[cuenta];
                calibracionHx = campos[++cuenta];
            }
            else
            { //posy1 y posy2: ya no existe calibracion, inicializo
                Yt1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
                ++cuenta;
                Yt2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            }
            ++cuenta;
            calibracionHy = campos[cuenta];
            res = 0;
            carg = 0;
            corte = 0;
            cuenta += 3;//salta res, carg y corte
            fileFiltrada = campos[++cuenta];
            fileStackeada = campos[++cuenta];

            return 1;
            //termino lectura del archivo para estaciones de recepción eléctrica

        }

        //Para escritura de estaciones: campo magnético
        public string toString()
        {
            // Builds the 26-field line that ToEstaciones reads: the 21 fields of toStringRem, then
            // fileIP, fileMiniStackeada, fileRuidoTelurico, QC and SP, with no delimiter after the
            // last field. V is not written.
            string linea,delim = "\t;\t";//\t
            //EstacionRemota 1
            linea = filename + delim + file + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", serie) + delim; //EstacionRemota
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", canal) + delim; //canal
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yr1) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", ganancia) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xr1) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xr2) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yr2) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xt1) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xt2) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", frecuencia) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", corriente) + delim;
            // A Yt1 of 0 is treated as unset and the calibration names go in fields 13 and 14
            // instead, so Yt2 is written only when Yt1 is nonzero.
            if (Yt1 != 0) {//si esta inicializado (campo electrico)
                linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yt1) + delim;
                linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yt2) + delim;
            }
            else { //sino, cargo normal
                linea = linea + calibracion + delim;
                linea = linea + calibracionHx + delim;
            }
            linea = linea + calibracionHy + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", res) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", carg) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", corte) + delim;
            linea = linea + fileFiltrada + delim;
            linea = linea + fileStackeada + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", fileIP) + delim;
            linea = linea + fileMiniStackeada + delim;
            linea = linea + fileRuidoTelurico + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", QC) + delim;
            // SP uses default formatting here, unlike the one-decimal format in toString3D.
            linea += string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", SP);
          
            return linea;
        }
        //Para escritura de estaciones: 3D
        public string toString3D()
        {
            // Builds the 31-field line that ToEstaciones3D reads. Unlike toString, it always
            // writes Yt1 and Yt2 as numbers in fields 13 and 14 and puts canal2 in field 18, where
            // other layouts keep corte. It appends V, filename2, file2, serie2 and canal2 as
            // fields 26 to 30, with no trailing delimiter.
            string linea, delim = "\t;\t";//\t
            //EstacionRemota 1
            linea = filename + delim + file + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", serie) + delim; //EstacionRemota
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", canal) + delim; //canal
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yr1) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", ganancia) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xr1) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xr2) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yr2) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xt1) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xt2) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", frecuencia) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", corriente) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yt1) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yt2) + delim;
            linea = linea + calibracionHy + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", res) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", carg) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", canal2) + delim;
            linea = linea + fileFiltrada + delim;
            linea = linea + fileStackeada + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", fileIP) + delim;
            linea = linea + fileMiniStackeada + delim;
            linea = linea + fileRuidoTelurico + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", QC) + delim;
            // One decimal only: SP = 12.37 is written as 12.4 and reads back as 12.4.
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.0}", SP) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", V) + delim;
            linea = linea + filename2 + delim + file2 + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", serie2) + delim;
            linea += string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", canal2);
            
            return linea;
        }

        //Para lectura en array
        public int ToEstaciones3D(string linea)
        {
            string[] campos;
            char[] separador = { caracter_separacion };
            int cuenta;
            campos = linea.Split(separador, StringSplitOptions.RemoveEmptyEntries);
            if (campos.Length < 26)
            {
                return -1;
            }
            cuenta = 0;
            filename = campos[cuenta];
            file = campos[++cuenta];
            filename = filename.Replace("\n", "");
            file = file.Replace("\n", "");
            filename = filename.Replace("\t", "");
            file = file.Replace("\t", "");
            ++cuenta;
            serie = Convert.ToInt32(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            canal = Convert.ToInt32(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Yr1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            ganancia = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xr1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xr2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Yr2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xt1 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            Xt2 = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            frecuencia = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            corriente = Convert.ToDouble(campos[cuenta], System.Globalization.CultureInfo.InvariantCulture);

            //si es campo eléctrico, calibración son Yt1 e Iy2
            Yt1 = Convert.ToDouble(campos[++cuenta], System.Globalization.CultureInfo.InvariantCulture);
            Yt2 = Convert.ToDouble(campos[++cuenta], System.Globalization.CultureInfo.InvariantCulture);
            ++cuenta;
            calibracionHy = campos[cuenta];
            res = 0;
            carg = 0;
            corte = 0;
            // Skips field 18, which toString3D fills with canal2; canal2 itself is taken from
            // field 30 below.
            cuenta += 3;//salta res, carg y canal2
            fileFiltrada = campos[++cuenta];
            fileStackeada = campos[++cuenta];

           
            //Si existe, significa que es el nuevo formato
            //Los campos en caso de nuevo formato sacan de obj Est 21 esta inicializado el ++cuenta
            fileIP = campos[++cuenta];
            fileMiniStackeada = campos[++cuenta];
            fileRuidoTelurico = campos[++cuenta];
            if (campos.Length > 24)
            {
                QC = Convert.ToInt32(campos[++cuenta], System.Globalization.CultureInfo.InvariantCulture);
            }
            if (campos.Length > 25)
            {
                SP = Convert.ToDouble(campos[++cuenta], System.Globalization.CultureInfo.InvariantCulture);
            }
            if (campos.Length > 26)
            {
                V = Convert.ToDouble(campos[++cuenta], System.Globalization.CultureInfo.InvariantCulture);
            }
            // The second block is read only when a line has more than 27 fields; a toString3D line
            // has 31, which fill filename2, file2, serie2 and canal2 from fields 27 to 30.
            if (campos.Length > 27)
            {
                
                filename2 = campos[++cuenta];
                file2 = campos[++cuenta];
                // These two names are stripped of newlines and tabs in the same way as filename
                // and file.
                filename2 = filename2.Replace("\n", "");
                file2 = file2.Replace("\n", "");
                filename2 = filename2.Replace("\t", "");
                file2 = file2.Replace("\t", "");
               
                serie2 = Convert.ToInt32(campos[++cuenta]);
                canal2 = Convert.ToInt32(campos[++cuenta]);
               
            }


            return 1;

        }

        //Para escritura de estaciones del tipo remota: campo eléctrico
        public string toStringRem()
        {
            // Builds the 21-field layout that ToEstacionesRem reads, ending with a delimiter.
            // Splitting leaves a last piece of "\t", which RemoveEmptyEntries keeps, so the line
            // splits into 22 pieces and the readers ignore the last one.
            string linea, delim = "\t;\t";//\t
            //EstacionRemota 1
            linea = filename + delim + file + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", serie) + delim; //EstacionRemota
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", canal) + delim; //canal
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yr1) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", ganancia) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xr1) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xr2) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yr2) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xt1) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xt2) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", frecuencia) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", corriente) + delim;
            if (Yt1 != 0) {//si esta inicializado (campo electrico)
                linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yt1) + delim;
                linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yt2) + delim;
            }
            else { //sino, cargo normal
                linea = linea + calibracion + delim;
                linea = linea + calibracionHx + delim;
            }
            linea = linea + calibracionHy + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", res) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", carg) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", corte) + delim;
            linea = linea + fileFiltrada + delim;
            linea = linea + fileStackeada + delim;
            return linea;
        }

        //Para escritura de estaciones del tipo transmisor
        public string toStringTrans()
        {
            // Produces exactly the same text as toStringRem; the transmitter line of a shot file
            // is written with it and read back by ToEstacionesTrans.
            string linea, delim = "\t;\t";//\t
            //EstacionRemota 1
            linea = filename + delim + file + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", serie) + delim; //EstacionRemota
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", canal) + delim; //canal
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yr1) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", ganancia) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xr1) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xr2) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yr2) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xt1) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Xt2) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", frecuencia) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", corriente) + delim;
            if (Yt1 != 0)
            {//si esta inicializado (campo electrico)
                linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yt1) + delim;
                linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Yt2) + delim;
            }
            else
            { //sino, cargo normal
                linea = linea + calibracion + delim;
                linea = linea + calibracionHx + delim;
            }
            linea = linea + calibracionHy + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", res) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", carg) + delim;
            linea = linea + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", corte) + delim;
            linea = linea + fileFiltrada + delim;
            linea = linea + fileStackeada + delim;

            return linea;
        }
    }
}
