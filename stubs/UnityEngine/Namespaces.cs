// Stand-in for namespaces of the game engine (not the real engine) that the game's scripts import
// without using any of their types: each holds one internal placeholder so that the `using` compiles.
namespace UnityEngine.SceneManagement { internal static class Placeholder { } }
namespace UnityEngine.Events { internal static class Placeholder { } }
namespace UnityEngine.EventSystems { internal static class Placeholder { } }
namespace UnityEngine.Networking { internal static class Placeholder { } }
namespace UnityEngine.SocialPlatforms { internal static class Placeholder { } }
