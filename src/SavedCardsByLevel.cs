/*
 * Empty component whose Start and Update hooks do nothing when Unity calls them.
 */
using UnityEngine;

public class SavedCardsByLevel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
