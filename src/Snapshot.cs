/*
 * Handles the snapshot popup's buttons by name: share the last screenshot, e-mail it, save it to
 * the album, send it to a show address, or close. Every click first plays one shared sound, and
 * closing raises OnClickClose so the owner can hide the popup.
 */
using UnityEngine;
using m.math;
using DG.Tweening;
using WJ.Util;

public class Snapshot : MonoBehaviour
{
	public delegate void EventClose();
	public event EventClose OnClickClose;
    public PMiniGame mCurScene;

    private void OnSnapshotButtonClick()
    {
        string buttonName = UIButton.current.name;
        Common.PlaySoundEffect("general:003");
        if (buttonName == "ButtonShare")
        {
            WJUtils.UmengEvent("sharePhoto", new string[0]);
            WJUtils.SharePhoto(WJUtils.SaveLastScreenshot(false), string.Empty, "YOUR_FACEBOOK_APP_ID");
        }
        else if (buttonName == "ButtonEmail")
        {
            string body = "|PuppySalon!|Look at the best app for you!" + "\n\n" + "It's the funnest Kids game." + "\n\n" + "Here is a link to PuppySalon in the App Store: https://play.google.com/store/apps/details?id=com.gamestudio.puppysalon";
            // SendEMail takes its fields in one string separated by "|", with the saved screenshot
            // path as the last field.
            WJUtils.SendEMail(body + "|" + WJUtils.SaveLastScreenshot(false));
        }
        else if (buttonName == "ButtonPhotos")
        {
            WJUtils.UmengEvent("SaveToPhotos", new string[0]);
            WJUtils.SaveLastScreenshotToSystemAlbum("PuppySalon");
        }
        else if (buttonName == "ButtonShow")
        {
            // The event is logged only once each time this flag is set, because it is cleared
            // here.
            if (PhotoScene.isClickARPhotoBtn)
            {
                WJUtils.UmengEvent("joinashow", new string[1] { "JoinShow_" });
                PhotoScene.isClickARPhotoBtn = false;
            }
            WJUtils.SendEMail("show@gamestudio.example|PuppySalon!|找到一个很好玩的儿童游戏，赶快下载下来玩玩吧!" + "\n\n" + " 这是下载地址: https://play.google.com/store/apps/details?id=com.gamestudio.puppysalon|" + WJUtils.SaveLastScreenshot(false));
            // The scene is looked up again on every click, and the achievement counts only when
            // the current page is "Photo".
            mCurScene = GameObject.Find("PBase").GetComponent<PMiniGame>();
            if (mCurScene.QueryCurrentPage() == "Photo")
            {
                Achievement.AddAchievementItemCount("Achi_03","Achievement_04");
            }
        }
        else if (buttonName == "ButtonClose")
        {
            Common.PlaySoundEffect("general:004");
            if(OnClickClose!=null)
            {
                OnClickClose();
            }
        }
    }
}
