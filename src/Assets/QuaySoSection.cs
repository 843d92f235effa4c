using UnityEngine;

/// <summary>
/// Scene references for one wheel column: its start and end points and its prize transforms.
/// </summary>
public class QuaySoSection : MonoBehaviour
{

    public Transform beginPoint;
    public Transform endPoint;

    public Transform[] items;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
