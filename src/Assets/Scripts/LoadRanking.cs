using UnityEngine;
using UnityEngine.SceneManagement;


public class LoadRanking : MonoBehaviour {

    // Use this for initialization
    void Start() {
        RankingController.CreateDefaultClassic();
        RankingController.CreateDefaultNoWall();
        RankingController.LoadClassic();
        RankingController.LoadNoWall();
    }

    // Update is called once per frame
    void Update() {
    }
}
