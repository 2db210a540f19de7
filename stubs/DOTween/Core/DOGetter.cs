// Stand-in for DOTween's DG.Tweening.Core.DOGetter<T> and DOSetter<T>: the getter and setter a generic tween drives.
namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}
