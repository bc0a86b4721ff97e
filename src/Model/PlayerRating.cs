/*
 * A player's points in one environment, plus the player's rank in each listed zone.
 */
using System;
using System.Collections.Generic;

namespace TrackMania.Model
{
    public class PlayerRating
    {
        public String environment { get; set; }
        public String unit { get; set; }
        public Single points { get; set; }
        public List<PlayerZoneRank> ranks { get; set; }
    }
}
