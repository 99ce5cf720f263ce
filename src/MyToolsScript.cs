/*
 * A lazily created singleton of helpers. It reads the inspector's Euler angles through reflection,
 * computes camera view corners at a distance and rolls a percentage. It also loads UI prefabs from
 * Resources and instantiates them, and applies bulk UI changes through UIManagerScript subclasses
 * created on first use. Its JSON controller is also created on first access.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;
using System.Globalization;

public class MyToolsScript {
   // 字段(单例对象1)
   private static MyToolsScript _intance;

   UIManagerScript butt_Parent;
   UIManagerScript image_Parent;
   UIImageScript _image;

   // 属性(单例对象2)
   public static MyToolsScript Instance {
      get {
         if (_intance==null) {
            _intance = new MyToolsScript();
         }
         return _intance;
      }
   }
   /// <summary>
   /// 的默认构造()
   /// </summary>
   /// 
   public MyToolsScript() {
   }
   /// <summary>
   /// 获取Inspector面板上的欧拉角坐标
   /// </summary>
   /// <param name="transform">物体的Transform</param>
   /// <returns>Inspector面板上的euler</returns>
   public Vector3 GetInspectorRotationValueMethod(Transform transform) {
      System.Type transformType = transform.GetType();
      // Reads the non-public rotationOrder property and passes it to the non-public
      // GetLocalEulerAngles.
      PropertyInfo m_propertyInfo_rotationOrder = transformType.GetProperty("rotationOrder", BindingFlags.Instance | BindingFlags.NonPublic);//获取到面板上的旋转顺序
      object m_OldRotationOrder = m_propertyInfo_rotationOrder.GetValue(transform, null);
      System.Object[] obj = new System.Object[] { m_OldRotationOrder };
      MethodInfo methodInfo = transformType.GetMethod("GetLocalEulerAngles", BindingFlags.NonPublic | BindingFlags.Instance);
      // The angles are parsed from their text form: "(0.0, 90.0, 0.0)" loses its brackets and is
      // split on commas, and float.Parse skips the leading spaces. Precision is therefore whatever
      // Vector3.ToString prints.
      string str = methodInfo.Invoke(transform, obj).ToString().Remove(0, 1);
      str = str.Remove(str.Length - 1, 1);

      string[] strArray1 = str.Split(',');//得到的数据串在这里转换一下类型
      return new Vector3(float.Parse(strArray1[0], CultureInfo.InvariantCulture), float.Parse(strArray1[1], CultureInfo.InvariantCulture), float.Parse(strArray1[2], CultureInfo.InvariantCulture));
   }


   /// <summary>
   /// 获取相机上下左右4个射线的终点
   /// </summary>
   /// <param name="cam">传入的相机</param>
   /// <param name="distance">射线的长度</param>
   /// <returns></returns>
   public Vector3[] GetCameraFovPositionByDistance(Camera cam, float distance) {
      // Corners are returned in the order top-left, top-right, bottom-left, bottom-right.
      Vector3[] direct = new Vector3[4];

      // fieldOfView is vertical, so height is half the view height. With 60 degrees and distance
      // 10 it is 10 * tan 30 ≈ 5.77, and an aspect of 16:9 makes width ≈ 10.26.
      float halfFOV = (cam.fieldOfView * 0.5f) * Mathf.Deg2Rad; //cam.fieldOfView * 0.5f 就是角度为始边的角度  单位为角度
      float aspect = cam.aspect; //aspect是宽高比  就是 width/height  就是摄像机视口的宽高比

      float height = distance * Mathf.Tan(halfFOV);//height是4个方向的相交 也就是 tan直角边/斜边 等于角度 减号是因为距离为负值  直角边为半视场角乘以距离
      float width = height * aspect;//宽度

      Transform trans = cam.transform;

      //上左
      direct[0] = trans.position - trans.right * width;
      direct[0] += trans.up * height;
      direct[0] += trans.forward * distance;

      //上右
      direct[1] = trans.position + trans.right * width;
      direct[1] += trans.up * height;
      direct[1] += trans.forward * distance;

      //下左
      direct[2] = trans.position - trans.right * width;
      direct[2] -= trans.up * height;
      direct[2] += trans.forward * distance;

      //下右
      direct[3] = trans.position + trans.right * width;
      direct[3] -= trans.up * height;
      direct[3] += trans.forward * distance;

      return direct;
   }


   /// <summary>
   /// 传入0到100的整形  随机产生
   /// </summary>
   /// <param name="_probability"></param>
   /// <returns></returns>
   public bool Probability(int _probability) {
      // Returns true for rolls 0 to _probability - 1, so 30 gives 30 percent. A value of 0 or less
      // never passes, and 100 or more always does.
      int _min = Random.Range(0, 100);
      if (_min < _probability) {
         return true;
      }
      return false;

   }

   // ugui资源管理创建加载方式是一致的
   #region 创建加载方式1 创建加载方式
   //创建  加载场景  通过场景加载界面 参数为枚举  创建UI 方式一致
   public void CreatLoadSceneUGUI(SceneNameEnum targetSceneName,UINameEnum _uiname) {
      Object.Instantiate(Resources.Load("UI/UIPage/" + _uiname.ToString()));
      // Finds the object tagged LoadScene and starts loading through SceneLoad, which does not
      // depend on loadscene_Action being bound.
      GameObject.FindGameObjectWithTag("LoadScene").GetComponent<LoadGameScript>().SceneLoad(targetSceneName);
   }
   //创建 UI
   public GameObject CreatUGUI(UINameEnum _uiname) {
      // 加载资源 实例化创建 
      return Object.Instantiate(Resources.Load<GameObject>("UI/UIPage/" + _uiname.ToString()));
   }
   // 创建到2D UI中
   public GameObject CreatUGUI(GameObject _canvas,UINameEnum _uiname) {
      //加载资源 实例化创建 指向 Canvas
      GameObject _goc= Object.Instantiate(Resources.Load<GameObject>("UI/"+_uiname.ToString()));
      // SetParent with its default keeps the instance's world position rather than its local
      // layout.
      _goc.transform.SetParent(_canvas.transform);
      return _goc;
   }
   // 创建UI,参数:父物体,资源路径,名字,显示的位置
   public GameObject CreatUGUI(GameObject _parent,string path, UINameEnum _uiname,Vector3 _uipos) {
      //加载资源 实例化创建 指向 _parent
      GameObject _goc = Object.Instantiate(Resources.Load<GameObject>(path + _uiname.ToString()),_parent.transform);
      // The prefab root must have a RectTransform; its anchored position is set relative to
      // _parent.
      _goc.transform.GetComponent<RectTransform>().anchoredPosition = _uipos;

      return _goc;
   }
   public GameObject CreatUGUI(GameObject _parent, GameObject uiGameObject,  Vector3 _uipos) {
      //加载资源 实例化创建 指向 _parent
      GameObject _goc = Object.Instantiate(uiGameObject, _parent.transform);
      _goc.transform.GetComponent<RectTransform>().anchoredPosition = _uipos;

      return _goc;
   }
   public GameObject CreatUGUI(GameObject _parent,string path, Vector3 _uipos) {
      //加载资源 实例化创建 指向 _parent
      GameObject _goc = Object.Instantiate(Resources.Load<GameObject>(path), _parent.transform);
      _goc.transform.GetComponent<RectTransform>().anchoredPosition = _uipos;
      return _goc;
   }

   public GameObject CreatUGUI(string UIurl) {
      return Object.Instantiate(Resources.Load<GameObject>(UIurl));
   }

   #endregion

   #region UI资源管理1

   //2个UI显示与关闭

   public void GameObjectShowOrHide(bool _showOrHide,params GameObject[] _uiGameObject) {
      for (int i = 0; i < _uiGameObject.Length; i++) {
         _uiGameObject[i].SetActive(_showOrHide);
      }
   }

   public void UISetEnable(System.Type _uiType, bool _showOrHide,params Transform[] _ui) {
      if (butt_Parent == null) {
         butt_Parent = new UIManagerScript();
      }
      if (image_Parent == null) {
         // Both managers end in UIManagerScript.UISetEnable, which applies the same type filter. A
         // type other than Button or Image changes nothing.
         image_Parent = new UIButtonScript();
      }

      if (_uiType== typeof(Button)) {
         butt_Parent.UISetEnable(_uiType, _showOrHide, _ui);
      } 
      if (_uiType == typeof(Image)) {
         image_Parent.UISetEnable(_uiType, _showOrHide, _ui);
      }
      
   }



   public void UIImageSetSprite( Sprite[] _sprrte_Arr, params Transform[] ui_obj) {
      if (_image==null) {
         _image = new UIImageScript();
      }
      // The length of the sprite array decides how many transforms are set.
      _image.SetImageSprite(_sprrte_Arr, ui_obj);
   }

   // 属性(属性+单例对象3)
   MyLitJosnControllerScript jsonController;

   public MyLitJosnControllerScript JsonController {
      get {
         if (jsonController==null) {
            jsonController = new MyLitJosnControllerScript();
         }
         return jsonController;
      }
   }

   public void CreatJson() {
      JsonController.CreatJsonFile();
   }
   #endregion

}
