/*
 * Shows "Stage " followed by the raw StCo.selectMap in this Text and redraws only when that value
 * changes, so map 0 reads "Stage 0".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StagePrint : MonoBehaviour
{
    int map;
    Text stage;

    void Start()
    {
        //初期化
        map = StCo.selectMap;
        stage = GetComponent<Text>();
        stage.text = "Stage " + map;
    }

    // Update is called once per frame
    void Update()
    {
        if(map != StCo.selectMap) {
            map = StCo.selectMap;
            stage.text = "Stage " + map;
        }
    }
}
