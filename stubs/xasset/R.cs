// Stand-in for xasset's libx.R: the asset paths of named assets.
namespace libx
{
    public static class R
    {
        // A prefab's path as Assets.LoadAsset takes it; prefabs are read from src/Resources/Prefabs.
        public static string GetPrefab(string name)
        {
            return "Prefabs/" + name;
        }
    }
}
