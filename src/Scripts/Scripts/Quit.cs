using UnityEngine;

public class Quit : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void QuitNow()
    {
        Application.Quit();
    }

    /// <summary>
    /// Hides rather than destroys, so the object can be shown again.
    /// </summary>
    void Cancel()
    {
        gameObject.SetActive(false);
    }
}
