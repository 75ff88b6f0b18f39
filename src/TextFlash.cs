using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Blinks text every 76 frames; visivleFrame delays the first toggle.
/// </summary>
public class TextFlash : MonoBehaviour
{
    public int visivleFrame;
    private Text text;
    private int frame;

    // Start is called before the first frame update
    void Start()
    {
        // Starting at 75 minus visivleFrame makes the first show happen after visivleFrame plus 1
        // frames.
        frame = visivleFrame * -1 + 75;
        text = GetComponent<Text>();
        text.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        frame++;
        if(frame>75) {
            text.enabled = !text.enabled;
            frame = 0;
        }
    }
}
