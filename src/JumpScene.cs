/*
 * At start, collects every PageNumber name except the first one returned by Enum.GetNames into a
 * list, and finds the PBase in the scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class JumpScene : MonoBehaviour {

	private PBase pbase;

    public int col = 2;

    private List<string> finalSceneList = new List<string>();



    void Start () {

        string[] allPageName = System.Enum.GetNames(typeof(PageNumber));
        for (int i = 1; i < allPageName.Length; i++) {

            finalSceneList.Add(allPageName[i]);

        }

        pbase = FindObjectOfType<PBase> ();

    }
}
