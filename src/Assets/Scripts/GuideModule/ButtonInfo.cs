/*
 * Plain data pair linking a button's index to its scene object.
 */
using UnityEngine;

public class ButtonInfo
{
    public int buttonIndex;
    public GameObject buttonObject;
}
