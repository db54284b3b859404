/*
 * Sets Time.timeScale back to 1 on Awake and whenever Restore is called.
 */
using UnityEngine;

public class GameTimeRestorer : MonoBehaviour {
    private void Awake() {

        this.Restore();
    }

    public void Restore() {

        if (Time.timeScale != 1f) {

            Time.timeScale = 1f;
        }
    }
}
