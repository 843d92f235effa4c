using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// LockScene.cs
/// The loading cover that stays across scenes: shows itself, loads the named scene and remembers it.
/// </summary>
public class LockScene : MonoBehaviour
{
    public static LockScene Instance;
    public static string currentScreen = "IntroScreen";

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LoadLevel(string nameScene)
    {
        gameObject.SetActive(true);
        Time.timeScale = 1f;
        currentScreen = nameScene;
        SceneManager.LoadScene(nameScene);
    }
}
