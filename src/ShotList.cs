/*
 * Groups an objShot array with a position index and a file name.
 */
namespace EMdasArray
{
    public class ShotList
    {
        public objShot[] Shots;
        public long index;
        public string filename;
    }
}
