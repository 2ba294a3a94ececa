/*
 * Lets the player drag gems onto the dog's nails. Touch begin picks a gem under the pointer,
 * moving carries it to the hit point on the touch surface, and release either fixes it to the nail
 * under the pointer or throws it off to point A or point B. The handlers share state through
 * curDiamond and curFinger. SetEnable works through static fields set in Awake.
 */
using UnityEngine;
using DG.Tweening;

public class TouchDiamond : MonoBehaviour
{
	
	public GameObject test;
	
	protected static MeshCollider box = null;
	
	protected NGUIEventDelegate touchDelegate;
	
	protected GameObject curDiamond;
	
	protected GameObject curFinger;
	
	protected static GameObject self;
	
	protected Vector3 lastPos = Vector3.zero; //拖动之前的位置
	
	protected P004Scenes curGame ;
	
	protected GameObject APoint;
	
	protected GameObject BPoint;
	
	public static void SetEnable(bool enable)
	{
		// Needs some instance's Awake to have run first, because box and self start out null.
		box.enabled = enable;
		self.SetActive(enable);
		
	}
	
	void Awake()
	{
		curGame = GameObject.Find("PBase").GetComponent<P004Scenes>();
		box = GetComponent<MeshCollider>();
		box.enabled = false;
		self = gameObject;
		
		touchDelegate = GetComponent<NGUIEventDelegate>();
		touchDelegate.OnTouchBegin += OnTouchBegin;
		touchDelegate.OnMoving += OnTouchMoving;
		touchDelegate.OnTouchEnd += OnTouchEnd;
		touchDelegate.OnSingleClick += OnClickDog;
		
		APoint = WJUtils.FindGameObjectByName(gameObject, "A");
		BPoint = WJUtils.FindGameObjectByName(gameObject, "B");
	}
	
	/// <summary>
	/// 开始触摸，获取点击到的钻石【可能为空】
	/// </summary>
	/// <param name="sender">Sender.</param>
	protected void OnTouchBegin(NGUIEventDelegate sender)
	{
		Vector3 pos = UICamera.currentTouch.pos;
        Ray ray1 = Camera.main.ScreenPointToRay(pos);
		var hitAll = Physics.RaycastAll(ray1);
		for (int i=0;i<hitAll.Length;i++) 
		{
			// A nail hit stores the nail collider's grandparent as curFinger, and the loop stops
			// at the first gem it meets. RaycastAll results are not sorted by distance, so which
			// gem wins depends on their order.
			if(hitAll[i].collider.name.StartsWith("CH_DogNail_0"))
			{
				curFinger = hitAll [i].collider.transform.parent.parent.gameObject;
			}
			if(hitAll[i].collider.tag.Equals("diamond"))
			{
				curDiamond = hitAll [i].collider.gameObject;
				lastPos = curDiamond.transform.position;
				break;
			}
		}
	}
	
	/// <summary>
	/// 移动
	/// </summary>
	protected void OnTouchMoving(NGUIEventDelegate sender)
	{
		Vector3 pos = UICamera.currentTouch.pos;
        Ray ray1 = Camera.main.ScreenPointToRay(pos);
		var hitAll = Physics.RaycastAll(ray1);
		for (int i=0;i<hitAll.Length;i++) 
		{
			// The gem is placed on the touch surface, turned 180 degrees about the vertical axis,
			// and reparented to this object's parent, which takes it off any nail it was hanging
			// on.
			if(hitAll[i].collider.name.Equals("touch")&&curDiamond!=null)
			{
				curDiamond.transform.position = hitAll [i].point;				//直接移动到目标位置
				curDiamond.transform.rotation = Quaternion.Euler(new Vector3(0f,180f,0f));
				curDiamond.transform.parent = gameObject.transform.parent;
			}
		}
	}
	
	/// <summary>
	/// 拖动结束
	/// </summary>
	/// <param name="sender">Sender.</param>
	protected void OnTouchEnd(NGUIEventDelegate sender)
	{
		Vector3 pos = UICamera.currentTouch.pos;
		if(curDiamond == null)
			return ;
		Ray ray1 = Camera.main.ScreenPointToRay(pos);
		var hitAll = Physics.RaycastAll(ray1);
		
		bool isHit = false;
		for (int i=0;i<hitAll.Length;i++)					//指甲上挂有合成点，获取该合成点位置
		{
			if(hitAll[i].collider.name.StartsWith("CH_DogNail_0"))
			{
				// The gem is reparented to diamondRoot under the nail's great-grandparent and
				// moved to the hit point in 0.2 s. It is then turned to face along the surface
				// normal, and curDiamond is cleared only when that move ends.
				isHit = true;
				Vector3 target = hitAll [i].point;
				Quaternion  q4 = Quaternion.LookRotation(hitAll[i].normal);
				curDiamond.transform.parent = WJUtils.FindGameObjectByName(hitAll [i].transform.parent.parent.parent.gameObject,"diamondRoot").transform;
				curDiamond.transform.DOMove(target,0.2f).OnComplete(()=>{
																		curDiamond.transform.rotation = q4;
																		curDiamond = null;});
			}
		}
		
		if(!isHit)
		{
			// On a miss, slots 1 through 20 of the game's table are scanned, and any slot holding
			// this gem is emptied.
			for(int j=1;j<21;j++)
			{
				if(curGame.diamondDic[j]!=null && curGame.diamondDic[j].diaObj == curDiamond )
				{
					curGame.diamondDic[j]= null;
				}
			}
			
			if(curFinger!=null)
			{
				curGame.DiamondNum -- ;
				// The finger index is the second underscore-separated part of the finger's name.
				// Indices up to 4 throw the gem toward B, higher ones toward A.
				int fingerIndex = int.Parse(curFinger.name.Split('_')[1]);
				GameObject go = null ;
				if(fingerIndex<=4)
					go = BPoint;
				else
					go = APoint;

				Common.PlaySoundEffect("general:004");
				// The thrown gem is kept in a local, so the tween destroys that gem even if
				// another one is picked before it ends.
				GameObject thrown = curDiamond;
				thrown.transform.DOMove(go.transform.position, 1f).OnComplete(()=>{
																					GameObject.Destroy(thrown);
																						});
				
				curFinger = null;
				
			}
			else
			{
				curGame.DiamondNum -- ;
				GameObject go = null;
				// Without a finger, the gem's world x decides: a negative x sends it to B, and
				// otherwise it goes to A.
				if(curDiamond.transform.position.x<0)
					go = BPoint;
				else
					go = APoint;
				Common.PlaySoundEffect("general:004");
				curDiamond.transform.DOMove(go.transform.position, 1f).OnComplete(()=>{
																					GameObject.Destroy(curDiamond);
																					});
			}
		}
	}
	
	/// <summary>
	/// 点击小狗触发播放对话
	/// </summary>
	protected void OnClickDog(NGUIEventDelegate sender)
	{
		Vector3 pos = UICamera.currentTouch.pos;
		Ray ray1 = Camera.main.ScreenPointToRay(pos);
		var hitAll = Physics.RaycastAll(ray1);
		
		for (int i=0;i<hitAll.Length;i++)
		{
			// Each hit whose parent is named DogRoot forwards the click to the game's dog handler,
			// so several such hits forward it several times.
			if(hitAll[i].collider.transform.parent.name.Equals("DogRoot"))
			{
				curGame.OnClickDog(curGame.mDog.GetComponent<NGUIEventDelegate>());
			}
		}
	}
}
