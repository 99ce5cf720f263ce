/*
 * Two HUD scripts track the ball along z. FlyDIstanceScript sets a level goal of 360 plus 15 per
 * level after the first, and while the ball moves it fills Progress with ball z divided by the
 * goal. ShowDIstanceAndMoveScript prints ball z as an integer and slides its marker along a
 * 450-unit track by its grandparent Image's fill amount.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ShowDIstanceAndMoveScript : MonoBehaviour {
    /// <summary>
    /// 远度条
    /// </summary>
    private Image progress;

    /// <summary>
    /// 下一个层数的位置
    /// </summary>
    private RectTransform thisRectPos_rect;

    /// <summary>
    /// 下一个层数的位置
    /// </summary>
    private Vector3 rectPos;

    /// <summary>
    /// 球的位置
    /// </summary>
    private Transform ballMovePos;

    /// <summary>
    /// 显示距离
    /// </summary>
    private Text showDistance;

    private void Start() {
        ballMovePos = GameObject.FindGameObjectWithTag( "Ball" ).transform;
        showDistance = transform.Find( "Text" ).GetComponent<Text>();
        // Fill is read from two levels up the hierarchy, so this marker must sit under that Image.
        progress = transform.parent.parent.GetComponent<Image>();
        thisRectPos_rect = transform.GetComponent<RectTransform>();
        rectPos = thisRectPos_rect.localPosition;
    }

    private void Update() {
        showDistance.text = ( ( int )ballMovePos.position.z ).ToString();
        if ( progress.fillAmount <= 1 ) {
            // x = 450 * fill, so a fill of 0.5 places the marker at 225. y and z keep their
            // starting values.
            thisRectPos_rect.localPosition = new Vector3( 450 * progress.fillAmount, rectPos.y, rectPos.z );
        }
    }
}


/// <summary>
/// 飞的距离
/// </summary>
public class FlyDIstanceScript : MonoBehaviour {
    /// <summary>
    /// 结束关卡的距离
    /// </summary>
    private float EndLevelDistance;

    /// <summary>
    /// 显示当前关卡结束距离
    /// </summary>
    private Text showCurrentLevelDistance;

    //进度条
    private Image progress;

    //球的位置
    private float ballPosZ;

    private void Start() {
        progress = transform.Find( "Progress" ).GetComponent<Image>();
        // Level 1 needs 360 and level 5 needs 420.
        EndLevelDistance = 360 + ( ( GameControllerScript.Instance.LevelNum - 1 ) * 15 );
        showCurrentLevelDistance = transform.Find( "EndLevelNumText" ).GetComponent<Text>();
        showCurrentLevelDistance.text = EndLevelDistance.ToString();
    }

    private void Update() {
        if ( GameControllerScript.Instance.FootBallMove ) {
            ballPosZ = GameObject.FindGameObjectWithTag( "Ball" ).transform.position.z;
            // Fill is ball z divided by the goal, so z 180 on level 1 gives 0.5. It updates only
            // while FootBallMove is true.
            progress.fillAmount = ( 1 / EndLevelDistance ) * ballPosZ;
        }
    }
}
