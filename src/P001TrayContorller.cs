using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class P001TrayContorller : MonoBehaviour
{

	public static bool CanNext = false;

	protected GameObject UI_Root;
	protected GameObject Art_Root;
	protected P001Scene curGame;
	protected P001Scene.E_P001State curState = P001Scene.E_P001State.Brush;
	protected List<TrayContainer> mTrayContainer = new List<TrayContainer>();
	public Dictionary<int, List<TrayContainer>> trayDic = new Dictionary<int, List<TrayContainer>>();
	protected TrayContainer curTrayContainer;//当前操作的盘
	protected int curIndex = 0;//当前操作的盘
	protected Vector3 mOffset = Vector3.zero;
	protected bool canOut = true;
	protected int mBubbleCount = 0;
	protected int mBubbleMaxNum = 50;
	protected float mLastTime = 0;
	protected GameObject mBubbleRoot;
	protected Vector3 curAngle = new Vector3(8f, -43f, 0f);
	protected List<string> branchList = new List<string>();
	protected int waterNum = 0;
	protected int waterMax = 100;

	protected GameObject oilObj;
	protected DragObject oilNguiDelegate;
	protected Material oilMater01;
	protected Material oilMater02;
	protected P001Dog mDog;

	bool haveShowOil = false;
	protected ParticleSystem sceneParticle01;
	protected ParticleSystem sceneParticle02;

	protected GameObject drayRoot;

	protected bool haveCollider = false;

	public bool HaveCollider
	{
		set
		{
			colliderEvent.GetComponent<BoxCollider>().enabled = value;
			haveCollider = value;
		}
		get
		{
			return haveCollider;
		}
	}

	protected NGUIEventDelegate colliderEvent;

	protected GameObject oilFingerTip;

	protected GameObject oilpointL;
	protected GameObject oilpointR;

	protected Vector3 oilL = Vector3.zero;
	protected Vector3 oilR = Vector3.zero;

	protected Vector3 originPos = Vector3.zero;

	protected void Awake()
	{
		UI_Root = GameObject.Find("UI Root");
		Art_Root = GameObject.Find("Art");

		curGame = GetComponent<P001Scene>();
		wantBubble = WJUtils.FindComponent<P001WantBubble>(UI_Root, "BubblePanel");

		var oilPoint = WJUtils.FindGameObjectByName(Art_Root, "oilPoint");
		oilpointL = WJUtils.FindGameObjectByName(oilPoint, "01");
		oilpointR = WJUtils.FindGameObjectByName(oilPoint, "02");
		oilFingerTip = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "oilFingerTip");

		var leftBg = WJUtils.FindGameObjectByName(UI_Root, "Screen_BottomLeft");
		var rightBg = WJUtils.FindGameObjectByName(UI_Root, "Screen_BottomRight");

		colliderEvent = WJUtils.FindComponent<NGUIEventDelegate>(Art_Root, "collider");
		colliderEvent.OnSingleClick += this.OnClickDog;
		haveCollider = false;

		drayRoot = WJUtils.FindGameObjectByName(Art_Root, "Dray");

		for (int i = 1; i < 7; i++)
		{
			mTrayContainer = new List<TrayContainer>();
			TrayContainer buff = WJUtils.FindComponent<TrayContainer>(leftBg, "TrayContainer_0" + i);
			if (buff != null)
			{
				mTrayContainer.Add(buff);
			}
			buff = WJUtils.FindComponent<TrayContainer>(rightBg, "TrayContainer_0" + i);
			if (buff != null)
			{
				mTrayContainer.Add(buff);
			}
			trayDic.Add(i, mTrayContainer);
		}

		InitTaryContainer();
		mBubbleRoot = WJUtils.FindGameObjectByName(Art_Root, "BubbleRoot");
		mOffset = new Vector3(Screen.width / 2, 0, 0);

		oilNguiDelegate = WJUtils.FindGameObjectByNameInAllChildren(UI_Root, "DragOil").GetComponent<DragObject>();
		oilNguiDelegate.OnTouchBegin += this.OnOilTouchBegin;
		oilNguiDelegate.OnMoving += this.OnOilMoving;
		oilNguiDelegate.OnTouchEnd += OnOilTouchEnd;

		oilNguiDelegate.GetComponent<BoxCollider>().enabled = false;
		oilMater01 = WJUtils.FindComponent<Renderer>(Art_Root, "P001_PR_Oil_1").material;
		oilMater02 = WJUtils.FindComponent<Renderer>(Art_Root, "P001_PR_Oil_2").material;

		var scene = WJUtils.FindGameObjectByNameInAllChildren(Art_Root, "P001_Table");

		sceneParticle01 = WJUtils.FindComponent<ParticleSystem>(scene, "P001_Showerwhole");
		sceneParticle02 = WJUtils.FindComponent<ParticleSystem>(scene, "P001_Soapwhole");
	}

	/// <summary>
	/// 开始执行托盘
	/// </summary>
	public void BeginTrayContainer()
	{

		curGame.MDog.CloseSkinMeshCollider(false);
		TrayMoveIn(trayDic[1], 0.5f);
		curIndex = 1;

		oilL = Camera.main.WorldToScreenPoint(oilpointL.transform.position);
		oilL = UICamera.mainCamera.ScreenToWorldPoint(oilL);
		oilL.z = 0;

		oilR = Camera.main.WorldToScreenPoint(oilpointR.transform.position);
		oilR = UICamera.mainCamera.ScreenToWorldPoint(oilR);
		oilR.z = 0;


	}

	/// <summary>
	/// 初始化Tray的事件
	/// </summary>
	protected void InitTaryContainer()
	{
		List<TrayContainer> mTrays = new List<TrayContainer>();
		for (int i = 1; i < 7; i++)
		{
			mTrays = trayDic[i];
			switch (i)
			{
				case 1:
					foreach (TrayContainer item in mTrays)
					{
						item.OnTouchBegin += this.OnTouchBeginBrush;
						item.OnTouchEnd += this.OnTouchEndBrush;
						item.OnMoving += this.OnMovingBrush;
						item.OnGoBack += this.OnGoBackBrush;
					}
					break;
				case 2:
					foreach (TrayContainer item in mTrays)
					{
						item.OnTouchBegin += this.OnTouchBeginSoap;
						item.OnTouchEnd += this.OnTouchEndSoap;
						item.OnMoving += this.OnMovingSoap;
						item.OnGoBack += this.OnGoBackSoap;
					}
					break;
				case 3:
					foreach (TrayContainer item in mTrays)
					{
						item.OnTouchBegin += this.OnTouchBeginShower;
						item.OnTouchEnd += this.OnTouchEndShower;
						item.OnMoving += this.OnMovingShower;
						item.OnGoBack += this.OnGoBackShower;
					}
					break;
				case 4:
					foreach (TrayContainer item in mTrays)
					{
						item.OnTouchBegin += this.OnTouchBeginDryer;
						item.OnTouchEnd += this.OnTouchEndDryer;
						item.OnMoving += this.OnMovingDryer;
						item.OnGoBack += this.OnGoBackDryer;
					}
					break;
				case 5:
					foreach (TrayContainer item in mTrays)
					{
						item.OnTouchBegin += this.OnTouchBeginOilbottle;
						item.OnTouchEnd += this.OnTouchEndOilbottle;
						item.OnMoving += this.OnMovingOilbottle;
						item.OnGoBack += this.OnGoBackOilbottle;
					}
					break;
				case 6:
					foreach (TrayContainer item in mTrays)
					{
						item.OnTouchBegin += this.OnTouchBeginPerfume;
						item.OnTouchEnd += this.OnTouchEndPerfume;
						item.OnMoving += this.OnMovingPerfume;
						item.OnGoBack += this.OnGoBackPerfume;
					}
					break;
				default:
					break;
			}
		}
	}

	protected bool OnTouchBeginBrush(DragObject sender)
	{
		IsWantBubble(sender);
		sender.gameObject.GetComponentInChildren<ParticleSystem>().Play();
		ShowItemTip(false, sender.gameObject);
		SetFingerTip(false, sender);
		Vector3 ww = sender.transform.localPosition;
		sender.transform.localPosition = new Vector3(ww.x, ww.y, 300);

		return false;
	}

	protected bool OnTouchEndBrush(DragObject sender)
	{
		HaveCollider = true;
		Common.StopSoundEffect("001:001");
		sender.gameObject.GetComponentInChildren<ParticleSystem>().Stop();

		Vector3 ww = sender.transform.localPosition;
		sender.transform.localPosition = new Vector3(ww.x, ww.y, 600);

		if (!CanNext)
		{
			ShowItemTip(true, sender.gameObject);
		}
		else
		{
			HideBubble();
		}
		return false;
	}

	protected bool OnMovingBrush(DragObject sender, Vector2 delta)
	{

		//计算角度
		Vector3 VReferPos = mDog.transform.position + new Vector3(0f, 0.3f, 0f);
		Vector3 VobjectPos = sender.transform.position;
		Vector3 eulerAngle = Vector3.zero;
		VReferPos = Camera.main.WorldToScreenPoint(VReferPos);
		VobjectPos = UICamera.mainCamera.WorldToScreenPoint(VobjectPos);
		eulerAngle.x = VobjectPos.y - VReferPos.y;
		eulerAngle.y = VReferPos.x - VobjectPos.x;


		if (((eulerAngle.x > -20 && eulerAngle.x < 50) || (eulerAngle.y > -50 && eulerAngle.y < 50)))
		{
			eulerAngle.x = eulerAngle.x < -20 ? -20 : eulerAngle.x;
			eulerAngle.x = eulerAngle.x > 50 ? 50 : eulerAngle.x;
			eulerAngle.y = eulerAngle.y < -50 ? -50 : eulerAngle.y;
			eulerAngle.y = eulerAngle.y > 50 ? 50 : eulerAngle.y;
			sender.transform.DOKill(false);
			sender.transform.DOLocalRotate(eulerAngle, 0.25f);
		}

		// 射线检测按下到第一个物件
		Vector3 rayPos = sender.gameObject.FindGameObjectByName("Collision").transform.position;
		Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(rayPos));
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)
			&& hit.collider.tag == "branch")//树枝
		{
			if (!Common.IsPlaySoundEffect("001:001"))
			{
				Common.PlaySoundEffect("001:001");
			}
			if (!mDog.MCustonAnimator.IsPlaying("mDog"))
			{
				mDog.MCustonAnimator.PlayAnimation("spa", 1, com =>
				{
					DogIdle();
				});
			}

			GameObject ch = hit.collider.gameObject;
			Vector3 lp = ch.transform.position;
			Quaternion lr = ch.transform.rotation;


			ch.transform.parent = Art_Root.transform;
			ch.transform.position = lp;
			ch.transform.rotation = lr;
			Tweener tween = ch.transform.DOLocalMoveZ(0.025f, 0.2f).OnComplete(() =>
			{
				if (ch.GetComponent<Rigidbody>() == null)
				{
					ch.AddComponent<Rigidbody>();
				}
			});

			if (!branchList.Contains(ch.name))
			{
				branchList.Add(ch.name);
			}

			Schedule.scheduleOnce(ch, a =>
			{
				DOTween.To(() => { return ch.transform.localScale; }, loca => ch.transform.localScale = loca, Vector3.zero, 0.3f).OnComplete(() =>
				{
					Destroy(ch);
				});

			}, 1f);
		}

		bool isDone = true;
		foreach (Transform item in P001Dog.branchRootList)
		{
			if (item.childCount != 0)
			{
				isDone = false;
				break;
			}
		}

		if (isDone)
		{
			CanNext = true;
			sender.SetPressFlase();
			sender.GetComponent<BoxCollider>().enabled = false;
		}
		return false;
	}

	protected bool OnGoBackBrush(DragObject sender)
	{
		if (CanNext)
		{
			CanNext = false;
			TrayMoveOut(trayDic[1], 0);
			TrayMoveIn(trayDic[2], 1.5f);
			curIndex = 2;
			curGame.UpdateSkin();
			curGame.CheckGameFinish(sender.name, 0.1f);
			DogAnimation(2);
			Common.ShowParticles("Particles/P001_SPA/P001_Finish", Art_Root, 2f);
			curGame.MDog.CloseSkinMeshCollider(true);
		}
		else
		{
			SetFingerTip(true, sender);
		}
		return false;
	}

	protected bool OnTouchBeginSoap(DragObject sender)
	{
		IsWantBubble(sender);
		sender.gameObject.GetComponentInChildren<ParticleSystem>().Play();
		ShowItemTip(false, sender.gameObject);

		mDog.EyeIsOpen = false;
		sceneParticle01.Play();
		sceneParticle02.Play();

		SetFingerTip(false, sender);
		Vector3 ww = sender.transform.localPosition;
		sender.transform.localPosition = new Vector3(ww.x, ww.y, 300);
		return false;
	}

	protected bool OnTouchEndSoap(DragObject sender)
	{
		sceneParticle01.Stop();
		sceneParticle02.Stop();
		Common.StopSoundEffect("001:002");

		HaveCollider = true;
		sender.gameObject.GetComponentInChildren<ParticleSystem>().Stop();
		Vector3 ww = sender.transform.localPosition;
		sender.transform.localPosition = new Vector3(ww.x, ww.y, 600);

		if (!CanNext)
		{
			ShowItemTip(true, sender.gameObject);
		}
		else
		{
			HideBubble();
		}
		return false;
	}





	protected bool OnMovingSoap(DragObject sender, Vector2 delta)
	{
		//计算角度
		Vector3 VReferPos = mDog.transform.position + new Vector3(0f, 0.3f, 0f);
		Vector3 VobjectPos = sender.transform.position;
		Vector3 eulerAngle = Vector3.zero;
		VReferPos = Camera.main.WorldToScreenPoint(VReferPos);
		VobjectPos = UICamera.mainCamera.WorldToScreenPoint(VobjectPos);
		eulerAngle.x = VobjectPos.y - VReferPos.y;
		eulerAngle.y = VReferPos.x - VobjectPos.x;


		if ((eulerAngle.x > -20 && eulerAngle.x < 50) || (eulerAngle.y > -50 && eulerAngle.y < 50))
		{
			eulerAngle.x = eulerAngle.x < -20 ? -20 : eulerAngle.x;
			eulerAngle.x = eulerAngle.x > 50 ? 50 : eulerAngle.x;
			eulerAngle.y = eulerAngle.y < -50 ? -50 : eulerAngle.y;
			eulerAngle.y = eulerAngle.y > 50 ? 50 : eulerAngle.y;
			sender.transform.DOKill(false);
			sender.transform.DOLocalRotate(eulerAngle, 0.25f);
		}

		// 射线检测按下到第一个物件
		Vector3 rayPos = sender.gameObject.FindGameObjectByName("Collision").transform.position;
		Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(rayPos));
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)
			&& hit.collider.tag == "skin")
		{
			GenerateBubble(hit.point);
			if (!mDog.MCustonAnimator.IsPlaying("Idle"))
			{
				mDog.MCustonAnimator.PlayAnimation("spa", 100);
			}
			if (!Common.IsPlaySoundEffect("001:002"))
			{
				Common.PlaySoundEffect("001:002");
			}
		}

		if (mBubbleCount > mBubbleMaxNum)
		{
			sender.SetPressFlase();
			sender.GetComponent<BoxCollider>().enabled = false;
			CanNext = true;
		}

		return false;
	}

	protected void GenerateBubble(Vector3 point)
	{
		if (mBubbleCount > mBubbleMaxNum || Time.time - mLastTime < 0.1f)
		{
			return;
		}

		mLastTime = Time.time;
		mBubbleCount++;
		GameObject mball = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_Foam_0" + UnityEngine.Random.Range(1, 4), mBubbleRoot.gameObject);


		mball.name = "bubble";
		mball.transform.position = point;
		mball.transform.localScale = Vector3.zero;
		Vector3 co = Vector3.one * UnityEngine.Random.Range(0.8f, 0.95f);

		DOTween.To(() => { return mball.transform.localScale; }, scale => mball.transform.localScale = scale, co, 0.2f).SetTarget(mball.transform).OnComplete(() =>
		 {
			 DOTween.To(() => { return mball.transform.localScale; }, scale => mball.transform.localScale = scale, mball.transform.localScale * UnityEngine.Random.Range(0.9f, 0.95f), 1f).SetLoops(-1, LoopType.Yoyo).SetTarget(mball.transform);
		 });
	}

	protected bool OnGoBackSoap(DragObject sender)
	{
		if (CanNext)
		{
			CanNext = false;
			TrayMoveOut(trayDic[2], 0.0f);
			TrayMoveIn(trayDic[3], 1.5f);
			curIndex = 3;
			curGame.CheckGameFinish(sender.name, 0.1f);

			foreach (Transform item in mBubbleRoot.transform)
			{
				if (item.name.Equals("bubble"))
				{
					item.GetComponent<BoxCollider>().enabled = true;
				}
			}
			mBubbleMaxNum = mBubbleRoot.transform.childCount;
			curGame.MDog.WaterRoot.SetActive(true);
			foreach (Material ma in curGame.MDog.WaterMatList)
			{
				ma.SetColor("_Color", new Color(1, 1, 1, 0));
			}
			Common.ShowParticles("Particles/P001_SPA/P001_Finish", Art_Root, 2f);
		}
		else
		{
			SetFingerTip(true, sender);
		}
		return false;
	}

	protected bool OnTouchBeginShower(DragObject sender)
	{
		sceneParticle01.Play();
		sceneParticle02.Play();

		SetFingerTip(false, sender);
		Common.PlaySoundEffect("001:003");
		sender.gameObject.GetComponentInChildren<ParticleSystem>().Play();
		ShowItemTip(false, sender.gameObject);
		return false;
	}

	protected bool OnTouchEndShower(DragObject sender)
	{
		sceneParticle01.Stop();
		sceneParticle02.Stop();
		Common.StopSoundEffect("001:003");
		HaveCollider = true;
		sender.gameObject.GetComponentInChildren<ParticleSystem>().Stop();
		if (!CanNext)
		{
			ShowItemTip(true, sender.gameObject);
		}
		return false;
	}





	protected bool OnMovingShower(DragObject sender, Vector2 delta)
	{

		//计算角度
		Vector3 VReferPos = mDog.transform.position + new Vector3(0f, 0.3f, 0f);
		Vector3 VobjectPos = sender.transform.position;
		Vector3 eulerAngle = Vector3.zero;
		VReferPos = Camera.main.WorldToScreenPoint(VReferPos);
		VobjectPos = UICamera.mainCamera.WorldToScreenPoint(VobjectPos);
		eulerAngle.x = VobjectPos.y - VReferPos.y;
		eulerAngle.y = VReferPos.x - VobjectPos.x;


		if ((eulerAngle.x > -20 && eulerAngle.x < 50) || (eulerAngle.y > -50 && eulerAngle.y < 50))
		{
			eulerAngle.x = eulerAngle.x < -20 ? -20 : eulerAngle.x;
			eulerAngle.x = eulerAngle.x > 50 ? 50 : eulerAngle.x;
			eulerAngle.y = eulerAngle.y < -50 ? -50 : eulerAngle.y;
			eulerAngle.y = eulerAngle.y > 50 ? 50 : eulerAngle.y;
			sender.transform.DOKill(false);
			sender.transform.DOLocalRotate(eulerAngle, 0.25f);
		}

		// 射线检测按下到第一个物件
		for (int i = 0; i < sender.transform.childCount; i++)
		{
			if (sender.transform.GetChild(i).name.StartsWith("Collision"))
			{
				Vector3 rayPos = sender.transform.GetChild(i).position;
				Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(rayPos));
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit)
					&& hit.collider.tag == "bubble")
				{
					GameObject bubble = hit.collider.gameObject;
					bubble.transform.parent = Art_Root.transform;
					bubble.transform.DOKill();
					DOTween.To(() => { return bubble.transform.localScale; }, scale => bubble.transform.localScale = scale, Vector3.zero, UnityEngine.Random.Range(2f, 3f)).OnComplete(() =>
					{
						Destroy(bubble);
					});
				}
			}
		}

		Color color = new Color(1, 1, 1, 1);
		color.a = mBubbleRoot.transform.childCount * 1.0f / (mBubbleMaxNum * 1.0f);

		foreach (Material item in curGame.MDog.MaterialList)
		{
			item.SetColor("_Color", color);
		}

		foreach (Material mm in curGame.MDog.WaterMatList)
		{
			mm.SetColor("_Color", new Color(1, 1, 1, 1 - color.a));
		}

		if (mBubbleRoot.transform.childCount <= 3)
		{
			foreach (Transform item in mBubbleRoot.transform)
			{
				item.DOKill();
				UnityEngine.Object.Destroy(item.gameObject);
			}
			CanNext = true;
			sender.SetPressFlase();
			sender.GetComponent<BoxCollider>().enabled = false;
		}
		return false;
	}

	protected bool OnGoBackShower(DragObject sender)
	{
		if (CanNext)
		{
			curGame.CheckGameFinish(sender.name, 0.1f);
			CanNext = false;
			TrayMoveOut(trayDic[3], 0.0f);
			TrayMoveIn(trayDic[4], 1.5f);
			curIndex = 4;
			curGame.MDog.CloseSkinMeshCollider(false);
			drayRoot.SetActive(true);
			mDog.EyeIsOpen = true;
			DogAnimation(2);
			Common.ShowParticles("Particles/P001_SPA/P001_Finish", Art_Root, 2f);
		}
		else
		{
			SetFingerTip(true, sender);
		}
		return false;
	}

	protected bool OnTouchBeginDryer(DragObject sender)
	{
		Common.PlaySoundEffect("001:009");
		sender.gameObject.GetComponentInChildren<ParticleSystem>().Play();
		ShowItemTip(false, sender.gameObject);
		SetFingerTip(false, sender);
		return false;
	}

	protected bool OnTouchEndDryer(DragObject sender)
	{
		Common.StopSoundEffect("001:009");
		sender.gameObject.GetComponentInChildren<ParticleSystem>().Stop();
		if (!CanNext)
		{
			ShowItemTip(true, sender.gameObject);
		}
		HaveCollider = true;
		return false;
	}




	protected bool OnMovingDryer(DragObject sender, Vector2 delta)
	{
		//计算角度
		Vector3 VobjectPos = sender.transform.position;
		VobjectPos = UICamera.mainCamera.WorldToScreenPoint(VobjectPos);

		Vector3 Vel = FaceToPoint(mOffset,
		VobjectPos,
		new Vector2(-100.0f, 100.0f),
		new Vector2(-30.0f, 30.0f),
		new Vector2(0.0f, 15f),
		new Vector2(-30.0f, 30.0f));
		sender.transform.eulerAngles = Vel;

		// 射线检测按下到第一个物件
		Vector3 rayPos = sender.gameObject.FindGameObjectByName("Collision").transform.position;
		Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(rayPos));
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)
			&& hit.collider.tag == "Player")
		{
			waterNum++;
			foreach (Material item in curGame.MDog.WaterMatList)
			{
				item.SetColor("_Color", new Color(1, 1, 1, 1 - waterNum * 1.0f / (waterMax * 1.0f)));
			}
			if (hit.collider.name == "head")
			{
				if (!mDog.MCustonAnimator.IsPlaying("puppy_blowhead"))
				{
					DogAnimation(5);
				}
			}
			else if (hit.collider.name == "body")
			{
				if (!mDog.MCustonAnimator.IsPlaying("puppy_blowbody"))
				{
					DogAnimation(3);
				}
			}
			else if (hit.collider.name == "tail")
			{
				if (!mDog.MCustonAnimator.IsPlaying("puppy_blowtail"))
				{
					DogAnimation(4);
				}
			}

		}

		if (waterNum >= waterMax)
		{
			sender.SetPressFlase();
			sender.GetComponent<BoxCollider>().enabled = false;
			CanNext = true;
		}
		return false;
	}

	protected bool OnGoBackDryer(DragObject sender)
	{
		if (CanNext)
		{
			curGame.CheckGameFinish(sender.name, 0.1f);
			TrayMoveOut(trayDic[4], 0.0f);
			TrayMoveIn(trayDic[5], 1.5f);
			curIndex = 5;
			CanNext = false;
			drayRoot.SetActive(false);
			curGame.MDog.transform.parent.GetComponent<BoxCollider>().enabled = true;
			waterNum = 0;
			Common.ShowParticles("Particles/P001_SPA/P001_Finish", Art_Root, 2f);
			DogAnimation(2);
		}
		else
		{
			SetFingerTip(true, sender);
		}
		return false;
	}

	protected bool OnTouchBeginOilbottle(DragObject sender)
	{
		IsWantBubble(sender);
		SetFingerTip(false, sender);
		ShowItemTip(false, sender.gameObject);
		GameObject parts = sender.transform.GetChild(0).gameObject;
		parts.GetComponent<TweenRotation>().enabled = false;
		int angle = sender.name.EndsWith("01") ? 1 : -1;
		parts.transform.localEulerAngles = new Vector3(0f, 0f, (-12) * angle);
		return false;
	}

	protected bool OnTouchEndOilbottle(DragObject sender)
	{
		HaveCollider = true;
		return false;
	}

	protected bool OnMovingOilbottle(DragObject sender, Vector2 delta)
	{
		Vector3 rayPos = sender.gameObject.FindGameObjectByName("Collision").transform.position;
		Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(rayPos));
		RaycastHit hit;
		int angle = sender.name.EndsWith("01") ? 1 : -1;
		if (Physics.Raycast(ray, out hit) && hit.collider.name == "DogRoot" && !haveShowOil)
		{
			ParticleSystem oilPartilcle = sender.gameObject.GetComponentInChildren<ParticleSystem>();
			MoveOutOtherOil(sender);
			haveShowOil = true;
			sender.CanDragMove = false;
			sender.enabled = false;
			Vector3 lp = Vector3.zero;
			lp = sender.name.EndsWith("1") ? oilR : oilL;
			lp.z = sender.transform.position.z;

			sender.transform.DOMove(lp, 0.4f).OnComplete(() =>
			{
				sender.transform.localEulerAngles = Vector3.zero;
				sender.transform.DOLocalRotate(new Vector3(0f, 0f, 45 * angle), 0.8f).SetEase(Ease.OutSine).OnComplete(() =>
				{
					oilPartilcle.Play();
					if (!Common.IsPlaySoundEffect("001:004"))
					{
						Common.PlaySoundEffect("001:004");
					}
					oilPartilcle.gameObject.AddComponent<WJAutoDestroy>().Delay = 2f;
					Color color = oilMater02.GetColor("_Color");
					DOTween.To(() => { return color; }, co => color = co, new Color(1, 1, 1, 1), 0.3f).OnUpdate(() =>
					 {
						 oilMater02.SetColor("_Color", color);
					 });
					sender.transform.DOLocalRotate(new Vector3(0f, 0f, 25 * angle), 0.8f).SetEase(Ease.OutSine).SetDelay(1.2f).OnComplete(() =>
					{
						sender.enabled = true;
						sender.SetPressFlase();
						sender.GetComponent<BoxCollider>().enabled = false;
						CanNext = true;
					});
				});
			});
		}

		return false;
	}

	protected bool OnGoBackOilbottle(DragObject sender)
	{
		if (CanNext)
		{
			HideBubble();
			curGame.CheckGameFinish(sender.name, 0.1f);
			TrayMoveOut(trayDic[5], 0.0f);
			ShowOilPlane();
			CanNext = false;
		}
		else
		{
			SetFingerTip(true, sender);
			ShowItemTip(true, sender.gameObject);
			GameObject parts = sender.transform.GetChild(0).gameObject;
			parts.GetComponent<TweenRotation>().enabled = true;
		}
		return false;
	}

	/// <summary>
	/// 移出其他的盘子
	/// </summary>
	/// <param name="sender"></param>
	protected void MoveOutOtherOil(DragObject sender)
	{
		List<TrayContainer> traylst = trayDic[5];
		bool haveShow = false;

		if (sender.name.EndsWith("01"))
		{
			haveShow = false;
		}
		else
		{
			haveShow = true;
		}
		foreach (var item in traylst)
		{
			DragObject d = item.mControlRoot.GetComponentInChildren<DragObject>();
			if (haveShow)
			{
				if (item.transform.parent.name == "Screen_BottomLeft")
				{
					DragObject[] dr = item.mControlRoot.GetComponentsInChildren<DragObject>();
					foreach (DragObject drs in dr)
					{
						if (drs != sender)
						{
							DragObject oo = drs;
							oo.GetComponent<BoxCollider>().enabled = false;
							oo.transform.DOLocalMoveY(oo.transform.localPosition.y - 700f, 0.5f).OnComplete(() =>
							{
								Destroy(oo.gameObject);
							});
						}
					}
				}
				if (item.transform.parent.name == "Screen_BottomRight")
				{
					d.GetComponent<BoxCollider>().enabled = false;

					var bg = item.GetComponent<KeepSideWidget>();
					bg.MoveOut(0.5f, Ease.InOutBack);
				}

			}
			else
			{
				if (item.transform.parent.name == "Screen_BottomLeft")
				{
					var ww = item.GetComponent<KeepSideWidget>();
					ww.MoveOut(0.5f, Ease.InOutBack);
				}

			}
		}
	}

	protected bool OnTouchBeginPerfume(DragObject sender)
	{
		SetFingerTip(false, sender);
		ShowItemTip(false, sender.gameObject);
		Common.PlaySoundEffect("001:006");
		sender.gameObject.GetComponentInChildren<ParticleSystem>().Play();
		return false;
	}

	protected bool OnTouchEndPerfume(DragObject sender)
	{
		Common.StopSoundEffect("001:006");
		sender.transform.gameObject.FindGameObjectByName("schedule").SetActive(false);
		HaveCollider = true;
		sender.gameObject.GetComponentInChildren<ParticleSystem>().Stop();
		return false;
	}





	protected bool OnMovingPerfume(DragObject sender, Vector2 delta)
	{
		/// 计算角度
		Vector3 VobjectPos = sender.transform.position;
		VobjectPos = UICamera.mainCamera.WorldToScreenPoint(VobjectPos);

		Vector3 Vel = FaceToPoint(mOffset,
		VobjectPos,
		new Vector2(-100.0f, 100.0f),
		new Vector2(-30.0f, 30.0f),
		new Vector2(0.0f, 15f),
		new Vector2(-30.0f, 120f));
		sender.transform.eulerAngles = Vel;

		UISprite bar = WJUtils.FindComponent<UISprite>(sender.transform.gameObject, "schedule");

		// 射线检测按下到第一个物件
		Vector3 rayPos = sender.gameObject.FindGameObjectByName("Collision").transform.position;
		Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(rayPos));
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)
			&& hit.collider.tag == "skin")
		{
			waterNum++;
			if (!mDog.MCustonAnimator.IsPlaying("puppy_wash"))
			{
				DogAnimation(1);
			}
		}

		if (fill > 0)
		{
			bar.gameObject.SetActive(true);
		}
		fill = 1.0f - waterNum * 1.0f / (waterMax * 1.0f);
		GameObject p = bar.gameObject.FindGameObjectByName("point");
		Vector3 v = Vector3.zero;
		v.x = Mathf.Sin((1 - fill) * 1 * 2 * Mathf.PI) * 42;
		v.y = Mathf.Cos((1 - fill) * 1 * 2 * Mathf.PI) * 42;
		p.transform.localPosition = v;
		bar.gameObject.FindComponent<UISprite>("sprite").fillAmount = waterNum * 1.0f / (waterMax * 1.0f);

		if (fill == 0)
		{
			bar.gameObject.SetActive(false);
			sender.SetPressFlase();
			sender.GetComponent<BoxCollider>().enabled = false;
			CanNext = true;
		}
		return false;
	}

	protected bool OnGoBackPerfume(DragObject sender)
	{
		if (CanNext)
		{
			CanNext = false;
			curGame.CheckGameFinish(sender.name, 0.4f);
			TrayMoveOut(trayDic[6], 0.0f);
			int index = UnityEngine.Random.Range(1, 3);
			DogAnimation(20 + index, com =>
			{
				curGame.GameFinish();
			});
			Common.ShowParticles("Particles/P001_SPA/P001_Finish", Art_Root, 2f);
		}
		else
		{
			SetFingerTip(true, sender);
			ShowItemTip(true, sender.gameObject);
		}
		return false;
	}

	protected void TrayMoveIn(List<TrayContainer> trayList, float delay = 1.5f)
	{
		ShowBubble(trayList);
		foreach (TrayContainer item in trayList)
		{
			TrayContainer mT = item;
			curTrayContainer = mT;
			double dd = Screen.width * 1.0f / Screen.height;
			if (dd > 1.4f)
			{
				float dis = item.transform.parent.name.EndsWith("Left") ? 120 : -120;
				mT.mControlRoot.transform.localPosition = new Vector3(dis, 0f, 0f);//ipad平板靠近边缘  增加了偏离值
			}

			mT.MoveIn(() =>
			{
				OnStateEnter();
				if (!mT.mControlRoot.GetComponentInChildren<DragObject>().gameObject.name.EndsWith("_02") && !mT.mControlRoot.GetComponentInChildren<DragObject>().gameObject.name.EndsWith("_03"))
				{
					mT.SetFingerTipEnable(true);
				}
			}, delay);

		}
	}

	protected void OnStateEnter()
	{

	}

	protected void TrayMoveOut(List<TrayContainer> trayList, float delay = 0.0f)
	{
		if (canOut)
		{
			foreach (TrayContainer item in trayList)
			{
				item.MoveOut(() =>
				{
					UnityEngine.Object.Destroy(item.gameObject);
				}, delay);
				canOut = false;
				CancelInvoke("OnChangeToCanOut");
				Invoke("OnChangeToCanOut", 1f);
			}
		}
	}



	protected void OnChangeToCanOut()
	{
		canOut = true;
	}

	protected void ShowOilPlane()
	{
		oilFingerTip.SetActive(true);
		oilNguiDelegate.gameObject.GetComponent<BoxCollider>().enabled = true;
	}

	protected bool OnOilTouchBegin(DragObject sender)
	{
		oilFingerTip.SetActive(false);
		return false;
	}

	protected bool OnOilMoving(DragObject sender, Vector2 delta)
	{
		if (!mDog.MCustonAnimator.IsPlaying("Idle"))
		{
			DogAnimation(100);//施用香波/油
		}

		if (!Common.IsPlaySoundEffect("001:005"))
		{
			Common.PlaySoundEffect("001:005");
		}

		ParticleSystem oilPartilcle = WJUtils.FindComponent<ParticleSystem>(UI_Root, "P001_Oiltouch(Clone)");
		if (oilPartilcle == null && oilNum < 150)
			oilPartilcle = Common.ShowParticles("Particles/P001_SPA/P001_Oiltouch", UI_Root, -1f);

		RaycastHit[] hit;
		Ray ray = UICamera.mainCamera.ScreenPointToRay(UICamera.currentTouch.pos);
		hit = Physics.RaycastAll(ray);
		bool oilPosition = true;
		for (int io = 0; io < hit.Length; io++)
		{
			if ((hit[io].collider.gameObject.name).Equals("DragOil"))
			{
				if (oilPartilcle != null)
				{
					Vector3 oilP = UICamera.currentTouch.pos;
					oilPartilcle.transform.position = UICamera.mainCamera.ScreenToWorldPoint(oilP);
					oilPosition = false;
				}
			}
		}
		if (oilPosition && oilPartilcle != null)
		{
			Destroy(oilPartilcle.gameObject);
		}

		oilNum++;
		if (oilNum <= 100)
		{
			oilMater01.SetColor("_Color", new Color(1, 1f, 1f, (float)(oilNum * 1.0 / 100.0)));
			oilMater02.SetColor("_Color", new Color(1, 1f, 1f, 1f - (float)(oilNum * 1.0 / 100.0)));
		}
		else if (oilNum <= 200)
		{
			oilMater01.SetColor("_Color", new Color(1, 1f, 1f, 2f - (float)(oilNum * 1.0 / 100.0)));
		}
		if (oilNum > 150)
		{
			if (oilNext)
			{
				return false;
			}

			oilNext = true;

			oilNguiDelegate.gameObject.GetComponent<BoxCollider>().enabled = false;

			ParticleSystem hh = WJUtils.FindComponent<ParticleSystem>(UI_Root, "P001_Oiltouch(Clone)");
			if (hh != null)
			{
				Destroy(hh.gameObject);
			}
			TrayMoveIn(trayDic[6], 1.5f);
			curIndex = 6;
			curGame.MDog.CloseSkinMeshCollider(true);
			curGame.MDog.transform.parent.GetComponent<BoxCollider>().enabled = false;
			curGame.CheckGameFinish(sender.name, 0.1f);
			DogAnimation(2);
			if (WJUtils.FindGameObjectByName(Art_Root, "P001_Finish(Clone)") == null)
			{
				Common.ShowParticles("Particles/P001_SPA/P001_Finish", Art_Root, 2f);
			}
		}

		return false;
	}

	protected bool OnOilTouchEnd(DragObject sender)
	{
		ParticleSystem hh = WJUtils.FindComponent<ParticleSystem>(UI_Root, "P001_Oiltouch(Clone)");
		if (hh != null)
		{
			Destroy(hh.gameObject);
		}
		Common.StopSoundEffect("001:005");

		if (oilNum < 150)
		{
			oilFingerTip.SetActive(true);
		}
		return false;
	}





	protected Vector3 FaceToPoint(Vector3 vReferPos,
		Vector3 vObjectPos,
		Vector2 xPosZone, Vector2 yPosZone,
		Vector2 xRotateZone, Vector2 yRotateZone)
	{
		Vector3 eulerAngle = Vector3.zero;
		eulerAngle.x = vObjectPos.y - vReferPos.y;
		eulerAngle.y = vReferPos.x - vObjectPos.x;
		float absXAxis = Mathf.Abs(xPosZone.x);
		float absYAxis = Mathf.Abs(yPosZone.x);
		eulerAngle.y = (Mathf.Clamp(eulerAngle.y, xPosZone.x, xPosZone.y) + absXAxis) / (absXAxis * 2.0f);
		eulerAngle.x = (Mathf.Clamp(eulerAngle.x, yPosZone.x, yPosZone.y) + absYAxis) / (absYAxis * 2.0f);
		float yRotatePlusNum = 0 - yRotateZone.x + yRotateZone.y;
		float xRotatePlusNum = 0 - xRotateZone.x + xRotateZone.y;
		eulerAngle.y = eulerAngle.y * yRotatePlusNum + yRotateZone.x;
		eulerAngle.x = eulerAngle.x * xRotatePlusNum + xRotateZone.x;
		return eulerAngle;
	}

	protected void FaceToPoint(DragObject sender)
	{
		Vector3 VobjectPos = sender.transform.position;
		VobjectPos = UICamera.mainCamera.WorldToScreenPoint(VobjectPos);

		Vector3 Vel = FaceToPoint(mOffset,
		VobjectPos,
		new Vector2(-100.0f, 100.0f),
		new Vector2(-30.0f, 30.0f),
		new Vector2(0.0f, 15f),
		new Vector2(-45.0f, 45.0f));
		sender.transform.eulerAngles = Vel;
	}

	protected void ShowItemTip(bool isEnable, GameObject taregt)
	{
		HaveCollider = isEnable;

		if (taregt.GetComponent<TweenRotation>() != null)
		{
			if (isEnable)
			{
				taregt.GetComponent<TweenRotation>().enabled = true;
			}
			else
			{
				taregt.GetComponent<TweenRotation>().enabled = false;
				taregt.transform.localEulerAngles = curAngle;
				///刷子截取的位置
#if !UNITY_IOS && !UNITY_ANDROID
				if (taregt.name == ("P001_PR_Brush_02") || taregt.name == ("P001_PR_Brush_03") || taregt.name == ("P001_PR_Soap_02") ||
					taregt.name == ("P001_PR_Soap_03"))
				{
					taregt.transform.localEulerAngles = new Vector3(8, 43, 0);
				}
#endif
			}
		}
		else
		{
			originPos = taregt.transform.localPosition;
			if (isEnable)
			{
				taregt.transform.DOLocalMove(originPos, 0.3f);
				taregt.GetComponent<TweenPosition>().enabled = true;
				taregt.transform.GetChild(0).transform.localEulerAngles = Vector3.zero;
			}
			else
			{
				taregt.GetComponent<TweenPosition>().enabled = false;
			}
		}
	}

	public void SetDog(P001Dog dog)
	{
		mDog = dog;
	}

	protected void DogIdle()
	{
		mDog.MCustonAnimator.PlayAnimation("spa", 100);//DogIdle trigger 100
	}

	protected void DogAnimation(int index, CustomAnimator.AnimatorCallBack callback = null)
	{
		if (callback == null)
		{
			mDog.MCustonAnimator.PlayAnimation("spa", index, com =>
			{
				DogIdle();
			});
		}
		else
		{
			mDog.MCustonAnimator.PlayAnimation("spa", index, callback);
		}
	}

	protected void OnClickDog(NGUIEventDelegate sender)
	{
		if (mDog.MCustonAnimator.IsPlaying("Idle"))
		{
			DogAnimation(UnityEngine.Random.Range(21, 24));
		}
	}

	public List<TrayContainer> GetCurList()
	{
		return trayDic[curIndex];
	}

	protected void SetFingerTip(bool isEnable, DragObject sender)
	{
		List<TrayContainer> curList = trayDic[curIndex];
		foreach (TrayContainer item in curList)
		{
			if (item.mTargetFingerPosObj != null)
			{
				item.SetFingerTipEnable(isEnable);
				break;
			}
		}
	}

	#region Bubble

	float fill;
	protected int oilNum = 0;
	bool oilNext = false;
	public static int bubbleShowIndex = 0;//控制气泡出现在第几步
	protected int bubbleIndex = 0;
	protected P001WantBubble wantBubble;
	protected string bubbleIconName;
	protected bool isShowBubble = false;
	bool showBubble = true;
	protected void ShowBubble(List<TrayContainer> mTrayList)
	{
		if (!showBubble)
		{
			return;
		}
		string bubName = (mTrayList[0].gameObject).name;
		if (bubName == "TrayContainer_01" || bubName == "TrayContainer_02" || bubName == "TrayContainer_05")
		{
			if (bubbleIndex == bubbleShowIndex)//选择气泡第二次出现需求时间
			{
				isShowBubble = true;
				bubbleIconName = wantBubble.ShowBubble(bubbleShowIndex);
				bubbleIndex = -100;
				showBubble = false;
			}
			else
			{
				bubbleIndex++;
			}
		}
	}

	protected void HideBubble()
	{
		if (wantBubble.mBubblePopState != P001WantBubble.BubblePopState.Disable && wantBubble.mBubblePopState != P001WantBubble.BubblePopState.Hide)
		{
			wantBubble.HideBubble();
			isShowBubble = false;
		}
	}

	protected void IsWantBubble(DragObject sender)
	{
		if (bubbleIconName == null)
		{
			return;
		}
		if (sender.name == bubbleIconName)
		{
			MainScene.getCoin = 1000;
			wantBubble.ShowGetWantItemBubble(bubbleIconName);
			bubbleIconName = null;
		}
	}
	#endregion
}
