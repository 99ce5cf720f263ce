/*
 * Loads the CSV tables at start and builds StaticData from them.
 */
using UnityEngine;

public class InitialRecdCsvScript : MonoBehaviour {

	void Start () {

        LoadStaticData Ins = new LoadStaticData();
        Ins.init();
        StaticData.Start(Ins);

	}

}
