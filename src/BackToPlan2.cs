using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToPlan2 : MonoBehaviour
{
    public int sceneBuildIndex;
    public VectorValue playerStorage;
    public inventorynew inventory;
    public ClockUI clock;

    void OnTriggerEnter2D(Collider2D other)
    {
        print("Trigger Entered");
        // Only a collider tagged Player causes the switch to Plan2.
        if (other.tag == "Player")
        {
            // The clock and items are saved before loading. initialValue stays the Plan2 spot
            // saved at the door that led here.
            playerStorage.pen = inventory.hasObject(0);
            playerStorage.laptop = inventory.hasObject(1);
            playerStorage.book = inventory.hasObject(2);
            playerStorage.day = clock.day;
            SceneManager.LoadScene("Plan2");
        }
    }
}
