/*
 * Writes RenderQueue into the shared materials of this object and every descendant. It runs on
 * each editor Update, and in play mode it applies once and then disables itself.
 */
using UnityEngine;

[ExecuteInEditMode] // Comment this to disable editor code execution
public class RenderQueueAdjust : MonoBehaviour {



    public int RenderQueue = 3000;
    public bool IsMultiMat = false;
    void Start()
    {
        // Invoke schedules an extra Update call.
        Invoke("Update", 0.0f);
    }


	void Update () 
    {
        SetRenderQueue(this.gameObject);
        if (Application.isPlaying)
        {
            this.enabled = false;
        }
	}

    protected void SetRenderQueue(GameObject go)
    {
        // With IsMultiMat set, every material slot is changed; otherwise only the renderer's first
        // material is.
        if (IsMultiMat)
        {
            if (go.GetComponent<Renderer>() != null && go.GetComponent<Renderer>().sharedMaterials != null)
            {
                for (int i = 0; i < go.GetComponent<Renderer>().sharedMaterials.Length; ++i)
                {
                    if (go.GetComponent<Renderer>().sharedMaterials[i] != null)
                    {
                        // Shared materials are assets, so every renderer that uses the same
                        // material gets this queue too.
                        go.GetComponent<Renderer>().sharedMaterials[i].renderQueue = RenderQueue;
                    }
                }
            }
        }
        else
        {
            if (go.GetComponent<Renderer>() != null && go.GetComponent<Renderer>().sharedMaterial != null)
            {
                go.GetComponent<Renderer>().sharedMaterial.renderQueue = RenderQueue;
            }
        }

        for (int i = 0; i < go.transform.childCount; ++i)
        {
            SetRenderQueue(go.transform.GetChild(i).gameObject);
        }
    }
}
