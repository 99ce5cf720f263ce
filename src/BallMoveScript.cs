using UnityEngine;

/// <summary>
/// Flies the kicked ball along +z, lands it and opens the win or lose panel for the distance.
/// </summary>
public class BallMoveScript : MonoBehaviour
{
    /// <summary>
    /// Flight model: the ball covers baseDistance * power * (1 + 0.1 * Force) * (1 + 0.1 * Speed)
    /// * (1 + 0.1 * Elastic) along z in flyTime seconds, on an arc of flyHeight. With the starting
    /// levels (1, 1, 1) the factor is 1.331: a perfect shot (under 3°, power above 0.9) lands past
    /// 330 * 0.9 * 1.331 ≈ 395, beyond level 1's goal of 360; a shot at 6° (power 0.6) lands at
    /// about 263.
    /// </summary>
    const float baseDistance = 330;
    const float flyTime = 3;
    const float flyHeight = 20;
    /// <summary>
    /// 弧线球每档的横向偏移: shot 1 to 5 bend 8 to 40 sideways, shot 0 flies straight.
    /// </summary>
    const float bendPerShot = 8;

    private Vector3 starPos;
    private float flyDistance;
    private float bend;
    private float flyTimer;
    private bool weatherFly;

    #region StarBallMove
    /// <summary>
    /// 开始踢球: power 1.2 at the centre of the board, lower further out; a power under 0.1 is
    /// kicked at 0.1, so the ball always leaves the foot forward.
    /// </summary>
    public void StarBallMove(Vector3 direction, float power, int shot)
    {
        GameControllerScript gc = GameControllerScript.Instance;
        starPos = transform.position;
        flyDistance = baseDistance * Mathf.Max(power, 0.1f) * (1 + 0.1f * gc.Force) * (1 + 0.1f * gc.Speed) * (1 + 0.1f * gc.Elastic);
        // The bend goes to the side the target lies on, to the right when it is straight ahead.
        bend = shot * bendPerShot * (direction.x < 0 ? -1 : 1);
        flyTimer = 0;
        weatherFly = true;
        gc.FootBallMove = true;
    }
    #endregion

    void Update()
    {
        if (!weatherFly)
        {
            return;
        }
        flyTimer += Time.deltaTime;
        float t = Mathf.Clamp01(flyTimer / flyTime);
        transform.position = starPos + new Vector3(bend * t * t, flyHeight * 4 * t * (1 - t), flyDistance * t);
        if (t >= 1)
        {
            weatherFly = false;
            BallLand();
        }
    }

    #region BallLand
    /// <summary>
    /// 落地: the distance is the ball's z, as the distance bar reads it; the level is won when it
    /// reaches 360 + (LevelNum - 1) * 15.
    /// </summary>
    void BallLand()
    {
        GameControllerScript gc = GameControllerScript.Instance;
        AudioSourceFootBallScript.musicClip_Action(4);
        gc.FootBallMove = false;
        gc.FlyDistance = (int)transform.position.z;
        if (gc.FlyDistance >= 360 + (gc.LevelNum - 1) * 15)
        {
            UnityDoDesSingle<StatisticsManager>.Get.FinishLevel(gc.LevelNum);
            gc.LevelNum++;
            MyToolsScript.Instance.CreatUGUI(UINameEnum.ClearingWinCanvas);
            gc.OnDayAccomplishLevel++;
        }
        else
        {
            MyToolsScript.Instance.CreatUGUI(UINameEnum.ClearingLoseCanvas);
            UnityDoDesSingle<StatisticsManager>.Get.FailLevel(gc.LevelNum);
        }
    }
    #endregion
}
