/// <summary>
/// Pairs an ad network's target count with its stored counter in AdManager's AdModel. The name
/// given at construction picks which field currNum reads and writes: each of five known names maps
/// to one of csjNum, ylbNum, ylhNum, ksNum or sigNum. An unknown name reads as -1, and writing to
/// it changes nothing.
/// </summary>
public class Number
{
    public int targetNum;
    public int currNum { get
        {
            switch (name.ToString())
            {
                case "CsjNumber":
                    return UnityDoDesSingle<AdManager>.Get.AdModel.csjNum;
                case "YlbNumber":
                    return UnityDoDesSingle<AdManager>.Get.AdModel.ylbNum;
                case "YlhNumber":
                    return UnityDoDesSingle<AdManager>.Get.AdModel.ylhNum;
                case "KsNumber":
                    return UnityDoDesSingle<AdManager>.Get.AdModel.ksNum;
                case "SigMobNumber":
                    return UnityDoDesSingle<AdManager>.Get.AdModel.sigNum;
                default:
                    break;
            }
            return -1;
        } 
        set {
            switch (name.ToString())
            {
                case "CsjNumber":
                    UnityDoDesSingle<AdManager>.Get.AdModel.csjNum = value;
                    break;
                case "YlbNumber":
                    UnityDoDesSingle<AdManager>.Get.AdModel.ylbNum = value;
                    break;
                case "YlhNumber":
                    UnityDoDesSingle<AdManager>.Get.AdModel.ylhNum = value;
                    break;
                case "KsNumber":
                    UnityDoDesSingle<AdManager>.Get.AdModel.ksNum = value;
                    break;
                case "SigMobNumber":
                    UnityDoDesSingle<AdManager>.Get.AdModel.sigNum = value;
                    break;
                default:
                    break;
            }
            // Save runs after every assignment, including one for an unknown name, so a counter is
            // persisted as soon as it is set.
            UnityDoDesSingle<AdManager>.Get.Save();
        } }
    string name;
    public int id;
    public int maxTime = 3600;
    public Number(int targetNum, string name,int _id)
    {
        this.targetNum = targetNum;
        this.name = name;
        id = _id;
    }

    /// <summary>
    /// Returns the network name, so a Number prints as its key.
    /// </summary>
    public override string ToString()
    {
        return name.ToString();
    }
}
