/*
 * Keeps a name-keyed registry of dialog GameObjects behind a static instance, so callers can
 * register, fetch or hide them all.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogController : MonoBehaviour
{
    public static DialogController Instance;
    [HideInInspector]
    public Dictionary<string, GameObject> dialogList = new Dictionary<string, GameObject>();
    private DialogController()
    {

    }
    private void Awake()
    {
        // Set in Awake, so Instance is null before then and points to the last controller
        // awakened.
        Instance = this;
    }

    public void HideAllDialog()
    {
        foreach (var item in dialogList.Values)
        {
            item.SetActive(false);
        }
    }

    public GameObject GetDialog(string dialogName)
    {
        if (dialogList.ContainsKey(dialogName))
        {
            return dialogList[dialogName];
        }

        // Unknown names return null rather than throwing.
        return null;
    }

    public void AddNewDialog(string key, GameObject value)
    {
        // Dictionary.Add throws on a duplicate key.
        dialogList.Add(key, value);
    }
}
