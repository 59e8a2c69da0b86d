/*
 * Snaps a GameObject horizontally between three slot positions taken from the posV transforms,
 * driven by single-finger touch. Start reads the slot x values and derives a fixed snap speed.
 * Update drags the object with the finger; on release it treats the gesture as a quick flick or a
 * slow slide, picks a target slot index (nowPos) and a direction. QuickMoveStep then moves the
 * object each frame until it passes the target and snaps onto it, after which LastInit swaps the
 * background texture and moves the hui2 marker to match. On Android, Escape or Home quits the
 * application.
 */
using UnityEngine;

public class Move : MonoBehaviour {
    // 首页面滑动特效
    public Texture[] textureBg;
    public UITexture uiTexture;
    public GameObject[] huis;
    public GameObject hui2;
    public Transform[] posV;
    /// <summary>
    /// Default slot x values; Start overwrites them from posV, so this array needs at least
    /// posV.Length entries.
    /// </summary>
    public float[] pos = { 0f, -0.9880527f, -1.99669f };

    /// <summary>
    /// Index of the target slot; the release logic keeps it between 0 and 2.
    /// </summary>
    public int nowPos = 0;
    /// <summary>
    /// preX and nowX hold the object's x before and after the latest QuickMoveStep move, used to
    /// detect passing the target.
    /// </summary>
    public float preX = 0;
    public float nowX = 0;

    /// <summary>
    /// World units per second for snapping, set in Start so that one slot spacing takes
    /// quickPosTime seconds.
    /// </summary>
    private float quickSpeed;
    public int moveForward = 0; //1 left 2 right
    public int moveType = 0;//0 normal 1 quick 2 slide


    /// <summary>
    /// A release whose accumulated moveTime is below this counts as a quick flick rather than a
    /// slide.
    /// </summary>
    public float delayTime = 0.3f;

    /// <summary>
    /// Sums frame times over the Began and Moved frames of the current touch; reset to 0 on
    /// release.
    /// </summary>
    public float moveTime = 0;
    public float endTime;

    public Vector2 beginPos;
    public Vector2 movedPos;
    public Vector2 endedPos;


    public float quickPosTime = 0.2f;

    private string debugText = "XXX";

// Use this for initialization
    void Start () {
        for (int i = 0; i < posV.Length; i++)
        {
            pos[i] = posV[i].position.x;
        }
        // Example: slot x values 0, -1, -2 and quickPosTime 0.2 give (0 - -1) / 0.2 = 5 units per
        // second; the value is positive only while posV[0] lies to the right of posV[1].
        quickSpeed = (pos[0] - pos[1])/quickPosTime;
        debugText = "" + quickSpeed;

        nowX = pos[0];
        preX = pos[0];
        Vector3 pV3 = gameObject.transform.position;
        // Places the object on the starting slot.
        gameObject.transform.position = new Vector3(posV[nowPos].position.x, pV3.y, pV3.z);
       

    }
	
	// Update is called once per frame
	void Update () {
	    if (Application.platform==RuntimePlatform.Android)
	    {
            if (Input.GetKeyDown(KeyCode.Escape) || (Input.GetKeyDown(KeyCode.Home)))
            {//安卓手机监听返回键和Home键 退出游戏
                Application.Quit();
            }   
	    }

        // Only the first touch is read; other fingers are ignored.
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
                // Free drag between the outer slots; the code treats posV[0] as the rightmost slot
                // and the last entry as the leftmost.
                if (posNow < posV[0].position.x && posNow > posV[posV.Length - 1].position.x)
                {
                    movedPos = Input.GetTouch(0).deltaPosition;
                    moveTime += Time.deltaTime;
                    // Drag is scaled by screen width: a finger move across the whole screen shifts
                    // the object 1.5 world units.
                    float per = movedPos.x/Screen.width;
                    Vector3 pV3 = gameObject.transform.position;
                    gameObject.transform.position = new Vector3(pV3.x + 1.5f*per, pV3.y, pV3.z);
                }
                else if (posNow >= posV[0].position.x)
                {
                    movedPos = Input.GetTouch(0).deltaPosition;
                    moveTime += Time.deltaTime;
                    float per = movedPos.x/Screen.width;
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
                    float per = movedPos.x/Screen.width;
                    if (per > 0)
                    {
                        Vector3 pV3 = gameObject.transform.position;
                        gameObject.transform.position = new Vector3(pV3.x + 1.5f*per, pV3.y, pV3.z);
                    }
                }


            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
               
                endedPos = Input.GetTouch(0).position;
                endTime = moveTime;
                moveTime = 0;
                // The choice uses accumulated frame time, not distance: with delayTime 0.3, a
                // touch whose Began and Moved frames add up to 0.25 s is a flick.
                if (endTime < delayTime)
                {
                    moveType = 1; //quick
                    // Finger moved right, so the target is the previous slot (lower index, higher
                    // x); from slot 0 the object snaps straight back and no move starts.
                    if ((beginPos.x) < (endedPos.x))
                    {
                        moveForward = 2; //right
                        nowPos--;
                        if (nowPos <0)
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
                        if (nowPos >2)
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
                        // disPer is the distance from the current slot as a fraction of one slot
                        // spacing. Example: spacing 1, at slot 1 (x -1) dragged to x -0.3 gives
                        // 0.7, above 0.6, so nowPos becomes 0 and the object moves right to it;
                        // dragged only to -0.6 it gives 0.4 and the object returns left to slot 1.
                        float disPer = Mathf.Abs(gameObject.transform.position.x - posV[nowPos].gameObject.transform.position.x) / Mathf.Abs(posV[1].position.x - posV[0].position.x);
                        if (disPer>0.6f)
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
                            // Slide too short: move left again to the current slot, undoing the
                            // rightward drag.
                            moveForward = 1;
                        }
                    }
                    else if ((beginPos.x) > (endedPos.x))
                    {
                        // Same ratio for a leftward slide; more than 0.6 of a spacing advances to
                        // the next slot.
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
                            // Slide too short: move right again to the current slot.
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
        // Flick and slide animate the same way through QuickMoveStep; they differ only in how the
        // target was chosen.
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
    /// Moves the object one frame toward posV[nowPos] at quickSpeed, decreasing x for moveForward 1
    /// and increasing it for 2. It snaps and finishes only when the previous x was on the near side
    /// of the target and the new x has passed it. Finishing resets moveType and moveForward to 0,
    /// which stops Update from calling it again, and then calls LastInit.
    /// </summary>
    void QuickMoveStep()
    {
        if (moveForward == 1)
        {
            if (nowPos <pos.Length)
            {
                preX = nowX;
                Vector3 pV3 = gameObject.transform.position;
                nowX = pV3.x - quickSpeed*Time.deltaTime;
                gameObject.transform.position = new Vector3(nowX,pV3.y,pV3.z);
                // preX is the nowX stored by the previous call, or by the last snap or Start on
                // the first step of a move.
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
    /// Applies the visuals of slot nowPos: background texture textureBg[nowPos] and the hui2 marker
    /// moved to the x of huis[nowPos]. Indexes outside 0 to 2 change nothing.
    /// </summary>
    private void LastInit()
    {
        if (nowPos==0)
        {
            uiTexture.mainTexture = textureBg[0];
            Vector3 pV3 = hui2.transform.position;
            hui2.transform.position = new Vector3(huis[0].transform.position.x,pV3.y, pV3.z);
        }
        else if (nowPos==1)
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
