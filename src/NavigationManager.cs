/*
 * Keeps a static name-to-page table, filled at Start from every NavigationObject found including
 * inactive ones, and makes the page named page1 current.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class NavigationManager : MonoBehaviour
{
    public static NavigationObject CurrentObject;
    bool init = false;

    public void Start()
    {
        dicNO.Clear();
        Object[] found = Resources.FindObjectsOfTypeAll(typeof(NavigationObject));
        foreach (var obj in found)
        {
            NavigationObject page = obj as NavigationObject;
            // Only objects with no hide flags are registered, and a later object with the same
            // name replaces an earlier one.
            if (page.hideFlags == HideFlags.None)
                RegisterObject(page.ObjectName, page);
        }
        CurrentObject = FindObject("page1");
        init = false;
    }

    static Dictionary<string, NavigationObject> dicNO = new Dictionary<string, NavigationObject>();
    public static void RegisterObject(string key, NavigationObject no)
    {
        // A null key is ignored, so a page without a name is never registered.
        if (key == null)
            return;

        if (!dicNO.ContainsKey(key))
        {
            dicNO[key] = no;
        }
        else
        {
            dicNO[key] = no;
        }
    }
    public static NavigationObject FindObject(string key)
    {
        if (dicNO.ContainsKey(key))
            return dicNO[key];

        return null;
    }
}
