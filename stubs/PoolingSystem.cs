// Stand-in for the Advanced Pooling System asset: a component holding the prefabs it pools
// (inactive GameObjects). InstantiateAPS reuses an inactive instance or clones the prefab, and
// DestroyAPS deactivates an instance back into the pool.
using System.Collections.Generic;
using UnityEngine;

public class PoolingSystem : MonoBehaviour
{
	public static PoolingSystem Instance;
	public GameObject[] prefabs;
	List<GameObject> pooled = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}

	public GameObject InstantiateAPS(string name)
	{
		GameObject item = pooled.Find(g => g && !g.activeSelf && g.name == name);
		if (item == null) {
			item = (GameObject)Instantiate(System.Array.Find(prefabs, p => p.name == name));
			item.name = name;
			pooled.Add(item);
		}
		item.SetActive(true);
		return item;
	}
}

public static class PoolingSystemExtensions
{
	public static void DestroyAPS(this GameObject item)
	{
		item.SetActive(false);
	}
}
