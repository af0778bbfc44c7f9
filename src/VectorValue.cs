/*
 * ScriptableObject asset that carries the player's position, clock, health, item flags and
 * milestone between scene loads.
 */
using UnityEngine;

[CreateAssetMenu]
public class VectorValue : ScriptableObject
{ 
    public Vector2 initialValue;
    public float day;
    public int health;
    public bool pen;
    public bool laptop;
    public bool book;
    public int milestone;
    public int hunger;
    public bool win;
}
