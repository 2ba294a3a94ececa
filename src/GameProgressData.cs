/*
 * Stores player progress and settings in Unity PlayerPrefs, with a get/set pair per key; most
 * setters call PlayerPrefs.Save at once. Clothing flags (bought with coins, new-item markers,
 * achievement rewards) live instead in one Game_ClothData_List object. InitGameData loads that
 * object from a JSON string and SaveGameData writes it back; its setters update an existing entry
 * or append one on first use. Per-role outfit, colour and held-item choices go under composite
 * keys built from role key, slot index and dress type. Static fields hold in-memory state for the
 * Await, WaitChoose, Spa, Dress, MakeUp and Nail flows, where each Have...Dog property is derived
 * from whether its key string is null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameProgressData : Singleton<GameProgressData>
{
    /// <summary>
    /// Null until InitGameData finds stored JSON or a setter below creates an empty list, so every
    /// accessor checks for null before using it.
    /// </summary>
    public Game_ClothData_List clothdata;
    /// <summary>
    /// PlayerPrefs key under which the whole clothdata object is kept as one JSON string.
    /// </summary>
    private string key_data = "ClothData";

    #region PlayerPrefs的key
    public const string STR_EditorModeGuideDone = "EditorModeGuideDone";

    public bool HasEditorModeGuideDone()
    {
        // Reads 1 only after EditorModeGuideDone has run; an absent key gives the default 0, so a
        // fresh install reads false.
        return PlayerPrefs.GetInt(STR_EditorModeGuideDone, 0) == 1;
    }

    public void EditorModeGuideDone()
    {
        PlayerPrefs.SetInt(STR_EditorModeGuideDone, 1);
        PlayerPrefs.Save();
    }

    // 第一次进入的key
	public static int FirstTime
	{
		//	1就是首次运行，0就是不是
		get { return PlayerPrefs.GetInt("FirstTime",0); }
		// Static, so it is used without the singleton instance; this setter does not call
		// PlayerPrefs.Save.
		set { PlayerPrefs.SetInt("FirstTime", value); }
		
	}

    // 第几个场景
	public static int SceneIndex=1;

	/// <summary>
	/// These static fields live in memory only, are shared by all callers, and start again at their
	/// defaults when the app restarts.
	/// </summary>
	public static int GameLevel;
	public static bool isClickStoreBtn;
	public static bool P013PlayParticle;
	
	// 心型图标剩余数量
	public int GetRewardHeart()
	{
		// Returns 0 when no heart count has been saved.
		return PlayerPrefs.GetInt("RewardHeart",0);
	}
	
	public void SaveRewardHeart(int value)
	{
		PlayerPrefs.SetInt("RewardHeart", value);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 通过正负改变心型数量
	/// </summary>
	/// <returns><c>true</c>, if reward heart was changed, <c>false</c> otherwise.</returns>
	/// <param name="changeValue">Change value.</param>
	public bool ChangeRewardHeart(int changeValue)
	{
		// 如果余额不及，减去，就返回false
		bool isValidChange = true;
		// Reads, adds and writes back only when the result stays non-negative. Example: stored 3
		// with changeValue -5 gives -2, so false is returned and 3 remains; with -3 the result 0
		// is saved and true is returned.
		int rewardHeart = this.GetRewardHeart ();
		rewardHeart += changeValue;
		if (rewardHeart < 0) {
			isValidChange = false;
		} else {
			PlayerPrefs.SetInt ("RewardHeart",rewardHeart);
			PlayerPrefs.Save ();
		}

		return isValidChange;
	}
	
	// 保存满心点赞数量
	public int GetCollectHeart()
	{
		return PlayerPrefs.GetInt("CollectHeart",0);
	}
	
	public void SaveCollectHeart(int value)
	{
		PlayerPrefs.SetInt("CollectHeart", value);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 通过正负改变心型数量
	/// </summary>
	/// <returns><c>true</c>, if reward heart was changed, <c>false</c> otherwise.</returns>
	/// <param name="changeValue">Change value.</param>
	public bool ChangeCollectHeart(int changeValue)
	{
		// 如果余额不及，减去，就返回false
		bool isValidChange = true;
		// Same rule applied to the CollectHeart key: stored 0 plus 4 saves 4 and returns true,
		// while stored 1 minus 2 leaves 1 and returns false.
		int rewardHeart = this.GetCollectHeart ();
		rewardHeart += changeValue;
		if (rewardHeart < 0) {
			isValidChange = false;
		} else {
			PlayerPrefs.SetInt ("CollectHeart",rewardHeart);
			PlayerPrefs.Save ();
		}
		
		return isValidChange;
	}
	
	/// 判断是否是新衣服
	public bool IsNewDress(string dressKey)
	{
		// The default 1 makes any key never passed to SetIsNewDress count as new; only
		// SetIsNewDress(key, false) stores 0. Keys are "IsNewDress_" plus dressKey, e.g.
		// "IsNewDress_hat".
		return (PlayerPrefs.GetInt ("IsNewDress_" + dressKey, 1) == 0) ? false : true;
	}
	
	public void SetIsNewDress(string dressKey,bool isNew)
	{
		PlayerPrefs.SetInt ("IsNewDress_" + dressKey, (isNew == true) ? 1 : 0);
		PlayerPrefs.Save ();
	}

    #endregion
    // 玩家选择角色
    private const string s_datakey_select_role_key = "[select_role_key]";

    /// <summary>
    /// Returns the same string that PhotoIndex uses as its PlayerPrefs key.
    /// </summary>
    public string PhotoName{
		get{ return "SavedPhoto";}
	}
	public static string VideoName{
		get{ return "SavedVideo";}
	}
	
	public static string DressName{
		get{ return "SavedDress";}
	}
	public static string PhotoData{
		get{ return "Data";}
	}
	
	//	在得到已保存的Photo里第几个
	public static int PhotoIndex {
		get{
			return PlayerPrefs.GetInt("SavedPhoto",0);
		}
		set{ PlayerPrefs.SetInt("SavedPhoto",value);}
	}
	
	public static int VideoIndex{
		get{
			// Uses the VideoName string as its key, so the key name is defined in one place.
			return PlayerPrefs.GetInt(GameProgressData.VideoName,0);
		}
		set{ PlayerPrefs.SetInt(GameProgressData.VideoName,value);}
	}
	
	
	//	播放视频时第几个视频
	public static int currentVideoIndex=-1;
	/// <summary>
	/// Wraps the static field currentVideoIndex, which is held in memory only and starts at -1
	/// until a value is assigned.
	/// </summary>
	public static int CurrentVideoIndex{
		get{
			return currentVideoIndex;
		}
		set{ currentVideoIndex=value;
		}
	}
	
	public void SaveGold(float value)
	{
		PlayerPrefs.SetFloat("GoldNum",value);
		PlayerPrefs.Save();
	}
	
	public float GetGlod()
	{
		// No default is passed, so a missing key reads as 0f.
		return PlayerPrefs.GetFloat("GoldNum");
	}
	
	public void SaveRoleSkin(int num)
	{
		PlayerPrefs.SetInt("RoleSkin",num);
		PlayerPrefs.Save();
	}
	
	public int GetRoleSkin()
	{
		// The skin number defaults to 1 rather than 0 when nothing has been saved.
		return PlayerPrefs.GetInt("RoleSkin",1);
	}
	
	public void SaveRoleName(string value)
	{
		// The name is stored in URL-escaped form, so GetRoleName must unescape it on the way out.
		value = WWW.EscapeURL (value);
		PlayerPrefs.SetString("RoleName",value);
		PlayerPrefs.Save();
	}

	public string GetRoleName()
	{
		// The fixed fallback is used when no name was saved, and it also goes through UnEscapeURL.
		return WWW.UnEscapeURL(PlayerPrefs.GetString("RoleName","美文"));
	}
	
	public void SaveNation(string value)
	{
		PlayerPrefs.SetString("Nation",value);
		PlayerPrefs.Save();
	}
	
	public string GetNation()
	{
		return PlayerPrefs.GetString("Nation","country_001");
	}
	
	public void SaveNationScore(int value)
	{
		// Adds to the stored score rather than replacing it: stored 10 and SaveNationScore(5)
		// leaves 15, and a negative value lowers the total.
		PlayerPrefs.SetInt("NationScore",GetNationScore() + value);
		PlayerPrefs.Save();
	}
	
	public int GetNationScore()
	{
		return PlayerPrefs.GetInt("NationScore",0);
	}
	
	public int GetFans()
	{
		return PlayerPrefs.GetInt("Fans",0);
	}
	
	public void SaveFans(int value)
	{
		// Same accumulate rule: value is a delta, so SaveFans(3) on a stored 7 saves 10.
		PlayerPrefs.SetInt("Fans",GetFans() + value);
		PlayerPrefs.Save();
	}
	
	public void SaveAnimation(string value)
	{
		PlayerPrefs.SetString("Animation",value);
		PlayerPrefs.Save();
	}
	
	public string GetAnimation()
	{
		// No default is given, so an unsaved key yields an empty string; GetPhotoAni behaves the
		// same.
		return PlayerPrefs.GetString("Animation");
	}
	
	public void SavePhotoAni(string value)
	{
		PlayerPrefs.SetString("PhotoAni",value);
		PlayerPrefs.Save();
	}
	
	public string GetPhotoAni()
	{
		return PlayerPrefs.GetString("PhotoAni");
	}
	
	public static int GetHighestScore()
	{
		return PlayerPrefs.GetInt("HighestScore",0);
	}
	
	public static void SaveHighestScore(int score)
	{
		// Overwrites without comparing; a caller must check GetHighestScore itself if only higher
		// scores should be kept. SaveHighestDistance works the same way.
		PlayerPrefs.SetInt("HighestScore",score);
		PlayerPrefs.Save();
	}
	
	public static int GetHighestDistance()
	{
		return PlayerPrefs.GetInt("HighestDistance",0);
	}
	
	public static void SaveHighestDistance(int Distance)
	{
		PlayerPrefs.SetInt("HighestDistance",Distance);
		PlayerPrefs.Save();
	}
	
	public static bool IsRestore()
	{
		// True only when exactly 1 is stored; the default 0 reads false.
		if(PlayerPrefs.GetInt("IsRestore",0)==1)
			return true;
		else
			return false;
	}
	
	public static void SetRestore(bool value)
	{
		if(value==true)
			PlayerPrefs.SetInt("IsRestore",1);
		else
			PlayerPrefs.SetInt("IsRestore",0);
		PlayerPrefs.Save();
	}
	
	public static bool GetSoundState(PageNumber page)
	{
		// Mute flags are kept per page under "isSoundMute" plus the page value's ToString text;
		// true means that page is muted.
		if(PlayerPrefs.GetInt("isSoundMute"+page.ToString(),0)==1)
			return true;
		else
			return false;
	}
	
	public static void SaveSoundState(PageNumber page,bool isMute)
	{
		if(isMute==true)
			PlayerPrefs.SetInt("isSoundMute"+page.ToString(),1);
		else
			PlayerPrefs.SetInt("isSoundMute"+page.ToString(),0);
		PlayerPrefs.Save();
		
		// The page flag is stored first in every case. WJSound2D.Mute being true forces volume 0
		// regardless of isMute; otherwise volume follows isMute, 0 when muted and 1 when not.
		if (WJSound2D.Mute == true) {
			AudioListener.volume=0f;
		} else {
			if(isMute==true)
			{
				AudioListener.volume=0f;
			}
			else
			{
				AudioListener.volume=1f;
			}
		}
	}
	
	public  bool IsFirstRunMainScene()
	{
		// Default 1 reads true until DisenableFirstRunMainScene stores 0.
		if(PlayerPrefs.GetInt("IsFirstRunMainScene",1)==1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public  void DisenableFirstRunMainScene()
	{
		// No PlayerPrefs.Save follows, so the 0 reaches disk when another setter calls Save or
		// Unity saves prefs on quit.
		PlayerPrefs.SetInt("IsFirstRunMainScene",0);
	}
	
	//是否引导
	public static bool IsGuide(){
		// Default 1 reads true until DisenableIsGuide stores 0, again without a Save call.
		return PlayerPrefs.GetInt("IsGuide",1)==1;
	}
	public static void DisenableIsGuide()
	{
		PlayerPrefs.SetInt("IsGuide",0);
	}
	
	public static bool IsRandomMakeAndDress(){
		// Default 0 reads false; DisenableIsRandomMakeAndDress stores 1, after which this returns
		// true.
		return PlayerPrefs.GetInt("IsRandomMakeAndDress",0)==1;
	}
	public static void DisenableIsRandomMakeAndDress(){
		PlayerPrefs.SetInt("IsRandomMakeAndDress",1);
	}
	
	public  static int AppraiseStart{
		get{
			// Backed by the "LoginTimes" key with default -1, so -1 means nothing has been stored
			// yet.
			return PlayerPrefs.GetInt("LoginTimes",-1);
		}
		set{ PlayerPrefs.SetInt("LoginTimes",value);}
	}
	
	// 进入主场景的次数
	public static int EnterMainScence{
		get{
			return PlayerPrefs.GetInt("EnterMainScence",0);
		}
		set{ PlayerPrefs.SetInt("EnterMainScence",value);}
	}
	
	public static string PlayVedioScene{
		get{
			// Empty string when no scene name has been stored.
			return PlayerPrefs.GetString("PlayVedioScene",string.Empty);
		}
		set{ PlayerPrefs.SetString("PlayVedioScene",value);}
	}
	
	//是否出示过弹框
	public bool IsShowedAgeDialog()
	{
		return (PlayerPrefs.GetInt("IsShowedAgeDialog",0)==1);
	}
	
	public void SetShoedAgeDialog()
	{
		PlayerPrefs.SetInt("IsShowedAgeDialog",1);
		PlayerPrefs.Save();
	}
	//第一次点击开始游戏
	public bool IsFirstClickPlay()
	{
		// Default 1 reads true until DisenableFirstClickPlay stores 0.
		return PlayerPrefs.GetInt ("IsFirstClickPlay", 1)==1;
	}
	public  void DisenableFirstClickPlay()
	{
		PlayerPrefs.SetInt ("IsFirstClickPlay", 0);
	}
	
	//====================金币=====================

	//收集的总金币数量
	//获取
	public int GetCoins()
	{
		return PlayerPrefs.GetInt ("CollectCoins", 0);
	}

	//保存。直接设置为value
	public void SaveCoins(int value)
	{
		PlayerPrefs.SetInt ("CollectCoins", value);
		PlayerPrefs.Save ();
	}

	//计算收集的总金币改变量
	public void ChangeCoins(int changeValue)
	{
		// Reads, adds and saves through SaveCoins without any lower bound, unlike
		// ChangeRewardHeart: 5 coins with changeValue -8 stores -3.
		int totalCoins = GetCoins ();
		totalCoins += changeValue;
		SaveCoins (totalCoins);
	}
	//====================金币end=====================

	public void InitGameData()
	{
        // GetString without a default returns an empty string for a missing key.
        string json = PlayerPrefs.GetString(key_data);

        // With nothing stored, clothdata keeps its current value, null on a fresh start, and the
        // accessors below then report every flag as false.
        if (!json.Equals(string.Empty))
        {
            clothdata = JsonUtility.FromJson<Game_ClothData_List>(json);
        }        
    }
    public void SaveGameData()
    {
        // Serializes all three lists through JsonUtility; no PlayerPrefs.Save call follows here.
        string json = JsonUtility.ToJson(clothdata);
        PlayerPrefs.SetString(key_data, json);
    }

    public bool IsPurchaseByCoin(string key)
    {
        if(clothdata == null)
        {
            return false;
        }
        else
        {
            // Returns the isLocked field of the first entry with this key; PurchasedByCoin stores
            // true there, so true means bought with coins.
            return clothdata.GetClothLockState(key);
        }
    }
    public void PurchasedByCoin(string key)
    {
        if(clothdata == null)
        {
            // Creates the container lazily so a first purchase works even when InitGameData found
            // no stored JSON.
            clothdata = new Game_ClothData_List();
        }
        
        clothdata.SetClothLockState(key, true);
        // Writes the JSON right away, which also carries any unsaved new-item or reward flags
        // already held in clothdata.
        SaveGameData();
    }

    // 达成成就得到的衣服是否已经领取
    public bool GetRewardByAchievemet(string dressKey)
    {
        if (clothdata == null)
        {
            return false;
        }
        else
        {
            return clothdata.GetRewardAchState(dressKey);
        }
    }

    public void SetRewardByAchievement(string dressKey)
    {
        if (clothdata == null)
        {
            clothdata = new Game_ClothData_List();
        }

        // Changes only the in-memory list; the flag reaches PlayerPrefs when SaveGameData next
        // runs, e.g. inside PurchasedByCoin.
        clothdata.SetRewardAchState(dressKey, true);
    }


    // 通过签到获得装备
    public bool GetRewardBySignIn(string dressKey)
    {
        // One key per item, "RewardBySignIn_" plus dressKey; once set to 1 nothing here clears it.
        return PlayerPrefs.GetInt("RewardBySignIn_" + dressKey, 0) == 1;
    }
    public void SetRewardBySignIn(string dressKey)
    {
        PlayerPrefs.SetInt("RewardBySignIn_" + dressKey, 1);
        PlayerPrefs.Save();
    }

    // 上次签到的时间
    public string GetSignInTime()
    {
        // The fallback string is returned when no sign-in time was saved; otherwise the value is
        // whatever string callers passed to SetSignInTime.
        return PlayerPrefs.GetString("SignInTime", "1900_1_1");
    }
    public void SetSignInTime(string tiemStr)
    {
        PlayerPrefs.SetString("SignInTime", tiemStr);
        PlayerPrefs.Save();
    }

    // 累计签到的次数
    public int GetSignedInTimes()
    {
        return PlayerPrefs.GetInt("SignedInTimes",0);
    }
    public void AddSignedInTimes()
    {
        // Read-increment-write: stored 4 becomes 5. SetSignedInTimes overwrites the count
        // directly.
        int times = GetSignedInTimes() + 1;
        PlayerPrefs.SetInt("SignedInTimes",times);
        PlayerPrefs.Save();
    }

    public void SetSignedInTimes(int times)
    {
        PlayerPrefs.SetInt("SignedInTimes", times);
        PlayerPrefs.Save();
    }

    // 气泡框图标——图层记忆的核心部分!!
    public string GetBubbleCurrentIcon()
    {
        // Empty string when no icon key has been saved.
        return PlayerPrefs.GetString("BubbleCurrentIcon", string.Empty);
    }

    public void SetBubbleCurrentIcon(string dressKey)
    {
        PlayerPrefs.SetString("BubbleCurrentIcon", dressKey);
        PlayerPrefs.Save();
    }

    //===========================成就=======================

    public int GetAchievementItemCount(string achievementName)
    {
        // Keys are the achievement name followed by a fixed suffix: "Star" gives
        // "StarAchievementCount". The per-achievement flags below use the same pattern, each with
        // its own suffix, and read false until their setter stores 1.
        return PlayerPrefs.GetInt(achievementName + "AchievementCount", 0);
    }

    public void SetAchievementItemCount(string achievementName, int count)
    {
        PlayerPrefs.SetInt(achievementName + "AchievementCount", count);
        PlayerPrefs.Save();
    }

    public void AddAchievementItemCount(string achievementName)
    {
        // Read-increment-write through SetAchievementItemCount, so a stored 2 becomes 3 and is
        // saved.
        int count = GetAchievementItemCount(achievementName) + 1;
        SetAchievementItemCount(achievementName,count);
    }

    public bool IsPoppedAchievementDialog(string achievementName)
    {
        return PlayerPrefs.GetInt(achievementName + "IsPoppedAchievementDialog", 0) == 1;
    }

    public void PoppedAchievementDialog(string achievementName)
    {
        PlayerPrefs.SetInt(achievementName + "IsPoppedAchievementDialog", 1);
        PlayerPrefs.Save();
    }

    public bool IsAchievementObtained(string achievementName)
    {
        return PlayerPrefs.GetInt(achievementName + "IsAchievementObtained", 0) == 1;
    }

    public void SetAchievementObtained(string achievementName)
    {
        PlayerPrefs.SetInt(achievementName + "IsAchievementObtained", 1);
        PlayerPrefs.Save();
    }

    public bool IsAchievementCanGet(string achievementName)
    {
        return PlayerPrefs.GetInt(achievementName + "IsAchievementCanGet", 0) == 1;
    }

    public void AchievementCanGet(string achievementName)
    {
        PlayerPrefs.SetInt(achievementName + "IsAchievementCanGet", 1);
        PlayerPrefs.Save();
    }

    public int GetAchievementObtainedCount()
    {
        return PlayerPrefs.GetInt("AchievementObtainedCount", 0);
    }

    public void AddAchievementObtainedCount()
    {
        // One counter for all achievements together, separate from the per-name counts above.
        int count = GetAchievementObtainedCount() + 1;
        SetAchievementObtainedCount(count);
    }

    public void SetAchievementObtainedCount(int count)
    {
        PlayerPrefs.SetInt("AchievementObtainedCount", count);
        PlayerPrefs.Save();
    }

    public bool IsPoppedAchievementInMainScene(string achievementName)
    {
        return PlayerPrefs.GetInt(achievementName + "PoppedAchievementInMainScene", 0) == 1;
    }

    public void PoppedAchievementInMainScene(string achievementName)
    {
        PlayerPrefs.SetInt(achievementName + "PoppedAchievementInMainScene", 1);
        PlayerPrefs.Save();
    }
    public bool IsPoppedAchievementInP005Scene(string achievementName)
    {
        return PlayerPrefs.GetInt(achievementName + "PoppedAchievementInP005Scene", 0) == 1;
    }

    public void SetIsPoppedAchievementInP005Scene(string achievementName)
    {
        PlayerPrefs.SetInt(achievementName + "PoppedAchievementInP005Scene", 1);
        PlayerPrefs.Save();
    }

    #region 空服
    public static int GetAllIndex()
    {
        // Returns 4 when no value has been saved; SaveAllIndex does not call PlayerPrefs.Save.
        return PlayerPrefs.GetInt("AllIndex",4);
    }
    public static void SaveAllIndex(int key)
    {
        PlayerPrefs.SetInt("AllIndex", key);
    }

    public static void CleanAwaitState()
    {
        // Assigning false to HaveAwaitDog already nulls AwaitDogKey, so the next line leaves the
        // same result.
        HaveAwaitDog = false;
        AwaitDogKey = null;
    }

    /// <summary>
    /// haveAwaitDog is a separate static field that the HaveAwaitDog property neither reads nor
    /// writes.
    /// </summary>
    public static bool haveAwaitDog = false;
    public static string AwaitDogKey;
    /// <summary>
    /// Derived flag: true exactly when AwaitDogKey is non-null. Assigning true has no effect; code
    /// makes it true by setting AwaitDogKey.
    /// </summary>
    public static bool HaveAwaitDog
    {
        set
        {
            if (value == false)
            {
                AwaitDogKey = null;
            }
        }
        get
        {
            if(AwaitDogKey != null)
            {
                return true;
            }
            return false;
        }
    }

    public static void CleanWaitChooseState()
    {
        HaveWaitChooseDog = false;
        WaitChooseDogKey = null;
    }

    /// <summary>
    /// haveWaitChooseDog is only reset to false by the HaveWaitChooseDog setter; its getter does
    /// not read it.
    /// </summary>
    public static bool haveWaitChooseDog = false;
    public static string WaitChooseDogKey;

    /// <summary>
    /// Changes memory only, creating clothdata on first use; the flag is persisted when
    /// SaveGameData next runs.
    /// </summary>
    public void SetIsNewSign(string key, bool isNew)
    {
        if (clothdata == null)
        {
            clothdata = new Game_ClothData_List();           
        }
        clothdata.SetNewClothState(key, isNew);
    }
    
    public bool IsNewSign(string key)
    {
        if(clothdata == null)
        {
            // With no data loaded or created, every item reads as not new.
            return false;
        }
        return clothdata.GetNewClothState(key);
    }

    /// <summary>
    /// True while WaitChooseDogKey is non-null. Assigning false clears both the key and
    /// haveWaitChooseDog; assigning true does nothing.
    /// </summary>
    public static bool HaveWaitChooseDog
    {
        set
        {
            if (value == false)
            {
                WaitChooseDogKey = null;
                GameProgressData.haveWaitChooseDog = false;
            }
        }
        get
        {
            if (WaitChooseDogKey != null)
            {
                return true;
            }
            return false;
        }
    }
    #endregion

    #region 美容
    public static void CleanSpaState()
    {
        // Resets all four spa statics; these live in memory only and are not written to
        // PlayerPrefs.
        HaveSpaDog = false;
        SpaDogKey = null;
        SpaFinish = false;
        spaHaveCoin = false;
    }

    public static bool haveSpaDog = false;
    public static string SpaDogKey;
    public static bool SpaFinish = false;
    public static bool spaHaveCoin = false;

    /// <summary>
    /// Same pattern as HaveAwaitDog: true while SpaDogKey is set, and only a false assignment has
    /// an effect.
    /// </summary>
    public static bool HaveSpaDog
    {
        set
        {
            if (value == false)
            {
                SpaDogKey = null;
            }
        }
        get
        {
            if (SpaDogKey != null)
            {
                return true;
            }
            return false;
        }
    }
    #endregion
    #region 穿衣
    public static void CleanDressState()
    {
        // Clears the dress-flow statics; HaveDressDog = false and DressDogKey = null both leave
        // the key null.
        dressHaveCoin = false;
        HaveDressDog = false;
        DressDogKey = null;
        DressFinish = false;
    }

    public static bool haveDressDog = false;
    public static string DressDogKey;
    public static bool DressFinish = false;
    public static bool dressHaveCoin = false;
    /// <summary>
    /// True while DressDogKey is non-null; assigning false nulls the key, assigning true does
    /// nothing.
    /// </summary>
    public static bool HaveDressDog
    {
        set
        {
            if (value == false)
            {
                DressDogKey = null;
            }
        }
        get
        {
            if (DressDogKey != null)
            {
                return true;
            }
            return false;
        }
    }
    #endregion

    #region 化妆
    public static void CleanMakeUpState()
    {
        // Clears the make-up statics in memory, same as the other Clean...State methods.
        HaveMakeUpDog = false;
        MakeUpDogKey = null;
        MakeUpFinish = false;
        makeupHaveCoin = false;
    }

    public static bool haveMakeUpDog = false;
    public static string MakeUpDogKey;
    public static bool MakeUpFinish = false;
    public static bool makeupHaveCoin = false;
    /// <summary>
    /// True while MakeUpDogKey is non-null; assigning false nulls the key.
    /// </summary>
    public static bool HaveMakeUpDog
    {
        set
        {
            if (value == false)
            {
                MakeUpDogKey = null;
            }
        }
        get
        {
            if (MakeUpDogKey != null)
            {
                return true;
            }
            return false;
        }
    }
    #endregion

    #region 美甲
    public static void CleanNailState()
    {
        // Clears the nail statics in memory, same as the other Clean...State methods.
        HaveNailDog = false;
        NailDogKey = null;
        NailFinish = false;
        nailHaveCoin = false;
    }

    public static bool haveNailDog = false;
    public static string NailDogKey;
    public static bool NailFinish = false;
    public static bool nailHaveCoin = false;

    /// <summary>
    /// True while NailDogKey is non-null; assigning false nulls the key.
    /// </summary>
    public static bool HaveNailDog
    {
        set
        {
            if (value == false)
            {
                NailDogKey = null;
            }
        }
        get
        {
            if (NailDogKey != null)
            {
                return true;
            }
            return false;
        }
    }
    #endregion

    #region 跨场景
    public string GetTakePhotoStateDogKey()
    {
        // An empty string means nothing was saved or CleanTakePhotoStateDogKey has run.
        return PlayerPrefs.GetString("TakePhotoState", string.Empty);
    }
    public void SaveTakePhotoStateDogKey(string key)
    {
        PlayerPrefs.SetString("TakePhotoState", key);
        PlayerPrefs.Save();
    }

    public void CleanTakePhotoStateDogKey()
    {
        // Stores an empty string rather than deleting, which reads the same as the absent default;
        // no Save call follows.
        PlayerPrefs.SetString("TakePhotoState", string.Empty);
    }

    public string GetEnterPhotoSceneLastStete()
    {
        // Empty string when no state name was saved or after CleanEnterPhotoSceneLastStete.
        return PlayerPrefs.GetString("EnterPhotoSceneLastStete", string.Empty);
    }
    public void SaveEnterPhotoSceneLastStete(string stateName)
    {
        PlayerPrefs.SetString("EnterPhotoSceneLastStete", stateName);
        PlayerPrefs.Save();
    }

    public void CleanEnterPhotoSceneLastStete()
    {
        PlayerPrefs.SetString("EnterPhotoSceneLastStete",string.Empty);
    }
    #endregion
    //往Game Center报告进度
    public void GameCenterReportProgress()
    {
    }

    //每个换装游戏第一次玩的时候加提示
    public bool FirstPlaySpa()
    {
        // Returns true only after DisFirstPlaySpa has stored 1; a fresh install reads false. The
        // Dress, MakeUp and Nail pairs follow the same rule, and none of their setters call Save.
        return PlayerPrefs.GetInt("FirstPlaySpa", 0) == 1;
    }
    public void DisFirstPlaySpa()
    {
        PlayerPrefs.SetInt("FirstPlaySpa", 1);
    }

    public bool FirstPlayDress()
    {
        return PlayerPrefs.GetInt("FirstPlayDress", 0) == 1;
    }
    public void DisFirstPlayDress()
    {
        PlayerPrefs.SetInt("FirstPlayDress", 1);
    }

    public bool FirstPlayMakeUp()
    {
        return PlayerPrefs.GetInt("FirstPlayMakeUp", 0) == 1;
    }
    public void DisFirstPlayMakeUp()
    {
        PlayerPrefs.SetInt("FirstPlayMakeUp", 1);
    }

    public bool FirstPlayNail()
    {
        return PlayerPrefs.GetInt("FirstPlayNail", 0) == 1;
    }
    public void DisFirstPlayNail()
    {
        PlayerPrefs.SetInt("FirstPlayNail", 1);
    }

    #region 成就购买全部衣服奖励
    /// <summary>
    /// In-memory static flag, not stored in PlayerPrefs.
    /// </summary>
    public static bool mPurchasedAllInP006Scene;

    public bool IsGet10000CoinsPurchasedAll()
    {
        return PlayerPrefs.GetInt("Get10000CoinsPurchasedAll", 0) == 1;
    }
    public void SaveGet10000CoinsPurchasedAll(bool isGet10000Coins)
    {
        // Stores 1 or 0 from the bool, so a later false call clears the flag.
        if (isGet10000Coins)
        {
            PlayerPrefs.SetInt("Get10000CoinsPurchasedAll", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Get10000CoinsPurchasedAll", 0);
        }
        PlayerPrefs.Save();
    }
    #endregion


    // 当前选择的女孩
    public string SelectRoleKey
    {
        // Property form of the protected pair below; assigning it saves at once.
        get { return GetSelectRoleKey(); }
        set { SaveSelectRoleKey(value); }
    }
    

    protected string GetSelectRoleKey()
    {
        // Falls back to a fixed role key when none has been selected.
        return PlayerPrefs.GetString(s_datakey_select_role_key, "1002");
    }
    protected void SaveSelectRoleKey(string selectRoleKey)
    {
        PlayerPrefs.SetString(s_datakey_select_role_key, selectRoleKey);
        PlayerPrefs.Save();
    }

    // RoleXXX_DressTop
    // RoleXXX_DressBottom
    // RoleXXX_DressShoes
    protected string ConnectDressKey(string roleKey,string dressType)
    {
        // Example: roleKey "7" and dressType "Top" give "[Role7_DressTop]".
        return "[Role" + roleKey + "_Dress"+ dressType + "]";
    }

    // 穿衣
    public string QueryDress(string roleKey, int indexKey, string dressType)
    {
        // Appends "_" and the slot index, e.g. "[Role7_DressTop]_2"; an empty string means nothing
        // is stored for that slot.
        return PlayerPrefs.GetString(ConnectDressKey(roleKey,dressType) + "_" + indexKey, string.Empty);
    }
    public void SetDress(string roleKey, int indexKey, string dressType, string dressKey)
    {
        PlayerPrefs.SetString(ConnectDressKey(roleKey, dressType) + "_" + indexKey, dressKey);
        PlayerPrefs.Save();
    }

    public void ClearDress(string roleKey, int indexKey, string dressType)
    {
        // Deletes the key, so QueryDress then returns its empty default.
        PlayerPrefs.DeleteKey(ConnectDressKey(roleKey, dressType) + "_" + indexKey);
    }

    //==============================
    public string QueryEyeColor(string roleKey,int indexKey,string dressType, string eyeName)
    {
        // Eye colour keys do not use ConnectDressKey: roleKey "7", indexKey 2, dressType "Eye",
        // eyeName "Left" give "[7_2_Eye_LeftEyeColor]".
        return PlayerPrefs.GetString("[" + roleKey + "_" + indexKey + "_"+ dressType + "_" + eyeName + "EyeColor]", string.Empty);
    }

    public void SetEyeColor(string roleKey, int indexKey, string dressType, string eyeName, string dressKey)
    {
        PlayerPrefs.SetString("[" + roleKey + "_" + indexKey + "_" + dressType + "_" + eyeName + "EyeColor]", dressKey);
        PlayerPrefs.Save();
    }

    public void ClearEyeColor(string roleKey,int indexKey,string dressType,string eyeName)
    {
        // Stores an empty string, which QueryEyeColor reads the same as an absent key.
        PlayerPrefs.SetString("[" + roleKey + "_" + indexKey + "_" + dressType + "_" + eyeName + "EyeColor]", string.Empty);
    }

    public string QueryDressBeforeDresses(string roleKey, int indexKey, string dressType)
    {
        // The index is appended with no separator, e.g. "[Role7_DressTop]2DressBeforeDresses", so
        // this key is distinct from QueryDress's "[Role7_DressTop]_2".
        return PlayerPrefs.GetString(ConnectDressKey(roleKey, dressType) + indexKey + "DressBeforeDresses", string.Empty);
    }

    public void SetDressBeforeDresses(string roleKey, int indexKey, string dressType,string dressKey)
    {
        PlayerPrefs.SetString(ConnectDressKey(roleKey, dressType) + indexKey + "DressBeforeDresses", dressKey);
        PlayerPrefs.Save();
    }

    public void ClearDressByDresses(string roleKey, int indexKey, string dressType)
    {
        PlayerPrefs.SetString(ConnectDressKey(roleKey, dressType) + indexKey + "DressBeforeDresses", string.Empty);
    }

    public int QueryDressBeforeDressesColorItemIndex(string roleKey, int indexKey, string dressType,string dressKey)
    {
        // Adds the dress key after the index, e.g.
        // "[Role7_DressTop]2SkirtDressBeforeDressesColorItemIndex"; returns 0 when unset.
        return PlayerPrefs.GetInt(ConnectDressKey(roleKey, dressType) + indexKey + dressKey + "DressBeforeDressesColorItemIndex", 0);
    }

    public void SetDressBeforeDressesColorItemIndex(string roleKey, int indexKey, string dressType, string dressKey, int colorIndex)
    {
        PlayerPrefs.SetInt(ConnectDressKey(roleKey, dressType) + indexKey + dressKey + "DressBeforeDressesColorItemIndex", colorIndex);
        PlayerPrefs.Save();
    }

    public void ClearDressByDressesColorItemIndex(string roleKey, int indexKey, string dressType, string dressKey)
    {
        // Resets to 0, the same value the query returns for a missing key.
        PlayerPrefs.SetInt(ConnectDressKey(roleKey, dressType) + indexKey + dressKey + "DressBeforeDressesColorItemIndex", 0);
    }

    //------------黑袜选妆前保存其他化妆
    public string QueryEyeColorBeforeMakeSuit(string roleKey, int indexKey, string dressType, string eyeName)
    {
        // Same key layout as QueryEyeColor with a different suffix, so this saved copy never
        // overwrites the current eye colour.
        return PlayerPrefs.GetString("[" + roleKey + "_" + indexKey + "_" + dressType + "_" + eyeName + "EyeColorBeforeMakeSuit]", string.Empty);
    }

    public void SetEyeColorBeforeMakeSuit(string roleKey, int indexKey, string dressType, string eyeName, string dressKey)
    {
        PlayerPrefs.SetString("[" + roleKey + "_" + indexKey + "_" + dressType + "_" + eyeName + "EyeColorBeforeMakeSuit]", dressKey);
        PlayerPrefs.Save();
    }

    public void ClearEyeColorBeforeMakeSuit(string roleKey, int indexKey, string dressType, string eyeName)
    {
        PlayerPrefs.SetString("[" + roleKey + "_" + indexKey + "_" + dressType + "_" + eyeName + "EyeColorBeforeMakeSuit]", string.Empty);
    }
    //----------
    public int QueryDressHue(string dressHueKey)
    {
        // The caller supplies the full key; -1 means no hue has been saved.
        return PlayerPrefs.GetInt(dressHueKey, -1);
    }

    public void SetDressHue(string dressHueKey,int hue)
    {
        PlayerPrefs.SetInt(dressHueKey ,hue);
        PlayerPrefs.Save();
    }

    protected string ConnnectDressColorKey(string roleKey, string dressType, string dressKey)
    {
        // Example: roleKey "7", dressType "Top", dressKey "Skirt" give
        // "[Role7_DressTop_DressKeySkirt_Color]".
        return "[Role" + roleKey + "_Dress" + dressType + "_DressKey"+ dressKey +"_Color]";
    }

    public int QueryColorItemIndex(string roleKey, int indexKey, string dressType,string dressKey)
    {
        // Appends "_", the index and "_ColorItemIndex", so each slot keeps its own colour choice
        // per dress; returns 0 when unset.
        return PlayerPrefs.GetInt(ConnnectDressColorKey(roleKey, dressType,dressKey) + "_" + indexKey + "_ColorItemIndex", 0);
    }

    public void SetColorItemIndex(string roleKey, int indexKey, string dressType, string dressKey,int colorItemIndex)
    {
        PlayerPrefs.SetInt(ConnnectDressColorKey(roleKey, dressType,dressKey) + "_" + indexKey + "_ColorItemIndex", colorItemIndex);
        PlayerPrefs.Save();
    }

    // Roles_Hands

    // 持物
    protected string ConnectHandsKey(string roleKey, string dressType)
    {
        // One held item per role and type with no slot index, e.g. "[Role7_HandsRight]".
        return "[Role" + roleKey + "_Hands"+ dressType + "]";
    }

    public string QueryHands(string roleKey, string dressType)
    {
        // No default is given, so a missing or deleted key reads as an empty string.
        return PlayerPrefs.GetString(ConnectHandsKey(roleKey, dressType));
    }

    public void SetHands(string roleKey, string dressType,string dressKey)
    {
        PlayerPrefs.SetString(ConnectHandsKey(roleKey, dressType), dressKey);
        PlayerPrefs.Save();
    }

    public void ClearHands(string roleKey, string dressType)
    {
        PlayerPrefs.DeleteKey(ConnectHandsKey(roleKey, dressType));
    }
}

/// <summary>
/// 保存所有衣服锁状态的大类
/// </summary>
[System.Serializable]
public class Game_ClothData_List
{
	/// <summary>
	/// 金币锁的数组
	/// </summary>
    public List<Game_ClothData> allClothData = new List<Game_ClothData>();
	/// <summary>
	/// 新状态的数组
	/// </summary>
    public List<Game_NewClothData> allNewClothData = new List<Game_NewClothData>();

    /// <summary>
	/// 成就解锁标志的数组
	/// </summary>
    public List<Game_RewardByAchievement> allRewardAchData = new List<Game_RewardByAchievement>();

    //Game_ClothData_List用于存储金币锁的已购买状态
    /// <summary>
    /// 获得金币锁状态
    /// </summary>
    /// <returns><c>true</c>, if cloth lock state was gotten, <c>false</c> otherwise.</returns>
    /// <param name="key">Key.</param>
	public bool GetClothLockState(string key)
    {
        // An empty list returns the same false the loop would; a missing key also gives false, so
        // absent and stored-false look alike.
        if(allClothData.Count <= 0)
        {
            return false;
        }
        else
        {
            for (int i = 0; i < allClothData.Count; i++)
            {
                // Linear search by string equality; the first entry with the key decides the
                // result.
                if (allClothData[i].clothKey == key)
                {
                    return allClothData[i].isLocked;
                }
            }

            return false;
        }

    }

	/// <summary>
	/// 设置金币锁状态
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="state">If set to <c>true</c> state.</param>
    public void SetClothLockState(string key, bool state)
    {
        bool isElementExist = false;
        // Updates the first matching entry in place, otherwise appends a new one, so repeated
        // calls with one key never grow the list.
        for (int i = 0; i < allClothData.Count; i++)
        {
            if (allClothData[i].clothKey == key)
            {
                allClothData[i].isLocked = state;
                isElementExist = true;
                break;
            }
        }

        if (!isElementExist)
        {
            Game_ClothData tp = new Game_ClothData();
            tp.clothKey = key;
            tp.isLocked = state;
            allClothData.Add(tp);
        }
    }

	//Game_NewClothData用于用于判断是否是新衣服
	/// <summary>
	/// 获得新状态
	/// </summary>
	/// <returns><c>true</c>, if new cloth state was gotten, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public bool GetNewClothState(string key)
    {
        // Same lookup as GetClothLockState, over allNewClothData.
        if (allNewClothData.Count <= 0)
        {
            return false;
        }
        else
        {
            for (int i = 0; i < allNewClothData.Count; i++)
            {
                if (allNewClothData[i].clothKey == key)
                {
                    return allNewClothData[i].isNew;
                }
            }

            return false;
        }

    }
    
	/// <summary>
	/// 设置新状态
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="state">If set to <c>true</c> state.</param>
    public void SetNewClothState(string key, bool state)
    {
        //  先查询是否已经存在
        bool isElementExist = false;
        // Same update-or-append as SetClothLockState, so each key has at most one entry added by
        // this method.
        for (int i = 0; i < allNewClothData.Count; i++)
        {
            if (allNewClothData[i].clothKey == key)
            {
                allNewClothData[i].isNew = state;
                isElementExist = true;
                break;
            }
        }
        //  如果存在就改状态，否则新建数据
        if (!isElementExist)
        {
            Game_NewClothData tp = new Game_NewClothData();
            tp.clothKey = key;
            tp.isNew = state;
            allNewClothData.Add(tp);
        }
    }

	// 成就解锁标志
	/// <summary>
	/// 判断成就解锁标志
	/// </summary>
	/// <returns><c>true</c> , if reward ach state was gotten, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public bool GetRewardAchState(string key)
    {
        // Same lookup, matching on dressKey in allRewardAchData.
        if (allRewardAchData.Count <= 0)
        {
            return false;
        }
        else
        {
            for (int i = 0; i < allRewardAchData.Count; i++)
            {
                if (allRewardAchData[i].dressKey == key)
                {
                    return allRewardAchData[i].state;
                }
            }

            return false;
        }

    }

	/// <summary>
	/// 设置成就解锁标志
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="state">If set to <c>true</c> state.</param>
    public void SetRewardAchState(string key, bool state)
    {
        //  先查询是否已经存在
        bool isElementExist = false;
        // Same update-or-append rule for the achievement reward list.
        for (int i = 0; i < allRewardAchData.Count; i++)
        {
            if (allRewardAchData[i].dressKey == key)
            {
                allRewardAchData[i].state = state;
                isElementExist = true;
                break;
            }
        }
        //  如果存在就改状态，否则新建数据
        if (!isElementExist)
        {
            Game_RewardByAchievement tp = new Game_RewardByAchievement();
            tp.dressKey = key;
            tp.state = state;
            allRewardAchData.Add(tp);
        }
    }
}

/// <summary>
/// 金币锁数据结构
/// </summary>
[System.Serializable]
public class Game_ClothData
{
	/// <summary>
	/// The cloth key.
	/// </summary>
    public string clothKey = string.Empty;
	/// <summary>
	/// The is locked.
	/// </summary>
    public bool isLocked = false;
}

/// <summary>
/// 新衣标志数据结构
/// </summary>
[System.Serializable]
public class Game_NewClothData
{
	/// <summary>
	/// The cloth key.
	/// </summary>
    public string clothKey = string.Empty;
	/// <summary>
	/// The is new.
	/// </summary>
    public bool isNew = false;
}
