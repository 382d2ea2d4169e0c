// Stand-in for the "more games" helper component: only the type of a scene field; nothing in it
// is called.
using UnityEngine;

public class MoreGamesHelper : MonoBehaviour
{
}
