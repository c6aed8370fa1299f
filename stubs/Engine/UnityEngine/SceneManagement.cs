// Stand-in for UnityEngine.SceneManagement: only named by using directives here; one scene, never reloaded.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
    }
}
