// A plain stand-in for the Unity player's loop: scene loading, Awake/Start/Update, coroutines, time,
// input and the end-of-frame destroy. Not Unity; the host drives it one frame at a time.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> toDestroy = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool loading;
        internal static int sceneToLoad = -1;
        public static int frameCount, loadedAt;

        // Calls Awake on the behaviours of an object and its children that are active and not yet awake.
        internal static void awaken(GameObject obj)
        {
            if (loading || !obj.activeInHierarchy || obj.destroyed)
            {
                return;
            }
            foreach (Component component in obj.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && !behaviour.awoken)
                {
                    behaviour.awoken = true;
                    behaviour.send("Awake");
                }
            }
            foreach (Transform child in obj.transform.children.ToArray())
            {
                awaken(child.gameObject);
            }
        }

        public static void loadScene(int index)
        {
            foreach (GameObject obj in objects.ToArray())
            {
                destroyTree(obj);
            }
            toDestroy.Clear();
            coroutines.Clear();
            Physics2D.touching.Clear();
            sceneToLoad = -1;
            loadedAt = frameCount;
            SceneManager.current = index;
            loading = true;
            SceneManager.builders[index]();
            loading = false;
            foreach (GameObject obj in objects.ToArray())
            {
                if (obj.transform.parent == null)
                {
                    awaken(obj);
                }
            }
        }

        public static void frame()
        {
            frameCount++;
            Time.deltaTime = Time.timeScale / 60f;
            Time.now += Time.deltaTime;
            Time.time = (float)Time.now;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject obj in objects.ToArray())
            {
                foreach (Component component in obj.components.ToArray())
                {
                    if (component is MonoBehaviour)
                    {
                        behaviours.Add((MonoBehaviour)component);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (running(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.send("Start");
                }
            }
            if (Time.deltaTime > 0)
            {
                Physics2D.step();
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (running(behaviour) && behaviour.started)
                {
                    behaviour.send("Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.owner.destroyed)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.frame != frameCount && Time.now >= coroutine.resumeAt && !coroutine.step())
                {
                    coroutines.Remove(coroutine);
                }
            }
            foreach (GameObject obj in toDestroy.ToArray())
            {
                destroyTree(obj);
            }
            toDestroy.Clear();
            if (sceneToLoad >= 0)
            {
                loadScene(sceneToLoad);
            }
        }

        static bool running(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        static void destroyTree(GameObject obj)
        {
            obj.destroyed = true;
            objects.Remove(obj);
            foreach (Component component in obj.components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in obj.transform.children)
            {
                destroyTree(child.gameObject);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Each frame sets this to timeScale / 60, a fixed step, unlike Unity, where it is the
        /// measured length of the last frame times timeScale.
        /// </summary>
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
        internal static double now;
    }

    public static class Input
    {
        public static List<string> keysDown = new List<string>();
        public static bool mouseDown, mouseHeld;

        /// <summary>
        /// Any string is accepted as a key name here, whereas Unity throws for a name it does not
        /// know.
        /// </summary>
        public static bool GetKeyDown(string key)
        {
            return keysDown.Contains(key);
        }

        /// <summary>
        /// Only button 0 can ever read as pressed here, unlike Unity, where buttons 1 and 2 are the
        /// right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }
    }
}
