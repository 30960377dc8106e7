/*
 * An empty MonoBehaviour; attaching it adds no state or behaviour.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random= UnityEngine.Random;

public class LevelSysNew_BM : MonoBehaviour {

}
