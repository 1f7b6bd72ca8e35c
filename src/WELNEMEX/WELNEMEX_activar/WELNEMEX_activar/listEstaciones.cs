/*
 * Holds a shot's stations: one transmitter, one remote station and an array of receiving stations
 * that starts empty. Agregar stores a copy of the given station tagged with tipo and places it by
 * that tipo. Any tipo other than 1 or 2 is appended to Estaciones.
 */
using System;

namespace EMdasArray
{
    public class listEstaciones
    {
        public objEstaciones Transmisor;
        public objEstaciones EstacionRemota;
        public objEstaciones[] Estaciones;

        public listEstaciones()
        {
            Transmisor = null;
            EstacionRemota = null;
            Estaciones = new objEstaciones[0];
        }

        //Guarda una copia de la estación: tipo 1 transmisor, 2 estación remota, 3 estación de recepción
        public void Agregar(objEstaciones Est, int tipo)
        {
            objEstaciones nueva = new objEstaciones();
            nueva.Copiar(Est);
            nueva.tipo = tipo;
            switch (tipo)
            {
                case 1:
                    Transmisor = nueva;
                    break;
                case 2:
                    EstacionRemota = nueva;
                    break;
                default:
                    // Each append copies the stations into a new array one element longer.
                    Array.Resize(ref Estaciones, Estaciones.Length + 1);
                    Estaciones[Estaciones.Length - 1] = nueva;
                    break;
            }
        }
    }
}
