using UnityEngine;

public class PlayerStats : MonoBehaviour
{
    public int score;
    public int HP;
    // Start is called before the first frame update
    void Start()
    {
        // Set in Start, so any HP value entered in the inspector is replaced by 5.
        HP = 5;
    }

    // Update is called once per frame
    void Update()
    {
        
    }   
}
