/*
 * Fills this Text with the four option labels on start. The last row reads "back to title" outside
 * the Title scene and "gallery" inside it, which matches the branch PauseSelect takes on that row.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OptionPrint : MonoBehaviour
{
    Text selectText;

    // Start is called before the first frame update
    void Start()
    {
        selectText = GetComponent<Text>();
        if(SceneManager.GetActiveScene().name != ("Title"))
            selectText.text = "BGM音量\n" +
                "SE音量\n" + 
                "解像度\n" + 
                "タイトルへ戻る";
        else
            selectText.text = "BGM音量\n" +
                "SE音量\n" + 
                "解像度\n" + 
                "ギャラリー";
    }

}
