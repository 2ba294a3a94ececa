using UnityEngine;

public class Flow_FX : MonoBehaviour {

	public Camera c;

	Material m;
	Shader  sd;

	public RenderTexture t;

	// Use this for initialization
	void Start () {
		m = GetComponent<MeshRenderer>().material;
		sd = m.shader;
	}
	
	// Update is called once per frame
	void Update () {
		// Renders the camera every frame using this object's own material shader as a replacement,
		// only on objects whose shader has a _MainTex tag.
		c.RenderWithShader(sd,"_MainTex");
	}
}
