using UnityEngine;

/// <summary>
/// Component has no fields and does nothing each frame.
/// </summary>
public class ExitScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
