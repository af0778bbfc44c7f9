/*
 * Shows a speaker's dialogue one sentence at a time. StartDialogue opens the box and queues every
 * sentence without showing any of them. Each DisplayNextSentance call then types the next sentence
 * one letter per frame, and an empty queue closes the box. Start creates the queue, so it must run
 * before StartDialogue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour
{
    public Text nameText;
    public Text dialogueText;
    public Animator animator;

    private Queue<string> sentences;


    void Start()
    {
        sentences = new Queue<string>();
    }

    public void StartDialogue(Dialogues dialogue)
    {

        animator.SetBool("IsOpen", true);
        nameText.text = dialogue.name;

        sentences.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }
    }
    public void DisplayNextSentance()
    {
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }
        string sentence = sentences.Dequeue();
        // Stops a sentence still being typed, so two coroutines never write into the same text at
        // once.
        StopAllCoroutines();
        StartCoroutine(TypeSentance(sentence));
    }
    IEnumerator TypeSentance(string sentence)
    {
        dialogueText.text = "";
        foreach (char letter in sentence)
        {
            dialogueText.text += letter;
            yield return null;
        }
    }
    void EndDialogue()
    {
        animator.SetBool("IsOpen", false);
    }
}
