// Scene "Etetos": the parts the later jobs (12-23) need beyond the main build. None so far: the
// coin shop, bubble, microphone, share, gift, help, link and mini-game buttons are all in it.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        static void EtetosExtras(EtetosScript e)
        {
        }
    }
}
