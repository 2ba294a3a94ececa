/*
 * Opens a ring of BoxItem pop-ups one per schedule tick and closes them one per tick, driven by
 * the open or closed flag from ICheck. Items are spawned along an ellipse on the first open and
 * replayed on later opens. Taps are enabled only after the last item appears, and OpenFinishEvent
 * fires at that point.
 */
using UnityEngine;
using System.Collections.Generic;

public class DampBox : ICheck {

    public bool autoSwitch;
    public Vector2 config = Vector2.one;
    public float interval = 0.05f;
    public int totalNum = 6;
    public float generateRate = 0.2f;
    public ED_Void_I clickCall;
    public ED_Void OpenFinishEvent;

    [HideInInspector]
    public List<BoxItem> itemList = new List<BoxItem>();

    public GameObject boxItem;

    private int savedNum;

    private Schedule s;

    void Start () {
        savedNum = totalNum;
        if (autoSwitch)
        {
            Switch();
        }
    }

    protected override void Open()
    {
        base.Open();
        // Open lowers totalNum once before the ticks start. The generator therefore counts down
        // from savedNum - 1 to 0 and stops when it reaches -1.
        totalNum--;
        Schedule.stopAllSchedule(gameObject);
        s = Schedule.schedule(gameObject, (float a) => {
            EllipticGenerate();
        });
        s.interval = generateRate;
    }

    protected override void Close()
    {
        base.Close();
        
        for(int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i])
            {
                itemList[i].GetComponent<BoxCollider>().enabled = false;
            }
        }

        int index = 0;

        // The lambda captures index and closes list entries from 0 upward, one per tick. totalNum
        // is reset right away, before the items finish closing.
        Schedule.stopAllSchedule(gameObject);
        s = Schedule.schedule(gameObject, (float a) =>
        {
            if (index < itemList.Count && itemList[index])
            {
                itemList[index].Close(false, null,0.1f);
                itemList[index].runEffect = false;
                index++;
            }
            else
            {
                s.Run = false;
            }

        });
        s.interval = generateRate;
        totalNum = savedNum;
    }

    void EllipticGenerate()
    {
        if (totalNum >= 0)
        {
            // Where the item already exists, savedNum - totalNum - 1 walks the list from 0 upward, the
            // same order they were spawned in.
            if (itemList.Count > savedNum - totalNum - 1)
            {
                itemList[savedNum - totalNum - 1].RunAni();
            }
            else
            {
                // With totalNum 6 and interval 0.05, the first spawn gets t 0.25, a quarter turn
                // on the Y axis, and index 5. The last spawn gets t 0 and index 0, so indices run
                // opposite to list order.
                float t = interval * totalNum;
                Vector2 pos = GetEllipticPos(Vector3.zero, config,t);
                SpawnBoxItem(pos,totalNum);
            }
            totalNum--;
        }
        else
        {
            s.Run = false;
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i])
                {
                    // Colliders and tap handlers are restored here because Close disables the
                    // colliders and each item's close removes its handler.
                    itemList[i].GetComponent<BoxCollider>().enabled = true;
                    itemList[i].RegistEvent();
                }
            }
            if (OpenFinishEvent != null)
            {
                OpenFinishEvent();
            }
        }

    }

    void SpawnBoxItem(Vector2 pos,int index)
    {
        GameObject box1 = NGUITools.AddChild(gameObject,boxItem);
        box1.transform.localPosition = pos;
        box1.transform.localScale = boxItem.transform.localScale;
        box1.transform.rotation = boxItem.transform.rotation;
        BoxItem item = box1.GetComponent<BoxItem>();
        if (item)
        {
            // The animation starts before index is set and before the sprite is loaded.
            item.RunAni();
        }
        itemList.Add(item);
        item.index = index;
        item.ReloadSpr();
    }

    /// <summary> 椭圆运动方程参数方程: x=a*cos(t),y=b*sin(t) 其中0<=t<=2pi，长轴与短轴的椭圆的方向。</summary>
    /// <param name="centerPos">centerPos.</param>
    /// <param name="config">config.</param>
    /// <param name="t">t.</param>
    public static Vector2 GetEllipticPos(Vector3 centerPos, Vector2 config, float t)
    {
        Vector2 destination = Vector2.zero;
        // t is a fraction of a full turn, so config (2,1) with t 0.25 gives about (0,1) around a
        // zero center. The center's Z is dropped.
        destination.x = centerPos.x + config.x * Mathf.Cos(2 * Mathf.PI * t);
        destination.y = centerPos.y + config.y * Mathf.Sin(2 * Mathf.PI * t);
        return destination;
    }
}
