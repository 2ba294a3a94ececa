/*
 * Fills the sibling UILabel with the StringsTemplate text for stringKey, once at Start and again
 * whenever Reset is called; Reset(string) swaps the key before reapplying it.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(UILabel))]
public class LabelAdapter : MonoBehaviour
{
    public string stringKey = string.Empty;

    private void Awake()
    {

    }

    private void Start()
    {
        Reset();
    }

    private void Update()
    {

    }

    public void Reset()
    {
        UILabel label = this.gameObject.GetComponent<UILabel>();
        String language = TORVILOR.IScriptableObjectReader<TORVILOR.SettingReader, TORVILOR.SettingAsset>.ScriptableObject.Language.ToString().ToLower();
        // An empty key leaves whatever text the label already has.
        if (label != null && stringKey != string.Empty)
        {
            // Each "%#" marker becomes a line break, so "A%#B" shows on two lines.
            if (StringsTemplate.Tem (stringKey).text.Contains ("%#")) {
                label.text = StringsTemplate.Tem(stringKey).text.Replace("%#", "\n");
            }
            else {
                label.text = StringsTemplate.Tem(stringKey).text;
            }
        }
    }
    public void Reset(string newStringKey)
    {
        stringKey = newStringKey;
        Reset();
    }
    public string GetStringKey()
    {
        return stringKey;
    }
}
