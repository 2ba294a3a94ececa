/*
 * Sets a sorting order at start. If the object has a Canvas, the order goes on that Canvas with
 * override sorting; otherwise it goes on every Renderer in the object and its children.
 */
using UnityEngine;

public class UIDepth : MonoBehaviour {

	public bool autoAddRectTransform;

	public int order = 100;

	private Renderer[] renders;

	void Start () {

		if(autoAddRectTransform && !GetComponent<RectTransform>()){
			gameObject.AddComponent<RectTransform>();
		}

		Canvas cv = GetComponent<Canvas>();
		if(cv!=null){
			cv.overrideSorting = true;
			cv.sortingOrder = order;
		}else{
			renders = GetComponentsInChildren<Renderer>();
			foreach(Renderer r in renders){
				r.sortingOrder = order;
			}
		}
	}
}
