/*
 * Loads the scene whose build index is three below the active one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class quitMenu : MonoBehaviour
{
    public void quitGame() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 3);
    }

}
