/*
 * When the player enters this trigger, saves the player's position shifted 0.7 units right, along
 * with health, the three item flags and the clock, into the shared VectorValue. It then loads M21.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneToM21 : MonoBehaviour
{
    public PlayerMovement playerm;
    public inventorynew inventory;
    public VectorValue playerStorage;
    public ClockUI clock;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            playerStorage.initialValue = playerm.transform.position + new Vector3(0.7f, 0.0f, 0.0f);
            playerStorage.health = playerm.getHealth();
            playerStorage.pen = inventory.hasObject(0);
            playerStorage.laptop = inventory.hasObject(1);
            playerStorage.book = inventory.hasObject(2);
            playerStorage.day = clock.day;

            SceneManager.LoadScene("M21");
        }
    }
}
