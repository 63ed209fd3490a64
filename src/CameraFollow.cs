using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject Player;
    private Camera camera;
    /// <summary>
    /// The camera keeps this fixed depth and tracks only the player's x and y.
    /// </summary>
    private float pos = -40;
    // Start is called before the first frame update
    void Start()
    {
        camera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
            // This reads Player every frame, so Player must be assigned in the inspector.
            camera.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y, pos);

    }
}
