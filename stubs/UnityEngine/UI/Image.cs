// Stand-in for Unity's UnityEngine.UI.Image: holds its sprite.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite { get; set; }

        // Sizes the RectTransform to the sprite's own size.
        public void SetNativeSize()
        {
            if (sprite == null)
                return;
            ((RectTransform)transform).sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }
}
