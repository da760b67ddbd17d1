using UnityEngine;

/// <summary>
/// The crane's load: the goods that IngameManager selects, and the rope lowered to them.
/// </summary>
public class MoveCrane : MonoBehaviour
{
	public static int goodsIndex;
	public static MoveCrane Obj;

	public GameObject[] Goods;
	public GameObject Rope;
	/// <summary>The rope's local height when it reaches the load.</summary>
	public float RopeDownY = -3;

	void Awake ()
	{
		Obj = this;
	}

	public void ChangeGoods ()
	{
		for (int i = 0; i < Goods.Length; i++)
		{
			Goods [i].SetActive (i == goodsIndex);
		}
	}

	public void MoveRope ()
	{
		iTween.MoveTo (Rope, iTween.Hash ("y", RopeDownY,
			"time", 1f,
			"easeType", iTween.EaseType.linear,
			"islocal", true
		));
	}
}
