using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToPlan2 : MonoBehaviour
{
    public int sceneBuildIndex;

    void OnTriggerEnter2D(Collider2D other)
    {
        print("Trigger Entered");
        // Only a collider tagged Player causes the switch to Plan2.
        if (other.tag == "Player")
        {
            SceneManager.LoadScene("Plan2");
        }
    }
}
