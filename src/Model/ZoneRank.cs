/*
 * Pairs a zone with its points in a zone ranking.
 */
using System;

namespace TrackMania.Model
{
    public class ZoneRank
    {
        public Single points { get; set; }
        public Zone zone { get; set; }
    }
}
