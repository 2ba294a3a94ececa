/*
 * Animates a group of coin sprites from one point to another and credits coins when they arrive.
 * CreateCoins instantiates the prefab, attaches this component, stores the callbacks and value,
 * and starts one staggered coroutine per child UISprite. Each sprite moves and scales, then fades.
 * The last fade triggers the arrival callback and destroys the object.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class FlyCoins : MonoBehaviour
{
    public delegate void OnCoinsArrive();
    public delegate void OnFirstCoinArrive();
    public OnCoinsArrive onCoinsArrive;
    public OnFirstCoinArrive onFirstCoinArrive;

    protected bool FirstCoin = true;
    protected bool mIsPlaySound = true;
    protected int mValue;
    protected bool HasSoundPlayed = false;

    // Use this for initialization
    void Start()
    {
    }

    public  static void CreateCoins(Vector3 origin, Vector3 target, int value,Vector3 scale,GameObject parent = null, FlyCoins.OnCoinsArrive callBack = null, FlyCoins.OnFirstCoinArrive firstCoinCallBack = null,string prefabPath = "UI/Prefabs/FlyCoins",bool isPlaySound = false)
    {

        FlyCoins fc = WJUtils.InstantiatePrefab(prefabPath, parent ?? GameObject.Find("UI Root")).AddComponent<FlyCoins>();
		fc.onCoinsArrive +=callBack;
		fc.onFirstCoinArrive+=firstCoinCallBack;
        fc.mValue = value;
        fc.mIsPlaySound = isPlaySound;
        fc.transform.position = origin;
        fc.FlyToTarget(target,scale);	
    }

    protected void FlyToTarget(Vector3 target,Vector3 scale)
    {
        UISprite[] sprites = base.GetComponentsInChildren<UISprite>();

        for (int i = 0; i < sprites.Length; i++)
        {
            // Coin i starts after i*0.1 s; with five sprites the last one starts at 0.4 s and,
            // after the 0.5 s flight, arrives at 0.9 s.
            StartCoroutine(SpriteFly(sprites[i].transform, target, (i * 0.1f), i == sprites.Length - 1,scale));
        }
    }
    
     protected IEnumerator SpriteFly(Transform spriteTF, Vector3 target, float interval, bool lastCoin,Vector3 scale)
    {
        yield return new WaitForSeconds(interval);
		Tween myTween = spriteTF.DOMove(target,0.5f);
		spriteTF.DOScale(scale,0.5f);
		myTween.SetEase(Ease.InOutSine);
		myTween.OnComplete (()=> {
			Hide (spriteTF, lastCoin);
			// Only the first arrival calls onFirstCoinArrive and adds the whole mValue, rather
			// than a share per coin.
			if(FirstCoin)
			{
				if(onFirstCoinArrive!=null)
					onFirstCoinArrive();
				Singleton<GameProgressData>.Instance.ChangeCoins(mValue);
				Common.PlaySoundEffect(string.Empty);
				FirstCoin = false;
			}
			if(mIsPlaySound)
				Common.PlaySoundEffect("000:007");
		});

    }

    protected void Hide(Transform spriteTF, bool lastCoin)
    {
        UISprite coinSprite = spriteTF.GetComponent<UISprite>();
        Tween myTween = DOTween.To(() => { return coinSprite.color; }, 
			(Color color) => { coinSprite.color = color; }, Color.clear, 0.3f);
		myTween.SetEase (Ease.OutSine);
		myTween.OnComplete (()=> {
			// Because every flight lasts 0.5 s, the last-started sprite finishes its 0.3 s fade
			// last; the object is destroyed 1 s after that.
			if (lastCoin)
			{
				if (onCoinsArrive != null)
					onCoinsArrive();
				Destroy(gameObject, 1.0f);
			}
		});
  

    }
    protected void ResetSoundState()
    {
        HasSoundPlayed = false;
    }
}
