/*
 * On start, finds Hand under Art, runs FingernailManager.Init, shows the first shape on all eight
 * nail roots, and hides each root's broken nail.
 */
using UnityEngine;

public class NailTest : MonoBehaviour
{
    void Start()
    {
        GameObject art = null;
        art = GameObject.Find("Art");

        GameObject DogHand = WJUtils.FindGameObjectByName(art, "Hand");
        FingernailManager.Init(DogHand);

        bool isBroken = true;
        for (int i = 0; i < (int)FingernailManager.E_FingernailType.Count; i++)
        {
            FingernailManager.ShowFinger((FingernailManager.E_FingernailType)i, FingernailManager.E_FingernailShape.eShape1);
            if (isBroken)
            {
                WJUtils.FindGameObjectByName(FingernailManager.fingerRootList[i], "CH_DogNailbroken").SetActive(false);
            }
        }
    }
}
