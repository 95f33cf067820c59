// Stands in for Unity's scene manager, which is not rebuilt; scenes are not written.
namespace UnityEngine.SceneManagement;

public record struct Scene(string name);

public static class SceneManager
{
    static Scene active;

    public static void LoadScene(string sceneName)
    {
        Engine.Objects.Clear();
        Engine.Routines.Clear();
        active = new(sceneName);
    }

    public static Scene GetActiveScene() => active;
}
