using System;

namespace TrackMania.Model
{
    public class ChallengeRanking
    {
        public int idZone { get; set; }
        public String path { get; set; }
        public String challengeUID { get; set; }
        public String gameMode { get; set; }
        public int unit { get; set; }

        public PlayerRank players { get; set; }
    }
}
