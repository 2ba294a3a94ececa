/*
 * Runs scene transitions through an intermediate loading scene. GotoScene records the target in
 * static fields and loads the loading scene additively. The LoadingScene component there shows the
 * selected dog, fades in, survives scene changes, passes through LoadingBlankScene, loads the
 * target with activation held back, and fades out before destroying itself. Static state
 * (IsLoading, sCurScene, sNextScene, dogIndex) links the static calls to that instance and is also
 * read by the ad check.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;

public class LoadingScene : MonoBehaviour {

    private static float sLoadingWait = 1.0f;
    private static string sCurScene = "FirstScene";
    private static string sNextScene = string.Empty;
    public static bool IsLoading = false;

    private static GameObject loadingUI = null;
    private static bool isLoadWithUI = false;

    private static bool isFirstDo = true;

    public static void GotoScene(string toSceneKey, string loadingSceneName = "LoadingScene", float loadingWait = 1.0f)
    {
        // Ignores new requests while a transition is running; IsLoading is cleared only in the
        // final fade-out callback.
        if (IsLoading)
        {
            return;
        }
        sLoadingWait = loadingWait;
        sNextScene = toSceneKey;
        IsLoading = true;
        if (isLoadWithUI)
        {
            LoadWithUI();
        }
        else
        {
            LoadWithScene(loadingSceneName);
        }
    }

    private static void LoadWithUI()
    {
        GameObject loadingUIPrefab = Resources.Load<GameObject>("UI/LoadingUI/Loading UI Root");
        loadingUI = GameObject.Instantiate<GameObject>(loadingUIPrefab, Vector3.zero, Quaternion.identity);
    }

    private static void LoadWithScene(string _loadingSceneName) 
    {
        SceneManager.LoadSceneAsync(_loadingSceneName, LoadSceneMode.Additive);
    }

    public GameObject dogRoot;
    public static int dogIndex;

    LoadingFade mLoadingFadeFunction;
    private AsyncOperation _asyncOperation;
    void Awake()
    {
        mLoadingFadeFunction = gameObject.GetComponent<LoadingFade01>();
        // Show dog
        GameObject curDog = dogRoot.transform.GetChild(dogIndex).gameObject;
        // dogIndex picks a child of dogRoot, so it must be below dogRoot's child count;
        // SetDogIndex sets it.
        curDog.SetActive(true);
        Texture tex = Resources.Load<Texture>("Entities/Characters/Texture/Eyelash_01_d");
        WJUtils.FindComponent<Renderer>(curDog, "Eyelash_l").material.SetTexture("_MainTex", tex);
        WJUtils.FindComponent<Renderer>(curDog, "Eyelash_r").material.SetTexture("_MainTex", tex);
        // This block runs at most once per session, on the first Awake where
        // ApplicationScene.VERSIONNUMBER is true; later loads deactivate that object.
        if (ApplicationScene.VERSIONNUMBER && isFirstDo)
        {
            isFirstDo = false;
            TORVILOR.IScriptableObjectReader<TORVILOR.SettingReader, TORVILOR.SettingAsset>.ScriptableObject.Language = SystemLanguage.Chinese;
            GameObject.Find("ReviewVersion").SetActive(true);
        }
        else
        {
            GameObject.Find("ReviewVersion").SetActive(false);
        }

        if (mLoadingFadeFunction)
        {
            mLoadingFadeFunction.Init();
        }
        else
        {
            Debug.LogError("需要在此处挂上 LoadingFade 接口来实现切场景动画!");
        }
    }

    // Use this for initialization
    void Start()
    {
        // Kept alive so the coroutine and the fade-out survive the scene loads below; the object
        // destroys itself at the end.
        DontDestroyOnLoad(this.gameObject);
        mLoadingFadeFunction.FadeIn(new ED_Void(Begin));
        if (InitStaticDic.mScrollItemTempleteDic == null)
        {
            InitStaticDic.SetScrollItemplete();
        }
    }

    private void Begin()
    {
        StartCoroutine(LoadNextScene());
    }

    private IEnumerator LoadNextScene()
    {
        int currentProgress = 0;
        int targetProgress = 0;
        AddChartboost();
        // Loading LoadingBlankScene in single mode unloads the previous scenes before the target
        // is loaded.
        yield return SceneManager.LoadSceneAsync("LoadingBlankScene");
        
        yield return new WaitForSeconds(sLoadingWait);

        _asyncOperation = SceneManager.LoadSceneAsync(sNextScene);
        // With activation held back, Unity stops reporting progress at 0.9, which is why the loop
        // waits for 0.9 rather than 1.
        _asyncOperation.allowSceneActivation = false;

        while (_asyncOperation.progress < 0.9f)
        {
            targetProgress = (int)(_asyncOperation.progress * 100);
            // currentProgress climbs by 1 per frame toward the reported percent and then on to
            // 100, so the switch takes at least about 100 frames even when the load is instant.
            while (currentProgress < targetProgress)
            {
                currentProgress++;
                yield return new WaitForEndOfFrame();
            }
            yield return null;
        }
        targetProgress = 100;
        while (currentProgress < targetProgress)
        {
            currentProgress++;
            yield return new WaitForEndOfFrame();
        }

        _asyncOperation.allowSceneActivation = true;

        mLoadingFadeFunction.FadeOut(new ED_Void(() => {
            IsLoading = false;
            Destroy(this.gameObject);
            loadingUI = null;
            sCurScene = sNextScene;
        }));
    }

    protected void AddChartboost()
    {
        bool addedAd = false;
        // The first click-play shows the startup placement and clears its flag; otherwise
        // ShouldDisplayVideoAds decides whether the default placement is shown.
        if (Singleton<GameProgressData>.Instance.IsFirstClickPlay())
        {
            addedAd = Common.ChartBoostCheckCounterAndShow(true, false, WJUtils.ChartboostLocation.Startup);
            Singleton<GameProgressData>.Instance.DisenableFirstClickPlay();
        }       
		else if(ShouldDisplayVideoAds())
        {

			addedAd = Common.ChartBoostCheckCounterAndShow(true,false, WJUtils.ChartboostLocation.Default);

			Debug.Log ("PPFF  Ads");
        }
    }

    protected bool ShouldDisplayVideoAds()
    {
        // Side effect: when AppraiseStart is 3 and the target is Main, this shows the rating
        // prompt and advances AppraiseStart to 4.
        if (GameProgressData.AppraiseStart == 3 && sNextScene == "Main")
        {        
            Common.ShowFirstTimeRate();           
			GameProgressData.AppraiseStart = 4;
			return false;

        }
        else if (GameProgressData.AppraiseStart == 2 && !GameProgressData.IsGuide() && sNextScene == "Main")
        {
			return false;
        }

        // Leaving FirstScene or Main never shows the ad; only a transition into Main outside the
        // guide does.
        if (sCurScene == "FirstScene" || sCurScene == "Main")
            return false;

        if (sNextScene == "Main" && !GameProgressData.IsGuide())
            return true;

        return false;
    }

    public static void SetDogIndex(DogAI sender)
    {
        if (sender == null)
        {
            dogIndex = 0;
            return;
        }


        // Index 0 leaves dogIndex unchanged; keys 1001 to 1004 map to children 0 to 3, and any
        // other key also leaves it as it is.
        if (sender.Index != 0)
        {
            string stationKey = MainSceneDogTemplate.Tem(sender.Index).DogKey;
            if (stationKey == "1001")
            {
                dogIndex = 0;
            }
            else if (stationKey == "1002")
            {
                dogIndex = 1;
            }
            else if (stationKey == "1003")
            {
                dogIndex = 2;
            }
            else if (stationKey == "1004")
            {
                dogIndex = 3;
            }
        }
    }


}
