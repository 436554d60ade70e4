/*
 * Holds a request payload made of a command name, a sequence number and a text message; it is
 * marked serializable, and Service sends it through component ports.
 */
using System;

namespace ServicePort
{
    [Serializable()]
    public class Request
    {
        public Request(string command, int sequence, string message)
        {
            Command = command;
            Sequence = sequence;
            Message = message;
        }

        public string Command { get; set; }
        public string Message { get; set; }
        public int Sequence { get; set; }
    }
}
