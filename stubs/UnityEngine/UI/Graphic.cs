// Stand-in for Unity's UnityEngine.UI.Graphic: the base of Text and Image (color, material).
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

        private Material m_Material;

        // Unity hands back the default UI material when none was set.
        public Material material
        {
            get { return m_Material ?? DefaultMaterial; }
            set { m_Material = value; }
        }

        private static Material defaultMaterial;
        private static Material DefaultMaterial
        {
            get
            {
                if (defaultMaterial == null)
                    defaultMaterial = new Material { name = "Default UI Material" };
                return defaultMaterial;
            }
        }
    }
}
