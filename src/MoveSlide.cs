/*
 * Lets the user swipe a GameObject left and right between three slots given by the posV
 * transforms, snapping it onto the chosen one. Start copies the slot x values into pos and derives
 * a fixed snap speed. Each Update drags the object by the first finger's horizontal movement, and
 * on release decides from the touch's accumulated frame time whether it was a flick or a slide,
 * setting the target index nowPos and a direction. QuickMoveStep then steps the object toward that
 * slot every frame, snaps onto it on passing, and LastInit updates the background texture and the
 * hui2 marker for the new slot.
 */
using UnityEngine;

public class MoveSlide : MonoBehaviour {
//Slide型左右滑动 手指滑动特效
    public Texture[] textureBg;
    public UITexture uiTexture;
    public GameObject[] huis;
    public GameObject hui2;
    public Transform[] posV;
    /// <summary>
    /// Slot x values, sized in Start to match posV.
    /// </summary>
    private float[] pos;

    /// <summary>
    /// Target slot index; the release logic clamps it to 0 to 2.
    /// </summary>
    public int nowPos = 0;
    /// <summary>
    /// preX and nowX are the object's x before and after the latest QuickMoveStep step, compared
    /// against the target to detect a crossing.
    /// </summary>
    public float preX = 0;
    public float nowX = 0;

    /// <summary>
    /// Snap speed in world units per second, derived in Start from the first slot spacing.
    /// </summary>
    private float quickSpeed;
    public int moveForward = 0; //1 left 2 right
    public int moveType = 0;//0 normal 1 quick 2 slide


    /// <summary>
    /// Accumulated touch time under this many seconds makes a release a flick.
    /// </summary>
    public float delayTime = 0.3f;

    /// <summary>
    /// Adds frame time on each Began and Moved frame of the current touch; cleared on release.
    /// </summary>
    public float moveTime = 0;
    public float endTime;

    public Vector2 beginPos;
    public Vector2 movedPos;
    public Vector2 endedPos;

    public float quickPosTime = 0.2f;

    private string debugText = "XXX";
    // Use this for initialization

    void Start()
    {
        pos = new float[posV.Length];
        for (int i = 0; i < posV.Length; i++)
        {
            pos[i] = posV[i].position.x;
        }
        // Example: slots at 0, -1, -2 with quickPosTime 0.2 give 1 / 0.2 = 5 units per second, so
        // one slot spacing takes 0.2 s; positive only while posV[0] is to the right of posV[1].
        quickSpeed = (pos[0] - pos[1]) / quickPosTime;
        debugText = "" + quickSpeed;

        nowX = pos[0];
        preX = pos[0];
        Vector3 pV3 = gameObject.transform.position;
        // Starts the object on slot nowPos.
        gameObject.transform.position = new Vector3(posV[nowPos].position.x, pV3.y, pV3.z);


    }

    // Update is called once per frame
    void Update()
    {

        // Reads only touch 0.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                beginPos = Input.GetTouch(0).position;
                moveTime += Time.deltaTime;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                float posNow = gameObject.transform.position.x;
                // Between the outer slots the object follows the finger freely; posV[0] is taken
                // as the right end and the last entry as the left end.
                if (posNow < posV[0].position.x && posNow > posV[posV.Length - 1].position.x)
                {
                    movedPos = Input.GetTouch(0).deltaPosition;
                    moveTime += Time.deltaTime;
                    // Finger delta over screen width times 1.5: half a screen of movement shifts
                    // the object 0.75 world units.
                    float per = movedPos.x / Screen.width;
                    Vector3 pV3 = gameObject.transform.position;
                    gameObject.transform.position = new Vector3(pV3.x + 1.5f * per, pV3.y, pV3.z);
                }
                else if (posNow >= posV[0].position.x)
                {
                    movedPos = Input.GetTouch(0).deltaPosition;
                    moveTime += Time.deltaTime;
                    float per = movedPos.x / Screen.width;
                    if (per < 0)
                    {
                        Vector3 pV3 = gameObject.transform.position;
                        gameObject.transform.position = new Vector3(pV3.x + 1.5f * per, pV3.y, pV3.z);
                    }
                }
                else if (posNow <= posV[posV.Length - 1].position.x)
                {
                    movedPos = Input.GetTouch(0).deltaPosition;
                    moveTime += Time.deltaTime;
                    float per = movedPos.x / Screen.width;
                    if (per > 0)
                    {
                        Vector3 pV3 = gameObject.transform.position;
                        gameObject.transform.position = new Vector3(pV3.x + 1.5f * per, pV3.y, pV3.z);
                    }
                }


            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {

                endedPos = Input.GetTouch(0).position;
                endTime = moveTime;
                moveTime = 0;
                // Duration decides the gesture type; distance is not checked here.
                if (endTime < delayTime)
                {
                    moveType = 1; //quick
                    // Rightward flick targets the lower index, which lies further right; below
                    // slot 0 it snaps back in place and starts no move.
                    if ((beginPos.x) < (endedPos.x))
                    {
                        moveForward = 2; //right
                        nowPos--;
                        if (nowPos < 0)
                        {
                            nowPos = 0;
                            moveType = 0;
                            moveForward = 0;
                            Vector3 posV3 = gameObject.transform.position;
                            gameObject.transform.position = new Vector3(posV[nowPos].position.x, posV3.y, posV3.z);
                        }
                    }

                    else if ((beginPos.x) > (endedPos.x))
                    {
                        moveForward = 1;//left
                        nowPos++;
                        if (nowPos > 2)
                        {
                            nowPos = 2;
                        }
                    }
                    else
                    {
                        moveForward = 0;
                        Vector3 posV3 = gameObject.transform.position;
                        gameObject.transform.position = new Vector3(posV[nowPos].position.x, posV3.y, posV3.z);
                    }



                }
                else
                {
                    moveType = 2;//slide
                    if ((beginPos.x) < (endedPos.x))
                    {
                        // Fraction of a slot spacing dragged away from the current slot. Example:
                        // spacing 1, slot 1 at x -1, object at -0.2 gives 0.8 and moves right to
                        // slot 0; object at -0.7 gives 0.3 and the object returns left to slot 1.
                        float disPer = Mathf.Abs(gameObject.transform.position.x - posV[nowPos].gameObject.transform.position.x) / Mathf.Abs(posV[1].position.x - posV[0].position.x);
                        if (disPer > 0.6f)
                        {
                            moveForward = 2;
                            nowPos--;
                            if (nowPos < 0) //nowPos=-1
                            {
                                nowPos = 0;  //nowPos=0
                            }
                        }
                        else
                        {
                            // Not far enough: head back left to the current slot.
                            moveForward = 1;
                        }
                    }
                    else if ((beginPos.x) > (endedPos.x))
                    {
                        // Leftward slide uses the same 0.6 threshold to decide whether to advance.
                        float disPer = Mathf.Abs(gameObject.transform.position.x - posV[nowPos].gameObject.transform.position.x) / Mathf.Abs(posV[1].position.x - posV[0].position.x);
                        if (disPer > 0.6f)
                        {
                            moveForward = 1;
                            nowPos++;
                            if (nowPos > 2)
                            {
                                nowPos = 2;
                            }
                        }
                        else
                        {
                            // Not far enough: head back right to the current slot.
                            moveForward = 2;
                        }
                    }
                    else
                    {
                        moveForward = 0;
                    }

                }

                debugText = "" + endedPos.y + "|" + endTime + "|" + moveForward;

            }
        }
        // Both gesture types share the same stepping.
        if (moveType == 1)
        {
            QuickMoveStep();
        }
else
        if (moveType == 2)
        {
            QuickMoveStep();
        }

    }

    /// <summary>
    /// Steps the object toward posV[nowPos] by quickSpeed times frame time, leftward for
    /// moveForward 1 and rightward for 2. It snaps only when preX was on the approach side and nowX
    /// has passed the target, so the overshoot is at most one frame's step. Finishing clears
    /// moveType and moveForward, so Update stops calling it, and calls LastInit.
    /// </summary>
    void QuickMoveStep()
    {
        if (moveForward == 1)
        {
            if (nowPos < pos.Length)
            {
                preX = nowX;
                Vector3 pV3 = gameObject.transform.position;
                nowX = pV3.x - quickSpeed * Time.deltaTime;
                gameObject.transform.position = new Vector3(nowX, pV3.y, pV3.z);
                // preX comes from the previous call, or from the last snap or Start on a move's
                // first step.
                if (preX >= posV[nowPos].position.x)
                {
                    if (nowX < posV[nowPos].position.x)
                    {
                        gameObject.transform.position = new Vector3(posV[nowPos].position.x, pV3.y, pV3.z);
                        nowX = posV[nowPos].position.x;
                        moveType = 0;
                        moveForward = 0;
                        LastInit();
                    }
                }
            }
            else
            {
                moveType = 0;
                moveForward = 0;
                LastInit();
            }

        }
        else if (moveForward == 2)
        {
            if (nowPos >= 0)
            {
                preX = nowX;
                Vector3 pV3 = gameObject.transform.position;
                nowX = pV3.x + quickSpeed * Time.deltaTime;
                gameObject.transform.position = new Vector3(nowX, pV3.y, pV3.z);
                if (preX <= posV[nowPos].position.x)
                {
                    if (nowX > posV[nowPos].position.x)
                    {
                        gameObject.transform.position = new Vector3(posV[nowPos].position.x, pV3.y, pV3.z);
                        nowX = posV[nowPos].position.x;
                        moveType = 0;
                        moveForward = 0;
                        LastInit();
                    }
                }
            }
            else
            {
                moveType = 0;
                moveForward = 0;
                LastInit();
            }
        }

    }

    /// <summary>
    /// Shows slot nowPos: sets the background to textureBg[nowPos] and moves hui2 to the x of
    /// huis[nowPos]. Indexes outside 0 to 2 leave everything unchanged.
    /// </summary>
    private void LastInit()
    {
        if (nowPos == 0)
        {
            uiTexture.mainTexture = textureBg[0];
            Vector3 pV3 = hui2.transform.position;
            hui2.transform.position = new Vector3(huis[0].transform.position.x, pV3.y, pV3.z);
        }
        else if (nowPos == 1)
        {
            uiTexture.mainTexture = textureBg[1];
            Vector3 pV3 = hui2.transform.position;
            hui2.transform.position = new Vector3(huis[1].transform.position.x, pV3.y, pV3.z);
        }
        else if (nowPos == 2)
        {
            uiTexture.mainTexture = textureBg[2];
            Vector3 pV3 = hui2.transform.position;
            hui2.transform.position = new Vector3(huis[2].transform.position.x, pV3.y, pV3.z);
        }


    }

}
