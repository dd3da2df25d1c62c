using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Does the engine's part for the scripts: loads the scenes, runs the frames and turns typed
    /// commands into touches, tilt, keys and time.
    /// </summary>
    public class Host
    {
        readonly TextWriter output;
        bool loaded;

        public Host(TextWriter output, string scene)
        {
            this.output = output;
            Engine.Reset();
            Engine.output = output;
            Engine.sceneLoaded = name =>
            {
                output.WriteLine("scene " + name);
                loaded = true;
            };
            Scenes.Register();
            if (!Application.scenes.ContainsKey(scene))
            {
                output.WriteLine("error: there is no scene named '" + scene + "'; starting at Title");
                scene = "Title";
            }
            Engine.Load(scene);
            FirstFrame();
        }

        /// <summary>Runs frames until the scene last loaded has had its first frame, as Unity shows no scene before it.</summary>
        void FirstFrame()
        {
            while (loaded)
            {
                loaded = false;
                Engine.Frame();
            }
        }

        public void Do(string line)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string arg = words.Length > 1 ? words[1].Trim() : null;
            float number = 0;
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "tap" when arg != null:
                    Tap(arg);
                    break;
                case "tilt" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number):
                    Input.acceleration = new Vector3(0, number, 0);
                    break;
                case "key":
                    Input.keys.Clear();
                    if (arg != null) Input.keys.Add(arg);
                    break;
                case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number):
                    for (int i = 0; i < Math.Round(number / Time.deltaTime); i++) Engine.Frame();
                    break;
                case "show":
                    Show();
                    break;
                default:
                    output.WriteLine("unknown command: " + line.Trim() + " (tap NAME, tilt Y, key [NAME], wait SECONDS, show)");
                    break;
            }
            FirstFrame();
        }

        /// <summary>
        /// A touch on the object's screen point, begun in one frame and ended in the next; one more
        /// frame, untouched and after the first frame of a scene the touch loaded, lets the scene
        /// show what the touch did.
        /// </summary>
        void Tap(string name)
        {
            GameObject target = GameObject.Find(name);
            if (!target)
            {
                output.WriteLine("cannot tap " + name + ": no such object is shown");
                return;
            }
            Vector3 point = Camera.main.WorldToScreenPoint(target.transform.position);
            if (point.x < 0 || point.x > 480 || point.y < 0 || point.y > 320)
            {
                output.WriteLine("cannot tap " + name + ": it is off-screen");
                return;
            }
            foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
            {
                Input.touches = new[] { new Touch { position = new Vector2(point.x, point.y), phase = phase } };
                Engine.Frame();
            }
            Input.touches = new Touch[0];
            FirstFrame();
            Engine.Frame();
        }

        void Show()
        {
            output.WriteLine("scene " + Application.loadedLevelName);
            foreach (GameObject o in Engine.Objects.Where(o => o.active).ToList())
            {
                Vector3 p = o.transform.position;
                string text = ((TextMesh)o.GetComponent(typeof(TextMesh)))?.text ?? ((GUIText)o.GetComponent(typeof(GUIText)))?.text;
                output.WriteLine(o.name + " " + (int)Math.Round(p.x, MidpointRounding.AwayFromZero) + " " + (int)Math.Round(p.y, MidpointRounding.AwayFromZero)
                    + (text == null ? "" : " \"" + text.Replace("\n", "\\n") + "\""));
            }
        }
    }
}
