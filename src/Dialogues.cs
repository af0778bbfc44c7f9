/*
 * Serializable speaker name and sentence list that DialogueManager queues and shows.
 */
using UnityEngine;

[System.Serializable]
public class Dialogues
{
    public string name;
    [TextArea(3, 10)]
    public string[] sentences;

}
