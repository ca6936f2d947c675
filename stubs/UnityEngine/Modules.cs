// A plain stand-in for Unity's sound, animator, sprites, saved preferences, log and application: only what
// the game, its host and its tests call. Not Unity. The speaker is the console: a sound prints its name.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public string clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            if (AudioListener.volume > 0)
            {
                Console.WriteLine("sound: " + clip);
            }
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    // No clips play: triggers and bools are recorded.
    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }
    }

    // Placeholder art: a sprite is its name.
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    // Kept in a file in the working folder, so that what is stored lasts between runs.
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> stored
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            string[] parts = line.Split('=');
                            values[parts[0]] = int.Parse(parts[1]);
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            int value;
            return stored.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            stored[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in stored)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(file, lines);
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            File.Delete(file);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("error: " + message);
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer, WindowsPlayer, IPhonePlayer, LinuxPlayer
    }

    public static class Application
    {
        // No browser here: the address is printed.
        public static void OpenURL(string url)
        {
            Console.WriteLine("open: " + url);
        }

        public static RuntimePlatform platform
        {
            get
            {
                if (OperatingSystem.IsMacOS())
                {
                    return RuntimePlatform.OSXPlayer;
                }
                return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;
            }
        }
    }
}
