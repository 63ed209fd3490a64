using UnityEngine;

public class BulletScript : MonoBehaviour
{
    public Light bloop;

    private float timeElapsed;




    public float speed = 1.5f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves along the bullet's local right axis, so the spawn rotation alone sets the
        // direction of travel.
        transform.Translate(Vector3.right * Time.deltaTime * speed);
    }

    void CreateLight()
    {
        // Offset by -2 on z so the light sits on the camera side, which stays at z = -40.
        Light flash = Instantiate(bloop, new Vector3(transform.position.x, transform.position.y, transform.position.z-2), bloop.transform.rotation);
        // The flash lasts 2 seconds whether or not the bullet still exists.
        Destroy(flash.gameObject, 2f);
    }

    /// <summary>
    /// Any trigger contact lights the spot and removes the bullet, so each bullet flashes once at
    /// most.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        CreateLight();
        Destroy(gameObject);
    }
}
