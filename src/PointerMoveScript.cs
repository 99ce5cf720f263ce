/*
 * Swings an aiming pointer back and forth between -33 and 33 degrees until PlayGame is called,
 * then turns the final angle into a shot type. PlayGame stops the swing, plays the kick animation
 * and schedules StarBallMove just before the animation ends. GetNum grades the absolute angle;
 * near-centre shots spawn perfect effects and raise the gold bonus for consecutive perfects.
 * StarBallMove launches the object tagged Ball toward the Target object and removes this
 * component, so each pointer handles a single kick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PointerMoveScript : MonoBehaviour
{
    /// <summary>
    /// These are the swing limits in inspector degrees. The direction flips only after a bound is
    /// reached, so the angle can pass a bound by one frame's step.
    /// </summary>
    float maxRotationAnigle = 33;
    float minRotationAnigle = -33;
    float rotationY;
    int pointerRationDiction = 1;
    float pointerRotationSpeed = 3;
    bool weatherStarGame = true;
    Animator _playerAnimator;
    float angle=0;
    int angleTargetNum=0;
    const float angleBAN=2.9f;
    // Start is called before the first frame update
    void Start()
    {
        // Requires an object tagged Player that has an Animator to exist when Start runs.
        _playerAnimator = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        StartCoroutine("RotationIE");//开启协程
    }

    IEnumerator RotationIE()
    {
        // Loops every frame for the component's lifetime. After PlayGame clears weatherStarGame,
        // the loop idles until StarBallMove destroys the component.
        while (true)
        {
            if (weatherStarGame)
            {
                ControllerPointerRotation();
            }
            yield return null;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    #region PlayGame
    /// <summary>
    /// 角色踢射门    
    /// </summary>
    public void PlayGame()
    {
        AudioSourceFootBallScript.musicClip_Action(2);
        GameControllerScript.Instance.FootBallMove = true;
        weatherStarGame = false;
        Vector3 childRotationVector3 = MyToolsScript.Instance.GetInspectorRotationValueMethod(transform);
        // Taking the absolute value gives left and right deflections of the same size the same
        // grade.
        angle = Mathf.Abs(childRotationVector3.y);//获取角度
        angleTargetNum = GetNum(angle);//调用获取数值方法，并传入角度
        _playerAnimator.Play("PlayFootBall");
        // Update(0) enters the kick state at once, so the length read below is the kick's. The
        // ball is launched 0.2 s before the kick animation ends so it leaves the foot on contact.
        _playerAnimator.Update(0);
        Invoke("StarBallMove", _playerAnimator.GetCurrentAnimatorStateInfo(0).length - 0.2f);
    }
    #endregion
    #region StarBallMove
    void StarBallMove()
    {
        AudioSourceFootBallScript.musicClip_Action(3);
        Vector3 dirVector3 = GameObject.Find("Target").transform.position - gameObject.transform.position;
        // Power falls off with the angle as 1.2 minus a tenth of it. Example: 2 degrees gives 1.0
        // and 10 degrees gives 0.2.
        GameObject.FindGameObjectWithTag("Ball").GetComponent<BallMoveScript>().StarBallMove(dirVector3, (1.2f-angle*0.1f) , angleTargetNum);
        // Destroying this component also ends RotationIE, while the pointer object itself remains.
        Destroy(transform.GetComponent<PointerMoveScript>());
    }
    #endregion
    #region 控制转动
    void ControllerPointerRotation()
    {
        rotationY = MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).y;
        if (rotationY <= minRotationAnigle)
        {
            pointerRationDiction = 1;
        }
        if (rotationY >= maxRotationAnigle)
        {
            pointerRationDiction = -1;
        }
        // The swing is fastest at the centre and slowest at the ends. At 0 degrees it turns
        // 65/30*35, about 75.8 degrees per second; at 33 degrees it turns 32/30*35, about 37.3.
        pointerRotationSpeed = (65 - Mathf.Abs(rotationY)) / 30;
        transform.Rotate(transform.up * pointerRationDiction, pointerRotationSpeed * Time.deltaTime * 35);
    }
    #endregion
    #region GetNum
    /// <summary>
    /// 通过传入角度来控制如何射门
    /// 返回0，弧线足球，+况生成特效size版
    /// 返回1,3.5左右设置数值之间，正常射门
    /// 其余返回数值，往左右偏用反射改即可
    /// </summary>
    /// <param name="angle"></param>
    /// <returns></returns>
    int GetNum(float angle)
    {
        float middle = 3;
        Transform gameSceneCanvas = GameObject.Find("GameSceneCanvas").transform;
        // An angle under 3 degrees counts as perfect. It returns 0, spawns a charge effect and a
        // trail on the ball, and extends the attackPerfect streak.
        if (angle < middle)
        {
            Instantiate(Resources.Load<GameObject>("Effect/EffectXuLi")).transform.position = Vector3.zero;
            GameObject trail = Instantiate(Resources.Load<GameObject>("Effect/EffectTuoWei"));
            trail.transform.SetParent(GameObject.FindGameObjectWithTag("Ball").transform);
            trail.transform.localPosition = Vector3.zero;
            GameControllerScript.Instance.attackPerfect += 1;
            // Consecutive perfects escalate the effect and raise upGolde in steps of 0.3, capping
            // at 1.5 from the fifth perfect on.
            switch (GameControllerScript.Instance.attackPerfect)
            {
                case 1:
                    Instantiate(Resources.Load<GameObject>("FootEff/perfect1"),gameSceneCanvas);
                    GameControllerScript.Instance.upGolde = 0.3f;
                    break;
                case 2:
                    Instantiate(Resources.Load<GameObject>("FootEff/perfect2"), gameSceneCanvas);
                    GameControllerScript.Instance.upGolde = 0.6f;
                    break;
                case 3:
                    Instantiate(Resources.Load<GameObject>("FootEff/perfect3"), gameSceneCanvas);
                    GameControllerScript.Instance.upGolde = 0.9f;
                    break;
                case 4:
                    Instantiate(Resources.Load<GameObject>("FootEff/perfect4"), gameSceneCanvas);
                    GameControllerScript.Instance.upGolde = 1.2f;
                    break;
                default:
                    Instantiate(Resources.Load<GameObject>("FootEff/perfect5"), gameSceneCanvas);
                    GameControllerScript.Instance.upGolde = 1.5f;
                    break;
            }
            AudioSourceFootBallScript.musicClip_Action(1);
            return 0;
        }
        else if (angle < (middle + 6) && angle >= middle)
        {
            // Each non-perfect band is 6 degrees wide: [3,9) returns 1, [9,15) returns 2, [15,21)
            // returns 3, [21,27) returns 4, and anything higher returns 5. Every such band resets
            // the streak and the bonus. Example: 16.4 degrees returns 3.
            GameControllerScript.Instance.attackPerfect = 0;
            GameControllerScript.Instance.upGolde = 0f;
            return 1;
        }
        else if (angle < (middle + 12) && angle >= (middle + 6))
        {
            GameControllerScript.Instance.attackPerfect = 0;
            GameControllerScript.Instance.upGolde = 0f;
            return 2;
        }
        else if (angle < (middle + 18) && angle >= (middle + 12))
        {
            GameControllerScript.Instance.attackPerfect = 0;
            GameControllerScript.Instance.upGolde = 0f;
            return 3;
        }
        else if (angle < (middle + 24) && angle >= (middle + 18))
        {
            GameControllerScript.Instance.attackPerfect = 0;
            GameControllerScript.Instance.upGolde = 0f;
            return 4;
        }
        else
        {
            GameControllerScript.Instance.attackPerfect = 0;
            GameControllerScript.Instance.upGolde = 0f;
            return 5;
        }
    }
    #endregion

}
