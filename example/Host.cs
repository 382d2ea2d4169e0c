// The host's part of the player: it registers the scenes, loads "Etetos", and turns typed commands
// into taps, touches, frames and contacts; `show` prints what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Holds the only state kept between commands: the UI item a press is holding, whether the
    /// finger moved since the last down, and how many script errors were already reported. The game
    /// it drives lives in static classes (PlayerLoop, Input, Application, Scenes), so all Host
    /// instances share one game.
    /// </summary>
    public class Host
    {
        /// <summary>
        /// Set by down when it finds a UI item and cleared by up, which releases it; a down on a
        /// collider leaves it as it was.
        /// </summary>
        private tk2dUIItem pressed;
        /// <summary>
        /// Cleared by each down and set by move; up passes its negation to Release, so a press
        /// followed by a move is released with false.
        /// </summary>
        private bool pointerMoved;
        /// <summary>
        /// Index of the first entry of PlayerLoop.Errors not yet reported; Do moves it up to the
        /// list's count after every command.
        /// </summary>
        private int errorsSeen;

        public Host(string dataDir = null, string bannersUrl = null)
        {
            // A null dataDir becomes player-data under the current directory; GetFullPath makes it
            // absolute, and CreateDirectory leaves an existing folder as it is.
            Application.persistentDataPath = Path.GetFullPath(dataDir ?? "player-data");
            Directory.CreateDirectory(Application.persistentDataPath);
            Scenes.BannersUrl = bannersUrl;
            Scenes.RegisterAll();
            Input.SetMouseButton(0, false);
            Input.touchCount = 0;
            // Errors logged before this point are never reported by Do; those from loading onward
            // are.
            errorsSeen = PlayerLoop.Errors.Count;
            PlayerLoop.Load("Etetos");
            // Runs the loaded scene's first frame before any command, just as Do does after a
            // scene change.
            Step(1);
        }

        /// <summary>
        /// Runs one command line and builds the answer: the command's own reply, then each new
        /// script error, a pending load error, the new scene name and each URL opened meanwhile,
        /// one per line. For example, a tap that loads another scene answers "tapped Menu/Play"
        /// followed by "scene: Game".
        /// </summary>
        public string Do(string line)
        {
            // Blank input gives an empty answer without running a frame; runs of spaces count as
            // one separator.
            string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0)
            {
                return string.Empty;
            }
            // Taken before the command, so the report below shows only what this command changed.
            string scene = PlayerLoop.SceneName;
            int urls = Application.OpenedUrls.Count;
            string answer;
            try
            {
                answer = Command(w[0], w.Skip(1).ToArray(), line.Trim());
            }
            catch (Exception e)
            {
                // Any exception, such as a missing argument ("key" alone indexes args[0]) or a
                // number that does not parse, becomes the answer, and the report below still runs.
                answer = "error: " + e.Message;
            }
            if (PlayerLoop.SceneName != scene)
            {
                // The new scene's first frame: its scripts' Start runs before the player looks.
                Step(1);
            }
            StringBuilder sb = new StringBuilder(answer);
            // Reports each error once, in the order logged, by moving errorsSeen up to the count.
            for (; errorsSeen < PlayerLoop.Errors.Count; errorsSeen++)
            {
                sb.AppendLine().Append("script error: " + PlayerLoop.Errors[errorsSeen].Message);
            }
            if (PlayerLoop.LoadError != null)
            {
                // Cleared once shown, so the next command does not repeat it.
                sb.AppendLine().Append(PlayerLoop.LoadError + "; staying in " + PlayerLoop.SceneName);
                PlayerLoop.LoadError = null;
            }
            if (PlayerLoop.SceneName != scene)
            {
                sb.AppendLine().Append("scene: " + PlayerLoop.SceneName);
            }
            // Entries past the count taken before the command are the URLs this command opened.
            foreach (string url in Application.OpenedUrls.Skip(urls))
            {
                sb.AppendLine().Append("opened url: " + url);
            }
            // Trim also drops the leading line break when the command's own answer was empty.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// verb is the first word, args the words after it, line the whole trimmed text. Every
        /// branch that acts runs at least one frame, except key, tilt and pause, whose effect shows
        /// at the next frame.
        /// </summary>
        private string Command(string verb, string[] args, string line)
        {
            // Names may hold spaces ("Bip001 Head"): a single name is the rest of the line.
            string rest = line.Substring(verb.Length).Trim();
            switch (verb)
            {
                case "tap":
                    {
                        // Hidden or disabled buttons with the same path are passed over; the first
                        // active, enabled one is tapped.
                        tk2dUIItem item = Item(rest);
                        if (item == null)
                        {
                            return "no button " + rest + " is shown";
                        }
                        item.SimulateClick();
                        Step(1);
                        return "tapped " + PathOf(item.gameObject);
                    }
                case "down":
                    {
                        tk2dUIItem item = Item(rest);
                        // Reset on every down, before the target is known, so a later up counts
                        // only moves made after this press.
                        pointerMoved = false;
                        if (item != null)
                        {
                            pressed = item;
                            // The pointer goes down at the item's screen point before Press, so
                            // Input already shows the finger there when the item handles it.
                            Pointer(true, ScreenPoint(item.gameObject));
                            item.Press();
                            Step(1);
                            return "pressed " + PathOf(item.gameObject);
                        }
                        // No UI item matched: a collider is touched through the pointer only, and
                        // pressed is not set, so up just lifts the finger.
                        Collider c = ColliderOf(rest);
                        if (c == null)
                        {
                            return "nothing named " + rest + " to touch";
                        }
                        Pointer(true, ScreenPoint(c));
                        Step(1);
                        return "touching " + c.name;
                    }
                case "move":
                    {
                        Vector3 to;
                        float x, y;
                        // Exactly two invariant-culture numbers are screen coordinates, e.g. "move
                        // 120 40.5" gives (120, 40.5, 0); anything else, even two words such as
                        // "Left Hand", is read as a collider name.
                        if (args.Length == 2 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                        {
                            to = new Vector3(x, y, 0);
                        }
                        else
                        {
                            Collider c = ColliderOf(rest);
                            if (c == null)
                            {
                                return "nothing named " + rest + " to move to";
                            }
                            to = ScreenPoint(c);
                        }
                        pointerMoved = true;
                        Pointer(true, to);
                        Step(1);
                        return "finger at " + to;
                    }
                case "up":
                    {
                        Pointer(false, Input.mousePosition);
                        if (pressed != null)
                        {
                            tk2dUIItem item = pressed;
                            // Cleared before Release, so a Release that throws still leaves no
                            // held item.
                            pressed = null;
                            item.Release(!pointerMoved);
                        }
                        Step(1);
                        return "released";
                    }
                case "type":
                    {
                        // The path is the first word only, so it cannot hold spaces; the text is
                        // everything after its first occurrence in the line, e.g. "type Form/Name
                        // Ann Lee" types "Ann Lee".
                        tk2dUITextInput input = Find(args[0]).Select(g => g.GetComponent<tk2dUITextInput>()).FirstOrDefault(t => t != null);
                        if (input == null)
                        {
                            return "no text input " + args[0] + " is shown";
                        }
                        string text = line.Substring(line.IndexOf(args[0], StringComparison.Ordinal) + args[0].Length).Trim();
                        input.Type(text);
                        Step(1);
                        return "typed \"" + text + "\"";
                    }
                case "key":
                    // Both arrows are set each time, so at most one is held; any word other than
                    // left or right, such as none, releases both until the next key command.
                    Input.SetKey(KeyCode.LeftArrow, args[0] == "left");
                    Input.SetKey(KeyCode.RightArrow, args[0] == "right");
                    return "key " + args[0];
                case "tilt":
                    // Only the x axis is tilted, y and z become zero, and the value holds until
                    // the next tilt.
                    Input.acceleration = new Vector3(float.Parse(args[0], CultureInfo.InvariantCulture), 0, 0);
                    return "tilt " + args[0];
                case "step":
                    {
                        // Without a count one frame runs; int.Parse uses the current culture, and
                        // a zero or negative count runs none.
                        int n = args.Length > 0 ? int.Parse(args[0]) : 1;
                        Step(n);
                        return "stepped " + n;
                    }
                case "hit":
                case "part":
                    {
                        Collider a = ColliderOf(args[0]), b = ColliderOf(args[1]);
                        if (a == null || b == null)
                        {
                            return "no collider named " + (a == null ? args[0] : args[1]);
                        }
                        if (verb == "hit")
                        {
                            Physics.BeginContact(a, b);
                        }
                        else
                        {
                            Physics.EndContact(a, b);
                        }
                        Step(1);
                        return (verb == "hit" ? "touching: " : "apart: ") + a.name + ", " + b.name;
                    }
                case "pause":
                    // Pausing saves PlayerPrefs without running a frame; resume runs one so the
                    // unpaused game updates before the answer.
                    PlayerLoop.Pause(true);
                    PlayerPrefs.Save();
                    return "paused";
                case "resume":
                    PlayerLoop.Pause(false);
                    Step(1);
                    return "resumed";
                case "show":
                    return Show();
                case "quit":
                    // Only saves; nothing is stopped and later commands still work.
                    PlayerPrefs.Save();
                    return "saved";
                default:
                    // Any unknown verb, such as help, answers with this list.
                    return "commands: tap PATH, down PATH|NAME, move PATH|NAME|X Y, up, type PATH TEXT, key left|right|none, tilt X, step [N], hit A B, part A B, pause, resume, show, quit";
            }
        }

        public void Step(int n)
        {
            for (int i = 0; i < n; i++)
            {
                PlayerLoop.Step();
            }
        }

        /// <summary>
        /// Keeps mouse and touch input in step: one touch while the button is down, none once it is
        /// up, both at the same position.
        /// </summary>
        private static void Pointer(bool down, Vector3 at)
        {
            Input.mousePosition = at;
            Input.SetMouseButton(0, down);
            Input.touchCount = down ? 1 : 0;
        }

        private static Vector3 ScreenPoint(Collider c)
        {
            // Uses the main camera; with no main camera this throws, and Do turns that into an
            // error answer.
            return Camera.main.WorldToScreenPoint(c.transform.position);
        }

        /// <summary>Where a UI item shows: through the camera it hangs under.</summary>
        private static Vector3 ScreenPoint(GameObject ui)
        {
            // Walks from the item itself up through its parents to the nearest Camera component;
            // with none, the pointer stays where it was.
            Camera cam = null;
            for (Transform t = ui.transform; t != null && cam == null; t = t.parent)
            {
                cam = t.GetComponent<Camera>();
            }
            return cam == null ? Input.mousePosition : cam.WorldToScreenPoint(ui.transform.position);
        }

        public static string PathOf(GameObject go)
        {
            // Joins names from the root down, e.g. a Play object under Menu under UI gives
            // UI/Menu/Play.
            return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
        }

        /// <summary>Active objects whose path ends with the given names.</summary>
        public static IEnumerable<GameObject> Find(string path)
        {
            // Matches whole trailing segments: "Menu/Play" finds UI/Menu/Play but not
            // UI/MainMenu/Play. Only objects active in the hierarchy are searched, and results
            // come lazily.
            string[] want = path.Split('/');
            // The roots are copied so objects created or destroyed while a caller consumes the
            // results do not break this loop.
            foreach (GameObject root in PlayerLoop.Roots.ToList())
            {
                foreach (Transform t in root.GetComponentsInChildren<Transform>())
                {
                    string[] have = PathOf(t.gameObject).Split('/');
                    if (have.Length >= want.Length && have.Skip(have.Length - want.Length).SequenceEqual(want))
                    {
                        yield return t.gameObject;
                    }
                }
            }
        }

        public static tk2dUIItem Item(string path)
        {
            return Find(path).Select(g => g.GetComponent<tk2dUIItem>()).FirstOrDefault(i => i != null && i.isActiveAndEnabled);
        }

        /// <summary>Of several colliders with the name, one the main camera sees comes first.</summary>
        public static Collider ColliderOf(string path)
        {
            Camera cam = Camera.main;
            // On-screen colliders rank 0 and others 1; OrderBy is stable, so within a rank Find's
            // order holds. Two colliders named Coin, the first off screen and the second on it,
            // give the second; with no main camera all rank 1 and the first found wins.
            return Find(path).Select(g => g.GetComponent<Collider>()).Where(c => c != null && c.enabled)
                .OrderBy(c => cam != null && OnScreen(cam.WorldToScreenPoint(c.transform.position)) ? 0 : 1).FirstOrDefault();
        }

        private static bool OnScreen(Vector3 p)
        {
            // Edges count as on screen, and depth is not checked, so only x and y decide.
            return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
        }

        /// <summary>The sprite a button shows, its own or a child's, as " [name]".</summary>
        private static string Icon(GameObject button)
        {
            // Searches the button and its active children in order and takes the first sprite name
            // that is not null.
            string sprite = button.GetComponentsInChildren<tk2dBaseSprite>().Select(s => s.CurrentSprite).FirstOrDefault(n => n != null);
            return sprite == null ? string.Empty : " [" + sprite + "]";
        }

        /// <summary>The scene, its visible texts, buttons and windows, opened URLs and listed notifications.</summary>
        public static string Show()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("scene: " + PlayerLoop.SceneName);
            // Every active object, roots and then children depth first; this one list serves all
            // the sections below, and no frame is run.
            List<GameObject> shown = PlayerLoop.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject).ToList();
            foreach (GameObject go in shown)
            {
                if (go.tag == "warningwindow" || go.tag == "rateuswindow")
                {
                    sb.AppendLine("window: " + go.name);
                }
            }
            sb.AppendLine("texts:");
            foreach (tk2dTextMesh t in shown.Select(g => g.GetComponent<tk2dTextMesh>()).Where(t => t != null && !string.IsNullOrEmpty(t.text)))
            {
                // Line breaks become " / " so each text stays on one output line.
                sb.AppendLine("  " + PathOf(t.gameObject) + ": " + t.text.Replace("\n", " / "));
            }
            // Every active object with a tk2dUIItem is listed, whether or not the item itself is
            // enabled.
            sb.AppendLine("buttons: " + string.Join(", ", shown.Where(g => g.GetComponent<tk2dUIItem>() != null).Select(g => PathOf(g) + Icon(g))));
            if (Application.OpenedUrls.Count > 0)
            {
                sb.AppendLine("urls opened: " + string.Join(", ", Application.OpenedUrls));
            }
            if (EtceteraAndroid.Notifications.Count > 0)
            {
                sb.AppendLine("notifications: " + string.Join("; ", EtceteraAndroid.Notifications));
            }
            return sb.ToString().TrimEnd();
        }
    }
}
