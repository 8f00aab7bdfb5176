/*
 * A falling power-up. When it hits an "Object" or the "Anvil", it triggers the PowerupsManager
 * effect picked by FunctionUp, spawns Effect and destroys itself. When it hits the "Floor", it
 * only spawns Effect and destroys itself.
 */
using UnityEngine;

public class PowerUpsScript : MonoBehaviour {
	public Manager PlayerList;
	public int FunctionUp;
	public PowerupsManager PowerupsManagerScript;
	public GameObject Effect;
	public GameObject ThunderBolt;
	void Start () {
		PlayerList = GameObject.Find("Player").GetComponent("Manager") as Manager;
		PowerupsManagerScript = GameObject.Find("Player").GetComponent(typeof(PowerupsManager)) as PowerupsManager;
	}
	void Update () {
		if(transform.position.y < 17.2f){
			
		}else{
			((Rigidbody2D)GetComponent(typeof(Rigidbody2D))).isKinematic = true;		
		}
		if(PlayerList.Last != null){
			if(PlayerList.Last.transform.position.y <= transform.position.y){
			}else{
				// Once it is below the stack top, it moves to layer 8.
				gameObject.layer = 8;
			}	
		}
	}
	void OnCollisionEnter2D (Collision2D col) {
		if(col.gameObject.tag == "Object" || col.gameObject.tag == "Anvil"){
			PowerUp();
		}
		if(col.gameObject.tag == "Floor"){
			Instantiate(Effect, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
	
	void PowerUp () {
		// Sent for every FunctionUp value, before the effect is chosen.
		PlayerList.SendMessage("PublicPlay",4);
		// 0 gives SloMo, 1 MagicFloor, 2 AddMoney, 3 Score2x and 4 RemoveUp.
		if(FunctionUp == 0){
			PowerupsManagerScript.SendMessage ("SloMo");
			Instantiate(Effect, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		if(FunctionUp == 1){
			PowerupsManagerScript.SendMessage ("MagicFloor");
			Instantiate(Effect, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		if(FunctionUp == 2){
			PowerupsManagerScript.SendMessage ("AddMoney");
			Instantiate(Effect, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		if(FunctionUp == 3){
			PowerupsManagerScript.SendMessage ("Score2x");
			Instantiate(Effect, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		if(FunctionUp == 4){
			PowerupsManagerScript.SendMessage ("RemoveUp");
			Instantiate(Effect, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		// Values 5 and 6 run nothing, so the power-up is not destroyed on contact.
		if(FunctionUp == 5){

		}
		if(FunctionUp == 6){

		}
	}
}
