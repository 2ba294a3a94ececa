/*
 * Specialises Dog for the main-scene dog, seeding and restoring its makeup and eye colours through
 * GameProgressData. InitLocationMaterialDic maps the eye slots to the Skin renderer's materials,
 * seeds missing makeup, then either snapshots the makeup for recovery on page P003 or reapplies
 * each saved entry. SuperStart wipes the dog's stored entries once its task is finished.
 * TextureToTexture2D renders a texture through a cleaning shader into a saved makeup texture.
 */
using System.Collections.Generic;
using UnityEngine;

public class P000Dog : Dog
{
	public static P000Dog Generate(string key, int index, GameObject parent){
		return Dog.Generate<P000Dog>( key, index, parent, Vector3.zero);
	}

	#region 父类重写
	protected override void SuperAwake(){
		base.SuperAwake();
	}
	protected override void SuperStart(){
		base.SuperStart ();

        ClearDate();
	}
	protected override void InitLocationMaterialDic(){
		mLocationMaterialMat = new Dictionary<E_DressUpType, Material>();

		//Material Dictionary
		GameObject Skin =gameObject.FindGameObjectByNameInAllChildren ("Skin");
		// Skin renderer material slots 1 and 2 hold the left and right eye colours, so the
		// renderer needs at least three materials.
		mLocationMaterialMat.Add(E_DressUpType.EyeColors_EyeLeft,Skin.GetComponent<Renderer> ().materials[1]);
		mLocationMaterialMat.Add(E_DressUpType.EyeColors_EyeRight ,Skin.GetComponent<Renderer> ().materials[2]);
		SaveDateMakeUp ();

		if (null != mCurScene) {
			if (mCurScene.QueryCurrentPage () == "P003") {
				SaveMakeUpRecoverDic ();
				ResetmakeUp ();
			} else {
				if (null != InitStaticDic.mDMakeUpRecoverDic) {
					ClearMakeUpRecoverDic ();
				}
				for (int i = 7; i < 13; i++) {
					var type = (Dog.E_DressUpType)i;
					var str = Singleton<GameProgressData>.Instance.QueryDress (RoleKey, mDogIndexKey, ConversionDressUpToString (type));

					if(type == E_DressUpType.Eyelash || type == E_DressUpType.EyeShadow || type == E_DressUpType.FacePaint){
						if(type == E_DressUpType.Eyelash ){
							// The number after '_' is compared: Eyelash above 30 (e.g. Eyelash_31)
							// loads by makeup suit, while an empty entry or a lower number goes
							// through PutOnMakeUp.
							if(str != string.Empty && int.Parse(str.Split('_')[1])>30){
								LoadMakeUpByMakeSuit(type,str);
							}else{
								PutOnMakeUp (type, str, false);
							}
						}else if(str != string.Empty && int.Parse(str.Split('_')[1])>31){
							LoadMakeUpByMakeSuit(type,str);
						}else{
							PutOnMakeUp (type, str, false);
						}

					}else{
						PutOnMakeUp (type, str, false);
					}

				}
			}
		}
	}

	/// <summary>
	/// Seeds makeup only for an unfinished dog whose Eyelash and left eye entries are both empty,
	/// so saved choices are never overwritten. During the guide before AR, it stores one fixed
	/// Eyelash entry and stops.
	/// </summary>
	protected void SaveDateMakeUp(){
		if (GetDogIsFinishGame ())
			return;
		if (GameProgressData.IsGuide () && !MainScene.havePlayAR) {
			Singleton<GameProgressData>.Instance.SetDress ("1004", int.Parse ( "4"), Dog.E_DressUpType.Eyelash.ToString (), "Eyelash_02");
			return;
		}
		if (Singleton<GameProgressData>.Instance.QueryDress (mRoleKey, mDogIndexKey, Dog.E_DressUpType.Eyelash.ToString ()) == string.Empty && Singleton<GameProgressData>.Instance.QueryDress (mRoleKey, mDogIndexKey, Dog.E_DressUpType.EyeColors_EyeLeft.ToString ()) == string.Empty) {
			if (!GameProgressData.IsRandomMakeAndDress ()) {
				var template = MainSceneDogTemplate.Tem (mDogIndexKey);
				if (template.lash != string.Empty)
					Singleton<GameProgressData>.Instance.SetDress (RoleKey, mDogIndexKey, "Eyelash", template.lash);
				if (template.facepaint != string.Empty)
					Singleton<GameProgressData>.Instance.SetDress (RoleKey, mDogIndexKey, "FacePaint", template.facepaint);
				if (template.shadow != string.Empty)
					Singleton<GameProgressData>.Instance.SetDress (RoleKey, mDogIndexKey, "EyeShadow", template.shadow);
			}else{
				// Random mode walks enum values 7 to 11. Eyelash, FacePaint and EyeShadow get a
				// number from 02 to 30, spelled Eyeshadow and Facepaint in the file name but
				// stored under the enum name.
				for (int i = 7; i <12; i++) {
					Dog.E_DressUpType type = (Dog.E_DressUpType)i;
					string typeStr = type.ToString ();
					switch (type) {
					case Dog.E_DressUpType.Eyelash:
					case Dog.E_DressUpType.FacePaint:
					case Dog.E_DressUpType.EyeShadow:
						if (typeStr == "EyeShadow") {
							typeStr = "Eyeshadow";
						} else if (typeStr == "FacePaint") {
							typeStr = "Facepaint";
						} 
						string file = typeStr + "_" + Random.Range (2, 31).ToString ().PadLeft (2, '0');
						Singleton<GameProgressData>.Instance.SetDress (RoleKey, mDogIndexKey, type.ToString(), file);
						break;
					case Dog.E_DressUpType.EyeColors_EyeLeft:
						// The left eye draws 1 to 14 and the right eye 15 to 30, so the two eyes
						// never get the same file; for example, 7 becomes EyeColors_07.
						string nameLeft = "EyeColors_" + Random.Range (1, 15).ToString ().PadLeft (2, '0');
						if (nameLeft != null) {
							Singleton<GameProgressData>.Instance.SetDress (RoleKey, mDogIndexKey, typeStr, nameLeft);
						}
						break;
					case Dog.E_DressUpType.EyeColors_EyeRight:
						string nameRight = "EyeColors_" + Random.Range (15, 31).ToString ().PadLeft (2, '0');
						if (nameRight != null) {
							Singleton<GameProgressData>.Instance.SetDress (RoleKey, mDogIndexKey, typeStr , nameRight);
						}
						break;
					default:
						break;
					}
				}
			}
		}
	}
	protected void ClearDate(){
		if (this.GetDogIsFinishGame ()) {
			ClearMakeUp (DogIndexKey);
			ClearGameProgressDate ();
		}
	}
    protected void ClearGameProgressDate() {
        // Each enum value from 0 to 13 inclusive has both its dress entry and its
        // ClearDressByDresses entry cleared.
        for (int i = 0; i <= 13; i++) {
            var type = ((Dog.E_DressUpType)i).ToString();
            Singleton<GameProgressData>.Instance.ClearDress(RoleKey, DogIndexKey, type);
            Singleton<GameProgressData>.Instance.ClearDressByDresses(RoleKey, DogIndexKey, type);
        }
    }
    protected bool GetDogIsFinishGame(){
		DogAI dog = GetComponent<DogAI> ();
		bool flag = false;
		// Only states strictly between WaitChoose and Pay can report finished; any other state
		// returns false.
		if (dog.CurDogState > DogAI.E_DogState.WaitChoose && dog.CurDogState < DogAI.E_DogState.Pay) {
			if (dog.CurDogState == DogAI.E_DogState.Spa) {
				flag = GameProgressData.SpaFinish;
			} else if (dog.CurDogState == DogAI.E_DogState.DressUp) {
				flag = GameProgressData.DressFinish;
			} else if (dog.CurDogState == DogAI.E_DogState.MakeUp) {
				flag = GameProgressData.MakeUpFinish;
			} else if (dog.CurDogState == DogAI.E_DogState.Nail) {
				flag = GameProgressData.NailFinish;
			}
		}
		return flag;
	}

	protected bool IsLock(string key){
		if (Common.IsEnableVideoGetFree()) {
			return ScrollItemTemplate.Tem (key).IsLocked_cn;
		} else {
			return ScrollItemTemplate.Tem (key).IsLocked;
		}
	}
	/// <summary>
	/// Draws tex through the cleaning shader, with clean as _TargetTex, into a temporary target the
	/// size of tex. It then reads the pixels into the first MakeUpElement's saveItemTexture for the
	/// type named by dressTypeStr and returns that texture. The type's element list must be
	/// non-empty, and saveItemTexture must be large enough.
	/// </summary>
	protected Texture2D TextureToTexture2D(Texture tex, Texture clean ,string dressTypeStr){
		Dog.E_DressUpType dressUpType = ConversionDressUpToEnum (dressTypeStr);	
		List<MakeUpElement> itemList = mMakeUpElements [dressUpType];
		Material mat = new Material(Shader.Find("Custom/CanvasCleanEffectSave"));
		RenderTexture renderTexture = new RenderTexture(tex.width, tex.height, 16, RenderTextureFormat.ARGB32);
		renderTexture.Create();
		mat.SetTexture("_MainTex", tex);
		mat.SetTexture("_TargetTex",clean);
		mat.SetTexture ("_DrawTex", renderTexture);
		mat.SetFloat("_BeginDraw", 1.0f);
		
		Texture texture = tex;
		RenderTexture previous = RenderTexture.active;
		RenderTexture newRt = new RenderTexture(texture.width, texture.height, 0, RenderTextureFormat.ARGB32);
		newRt.Create();
		// The active target is swapped for the draw and restored afterwards, because ReadPixels
		// reads from RenderTexture.active.
		RenderTexture.active = newRt;
		
		GL.PushMatrix ();
		GL.LoadPixelMatrix (0, newRt.width, newRt.height, 0);
		Graphics.DrawTexture(new Rect(0, 0, newRt.width, newRt.height), texture,mat);
		GL.PopMatrix ();
		
		//将结果保存为Textrue
		Texture2D result = itemList[0].saveItemTexture;
		
		result.ReadPixels(new Rect(0, 0, newRt.width, newRt.height), 0, 0);
		
		result.Apply();
		
		RenderTexture.active = previous;
		
		// Both render textures and the material are created on every call, so each is released or
		// destroyed before returning.
		newRt.Release();
		
		Object.Destroy(newRt);
		
		renderTexture.Release();
		
		Object.Destroy(renderTexture);
		
		Object.Destroy (mat);
		
		return itemList[0].saveItemTexture;

	}
	#endregion
}
