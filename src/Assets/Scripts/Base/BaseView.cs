/*
 * Subclasses override Show and Hide; the base versions only toggle activity, which can fire
 * OnEnable or OnDisable.
 */
using UnityEngine;

/// <summary>
/// 所有界面的基类：Show/Hide 即激活/隐藏界面对象
/// </summary>
public class BaseView : MonoBehaviour
{
    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
