/*
 * Stores two high-score tables, Classic and NoWall, in PlayerPrefs, with keys built from a prefix
 * plus the slot index ("cPos"/"cPoints" and "nPos"/"nPoints"). It seeds any missing slots with
 * default names and points, then copies every slot into RankingClassic or RankingNoWall. The Draw
 * methods write those lists into the UI Text objects named "Names" and "Points". The defaults
 * should be created before loading, so that every slot read back already has a stored value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class RankingController {

    //Delete All Score
    public static void Delete() {
        // This clears every PlayerPrefs key, not just the ranking keys, so the stored "gameMode"
        // is removed as well.
        PlayerPrefs.DeleteAll();
    }

    #region Classic

    private static void CreateDefaultClassicNames() {
        string defaultName = "Classic ";
        for (int i = 0; i < RankingClassic.GetMax(); ++i) {

            // Slots that already exist are skipped, so this can run at every start without
            // overwriting saved scores.
            if (!PlayerPrefs.HasKey("cPos" + i)) {
                PlayerPrefs.SetString("cPos" + i, defaultName + i);
            }
        }
    }

    private static void CreateDefaultClassicPoints() {
        int pts = 10000;
        for (int i = 0; i < RankingClassic.GetMax(); ++i) {
            if (!PlayerPrefs.HasKey("cPoints" + i)) {
                // Each slot gets 1000 points fewer than the one before it: slot 0 gets 10000, slot
                // 3 gets 7000, and slot 10 gets 0.
                PlayerPrefs.SetInt("cPoints" + i, pts - i * 1000);
            }

        }
    }

    //Create the default Ranking List
    public static void CreateDefaultClassic() {
        CreateDefaultClassicNames();
        CreateDefaultClassicPoints();
    }
    #endregion

    #region NoWall Method

    private static void CreateDefaultNoWallNames() {
        string defaultName = "NoWall ";
        for (int i = 0; i < RankingNoWall.GetMax(); ++i) {

            if (!PlayerPrefs.HasKey("nPos" + i)) {
                PlayerPrefs.SetString("nPos" + i, defaultName + i);
            }
        }
    }

    private static void CreateDefaultNoWallPoints() {
        int pts = 10000;
        for (int i = 0; i < RankingNoWall.GetMax(); ++i) {
            if (!PlayerPrefs.HasKey("nPoints" + i)) {
                PlayerPrefs.SetInt("nPoints" + i, pts - i * 1000);
            }
        }
    }

    //Create the default Ranking List
    public static void CreateDefaultNoWall() {
        CreateDefaultNoWallNames();
        CreateDefaultNoWallPoints();
    }
    #endregion


    //Load the ranking
    public static void LoadClassic() {

        for (int i = 0; i < RankingClassic.GetMax(); ++i) {
            // Each slot is read by its index and added in order, so the list follows the stored
            // slot order.
            RankingItem item = new RankingItem(PlayerPrefs.GetString("cPos" + i), PlayerPrefs.GetInt("cPoints" + i));
            RankingClassic.AddNewItem(item);
        }
        Debug.Log("max" + RankingClassic.GetMax());
        Debug.Log("size" + RankingClassic.GetSize());
    }

    public static void LoadNoWall() {
        for (int i = 0; i < RankingNoWall.GetMax(); ++i) {
            RankingItem item = new RankingItem(PlayerPrefs.GetString("nPos" + i), PlayerPrefs.GetInt("nPoints" + i));
            RankingNoWall.AddNewItem(item);
        }
    }


    //Draw the items

    public static void DrawNamesClassic() {

        // This text stays only if the loop never runs, which happens when the list is empty; the
        // first pass clears it.
        string tempString = "No works";

        for (int i = 0; i < RankingClassic.GetSize(); ++i) {

            if (i == 0) tempString = string.Empty;

            // Each entry ends with a newline, so row i of "Names" lines up with row i of "Points".
            tempString += RankingClassic.GetItem(i).GetName() + "\n";
        }
        GameObject.Find("Names").GetComponent<Text>().text = tempString;

    }

    public static void DrawNamesNoWall() {

        string tempString = "No works";

        for (int i = 0; i < RankingNoWall.GetMax(); ++i) {

            if (i == 0) tempString = string.Empty;

            tempString += RankingNoWall.GetItem(i).GetName() + "\n";
        }
        GameObject.Find("Names").GetComponent<Text>().text = tempString;

    }


    public static void DrawPointsClassic() {

        string tempString = "No works";

        for (int i = 0; i < RankingClassic.GetSize(); ++i) {

            if (i == 0) tempString = string.Empty;

            tempString += RankingClassic.GetItem(i).GetPoints().ToString() + "\n";
        }
        GameObject.Find("Points").GetComponent<Text>().text = tempString;
    }

    public static void DrawPointsNoWall() {

        string tempString = "No works";

        for (int i = 0; i < RankingNoWall.GetMax(); ++i) {

            if (i == 0) tempString = string.Empty;

            tempString += RankingNoWall.GetItem(i).GetPoints().ToString() + "\n";
        }
        GameObject.Find("Points").GetComponent<Text>().text = tempString;
    }

}
