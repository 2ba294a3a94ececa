/*
 * Shows a live device camera feed as the main texture of this object's renderer, choosing a rear
 * or front-facing camera. ShowWebCamera stores the wanted type and starts the CallWebCamera
 * coroutine, which asks for camera permission and then replaces any previous WebCamTexture.
 * SwitchWebCamera cycles the type, and Update flips the object vertically while the feed reports a
 * 180-degree rotation.
 */
using UnityEngine;
using System.Collections;

public class CamDeviceController : MonoBehaviour 
{
	[HideInInspector]
	public WebCamTexture webcamTexture;
   
   public enum E_CamDeviceType
   {
		eRear = 0,
		eFrontFacing,
		eTypeCount
   }   
   protected E_CamDeviceType mCamDeviceType ;
   protected Vector3 mOriginalScale = Vector3.zero ;
   
    void Awake()
	{

	}
	 
	void Start()
	{
		// The scale from the scene is kept so that Update can negate its Y and restore it each
		// frame.
		mOriginalScale = this.transform.localScale ;
	}	   
   
     void Update()
   {
		if (webcamTexture != null)
		{
				Debug.Log("<color=yellow>   webcamTexture.videoRotationAngle  </color>" +webcamTexture.videoRotationAngle);

				if (webcamTexture.videoRotationAngle == 180)
				{
					this.transform.localScale = new Vector3(mOriginalScale.x, -mOriginalScale.y, mOriginalScale.z);
				}
				else
				{
					this.transform.localScale = mOriginalScale;
				}

		}

   }  
   
	protected IEnumerator CallWebCamera()
	{     
		yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
		if (Application.HasUserAuthorization(UserAuthorization.WebCam))
		{
	        if (webcamTexture != null)
			{
				webcamTexture.Stop();
			}
			// Takes the first device whose facing matches the wanted type, and falls back to
			// device 0 otherwise. With no devices at all, the coroutine starts a fresh attempt.
			WebCamDevice[] webcamDevices = WebCamTexture.devices;
			string webcamFindDevice = string.Empty;

			if (webcamDevices.Length > 0)
			{
				for(int i=0; i<webcamDevices.Length; ++i)
				{
					if(mCamDeviceType == E_CamDeviceType.eRear 
                        && !webcamDevices[i].isFrontFacing)
					{
						webcamFindDevice = webcamDevices[i].name;
						break;
					}
					else if (mCamDeviceType == E_CamDeviceType.eFrontFacing 
                        && webcamDevices[i].isFrontFacing)
					{
						webcamFindDevice = webcamDevices[i].name;
						break;
					}
				}
				if (webcamFindDevice == string.Empty)
				{
					webcamFindDevice = webcamDevices[0].name;
				}

                if (webcamTexture != null)
                {
                    Destroy(webcamTexture);
                }
                // Requests screen-sized frames at 40 fps and needs a Renderer on this GameObject
                // to display them.
                webcamTexture = new WebCamTexture(webcamFindDevice, Screen.width, Screen.height, 40);

                GetComponent<Renderer>().material.mainTexture = webcamTexture;
				webcamTexture.Play();
			}
			else
			{
				StartCoroutine(CallWebCamera());
			}
		}
    }
	public void ShowWebCamera(E_CamDeviceType camType)
	{
		mCamDeviceType = camType ;
		StartCoroutine(CallWebCamera()); 
	}
	public void HideWebCamera()
	{
		if (webcamTexture != null)
		{
			webcamTexture.Stop();
		}
	}
	void OnDestroy()
	{
		if (webcamTexture != null)
		{
			webcamTexture.Stop();
			Destroy(webcamTexture);
			webcamTexture = null;
		}
	}
	public void SwitchWebCamera()
	{
		int nCamType = (int)mCamDeviceType;
		nCamType += 1;
		// Cycles through the types below eTypeCount: rear (0) becomes 1, and front-facing (1)
		// becomes (1 + 1) % 2 = 0.
		nCamType %= (int)E_CamDeviceType.eTypeCount;
		ShowWebCamera((E_CamDeviceType)nCamType);
	}
}
