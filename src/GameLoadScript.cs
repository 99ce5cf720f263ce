/*
 * Empty MonoBehaviour whose Start does nothing, so attaching it changes nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameLoadScript : MonoBehaviour
{
    void Start()
    {
    }
}
