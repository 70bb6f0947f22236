/*
 * Runs a four-option bus selection screen. Every frame it reads exnumber to decide whether the
 * shown option is locked, comparing the saved "myCash" balance with a threshold. It then shows
 * that option's model and bar and sets the static bus and sel. Clicks on the left and right
 * colliders step exnumber, and a click on "select" loads the next scene when sel allows it.
 */
using UnityEngine;

public class playerselectionscript : MonoBehaviour 
{
	/// <summary>
	/// Static, so it keeps its value across scene loads; the next scene can read the chosen option
	/// index from it. Start resets it to 1.
	/// </summary>
	public static int bus = 1;
	private Ray ray;   // Raycastによってやられるアレ
	private RaycastHit hit;		//Rayによって衝突したコライダ,座標を獲得できる
	/// <summary>
	/// The index of the option on screen, kept between 1 and 4 by the click handler; both if-chains
	/// in Update branch on it.
	/// </summary>
	private int exnumber;
	public GameObject textLocked;
	public GameObject prizeObj;
	public GameObject busselect;
	public GameObject red;
	public GameObject yellow;
	public GameObject left;
	public GameObject right;
	public GameObject three;
	public GameObject four;
	public GameObject bar1; 
	public GameObject bar2; 
	public GameObject bar3; 
	public GameObject bar4; 
	/// <summary>
	/// Static and true only while the shown option's threshold is met; the select click checks it
	/// before loading.
	/// </summary>
	public static bool sel;
	public TextMesh prices;
	public TextMesh totalSCore;
	private bool isChanged;


	// Use this for initialization
	void Start () {
		busselect.SetActive(true);
		bus = 1;
		sel = false;
		exnumber=1;
		// A new player starts with 2000; a saved balance is kept.
		PlayerPrefs.SetInt("myCash",PlayerPrefs.GetInt("myCash",2000));
		// With a fresh save this shows "2000 $".
		totalSCore.text = "" + PlayerPrefs.GetInt("myCash").ToString() + " $"; 
	}
	
	// Update is called once per frame
	void Update () {
			
		if(Input.GetKeyUp(KeyCode.Escape) && (Application.platform == RuntimePlatform.Android))
		{
			// On Android, Escape goes back to the previous scene in build order.
			Application.LoadLevel(Application.loadedLevel-1);
		}

		if(exnumber==1)
		{
			textLocked.SetActive(false);
			sel = true;
			prizeObj.SetActive(false);
			prices.text = " ";
		}

		//他を選べるようにする処理
		else if(exnumber==2)
		{

			// The balance is only compared, never deducted here. For example, 800 unlocks option 2
			// but leaves options 3 and 4 locked, since both need 1500.
			if(PlayerPrefs.GetInt("myCash")>=500)
			{
			textLocked.SetActive(false);
			sel = true;
			prizeObj.SetActive(false);
			prices.text = " ";
			}
			else
			{
				textLocked.SetActive(true);
				prices.text = "500 $";
				prizeObj.SetActive(true);
				sel = false;
			}
		}
		
		else if(exnumber==3)
		{
			if(PlayerPrefs.GetInt("myCash")>=1500)
			{
			textLocked.SetActive(false);
			sel = true;
			prizeObj.SetActive(false);
			prices.text = " ";
			}
			else
			{
				textLocked.SetActive(true);
				prices.text = "1500 $";
				prizeObj.SetActive(true);
				sel = false;
			}
		}
		
		else if(exnumber==4)
		{
			if(PlayerPrefs.GetInt("myCash")>=1500)
			{
			textLocked.SetActive(false);
			sel = true;
			prices.text = " ";
			prizeObj.SetActive(false);
			}
			else
			{
				textLocked.SetActive(true);
				prices.text = "1500 $";
				prizeObj.SetActive(true);
				sel = false;
			}
		}
		// Written as 1 every frame, whichever option is shown.
		PlayerPrefs.SetInt("choice",1);
		//バス情報
		Debug.Log("update");

		if(exnumber==1)
		{
			yellow.SetActive(true);
			three.SetActive(false);
			four.SetActive(false);
			red.SetActive(false);
			bar1.SetActive(true);
			bar2.SetActive(false);
			bar3.SetActive(false);
			bar4.SetActive(false);
			bus = 1;
			Debug.Log("left click"+bus+"xx");
			prices.text = " ";
		}
		else if(exnumber==2)
		{
			yellow.SetActive(false);
			bus = 2;
			three.SetActive(false);
			four.SetActive(false);
			red.SetActive(true);
			bar1.SetActive(false);
			bar2.SetActive(true);
			bar3.SetActive(false);
			bar4.SetActive(false);
			Debug.Log("left click"+bus+"yy");
		}
		else if(exnumber==3)
		{
			yellow.SetActive(false);
			bus = 3;
			three.SetActive(true);
			red.SetActive(false);
			four.SetActive(false);
			bar1.SetActive(false);
			bar2.SetActive(false);
			bar3.SetActive(true);
			bar4.SetActive(false);
			Debug.Log("left click"+bus+"yy");
		}
		else if(exnumber==4)
		{
			yellow.SetActive(false);
			bus = 4;
			three.SetActive(false);
			red.SetActive(false);
			four.SetActive(true);
			bar1.SetActive(false);
			bar2.SetActive(false);
			bar3.SetActive(false);
			bar4.SetActive(true);
			Debug.Log("left click"+bus+"yy");
		}	
		//ここまで

		ray = Camera.main.ScreenPointToRay (Input.mousePosition);	//マウスが指した位置の座標を獲得
		
		// The ray starts at the mouse position, and a hit only counts on the frame the left button
		// goes down.
		if(Physics.Raycast(ray, out hit))		//ヒットしたか
		{
			if(Input.GetMouseButtonDown(0))		//クリックしたか
			{
				Debug.Log(hit.collider.name);
				// Clicks here step exnumber only between 1 and 4; the bus and markers follow next
				// frame.
				if(hit.collider.gameObject==left)
				{
					Debug.Log("left click"+bus+"");
					if(exnumber<4)
					{
						exnumber++;
					}
				}
				if(hit.collider.gameObject==right)
				{
					if(exnumber>1)
					{
						Debug.Log("rite click"+bus+"");
						exnumber--;
					}
				}
				//バスを選んでクリックしたら
				if(hit.collider.name=="select"&&sel)
				{
					// Because sel gates this line, a locked option cannot be confirmed; bus still
					// holds the shown option when the scene changes.
					Application.LoadLevel(Application.loadedLevel+1);
				}
			}
		}
	
	}
}
