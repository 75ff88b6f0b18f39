/*
 * Toggles scenes: it loads AssistantSample2 when the first loaded scene is AssistantSample1, and
 * otherwise loads AssistantSample1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AssistantSampleButton : MonoBehaviour
{
    /// <summary>
    /// 別のシーンに読み込む
    /// </summary>
    public void LoadScene()
    {
        string sceneName =
            SceneManager.GetSceneAt(0).name == "AssistantSample1"
            ? "AssistantSample2"
            : "AssistantSample1";

        SceneManager.LoadScene(sceneName);
    }
}
