/*
 * Latches 2D trigger contact with colliders whose tag is in targetTag, or with any collider when
 * the list is empty. The trigger callbacks only set flags. Each IsTouch call folds the flags set
 * since the previous call into isTouch and then clears them. Enter or stay makes isTouch true and
 * exit alone makes it false; with alwaysMove set it falls back to false when no contact arrived.
 */
using System.Collections.Generic;
using UnityEngine;

public class TouchCheck : MonoBehaviour
{
    public List<string> targetTag;
    [HideInInspector]
    public bool isTouch,alwaysMove;
    bool isTouchEnter, isTouchStay, isTouchExit;
    	
    public bool IsTouch()
    {
        if(alwaysMove == true) {
            isTouch = false;
        }
        // Enter or stay wins over exit when both arrive between calls. For example, leaving one
        // tagged collider while still inside another keeps isTouch true.
        if(isTouchEnter || isTouchStay) {
            isTouch = true;
        } else if(isTouchExit) {
            isTouch = false;
        }    
        isTouchEnter = false;
        isTouchStay = false;
        isTouchExit = false;
        return isTouch;
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(targetTag.Count == 0) {
            isTouchEnter = true;
        } else {
            foreach(var tag in targetTag) {
                if(coll.tag == tag){
                    isTouchEnter = true;
                }
            }
        }
    }

    void OnTriggerStay2D(Collider2D coll)
    {
        if(targetTag.Count == 0) {
            isTouchStay = true;
        } else {
            foreach(var tag in targetTag) {
                if(coll.tag == tag){
                    isTouchStay = true;
                }
            }
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if(targetTag.Count == 0) {
            isTouchExit = true;
        } else {
            foreach(var tag in targetTag) {
                if(coll.tag == tag){
                    isTouchExit = true;
                }
            }
        }
    }
}
