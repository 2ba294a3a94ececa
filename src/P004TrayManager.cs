/*
 * Runs a three-stage drag sequence on four UI trays: a foam tool spawns bubbles on the hands, a
 * wash tool removes them while fading the hands' dirt materials, and a clipper tool swaps
 * broken-nail objects. Awake collects the trays and wires drag callbacks on the first three, and
 * BeginTrayContainer slides the first tray in. Each stage's moving handler sets the static CanNext
 * flag once its goal is met. The matching go-back handler then reports to P004Scenes, slides that
 * tray out and the next one in. Bubble child counts under two roots carry state from foam to wash,
 * and mLastTime throttles raycasts across stages.
 */
using System;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using ToolsFramework;

/// <summary>
/// Holds a scene object with its finger index and root; isLeft is computed once in the constructor
/// and is not updated if fingerIndex changes later.
/// </summary>
public class Diamond
{
    public GameObject diaObj;
    public int fingerIndex;

    public GameObject root;

    public bool isMade;
    public bool isLeft = true;

    public Diamond(GameObject obj, int num, GameObject root_, bool ismade = false)
    {
        this.diaObj = obj;
        this.fingerIndex = num;
        this.root = root_;
        // Indices up to 8 count as left, so fingerIndex 8 gives isLeft true and 9 gives false.
        this.isLeft = this.fingerIndex <= 8 ? true : false;
        this.isMade = ismade;
    }
}

public class P004StateMachineBehaviour : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Entering any state other than aniIdle forces HandState to 3; entering aniIdle leaves the
        // parameter as it was.
        if (!stateInfo.IsName("aniIdle"))
        {
            animator.SetInteger("HandState", 3);
        }
    }
}

public class P004TrayManager : MonoBehaviour
{
    /// <summary>
    /// Filled in scene order TrayContainer_01 to _04; indexes 0, 1 and 2 are the foam, wash and
    /// nail stages.
    /// </summary>
    protected List<TrayContainer> mTrayContainer = new List<TrayContainer>();
    protected GameObject UI_Root, Art_Root;

    protected P004Scenes curGame;

    protected P004Scenes.E_P004State curState;

    protected int curIndex;
    /// <summary>
    /// Tray most recently moved in; the touch and go-back handlers toggle its fingertip hint.
    /// </summary>
    public TrayContainer curTrayContainer;

    /// <summary>
    /// Reference point for FaceToPoint: the horizontal screen centre at the bottom edge (y 0).
    /// </summary>
    protected Vector3 mOffset = Vector3.zero;

    protected List<int> seleList = new List<int>();

    protected bool canOut = true;

    protected int mBubbleCount;
    /// <summary>
    /// Time of the last processed drag step, shared by the foam, wash and nail throttles.
    /// </summary>
    protected float mLastTime;
    protected GameObject mBubbleRootL, mBubbleRootR;
    /// <summary>
    /// Bubble count per hand that ends the foam stage; both roots must reach it.
    /// </summary>
    protected int mBubbleMaxNum = 70;
    /// <summary>
    /// Child counts captured when foam ends, used as denominators for the wash fade.
    /// </summary>
    protected int bubbleNum_L, bubbleNum_R;

    protected List<Material> dirtyList_L = new List<Material>();//手上泡泡结合的所有dirty材质列表
    protected List<Material> dirtyList_R = new List<Material>();//手上泡泡结合的所有dirty材质列表

    /// <summary>
    /// Grandparent names of nails already clipped; duplicates are refused, so Count equals distinct
    /// nails.
    /// </summary>
    protected List<string> brokenList = new List<string>();

    protected ParticleSystem nailParticle;

    protected void Awake()
    {
        UI_Root = GameObject.Find("UI Root");
        Art_Root = GameObject.Find("Art");
        curGame = GetComponent<P004Scenes>();

        // i runs 1 to 4, giving TrayContainer_01 through TrayContainer_04.
        for (int i = 1; i < 5; i++)
        {
            TrayContainer tray = WJUtils.FindComponent<TrayContainer>(UI_Root, "TrayContainer_0" + i);
            mTrayContainer.Add(tray);
        }

        // InitTaryContainer indexes mTrayContainer[0..2], so the list must be filled first.
        InitTaryContainer();

        InitDate();
    }

    protected void InitDate()
    {
        // Screen.width / 2 is integer division, e.g. width 1335 gives 667.
        mOffset = new Vector3(Screen.width / 2, 0f, 0f);
        mBubbleRootL = WJUtils.FindGameObjectByName(Art_Root, "BubbleRootL");
        mBubbleRootR = WJUtils.FindGameObjectByName(Art_Root, "BubbleRootR");
        int childCount;
        GameObject hands = WJUtils.FindGameObjectByName(Art_Root, "Hand");
        GameObject dirtyR = WJUtils.FindGameObjectByNameInAllChildren(hands.transform.GetChild(0).gameObject, "P004_PR_Dirty_r");
        childCount = dirtyR.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            // Renderer.material returns a per-renderer instance, so the alpha changes in
            // OnMovingWash affect only these hand renderers.
            dirtyList_L.Add(dirtyR.transform.GetChild(i).GetComponent<Renderer>().material);
        }
        GameObject dirtyL = WJUtils.FindGameObjectByNameInAllChildren(hands.transform.GetChild(1).gameObject, "P004_PR_Dirty_l");
        childCount = dirtyL.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            dirtyList_R.Add(dirtyL.transform.GetChild(i).GetComponent<Renderer>().material);
        }

    }

    public void BeginTrayContainer()
    {
        P004Scenes.isJump = false;
        // Starts the sequence with the foam tray.
        TrayMoveIn(mTrayContainer[0], 1.5f);
    }

    //按顺序从左到右
    protected void InitTaryContainer()
    {
        mTrayContainer[0].OnTouchBegin += OnTouchBeginClean;
        mTrayContainer[0].OnTouchEnd += OnTouchEndClean;
        mTrayContainer[0].OnMoving += OnMovingClean;
        mTrayContainer[0].OnGoBack += OnGoBackClean;

        mTrayContainer[1].OnTouchBegin += OnTouchBeginWash;
        mTrayContainer[1].OnTouchEnd += OnTouchEndWash;
        mTrayContainer[1].OnMoving += OnMovingWash;
        mTrayContainer[1].OnGoBack += OnGoBackWash;

        mTrayContainer[2].OnTouchBegin += OnTouchBeginNail;
        mTrayContainer[2].OnTouchEnd += OnTouchEndNail;
        mTrayContainer[2].OnMoving += OnMovingNail;
        mTrayContainer[2].OnGoBack += OnGoBackNail;
        // Clipper particle, played while a broken nail is hit and stopped on release.
        nailParticle = WJUtils.FindComponent<ParticleSystem>(mTrayContainer[2].mControlRoot.gameObject, "P004_Scissors");
    }

    protected void OnDragOut(TrayContainer sender)
    {
        Common.PlaySoundEffect("Common:003");
    }

    /// <summary>
    /// Resting rotation restored on every tool except the wash tool.
    /// </summary>
    protected Vector3 curAngle = new Vector3(8f, -43f, 0f);

    protected bool OnTouchBeginClean(DragObject sender)
    {
        // Hides the hint while dragging; OnGoBackClean restores it if the stage is unfinished.
        curTrayContainer.SetFingerTipEnable(false);
        Debug.Log("Tray Touch Begin");
        sender.gameObject.GetComponentInChildren<ParticleSystem>().Play();
        ShowItemTip(false, sender.gameObject);
        return false;
    }

    protected bool OnTouchEndClean(DragObject sender)
    {
        // Stops the loop started in GenerateBubble when the finger lifts.
        Common.StopSoundEffect("004:001");
        sender.gameObject.GetComponentInChildren<ParticleSystem>().Stop();
        Debug.Log("Tray Touch End");
        // The wobble hint resumes only while the stage is still incomplete.
        if (!CanNext)
        {
            ShowItemTip(true, sender.gameObject);
        }
        return false;
    }

    protected bool OnMovingClean(DragObject sender, Vector2 delta)
    {
        Vector3 p = sender.transform.position;
        p = UICamera.mainCamera.WorldToScreenPoint(p);
        // E.g. tool at screen x = centre + 50: raw -50, normalised (-50+100)/200 = 0.25, yaw
        // 0.25*50-25 = -12.5 degrees.
        Vector3 euler = FaceToPoint(mOffset, p, new Vector2(-100f, 100f), new Vector2(-30f, 30), new Vector2(-0f, 15f), new Vector2(-25f, 25f));
        sender.transform.eulerAngles = euler;

        GenerateBubble(sender);
        // childCount counts every child of each root. Setting CanNext lets OnGoBackClean advance
        // when the tool returns.
        if (mBubbleRootL.transform.childCount >= mBubbleMaxNum && mBubbleRootR.transform.childCount >= mBubbleMaxNum)
        {
            Debug.Log("Bubble Number is Max");
            // Releasing the press and disabling the collider stops further bubble spawning.
            sender.SetPressFlase();
            sender.GetComponent<BoxCollider>().enabled = false;
            CanNext = true;
        }
        return false;
    }

    protected void GenerateBubble(DragObject sender)
    {
        // Time.time is constant within a frame, so a second call in the same frame returns here.
        if (Time.time - mLastTime < 0.0001f)
        {
            return;
        }
        mLastTime = Time.time;

        // Each child named Collision... is a probe, and every probe that hits a hand adds one
        // bubble, so one pass can add several.
        for (int i = 0; i < sender.transform.childCount; i++)
        {
            if (sender.transform.GetChild(i).name.StartsWith("Collision"))
            {
                Vector3 pos = sender.transform.GetChild(i).position;
                RaycastHit hit;
                // Converts the UI-space probe to screen coordinates, then casts from the main
                // camera into the 3D scene.
                Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(pos));
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.tag == "handL" || hit.collider.tag == "handR")
                    {
                        //音效
                        if (!Common.IsPlaySoundEffect("004:001"))
                        {
                            Common.PlaySoundEffect("004:001");
                        }

                        // A handL hit goes under mBubbleRootL, anything else tagged handR under
                        // mBubbleRootR.
                        GameObject tmpParent = hit.collider.tag == "handL" ? mBubbleRootL : mBubbleRootR;
                        // Integer Random.Range excludes the max, so the suffix is 1, 2 or 3.
                        GameObject go = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_Foam_0" + UnityEngine.Random.Range(1, 4), tmpParent.gameObject);
                        go.name = "bubble";
                        go.transform.position = hit.point;
                        go.transform.localScale = Vector3.zero;
                        Vector3 moveScale = Vector3.one * UnityEngine.Random.Range(0.2f, 0.4f);
                        // Grows from zero to a random 0.2–0.4 scale in 0.2s, then pulses forever
                        // toward 90–95% of that over 1s.
                        DOTween.To(() => { return go.transform.localScale; }, (Vector3 scale) => { go.transform.localScale = scale; }, moveScale, 0.2f).OnComplete(() =>
                        {
                            DOTween.To(() => { return go.transform.localScale; }, (Vector3 scale) => { go.transform.localScale = scale; }, go.transform.localScale * UnityEngine.Random.Range(0.9f, 0.95f), 1f).SetLoops(-1, LoopType.Yoyo);
                        });
                    }
                }
            }
        }
    }

    protected bool OnGoBackClean(DragObject sender)
    {
        if (CanNext)
        {
            CanNext = false;
            curGame.CheckGameFinish(sender.name, 0.167f);
            TrayMoveOut(mTrayContainer[0]);
            TrayMoveIn(mTrayContainer[1], 1.5f);
            // If OnMovingClean set CanNext, both counts are at least mBubbleMaxNum, which keeps
            // the wash-stage division non-zero.
            bubbleNum_L = mBubbleRootL.transform.childCount;
            bubbleNum_R = mBubbleRootR.transform.childCount;
            // Enables the bubbles' colliders so the wash tool's raycasts can hit them.
            foreach (Transform item in mBubbleRootL.transform)
            {
                if (item.name.Equals("bubble"))
                {
                    item.GetComponent<BoxCollider>().enabled = true;
                }
            }
            foreach (Transform item in mBubbleRootR.transform)
            {
                if (item.name.Equals("bubble"))
                {
                    item.GetComponent<BoxCollider>().enabled = true;
                }
            }
        }
        else
        {
            // Tool returned before the stage finished, so the hint comes back.
            curTrayContainer.SetFingerTipEnable(true);
        }
        return false;
    }

    protected bool OnTouchBeginWash(DragObject sender)
    {
        curTrayContainer.SetFingerTipEnable(false);
        sender.gameObject.GetComponentInChildren<ParticleSystem>().Play();
        //音效
        Common.PlaySoundEffect("001:003");

        ShowItemTip(false, sender.gameObject);
        return false;
    }

    protected bool OnTouchEndWash(DragObject sender)
    {
        Common.StopSoundEffect("001:003");
        sender.gameObject.GetComponentInChildren<ParticleSystem>().Stop();
        if (!CanNext)
        {
            ShowItemTip(true, sender.gameObject);
        }
        return false;
    }

    protected bool OnMovingWash(DragObject sender, Vector2 delta)
    {
        Vector3 p = sender.transform.position;
        p = UICamera.mainCamera.WorldToScreenPoint(p);
        Vector3 euler = FaceToPoint(mOffset, p, new Vector2(-300f, 300f), new Vector2(-30f, 30), new Vector2(0f, 15f), new Vector2(-25f, 25f));
        sender.transform.eulerAngles = euler;

        // Wash updates mLastTime without a throttle check, so it processes every drag step.
        mLastTime = Time.time;
        for (int i = 0; i < sender.transform.childCount; i++)
        {
            if (sender.transform.GetChild(i).name.StartsWith("Collision"))
            {
                Vector3 pos = sender.transform.GetChild(i).position;
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(pos));
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.tag == "bubble")
                    {
                        GameObject bubble = hit.collider.gameObject;
                        // Reparenting to Art_Root removes the bubble from its root immediately.
                        // The fade and the completion check see the lower count while it shrinks
                        // for 1–2s.
                        bubble.transform.parent = Art_Root.transform;
                        DOTween.To(() => { return bubble.transform.localScale; }, (Vector3 scale) => { bubble.transform.localScale = scale; }, Vector3.zero, UnityEngine.Random.Range(1f, 2f)).OnComplete(() =>
                        {
                            GameObject.Destroy(bubble);
                        });
                    }
                }
            }
        }

        Color color = new Color(1f, 1f, 1f, 1f);
        // Alpha is remaining over initial, e.g. 35 of 70 left gives 0.5 and none left gives 0.
        color.a = mBubbleRootL.transform.childCount * 1f / (bubbleNum_L * 1f);
        foreach (Material item in dirtyList_L)
        {
            item.SetColor("_Color", color);
        }

        color.a = mBubbleRootR.transform.childCount * 1f / (bubbleNum_R * 1f);
        foreach (Material item in dirtyList_R)
        {
            item.SetColor("_Color", color);
        }
        // Completes only when both roots hold no children at all.
        if (mBubbleRootL.transform.childCount <= 0 && mBubbleRootR.transform.childCount <= 0)
        {
            CanNext = true;
            sender.SetPressFlase();
            sender.GetComponent<BoxCollider>().enabled = false;
        }
        return false;
    }

    protected bool OnGoBackWash(DragObject sender)
    {
        if (CanNext)
        {
            // Unlike the foam stage, wash completion also triggers the hand animation before
            // moving on.
            curGame.HandAnimatorPlay();
            curGame.CheckGameFinish(sender.name, 0.167f);
            CanNext = false;
            TrayMoveOut(mTrayContainer[1]);
            TrayMoveIn(mTrayContainer[2], 1.5f);
        }
        else
        {
            curTrayContainer.SetFingerTipEnable(true);
        }
        return false;
    }
    protected bool OnTouchBeginNail(DragObject sender)
    {
        curTrayContainer.SetFingerTipEnable(false);
        ShowItemTip(false, sender.gameObject);
        return false;
    }

    protected bool OnTouchEndNail(DragObject sender)
    {
        // Stops the clipper particle started in OnMovingNail.
        nailParticle.Stop();
        if (!CanNext)
        {
            ShowItemTip(true, sender.gameObject);
        }

        return false;
    }

    protected bool OnMovingNail(DragObject sender, Vector2 delta)
    {
        //模型随着鼠标轻微移动
        Vector3 p = sender.transform.position;
        p = UICamera.mainCamera.WorldToScreenPoint(p);
        Vector3 euler = FaceToPoint(mOffset, p, new Vector2(-100f, 100f), new Vector2(-30f, 30), new Vector2(-0f, 15f), new Vector2(-45f, 45f));
        sender.transform.eulerAngles = euler;

        // Rotation above still follows every step; the raycast runs at most once per 0.05s, about
        // 20 per second.
        if (Time.time - mLastTime < 0.05f)
        {
            return false;
        }
        mLastTime = Time.time;

        // A single probe, looked up by name on each throttled step.
        Vector3 pos = WJUtils.FindGameObjectByName(sender.gameObject, "Collision").transform.position;
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(pos));
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.name == "CH_DogNailbroken")
            {
                GameObject dogNail = hit.collider.gameObject;
                // Keyed by the nail's grandparent, so each nail is recorded once.
                if (!brokenList.Contains(dogNail.transform.parent.parent.name))
                {
                    dogNail.SetActive(false);
                    // Shows the parent's first child in place of the hidden broken part.
                    dogNail.transform.parent.GetChild(0).gameObject.SetActive(true);
                    brokenList.Add(dogNail.transform.parent.parent.name);
                    // Starts the clip animation only if it is not already playing.
                    if (!sender.GetComponent<AnimatorEntity>().IsPlaying("nail", 0))
                    {
                        sender.GetComponent<AnimatorEntity>().PlayAnimation("nail", 0.1f, 1, 1f, true, 0);
                    }
                    if (!Common.IsPlaySoundEffect("004:002"))
                    {
                        Common.PlaySoundEffect("004:002");
                    }
                    ParticleSystem particle = dogNail.transform.parent.parent.GetComponentInChildren<ParticleSystem>();
                    if (!particle.isPlaying)
                    {
                        particle.Play();
                    }
                }
                // Plays on any hit on a broken-nail collider, including nails already recorded.
                if (!nailParticle.isPlaying)
                {
                    nailParticle.Play();
                }
            }

        }

        // OnGoBackNail below calls StartNail, which sets start, so this block runs once even
        // though later steps still see 8 nails.
        if (brokenList.Count >= 8 && !start)
        {
            // Slides the tool 800 local units down in 0.8s and releases the press when done.
            sender.transform.DOLocalMoveY(-800f, 0.8f).OnComplete(() =>
            {
                sender.SetPressFlase();
            });
            sender.GetComponent<BoxCollider>().enabled = false;
            CanNext = true;
            // Calls the release handlers directly instead of waiting for the finger to lift. With
            // CanNext true, OnGoBackNail moves the tray out and starts the next stage.
            OnTouchEndNail(sender);
            OnGoBackNail(sender);
            // No tray moved in, so curTrayContainer is still the nail tray and its hint is
            // switched off.
            curTrayContainer.SetFingerTipEnable(false);
        }

        return false;
    }

    protected bool OnGoBackNail(DragObject sender)
    {
        if (CanNext)
        {
            CanNext = false;
            TrayMoveOut(mTrayContainer[2]);
            curGame.HandAnimatorPlay();
            curGame.CheckGameFinish(sender.name, 0.167f);
            StartNail();
        }
        // Runs whether or not the stage finished; the hint returns while fewer than 8 nails are
        // clipped.
        if (brokenList.Count < 8)
        {
            curTrayContainer.SetFingerTipEnable(true);
        }

        return false;
    }

    private bool start;
    protected void StartNail()
    {
        // Guards against scheduling BeginNail more than once.
        if (start)
            return;
        curTrayContainer.SetFingerTipEnable(false);
        start = true;
        // Calls curGame.BeginNail once, 1 second later.
        Schedule.scheduleOnce(gameObject, (float a) =>
        {
            curGame.BeginNail();
        }, 1f);
    }

    protected void TrayMoveIn(TrayContainer sender, float delay = 1.5f)
    {
        // Assigned before the slide finishes, so handlers during the slide-in address the new
        // tray.
        curTrayContainer = sender;
        // Once the tray has arrived, the fingertip hint and the tool wobble start.
        sender.MoveIn(delegate {
            sender.SetFingerTipEnable(true);
            ShowItemTip(true, sender.gameObject);
        }, delay);
        OnStateEnter();
        Debug.Log("TrayMoveIn: " + sender.name);
    }
    protected void OnStateEnter()
    {

    }

    protected void TrayMoveOut(TrayContainer sender, float delay = 0)
    {
        // Allows one move-out per second; a second call within that second is ignored and does not
        // advance curIndex.
        if (canOut)
        {
            sender.MoveOut(delegate { }, delay);
            curIndex++;

            canOut = false;
            // Cancelling first keeps only one pending reset.
            CancelInvoke("OnChangeToCanOut");
            Invoke("OnChangeToCanOut", 1.0f);
            Debug.Log("TaryMoveOut: " + sender.name);
        }
    }

    protected void OnChangeToCanOut()
    {
        canOut = true;
    }

    /// <summary>
    /// Maps a screen position to tool angles: horizontal offset from the reference drives yaw
    /// (euler.y), vertical drives pitch (euler.x). Each offset is clamped to its zone, normalised
    /// to 0–1, then scaled into its rotation zone. With reference y 0, any screen y of 30 or more
    /// gives the top of xRotateZone, e.g. 15.
    /// </summary>
    protected Vector3 FaceToPoint(Vector3 vReferPos, Vector3 vObjectPos, Vector2 xPosZone, Vector2 yPosZone, Vector2 xRotateZone, Vector2 yRotateZone)
    {
        Vector3 euler = Vector3.zero;
        euler.x = vObjectPos.y - vReferPos.y;
        euler.y = vReferPos.x - vObjectPos.x;

        // Only the lower bound's magnitude is used as the half-range, so zones act as symmetric
        // around zero, e.g. (-100, 100) gives 100.
        float xPosRange = Mathf.Abs(xPosZone.x);
        float yPosRange = Mathf.Abs(yPosZone.x);

        euler.y = (Mathf.Clamp(euler.y, xPosZone.x, xPosZone.y) + xPosRange) / (xPosRange * 2);
        euler.x = (Mathf.Clamp(euler.x, yPosZone.x, yPosZone.y) + yPosRange) / (yPosRange * 2);

        float yRotateRange = -yRotateZone.x + yRotateZone.y;
        float xRotateRange = -xRotateZone.x + xRotateZone.y;

        // Linear map from 0–1 into the rotate zone, e.g. 0.5 in (-25, 25) gives 0.
        euler.y = euler.y * yRotateRange + yRotateZone.x;
        euler.x = euler.x * xRotateRange + xRotateZone.x;

        return euler;
    }

    /// <summary>
    /// Enable turns the dragged tool to euler, then swings it endlessly between euler and -euler
    /// with the id ItemTip. Disable kills target tweens and eases back to identity.
    /// </summary>
    protected void ShowItemTip(bool isEnable, Vector3 euler)
    {
        GameObject target = curTrayContainer.dragObject.gameObject;
        if (isEnable)
        {
            target.transform.DOLocalRotateQuaternion(Quaternion.Euler(euler), 0.35f).OnComplete(() =>
            {
                target.transform.DOLocalRotateQuaternion(Quaternion.Euler(euler * -1), 0.7f).SetLoops(-1, LoopType.Yoyo).SetId("ItemTip");
            });
        }
        else
        {
            //判断有没有开始播放动画
            DOTween.Kill(target, false);
            target.transform.DOLocalRotateQuaternion(Quaternion.identity, 0.35f);
        }
    }

    /// <summary>
    /// Toggles the TweenRotation wobble; disabling also snaps the tool to its resting angle.
    /// </summary>
    protected void ShowItemTip(bool isEnable, GameObject target)
    {
        if (isEnable)
        {
            target.GetComponent<TweenRotation>().enabled = true;
        }
        else
        {
            target.GetComponent<TweenRotation>().enabled = false;
            // The wash tool rests at its own angle; every other tool uses curAngle.
            if (target.name == "P004_PR_Wash")
            {
                target.transform.localEulerAngles = new Vector3(8f, -80f, 0f);
            }
            else
            {
                target.transform.localEulerAngles = curAngle;
            }

        }
    }

    /// <summary>
    /// Static, so shared by all instances. Moving handlers set it when a stage's goal is met, and
    /// go-back handlers clear it as they advance.
    /// </summary>
    public static bool CanNext = false;
}
