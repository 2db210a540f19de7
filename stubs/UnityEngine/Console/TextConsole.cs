// Stand-in for the person in front of Unity's screen (no Unity counterpart class): the text console that shows the
// UI tree and clicks, types, toggles, selects, slides, presses keys and lets time pass. The player feeds it standard
// input; tests call Execute the same way. Run it on the frame thread, between frames.
//
// Commands (one a line; blank lines and lines starting with # are skipped):
//   show [PATH]          active objects under PATH (default: every root), indented, with their widget state
//                        (a stand-in library component that overrides ToString, such as LineChart, shows that text)
//   click PATH           PointerDown, PointerUp, PointerClick: pointer handlers, EventTrigger entries, Toggle flip, Button.onClick
//   drag PATH DX DY      PointerDown at the object, Drag and PointerUp DX, DY pixels away (pointer handlers only, no click)
//   type PATH TEXT       InputField.text = TEXT (the rest of the line; surrounding double quotes are removed, "" is empty);
//                        where PATH has no InputField, Text.text (standing in for a date picker writing its Text)
//   toggle PATH on|off   Toggle.isOn
//   select PATH N        Dropdown.value (N is an option index)
//   slide PATH V         Slider.value
//   key NAME             holds a KeyCode (UpArrow, Return...) for one frame and runs that frame
//   wait SECONDS         runs the frame loop for that long
//   quit                 sets QuitRequested
// PATH is absolute from a root, as for GameObject.Find (Canvas/DialogNode/...), but a missing object is an error, never
// made. A PATH holding spaces is written in double quotes: click "Canvas/Scroll View/Viewport/OkButton".
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityStandIn
{
    public class TextConsole
    {
        readonly TextWriter output;

        /// <summary>Whether wait and key keep pace with the wall clock (the player) or run frames at once (tests).</summary>
        public bool KeepWallClockPace { get; set; }
        public bool QuitRequested { get; private set; }

        public TextConsole(TextWriter output, bool keepWallClockPace = false)
        {
            this.output = output;
            KeepWallClockPace = keepWallClockPace;
        }

        /// <summary>Runs one command line, writing its answer to the output.</summary>
        public void Execute(string line)
        {
            line = (line ?? "").Trim();
            if (line.Length == 0 || line.StartsWith("#")) return;
            string rest;
            string command = Next(line, out rest).ToLowerInvariant();
            try
            {
                switch (command)
                {
                    case "show": Show(rest); break;
                    case "click": Click(rest); break;
                    case "drag": Drag(rest); break;
                    case "type": Type(rest); break;
                    case "toggle": Toggle(rest); break;
                    case "select": Select(rest); break;
                    case "slide": Slide(rest); break;
                    case "key": Key(rest); break;
                    case "wait": Wait(rest); break;
                    case "quit": QuitRequested = true; output.WriteLine("bye"); break;
                    default: output.WriteLine("error: unknown command '" + command + "' (show, click, drag, type, toggle, select, slide, key, wait, quit)"); break;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                output.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            }
        }

        // ---- commands ----

        void Show(string args)
        {
            string rest;
            string path = Next(args, out rest);
            if (path.Length == 0)
            {
                foreach (GameObject root in Engine.Roots)
                    if (root.activeInHierarchy) ShowTree(root, 0);
                return;
            }
            GameObject go = Resolve(path);
            if (go == null) return;
            if (!go.activeInHierarchy) { output.WriteLine(path + " is inactive"); return; }
            ShowTree(go, 0);
        }

        void ShowTree(GameObject go, int depth)
        {
            var line = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
            foreach (Component c in go.GetComponents<Component>())
            {
                string state = WidgetState(c);
                if (state != null) line.Append("  [").Append(state).Append(']');
            }
            output.WriteLine(line.ToString());
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) ShowTree(child.gameObject, depth + 1);
        }

        static string WidgetState(Component c)
        {
            string off = c is Selectable s && !s.interactable ? " not interactable" : "";
            switch (c)
            {
                case Text t: return "Text " + Quote(t.text);
                case InputField f: return "InputField " + Quote(f.text) + off;
                case UnityEngine.UI.Toggle t: return "Toggle " + (t.isOn ? "on" : "off") + off;
                case Dropdown d: return "Dropdown " + d.value + " " + Quote(d.captionText.text) + " of " + d.options.Count + off;
                case Slider slider: return "Slider " + slider.value.ToString(CultureInfo.InvariantCulture) + off;
                case Button b: return "Button" + (off.Length > 0 ? off : " interactable");
                case Image i: return "Image " + (i.sprite != null ? i.sprite.name : "none");
                case EventTrigger _: return "EventTrigger";
                case IPointerDownHandler _:
                case IPointerUpHandler _: return c.GetType().Name;
            }
            // A component of another stand-in library that writes itself as text (XCharts' LineChart) shows that text.
            System.Type declaring = c.GetType().GetMethod("ToString", System.Type.EmptyTypes).DeclaringType;
            if (declaring.Assembly != typeof(Component).Assembly && declaring.Assembly.GetName().Name != "Amblyopia") return c.ToString();
            return null;
        }

        void Click(string args)
        {
            string rest;
            string path = Next(args, out rest);
            GameObject go = Usable(path);
            if (go == null) return;
            Component[] components = go.GetComponents<Component>();
            bool clickable = false;
            foreach (Component c in components)
                if (c is Button || c is UnityEngine.UI.Toggle || c is IPointerDownHandler || c is IPointerUpHandler || c is EventTrigger) clickable = true;
            if (!clickable) { output.WriteLine("error: nothing to click on " + path); return; }

            // Unity's event system would deliver these events to the nearest ancestor that handles
            // them. Here only the object at PATH receives them.
            var data = new PointerEventData { position = go.transform.position, selectedObject = go };
            foreach (Component c in components)
                if (c is IPointerDownHandler h && Live(c)) h.OnPointerDown(data);
            foreach (Component c in components)
                if (c is IPointerUpHandler h && Live(c)) h.OnPointerUp(data);
            // Unlike Unity's event system, only EventTrigger, Toggle and Button take the click.
            // Any other component's IPointerClickHandler is never called.
            foreach (Component c in components)
            {
                if (!Live(c)) continue;
                if (c is EventTrigger trigger) trigger.OnPointerClick(data);
                else if (c is UnityEngine.UI.Toggle toggle) toggle.isOn = !toggle.isOn;
                else if (c is Button button) button.onClick.Invoke();
            }
            output.WriteLine("clicked " + path);
        }

        void Drag(string args)
        {
            string rest;
            string path = Next(args, out rest);
            string[] d = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            float dx = 0, dy = 0;
            if (d.Length != 2 || !float.TryParse(d[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
                || !float.TryParse(d[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dy)) { output.WriteLine("error: drag PATH DX DY"); return; }
            // pointer handlers take the drag whether or not a Button on the object is interactable
            GameObject go = Resolve(path);
            if (go == null) return;
            if (!go.activeInHierarchy) { output.WriteLine("refused: " + path + " is inactive"); return; }
            Vector2 start = go.transform.position;
            var data = new PointerEventData { position = start, selectedObject = go };
            // Unity's event system would also call IBeginDragHandler before the first OnDrag and
            // IEndDragHandler on release. Neither is called here, and the whole move arrives as a
            // single OnDrag.
            foreach (Component c in go.GetComponents<Component>())
                if (c is IPointerDownHandler h && Live(c)) h.OnPointerDown(data);
            data.position = start + new Vector2(dx, dy);
            foreach (Component c in go.GetComponents<Component>())
                if (c is IDragHandler h && Live(c)) h.OnDrag(data);
            foreach (Component c in go.GetComponents<Component>())
                if (c is IPointerUpHandler h && Live(c)) h.OnPointerUp(data);
            output.WriteLine("dragged " + path);
        }

        void Type(string args)
        {
            string rest;
            string path = Next(args, out rest);
            GameObject go = Usable(path);
            if (go == null) return;
            InputField[] fields = go.GetComponents<InputField>();
            Text[] texts = go.GetComponents<Text>();
            if (fields.Length == 0 && texts.Length == 0) { output.WriteLine("error: no InputField or Text on " + path); return; }
            if (rest.Length >= 2 && rest.StartsWith("\"") && rest.EndsWith("\"")) rest = rest.Substring(1, rest.Length - 2);
            // In Unity, a typing person fires the field's onEndEdit when they leave it. Setting
            // text here involves no leaving.
            if (fields.Length > 0) { fields[0].text = rest; rest = fields[0].text; } // as the field took it
            else texts[0].text = rest;
            output.WriteLine(path + " text " + Quote(rest));
        }

        void Toggle(string args)
        {
            string rest;
            string path = Next(args, out rest);
            string state = rest.Trim().ToLowerInvariant();
            if (state != "on" && state != "off") { output.WriteLine("error: toggle PATH on|off"); return; }
            UnityEngine.UI.Toggle toggle = Widget<UnityEngine.UI.Toggle>(path);
            if (toggle == null) return;
            toggle.isOn = state == "on";
            output.WriteLine(path + " " + (toggle.isOn ? "on" : "off"));
        }

        void Select(string args)
        {
            string rest;
            string path = Next(args, out rest);
            int index;
            if (!int.TryParse(rest.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out index)) { output.WriteLine("error: select PATH N"); return; }
            Dropdown dropdown = Widget<Dropdown>(path);
            if (dropdown == null) return;
            if (index < 0 || index >= dropdown.options.Count) { output.WriteLine("error: " + path + " has " + dropdown.options.Count + " options"); return; }
            dropdown.value = index;
            output.WriteLine(path + " " + dropdown.value + " " + Quote(dropdown.captionText.text));
        }

        void Slide(string args)
        {
            string rest;
            string path = Next(args, out rest);
            float value;
            if (!float.TryParse(rest.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value)) { output.WriteLine("error: slide PATH V"); return; }
            Slider slider = Widget<Slider>(path);
            if (slider == null) return;
            slider.value = value;
            output.WriteLine(path + " " + slider.value.ToString(CultureInfo.InvariantCulture));
        }

        void Key(string args)
        {
            KeyCode key;
            string name = args.Trim();
            if (!Enum.TryParse(name, true, out key) || int.TryParse(name, out _)) { output.WriteLine("error: no key '" + name + "'"); return; }
            Engine.PressKey(key);
            Engine.RunFor(Engine.FrameLength, KeepWallClockPace);
            output.WriteLine("key " + key);
        }

        void Wait(string args)
        {
            float seconds;
            if (!float.TryParse(args.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0) { output.WriteLine("error: wait SECONDS"); return; }
            int frames = (int)Math.Round(seconds / Engine.FrameLength);
            for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.RunFor(Engine.FrameLength, KeepWallClockPace);
            output.WriteLine("waited " + seconds.ToString(CultureInfo.InvariantCulture) + "s");
        }

        // ---- paths ----

        // Absolute path from a root, active objects preferred among same-named siblings; nothing is made.
        GameObject Resolve(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            GameObject found = null;
            foreach (GameObject root in Engine.Roots)
                if (root.name == parts[0] && (found == null || !found.activeSelf)) found = root;
            for (int i = 1; found != null && i < parts.Length; i++)
            {
                GameObject next = null;
                foreach (Transform child in found.transform)
                    if (child.name == parts[i] && (next == null || !next.activeSelf)) next = child.gameObject;
                found = next;
            }
            if (found == null) output.WriteLine("error: no object " + path);
            return found;
        }

        // The object at PATH, if it exists and is active.
        GameObject Usable(string path)
        {
            if (path.Length == 0) { output.WriteLine("error: PATH missing"); return null; }
            GameObject go = Resolve(path);
            if (go == null) return null;
            if (!go.activeInHierarchy) { output.WriteLine("refused: " + path + " is inactive"); return null; }
            foreach (Selectable s in go.GetComponents<Selectable>())
                if (!s.interactable || !s.enabled) { output.WriteLine("refused: " + path + " is not interactable"); return null; }
            return go;
        }

        T Widget<T>(string path) where T : Component
        {
            GameObject go = Usable(path);
            if (go == null) return null;
            T[] found = go.GetComponents<T>();
            if (found.Length == 0) { output.WriteLine("error: no " + typeof(T).Name + " on " + path); return null; }
            return found[0];
        }

        static bool Live(Component c)
        {
            return !(c is Behaviour b) || b.isActiveAndEnabled;
        }

        // The first word of the text, or a double-quoted string; rest is what follows it.
        static string Next(string text, out string rest)
        {
            text = text.TrimStart();
            int end;
            string word;
            if (text.StartsWith("\""))
            {
                end = text.IndexOf('"', 1);
                if (end < 0) end = text.Length;
                word = text.Substring(1, Math.Max(0, end - 1));
                end = Math.Min(text.Length, end + 1);
            }
            else
            {
                end = 0;
                while (end < text.Length && !char.IsWhiteSpace(text[end])) end++;
                word = text.Substring(0, end);
            }
            rest = end < text.Length ? text.Substring(end + 1) : "";
            return word;
        }

        static string Quote(string s)
        {
            return "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
        }
    }
}
