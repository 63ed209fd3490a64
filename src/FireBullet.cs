/*
 * Spawns a projectile and a sound-wave object one unit from this object toward the pressed arrow
 * key's direction. Each shoot method places both objects at the same point with the same rotation,
 * parents the sound wave to the projectile, and schedules both for removal after two seconds.
 * shootPos is scratch state that each shot overwrites.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireBullet : MonoBehaviour
{
    public GameObject BulletPrefab;
    public GameObject SoundPrefab;
    
    /// <summary>
    /// Shared by all four shoot methods and holds only the latest spawn point.
    /// </summary>
    private Vector3 shootPos = new Vector3();
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only in the frame a key goes down, so holding a key fires once, while
        // pressing several arrows in one frame fires several shots.
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            ShootForward();
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            ShootUp();
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            ShootDown();
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ShootLeft();
        }
    }

    void ShootForward()
    {
        shootPos = new Vector3(transform.position.x + 1, transform.position.y, transform.position.z);
        GameObject bullet = Instantiate(BulletPrefab, shootPos, transform.rotation);
        GameObject soundwave = Instantiate(SoundPrefab, shootPos, transform.rotation);
        // Parenting makes the sound wave move along with the projectile.
        soundwave.transform.parent = bullet.transform;
        
        // Both objects go away after two seconds even if nothing is hit.
        Destroy(soundwave, 2f);
        Destroy(bullet, 2f);
    }

    void ShootUp()
    {
        shootPos = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        // A 90 degree turn about z points the object's local right axis up.
        GameObject bullet = Instantiate(BulletPrefab, shootPos, Quaternion.Euler(0,0,90));
        GameObject soundwave = Instantiate(SoundPrefab, shootPos, Quaternion.Euler(0,0,90));
        soundwave.transform.parent = bullet.transform;
        
        Destroy(soundwave, 2f);
        Destroy(bullet, 2f);
    }
    
    void ShootDown()
    {
        shootPos = new Vector3(transform.position.x, transform.position.y - 1, transform.position.z);
        GameObject bullet = Instantiate(BulletPrefab, shootPos, Quaternion.Euler(0,0,-90));
        GameObject soundwave = Instantiate(SoundPrefab, shootPos, Quaternion.Euler(0,0,-90));
        soundwave.transform.parent = bullet.transform;
        
        Destroy(soundwave, 2f);
        Destroy(bullet, 2f);
    }
    
    void ShootLeft()
    {
        shootPos = new Vector3(transform.position.x - 1, transform.position.y, transform.position.z);
        // This rotation turns local right (1,0,0) into world left (-1,0,0).
        GameObject bullet = Instantiate(BulletPrefab, shootPos, Quaternion.Euler(180,180,0));
        GameObject soundwave = Instantiate(SoundPrefab, shootPos, Quaternion.Euler(180,180,0));
        soundwave.transform.parent = bullet.transform;
        
        Destroy(soundwave, 2f);
        Destroy(bullet, 2f);
    }
    
    
}
