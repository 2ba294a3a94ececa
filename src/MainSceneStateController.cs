/*
 * Keeps the main scene's dogs: it rebuilds saved dogs on load, spawns new ones on a timer and
 * assigns each dog's outfit. Awake sets the singleton, loads the first-play flags, refreshes the
 * static occupancy flags from GameProgressData and reads the waypoints, then CheckLoadDogs
 * recreates one dog per saved state key and starts the repeating spawn and tip timers. Every
 * created dog joins dogList, leaves it through its OnDestroyRemove event, and forwards selection
 * through OnSelectedDog. Static fields outlive a scene reload, so first-play flags and used outfit
 * names persist.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game stat controller.
/// </summary>
public class MainSceneStateController : MonoBehaviour
{
	#region 单例 singleton 
	protected static MainSceneStateController instance;
	public static MainSceneStateController Instance{
		get {
			return instance;
		}
	}
	#endregion 	

	#region 成员变量 field
	/// <summary>
	/// Static, so it outlives a scene reload. Per outfit type it holds the file names already
	/// handed out, so random picks do not repeat a name until all names of that type are used.
	/// </summary>
	protected static Dictionary<Dog.E_DressUpType,List<string>> dressDic = null;
	protected GameObject Art_Root;
	protected GameObject UI_Root;
	protected MainScene mainScene;
	protected GameObject dogRoot;
	protected string dogPath = string.Empty;
	/// <summary>
	/// 小狗寄宿点 （列表的前三个代表从左往右的等待点，后面的是寄宿点）
	/// </summary>
	protected List<Vector3> pointList = new List<Vector3>();
	[HideInInspector]
	public List<DogAI> dogList = new List<DogAI>();
	/// <summary>
	/// The last dog index handed out, stored in GameProgressData; Generate keeps it in the range 1
	/// to 20.
	/// </summary>
	protected int allIndex;
	#endregion

	#region 事件 event

	public delegate void EventDogAI(DogAI sender);
	public event EventDogAI OnSelectedDog;
	#endregion
	#region 引导变量 guide field
	/// <summary>
	/// Static, so InitFirstPlayState builds playDic only once per app run and not on every scene
	/// load.
	/// </summary>
	protected static bool isJudge = true;
	[HideInInspector]
	/// <summary>
	/// 记录四项功能游戏。key= int  1、穿衣  2、化妆  3、美甲  4、spa value ：bool true表示已经完成了此项功能
	/// </summary>
	public static Dictionary<int,bool> playDic = null;
	/// <summary>
	/// These are copies of the GameProgressData occupancy flags made by OnDoRefresh;
	/// IsNeedInstanceDog reads them to decide whether a new dog may spawn.
	/// </summary>
	public static bool awaitHave;
	public static bool waitChooseHave;
	public static bool spaHave;
	public static bool dressHave;
	public static bool makeUpHave;
	public static bool nailHave;

	/// <summary>
	/// Set by Dirty; on the next Update, SuperUpdate refreshes the flags once and clears it.
	/// </summary>
	protected static bool mIsDirty = true;
	#endregion 

	#region 内置方法 build-in
	void Awake(){
		instance = this;
		InitFirstPlayState();

		OnDoRefresh();

		// This must run before CheckLoadDogs, because generating a dog writes used outfit names
		// into dressDic.
		InitDressDic();

		Art_Root = GameObject.Find("Art");
		UI_Root = GameObject.Find("UI Root");
		mainScene = gameObject.GetComponent<MainScene> ();
		dogRoot = Art_Root.FindGameObjectByName ("Dog");
		dogPath = "Entities/Characters/Prefab/Main/";
		//计算每个点的坐标
		GameObject pointContainer = Art_Root.FindGameObjectByName ("PointContainer");
		// Children are read in hierarchy order, so child i gives the waypoint for the dog state
		// whose value is i.
		for (int i = 0; i < pointContainer.transform.childCount; ++i) {
			pointList.Add (pointContainer.transform.GetChild (i).transform.position);
		}
		CheckLoadDogs ();
	}
	void Start(){
		CheckCanGoToPay();
	}
	void Destroy(){
		CancelInvoke ("IsNeedInstanceDog");
		CancelInvoke ("CheckTheTipsOfEveryDog");
		Schedule.stopAllSchedule (gameObject);
	}
	#endregion

	#region 逻辑方法 logic function
	/// <summary>
	/// 初始化记录四项功能是否完成了（游戏）。key= int  1、穿衣  2、化妆  3、美甲  4、spa value ：bool true表示已经完成了此项功能
	/// </summary>
	protected void InitFirstPlayState(){
		if (!isJudge) {
			return;
		}
		isJudge = false;
		playDic = new Dictionary<int, bool> ();
		playDic.Add (1, Singleton<GameProgressData>.Instance.FirstPlayDress());
		playDic.Add (2, Singleton<GameProgressData>.Instance.FirstPlayMakeUp());
		playDic.Add (3, Singleton<GameProgressData>.Instance.FirstPlayNail());
		playDic.Add (4, Singleton<GameProgressData>.Instance.FirstPlaySpa());
	}
	/// <summary>
	/// Gets the first play finish.
	/// </summary>
	/// <returns><c>true</c>, if first play finish was gotten, <c>false</c> otherwise.</returns>
	public static bool GetFirstPlayFinish(){
		bool flag = true;
		// Checks keys 1 to 4, and any false entry makes the result false. playDic must already be
		// built by InitFirstPlayState, or the lookup fails on a null dictionary.
		for (int i = 1; i < 5; i++) {
			if (!playDic[i]) {
				flag = false;
				break;
			}
		}
		return flag;
	}
	/// <summary>
	/// 检查去加载场景里的小狗
	/// </summary>
	protected void CheckLoadDogs(){
		// During the guide, before AR has been played, no saved dogs are loaded. The dress and
		// wait-choose flags are cleared, and the timers start only when EndGuideupdate is called.
		if (GameProgressData.IsGuide ()&&!MainScene.havePlayAR) {
			GameProgressData.HaveDressDog = false;
			GameProgressData.HaveWaitChooseDog = false;
			OnDoRefresh ();
			return;
		}
		// Each saved key restores one dog in its state. An empty or null key creates nothing,
		// because that Generate overload returns null.
		string Key = GameProgressData.AwaitDogKey;
		Generate(Key, DogAI.E_DogState.Await);
		Key = GameProgressData.WaitChooseDogKey;
		DogAI dogAI = Generate(Key, DogAI.E_DogState.WaitChoose);
		Key = GameProgressData.NailDogKey;
		Generate(Key, DogAI.E_DogState.Nail);
		Key = GameProgressData.SpaDogKey;
		Generate(Key, DogAI.E_DogState.Spa);
		Key = GameProgressData.DressDogKey;
		Generate (Key, DogAI.E_DogState.DressUp);
		Key = GameProgressData.MakeUpDogKey;
		Generate(Key, DogAI.E_DogState.MakeUp);

		if (!GameProgressData.IsGuide () || MainScene.havePlayAR) {
			InvokeRepeating ("IsNeedInstanceDog", 4.0f, 8.0f);
			InvokeRepeating ("CheckTheTipsOfEveryDog", 1.0f, 2.0f);
		}
	}
	/// <summary>
	/// Ends the guideupdate.
	/// </summary>
	public void EndGuideupdate(){
		InvokeRepeating ("IsNeedInstanceDog", 3.0f, 8.0f);
		InvokeRepeating ("CheckTheTipsOfEveryDog", 1.0f, 2.0f);
	}
	/// <summary>
	/// 每隔一定时间判定一次是否需要生成狗
	/// </summary>
	public  void IsNeedInstanceDog() {
		OnDoRefresh ();
		// A dog spawns only if the await point is free, the scene allows spawning, at least one of
		// the four service seats is free and dogList holds no more than five dogs.
		if (!awaitHave && mainScene.canGenerateDog){

			if (spaHave && dressHave && makeUpHave && nailHave) {
				Debug.Log ("NO Generate");
				return;
			}
			if (dogList.Count > 5) {
				return;
			}
			Generate();
			Schedule.scheduleOnce(gameObject, delegate (float obj) {
				mainScene.gateParticle.Play ();
				Common.PlaySoundEffect("000:003");
				Common.PlaySoundEffect("000:004");
			}, 2f);
		}
	}
	protected DogAI Generate(){
		// Example: a saved 15 becomes 16, which reaches the IsRandomMakeAndDress check below; a
		// saved 20 becomes 21 and wraps to 1. During the guide before AR, the index is forced to
		// 4.
		allIndex = GameProgressData.GetAllIndex ();

		allIndex++;

		if (allIndex > 20) {
			allIndex = 1;
		}
		if (allIndex > 15) {
			if (!GameProgressData.IsRandomMakeAndDress ()) {
				GameProgressData.DisenableIsRandomMakeAndDress ();
			}
		}
		if (GameProgressData.IsGuide () && !MainScene.havePlayAR)
			allIndex = 4;
		GameProgressData.SaveAllIndex (allIndex);

		DogAI dogAI = Generate(allIndex.ToString (), Vector3.zero);
		// The new dog takes the wait-choose spot if it is free, otherwise the await spot.
		if (!waitChooseHave) {
			dogAI.ChangeState( DogAI.E_DogState.WaitChoose);
		} else {
			dogAI.ChangeState ( DogAI.E_DogState.Await);
		}
		DogAI dog = dogAI;
		dogAI.Agent.enabled = true;
		// Walking starts one second later, toward the waypoint whose index is the dog's state
		// value.
		Schedule.scheduleOnce (dog.gameObject, delegate(float a) {
			dog.SetAnimatorState (DogAI.E_DogAniType.WalkState, 0);
			dog.SetDestination (pointList[(int)dog.CurDogState]);
			Debug.Log ("Generate Dog State: " + dog.CurDogState);
		}, 1.0f);
		return dogAI;
	}
	/// <summary>
	/// A Vector3.zero position marks a fresh spawn: the dog is placed at the local origin under
	/// dogRoot and keeps its own state. Any other position marks a reloaded dog, which takes the
	/// given state. Only states below DressUp get an enabled Agent.
	/// </summary>
	protected DogAI Generate(string dogKey, Vector3 targetPos, DogAI.E_DogState state = DogAI.E_DogState.none){
		SaveDogMakeAndDress (dogKey);
		DogAI dogAI;
		GameObject dog = P000Dog.Generate ( dogKey, int.Parse(dogKey), dogRoot).gameObject;
		dogAI = dog.GetComponent<DogAI> ();
		dogAI.Index = int.Parse (dogKey);
		//带位置创建的只有加载进来的
		if (targetPos != Vector3.zero) {
			dogAI.CurDogState = state;
			dog.transform.position = targetPos;
		} else {
			dog.transform.localPosition = targetPos;
		}
		if (dogAI.CurDogState < DogAI.E_DogState.DressUp) {
			dogAI.Agent.enabled = true;
		}
		dogAI.SetMainScene (mainScene);
		dogList.Add (dogAI);
		dogAI.OnSelected += delegate(DogAI sender) {
			if (OnSelectedDog != null) {
				OnSelectedDog(sender);
			}
		};
		dogAI.OnDestroyRemove += delegate(DogAI sender) {
			if (dogList.Contains (sender)) {
				dogList.Remove (sender);
			}
		};
		dogAI.OnBeCalled += delegate(DogAI sender) {
			if (OnSelectedDog != null) {
				OnSelectedDog(sender);
			}
		};
		return dogAI;
	}
	protected DogAI Generate(string dogKey, DogAI.E_DogState state){
		if (dogKey != string.Empty && dogKey != null) {
			Vector3 targetPos = Vector3.zero;
			// Nail and Spa dogs go to the scene's jump point for their state, and other states go
			// to the waypoint indexed by the state value.
			if (state == DogAI.E_DogState.Nail || state == DogAI.E_DogState.Spa) {
				targetPos = mainScene.jumpPointList [(int)state].transform.position;
			} else {
				targetPos = pointList [(int)state];
			}

			DogAI dog = Generate (dogKey, targetPos, state);
			dog.Index = int.Parse(dogKey);
			// A reloaded dog in a service state whose task is unfinished shows its tip at once.
			if (state > DogAI.E_DogState.WaitChoose && state < DogAI.E_DogState.Pay && !GetStateIsFinish(state)) {
				dog.CanComeInScene = true;
				dog.ShowTips ();
			} 
			// Posture is set 0.1 s later: sitting from DressUp upward, and seated waiting below
			// that.
			Schedule.scheduleOnce (gameObject, delegate(float obj) {
				if (dog.CurDogState >= DogAI.E_DogState.DressUp)
					dog.SetAnimatorState (DogAI.E_DogAniType.SitState, 0);
				else
					dog.SetAnimatorState (DogAI.E_DogAniType.SeatWaitState, 0);
			}, 0.1f);
			Debug.Log ("----------------: " + dogKey + "   " + (int)state);
			return dog;
		} else {
			return null;
		}
	}
	protected void CheckCanGoToPay(){
		// Runs once after 2 to 4 seconds, since integer Random.Range excludes 5. If no dog is in
		// the Pay state, the first dog in dogList whose task is finished is sent to pay.
		Schedule.scheduleOnce (gameObject, delegate(float obj) {
			if (null == GetStateDog (DogAI.E_DogState.Pay)) {
				DogAI pDog = null;
				foreach (DogAI d in dogList) {
					if (GetStateIsFinish (d.CurDogState)) {
						pDog = d;
						break;
					}
				}
				if (pDog != null) pDog.GoToPay ();
			}
		}, UnityEngine.Random.Range (2, 5));
	}
	protected void CheckTheTipsOfEveryDog(){
		foreach (DogAI d in dogList) {
			if (d.CurDogState >= DogAI.E_DogState.WaitChoose && d.CurDogState < DogAI.E_DogState.Pay) {
				// A tip shows when the dog is within 0.32 units of its state's jump point, its tip
				// is not yet shown and its task is unfinished. A WaitChoose dog also needs
				// MainScene.canShowTipWait.
				if ((d.transform.position - mainScene.jumpPointList [(int)d.CurDogState].transform.position).magnitude < 0.32f) {
					if (!d.TipsShow && !GetStateIsFinish(d.CurDogState)) {
						if (d.CurDogState == DogAI.E_DogState.WaitChoose) {
							if(MainScene.canShowTipWait)
								d.ShowTips ();
						} else {
							d.ShowTips ();
						}
					}
				}
			}
		}
	}

	public DogAI GetStateDog(DogAI.E_DogState state){
		foreach (DogAI d in dogList) {
			if (d.CurDogState == state) {
				return d;
			}
		}
		return null;
	}

	/// <summary>
	/// Any state other than the four service states returns false.
	/// </summary>
	public bool GetStateIsFinish(DogAI.E_DogState state){
		bool flag = false;
		switch (state) {
		case DogAI.E_DogState.Nail:
			flag = GameProgressData.NailFinish;
			break;
		case DogAI.E_DogState.Spa:
			flag = GameProgressData.SpaFinish;
			break;
		case DogAI.E_DogState.DressUp:
			flag = GameProgressData.DressFinish;
			break;
		case DogAI.E_DogState.MakeUp:
			flag = GameProgressData.MakeUpFinish;
			break;
		}
		return flag;
	}

	public void CheckIsFullSeat(){
		if (null != GetStateDog (DogAI.E_DogState.DressUp) && null != GetStateDog (DogAI.E_DogState.MakeUp) && null != GetStateDog (DogAI.E_DogState.Spa) && null != GetStateDog (DogAI.E_DogState.Nail)) {
			Achievement.AddAchievementItemCount ("Achi_01", "Achievement_07");
		}
	}

	protected void SaveDogMakeAndDress(string dogKey){
		bool flag = GameProgressData.IsGuide () && !MainScene.havePlayAR;
		if(flag){
			Singleton<GameProgressData>.Instance.SetDress ("1004", 4, Dog.E_DressUpType.Clothes.ToString (), "Clothes_07");
			dressDic [Dog.E_DressUpType.Clothes].Add ("Clothes_07");
			Singleton<GameProgressData>.Instance.SetDress ("1004", 4, Dog.E_DressUpType.Hat.ToString (), "Hat_07");
			dressDic [Dog.E_DressUpType.Hat].Add ("Hat_07");
			Singleton<GameProgressData>.Instance.SetDress ("1004", 4, Dog.E_DressUpType.Glass.ToString (), "Glass_07");
			dressDic [Dog.E_DressUpType.Glass].Add ("Glass_07");
			Singleton<GameProgressData>.Instance.SetDress ("1004", 4, Dog.E_DressUpType.Shoes.ToString (), "Shoes_07");
			dressDic [Dog.E_DressUpType.Shoes].Add ("Shoes_07");
			return;
		}
		// A dress-up dog whose dressing is already finished keeps its outfit.
		if (dogKey == GameProgressData.DressDogKey && GetStateIsFinish (DogAI.E_DogState.DressUp)) {
			return;
		}
		string roleKey = MainSceneDogTemplate.Tem (int.Parse (dogKey)).DogKey;
		var clothes = Singleton<GameProgressData>.Instance.QueryDress (roleKey, int.Parse(dogKey), Dog.E_DressUpType.Clothes.ToString ()); 
		var hat = Singleton<GameProgressData>.Instance.QueryDress (roleKey, int.Parse(dogKey), Dog.E_DressUpType.Hat.ToString ()); 
		var glasses = Singleton<GameProgressData>.Instance.QueryDress (roleKey, int.Parse(dogKey), Dog.E_DressUpType.Glass.ToString ());
		// Any saved clothes, hat or glasses entry means the dog already has an outfit, so nothing
		// is assigned.
		if (clothes != string.Empty || hat != string.Empty || glasses != string.Empty) return; 
		if (!GameProgressData.IsRandomMakeAndDress ()) {
			var template = MainSceneDogTemplate.Tem (int.Parse (dogKey));
			if (template.upper != string.Empty)
				Singleton<GameProgressData>.Instance.SetDress (roleKey, int.Parse(dogKey), Dog.E_DressUpType.Clothes.ToString (), template.upper);
			if (template.headwear != string.Empty)
				Singleton<GameProgressData>.Instance.SetDress (roleKey, int.Parse(dogKey), Dog.E_DressUpType.Hat.ToString (), template.headwear);
			if (template.glasses != string.Empty)
				Singleton<GameProgressData>.Instance.SetDress (roleKey, int.Parse(dogKey), Dog.E_DressUpType.Glass.ToString (), template.glasses);
			if (template.shoes != string.Empty)
				Singleton<GameProgressData>.Instance.SetDress (roleKey, int.Parse(dogKey), Dog.E_DressUpType.Shoes.ToString (), template.shoes);
		}else{
			// Random mode handles enum values 0, 1, 3 and 4. For each it draws a file number from
			// 01 to 19 that dressDic has not yet recorded for that type. Once 19 names are used,
			// the list is cleared, so the retry loop always finds a free name; for example, a draw
			// of 7 gives the type name plus _07.
			for (int i = 0; i < 5; i++) {
				if (i == 2) continue; 
				Dog.E_DressUpType type = (Dog.E_DressUpType)i; 
				int upDressPartNumber = 20; 
				if (dressDic [type].Count >= upDressPartNumber - 1) dressDic [type].Clear ();
				string file = ((Dog.E_DressUpType)i).ToString () + "_" + UnityEngine.Random.Range (1, upDressPartNumber).ToString ().PadLeft (2, '0'); while (dressDic [type].Contains (file)) {
					file = ((Dog.E_DressUpType)i).ToString () + "_" + UnityEngine.Random.Range (1, upDressPartNumber).ToString ().PadLeft (2, '0');
				}dressDic [type].Add (file);
				if (file != null)  {
					Singleton<GameProgressData>.Instance.SetDress (roleKey, int.Parse(dogKey), ((Dog.E_DressUpType)i).ToString (), file);
				}	
			}		
		}
	}

	/// <summary>
	/// Built once per app run, with keys for enum values 0, 1, 3 and 4, the same values
	/// SaveDogMakeAndDress uses.
	/// </summary>
	protected void InitDressDic(){
		if (null == dressDic) {
			dressDic = new Dictionary<Dog.E_DressUpType, List<string>> ();
			for (int i = 0; i < 5; i++) {
				if (i == 2)
					continue;
				List<string> fileIndex = new List<string> ();
				dressDic.Add ((Dog.E_DressUpType)i,fileIndex);
			}		
		}	
	}

	protected bool IsLock(string key){
		if (Common.IsEnableVideoGetFree()) {
			return ScrollItemTemplate.Tem (key).IsLocked_cn;
		} else {
			return ScrollItemTemplate.Tem (key).IsLocked;
		}
	}
	#endregion 
	#region refresh 

	/// <summary>
	/// Refresh this instance.
	/// </summary>
	public static void Dirty(){
		mIsDirty = true;
	}
	/// <summary>
	/// Dos the refresh.
	/// </summary>
	public static void OnDoRefresh()
	{
		awaitHave = GameProgressData.HaveAwaitDog;
		waitChooseHave = GameProgressData.HaveWaitChooseDog;
		spaHave = GameProgressData.HaveSpaDog;
		dressHave = GameProgressData.HaveDressDog;
		makeUpHave = GameProgressData.HaveMakeUpDog;
		nailHave = GameProgressData.HaveNailDog;
	}
	/// <summary>
	/// Runs each frame from Update. IsNeedInstanceDog and CheckLoadDogs also call OnDoRefresh
	/// directly, without waiting for the dirty flag.
	/// </summary>
	protected void SuperUpdate(){
		if (mIsDirty) {
			OnDoRefresh();
			mIsDirty = false;
		}
	}
	#endregion

	#region update 
	void Update(){
		SuperUpdate ();
	}
	#endregion
}
