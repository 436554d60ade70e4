/*
 * Holds a reply payload that echoes a request's command and sequence, plus an integer result that
 * Service sets to 0 or -1; it is marked serializable.
 */
using System;

namespace ServicePort
{
    [Serializable()]
    public class Response
    {
        public Response(string command, int sequence, int result)
        {
            Command = command;
            Sequence = sequence;
            Result = result;
        }

        public string Command { get; set; }
        public int Sequence { get; set; }
        public int Result { get; set; }
    }
}
