/*
 * Plays the main-scene sequence that pops each newly earned achievement figure, flies it to the
 * achievement board and moves on to the next one. AchieveShow(callback) queues the achievements
 * that can be got but have not yet been popped here, hides the main touch input and starts at
 * index 0. AchieveShow(int) and AchieveSequence then call each other through tween completions,
 * and the index rises by one per figure. Past the last figure, the glow and mask turn off, touch
 * returns unless a guide is running, and the stored callbacks fire.
 */
using UnityEngine;
using UnityEngine.Playables;
using System.Collections.Generic;
using System;
using DG.Tweening;
using Spine.Unity;
using TORVILOR;

public class AchievePop : MonoBehaviour {

	protected string mCurAchieveKey = string.Empty;

	public GameObject mAchieveBoard;		//成就小熊位置

	public GameObject mAchieveParent;	//成就小熊父物体(成就显示时默认隐藏)

	protected GameObject mAchieve;

	protected List<AchievementTemplate> mAchievementList;

	protected GameObject mMask;

	protected List<string> mNeedPopAchieveKeyList;

	protected Vector3 mAchievementEndPos;

	protected MainTouch mMainTouch;

	protected GameObject mNewMark;

	protected GameObject mNewCnMark;

	protected GameObject mNewEnMark;

	//成就光效
	protected ParticleSystem mAchieveEffect;

	protected ED_Void OnAvhievePopCallBack;

	void Awake()
	{
		Init ();
	}

	protected void Init()
	{
		mAchievementList = new List<AchievementTemplate> ();
		mAchievementList = AchievementTemplate.Lis ();

		mMask = WJUtils.FindGameObjectByName (mAchieveParent, "mask");

		// Init runs in Awake, so the main touch object, the Art object and the new mark's children
		// must already exist when this component wakes.
		mMainTouch = GameObject.Find ("UI Root/Screen_Center/MainTouch").GetComponent<MainTouch> ();

		mNewMark = WJUtils.FindGameObjectByNameInAllChildren (GameObject.Find ("Art"), "button_new");
		mNewMark.SetActive (false);

		mNewCnMark = WJUtils.FindGameObjectByName (mNewMark, "3D Text_ch");
		mNewCnMark.SetActive (false);

		mNewEnMark = WJUtils.FindGameObjectByName (mNewMark, "3D Text_eng");
		mNewEnMark.SetActive (false);
		PlayableDirector paroles = mNewMark.GetComponent<PlayableDirector> ();
		paroles.playOnAwake = false;
		paroles.extrapolationMode = DirectorWrapMode.Loop;

		mAchieveEffect = Common.ShowParticles ("Particles/P000_Main/P000_Achieve_bg",mAchieveParent, -1f, false);

	}

	/// <summary>
	/// 初次进入主界面成就弹出动画
	/// </summary>
	public void AchieveShow(ED_Void callBack = null)
	{
		// The callback joins those already stored rather than replacing them. The whole set fires
		// either at the end of the sequence or straight away when nothing needs popping.
		OnAvhievePopCallBack += callBack;
		bool isShowAchieve = NeedAchieveShow ();

		if(isShowAchieve)
		{
			ShowMainAchieveBoardEffect (isShowAchieve);
			mMainTouch.gameObject.SetActive (false);
			AchieveShow (0);
		}
		else
		{
			if(OnAvhievePopCallBack!=null)
				OnAvhievePopCallBack ();
		}
	}

	public void ShowMainAchieveBoardEffect(bool isShowAchieve)
	{
		if(isShowAchieve)
		{
			ParticleSystem shineEffect = WJUtils.FindComponent<ParticleSystem> (GameObject.Find ("Art"),"P000_Achieve");
			shineEffect.gameObject.SetActive (true);
			shineEffect.Play ();

			mNewMark.SetActive (true);
			// The language is lowercased before the comparison, so only "chinese" shows the
			// Chinese mark and every other language shows the English one.
			string language = IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject.Language.ToString ().ToLower ();
			if (language == "chinese") 
			{
				mNewCnMark.SetActive (true);
			} 
			else
			{
				mNewEnMark.SetActive (true);
			}
			mNewMark.GetComponent<PlayableDirector> ().Play ();
		}
	}

	/// <summary>
	/// 检查是否有需要弹的成就
	/// </summary>
	/// <returns><c>true</c>, if achieve show was needed, <c>false</c> otherwise.</returns>
	protected bool NeedAchieveShow()
	{
		mNeedPopAchieveKeyList = new List<string> ();
		for (int i = 0; i < mAchievementList.Count; i ++)
		{
			int gainCount = GameProgressData.Instance.GetAchievementItemCount (mAchievementList [i].AchieveItemName);
			int needCount = mAchievementList [i].AchieveItemCount;
			// An achievement is queued when it is marked obtainable and not yet popped in the main
			// scene. The list is rebuilt on each call, in template order.
			if (!GameProgressData.Instance.IsPoppedAchievementInMainScene (mAchievementList [i].AchieveItemName)
				&& GameProgressData.Instance.IsAchievementCanGet (mAchievementList [i].AchieveItemName))
			{
				mNeedPopAchieveKeyList.Add (mAchievementList [i].key);
			}
		}

		if (mNeedPopAchieveKeyList.Count > 0)
			return true;
		return false;
	}

	/// <summary>
	/// 成就弹出时遇到下一个成就时的现实效果
	/// </summary>
	/// <param name="index">Index.</param>
	protected void AchieveShow(int index)
	{
		
		// Ends the chain. With two queued keys, indices 0 and 1 each show a figure, and index 2
		// arrives here.
		if (index >= mNeedPopAchieveKeyList.Count) 
		{
			mAchieveEffect.Stop ();
			mAchieveParent.SetActive (false);
			if (!GameProgressData.IsGuide ())
				mMainTouch.gameObject.SetActive (true);
			if(OnAvhievePopCallBack!=null)
				OnAvhievePopCallBack();
			mMask.SetActive (false);
			return;
		}

		mMask.SetActive (true);

		string prefabName = AchievementTemplate.Tem(mNeedPopAchieveKeyList[index]).AchieveItemObtainPrefab;
		mAchieve = WJUtils.InstantiatePrefab ("UI/Game/Prefabs/P005/" + prefabName, mAchieveParent);
		mAchieve.transform.localScale = Vector3.zero;
		mAchieve.transform.localPosition = new Vector3 (0, -100, -10);

		Vector3 endScale = Vector3.one;

		// The figure grows from zero scale over 0.3 s, to 1.2 when its name contains Achieve_10
		// and to 1.8 otherwise.
		if (mAchieve.name.Contains("Achieve_10"))
		{
			endScale = Vector3.one * 1.2f;
		} 
		else
			endScale = Vector3.one * 1.8f;

		if (AchievementTemplate.Tem(mNeedPopAchieveKeyList[index]).AchieveItemName != "Achievement_10")
		{
			Common.PlaySoundEffect ("005:001");
		} 
		else
			Common.PlaySoundEffect ("005:002");

		mAchieve.GetComponent<Renderer> ().sortingOrder = 21;

		mAchieve.AddComponent<AchieveRenderAdjust> ().ResetRenderQueue (3000);

		// The achievement is marked popped before its animation plays, so a later call will not
		// queue it again even if this sequence never finishes.
		GameProgressData.Instance.PoppedAchievementInMainScene (AchievementTemplate.Tem (mNeedPopAchieveKeyList [index]).AchieveItemName);

		//成就光效
		mAchieveEffect.gameObject.SetActive (true);
		mAchieveEffect.Play ();

		mAchieve.transform.DOScale (endScale, 0.3f).OnComplete (() => {
			AchieveSequence (index);
		});

		mAchieve.GetComponent<SkeletonAnimation> ().AnimationName = "aniAction";
	}

	protected void AchieveSequence(int index)
	{
		// The index is advanced before the tweens, so the completion below shows the next queued
		// key.
		index ++;

		Vector3 pos = mAchieveBoard.transform.position;
		// The board's position goes to screen space through the main camera and back to world
		// space through the UI camera, keeping the board's own z. This gives the point where the
		// board appears in the UI layer.
		Vector3 tmp = Camera.main.WorldToScreenPoint (mAchieveBoard.transform.position);
		tmp = UICamera.mainCamera.ScreenToWorldPoint (tmp);
		tmp.z = pos.z;

		mAchievementEndPos = tmp;
		// After a one-second delay the figure moves for 0.5 s. OnStart hides the glow and shrinks
		// the figure to zero over the same 0.5 s.
		mAchieve.transform.DOMove (mAchievementEndPos, 0.5f).SetDelay (1).OnStart(delegate {
			mAchieveEffect.Stop ();
			mAchieveEffect.gameObject.SetActive (false);
			mAchieve.transform.DOScale (Vector3.zero, 0.5f);
		}).OnComplete(delegate{
			// These three figures switch to render queue 2450 once they reach the board.
			if (mAchieve.name.Contains ("Achieve_02") || mAchieve.name.Contains ("Achieve_04") || mAchieve.name.Contains("Achieve_08")) 
				{
					mAchieve.AddComponent<AchieveRenderAdjust>().ResetRenderQueue(2450);
				}
			AchieveShow(index);
		});
	}
}
