// Stand-in for xasset's libx.MessageBox: a two-button dialog that calls back with the choice, then closes.
// It is built under the root "Canvas" (its own root when there is none):
//   Canvas/MessageBox/Title      Text: the title
//   Canvas/MessageBox/Content    Text: the message
//   Canvas/MessageBox/Yes        Button (label in Yes/Text): calls back true
//   Canvas/MessageBox/No         Button (label in No/Text): calls back false; hidden when its label is empty
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace libx
{
    public static class MessageBox
    {
        public static void Show(string title, string content, Action<bool> onComplete, string yes = "确定", string no = "取消")
        {
            var box = new GameObject("MessageBox");
            var canvas = GameObject.Find("Canvas");
            if (canvas != null) box.transform.SetParent(canvas.transform);
            AddText(box.transform, "Title", title);
            AddText(box.transform, "Content", content);
            AddButton(box, "Yes", yes, true, onComplete);
            AddButton(box, "No", no, false, onComplete);
        }

        static void AddText(Transform parent, string name, string text)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent);
            go.AddComponent<Text>().text = text;
        }

        static void AddButton(GameObject box, string name, string label, bool choice, Action<bool> onComplete)
        {
            var go = new GameObject(name);
            go.transform.SetParent(box.transform);
            go.AddComponent<Button>().onClick.AddListener(() =>
            {
                box.SetActive(false);
                Object.Destroy(box);
                onComplete?.Invoke(choice);
            });
            AddText(go.transform, "Text", label);
            go.SetActive(!string.IsNullOrEmpty(label));
        }
    }
}
