/*
 * Server record returned by the server lookup, identified by login.
 */
using System;

namespace TrackMania.Model
{
    public class Server
    {
        public String login { get; set; }
        public String name { get; set; }
        public String path { get; set; }
    }
}
