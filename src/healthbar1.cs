/*
 * Shows health on a UI slider and colours the fill with the gradient at the slider's normalized
 * value.
 */
using UnityEngine;
using UnityEngine.UI;

public class healthbar1 : MonoBehaviour
{
    public Slider slider;
    public Gradient gradient;

    public Image fill;
    private int currentHealth;



    public VectorValue playerStorage;

    void Start(){
        slider.value = playerStorage.health;
    }

    public void SetMaxHealth(int health) {
        slider.maxValue = health;
        fill.color = gradient.Evaluate(1f);
    }

    public void SetHealth (int health) {
        slider.value = health;
        currentHealth = health;

        // With a max of 100 and health of 25, normalizedValue is 0.25, so the fill takes the
        // colour a quarter of the way along the gradient.
        fill.color = gradient.Evaluate(slider.normalizedValue);
    }

    public int GetHealth() {
        return currentHealth;
    }

}
