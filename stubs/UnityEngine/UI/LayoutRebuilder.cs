// Stand-in for Unity's UnityEngine.UI.LayoutRebuilder. The headless stand-in runs no layout pass
// (nothing positions children automatically), so there is nothing to rebuild.
namespace UnityEngine.UI
{
    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}
