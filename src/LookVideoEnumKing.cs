/// <summary>
/// What a rewarded video pays for; the caller sets AdvertisingGetAwardScript.lookvideoKing before
/// AdvPlayVideo.
/// </summary>
public enum LookVideoEnumKing
{
    /// <summary>
    /// Values follow declaration order, so adding a kind in the middle shifts the number of every
    /// later kind wherever they are used as ints.
    /// </summary>
    SinginLookVideo,                    //签到3倍
    OnLineLookVideo,                    //在线奖励3倍
    LineTaskVoido,                      //主线任务3倍
    EveryDayTaskVideo,                  //每日任务3倍
    LoseGetLookVide,                    //失败面板3倍金币
    General,                            //胜利面板3倍金币
    LevelRedPackageGetMoneyLookVideo,   //关卡红包
    QiangZhiKanShiPin,                  //每日任务强制看视频领取
    LookVideoAddNum,                    //提现前增加观看次数
    LookVodeo,                          //每日任务:看广告
    LookVideoNum,                       //每日任务:去看视频
    SkillUpLookVideo,                   //看视频升级属性
    LuckyLookVideo,                     //转盘
    OFFLineGoldLookVideo,               //离线金币3倍
    RedPackageOnLineLookVide,           //在线红包
    LevelLookVideo                      //通关红包倍数领取
}
