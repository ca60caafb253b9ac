/*
 * Lets the player pick up treasure objects. Trigger contacts mark which treasure is being touched,
 * and Update collects it once the public tap flag is also set. Start finds the counter component,
 * the nine numbered treasures and a hidden one by tag, and destroys each numbered model whose
 * collected flag in globalHensuu1 is already set. Collecting writes that flag back to
 * globalHensuu1, increments TasseirituKeisan.genzyou and destroys the model. Nothing here sets
 * ItemGUIDoubltapFlag to true, and each pickup clears it, so one tap collects at most one
 * treasure.
 */
using UnityEngine;

public class playerTakaraHakken : MonoBehaviour {

	GameObject tasseirituKeisan_GO;
	/// <summary>
	/// Its genzyou field goes up by one per collected numbered treasure; the hidden treasure does
	/// not add to it.
	/// </summary>
	TasseirituKeisan tasseirituKeisan;

	GameObject takara1;
	GameObject takara2;
	GameObject takara3;
	GameObject takara4;
	GameObject takara5;
	GameObject takara6;
	GameObject takara7;
	GameObject takara8;
	GameObject takara9;
	/// <summary>
	/// Has no collected flag in globalHensuu1, so Start never removes it.
	/// </summary>
	GameObject kakusimonTakara;

	GameObject takara1GUI;
	GameObject takara2GUI;
	GameObject takara3GUI;
	GameObject takara4GUI;
	GameObject takara5GUI;
	GameObject takara6GUI;
	GameObject takara7GUI;
	GameObject takara8GUI;
	GameObject takara9GUI;
	GameObject kakusimonTakaraGUI;

	/// <summary>
	/// True after entering a layer-8 collider; a pickup needs this together with a treasure flag
	/// and the tap flag.
	/// </summary>
	public bool ItemGuiFlag = false;
	
	/// <summary>
	/// Cleared by Update after each pickup.
	/// </summary>
	public bool ItemGUIDoubltapFlag = false;
	/// <summary>
	/// Per-treasure touch flags, each set on entering that treasure's trigger and all cleared
	/// together on leaving any layer-8 collider.
	/// </summary>
	bool takara1Flag;
	bool takara2Flag;
	bool takara3Flag;
	bool takara4Flag;
	bool takara5Flag;
	bool takara6Flag;
	bool takara7Flag;
	bool takara8Flag;
	bool takara9Flag;
	bool kakusiMonTakaraFlag;
	/// <summary>
	/// Static so that other scripts can see that the hidden treasure was tapped; nothing here
	/// resets it.
	/// </summary>
	public static bool kakusimonTouchSadouFlag = false;

	// Use this for initialization
	void Start () {

		// The scene needs an object with this tag, or the GetComponent call on the next line fails
		// on a null reference.
		tasseirituKeisan_GO = GameObject.FindGameObjectWithTag("TasseirituKeisan");
		tasseirituKeisan = tasseirituKeisan_GO.GetComponent<TasseirituKeisan>();

		takara1 = GameObject.FindGameObjectWithTag("takara1");
		takara2 = GameObject.FindGameObjectWithTag("takara2");
		takara3 = GameObject.FindGameObjectWithTag("takara3");
		takara4 = GameObject.FindGameObjectWithTag("takara4");
		takara5 = GameObject.FindGameObjectWithTag("takara5");
		takara6 = GameObject.FindGameObjectWithTag("takara6");
		takara7 = GameObject.FindGameObjectWithTag("takara7");
		takara8 = GameObject.FindGameObjectWithTag("takara8");
		takara9 = GameObject.FindGameObjectWithTag("takara9");
		kakusimonTakara = GameObject.FindGameObjectWithTag ("kakusimonTakara");

		takara1GUI = GameObject.Find ("takara1GUI");
		takara2GUI = GameObject.Find ("takara2GUI");
		takara3GUI = GameObject.Find ("takara3GUI");
		takara4GUI = GameObject.Find ("takara4GUI");
		takara5GUI = GameObject.Find ("takara5GUI");
		takara6GUI = GameObject.Find ("takara6GUI");
		takara7GUI = GameObject.Find ("takara7GUI");
		takara8GUI = GameObject.Find ("takara8GUI");
		takara9GUI = GameObject.Find ("takara9GUI");
		kakusimonTakaraGUI = GameObject.Find ("kakusimonTakaraGUI");

		//取得済みの宝はモデルを消す
		if(globalHensuu1.takara1syutokuFlag == true)Destroy (takara1);
		// Treasures 2 to 9 follow the same rule; the hidden treasure is not checked here and stays
		// in place.
		if(globalHensuu1.takara2syutokuFlag == true)Destroy (takara2);
		if(globalHensuu1.takara3syutokuFlag == true)Destroy (takara3);
		if(globalHensuu1.takara4syutokuFlag == true)Destroy (takara4);
		if(globalHensuu1.takara5syutokuFlag == true)Destroy (takara5);
		if(globalHensuu1.takara6syutokuFlag == true)Destroy (takara6);
		if(globalHensuu1.takara7syutokuFlag == true)Destroy (takara7);
		if(globalHensuu1.takara8syutokuFlag == true)Destroy (takara8);
		if(globalHensuu1.takara9syutokuFlag == true)Destroy (takara9);

	}
	
	/// <summary>
	/// The tag checks and the layer check are independent: a treasure object also needs layer 8 for
	/// ItemGuiFlag to be set, and a layer-8 object without a treasure tag sets only ItemGuiFlag.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{

		//鑑定フラグ
		if(col.gameObject.CompareTag("takara1"))
		{
			takara1Flag = true;
		}
		if(col.gameObject.CompareTag("takara2"))
		{
			takara2Flag = true;
		}
		if(col.gameObject.CompareTag("takara3"))
		{
			takara3Flag = true;
		}
		if(col.gameObject.CompareTag("takara4"))
		{
			takara4Flag = true;
		}
		if(col.gameObject.CompareTag("takara5"))
		{
			takara5Flag = true;
		}
		if(col.gameObject.CompareTag("takara6"))
		{
			takara6Flag = true;
		}
		if(col.gameObject.CompareTag("takara7"))
		{
			takara7Flag = true;
		}
		if(col.gameObject.CompareTag("takara8"))
		{
			takara8Flag = true;
		}
		if(col.gameObject.CompareTag("takara9"))
		{
			takara9Flag = true;
		}
		if(col.gameObject.CompareTag("kakusimonTakara"))
		{
			kakusiMonTakaraFlag = true;
		}

		//改修
		if(col.gameObject.layer == 8) ItemGuiFlag = true;
	}

	/// <summary>
	/// Leaving any layer-8 collider clears ItemGuiFlag and every treasure flag at once, not only
	/// the flag of the object left; exits from other layers change nothing.
	/// </summary>
	void OnTriggerExit(Collider col)
	{

		//改修
		if(col.gameObject.layer != 8) return;
		ItemGuiFlag = false;

		//鑑定処理終了
		takara1Flag = false;

		takara2Flag = false;

		takara3Flag = false;

		takara4Flag = false;

		takara5Flag = false;

		takara6Flag = false;

		takara7Flag = false;

		takara8Flag = false;

		takara9Flag = false;

		kakusiMonTakaraFlag = false;
	}

	/// <summary>
	/// Checks the treasures in order, and the first whose flag is set along with ItemGuiFlag and
	/// the tap flag is collected. Clearing both shared flags then stops the later checks. Example:
	/// touching takara3 and takara5 and tapping once collects only takara3; takara5Flag stays true,
	/// but nothing is collected until a layer-8 collider is entered again and the player taps
	/// again.
	/// </summary>
	void Update () {
	
		if(ItemGuiFlag == true && takara1Flag == true && ItemGUIDoubltapFlag == true)
		{
			globalHensuu1.takara1syutokuFlag = true;

			// One step of progress per numbered treasure.
			tasseirituKeisan.genzyou++;

			Destroy (takara1);//宝を消す
			takara1Flag = false;
			ItemGuiFlag = false;
			ItemGUIDoubltapFlag = false;
		}
		if(ItemGuiFlag == true && takara2Flag == true && ItemGUIDoubltapFlag == true)
		{
			globalHensuu1.takara2syutokuFlag = true;
			tasseirituKeisan.genzyou++;

			Destroy (takara2);
			takara2Flag = false;
			ItemGuiFlag = false;
			ItemGUIDoubltapFlag = false;
		}
		if(ItemGuiFlag == true && takara3Flag == true && ItemGUIDoubltapFlag == true)
		{
			globalHensuu1.takara3syutokuFlag = true;
			tasseirituKeisan.genzyou++;

			Destroy (takara3);
			takara3Flag = false;
			ItemGuiFlag = false;
			ItemGUIDoubltapFlag = false;
		}
		if(ItemGuiFlag == true && takara4Flag == true && ItemGUIDoubltapFlag == true)
		{
			globalHensuu1.takara4syutokuFlag = true;
			tasseirituKeisan.genzyou++;

			Destroy (takara4);
			takara4Flag = false;
			ItemGuiFlag = false;
			ItemGUIDoubltapFlag = false;
		}
		if(ItemGuiFlag == true && takara5Flag == true && ItemGUIDoubltapFlag == true)
		{
			globalHensuu1.takara5syutokuFlag = true;
			tasseirituKeisan.genzyou++;

			Destroy (takara5);
			takara5Flag = false;
			ItemGuiFlag = false;
			ItemGUIDoubltapFlag = false;
		}
		if(ItemGuiFlag == true && takara6Flag == true && ItemGUIDoubltapFlag == true)
		{
			globalHensuu1.takara6syutokuFlag = true;
			tasseirituKeisan.genzyou++;

			Destroy (takara6);
			takara6Flag = false;
			
			ItemGuiFlag = false;
			ItemGUIDoubltapFlag = false;
		}
		if(ItemGuiFlag == true && takara7Flag == true && ItemGUIDoubltapFlag == true)
		{
			globalHensuu1.takara7syutokuFlag = true;
			tasseirituKeisan.genzyou++;

			Destroy (takara7);
			takara7Flag = false;
			
			ItemGuiFlag = false;
			ItemGUIDoubltapFlag = false;
		}
		if(ItemGuiFlag == true && takara8Flag == true && ItemGUIDoubltapFlag == true)
		{
			globalHensuu1.takara8syutokuFlag = true;
			tasseirituKeisan.genzyou++;

			Destroy (takara8);
			takara8Flag = false;
			
			ItemGuiFlag = false;
			ItemGUIDoubltapFlag = false;
		}
		if(ItemGuiFlag == true && takara9Flag == true && ItemGUIDoubltapFlag == true)
		{
			globalHensuu1.takara9syutokuFlag = true;
			tasseirituKeisan.genzyou++;

			Destroy (takara9);
			takara9Flag = false;

			ItemGuiFlag = false;
			ItemGUIDoubltapFlag = false;
		}
		// The hidden treasure only raises the static touch flag; it neither sets a globalHensuu1
		// flag nor adds to the counter.
		if(ItemGuiFlag == true && kakusiMonTakaraFlag == true && ItemGUIDoubltapFlag == true)
		{
			kakusimonTouchSadouFlag = true;

			Destroy (kakusimonTakara);
			kakusiMonTakaraFlag = false;
			
			ItemGuiFlag = false;
			ItemGUIDoubltapFlag = false;
		}

	}
}
