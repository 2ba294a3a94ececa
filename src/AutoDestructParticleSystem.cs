/*
 * Spawns a particle prefab loaded from Resources, either at a world position or as a child of a
 * given object, and makes sure the spawned object carries this component. Once enabled, the
 * component checks its ParticleSystem every half second. When the system is no longer alive, is
 * stopped or is not playing, it invokes DestroyCall and destroys its GameObject. Both Generate
 * overloads return the ParticleSystem found on the spawned root object.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 自动销毁粒子系统
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class AutoDestructParticleSystem : MonoBehaviour
{
    /// <summary>
    /// Optional callback run just before the liveness check destroys the owning GameObject.
    /// </summary>
    public ED_Void DestroyCall;




    /// <summary>
    /// 生成粒子系统
    /// </summary>
    public static ParticleSystem Generate(string particlepath, Vector3 positionInWorld)
    {
        // The path is relative to a Resources folder, and the loaded asset is cast to GameObject.
        GameObject obj = Instantiate(Resources.Load(particlepath)) as GameObject;
        obj.transform.localScale = Vector3.one;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.position = positionInWorld;
        // The component is added only when the prefab lacks it, so one object never gets two
        // pollers; adding it to an active object runs OnEnable, which starts the check.
        AutoDestructParticleSystem temp = obj.GetComponent<AutoDestructParticleSystem>();
        if (temp == null)
        {
            temp = obj.AddComponent<AutoDestructParticleSystem>();
        }

        return obj.GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// 生成粒子效果
    /// </summary>
    public static ParticleSystem Generate(GameObject parent, string particlepath,bool justoneInGameobject = true)
    {
        // With the default true, every existing child of parent is unparented first, so the new
        // effect is its only child; the detached children are not destroyed.
        if (justoneInGameobject)
        {
            parent.transform.DetachChildren();
        }

        GameObject obj = Instantiate(Resources.Load(particlepath)) as GameObject;
        // Parenting comes before zeroing the local transform, so the effect sits at the parent's
        // origin with the parent's rotation and unit local scale.
        obj.transform.parent = parent.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localPosition = Vector3.zero;
        // Only the root object takes the parent's layer, so cameras culling by layer treat it like
        // the parent.
        obj.layer = parent.layer;
        AutoDestructParticleSystem temp = obj.GetComponent<AutoDestructParticleSystem>();
        if (temp == null)
        {
            temp = obj.AddComponent<AutoDestructParticleSystem>();
        }
        return obj.GetComponent<ParticleSystem>();
    }

    private void OnEnable()
    {
        // Runs on every enable, so a reactivated effect resumes the check.
        StartCoroutine("CheckIfAlive");
    }

    private IEnumerator CheckIfAlive()
    {
        while (true)
        {
            // The check runs every 0.5 s, so destruction can come up to half a second after the
            // effect ends.
            yield return new WaitForSeconds(0.5f);
            // IsAlive(true) also counts child particle systems; any one of the three conditions is
            // enough to destroy the object.
            if (!GetComponent<ParticleSystem>().IsAlive(true) || GetComponent<ParticleSystem>().isStopped || GetComponent<ParticleSystem>().isPlaying == false)
            {
                if (DestroyCall != null)
                {
                    DestroyCall();
                }

                Destroy(this.gameObject);
            }
        }
    }


}
