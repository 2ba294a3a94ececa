/*
 * Builds a grid of candidate positions on the XZ plane and tags each point by its distance from a
 * chosen center vertex. It answers nearest-point queries and random-by-tag queries by list index.
 * Awake creates (WidthTileNum+1) × (HeightTileNum+1) points. In play mode, points that a NavMesh
 * ray from the center cannot reach unobstructed are then removed, so indexes refer to the filtered
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomPoints : MonoBehaviour
{
    public int CenterPosX = 0;      //中心点X坐标
    public int CenterPosY = 0;      //中心点Y坐标
    [Range(0, 10)]
    public float CenterRadius = 0;      //中心区域半径
    [Range(1, 10)]
    public float Width = 1;
    [Range(1, 10)]
    public float Height = 1;

    [Range(1, 10)]
    public int WidthTileNum = 1;                  //区域宽度划分
    [Range(1, 10)]
    public int HeightTileNum = 1;                 //区域高度划分

    public Vector2 Offect = Vector2.zero;           //偏移

    protected List<Point> mPoints = new List<Point>();
    public List<Point> Points
    {
        get { return mPoints; }
    }

    void Awake()
    {
        ResetPoints();
    }

    public class Point
    {
        public uint pointTag;
        public Vector3 Pos;
    }

    public enum PointTag
    {
        /// <summary>
        /// Tags are distinct bits, so queries can combine them into a mask; All matches every
        /// point.
        /// </summary>
        CenterPoint = 1<<0,
        CenterArea = 1<<1,
        OutSide = 1<<2,
        All = CenterPoint|CenterArea|OutSide,
    }

    protected void ResetPoints()
    {
        // Example: Width 4 with WidthTileNum 2 gives a 2-unit step, so x runs -2, 0, 2 before
        // Offect is applied.
        float localWidth = Width / WidthTileNum;
        float localHight = Height / HeightTileNum;
        //位置坐标限制在可行域内
        CenterPosX = Mathf.Clamp(CenterPosX, 0, WidthTileNum);
        // Clamping keeps the center on a grid vertex, because both loops run through TileNum
        // inclusive. Exactly one point then gets CenterPoint.
        CenterPosY = Mathf.Clamp(CenterPosY, 0, HeightTileNum);
        //从左下角顶点坐标开始生成点
        Vector2 localPos = new Vector2(-Width / 2, -Height / 2) + Offect;

        // Offect.y shifts the grid along world Z.
        for (int i = 0; i <= WidthTileNum; i++)
        {
            for (int j = 0; j <= HeightTileNum; j++)
            {
                Vector3 pos = new Vector3(localPos.x + i * localWidth, 0, localPos.y + j * localHight);
                if(CenterPosX == i && CenterPosY == j)
                {
                    Add(pos, (uint)PointTag.CenterPoint);
                    continue;
                }

                //根据距离中心点距离,判断点所属集合
                float dist = Mathf.Sqrt(Mathf.Pow((i - CenterPosX) * localWidth, 2) + Mathf.Pow((j - CenterPosY) * localHight, 2));
                // Example: with steps of 2 by 1, center (0,0) and vertex (1,1), the distance is
                // sqrt(4 + 1) ≈ 2.24, so with CenterRadius 2 the point is OutSide.
                if (dist <= CenterRadius)    //中心区域
                {
                    Add(pos, (uint)PointTag.CenterArea);
                }
                else   //附属区域
                {
                    Add(pos, (uint)PointTag.OutSide);
                }
            }
        }

        //保证点在可行域内
        if (Application.isPlaying)
        {
            // centerPos is read once, before filtering begins.
            Vector3 centerPos = mPoints[RandomQuery((uint)PointTag.CenterPoint)].Pos;

            for (int i = 0; i < mPoints.Count; i++)
            {
                // A point whose NavMesh ray from the center is blocked is dropped; the center
                // point keeps its own entry.
                bool blocked = UnityEngine.AI.NavMesh.Raycast(centerPos, mPoints[i].Pos, out UnityEngine.AI.NavMeshHit point, UnityEngine.AI.NavMesh.AllAreas);
                if (blocked)
                {
                    mPoints.RemoveAt(i);
                    // Stepping back after RemoveAt rechecks the element that shifted into slot i.
                    i--;
                }
            }
        }
    }

    //添加点
    public void Add(Vector3 pos, uint pointTag)
    {
        Point point = new Point();
        point.Pos = pos;
        point.pointTag = pointTag;
        mPoints.Add(point);
    }

    /// <summary>
    ///  获取距离pos最近的点
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public int QueryIndex(Vector3 pos)
    {
        // An empty list returns 0, and ties keep the earlier index because the comparison is
        // strict. Squared distance gives the same order as distance.
        float minDist = float.MaxValue;
        float dist = 0.0f;
        int index = 0;

        for(int i = 0;i<mPoints.Count;i++)
        {
            dist = ( mPoints[i].Pos - pos).sqrMagnitude;
            if(dist < minDist)
            {
                index = i;
                minDist = dist;
            }
        }

        return index;
    }

    /// <summary>
    /// 获取某些tag的随机点
    /// </summary>
    /// <param name="pointTag"></param>
    /// <returns></returns>
    public int RandomQuery(uint pointTag = (uint)PointTag.All)
    {
        int returnIndex = 0;
        List<int> indexList = new List<int>();
        for(int i = 0;i<mPoints.Count;i++)
        {
            // A point matches if its tag shares any bit with the mask.
            if ((mPoints[i].pointTag & pointTag) != 0)
            {
                indexList.Add(i);
            }
        }

        if (indexList.Count ==0)
        {
            Debug.LogError("没有可用点！");
            return -1;
        }

        // Random.Range with ints excludes the upper bound, so each matching point is equally
        // likely.
        returnIndex = Random.Range(0, indexList.Count);
        returnIndex = indexList[returnIndex];
        return returnIndex;
    }
}
