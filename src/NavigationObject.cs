/*
 * Marks a page by name and holds the page shown before it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NavigationObject : MonoBehaviour
{
    public string ObjectName;
    [HideInInspector]
    public NavigationObject PreviousObject;
}
