// Stand-in for the Unity player's screen and touch input: plays a built scene by typed commands, one a
// line (wait S, click NAME, touch X Y, move X Y, release, back, screen, quit), echoing each.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Spine.Unity;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class CommandPlayer
    {
        public static void Play(TextReader input, TextWriter output)
        {
            Runtime.Begin();
            string line;
            while (!Runtime.quit && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                output.WriteLine("> " + line);
                if (!Command(line, output)) break;
            }
        }

        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        // runs one command; false when the program is to end
        public static bool Command(string line, TextWriter output)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (words[0])
            {
                case "wait": Runtime.Run(Number(words[1])); break;
                case "click": Click(line.Substring(5).Trim(), output); break;
                case "touch":
                    Runtime.touchDown = true;
                    Runtime.touch = new Touch { position = new Vector2(Number(words[1]), Number(words[2])), phase = TouchPhase.Began };
                    Runtime.Step();
                    break;
                case "move":
                    if (Runtime.touchDown) Runtime.touch = new Touch { position = new Vector2(Number(words[1]), Number(words[2])), phase = TouchPhase.Moved };
                    Runtime.Step();
                    break;
                case "release":
                    if (Runtime.touchDown) Runtime.touch.phase = TouchPhase.Ended;
                    Runtime.Step();
                    break;
                case "back": Runtime.backKey = true; Runtime.Step(); break;
                case "screen": output.Write(Screen()); break;
                case "quit": return false;
                default: output.WriteLine("unknown command: " + words[0]); break;
            }
            return !Runtime.quit;
        }

        // presses the Button on the active object NAME in the next frame; a button drawn over it (a child) takes the press
        static void Click(string name, TextWriter output)
        {
            GameObject target = GameObject.Find(name);
            Button button = target == null ? null : Runtime.Subtree(target).Where(g => g.activeInHierarchy)
                .Select(g => g.GetComponent<Button>()).LastOrDefault(b => b != null);
            if (button == null) output.WriteLine("no button " + name);
            else if (!button.enabled || Covered(button.transform)) output.WriteLine("button " + name + " does not answer");
            else Runtime.Step(button.onClick.Invoke);
        }

        // the UI is drawn in hierarchy order: an active image after the button or after one of its parents,
        // whose rect holds the button's place, is drawn over it and takes the press
        static bool Covered(Transform t)
        {
            for (Transform b = t; b.parent != null; b = b.parent)
            {
                var siblings = b.parent.children;
                if (siblings.Skip(siblings.IndexOf(b) + 1).Any(s => s.gameObject.activeSelf && s.GetComponent<Image>() != null
                    && Math.Abs(s.position.x - t.position.x) * 2 < ((RectTransform)s).sizeDelta.x
                    && Math.Abs(s.position.y - t.position.y) * 2 < ((RectTransform)s).sizeDelta.y)) return true;
            }
            return false;
        }

        // each active UI object (under Canvas) with its text, each active world object with its place and animation
        public static string Screen()
        {
            var ui = new StringBuilder();
            var world = new StringBuilder();
            foreach (GameObject root in Runtime.Roots())
                foreach (GameObject g in Runtime.Subtree(root).Where(g => g.activeInHierarchy))
                {
                    if (g.GetComponent<Graphic>()?.color.a == 0f) continue;
                    string text = g.GetComponent<Text>()?.text;
                    string anim = g.GetComponent<SkeletonAnimation>()?.AnimationName ?? g.GetComponent<SkeletonGraphic>()?.AnimationState.Current;
                    Sprite sprite = g.GetComponent<Image>()?.sprite ?? g.GetComponent<SpriteRenderer>()?.sprite;
                    AudioSource audio = g.GetComponent<AudioSource>();
                    string line = "  " + Runtime.PathOf(g)
                        + (text != null ? " \"" + text + "\"" : "")
                        + (anim != null ? " [" + anim + "]" : "")
                        + (sprite != null ? " <" + sprite.name + ">" : "")
                        + (audio != null && audio.isPlaying ? " playing " + audio.clip?.name : "");
                    if (root.name == "Canvas") ui.AppendLine(line);
                    else if (g.components.Count > 1) world.AppendLine(line + " " + g.transform.position);
                }
            return "ui:" + Environment.NewLine + ui + "world:" + Environment.NewLine + world
                + "time " + Runtime.gameTime.ToString("0.00", CultureInfo.InvariantCulture) + " s, scale " + Time.timeScale + Environment.NewLine;
        }
    }
}
