using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DeadBarController : MonoBehaviour {

    private Slider sl;

    [SerializeField]
    private int maxLostCubes = 1000;

    // Use this for initialization
    void Start() {

        sl = gameObject.GetComponent<Slider>();
        sl.value = 0;
        //max lost blocks.
        sl.maxValue = maxLostCubes;

    }

    // Update is called once per frame
    void Update() {
        if (sl.value >= maxLostCubes) {
            GameObject.Find("GamePlayScripts").GetComponent<GameOverController>().GameOver();
            GameObject.Find("GamePlayScripts").GetComponent<GeneratePieces>().Stop();
        }
    }
}
