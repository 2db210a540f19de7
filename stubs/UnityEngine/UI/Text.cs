// Stand-in for Unity's UnityEngine.UI.Text: holds the string the UI shows.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }
}
