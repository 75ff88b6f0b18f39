/*
 * Runs the gallery viewer, with all input handled in FixedUpdate. Left and right cycle
 * StCo.selectPic over 0..6. Space zooms the picture in front of a spawned backdrop and Space again
 * restores it, while Escape returns to the title. The closing check in each step makes the sprite
 * and scale follow StCo.selectPic. Pictures 4..6 show the placeholder pictures[7], with zoom
 * disabled, until the matching StCo.clearFlg entry is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using KanKikuchi.AudioManager;

public class SelectPicDrow : MonoBehaviour
{
    private int select;
    private SpriteRenderer sprite;
    public List<Sprite> pictures;
    /// <summary>
    /// Read at the same index as pictures, and index 7 is the placeholder, so both lists need at
    /// least eight entries.
    /// </summary>
    public List<float> pictureSize;
    private bool zoomFlg;
    private bool moveFlg;
    private bool zoomEnableFlg = true;
    public GameObject back;
    GameObject backdrop;
    /// <summary>
    /// Counts physics steps since the last accepted key. Menu keys and zoom-exit are ignored until
    /// it passes 25.
    /// </summary>
    int frame;
    
    void Start()
    {
        // Every input and redraw here runs in FixedUpdate, which does not run while Time.timeScale
        // is 0.
        Time.timeScale = 1f;
        select = StCo.selectPic;
        sprite = gameObject.GetComponent<SpriteRenderer>();
        sprite.sprite = pictures[select];
        gameObject.transform.localScale = new Vector3(pictureSize[select] * 0.7f, pictureSize[select] * 0.7f, 1);
        // The first step draws the picture again through the lock check, since the gallery can open
        // on a locked picture.
        select = -1;
    }

    void FixedUpdate()
    {
        frame ++;        
        if(frame > 25 && !zoomFlg) {
            if(Input.GetKey(KeyCode.LeftArrow)) {
                StCo.selectPic--;
                // Wrap-around: pressing left on picture 0 goes to picture 6.
                if(StCo.selectPic < 0) StCo.selectPic = 6;
                frame = 0;
                SEManager.Instance.Play("SE/pause");
            } else if(Input.GetKey(KeyCode.RightArrow)) {
                StCo.selectPic++;
                if(StCo.selectPic > 6) StCo.selectPic = 0;
                frame = 0;
                SEManager.Instance.Play("SE/pause");
            } else if(Input.GetKey(KeyCode.Space) && zoomEnableFlg) {
                zoomFlg = true;
                frame = 0;
                // Pictures 1..3 zoom to 2.5× their size, start at y -20 and can scroll with
                // up/down. Other pictures zoom to 1×, centred. For example, a pictureSize of 1
                // gives scale 2.5 here against 0.7 in the normal view.
                if(0 < select && select < 4) {
                    gameObject.transform.localScale = new Vector3(pictureSize[select] * 2.5f, pictureSize[select] * 2.5f, 1);
                    gameObject.transform.position = new Vector3(0, -20, -9);
                } else {
                    gameObject.transform.localScale = new Vector3(pictureSize[select], pictureSize[select], 1);
                    gameObject.transform.position = new Vector3(0, 0, -9);
                }
                    
                // The backdrop sits one unit further along z than the zoomed picture: -8 against
                // -9.
                backdrop = Instantiate(back, new Vector3(0, 0, gameObject.transform.position.z + 1),gameObject.transform.rotation);
                SEManager.Instance.Play("SE/pause");
            } else if(Input.GetKey(KeyCode.Escape)) {
                frame = 0;
                SEManager.Instance.Play("SE/pause");
                StCo.LoadTitle();
            }
        } else if(zoomFlg) {
            if(Input.GetKey(KeyCode.DownArrow) && (0 < select && select < 4)) {
                // Down arrow raises the picture by 0.5 per step, up to y 25. Up arrow lowers it to
                // y -25. Going from -20 to 25 takes 90 steps.
                if(gameObject.transform.position.y < 25) {
                    gameObject.transform.Translate(0,0.5f,0);
                }
            } else if(Input.GetKey(KeyCode.UpArrow) && (0 < select && select < 4)) {
                if(gameObject.transform.position.y > -25) {
                    gameObject.transform.Translate(0,-0.5f,0);
                }
            } else if(Input.GetKey(KeyCode.Space) && frame > 25) {
                zoomFlg = false;
                moveFlg = false;
                frame = 0;
                gameObject.transform.localScale = new Vector3(pictureSize[select] * 0.7f, pictureSize[select] * 0.7f, 1);
                // Restores the 0.7× view at the fixed position (0, -1, 2).
                gameObject.transform.position = new Vector3(0, -1, 2);
                Destroy(backdrop.gameObject);
                SEManager.Instance.Play("SE/pause");
            }
        }

        if(select != StCo.selectPic) {
            
            select = StCo.selectPic;
            // Indexes 4..6 map to clearFlg[0..2]. For example, selectPic 5 shows its picture only
            // once clearFlg[1] is true.
            if(3 < select) {
                if(StCo.clearFlg[select - 4]) {
                    sprite.sprite = pictures[select];
                    gameObject.transform.localScale = new Vector3(pictureSize[select] * 0.7f, pictureSize[select] * 0.7f, 1);
                    zoomEnableFlg = true;
                } else {
                    sprite.sprite = pictures[7];
                    gameObject.transform.localScale = new Vector3(pictureSize[7] * 0.7f, pictureSize[7] * 0.7f, 1);
                    // Blocks the Space zoom branch while the placeholder is shown.
                    zoomEnableFlg = false;
                }
            } else {
                sprite.sprite = pictures[select];
                gameObject.transform.localScale = new Vector3(pictureSize[select] * 0.7f, pictureSize[select] * 0.7f, 1);
                zoomEnableFlg = true;
            }
        }
    }
}
