/*
 * Resets the shared VectorValue to a new game's values when the menu starts. Its buttons then
 * either load Plan2 or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public VectorValue playerStorage;
    // Start is called before the first frame update
    void Start()
    {
        playerStorage.initialValue = new Vector3(-27, -6, 0);
        playerStorage.health = 100;
        playerStorage.pen = false;
        playerStorage.book = false;
        playerStorage.laptop = false;
        // 0.334 of a day shows as 08:00 on the clock.
        playerStorage.day = 0.334f;
        playerStorage.milestone = 0;
        
    }

    public void PlayGame () {
        SceneManager.LoadScene("Plan2");

    }

    public void QuitGame() {
        Debug.Log("QUIT!");
        Application.Quit();
    }


}
