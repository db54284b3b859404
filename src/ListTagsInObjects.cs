/*
 * Asset holding an editable array of tag strings for objects.
 */
using UnityEngine;

[CreateAssetMenu( menuName = "Type of Data List/List of Tags for Objects")]
public class ListTagsInObjects : ScriptableObject{
    public string[] TagObject = new string[ 0 ];
}
