/*
 * Declares an empty MonoBehaviour with no fields or behaviour of its own.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random= UnityEngine.Random;
public class DayMatch_BM : MonoBehaviour {

}
