/*
 * Holds one character's stats, name, seven felvett slots and an 8 by 18 grid of kiegeszitok
 * values, optionally loaded from PlayerPrefs in the constructor. Missing keys fall back to
 * Emberke's ALAP constants for stats, "Boney" for the name, -1 for felvett slots and 0 for grid
 * cells.
 */
using UnityEngine;

public class EmberkeAdataiMenteshez {
    public int karakterAzon;
    public int kedv;
    public int ehseg;
    public int faradtsag;
    public int koszossag;
    public int tapasztalat;
    public int wc;
    public int level;
    public string BoneyName;
    /// <summary>
    /// Jagged array of 8 rows of 18 ints, allocated by the constructor whether or not the flag is
    /// set.
    /// </summary>
    public int[][] kiegeszitok;
    public int felvett0;
    public int felvett1;
    public int felvett2;
    public int felvett3;
    public int felvett4;
    public int felvett5;
    public int felvett6;

    /// <summary>
    /// With false, every scalar keeps its C# default (0, or null for the name) and the grid stays
    /// all zeros, not the PlayerPrefs fallback values.
    /// </summary>
    public EmberkeAdataiMenteshez(bool aktualisPrefs) {
        kiegeszitok = new int[8][];
        for (int i = 0; i < 8; i++) {
            kiegeszitok[i] = new int[18];
        }
        if (aktualisPrefs) {
            karakterAzon = PlayerPrefs.GetInt("karakterAzon",Emberke.ALAPkarakterAzon);
            kedv = PlayerPrefs.GetInt("kedv", Emberke.ALAPkedv);
            ehseg = PlayerPrefs.GetInt("ehseg", Emberke.ALAPehseg);
            faradtsag = PlayerPrefs.GetInt("faradtsag", Emberke.ALAPfaradtsag);
            koszossag = PlayerPrefs.GetInt("koszossag", Emberke.ALAPkoszossag);
            tapasztalat = PlayerPrefs.GetInt("tapasztalat", Emberke.ALAPtapasztalat);
            wc = PlayerPrefs.GetInt("wc", Emberke.ALAPwc);
            level = PlayerPrefs.GetInt("level", Emberke.ALAPlevel);
            BoneyName = PlayerPrefs.GetString("BoneyName", "Boney");
            felvett0 = PlayerPrefs.GetInt("felvett0", -1);
            felvett1 = PlayerPrefs.GetInt("felvett1", -1);
            felvett2 = PlayerPrefs.GetInt("felvett2", -1);
            felvett3 = PlayerPrefs.GetInt("felvett3", -1);
            felvett4 = PlayerPrefs.GetInt("felvett4", -1);
            felvett5 = PlayerPrefs.GetInt("felvett5", -1);
            felvett6 = PlayerPrefs.GetInt("felvett6", -1);
            for (int i = 0; i < 8; i++) {
                for (int j = 0; j < 18; j++) {
                    // Key is "k", row, underscore, column; for example row 2, column 15 reads
                    // "k2_15".
                    kiegeszitok[i][j] = PlayerPrefs.GetInt("k" + i + "_" + j, 0);
                }
            }
        }
    }
}
