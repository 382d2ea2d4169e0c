/*
 * On entering a trigger named "coin", moves it far away, raises DoodleScript's caught count and
 * its text, plays a sound when enabled and adds tapasztalatSzorzo coins.
 */
using UnityEngine;

public class DoodleKarakterScriptCoin : MonoBehaviour
{
    public DoodleScript d;
    public AudioSource coinElkapHang;
    // Use this for initialization
    void Start()
{
}
 
 
    void OnTriggerEnter(Collider c)
{
    if (c.name == "coin")
    {
        c.gameObject.transform.position = new Vector3(-1000, -1000, -1000);
        d.elkapottCoin++;
        if (EtetosScript.vanHang)
        {
            coinElkapHang.Play();
        }
        d.coinDbText.text = d.elkapottCoin + string.Empty;
        EtetosScript.aktCoinModosult(EtetosScript.aktCoin + 1 * EtetosScript.tapasztalatSzorzo);
    }
}
}
