// Scene "moreGamesScene", built as its scripts expect it: DownloadBanners with its loading sprite
// (and the progress text on it), three default banners "0"-"2", the "no more games" text and the
// scrolling list that banner copies of the list-item prefab fill. No script of this scene leaves
// it, so it has no back button.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>The app id the example asks the banner server with (--banners).</summary>
        public const string BannersAppId = "virtual-pet";

        public static void MoreGames()
        {
            Kit.Camera("MainCamera", "MainCamera");
            DownloadBanners d = Kit.Add<DownloadBanners>("DownloadBanners");
            if (BannersUrl != null)
            {
                d.url = BannersUrl + "/banners_getBanner.php";
                d.connectionTestUrl = BannersUrl;
                d.appid = BannersAppId;
            }

            d.loadingSprite = Kit.Add<tk2dSprite>("loadingSprite").gameObject;
            d.stateText = Kit.Text("stateText", d.loadingSprite);
            d.noMoreGamesText = Kit.Text("noMoreGamesText", null, "No more games").gameObject;
            d.noMoreGamesText.SetActive(false);
            d.defaultBanners = Kit.Obj("defaultBanners");
            for (int i = 0; i < 3; i++)
            {
                Kit.Button(i.ToString(), d.defaultBanners, d, "OpenDefaultBanner").transform.localPosition = new Vector3(-3 + 3 * i, 0, 0);
            }

            d.manualScrollableArea = Kit.Add<tk2dUIScrollableArea>("manualScrollableArea");
            d.manualScrollableArea.contentContainer = Kit.Obj("contentContainer", d.manualScrollableArea.gameObject);

            // The list item prefab: the banner image on "Plane", the title, and the button that
            // DownloadBanners renames to the item's index and points at itself.
            tk2dUILayout item = Kit.Add<tk2dUILayout>("ListItem");
            Kit.Add<MeshRenderer>("Plane", item.gameObject);
            Kit.Text("TitleTextMesh", item.gameObject);
            Kit.Button("BasicButton", item.gameObject, null, "OnClickGetIt");
            d.prefabListItem = PlayerLoop.MakePrefab(item);
        }
    }
}
