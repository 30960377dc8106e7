/*
 * Holds two Image references, tick and thisImg, and nothing else.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random= UnityEngine.Random;

public class dailyBonusObj_BM:MonoBehaviour {
	public Image tick,thisImg;
}
