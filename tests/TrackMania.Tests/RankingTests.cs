using System;
using System.Linq;
using TrackMania.Model;
using Xunit;

namespace TrackMania.Tests
{
    [Collection("web services")]
    public class RankingTests
    {
        private readonly MultiplayerRankingService multiplayer = new MultiplayerRankingService(StandIn.Username, StandIn.Password);
        private readonly SoloRankingService solo = new SoloRankingService(StandIn.Username, StandIn.Password);

        [Fact]
        public void Multiplayer_GetPlayerRanking_ranks_the_players_of_the_zone()
        {
            PlayerRanking ranking = multiplayer.GetPlayerRanking("World|France", "Merge");

            Assert.Equal((2, "Merge"), (ranking.idZone, ranking.environment));
            // bob and carol tie at 2500 yet get ranks 2 and 3: ties are broken by ordinal login
            // order, and ranks are never shared.
            Assert.Equal(new[] { (1, "alice", 3100f), (2, "bob", 2500f), (3, "carol", 2500f) },
                ranking.players.Select(r => (r.rank, r.player.login, r.points)));
        }

        [Fact]
        public void Multiplayer_GetZoneRanking_ranks_the_child_zones_by_their_players_points()
        {
            ZoneRanking ranking = multiplayer.GetZoneRanking("World|France");

            Assert.Equal(2, ranking.idZone);
            // A child zone's points are the sum of the Merge points of every player whose path
            // lies in that zone, highest sum first.
            Assert.Equal(new[] { ("World|France|Paris", 3100f), ("World|France|Lyon", 2500f) },
                ranking.zones.Select(r => (r.zone.path, r.points)));
        }

        [Fact]
        public void Solo_GetPlayerRanking_ranks_the_players_of_the_zone()
        {
            PlayerRanking ranking = solo.GetPlayerRanking("World|Germany");

            Assert.Equal((3, "Solo"), (ranking.idZone, ranking.environment));
            Assert.Equal(new[] { (1, "dieter", 2000f), (2, "erika", 1100f) }, ranking.players.Select(r => (r.rank, r.player.login, r.points)));
        }

        [Fact]
        public void Solo_GetPlayerRanking_gives_a_later_page_with_ranks_in_the_whole_ranking()
        {
            // Offset 1 and length 2 skip the leader and keep the next two, whose ranks stay 2 and
            // 3 because ranks are numbered before the page is cut.
            Assert.Equal(new[] { (2, "bob"), (3, "alice") }, solo.GetPlayerRanking("World", 1, 2).players.Select(r => (r.rank, r.player.login)));
        }

        [Fact]
        public void GetPlayerRankingForChallenge_ranks_the_times_lowest_first()
        {
            ChallengeRanking ranking = solo.GetPlayerRankingForChallenge("Abc123", "World|France");

            Assert.Equal((2, "Abc123", "Race", 1), (ranking.idZone, ranking.challengeUID, ranking.gameMode, ranking.unit));
            // Challenge times rank lowest first, so bob's 44980 beats alice's 45120.
            Assert.Equal(new[] { (1, "bob", 44980f), (2, "alice", 45120f) }, ranking.players.Select(r => (r.rank, r.player.login, r.points)));
        }

        [Fact]
        public void An_unknown_path_or_challenge_gives_null()
        {
            Assert.Null(multiplayer.GetPlayerRanking("World|Nowhere"));
            Assert.Null(solo.GetPlayerRankingForChallenge("Unknown"));
        }
    }
}
