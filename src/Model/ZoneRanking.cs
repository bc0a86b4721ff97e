/*
 * Page of ranked zones under one zone path, each with its points.
 */
using System;
using System.Collections.Generic;

namespace TrackMania.Model
{
    public class ZoneRanking
    {
        public String environment { get; set; }
        public String unit { get; set; }
        public String path { get; set; }
        public int idZone { get; set; }
        public List<ZoneRank> zones { get; set; }
    }
}
