/*
 * Writes one render-queue value onto the shared materials of its object and every descendant, and
 * repeats the write each frame, in edit mode as well. A value passed to ResetRenderQueue therefore
 * takes effect on the next Update. With IsMultiMat set, every non-null shared material is written;
 * otherwise only the first one is. Because shared materials are changed, other renderers using the
 * same materials get the value too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AchieveRenderAdjust : MonoBehaviour 
{

	public bool IsMultiMat = false;
	public int RenderQueue = 3000;

	void Start()
	{
		SetRenderQueue (this.gameObject);
		Invoke ("Update", 0);
	}

	void Destroy()
	{
		ResetRenderQueue (3000);
	}

	public void ResetRenderQueue(int renderQueue)
	{
		// Only stores the value; the materials pick it up on the next Update.
		RenderQueue = renderQueue;

	}

	private void Update()
	{
		SetRenderQueue (this.gameObject);
	}

	protected void SetRenderQueue(GameObject go)
	{
		if (IsMultiMat) {
			if (go.GetComponent<Renderer> () != null && go.GetComponent<Renderer> ().sharedMaterials != null) {
				for (int i = 0; i < go.GetComponent<Renderer> ().sharedMaterials.Length; i++) {
					if (go.GetComponent<Renderer> ().sharedMaterials [i] != null) {
						go.GetComponent<Renderer> ().sharedMaterials [i].renderQueue = RenderQueue;
					}
				}
			}
		} else if (go.GetComponent<Renderer> () != null && go.GetComponent<Renderer> ().sharedMaterial != null) {
			go.GetComponent<Renderer> ().sharedMaterial.renderQueue = RenderQueue;
		}

		for (int i=0;i<go.transform.childCount;i++)
		{
			SetRenderQueue (go.transform.GetChild (i).gameObject);
		}
	}
}
