// Stand-in for namespaces of the game engine (not the real engine) that the game's scripts import
// without using any of their types: each holds one internal placeholder so that the `using` compiles.
// Scene management holds the one scene and its root objects, which GameMaster hands on.
namespace UnityEngine.Events { internal static class Placeholder { } }
namespace UnityEngine.EventSystems { internal static class Placeholder { } }
namespace UnityEngine.Networking { internal static class Placeholder { } }
namespace UnityEngine.SocialPlatforms { internal static class Placeholder { } }

namespace UnityEngine.SceneManagement
{
    /// <summary>The one scene there is: every live object.</summary>
    public struct Scene
    {
        public GameObject[] GetRootGameObjects()
        {
            return global::UnityEngine.Scene.s_Objects.FindAll(go => go.transform.parent == null).ToArray();
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();
    }
}
