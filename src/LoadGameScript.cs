/*
 * Loads a scene asynchronously with activation held back. Meanwhile Update moves a fill Image and
 * this object's x position one percent per frame toward the real progress, and activates the scene
 * at 100. Loading starts through the static loadscene_Action bound in Awake, or through SceneLoad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// 加载游戏场景脚本,加载进度条测试
/// </summary>
public class LoadGameScript : MonoBehaviour {
   public static System.Action<SceneNameEnum> loadscene_Action;

   //——————Vector3————————
   private Vector3 maxPostion;
   //——————组件声明————————
   private Image loadingSlider;
   
   //——————枚举——————
   private Coroutine coroutine;
   private SceneNameEnum targetLoadSceneName;
   //——————AsyncOperation——————
   AsyncOperation async;//异步操作

   //——————声明————————
   private int nowprocess;         //当前进度条

   private void Awake() {
      loadscene_Action = (a) =>
      {
         targetLoadSceneName = a;
         coroutine = StartCoroutine(LoadScene());
      };
   }

   // Use this for initialization
   void Start () {
      loadingSlider = GetComponent<Image>();
      maxPostion = transform.parent.Find("MaxBallPos").transform.localPosition;
   }
   
   IEnumerator LoadScene() {
       async = SceneManager.LoadSceneAsync(targetLoadSceneName.ToString());
       async.allowSceneActivation = false;
       yield return async;
   }
   // Update is called once per frame
   void Update () {
      if (async==null) {
         return;
      }

      int target;
      // Unity's progress stops at 0.9 while activation is held, so 0.9 and above count as 100. A
      // progress of 0.45 gives a target of 45.
      if (async.progress < 0.9f) {
         target =(int)(async.progress* 100);
      }else {
         target = 100;
      }
      // One step per frame, so the bar takes at least 100 frames to fill.
      if (nowprocess < target) {
         nowprocess ++;
      }
      loadingSlider.fillAmount = nowprocess/ 100f;
      // With MaxBallPos at x 500, 40 percent puts this object at x 200.
      transform.localPosition = new Vector3(maxPostion.x* nowprocess / 100f, this.transform.localPosition.y, this.transform.localPosition.z);

      if (nowprocess==100) {
         StopCoroutine(coroutine);
         async.allowSceneActivation = true;
      }
   }

   public void SceneLoad(SceneNameEnum name) {
      targetLoadSceneName = name;
      coroutine = StartCoroutine(LoadScene());
   }
}
