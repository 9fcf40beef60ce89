/*
 * Holds the scene's cars as an array, indexed by car number.
 */
using UnityEngine;

public class GameManger : MonoBehaviour
{
    public GameObject[] car;
}
