/*
 * Shows the points from the current game on the record screen and, when the player confirms, saves
 * the name with those points. The mode comes from the "gameMode" PlayerPrefs string: only "NoWall"
 * selects the NoWall ranking, and any other value, or no value, selects Classic. Saving inserts
 * the entry and rewrites every slot under the same keys RankingController reads. It then shows the
 * loading object and opens the Ranking scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RecordController : MonoBehaviour {

    [SerializeField]
    private ParticleSystem explosion;
    [SerializeField]
    private GameObject loading;

    // Use this for initialization
    void Start() {

        if (PlayerPrefs.GetString("gameMode") != "NoWall") {
            GameObject.Find("PointsText").GetComponent<Text>().text = RankingClassic.GetCurrentPoints().ToString();
        } else {
            GameObject.Find("PointsText").GetComponent<Text>().text = RankingNoWall.GetCurrentPoints().ToString();
        }
    }

    // Update is called once per frame
    void Update() {

        // Update polls the "Action" button every frame, and SaveRecord is public, so it can also
        // be called from outside.
        if (Input.GetButtonDown("Action")) {
            SaveRecord();
        }
    }

    public void SaveRecord() {
        // The name is taken as typed, so an empty field gives an entry with an empty name.
        string name = GameObject.Find("InputField").GetComponent<InputField>().text;

        if (PlayerPrefs.GetString("gameMode") != "NoWall") {

            //Add to the ranking into its position.
            RankingClassic.InsertItem(new RankingItem(name, RankingClassic.GetCurrentPoints()));

            //Save the new HighScore
            for (int i = 0; i < RankingClassic.GetSize(); ++i) {
                // Every slot is rewritten from index 0, so the stored keys match the ranking order
                // after the insert shifts entries down.
                PlayerPrefs.SetString("cPos" + i, RankingClassic.GetItem(i).GetName());
                PlayerPrefs.SetInt("cPoints" + i, RankingClassic.GetItem(i).GetPoints());
            }

        } else {

            //Add to the ranking into its position.
            RankingNoWall.InsertItem(new RankingItem(name, RankingNoWall.GetCurrentPoints()));

            //Save the new HighScore
            for (int i = 0; i < RankingNoWall.GetSize(); ++i) {
                PlayerPrefs.SetString("nPos" + i, RankingNoWall.GetItem(i).GetName());
                PlayerPrefs.SetInt("nPoints" + i, RankingNoWall.GetItem(i).GetPoints());
            }
        }
        //Instantiate the control object
        GameObject aux = Instantiate(loading);
        // Passing false keeps the prefab's local layout values instead of its world position.
        aux.transform.SetParent(GameObject.Find("Canvas").transform, false);

        // The scene change follows the save, so the Ranking scene reads the updated PlayerPrefs.
        Application.LoadLevel("Ranking");
    }
}
