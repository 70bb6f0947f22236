/*
 * Runs a two-entry vehicle picker. Each frame it shows the current entry, locks entry 2 unless the
 * saved "myCash" is at least 2500, and sets the static bus to 1 or 2. Clicks on the left and right
 * objects move between entries, and "select" loads the next build index only while sel is true.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour
{
	Ray ray;
	RaycastHit hit;
	int exnumber;
	public GameObject textLocked;
	public GameObject prizeObj;
	public GameObject red, yellow, left, right, three, four;
	public static bool sel;
	public static int bus = 1;
	public TextMesh prices;
	public TextMesh totalSCore;
	bool isChanged;
	// Use this for initialization
	void Start()
	{
		bus = 1;
		sel = false;
		exnumber = 1;
		totalSCore.text = "Total Score: " + PlayerPrefs.GetInt("myCash").ToString() + " $";
	}
	
	// Update is called once per frame
	void Update()
	{
		// Android back loads the previous build index.
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
		if (exnumber == 1)
		{
			textLocked.SetActive(false);
			sel = true;
			prizeObj.SetActive(false);
		} else if (exnumber == 2)
		{
			
			// Entry 2 unlocks by reading the saved cash only; nothing is deducted here.
			if (PlayerPrefs.GetInt("myCash") >= 2500)
			{
				
				textLocked.SetActive(false);
				sel = true;
				prizeObj.SetActive(false);
			} else
			{
				textLocked.SetActive(true);
				prices.text = "Price: 2500 $";
				prizeObj.SetActive(true);
				sel = false;
			}
		}

		// Written as 1 every frame, whichever entry is chosen.
		PlayerPrefs.SetInt("choice", 1);

		Debug.Log("update");
		if (exnumber == 1)
		{
			
			yellow.SetActive(true);
			three.SetActive(false);
			four.SetActive(false);
			red.SetActive(false);
			// Static, so the chosen entry outlives this scene's load.
			bus = 1;
			Debug.Log("left click" + bus + "xx");
			prices.text = " ";
		
		} else if (exnumber == 2)
		{
			yellow.SetActive(false);
			bus = 2;
			three.SetActive(false);
			four.SetActive(false);
			red.SetActive(true);
			
			Debug.Log("left click" + bus + "yy");
			
		}
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);        
		if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
		{
			Debug.Log(hit.collider.name);
			if (hit.collider.gameObject == left)
			{
				
				Debug.Log("left click" + bus + "");
				// Keeps exnumber within 1 to 2: left only raises it and right only lowers it.
				if (exnumber < 2)
				{
					exnumber++;
				}
				
			}
			if (hit.collider.gameObject == right && exnumber > 1)
			{
				Debug.Log("rite click" + bus + "");
				exnumber--;
			}
			if (hit.collider.name == "select" && sel)
			{
				Application.LoadLevel(Application.loadedLevel + 1);
	
			}
		}
	}
}
