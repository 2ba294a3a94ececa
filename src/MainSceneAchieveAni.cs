/*
 * Cycles Spine animations over the children of a board. Start sets every child idle and plays one
 * child's action animation every ten seconds through PlayRepeatAni. PlayAcitonAni stops that cycle
 * and switches every child to the action animation, and allInAction keeps them from going back to
 * idle.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;
using Spine.Unity;

public class MainSceneAchieveAni : MonoBehaviour {
	public GameObject achievenmentBoard;
	public List<GameObject> achievementList;
	protected int index;
	protected bool allInAction;
	// Use this for initialization
	void Start () {
		achievementList = new List<GameObject > ();
		for (int i = 0; i < achievenmentBoard.transform.childCount; i++) {
			achievementList.Add (achievenmentBoard.transform.GetChild (i).gameObject);
			achievementList [i].GetComponent<SkeletonAnimation> ().AnimationName = "aniIdle";
		}
		InvokeRepeating ("PlayRepeatAni", 10.0f, 10.0f);
	}
	protected void PlayRepeatAni(){
		// The completion handler captures this child rather than index, because index has already
		// moved on by the time the animation completes.
		GameObject current = achievementList [index];
		achievementList [index].GetComponent<SkeletonAnimation> ().AnimationName = "aniAction";
		achievementList [index].GetComponent<SkeletonAnimation> ().AnimationState.Complete += delegate(TrackEntry track) {
			if (!allInAction) {
				current.GetComponent<SkeletonAnimation> ().AnimationName = "aniIdle";
			}
		};
		++index;
		// Only the first three list entries take part in the cycle: index runs 0, 1, 2, then back
		// to 0.
		if (index >= 3) {
			index = 0;
		}
	}
	public void PlayAcitonAni(){
		allInAction = true;
		CancelInvoke ("PlayRepeatAni");
		for (int i = 0; i < achievenmentBoard.transform.childCount; i++) {
			achievementList.Add (achievenmentBoard.transform.GetChild (i).gameObject);
			achievementList [i].GetComponent<SkeletonAnimation> ().AnimationName = "aniAction";
		}
	}
}
