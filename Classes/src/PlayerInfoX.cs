/*
 * Holds two player identifiers, id and global_id, as public fields.
 */
using System.Runtime.Serialization.Json;

namespace Classes
{
    public class PlayerInfoX
    {
        public int id;
        public int global_id;

        public PlayerInfoX()
        { }

    }
}
