/*
 * JSON data contract for one challenge's player ranking within a zone, holding the ranked players.
 */
using System;
using System.Collections.Generic;

namespace TrackMania.Model
{
    public class ChallengeRanking
    {
        public int idZone { get; set; }
        public String path { get; set; }
        public String challengeUID { get; set; }
        public String gameMode { get; set; }
        public int unit { get; set; }

        public List<PlayerRank> players { get; set; }
    }
}
