/*
 * Zone record with a numeric id, a name and a path.
 */
using System;

namespace TrackMania.Model
{
    public class Zone
    {
        public int id { get; set; }
        public String name { get; set; }
        public String path { get; set; }
    }
}
