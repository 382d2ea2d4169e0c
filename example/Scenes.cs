// The scenes the scripts load by name, each built in code the way the editor scene held it.
using System;
using System.Linq;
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

        /// <summary>
        /// A dressed model's parts: the three bodies, then per accessory type one hidden item for each
        /// name in that row of the shop's sprite names, so an item's index is its column.
        /// </summary>
        private static void Wardrobe(kiegBeallitoScript k, string[,] names, Func<string, GameObject> part)
        {
            k.karakterek = new[] { part("Zombie"), part("Slendy"), part("Boney") };
            GameObject[][] rows = new GameObject[7][];
            for (int r = 0; r < rows.Length; r++)
            {
                rows[r] = Enumerable.Range(0, names.GetLength(1)).Select(c => names[r, c]).TakeWhile(n => n != string.Empty)
                    .Select(n => { GameObject item = part(n); item.SetActive(false); return item; }).ToArray();
            }
            k.fejre = rows[0];
            k.nyakkendok = rows[1];
            k.felsok = rows[2];
            k.karkotok = rows[3];
            k.nadragok = rows[4];
            k.cipok = rows[5];
            k.pancelok = rows[6];
        }
    }
}
