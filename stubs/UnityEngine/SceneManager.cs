// Stand-in for Unity's engine (UnityEngine.SceneManagement), which these machines lack: the build list
// of scenes, scene loading and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>
        /// The build list: each index names the code that creates that scene's objects.
        /// </summary>
        public static List<Action> scenesInBuild = new List<Action>();

        /// <summary>
        /// The active scene's objects.
        /// </summary>
        public static List<GameObject> objects = new List<GameObject>();

        static int activeIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = activeIndex };

        /// <summary>
        /// Replaces the active scene's objects with the new scene's, then calls each behaviour's Awake.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenesInBuild.Count)
            {
                Console.Error.WriteLine("Cannot load scene: invalid build index " + sceneBuildIndex);
                return;
            }
            objects.Clear();
            activeIndex = sceneBuildIndex;
            scenesInBuild[sceneBuildIndex]();
            foreach (MonoBehaviour behaviour in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                behaviour.Call("Awake");
            }
        }

        /// <summary>
        /// One frame: Start of every active behaviour that has not started, then Update of every one
        /// still active, then the objects whose Destroy time has passed leave the scene.
        /// </summary>
        public static void RunFrame()
        {
            List<MonoBehaviour> frame = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in frame.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in frame.Where(b => b.gameObject.activeSelf))
            {
                behaviour.Call("Update");
            }
            objects.RemoveAll(o => o.destroyAt <= DateTime.Now);
        }
    }
}
