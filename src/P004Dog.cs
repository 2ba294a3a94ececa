/*
 * Attaches a dog component at runtime to a prefab chosen by a template index. On awake it loads
 * the animator controller, and on start it hides the glass object and begins random idle
 * animations.
 */
using System;
using Entities;
using UnityEngine;
using DG.Tweening;

public class P004Dog : Dog
{
    protected P004Scenes p004Scene;
    protected CustomAnimator mCustomAnimator;

    public RandomIdleController randomIdle;

    public static P004Dog Generate(string index, GameObject root, GameObject pos)
    {
        // An empty index returns null; any other index must parse as an int.
        if (index == string.Empty)
            return null;

        P004Dog dog;

        MainSceneDogTemplate t = MainSceneDogTemplate.Tem(int.Parse(index));
        GameObject prefab = WJUtils.InstantiatePrefab(t.PrefabPathName ,root);
        dog = prefab.AddComponent<P004Dog>();
        dog.mRoleKey = t.DogKey;

        dog.name = index;
        dog.mDogIndexKey = int.Parse(index);
        // Copies the world position and rotation of pos into local values, so they only coincide
        // when root has no offset or rotation.
        dog.transform.localPosition = pos.transform.position;
        dog.transform.localRotation = pos.transform.rotation;

        Debug.Log("Generate Dog: " + dog.name + " " + dog.mDogIndexKey);
        return dog;
    }

    public CustomAnimator MCustonAnimator
    {
        get
        {
            return mCustomAnimator;
        }
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();

        Animator animator = this.gameObject.GetComponent<Animator>();
        string path = "Entities/Characters/Animation/P001Spa";
        animator.runtimeAnimatorController = GameUtils.ResourcesLoadAnimatorContorller(path);

        mCustomAnimator = gameObject.AddComponent<CustomAnimator>();
    }


    protected override void SuperStart()
    {
        base.SuperStart();

        if (mGlass != null)
        {
            mGlass.SetActive(false);
        }

        randomIdle = gameObject.AddComponent<RandomIdleController>();
        randomIdle.intervalTime = 7;
        randomIdle.OnTrigger += () =>
        {
            // The integer Random.Range excludes its maximum, so the first clip index is -10 or
            // -11. Its completion callback then plays index 11.
            mCustomAnimator.PlayAnimation("spa", UnityEngine.Random.Range(10, 12) * -1, (a) =>
            {
                mCustomAnimator.PlayAnimation("spa", 11);
            });
            randomIdle.isEnable = true;
        };
        randomIdle.isEnable = true;
    }

    public void SetP004Scnens(P004Scenes scene)
    {
        this.p004Scene = scene;
    }

}
