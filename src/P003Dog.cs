/*
 * Builds a dog from a numeric index string: it looks up the index's template, instantiates the
 * template's prefab under root, attaches this component with the template key and index, and
 * copies the marker's local position and rotation.
 */
using UnityEngine;
public class P003Dog:Dog
{
	public static P003Dog Generate(string index,GameObject root,GameObject pos)
	{
		// An empty index returns null. Any other non-numeric string makes int.Parse throw.
		if(index==string.Empty)
		{
			return null;
		}
		int mdogindex=int.Parse(index);
		MainSceneDogTemplate mtem = MainSceneDogTemplate.Tem(mdogindex);
		GameObject DogObj = WJUtils.InstantiatePrefab(mtem.PrefabPathName, root);
		P003Dog mDog = DogObj.AddComponent<P003Dog>();
		mDog.mRoleKey= mtem.DogKey;
		mDog.name=index;
		mDog.mDogIndexKey=mdogindex;
		mDog.transform.localPosition=pos.transform.localPosition;
		mDog.transform.localRotation=pos.transform.localRotation;
		Debug.Log("Generate Dog: "+mDog.name+" "+mDog.mDogIndexKey);
		return mDog;
	}
	
	protected override void SuperAwake ()
	{
		base.SuperAwake ();
	}

	protected override void SuperStart ()
	{
		base.SuperStart ();
    }
}
