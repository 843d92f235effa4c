/*
 * Moves this object horizontally at a constant speed in the moveRight direction. While it exists,
 * it sets the camera shake every 0.2 seconds, and it destroys itself once it has fully passed the
 * camera view on the side it is heading toward.
 */
using UnityEngine;

public class ControlSpecial : MonoBehaviour
{
    public MotaVatThe motaChinhMinh;
    public bool moveRight;
    /// <summary>
    /// Speed in units per second along local x.
    /// </summary>
    float timeSpeed = 500;

    // Start is called before the first frame update
    void Start()
    {
        motaChinhMinh.isRight = moveRight;
        // Calls to shakeCamera repeat until this object is destroyed.
        InvokeRepeating("shakeCamera", 0.0f, 0.2f);
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.Translate((moveRight? 1:-1) * timeSpeed * Time.deltaTime, 0, 0);
        if (moveRight)
        {
            // These checks treat the camera x as the view's left edge and wCamera as its width.
            // Half the object's width is added so it is fully out of view before removal.
            if (this.transform.position.x > CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera + motaChinhMinh.widthVatThe/2)
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            if (this.transform.position.x < CameraShake.Instance.camTransform.position.x - motaChinhMinh.widthVatThe/2)
            {
                Destroy(this.gameObject);
            }
        }
    }
    private void shakeCamera()
    {
        // Sets the value rather than adding to it, so the shake amount stays at 0.1 however long
        // this runs.
        CameraShake.Instance.shake = 0.1f;
    }
}
