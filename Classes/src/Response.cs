/*
 * Groups the fields of one response: raw bytes and their string form, type, byte count, data list,
 * message text and message type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace Classes
{
    public class Response
    {
        public string allresponse_string = "";
        public byte[] allresponse;
        public int type;
        public int countbytes;
        public List<byte> data;
        public string resp_mess;

        public int type_mess;

        public Response()
        {}

    }
}
