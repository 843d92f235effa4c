using System.IO;
using UnityEngine;

/// <summary>
/// SaveLoadStateGame.cs
/// Keeps the player's saved game (DataStateGame) in a file under Application.persistentDataPath.
/// </summary>
public class SaveLoadStateGame
{
    private static SaveLoadStateGame instance;
    public DataStateGame dataStateGame;

    public static SaveLoadStateGame Instance()
    {
        if (instance == null)
        {
            instance = new SaveLoadStateGame();
            instance.Load();
        }
        return instance;
    }

    static string pathSave()
    {
        return Path.Combine(Application.persistentDataPath, "dataStateGame.json");
    }

    public void Load()
    {
        if (File.Exists(pathSave()))
        {
            dataStateGame = JsonUtility.FromJson<DataStateGame>(File.ReadAllText(pathSave()));
        }
        else
        {
            dataStateGame = new DataStateGame();
        }
    }

    public void Save()
    {
        File.WriteAllText(pathSave(), JsonUtility.ToJson(dataStateGame));
    }

    // A restart: the next Instance() reads the saved file again.
    public static void Reload()
    {
        instance = null;
    }
}
