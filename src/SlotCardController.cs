/*
 * Empty component whose Start and Update hooks do nothing when Unity calls them.
 */
using UnityEngine;

public class SlotCardController : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
