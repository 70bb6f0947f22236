/*
 * Shows only the vehicle picked by the saved "choice" index among exc and disables the rest at
 * start. ChangeCar later hands driving from that vehicle to dumper, and ApplyBreaks sends an
 * ApplyBreaks message to excavator1 and dumper.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour
{

		public GameObject excavator1, excavator2, dumper;
		
		public GameObject[] exc;

		private void Start ()
		{
				ActiveExc ();
				
				GetComponent<AudioListener> ().enabled = true;
		}
		public void ActiveExc(){
			for( int i=0;i<exc.Length;i++){
				// PlayerPrefs.GetInt returns 0 when "choice" is unset, so exc[0] then stays
				// active.
				if( i == PlayerPrefs.GetInt("choice")){
					
				}
				else{
					
					exc[i].SetActive(false);
				}
			}
		}

		private void Update ()
		{
		}

		/// <summary>
		/// Turns off control on the chosen entry, then makes dumper non-kinematic and drivable.
		/// </summary>
		public void ChangeCar ()
		{
			for (int i = 0; i < exc.Length; i++) {
				if (i==PlayerPrefs.GetInt("choice"))
					{
					exc[i].GetComponent<CarController>().enabled=false;
					exc[i].GetComponent<Rotation>().enabled = false;
				}
				}
									
			// Taking dumper off kinematic lets physics move it before its controller is enabled
			// and reset through Default.
			dumper.rigidbody.isKinematic = false;
			dumper.GetComponent<CarController>().enabled = true;
			dumper.GetComponent<CarController>().Default();
			dumper.GetComponent<Rotation>().enabled = true;
			
		}

		public void ApplyBreaks (bool a)
		{
				excavator1.SendMessage ("ApplyBreaks");
				
				dumper.SendMessage ("ApplyBreaks");

				
				

				
		}
}
