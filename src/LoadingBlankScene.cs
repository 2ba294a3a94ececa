/*
 * Frees unused assets and forces a garbage collection when this scene loads.
 */
using UnityEngine;

public class LoadingBlankScene : MonoBehaviour
{
    void Awake()
    { 
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
