/*
 * Plain data record for one sign-in day, filled by SignInManager from the reward template.
 */
using UnityEngine;

public class SignInItem{
    public string key;
    public int signDay;
    public string reward;
    public string rewardIcon;
    public string rewardDescription;
    public string rewardGotIcon;
    public int rewardCount;
    public bool isLock;
    public SignInItem(string _key, string _reward,string _rewardIcon ,string _rewardgotIcon,string _rewardDescription ,int _rewardCount, bool _islock){
        this.key = _key;
        this.reward = _reward;
        this.rewardIcon = _rewardIcon;
        // The day number comes from the key, so the key must be integer text or int.Parse throws
        // FormatException.
        this.signDay = int.Parse(_key);
        this.rewardDescription = _rewardDescription;
        this.rewardGotIcon = _rewardgotIcon;
        this.rewardCount = _rewardCount;
        this.isLock = _islock;
    }

    
}
