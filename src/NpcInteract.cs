/*
 * Starts this NPC's dialogue on the first collision only, and advances any open dialogue on each
 * Space press.
 */
using UnityEngine;

public class NpcInteract : MonoBehaviour
{
    public Dialogues dialogues;
    private int hit = 0;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            FindObjectOfType<DialogueManager>().DisplayNextSentance();
        }

    }

    public void TriggerDialogues()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogues);

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (hit == 0)
        {
            FindObjectOfType<DialogueManager>().StartDialogue(dialogues);

        }
        // hit keeps counting, so later collisions never restart the dialogue.
        hit++;


    }


}
