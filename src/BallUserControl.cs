using UnityEngine;


public class BallUserControl : MonoBehaviour
{
    private Ball ball;                            // Reference to the ball controller.
    private Vector3 move;
    private Transform cam;                         // A reference to the main camera in the scenes transform
    private Vector3 camForward;                    // The current forward direction of the camera
    private bool jump;                             // Whether the jump button is currently pressed


    void Awake()
    {
        // Set up the reference.
        ball = GetComponent<Ball>();

        // get the transform of the main camera
        if (Camera.main != null)
        {
            cam = Camera.main.transform;
        }
        else
        {
            Debug.LogWarning(
                "Warning: no main camera found. Ball needs a Camera tagged \"MainCamera\", for camera-relative controls.");
        }
    }


    private void Update()
    {
        // Input is read in Update, once per rendered frame, and stored so that FixedUpdate can
        // apply it at the physics rate.
        jump = CrossPlatformInput.GetButton("Jump");
		
		float horizontalAxis = CrossPlatformInput.GetAxis ("Horizontal");
        float verticalAxis = CrossPlatformInput.GetAxis ("Vertical");
		
        // calculate move direction to pass to character
        if (cam != null)
        {
            // calculate camera relative direction to move:
            camForward = Vector3.Scale(cam.forward, new Vector3(1, 0, 1)).normalized;
            // The camera forward is flattened onto the ground plane. Normalizing keeps diagonal
            // input at length 1 instead of about 1.41. Zero input stays zero.
            move = (verticalAxis*camForward + horizontalAxis*cam.right).normalized;
        }
        else
        {
            // we use world-relative directions in the case of no main camera
            move = (verticalAxis*Vector3.forward + horizontalAxis*Vector3.right).normalized;
        }

    }

    /// <summary>
    /// Move runs at the physics rate with the last values read in Update.
    /// </summary>
    private void FixedUpdate()
    {
        // Call the Move function of the ball controller
        ball.Move(move, jump);
    }
}
