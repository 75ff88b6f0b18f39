/*
 * Shows names[StCo.selectPic] in this Text and rewrites it only when that shared index changes.
 * SelectPicDrow cycles the index through 0..6, so names needs seven entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PicNamePrint : MonoBehaviour
{
    public List<string> names;
    Text nameText;
    int select;

    // Start is called before the first frame update
    void Start()
    {
        //初期化
        nameText = GetComponent<Text>();
        nameText.text = names[StCo.selectPic];
    }

    void Update()
    {
        if(select != StCo.selectPic) {
            select = StCo.selectPic;
            nameText.text = names[select];
        }
    }
}
