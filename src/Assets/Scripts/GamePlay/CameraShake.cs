/*
 * Each frame while shake is above zero, the camera sits at originalPos plus a random x and y
 * offset of up to shakeAmount, and shake counts down by decreaseFactor per second. At zero it
 * snaps back to originalPos. For example, shakeCamera(0.5) with decreaseFactor 1 jitters for about
 * half a second.
 */
using UnityEngine;

/// <summary>
/// CameraShake.cs
/// The gameplay camera (a tk2dCamera on the same object): follows the player and shakes for the time set in shake.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public static CameraShake Instance;
    public Transform camTransform;
    public float shake = 0f;
    public float shakeAmount = 5f;
    public float decreaseFactor = 1f;
    public bool isGray;
    Vector3 originalPos;

    void Awake()
    {
        Instance = this;
        if (camTransform == null)
        {
            camTransform = transform;
        }
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shake > 0)
        {
            camTransform.localPosition = originalPos + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * shakeAmount;
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0f;
            camTransform.localPosition = originalPos;
        }
    }

    public void shakeCamera(float time)
    {
        shake = time;
    }

    public void setFollowTarget(float x, float y, float z)
    {
        originalPos = new Vector3(x, y, z);
        // During a shake only the base point moves, and Update applies it together with the
        // jitter, so following the player does not cancel the shake.
        if (shake <= 0)
        {
            camTransform.localPosition = originalPos;
        }
    }

    public void turnOnGrayEffect()
    {
        isGray = true;
    }
}
