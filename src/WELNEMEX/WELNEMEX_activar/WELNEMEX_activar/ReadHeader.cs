/*
 * Opens the file, reads up to its first 3584 bytes into a local buffer, closes the file and
 * returns 1.
 */
using System;
using System.IO;

namespace EMdasArray
{
    class ReadHeader
    {
        public int getHeader(string file)
        {
            Int32 header = 3584;
            byte[] iniciohdr = new byte[header];
            FileStream miArchivo = new FileStream(file, FileMode.Open);
            BinaryReader reader = new BinaryReader(miArchivo);

            reader.Read(iniciohdr, 0, header);

            miArchivo.Close();
            return 1; //Se terminó de cerrar el archivo
        }
    }
}
