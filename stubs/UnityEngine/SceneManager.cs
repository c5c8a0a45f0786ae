// Stand-in for Unity's scene manager (not Unity itself): the load happens at the end of the frame,
// and the host builds the named scene's objects.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);
    }
}
