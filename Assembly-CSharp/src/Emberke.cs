/*
 * Holds one character's stats as private ints and writes each change to PlayerPrefs under a
 * matching key. lementettBeallitas reads them back, and alapBeallitas writes fresh defaults and
 * timestamps. Each stat changer clamps to 0..max, saves the value, stamps a DateTime for one or
 * both directions, and posts text through EtetosScript.fejeFoleStringBeirasa.
 * elfogadjaEATevekenyseget approves activity ids, and tapasztalatSzerzes adds XP against a
 * threshold that doubles with each level.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;


public class Emberke : MonoBehaviour {

    /// <summary>
    /// Values used by alapBeallitas, and as PlayerPrefs fallbacks in lementettBeallitas.
    /// </summary>
    public static int ALAPkarakterAzon = 0, ALAPkedv = 100, ALAPehseg = 20, ALAPfaradtsag = 0, ALAPkoszossag = 0, ALAPtapasztalat = 0, ALAPwc = 100, ALAPlevel = 1;
    /// <summary>
    /// maxTapasztalatAdottLevelnel is 10 × 2^(level−1): level 1 needs 10, level 2 needs 20, level 3
    /// needs 40.
    /// </summary>
    private int maxTapasztalatAdottLevelnel, karakterAzon, kedv, ehseg, faradtsag, koszossag, tapasztalat, wc;
    public  int maxEhseg = 100, maxKedv = 100, maxFaradtsag = 100, maxKosz = 100, maxWc = 100, level;
    /// <summary>
    /// Activity stats below this value make elfogadjaEATevekenyseget refuse the matching activity.
    /// </summary>
    private int elutasitasiHatar = 15;
    /// <summary>
    /// In-memory copies of the timestamp strings stored in PlayerPrefs.
    /// </summary>
    public DateTime ehsegPluszMinuszDateTime, kedvMinuszDateTime, faradtsagPluszMinuszDateTime, koszPluszDateTime, wcPluszDateTime;

    public int getkarakterAzon()
    {
        return karakterAzon;
    }
    public string getKedv()
    {
        return kedv + "%";
    }
    public string getEhseg()
    {
        return ehseg + "%";
    }
    public string getFaradtsag()
    {
        return faradtsag + "%";
    }
    public string getKoszossag()
    {
        return koszossag + "%";
    }
    public string getTapasztalat()
    {
        return tapasztalat + "/" + maxTapasztalatAdottLevelnel;
    }
    public float getTapasztalatSzazalek()
    {
        // Float division, because of the 100f. For example, 5 out of 10 gives 50.
        return tapasztalat / (maxTapasztalatAdottLevelnel / 100f);
    }
    public string getWc()
    {
        return wc + "%";
    }

    /// <summary>
    /// Checks run in order and the first match wins. ALLAPOTALSZIK, FURDIK and WC are refused while
    /// their stat is below 15, and accepted when it is at its max. Otherwise, any activity is
    /// refused while faradtsag, koszossag or wc is at max (checked in that order). So ALLAPOTALSZIK
    /// at faradtsag 50 with koszossag at max is refused.
    /// </summary>
    public bool elfogadjaEATevekenyseget(int tevekenysegAzon)
    {
        if(tevekenysegAzon == EtetosScript.ALLAPOTESZIK || tevekenysegAzon == EtetosScript.ALLAPOTALAP)
        {
            return true;
        }
        else if (tevekenysegAzon == EtetosScript.ALLAPOTALSZIK && faradtsag < elutasitasiHatar)
        {
            return false;
        }
        else if (tevekenysegAzon == EtetosScript.ALLAPOTFURDIK && koszossag < elutasitasiHatar)
        {
            return false;
        }
        else if (tevekenysegAzon == EtetosScript.ALLAPOTWC && wc < elutasitasiHatar)
        {
            return false;
        }
        else if (tevekenysegAzon == EtetosScript.ALLAPOTALSZIK && faradtsag == maxFaradtsag)
        {
            return true;
        }
        else if (tevekenysegAzon == EtetosScript.ALLAPOTFURDIK && koszossag == maxKosz)
        {
            return true;
        }
        else if (tevekenysegAzon == EtetosScript.ALLAPOTWC && wc == maxWc)
        {
            return true;
        }
        else if (faradtsag == maxFaradtsag && tevekenysegAzon != EtetosScript.ALLAPOTALSZIK)
        {
            EtetosScript.fejeFoleStringBeirasa("I need sleep");
            return false;
        }
        else if (koszossag == maxKosz && tevekenysegAzon != EtetosScript.ALLAPOTFURDIK)
        {
            EtetosScript.fejeFoleStringBeirasa("I need bath");
            return false;
        }
        else if (wc == maxWc && tevekenysegAzon != EtetosScript.ALLAPOTWC)
        {
            EtetosScript.fejeFoleStringBeirasa("I need toilet");
            return false;
        }

        return true;
    }
    public int getFaradtsagInt()
    {
        return faradtsag;
    }
    public int getEhsegInt()
    {
        return ehseg;
    }
    public int getKedvInt()
    {
        return kedv;
    }
    public int getWcInt()
    {
        return wc;
    }
    public int getKoszossagInt()
    {
        return koszossag;
    }
    /// <summary>
    /// Starts a new character with id karAz and sets the vanEmberke flag. Every timestamp is parsed
    /// back from its stored string, so the field matches PlayerPrefs; ToString drops sub-second
    /// precision.
    /// </summary>
    public void alapBeallitas(int karAz)
    {
        karakterAzon = karAz;
        kedv = ALAPkedv;
        ehseg = ALAPehseg;
        faradtsag = ALAPfaradtsag;
        koszossag = ALAPkoszossag;
        tapasztalat = ALAPtapasztalat;
        wc = ALAPwc;
        level = ALAPlevel;
        maxTapasztalatAdottLevelnel = (int)(Mathf.Pow(2, level - 1) * 10);

        PlayerPrefs.SetInt("vanEmberke", 1);
        PlayerPrefs.SetInt("karakterAzon", karakterAzon);
        PlayerPrefs.SetInt("kedv", kedv);
        PlayerPrefs.SetInt("ehseg", ehseg);
        PlayerPrefs.SetInt("faradtsag", faradtsag);
        PlayerPrefs.SetInt("koszossag", koszossag);
        PlayerPrefs.SetInt("tapasztalat", tapasztalat);
        PlayerPrefs.SetInt("wc", wc);
        PlayerPrefs.SetInt("level", level);
        PlayerPrefs.SetString("ehsegPluszMinusz", DateTime.Now.ToString());
        ehsegPluszMinuszDateTime = DateTime.Parse(PlayerPrefs.GetString("ehsegPluszMinusz"));
        PlayerPrefs.SetString("kedvMinusz", DateTime.Now.ToString());
        kedvMinuszDateTime = DateTime.Parse(PlayerPrefs.GetString("kedvMinusz"));
        PlayerPrefs.SetString("faradtsagPluszMinusz", DateTime.Now.ToString());
        faradtsagPluszMinuszDateTime = DateTime.Parse(PlayerPrefs.GetString("faradtsagPluszMinusz"));
        PlayerPrefs.SetString("koszPlusz", DateTime.Now.ToString());
        koszPluszDateTime = DateTime.Parse(PlayerPrefs.GetString("koszPlusz"));
        PlayerPrefs.SetString("wcPlusz", DateTime.Now.ToString());
        wcPluszDateTime = DateTime.Parse(PlayerPrefs.GetString("wcPlusz"));
    }

    /// <summary>
    /// Restores state from PlayerPrefs. Missing stat keys fall back to the defaults, and missing
    /// timestamps fall back to now.
    /// </summary>
    public void lementettBeallitas()
    {
        karakterAzon = PlayerPrefs.GetInt("karakterAzon", ALAPkarakterAzon);
        kedv = PlayerPrefs.GetInt("kedv", ALAPkedv);
        ehseg = PlayerPrefs.GetInt("ehseg", ALAPehseg);
        faradtsag = PlayerPrefs.GetInt("faradtsag", ALAPfaradtsag);
        koszossag = PlayerPrefs.GetInt("koszossag", ALAPkoszossag);
        tapasztalat = PlayerPrefs.GetInt("tapasztalat", ALAPtapasztalat);
        wc = PlayerPrefs.GetInt("wc", ALAPwc);
        level = PlayerPrefs.GetInt("level", ALAPlevel);
        maxTapasztalatAdottLevelnel = (int)(Mathf.Pow(2, level - 1) * 10);
        ehsegPluszMinuszDateTime = DateTime.Parse(PlayerPrefs.GetString("ehsegPluszMinusz", DateTime.Now.ToString()));
        kedvMinuszDateTime = DateTime.Parse(PlayerPrefs.GetString("kedvMinusz", DateTime.Now.ToString()));
        faradtsagPluszMinuszDateTime = DateTime.Parse(PlayerPrefs.GetString("faradtsagPluszMinusz", DateTime.Now.ToString()));
        koszPluszDateTime = DateTime.Parse(PlayerPrefs.GetString("koszPlusz", DateTime.Now.ToString()));
        wcPluszDateTime = DateTime.Parse(PlayerPrefs.GetString("wcPlusz", DateTime.Now.ToString()));
    }
    /// <summary>
    /// Adds egyseg to ehseg, clamped to 0..maxEhseg. Both directions stamp jolDatum. The message
    /// reads, for example, "hunger +5%" or "hunger -3%", with negative values carrying their own
    /// sign.
    /// </summary>
    public void ehez(int egyseg, DateTime jolDatum)
    {            
            if (egyseg < 0)
            {
                ehseg = Mathf.Max(0, ehseg + egyseg);
                PlayerPrefs.SetString("ehsegPluszMinusz", jolDatum.ToString());
                ehsegPluszMinuszDateTime = DateTime.Parse(PlayerPrefs.GetString("ehsegPluszMinusz"));
            }
            else
            {
                ehseg = Mathf.Min(ehseg + egyseg, maxEhseg);
                PlayerPrefs.SetString("ehsegPluszMinusz", jolDatum.ToString());
                ehsegPluszMinuszDateTime = DateTime.Parse(PlayerPrefs.GetString("ehsegPluszMinusz"));
            }
           
        if(egyseg != 0)
		{
			EtetosScript.fejeFoleStringBeirasa("hunger "+( egyseg>0 ? "+" : "" )+egyseg + "%");
		} 
        PlayerPrefs.SetInt("ehseg", ehseg); 
    }
    /// <summary>
    /// Clamps kedv to 0..maxKedv. Only decreases update the kedvMinusz timestamp.
    /// </summary>
    public void jatszik(int egyseg, DateTime kDatum)
    {
        if (egyseg < 0)
        {
            kedv = Mathf.Max(0, kedv + egyseg);
            PlayerPrefs.SetString("kedvMinusz", kDatum.ToString());
            kedvMinuszDateTime = DateTime.Parse(PlayerPrefs.GetString("kedvMinusz"));
        }
        else
        {
            kedv = Mathf.Min(kedv + egyseg, maxKedv);
        }
        if (egyseg != 0)
		{
			EtetosScript.fejeFoleStringBeirasa("happyness "+( egyseg>0 ? "+" : "" )+egyseg + "%");
		} 
        PlayerPrefs.SetInt("kedv", kedv);
    }
    /// <summary>
    /// Clamps faradtsag to 0..maxFaradtsag and stamps enDatum in both directions.
    /// </summary>
    public void farad(int egyseg, DateTime enDatum)
    {      
            if (egyseg < 0)
            {
                faradtsag = Mathf.Max(0, faradtsag + egyseg);
                PlayerPrefs.SetString("faradtsagPluszMinusz", enDatum.ToString());
                faradtsagPluszMinuszDateTime = DateTime.Parse(PlayerPrefs.GetString("faradtsagPluszMinusz"));
            }
            else
            {
                faradtsag = Mathf.Min(faradtsag + egyseg, maxFaradtsag);
                PlayerPrefs.SetString("faradtsagPluszMinusz", enDatum.ToString());
                faradtsagPluszMinuszDateTime = DateTime.Parse(PlayerPrefs.GetString("faradtsagPluszMinusz"));
            }

            if (egyseg != 0)
			{
				EtetosScript.fejeFoleStringBeirasa("tiredness "+( egyseg>0 ? "+" : "" )+egyseg + "%");
			} 
        PlayerPrefs.SetInt("faradtsag", faradtsag);
    }
    /// <summary>
    /// Clamps koszossag to 0..maxKosz. Only increases update the koszPlusz timestamp.
    /// </summary>
    public void furdes(int egyseg, DateTime fDatum)
    {
        if (0 < egyseg)
        {
            koszossag = Mathf.Min(koszossag + egyseg, maxKosz);
            PlayerPrefs.SetString("koszPlusz", fDatum.ToString());
            koszPluszDateTime = DateTime.Parse(PlayerPrefs.GetString("koszPlusz"));
        }
        else
        {
            koszossag = Mathf.Max(0, koszossag + egyseg);
        }
        if (egyseg != 0)
		{
			EtetosScript.fejeFoleStringBeirasa("dirtiness "+( egyseg>0 ? "+" : "" )+egyseg + "%");
		} 
        PlayerPrefs.SetInt("koszossag", koszossag);
    }
    /// <summary>
    /// Clamps wc to 0..maxWc. Only increases update the wcPlusz timestamp.
    /// </summary>
    public void wczhetnek(int egyseg, DateTime fDatum)
    {
        if (0 < egyseg)
        {
            wc = Mathf.Min(wc + egyseg, maxWc);
            PlayerPrefs.SetString("wcPlusz", fDatum.ToString());
            wcPluszDateTime = DateTime.Parse(PlayerPrefs.GetString("wcPlusz"));
        }
        else
        {
            wc = Mathf.Max(0, wc + egyseg);
        }
        if (egyseg != 0)
		{
			EtetosScript.fejeFoleStringBeirasa("toilet "+( egyseg>0 ? "+" : "" )+egyseg + "%" );
		} 
        PlayerPrefs.SetInt("wc", wc);
    }
    /// <summary>
    /// Can raise at most two levels per call. For example, level 1 with 8 XP gaining 25: 23 is left
    /// after filling 10, giving level 2 (needs 20). That leaves 3, giving level 3 (needs 40), so
    /// tapasztalat ends at 3.
    /// </summary>
    public void tapasztalatSzerzes(int egyseg)
    {
        bool levelUp = false;
        if (tapasztalat + egyseg >= maxTapasztalatAdottLevelnel)
        {
            egyseg = egyseg - (maxTapasztalatAdottLevelnel - tapasztalat);
            level++;
            maxTapasztalatAdottLevelnel = (int)(Mathf.Pow(2, level - 1) * 10);
            levelUp = true;
            if (egyseg >= maxTapasztalatAdottLevelnel)
            {
                egyseg = egyseg - maxTapasztalatAdottLevelnel;
                level++;
                maxTapasztalatAdottLevelnel = (int)(Mathf.Pow(2, level - 1) * 10);
            }
            tapasztalat = egyseg;
            PlayerPrefs.SetInt("tapasztalat", tapasztalat);
            PlayerPrefs.SetInt("level", level);                      
        }
        else
        {
            tapasztalat = tapasztalat + egyseg;
            PlayerPrefs.SetInt("tapasztalat", tapasztalat);
        }

        // egyseg here is the value left after any level-up subtraction, which is 3 in the example
        // above.
        if (egyseg != 0)
		{
			EtetosScript.fejeFoleStringBeirasa("xp "+( egyseg>0 ? "+" : "" )+ egyseg);
		} 
        if (levelUp)
        {
            new WarningWindow("Well done!\nLevel up");
            // Each level-up adds 25 coins through EtetosScript.aktCoinModosult.
            EtetosScript.aktCoinModosult(EtetosScript.aktCoin + 25); // jutalom coin
            // Sets slotUnlock1 at level 4 or more, slotUnlock2 at 7 or more, and slotUnlock3 at 10
            // or more. The flags are only ever set here, never cleared.
            for (int i = 1; i<=3; i++)
            {
                if (level >= 1 + i*3)
                {
                    PlayerPrefs.SetInt(("slotUnlock"+i), 1);
                }
            }
        }
    }
    public void aktAdatokKiirasa()
    {
    }
}
