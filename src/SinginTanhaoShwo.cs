using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the sign-in badge while today is not signed, checking every 0.1 s.
/// </summary>
public class SinginTanhaoShwo : MonoBehaviour
{
    /// <summary>
    /// 1 once today is signed; the sign-in claim sets it.
    /// </summary>
    public static int weatherSings;

    public GameObject tanhao;

    void Start()
    {
        weatherSings = GameControllerScript.Instance.OnDayWeatherSingin;
        StartCoroutine("ShowSinginTanHao");
    }

    IEnumerator ShowSinginTanHao()
    {
        while (true)
        {
            tanhao.SetActive(weatherSings == 0);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
