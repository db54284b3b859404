/*
 * Describes one obstacle group and restores its contents whenever it is enabled. ResetObstacles
 * reactivates every listed obstacle, obstructor, coin and objective. It rolls each x2Coins and
 * ScoreBoost item on its own, showing it with a 2-in-5 chance. Active marks the group as placed in
 * a track space; GroupSpacesController sets it, and OnDisable clears it, so deactivating the group
 * returns it to the free pool.
 */
using UnityEngine;

public class GroupObstacles : MonoBehaviour
{
    [Header("Obstaculos")]
    public GameObject[] Obs = new GameObject[0];

    [Header("Obstructors")]
    public GameObject[] Obstructors = new GameObject[0];

    [Header("Special Objects")]
    public GameObject[] Coins = new GameObject[0];
    public GameObject[] x2Coins = new GameObject[0];
    public GameObject[] ScoreBoost = new GameObject[0];

    [Header("Objectives")]
    public GameObject[] Objectives = new GameObject[0];

    /// <summary>
    /// Runtime-only flag, so it is hidden from the inspector; it is reset on every disable.
    /// </summary>
    [HideInInspector] public bool Active;

    private void OnEnable()
    {
        ResetObstacles();
    }

    private void OnDisable()
    {
        Active = false;
    }

    public void ResetObstacles()
    {
        for (int i = 0; i < Obs.Length; i++)
        {
            // Null slots are skipped, so empty inspector entries do not throw.
            if (Obs[i] != null)
            {
                Obs[i].SetActive(true);
            }
        }

        for (int i = 0; i < Coins.Length; i++)
        {
            if (Coins[i] != null)
            {
                Coins[i].SetActive(true);
            }
        }

        for (int i = 0; i < x2Coins.Length; i++)
        {
            // Integer Random.Range excludes its upper bound, so roll is 0 to 4. Two of the five
            // values (0 and 2) activate the item, a 40% chance each. The roll is drawn even for
            // null entries.
            int roll = Random.Range(0, 5);

            if (x2Coins[i] != null)
            {
                if (roll == 0 || roll == 2)
                {
                    x2Coins[i].SetActive(true);
                    Debug.Log("x2Coins Object : Active");
                }
                else
                {
                    x2Coins[i].SetActive(false);
                    Debug.Log("x2Coins Object : False");
                }
            }
        }

        for (int i = 0; i < ScoreBoost.Length; i++)
        {
            // Same 40% roll as x2Coins, drawn separately for each item.
            int roll = Random.Range(0, 5);

            if (ScoreBoost[i] != null)
            {
                if (roll == 0 || roll == 2)
                {
                    ScoreBoost[i].SetActive(true);
                    Debug.Log("ScoreBoost Object : Active");
                }
                else
                {
                    ScoreBoost[i].SetActive(false);
                    Debug.Log("ScoreBoost Object : False");
                }
            }
        }

        for (int i = 0; i < Obstructors.Length; i++)
        {
            if (Obstructors[i] != null)
            {
                Obstructors[i].SetActive(true);
            }
        }

        for (int i = 0; i < Objectives.Length; i++)
        {
            if (Objectives[i] != null)
            {
                Objectives[i].SetActive(true);
            }
        }
    }

}
