using System;
using System.Linq;
using TrackMania.Model;
using TrackMania.Validation;
using Xunit;

namespace TrackMania.Tests
{
    /// <summary>
    /// Joining this collection makes xUnit build one StandIn for all classes in it and run those
    /// classes one after another rather than in parallel.
    /// </summary>
    [Collection("web services")]
    public class PlayerTests
    {
        /// <summary>
        /// xUnit builds a fresh instance per test, so each test gets its own PlayerService, created
        /// after the fixture has set TRACKMANIA_API_URL.
        /// </summary>
        private readonly PlayerService players = new PlayerService(StandIn.Username, StandIn.Password);

        [Fact]
        public void GetPlayerInfo_reads_the_player_and_the_id_of_its_zone()
        {
            Player alice = players.GetPlayerInfo("alice");

            Assert.Equal(new Object[] { 1, "alice", "Alice", true, "World|France|Paris", 4 },
                new Object[] { alice.id, alice.login, alice.nickname, alice.united, alice.path, alice.idZone });
        }

        [Fact]
        public void GetTags_reads_every_tag()
        {
            Assert.Equal(new[] { "http://alice.example/", "http://team.example/" }, players.GetTags("alice").Select(t => t.url));
        }

        [Fact]
        public void GetSoloRanking_gives_the_points_and_a_rank_in_each_zone_of_the_path()
        {
            PlayerRating rating = players.GetSoloRanking("alice");

            Assert.Equal(("Solo", 1520.5f), (rating.environment, rating.points));
            // Zones come shortest path first, so World, France, then Paris; each rank is one plus
            // the player's place among that zone's players sorted by points, highest first.
            Assert.Equal(new[] { (1, "World", 3), (2, "World|France", 2), (4, "World|France|Paris", 1) },
                rating.ranks.Select(r => (r.idZone, r.path, r.rank)));
        }

        [Fact]
        public void GetMultiplayerRanking_reads_the_asked_environment()
        {
            PlayerRating rating = players.GetMultiplayerRanking("alice", "Stadium");

            Assert.Equal(("Stadium", 1200f), (rating.environment, rating.points));
            Assert.Equal(new[] { 2, 2, 1 }, rating.ranks.Select(r => r.rank));
        }

        [Fact]
        public void ServerService_Get_reads_the_server()
        {
            Server server = new ServerService(StandIn.Username, StandIn.Password).Get("alicesrv");

            Assert.Equal(("alicesrv", "Alice's server", "World|France|Paris"), (server.login, server.name, server.path));
        }

        [Fact]
        public void GetPlayersCount_counts_the_registered_players()
        {
            Assert.Equal(6, new RegistrationService(StandIn.Username, StandIn.Password).GetPlayersCount());
        }

        [Fact]
        public void A_wrong_password_gives_null_or_zero()
        {
            Assert.Null(new PlayerService(StandIn.Username, "wrong").GetPlayerInfo("alice"));
            Assert.Equal(0, new RegistrationService(StandIn.Username, "wrong").GetPlayersCount());
        }

        [Fact]
        public void An_unknown_login_gives_null()
        {
            Assert.Null(players.GetPlayerInfo("nobody"));
        }

        [Fact]
        public void Validate_Login_accepts_up_to_25_letters_digits_dashes_underscores_and_dots()
        {
            Validate.Login("a.b-c_D9");
            Validate.Login(new String('x', 25));
        }

        [Fact]
        public void Validate_Login_throws_on_a_malformed_login()
        {
            Assert.Throws<ArgumentException>(() => Validate.Login("bad login"));
            // 26 characters is one past the maximum of 25 accepted above.
            Assert.Throws<ArgumentException>(() => Validate.Login(new String('x', 26)));
        }
    }
}
