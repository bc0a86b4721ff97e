/*
 * Looks up one player with the given account and prints its nickname, login and zone path, then
 * one line per zone of its solo rating, and finally the count of registered players.
 */
using System;
using TrackMania;
using TrackMania.Model;

namespace Example
{
    /** Usage: dotnet run --project example -- USERNAME PASSWORD [LOGIN] **/
    class Program
    {
        static void Main(String[] args)
        {
            // Without a third argument the login falls back to alice; the first two arguments must
            // be present, or indexing args throws.
            String login = args.Length > 2 ? args[2] : "alice";
            PlayerService players = new PlayerService(args[0], args[1]);

            Player player = players.GetPlayerInfo(login);
            if (player == null)
            {
                Console.WriteLine("No answer for player " + login);
                return;
            }
            Console.WriteLine("{0} ({1}) plays in {2}", player.nickname, player.login, player.path);

            PlayerRating solo = players.GetSoloRanking(login);
            if (solo != null)
                foreach (PlayerZoneRank rank in solo.ranks)
                    Console.WriteLine("  solo: {0} points, rank {1} in {2}", solo.points, rank.rank, rank.path);

            Console.WriteLine("Registered players: {0}", new RegistrationService(args[0], args[1]).GetPlayersCount());
        }
    }
}
