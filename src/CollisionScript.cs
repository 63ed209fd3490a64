using UnityEngine;
using UnityEngine.SceneManagement;

public class CollisionScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// Tags are checked one after another; a tag matching nothing does nothing.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Trap")
        {
        }

        if (other.gameObject.tag == "TutorialGoal")
        {
            // The tutorial goal leads to the normal level, and the normal goal leads to the win
            // screen.
            SceneManager.LoadScene("NormalLevel");
        }
        
        if (other.gameObject.tag == "NormalGoal")
        {
            SceneManager.LoadScene("YouWinScreen");
        }
    }
    
    
}
