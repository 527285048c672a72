using UnityEngine.SceneManagement;

public class ChangeScene
{
    public static void StartChange(string scene, int type)
    {
        SceneManager.LoadScene(scene);
    }
}
