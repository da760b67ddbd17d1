/*
 * Cargo-selection screen: on Start and on every OpenPage, AssignTask writes cost, gain and name
 * text into each child of GoodsObj from three parallel arrays by child index, and a goods click
 * stores its index in a static field that outlives the scene load started by Continue.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TaskPage : MonoBehaviour
{
	public static TaskPage Obj;
	public GameObject GoodsObj;

	public static int goodsselectednumber;
	int totalgoodsCount;

	int[] goodsCosts = new int[] {0,500,700,900,1100,1200,1500,2000};
	int[] goodsGains = new int[] {50,750,950,1200,1300,1450,1700,2500};	
	string[] goodsNames = new string[] { "Boxes", "Wood", "Logs", "Trunk", "Bikes", "Van", "Container", "Cars" };


	void Awake()
	{
		Obj = this;
	}

	void Start()
	{
		// Opening from Start fills the labels as soon as the scene starts.
		OpenPage ();
	}
	public void OpenPage()
	{
		this.gameObject.SetActive(true);
		AssignTask ();
	}

	void PageAnims()
	{

	}

	public void ClosePage()
	{
		this.gameObject.SetActive(false);	
	}

	public void OnHomeClick()
	{
		UIManager.Obj.ShowMenu();
	}

	public void OnContinueClick()
	{
		UIManager.Obj.ShowLoading();
		SceneManager.LoadScene("theme_01kk");
	}

	public void  OnSelectGoodsClick(int indx)
	{
		goodsselectednumber=indx;
	}

	public void AssignTask()
	{
		totalgoodsCount=GoodsObj.transform.childCount;
		// A mismatch is only logged; the loop still indexes the arrays by child position, so more
		// than eight children would run past their end.
		if(totalgoodsCount==goodsCosts.Length && goodsGains.Length==goodsNames.Length && goodsCosts.Length==goodsNames.Length)
			{
			print("all fine in goods ");
		}
		else
		{
			Debug.LogError("something wrong ,.....DispgoodsConut:"+totalgoodsCount+"amount arrLength== ::"+goodsCosts.Length+" : goods arr:"+goodsNames.Length   );
		}


		for(int i=0;i<totalgoodsCount;i++)
		{
			GameObject goods=GoodsObj.transform.GetChild(i).gameObject;
			for(int j=0;j<goods.transform.childCount;j++)
			{
				GameObject goodsDetailsObj=goods.transform.GetChild(j).gameObject;
				if(goodsDetailsObj.name=="AMOUNT")
				{
					// Child 1, for example, reads "Cost :500\n Get  :750" and is named Wood.
					goodsDetailsObj.GetComponent<Text>().text="Cost :"+goodsCosts[i]+"\n Get  :"+goodsGains[i];
				}
				if(goodsDetailsObj.name=="goodsname")
				{
					goodsDetailsObj.GetComponent<Text>().text=goodsNames[i];
				}
			}
		}
		OnSelectGoodsClick (goodsselectednumber);
	}

}
