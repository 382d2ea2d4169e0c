// The scenes the scripts load by name, each built in code the way the editor scene held it.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>The banner server's address (--banners); null keeps DownloadBanners' own.</summary>
        public static string BannersUrl;

        public static void RegisterAll()
        {
            PlayerLoop.Register("Etetos", Etetos);
            PlayerLoop.Register("KarakterValaszto", KarakterValaszto);
            PlayerLoop.Register("TojasGyujto", TojasGyujto);
            PlayerLoop.Register("DoodleJump", DoodleJump);
            PlayerLoop.Register("Dekazos", Dekazos);
            PlayerLoop.Register("FlappyBoney", FlappyBoney);
            PlayerLoop.Register("BolygoraLeszallos", BolygoraLeszallos);
            PlayerLoop.Register("moreGamesScene", MoreGames);
        }
    }
}
