/*
 * Page of ranked players for a zone path, returned by both solo and multiplayer ranking requests.
 */
using System;
using System.Collections.Generic;

namespace TrackMania.Model
{
    public class PlayerRanking
    {
        public int idZone { get; set; }
        public String path { get; set; }
        public String environment { get; set; }
        public String unit { get; set; }
        public List<PlayerRank> players { get; set; }
    }
}
