using UnityEngine;


public class FruitKillerLanguage : MonoBehaviour {

    // For the languages Chinese and Russian
    // Destroy fruits that fall
    // Lifer version in GrabFruits.cs - OnTriggerEnter2D

    private void OnTriggerEnter2D(Collider2D other)
    {
        // There is no tag check, so any object entering this trigger is destroyed.
        Destroy(other.gameObject);
    }

}
