// Stand-in for UnityEngine's yield instructions, AsyncOperation and SceneManagement, written for this project.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime;
        readonly double until;
        public WaitForSecondsRealtime(float time) { waitTime = time; until = Time.realtimeSinceStartupAsDouble + time; }
        public override bool keepWaiting => Time.realtimeSinceStartupAsDouble < until;
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; protected internal set; }
        /// <summary>
        /// In this stub progress jumps straight from 0 to 1, and allowSceneActivation is never
        /// read. In Unity progress climbs during the load, and setting allowSceneActivation false
        /// holds the load at 0.9.
        /// </summary>
        public float progress => isDone ? 1 : 0;
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly string sceneName;
        readonly int index;
        internal Scene(string name, int index) { sceneName = name; this.index = index; }
        public string name => sceneName;
        public int buildIndex => index;
        /// <summary>
        /// Only the active scene counts as loaded here, while Unity counts every scene currently
        /// loaded.
        /// </summary>
        public bool isLoaded => this == EngineLoop.ActiveScene;
        public bool IsValid() => sceneName != null;
        public GameObject[] GetRootGameObjects()
        {
            Scene me = this;
            return EngineLoop.objects.Where(g => g.transform.parent == null && g.scene == me).ToArray();
        }
        public static bool operator ==(Scene a, Scene b) => a.sceneName == b.sceneName && a.index == b.index;
        public static bool operator !=(Scene a, Scene b) => !(a == b);
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => (sceneName ?? "").GetHashCode();
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        internal static void RaiseLoaded(Scene s) => sceneLoaded?.Invoke(s, LoadSceneMode.Single);
        public static int sceneCountInBuildSettings => EngineLoop.SceneCount;
        public static Scene GetActiveScene() => EngineLoop.ActiveScene;
        public static Scene GetSceneByBuildIndex(int i) => new Scene(EngineLoop.SceneName(i), i);
        // Like Unity, the load happens at the end of the frame.
        public static void LoadScene(string name) => EngineLoop.RequestLoad(name);
        public static void LoadScene(int index) => EngineLoop.RequestLoad(EngineLoop.SceneName(index) ?? "#" + index);
        public static AsyncOperation LoadSceneAsync(string name) { LoadScene(name); return new SceneLoad(); }
        public static AsyncOperation LoadSceneAsync(int index) { LoadScene(index); return new SceneLoad(); }
        class SceneLoad : AsyncOperation { public SceneLoad() { EngineLoop.Post(() => isDone = true); } }
    }
}
