/*
 * A player's rank within one zone, identified by id and path.
 */
using System;

namespace TrackMania.Model
{
    public class PlayerZoneRank
    {
        public int idZone { get; set; }
        public String path { get; set; }
        public int rank { get; set; }
    }
}
