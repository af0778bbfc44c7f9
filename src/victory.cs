using UnityEngine;
using UnityEngine.SceneManagement;

public class victory : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Returns to the menu after 35 seconds, unless Escape does so first.
        Invoke("theEnd", 35);

    }

    // Update is called once per frame
    void Update()
    {
       if(Input.GetKeyDown(KeyCode.Escape)) {
            SceneManager.LoadScene("Menu");
        }
    }
    void theEnd() {

        SceneManager.LoadScene("Menu");
        
    }
}
