/*
 * Keeps an on-screen coin counter in step with the coin total in GameProgressData and animates the
 * label whenever the total changes. The single instance is found in the scene or created from the
 * CoinsBox prefab through Instance or CreateCoinLabel. Each frame, Update compares the label with
 * the stored total; when the total differs from LastCoinsCount, it tweens a temporary value whose
 * setter writes the label. The shown number is capped at 99999. The add-coins button opens the
 * store unless Common.IsInAppPurchased is true.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerCoins : MonoBehaviour
{
    private static PlayerCoins _instance;

    protected UILabel coinsLab;
    protected UIButton addCoinsBtn;
    /// <summary>
    /// Every write through this property also updates the label, so the tween only needs to set
    /// TempCoins.
    /// </summary>
    private int TempCoins
    {
        get { return tempCoins; }
        set
        {
            tempCoins = value;
            coinsLab.text = Mathf.Min(99999, tempCoins) + string.Empty;
        }
    }
    protected int tempCoins;
    protected int LastCoinsCount;
    protected Tween CoinsTween;
    protected GameObject mCoinPanel;
    protected UISprite coinsIcon;

    public Transform coinsIconTF;

    void Awake()
    {
        coinsLab = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "coinsLab").GetComponent<UILabel>();
        coinsIcon = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "coinsIcon").GetComponent<UISprite>();

        addCoinsBtn = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "coinsBtn").GetComponent<UIButton>();
        addCoinsBtn.onClick.Add(new EventDelegate(OnClickAddCoins));

        mCoinPanel = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "back");
    }

    void Start()
    {
        LastCoinsCount = GameProgressData.Instance.GetCoins();
        UpdateCoinLab();
    }

    void Update()
    {
        // The label text is parsed back as the shown number, so anything written to coinsLab must
        // stay a plain integer.
        int showCoinsCount = int.Parse(coinsLab.text);
        int playCoinsCount = GameProgressData.Instance.GetCoins();
        // Once the total is at least 99999 and the label already shows the cap, the rest of the
        // check is skipped.
        if(playCoinsCount >= 99999 && showCoinsCount == 99999) {
            return;
        }
        if(showCoinsCount != playCoinsCount) {
            // A new tween starts only when the total differs from the last total seen. Going from
            // 120 to 80 coins, the label restarts at 120, plays the spend sound and counts down to
            // 80 over 1.5 s. During that tween LastCoinsCount is already 80, so no second tween
            // starts.
            if(LastCoinsCount != playCoinsCount) {
                TempCoins = Mathf.Min(99999, LastCoinsCount);
                if(LastCoinsCount > playCoinsCount) {
                    Common.PlaySoundEffect("general:015");
                    Invoke("DelayStopCoinEffect", 1.5f);
                }
                LastCoinsCount = playCoinsCount;
                CoinsTween.Kill();
                CoinsTween = DOTween.To(() => {
                    return TempCoins;
                }, (temp) => {
                    TempCoins = temp;
                }, Mathf.Min(99999, playCoinsCount), 1.5f);
                CoinsTween.SetEase(Ease.OutSine)
                .OnComplete(() => {
                    // playCoinsCount is captured when the tween starts. The achievement count is
                    // set only while Achievement_09 is not yet claimable, and the label is then
                    // reset from the current total.
                    if(!GameProgressData.Instance.IsAchievementCanGet("Achievement_09")) {
                        Achievement.SetAchievementItemCount("Achi_02", "Achievement_09", playCoinsCount);
                    }

                    UpdateCoinLab();
                });

            }
        }
    }

    protected void DelayStopCoinEffect()
    {
        CancelInvoke("DelayStopCoinEffect");
    }

    public static PlayerCoins Instance
    {
        get
        {
            // Looks for an existing component in the scene first, and creates a CoinsBox under
            // Screen_Top only when none is found. The result is cached in _instance.
            if(_instance == null) {
                _instance = FindObjectOfType<PlayerCoins>();
                if(_instance == null) {
                    _instance = PlayerCoins.CreateCoinLabel();
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// 创建Coin
    /// </summary>
    /// <returns></returns>
    public static PlayerCoins CreateCoinLabel()
    {
        if(_instance == null) {
            GameObject go = WJUtils.InstantiatePrefab("UI/Prefabs/CoinsBox", GameObject.Find("Screen_Top"));
            _instance = go.AddComponent<PlayerCoins>();
        }

        return _instance;
    }

    public static PlayerCoins CreateCoinLabel(GameObject parent)
    {
        // Works like CreateCoinLabel() with a parent chosen by the caller. If an instance already
        // exists it is returned, and parent is ignored.
        if(_instance == null) {
            GameObject go = WJUtils.InstantiatePrefab("UI/Prefabs/CoinsBox", parent);
            _instance = go.AddComponent<PlayerCoins>();
        }

        return _instance;
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        mCoinPanel.SetActive(true);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        // Cancels any pending DelayStopCoinEffect call before the panel is hidden.
        DelayStopCoinEffect();

        mCoinPanel.SetActive(false);
    }

    /// <summary>
    /// 更新金币
    /// </summary>
    public void UpdateCoinLab()
    {
        coinsLab.text = Mathf.Min(99999, GameProgressData.Instance.GetCoins()) + string.Empty;
    }

    /// <summary>
    /// 添加金币按钮
    /// </summary>
    protected void OnClickAddCoins()
    {
        bool isInAppPurchased = Common.IsInAppPurchased();
        if(!isInAppPurchased) {
            Common.PlaySoundEffect("general:016");
            Store.ShowMainStore();
        }
    }
}
