using UnityEngine;


public class PlaySoundInAnimation : MonoBehaviour
{

}//end Class
