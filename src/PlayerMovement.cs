using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{

    public float Speed = 1.5f;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Caps the step at 0.05 units per sixtieth of a second, so the default of 1.5 acts as 0.05.
        Speed = Mathf.Clamp(Speed, 0, 0.05f);
        // Scales the step by the frame's time, so the player moves as fast at any frame rate.
        float step = Speed * Time.deltaTime * 60;
        // Keys add together, so moving diagonally moves on both axes in the same frame.
        if (Input.GetKey(KeyCode.A))
        {
            transform.position += new Vector3(-step, 0, 0);
        }

        if (Input.GetKey(KeyCode.D))
        {
            transform.position += new Vector3(step, 0, 0);
        }

        if (Input.GetKey(KeyCode.W))
        {
            transform.position += new Vector3(0, step, 0);
        }

        if (Input.GetKey(KeyCode.S))
        {
            transform.position += new Vector3(0, -step, 0);
        }
    }
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Trap")
        {
        }

        if (other.gameObject.tag == "Goal")
        {
            Debug.Log("GoalHit");
            // These scene names must exist in the build settings to load.
            SceneManager.LoadScene("Easy");
        }
        
        if (other.gameObject.tag == "NormalGoal")
        {
            Debug.Log("NormalHit");
            SceneManager.LoadScene("YouWin");
        }
    }
}
