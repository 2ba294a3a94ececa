/*
 * Adds click feedback to a UIButton on the same object: each click can play a button animation
 * clip loaded from resources and a sound effect, as chosen by the two public flags.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour
{
	public bool			NeedSoundEffect = true;
	public bool			NeedAnimation = true;
	
	void Start()
	{
		UIButton	btn = gameObject.GetComponent<UIButton>();
		if(btn != null)
		{
			// Registered by method name, so renaming OnButtonEffect silently breaks the click
			// response.
			btn.onClick.Add(new EventDelegate(this, "OnButtonEffect"));
			btn.hover = Color.white;
			btn.pressed = Color.white;
		}
	}
	
	void OnButtonEffect()
	{
		if(NeedAnimation)
		{
			if(gameObject.GetComponent<Animation>() == null)
			{
				gameObject.AddComponent<Animation>();
				gameObject.GetComponent<Animation>().clip = Object.Instantiate(Resources.Load("Animation/Button")) as AnimationClip;
				gameObject.GetComponent<Animation>().AddClip(gameObject.GetComponent<Animation>().clip, "Button(Clone)");
			}
			gameObject.GetComponent<Animation>().Play();
		}
		
		if (NeedSoundEffect)
		{
			Common.PlaySoundEffect(string.Empty);
		}
	}
}
