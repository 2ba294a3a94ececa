// Stand-in for iTween (Bob Berkebile / Pixelplacement): Hash and FadeTo. Like iTween, the tween is a component
// added to the target GameObject; FadeTo reads "alpha"/"amount", "time" (1), "delay" (0), "oncomplete",
// "oncompletetarget" (the target), "oncompleteparams", with iTween's default ease (easeOutExpo), and fades
// the material colour of the renderers on the target and its children.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Hashtable args;
    private float elapsed;
    private bool fadeStarted;
    private readonly List<Material> materials = new List<Material>();
    private readonly List<Color> startColors = new List<Color>();

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0)
        {
            Debug.LogError("Tween Error: Hash requires an even number of arguments!");
            return null;
        }
        for (int i = 0; i < args.Length - 1; i += 2)
        {
            table.Add(args[i], args[i + 1]);
        }
        return table;
    }

    public static void FadeTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
    }

    private float Number(string key, float fallback)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    private void Update()
    {
        if (args == null)
        {
            return;
        }
        elapsed += Time.deltaTime;
        float delay = Number("delay", 0f);
        if (elapsed < delay)
        {
            return;
        }
        if (!fadeStarted)
        {
            // The start colours are read when the tween starts, after its delay.
            fadeStarted = true;
            foreach (Renderer r in gameObject.GetComponentsInChildren<Renderer>())
            {
                materials.Add(r.material);
                startColors.Add(r.material.color);
            }
        }
        float alpha = Number("alpha", Number("amount", 0f));
        float time = Number("time", 1f);
        float t = time > 0f ? Math.Min(1f, (elapsed - delay) / time) : 1f;
        float e = t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
        for (int i = 0; i < materials.Count; i++)
        {
            Color c = materials[i].color;
            c.a = startColors[i].a + (alpha - startColors[i].a) * e;
            materials[i].color = c;
        }
        if (t >= 1f)
        {
            Hashtable done = args;
            args = null;
            Destroy(this);
            if (done.Contains("oncomplete"))
            {
                GameObject receiver = done.Contains("oncompletetarget") ? (GameObject)done["oncompletetarget"] : gameObject;
                receiver.SendMessage((string)done["oncomplete"], done["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
