using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartGame()
    {
        // Scene names must match scenes listed in the build settings.
        SceneManager.LoadScene("Test");
    }
    
    public void ReturnToTitle()
    {
        SceneManager.LoadScene("TitleScene");
    }

    /// <summary>
    /// Has no effect inside the editor, only in a built player.
    /// </summary>
    public void QuitGame()
    {
        Application.Quit();
        
    }
}
